/*
 * Per-frame entity routines that run on emulated CPU state: each one works through CpuContext
 * registers, saves its callee-saved registers on an emulated stack below SP, and reads and writes
 * PSMemory at fixed addresses. The routines that take an entity address in A0 run a setup branch
 * once, while the halfword at +44 is zero, and then do their per-frame work from that entity's
 * fields and from halfwords in a global block at 2147942400. EntityFloatingIcePlatform moves its
 * entity and can shift two shared halfwords by the amount its +124 changed. func_us_801C4D2C and
 * RemoveBridgeTiles both write halfword arrays reached through the same pointer word at
 * 2147942400+12420.
 */
namespace Recompiled {
	using System.Runtime.CompilerServices;
	using ZalriVel.Runtime;
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Memory;
	using ZalriVel.Runtime.Dispatch;
	public static partial class SoTN_no4 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityFloatingIcePlatform(CpuContext c, IMemory m) {
			var _rdram = (PSMemory) (m);
			// 32-byte frame: S0, S1, S2 and RA go to SP+16..28 and are restored from the same
			// slots on exit.
			c.SP = c.SP - 32;
			_rdram.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			_rdram.WriteU32(c.SP + 24, c.S2);
			// S2 points into the global block; S2+2 is read as a reference coordinate and S2+6 can
			// be shifted later.
			c.S2 = 2147942400;
			c.S2 = c.S2 + 13272;
			_rdram.WriteU32(c.SP + 28, c.RA);
			_rdram.WriteU32(c.SP + 20, c.S1);
			c.V0 = _rdram.ReadU16(c.S0 + 44);
			c.S1 = _rdram.ReadU16(c.S0 + 48);
			// Table entries are two halfwords, so the index at +48 is scaled by 4; it is
			// recomputed at the end of setup because the call overwrites V1.
			c.V1 = c.S1 << 2;
			// Setup runs only while +44 is zero.
			if (c.V0 != 0) goto l_00;
				c.A0 = 2149056512;
				c.A0 = c.A0 + 3040;
				c.RA = 2149337536;
				InitializeEntity_no4(c, m); 
				c.V0 = 4294934529;
				// Only the low 16 bits of the constant are stored.
				_rdram.WriteU16(c.S0 + 84, (ushort) c.V0);
				c.V0 = c.S1 + 25;
				_rdram.WriteU16(c.S0 + 86, (ushort) c.V0);
				c.V0 = 4;
				_rdram.WriteU8(c.S0 + 25, (byte) c.V0);
				c.V0 = _rdram.ReadU16(c.S0 + 6);
				c.V1 = 2147942400;
				c.V1 = _rdram.ReadU16(c.V1 + 12434);
				c.V0 = c.V0 + c.V1;
				// +126 holds the current +6 plus the global halfword at 12434; each frame
				// subtracts that global again, so +6 follows +126 relative to it.
				_rdram.WriteU16(c.S0 + 126, (ushort) c.V0);
				c.V1 = c.S1 << 2;
			l_00:
			c.V0 = 2149056512;
			c.V0 = c.V0 + 5520;
			c.V1 = c.V1 + c.V0;
			c.A3 = 4;
			// S1 keeps the real +6 so it can be restored after the probe call.
			c.S1 = _rdram.ReadU16(c.S0 + 6);
			c.V0 = _rdram.ReadU16(c.S0 + 126);
			c.A0 = 2147942400;
			c.A0 = _rdram.ReadU16(c.A0 + 12434);
			c.A1 = _rdram.ReadU16(c.S0 + 124);
			// +6 is temporarily set to +126 - global + (+124); e.g. 200 - 40 + 3 = 163. The
			// dispatched call sees this position.
			c.V0 = c.V0 - c.A0;
			c.V0 = c.V0 + c.A1;
			_rdram.WriteU16(c.S0 + 6, (ushort) c.V0);
			c.A1 = _rdram.ReadU16(c.V1);
			c.A2 = _rdram.ReadU16(c.V1 + 2);
			c.A0 = c.S0;
			c.RA = 2149337652;
			// Called with A0 = entity and A1/A2 = the two entry halfwords; only the low 16 bits of
			// its V0 are tested afterwards.
			Dispatcher.Call(c, m, 2149378748);
			c.V1 = _rdram.ReadU16(c.S0 + 124);
			c.A1 = c.V0;
			_rdram.WriteU16(c.S0 + 6, (ushort) c.S1);
			// +128 keeps this frame's starting +124, so the change can be taken at the end.
			_rdram.WriteU16(c.S0 + 128, (ushort) c.V1);
			c.V1 = _rdram.ReadU16(c.S0 + 2);
			c.A0 = 2147942400;
			c.A0 = _rdram.ReadU16(c.A0 + 13274);
			c.V0 = c.A1 & 65535;
			// T0 is +2 minus the reference halfword at S2+2, used as a signed 16-bit offset.
			c.V1 = c.V1 - c.A0;
			// A zero result lets +124 fall by 1 down to 0, and a nonzero one lets it rise by 1 up
			// to 4. It therefore stays in 0..4 if it starts there.
			if (c.V0 != 0) goto l_01;
			c.T0 = c.V1;
			c.V0 = _rdram.ReadU16(c.S0 + 124);
			if (c.V0 == 0) goto l_4;
			c.V0 = _rdram.ReadU16(c.S0 + 124);
			c.V0 = c.V0 - 1;
			_rdram.WriteU16(c.S0 + 124, (ushort) c.V0);
			goto l_4;
		l_01:
			c.T0 = c.V1;
			c.V0 = _rdram.ReadU16(c.S0 + 124);
			c.V0 = (uint) (c.V0 < 4 ? 1 : 0);
			if (c.V0 == 0) goto l_05;
			c.V0 = _rdram.ReadU16(c.S0 + 124);
			c.V0 = c.V0 + 1;
			_rdram.WriteU16(c.S0 + 124, (ushort) c.V0);
		l_05:
		l_4:
			c.A2 = _rdram.ReadU16(c.S0 + 124);
			// The product T0 * (+124) is shifted left 8 and negated when T0 is negative, so V0
			// holds its magnitude.
			c.V0 = c.T0 << 16;
			c.V1 = (uint) ((int) c.V0 >> 16);
			if ((int) c.V1 >= 0) goto l_07;
			c.V0 = c.A2 << 16;
			c.V0 = (uint) ((int) c.V0 >> 16);
			long _mult_temp = (long) (int) c.V1 * (long) (int) c.V0;
			c.LO = (uint)_mult_temp;
			c.HI = (uint)(_mult_temp >> 32);
			c.V1 = 2454257664;
			c.V1 = c.V1 | 9363;
			c.V0 = c.LO;
			c.V0 = c.V0 << 8;
			c.V0 = 0 - c.V0;
			goto l_08;
		l_07:
			c.V0 = c.A2 << 16;
			c.V0 = (uint) ((int) c.V0 >> 16);
			long _mult_temp_0 = (long) (int) c.V1 * (long) (int) c.V0;
			c.LO = (uint)_mult_temp_0;
			c.HI = (uint)(_mult_temp_0 >> 32);
			c.V1 = 2454257664;
			c.V1 = c.V1 | 9363;
			c.V0 = c.LO;
			c.V0 = c.V0 << 8;
		l_08:
			long _mult_temp_1 = (long) (int) c.V0 * (long) (int) c.V1;
			c.LO = (uint)_mult_temp_1;
			c.HI = (uint)(_mult_temp_1 >> 32);
			c.V1 = c.HI;
			c.V1 = c.V1 + c.V0;
			c.V1 = (uint) ((int) c.V1 >> 5);
			c.V0 = (uint) ((int) c.V0 >> 31);
			c.S1 = c.V1 - c.V0;
			c.V0 = c.S1 << 16;
			c.A0 = _rdram.ReadU16(c.S0 + 126);
			c.V1 = 2147942400;
			c.V1 = _rdram.ReadU16(c.V1 + 12434);
			c.V0 = (uint) ((int) c.V0 >> 16);
			// Adding 255 before the shift by 8 rounds negative values toward zero: -300 becomes
			// -45, which shifts to -1 rather than -2.
			if ((int) c.V0 >= 0) goto l_09;
			c.A0 = c.A0 - c.V1;
			c.V0 = c.V0 + 255;
			goto l_10;
		l_09:
			c.A0 = c.A0 - c.V1;
		l_10:
			c.V0 = (uint) ((int) c.V0 >> 8);
			// New +6 = (+126 - global) + (+124) - S1/256; e.g. 160 + 4 - 2 = 162.
			c.V0 = c.A2 - c.V0;
			c.V0 = c.A0 + c.V0;
			c.A3 = c.A1 & 65535;
			// Both branches store +6; only a nonzero call result also shifts the shared halfwords.
			if (c.A3 != 0) goto l_11;
			_rdram.WriteU16(c.S0 + 6, (ushort) c.V0);
			goto l_12;
		l_11:
			_rdram.WriteU16(c.S0 + 6, (ushort) c.V0);
			c.A1 = 2148073472;
			c.A1 = c.A1 + 29834;
			c.V0 = _rdram.ReadU16(c.S0 + 128);
			c.V1 = _rdram.ReadU16(c.S2 + 6);
			c.A0 = _rdram.ReadU16(c.A1);
			// The delta is the current +124 minus +128. Going from 3 to 4 adds 1 to S2+6 and to
			// the halfword at 2148073472+29834.
			c.V0 = c.A2 - c.V0;
			c.A2 = c.V0;
			c.V1 = c.V0 + c.V1;
			c.V0 = c.V0 + c.A0;
			_rdram.WriteU16(c.S2 + 6, (ushort) c.V1);
			_rdram.WriteU16(c.A1, (ushort) c.V0);
		l_12:
			c.V1 = 0 - c.S1;
			// +30 is cleared only when the result is zero and +124 is zero; otherwise ratan2
			// computes it.
			if (c.A3 != 0) goto l_13;
			c.V0 = c.A2 << 16;
			if (c.V0 != 0) goto l_13;
			_rdram.WriteU16(c.S0 + 30, (ushort) 0);
			goto l_14;
		l_13:
			c.V0 = c.T0 << 16;
			// The sign of T0 selects -14336 or 14336 as the second argument; on the negative side
			// the angle is shifted by -2048 and masked into 0..4095.
			if ((int) c.V0 >= 0) goto l_16;
			c.A0 = c.V1 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			c.A1 = 4294952960;
			c.RA = 2149338004;
			SoTN_main.ratan2(c, m);
			c.V0 = c.V0 - 2048;
			c.V0 = c.V0 & 4095;
			goto l_17;
		l_16:
			c.A0 = c.V1 << 16;
			c.A0 = (uint) ((int) c.A0 >> 16);
			c.A1 = 14336;
			c.RA = 2149338032;
			SoTN_main.ratan2(c, m);
		l_17:
			_rdram.WriteU16(c.S0 + 30, (ushort) c.V0);
		l_14:
			c.RA = _rdram.ReadU32(c.SP + 28);
			c.S2 = _rdram.ReadU32(c.SP + 24);
			c.S1 = _rdram.ReadU32(c.SP + 20);
			c.S0 = _rdram.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801C4BD8(CpuContext c, IMemory m) {
			var _rdram = (PSMemory) (m);
			// 24-byte frame holding S0 and RA.
			c.SP = c.SP - 24;
			_rdram.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			_rdram.WriteU32(c.SP + 20, c.RA);
			c.V0 = _rdram.ReadU16(c.S0 + 44);
			if (c.V0 != 0) goto l_18;
			c.A0 = 2149056512;
			c.A0 = c.A0 + 3004;
			c.RA = 2149338120;
			InitializeEntity_no4(c, m); 
			_rdram.WriteU16(c.S0 + 84, (ushort) 0);
		l_18:
			c.V0 = _rdram.ReadU16(c.S0 + 48);
			// Entries are four halfwords (index * 8) at 2149056512+5532, each read sign-extended.
			c.V1 = 2149056512;
			c.V1 = c.V1 + 5532;
			c.V0 = c.V0 << 3;
			c.A1 = c.V0 + c.V1;
			c.V0 = 2147942400;
			c.V0 = (uint) (short) _rdram.ReadU16(c.V0 + 13274);
			c.V1 = 2147942400;
			c.V1 = (uint) (short) _rdram.ReadU16(c.V1 + 12430);
			c.A0 = (uint) (short) _rdram.ReadU16(c.A1);
			c.A1 = c.A1 + 2;
			// A3 = (global 13274 + global 12430) - entry[0].
			c.V0 = c.V0 + c.V1;
			c.V1 = (uint) (short) _rdram.ReadU16(c.A1);
			c.A3 = c.V0 - c.A0;
			// (A3 * entry[1]) / 4096, rounded toward zero, plus entry[2]. With entry {100, 64, 10}
			// and a sum of 164: 64 * 64 / 4096 = 1, giving 11.
			long _mult_temp = (long) (int) c.A3 * (long) (int) c.V1;
			c.LO = (uint)_mult_temp;
			c.HI = (uint)(_mult_temp >> 32);
			c.V0 = c.LO;
			if ((int) c.V0 >= 0) goto l_19;
			c.A1 = c.A1 + 2;
			c.V0 = c.V0 + 4095;
			goto l_20;
		l_19:
			c.A1 = c.A1 + 2;
		l_20:
			c.A3 = (uint) ((int) c.V0 >> 12);
			c.V0 = (uint) (short) _rdram.ReadU16(c.A1);
			c.A3 = c.A3 + c.V0;
			// The value is clamped to 0..127, so -5 becomes 0 and 200 becomes 127.
			if ((int) c.A3 >= 0) goto l_21;
			c.A3 = 0;
			goto l_22;
		l_21:
			c.V0 = (uint) ((int) c.A3 < 128 ? 1 : 0);
			if (c.V0 != 0) goto l_24;
			c.A3 = 127;
		l_24:
		l_22:
			c.A1 = c.A1 + 2;
			// The word at 2149056512+4360 records that the call through the pointer at
			// 2147745792-14248 has been made. While it is set, a zero value clears it and calls
			// the pointer at -14372 with A0=166, and a nonzero value calls the pointer at -14244.
			if (c.A3 != 0) goto l_25;
			c.V0 = 2149056512;
			c.V0 = _rdram.ReadU32(c.V0 + 4360);
			if (c.V0 != 0) goto l_26;
			c.A0 = 1943;
			goto l_27;
		l_26:
			c.A0 = 1943;
			c.V0 = 2147745792;
			c.V0 = _rdram.ReadU32(c.V0 - 14372);
			c.At = 2149056512;
			_rdram.WriteU32(c.At + 4360, 0);
			c.A0 = 166;
			c.RA = 2149338300;
			Dispatcher.Call(c, m, c.V0);
			goto l_28;
		l_25:
			c.V0 = 2149056512;
			c.V0 = _rdram.ReadU32(c.V0 + 4360);
			// With the flag clear, a zero value still takes the first call once with A1 = 0; the
			// next zero frame then takes the clearing path.
			if (c.V0 != 0) goto l_29;
			c.A0 = 1943;
		l_27:
			c.V0 = 2147745792;
			c.V0 = _rdram.ReadU32(c.V0 - 14248);
			c.A2 = (uint) (short) _rdram.ReadU16(c.A1);
			c.A1 = c.A3;
			c.RA = 2149338380;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = 1;
			c.At = 2149056512;
			_rdram.WriteU32(c.At + 4360, c.V0);
			goto l_28;
		l_29:
			c.A0 = 1943;
			c.A1 = (uint) (short) _rdram.ReadU16(c.A1);
			c.V0 = 2147745792;
			c.V0 = _rdram.ReadU32(c.V0 - 14244);
			// A0 carries the clamped value and A1 carries entry[3].
			c.A0 = c.A3;
			c.RA = 2149338352;
			Dispatcher.Call(c, m, c.V0);
		l_28:
			c.RA = _rdram.ReadU32(c.SP + 20);
			c.S0 = _rdram.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801C4D2C(CpuContext c, IMemory m) {
			var _rdram = (PSMemory) (m);
			// 48-byte frame saving S0–S6 and RA.
			c.SP = c.SP - 48;
			_rdram.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			_rdram.WriteU32(c.SP + 44, c.RA);
			_rdram.WriteU32(c.SP + 40, c.S6);
			_rdram.WriteU32(c.SP + 36, c.S5);
			_rdram.WriteU32(c.SP + 32, c.S4);
			_rdram.WriteU32(c.SP + 28, c.S3);
			_rdram.WriteU32(c.SP + 24, c.S2);
			_rdram.WriteU32(c.SP + 20, c.S1);
			c.V0 = _rdram.ReadU16(c.S0 + 44);
			if (c.V0 != 0) goto l_30;
			c.A0 = 2149056512;
			c.A0 = c.A0 + 3004;
			c.RA = 2149338484;
			InitializeEntity_no4(c, m); 
			_rdram.WriteU16(c.S0 + 84, (ushort) 0);
		l_30:
			c.S6 = 2147942400;
			c.S6 = c.S6 + 13272;
			c.V0 = 2148073472;
			c.V0 = _rdram.ReadU16(c.V0 + 29852);
			c.S4 = 2147942400;
			c.S4 = c.S4 + 12420;
			c.V0 = c.V0 & 16;
			// Every frame in which bit 16 of the halfword at 2148073472+29852 is set calls the
			// pointer at 2147745792-14372 with A0=1981.
			if (c.V0 != 0) goto l_31;
			goto l_32;
		l_31:
			c.V0 = 2147745792;
			c.V0 = _rdram.ReadU32(c.V0 - 14372);
			c.A0 = 1981;
			c.RA = 2149338544;
			Dispatcher.Call(c, m, c.V0);
		l_32:
			c.A1 = 2147942400;
			c.A1 = _rdram.ReadU32(c.A1 + 12076);
			c.V0 = c.A1 & 3;
			// If either of the low two bits of the word at 2147942400+12076 is set, V0 ends up 0
			// and the routine returns.
			if (c.V0 == 0) goto l_33;
			c.A0 = 0;
			goto l_41;
		l_33:
			c.A0 = 0;
			c.V0 = 2147942400;
			c.V0 = _rdram.ReadU16(c.V0 + 13278);
			c.V1 = 2147942400;
			c.V1 = _rdram.ReadU16(c.V1 + 12434);
			// Y = global 13278 + global 12434. With bit 4 set, Y must be 152..170 and the
			// half-width is 12; with it clear, Y must be 152..198 and the half-width is 8.
			// Unsigned compares of Y-152 reject values below 152.
			c.V1 = c.V0 + c.V1;
			c.V0 = c.A1 & 4;
			if (c.V0 != 0) goto l_36;
			c.V0 = c.V1 - 152;
			goto l_38;
		l_36:
			c.V0 = c.V1 - 152;
			c.V0 = c.V0 & 65535;
			c.V0 = (uint) (c.V0 < 19 ? 1 : 0);
			if (c.V0 != 0) goto l_39;
			c.V0 = c.A0 & 65535;
			goto l_34;
		l_39:
			c.V0 = c.A0 & 65535;
			c.V0 = 2147942400;
			c.V0 = _rdram.ReadU16(c.V0 + 13274);
			c.V1 = 2147942400;
			c.V1 = _rdram.ReadU16(c.V1 + 12430);
			c.A0 = 1;
			c.V0 = c.V0 + c.V1;
			c.S1 = c.V0 - 12;
			c.S5 = c.V0 + 12;
			goto l_41;
		l_38:
			c.V0 = c.V0 & 65535;
			c.V0 = (uint) (c.V0 < 47 ? 1 : 0);
			if (c.V0 == 0) goto l_34;
			c.V0 = c.A0 & 65535;
			c.V0 = 2147942400;
			c.V0 = _rdram.ReadU16(c.V0 + 13274);
			c.V1 = 2147942400;
			c.V1 = _rdram.ReadU16(c.V1 + 12430);
			c.A0 = 1;
			c.V0 = c.V0 + c.V1;
			// Example: with Y = 160 and bit 4 clear, the scan runs from X-8 to X+8, where X =
			// global 13274 + global 12430.
			c.S1 = c.V0 - 8;
			c.S5 = c.V0 + 8;
		l_41:
			c.V0 = c.A0 & 65535;
		l_34:
			if (c.V0 != 0) goto l_44;
			c.V1 = c.S1 << 16;
			goto l_45;
		l_44:
			c.V1 = c.S1 << 16;
			c.V1 = (uint) ((int) c.V1 >> 16);
			c.V0 = c.S5 << 16;
			c.V0 = (uint) ((int) c.V0 >> 16);
			c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
			// If S5 is below S1 (signed), nothing is scanned.
			if (c.V0 == 0) goto l_47;
			c.V0 = c.S1 - 2624;
			goto l_45;
		l_47:
			c.V0 = c.S1 - 2624;
			c.S3 = 2148007936;
			c.S3 = c.S3 - 10152;
			while (true) {
				Interrupts.Poll(c, m);
			// A column is handled only when S1 is in 2624..2783 or 2944..3039; the masked
			// subtraction wraps smaller values out of range.
			c.V0 = c.V0 & 65535;
			c.V0 = (uint) (c.V0 < 160 ? 1 : 0);
			if (c.V0 == 0) goto l_50;
			c.A0 = 0;
			goto l_51;
		l_50:
			c.A0 = 0;
			c.V0 = c.S1 - 2944;
			c.V0 = c.V0 & 65535;
			c.V0 = (uint) (c.V0 < 96 ? 1 : 0);
			if (c.V0 != 0) goto l_53;
			c.V0 = c.A0 & 65535;
			goto l_54;
		l_53:
			c.V0 = c.A0 & 65535;
		l_51:
			c.A0 = 1;
			c.V0 = c.A0 & 65535;
		l_54:
			if (c.V0 != 0) goto l_55;
			c.V1 = c.S1 + 8;
			goto l_56;
		l_55:
			c.V1 = c.S1 + 8;
			c.V0 = c.S1 << 16;
			c.V0 = (uint) ((int) c.V0 >> 16);
			if ((int) c.V0 >= 0) goto l_58;
			c.V0 = c.V0 + 15;
		l_58:
			c.V0 = (uint) ((int) c.V0 >> 4);
			c.V1 = _rdram.ReadU32(c.S4);
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.V1;
			c.S2 = c.V0 + 4576;
			c.V1 = _rdram.ReadU16(c.V0 + 4576);
			c.V0 = 1793;
			// Values 1793 and 1797 are replaced by 2759, and 1804 by 1437; other values are left
			// alone. The replacement is written even when the call returns zero.
			if (c.V1 == c.V0) goto l_59;
			c.A0 = c.S3;
			c.V0 = 1797;
			if (c.V1 != c.V0) goto l_60;
			c.V0 = 1804;
			goto l_61;
		l_59:
			c.A0 = c.S3;
		l_61:
			c.A1 = c.S3 + 6016;
			c.RA = 2149338876;
			Dispatcher.Call(c, m, 2149376632);
			c.S0 = c.V0;
			// A zero result skips creating the entity.
			if (c.S0 != 0) goto l_62;
			c.A0 = 84;
			goto l_63;
		l_62:
			c.A0 = 84;
			c.A1 = c.S0;
			c.RA = 2149338896;
			CreateEntityFromCurrentEntity_no4(c, m); 
			// The mask clears the low four bits. The new +2 is (S1 rounded down to 16) - (S4+10 -
			// 8), and +6 is 178 - (S4+14).
			c.V1 = 4294967280;
			c.V0 = _rdram.ReadU16(c.S4 + 10);
			c.V1 = c.S1 & c.V1;
			c.V0 = c.V0 - 8;
			c.V1 = c.V1 - c.V0;
			_rdram.WriteU16(c.S0 + 2, (ushort) c.V1);
			c.V1 = _rdram.ReadU16(c.S4 + 14);
			c.V0 = 178;
			c.V0 = c.V0 - c.V1;
			_rdram.WriteU16(c.S0 + 6, (ushort) c.V0);
			c.V1 = (uint) (short) _rdram.ReadU16(c.S6 + 2);
			c.V0 = (uint) (short) _rdram.ReadU16(c.S0 + 2);
			// +48 of the new entity is set to 1 only when its +2 is below S6+2 (signed).
			c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
			if (c.V0 == 0) goto l_66;
			c.V0 = 1;
			_rdram.WriteU16(c.S0 + 48, (ushort) c.V0);
		l_66:
		l_63:
			c.V0 = 2759;
			goto l_67;
		l_60:
			c.V0 = 1804;
			if (c.V1 != c.V0) goto l_71;
			c.V1 = c.S1 + 8;
			c.A0 = c.S3;
			c.A1 = c.S3 + 6016;
			c.RA = 2149338992;
			Dispatcher.Call(c, m, 2149376632);
			c.S0 = c.V0;
			if (c.S0 != 0) goto l_72;
			c.A0 = 84;
			goto l_73;
		l_72:
			c.A0 = 84;
			c.A1 = c.S0;
			c.RA = 2149339012;
			CreateEntityFromCurrentEntity_no4(c, m); 
			c.V1 = 4294967280;
			c.V0 = _rdram.ReadU16(c.S4 + 10);
			c.V1 = c.S1 & c.V1;
			c.V0 = c.V0 - 8;
			c.V1 = c.V1 - c.V0;
			_rdram.WriteU16(c.S0 + 2, (ushort) c.V1);
			c.V1 = _rdram.ReadU16(c.S4 + 14);
			c.V0 = 178;
			c.V0 = c.V0 - c.V1;
			_rdram.WriteU16(c.S0 + 6, (ushort) c.V0);
			c.V1 = (uint) (short) _rdram.ReadU16(c.S6 + 2);
			c.V0 = (uint) (short) _rdram.ReadU16(c.S0 + 2);
			c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
			if (c.V0 == 0) goto l_76;
			c.V0 = 1;
			_rdram.WriteU16(c.S0 + 48, (ushort) c.V0);
		l_76:
		l_73:
			c.V0 = 1437;
		l_67:
			_rdram.WriteU16(c.S2, (ushort) c.V0);
		l_71:
			c.V1 = c.S1 + 8;
		l_56:
			c.S1 = c.V1;
			c.V1 = c.V1 << 16;
			c.V1 = (uint) ((int) c.V1 >> 16);
			c.V0 = c.S5 << 16;
			c.V0 = (uint) ((int) c.V0 >> 16);
			c.V0 = (uint) ((int) c.V0 < (int) c.V1 ? 1 : 0);
			if (c.V0 != 0) break;
			c.V0 = c.S1 - 2624;
			}
			c.V0 = c.S1 - 2624;
		l_45:
			c.RA = _rdram.ReadU32(c.SP + 44);
			c.S6 = _rdram.ReadU32(c.SP + 40);
			c.S5 = _rdram.ReadU32(c.SP + 36);
			c.S4 = _rdram.ReadU32(c.SP + 32);
			c.S3 = _rdram.ReadU32(c.SP + 28);
			c.S2 = _rdram.ReadU32(c.SP + 24);
			c.S1 = _rdram.ReadU32(c.SP + 20);
			c.S0 = _rdram.ReadU32(c.SP + 16);
			c.SP = c.SP + 48;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801C5020(CpuContext c, IMemory m) {
			var _rdram = (PSMemory) (m);
			c.SP = c.SP - 24;
			_rdram.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			_rdram.WriteU32(c.SP + 20, c.RA);
			c.V0 = _rdram.ReadU16(c.S0 + 44);
			// One-time setup sets the fields, clears +30, then calls PlaySfxPositional_no4 with
			// A0=1982, which stays intact through the stores.
			if (c.V0 != 0) goto l_79;
			c.A0 = 2149056512;
			c.A0 = c.A0 + 3040;
			c.RA = 2149339216;
			InitializeEntity_no4(c, m); 
			c.A0 = 1982;
			c.V0 = 4294934529;
			_rdram.WriteU16(c.S0 + 84, (ushort) c.V0);
			c.V0 = 12;
			_rdram.WriteU16(c.S0 + 86, (ushort) c.V0);
			c.V0 = 12;
			_rdram.WriteU8(c.S0 + 25, (byte) c.V0);
			c.V0 = 48;
			_rdram.WriteU8(c.S0 + 24, (byte) c.V0);
			c.V0 = 128;
			_rdram.WriteU8(c.S0 + 108, (byte) c.V0);
			c.V0 = 159;
			_rdram.WriteU16(c.S0 + 30, (ushort) 0);
			_rdram.WriteU16(c.S0 + 36, (ushort) c.V0);
			c.RA = 2149339276;
			PlaySfxPositional_no4(c, m); 
		l_79:
			c.V0 = _rdram.ReadU16(c.S0 + 48);
			// +30 moves by 32 per call: down when +48 is zero, up otherwise.
			if (c.V0 != 0) goto l_80;
			c.V0 = _rdram.ReadU16(c.S0 + 30);
			c.V0 = c.V0 - 32;
			goto l_81;
		l_80:
			c.V0 = _rdram.ReadU16(c.S0 + 30);
			c.V0 = c.V0 + 32;
		l_81:
			_rdram.WriteU16(c.S0 + 30, (ushort) c.V0);
			c.V0 = _rdram.ReadU8(c.S0 + 108);
			c.A0 = 32768;
			// Adding 252 to the byte wraps to minus 4. From 128 it first drops below 8 at 4 on the
			// 31st call, and the entity is then destroyed.
			c.V0 = c.V0 + 252;
			_rdram.WriteU8(c.S0 + 108, (byte) c.V0);
			c.V0 = _rdram.ReadU32(c.S0 + 4);
			c.V1 = _rdram.ReadU8(c.S0 + 108);
			// The 32-bit word at +4 gains 32768 per call and is stored on both paths, including
			// just before destruction.
			c.V0 = c.V0 + c.A0;
			c.V1 = (uint) (c.V1 < 8 ? 1 : 0);
			if (c.V1 == 0) goto l_83;
			_rdram.WriteU32(c.S0 + 4, c.V0);
			c.A0 = c.S0;
			c.RA = 2149339368;
			DestroyEntity_no4(c, m); 
			goto l_84;
		l_83:
			_rdram.WriteU32(c.S0 + 4, c.V0);
		l_84:
			c.RA = _rdram.ReadU32(c.SP + 20);
			c.S0 = _rdram.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RemoveBridgeTiles(CpuContext c, IMemory m) {
			var _rdram = (PSMemory) (m);
			c.V0 = 2147942400;
			// This is the same pointer word that func_us_801C4D2C reads through S4.
			c.V0 = _rdram.ReadU32(c.V0 + 12420);
			c.A0 = 0;
			c.V1 = c.V0 + 1382;
			while (true) {
				Interrupts.Poll(c, m);
				// Ten halfwords at pointer+1382 through pointer+1400 are zeroed; the counter is
				// sign-extended and compared with 10.
				_rdram.WriteU16(c.V1, (ushort) 0);
				c.V0 = c.A0 + 1;
				c.A0 = c.V0;
				c.V0 = c.V0 << 16;
				c.V0 = (uint) ((int) c.V0 >> 16);
				c.V0 = (uint) ((int) c.V0 < 10 ? 1 : 0);
				if (c.V0 == 0) break;
				c.V1 = c.V1 + 2;
			}
			c.V1 = c.V1 + 2;
		}
	}
}
