/*
 * Entity helpers that move, probe, spawn and expire entities. A four-direction collision probe
 * nudges a position held by the object at a fixed pointer, calls a probe callback up to twice,
 * reflects or applies velocity and returns a packed byte in V0. Two two-phase entity updates run
 * setup while the halfword at +44 is zero and per-frame logic afterwards. Two spawners fill entity
 * slots: one by id, copying fields from a source entity, and one that makes six entities with
 * shared random values. Every method models the CPU calling convention: it lowers SP, spills RA
 * and the S registers it uses, takes arguments in A0–A2 and restores everything before leaving.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_rchi{
	/// <summary>
	/// Probes in one of four directions chosen by the low two bits of A0. Each direction moves a
	/// 16-bit coordinate of the object by 3 and calls the probe, then moves again by an offset read
	/// from the result buffer and probes a second time. The result byte packs a direction code in
	/// bits 0–1, 64 for a hit that reflected velocity, 128 for a free move, and hit-flag bits worth
	/// 4, 8, 12, 16 or 32.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void RCHI_UnkCollisionFunc4(CpuContext c, IMemory m) {
		// Stack-frame accesses go through the PSMemory cast. Entity fields are read through the
		// IMemory interface.
		PSMemory mem = (PSMemory)(object)m;
		// The probe callback writes its results into the buffer that starts at SP+16 (passed in
		// A2), below the registers saved from SP+56.
		c.SP = c.SP - 88;
		mem.WriteU32(c.SP + 56, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 80, c.RA);
		mem.WriteU32(c.SP + 76, c.S5);
		mem.WriteU32(c.SP + 72, c.S4);
		mem.WriteU32(c.SP + 68, c.S3);
		mem.WriteU32(c.SP + 64, c.S2);
		mem.WriteU32(c.SP + 60, c.S1);
		c.RA = 2149197692U;
		func_8019E3C0(c, m);
		c.S2 = 0;
		c.S4 = 0;
		c.S5 = 0;
		// Masking leaves V1 in 0–3, so one of the four case labels is taken. S1, S2, S4 and S5
		// start at zero, so any path that skips them adds nothing to the result.
		c.S0 = c.S0 & 3U;
		c.V1 = c.S0 & 255U;
		c.V0 = 1;
		if (c.V1 == c.V0) {
			c.S1 = 0;
			goto LB_Case1;
		}
		c.S1 = 0;
		c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		if (c.V0 != 0) {
			if (c.V1 == 0) {
				c.A2 = c.SP + 16;
				goto LB_Case0;
			}
			c.A2 = c.SP + 16;
			c.V0 = c.S1 & 32768;
			goto LB_CheckFlags;
		}
		c.V0 = 2;
		if (c.V1 == c.V0) {
			c.V0 = 3;
			goto LB_Case2;
		}
		c.V0 = 3;
		if (c.V1 == c.V0) {
			c.A2 = c.SP + 16;
			goto LB_Case3;
		}
		c.A2 = c.SP + 16;
		c.V0 = c.S1 & 32768;
		goto LB_CheckFlags;
		LB_Case0:
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.S3 = 2147745792U - 14404;
		// The halfword at +6 is advanced by 3 and written back before probing, so the move stays
		// even when the probe finds nothing. A0 is the sign-extended halfword at +2.
		c.A1 = m.ReadU16(c.V0 + 6);
		c.A0 = (uint)(int)(short)m.ReadU16(c.V0 + 2);
		c.A1 = c.A1 + 3;
		m.WriteU16(c.V0 + 6, (ushort)(c.A1));
		// Shifting left then arithmetic right by 16 sign-extends the stored value, so a field
		// holding 0xFFFE reaches the callback as -2.
		c.A1 = c.A1 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 2149197836U;
		// Calls the function whose address is stored at S3, with A0/A1 as the probe point, A2 as
		// the buffer and A3 as zero.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		// A zero first word in the buffer means no hit, and the free path applies velocity
		// instead.
		if (c.V0 == 0) {
			c.A2 = c.SP + 16;
			goto LB_Case0Free;
		}
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		// S1 keeps the buffer's first halfword as the flag set tested at the end. The halfword at
		// SP+40 is added to +6, and the second probe uses that value minus 4, which is not stored.
		c.S1 = m.ReadU16(c.SP + 16);
		c.V1 = m.ReadU16(c.SP + 40);
		c.A1 = m.ReadU16(c.V0 + 6);
		c.A0 = (uint)(int)(short)m.ReadU16(c.V0 + 2);
		c.A1 = c.A1 + c.V1;
		m.WriteU16(c.V0 + 6, (ushort)(c.A1));
		c.A1 = c.A1 - 4;
		c.A1 = c.A1 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 2149197912U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		// Bit 2 of the second result decides reflection. Without it, the flags alone form the
		// result, with code 0 and S2 zero.
		c.V0 = c.V0 & 2;
		if (c.V0 == 0) {
			c.V0 = c.S1 & 32768;
			goto LB_CheckFlags;
		}
		c.V0 = c.S1 & 32768;
		c.V1 = 2147942400U;
		c.V1 = m.ReadU32(c.V1 - 15432);
		c.V0 = m.ReadU32(c.V1 + 8);
		// Both branches clear +8 and leave +12 holding minus its absolute value, with code 2 if +8
		// was positive and 3 otherwise. For +8 = -5, it is negated to 5, then +12 becomes -5.
		if ((int)(c.V0) > 0) {
			c.S2 = 64;
			c.S0 = 2;
			goto LB_ClearX;
		}
		c.S2 = 64;
		c.S0 = 3;
		c.V0 = 0 - c.V0;
		m.WriteU32(c.V1 + 8, c.V0);
		goto LB_LoadX;
		LB_Case0Free:
		c.A0 = 2147942400U;
		c.A0 = m.ReadU32(c.A0 - 15432);
		// On the free path the word at +0 drops by the word at +8. MoveXToY then puts |+8| into
		// +12 and clears +8, with code 3 if positive, else 2. S1 stays zero, so the result is the
		// code plus 128.
		c.S2 = 128;
		c.V0 = m.ReadU32(c.A0);
		c.V1 = m.ReadU32(c.A0 + 8);
		c.A1 = m.ReadU32(c.A0 + 8);
		c.V0 = c.V0 - c.V1;
		if ((int)(c.A1) > 0) {
			m.WriteU32(c.A0, c.V0);
			c.S0 = 3;
			goto LB_MoveXToY;
		}
		m.WriteU32(c.A0, c.V0);
		c.S0 = 2;
		c.V0 = 0 - c.A1;
		m.WriteU32(c.A0 + 8, c.V0);
		goto LB_MoveXToY;
		// Mirrors case 0 with +6 moved down by 3, the offset taken from SP+48 and the second probe
		// at plus 4. Here a hit stores |+8| in +12 and a free move stores -|+8|, the reverse of
		// case 0.
		LB_Case1:
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.S3 = 2147745792U - 14404;
		c.A1 = m.ReadU16(c.V0 + 6);
		c.A0 = (uint)(int)(short)m.ReadU16(c.V0 + 2);
		c.A1 = c.A1 - 3;
		m.WriteU16(c.V0 + 6, (ushort)(c.A1));
		c.A1 = c.A1 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 2149198104U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		if (c.V0 == 0) {
			c.A2 = c.SP + 16;
			goto LB_Case1Free;
		}
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.S1 = m.ReadU16(c.SP + 16);
		c.V1 = m.ReadU16(c.SP + 48);
		c.A1 = m.ReadU16(c.V0 + 6);
		c.A0 = (uint)(int)(short)m.ReadU16(c.V0 + 2);
		c.A1 = c.A1 + c.V1;
		m.WriteU16(c.V0 + 6, (ushort)(c.A1));
		c.A1 = c.A1 + 4;
		c.A1 = c.A1 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 2149198180U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 2;
		if (c.V0 == 0) {
			c.V0 = c.S1 & 32768;
			goto LB_CheckFlags;
		}
		c.V0 = c.S1 & 32768;
		c.V1 = 2147942400U;
		c.V1 = m.ReadU32(c.V1 - 15432);
		c.V0 = m.ReadU32(c.V1 + 8);
		if ((int)(c.V0) > 0) {
			c.S2 = 64;
			c.S0 = 2;
			goto LB_MoveXToY;
		}
		c.S2 = 64;
		c.S0 = 3;
		c.V0 = 0 - c.V0;
		m.WriteU32(c.V1 + 8, c.V0);
		// Shared tail for cases 0 and 1: moves the word at +8 into +12 and zeroes +8.
		LB_MoveXToY:
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.V1 = m.ReadU32(c.V0 + 8);
		m.WriteU32(c.V0 + 8, 0);
		m.WriteU32(c.V0 + 12, c.V1);
		goto LB_CheckSign;
		LB_Case1Free:
		c.A0 = 2147942400U;
		c.A0 = m.ReadU32(c.A0 - 15432);
		c.S2 = 128;
		c.V0 = m.ReadU32(c.A0);
		c.V1 = m.ReadU32(c.A0 + 8);
		c.A1 = m.ReadU32(c.A0 + 8);
		c.V0 = c.V0 - c.V1;
		if ((int)(c.A1) > 0) {
			m.WriteU32(c.A0, c.V0);
			c.S0 = 3;
			goto LB_LoadX;
		}
		m.WriteU32(c.A0, c.V0);
		c.S0 = 2;
		c.V0 = 0 - c.A1;
		m.WriteU32(c.A0 + 8, c.V0);
		// Reloads the pointer and +8 for paths that negated +8 first. Paths that jump straight to
		// LB_ClearX arrive with V1 and V0 already set.
		LB_LoadX:
		c.V1 = 2147942400U;
		c.V1 = m.ReadU32(c.V1 - 15432);
		c.V0 = m.ReadU32(c.V1 + 8);
		LB_ClearX:
		m.WriteU32(c.V1 + 8, 0);
		c.V0 = 0 - c.V0;
		m.WriteU32(c.V1 + 12, c.V0);
		goto LB_CheckSign;
		// Works on the other axis: +2 moves up by 3 and is passed in A0, the offset comes from
		// SP+36 and bit 1 decides reflection. The pair +4/+12 plays the role of +0/+8, so a hit
		// leaves -|+12| in +8, with code 0 if positive, else 1.
		LB_Case2:
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.S3 = 2147745792U - 14404;
		c.A0 = m.ReadU16(c.V0 + 2);
		c.A1 = (uint)(int)(short)m.ReadU16(c.V0 + 6);
		c.A0 = c.A0 + 3;
		m.WriteU16(c.V0 + 2, (ushort)(c.A0));
		c.A0 = c.A0 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 2149198424U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		if (c.V0 == 0) {
			c.A2 = c.SP + 16;
			goto LB_Case2Free;
		}
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.S1 = m.ReadU16(c.SP + 16);
		c.V1 = m.ReadU16(c.SP + 36);
		c.A0 = m.ReadU16(c.V0 + 2);
		c.A1 = (uint)(int)(short)m.ReadU16(c.V0 + 6);
		c.A0 = c.A0 + c.V1;
		m.WriteU16(c.V0 + 2, (ushort)(c.A0));
		c.A0 = c.A0 - 4;
		c.A0 = c.A0 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 2149198500U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 1;
		if (c.V0 == 0) {
			c.V0 = c.S1 & 32768;
			goto LB_CheckFlags;
		}
		c.V0 = c.S1 & 32768;
		c.V1 = 2147942400U;
		c.V1 = m.ReadU32(c.V1 - 15432);
		c.V0 = m.ReadU32(c.V1 + 12);
		if ((int)(c.V0) > 0) {
			c.S2 = 64;
			c.S0 = 0;
			goto LB_ClearY;
		}
		c.S2 = 64;
		c.S0 = 1;
		c.V0 = 0 - c.V0;
		m.WriteU32(c.V1 + 12, c.V0);
		goto LB_LoadY;
		LB_Case2Free:
		c.A0 = 2147942400U;
		c.A0 = m.ReadU32(c.A0 - 15432);
		c.S2 = 128;
		c.V0 = m.ReadU32(c.A0 + 4);
		c.V1 = m.ReadU32(c.A0 + 12);
		c.A1 = m.ReadU32(c.A0 + 12);
		c.V0 = c.V0 - c.V1;
		if ((int)(c.A1) > 0) {
			m.WriteU32(c.A0 + 4, c.V0);
			c.S0 = 1;
			goto LB_MoveYToX;
		}
		m.WriteU32(c.A0 + 4, c.V0);
		c.S0 = 0;
		c.V0 = 0 - c.A1;
		m.WriteU32(c.A0 + 12, c.V0);
		goto LB_MoveYToX;
		// Moves +2 down by 3, takes the offset from SP+44 and probes at plus 4. A hit leaves |+12|
		// in +8, and a free move leaves -|+12|.
		LB_Case3:
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.S3 = 2147745792U - 14404;
		c.A0 = m.ReadU16(c.V0 + 2);
		c.A1 = (uint)(int)(short)m.ReadU16(c.V0 + 6);
		c.A0 = c.A0 - 3;
		m.WriteU16(c.V0 + 2, (ushort)(c.A0));
		c.A0 = c.A0 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 2149198688U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		if (c.V0 == 0) {
			c.A2 = c.SP + 16;
			goto LB_Case3Free;
		}
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.V0 = m.ReadU32(2147942400U - 15432);
		c.S1 = m.ReadU16(c.SP + 16);
		c.V1 = m.ReadU16(c.SP + 44);
		c.A0 = m.ReadU16(c.V0 + 2);
		c.A1 = (uint)(int)(short)m.ReadU16(c.V0 + 6);
		c.A0 = c.A0 + c.V1;
		m.WriteU16(c.V0 + 2, (ushort)(c.A0));
		c.A0 = c.A0 + 4;
		c.A0 = c.A0 << 16;
		c.V0 = m.ReadU32(c.S3);
		c.A0 = (uint)((int)c.A0 >> 16);
		c.RA = 2149198764U;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 1;
		if (c.V0 == 0) {
			c.V0 = c.S1 & 32768;
			goto LB_CheckFlags;
		}
		c.V0 = c.S1 & 32768;
		c.V1 = 2147942400U;
		c.V1 = m.ReadU32(c.V1 - 15432);
		c.V0 = m.ReadU32(c.V1 + 12);
		if ((int)(c.V0) > 0) {
			c.S2 = 64;
			c.S0 = 0;
			goto LB_MoveYToX;
		}
		c.S2 = 64;
		c.S0 = 1;
		c.V0 = 0 - c.V0;
		m.WriteU32(c.V1 + 12, c.V0);
		LB_MoveYToX:
		c.V0 = 2147942400U;
		c.V0 = m.ReadU32(c.V0 - 15432);
		c.V1 = m.ReadU32(c.V0 + 12);
		m.WriteU32(c.V0 + 12, 0);
		m.WriteU32(c.V0 + 8, c.V1);
		goto LB_CheckSign;
		LB_Case3Free:
		c.A0 = 2147942400U;
		c.A0 = m.ReadU32(c.A0 - 15432);
		c.S2 = 128;
		c.V0 = m.ReadU32(c.A0 + 4);
		c.V1 = m.ReadU32(c.A0 + 12);
		c.A1 = m.ReadU32(c.A0 + 12);
		c.V0 = c.V0 - c.V1;
		if ((int)(c.A1) > 0) {
			m.WriteU32(c.A0 + 4, c.V0);
			c.S0 = 1;
			goto LB_LoadY;
		}
		m.WriteU32(c.A0 + 4, c.V0);
		c.S0 = 0;
		c.V0 = 0 - c.A1;
		m.WriteU32(c.A0 + 12, c.V0);
		LB_LoadY:
		c.V1 = 2147942400U;
		c.V1 = m.ReadU32(c.V1 - 15432);
		c.V0 = m.ReadU32(c.V1 + 12);
		LB_ClearY:
		m.WriteU32(c.V1 + 12, 0);
		c.V0 = 0 - c.V0;
		m.WriteU32(c.V1 + 8, c.V0);
		LB_CheckSign:
		c.V0 = c.S1 & 32768;
		// The five tests run in order, and later ones overwrite earlier ones. 0x8000, 0x1000 and
		// 0x2000 set S4 to 4, 8 or 12, so 0x2000 wins. 0x800 and 0x4000 set S5 to 32 or 16, so
		// 0x4000 wins.
		LB_CheckFlags:
		if (c.V0 == 0) {
			c.V0 = c.S1 & 4096;
		} else {
			c.V0 = c.S1 & 4096;
			c.S4 = 4;
		}
		if (c.V0 == 0) {
			c.V0 = c.S1 & 8192;
		} else {
			c.V0 = c.S1 & 8192;
			c.S4 = 8;
		}
		if (c.V0 == 0) {
			c.V0 = c.S1 & 2048;
		} else {
			c.V0 = c.S1 & 2048;
			c.S4 = 12;
		}
		if (c.V0 == 0) {
			c.V0 = c.S1 & 16384;
		} else {
			c.V0 = c.S1 & 16384;
			c.S5 = 32;
		}
		if (c.V0 == 0) {
			c.V0 = c.S0 + c.S2;
		} else {
			c.V0 = c.S0 + c.S2;
			c.S5 = 16;
		}
		// The parts occupy separate bit ranges. A case-0 hit with +8 positive (code 2, S2 = 64)
		// and only flag 0x1000 gives 2 + 64 + 8 = 74.
		c.V0 = c.S4 + c.V0;
		c.S0 = c.S5 + c.V0;
		c.V0 = c.S0 & 255;
		c.RA = mem.ReadU32(c.SP + 80);
		c.S5 = mem.ReadU32(c.SP + 76);
		c.S4 = mem.ReadU32(c.SP + 72);
		c.S3 = mem.ReadU32(c.SP + 68);
		c.S2 = mem.ReadU32(c.SP + 64);
		c.S1 = mem.ReadU32(c.SP + 60);
		c.S0 = mem.ReadU32(c.SP + 56);
		c.SP = c.SP + 88;
		}

	/// <summary>
	/// Per-frame update of the entity in A0. While +44 is zero it runs setup. Otherwise it counts
	/// frames in +82, lowers the word at +4 by 16384 and advances +86 on even counts.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void RCHI_EntityIntenseExplosion(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)(object)m;
		c.SP = c.SP - 24;
		mem.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 20, c.RA);
		c.V0 = m.ReadU16(c.S0 + 44);
		if (c.V0 == 0) {
			c.A0 = 2149056512U + 1440;
			c.RA = 2149199108U;
			RCHI_InitializeEntity(c, m);
			c.V0 = 33136;
			m.WriteU16(c.S0 + 22, (ushort)(c.V0));
			c.V0 = 5;
			m.WriteU16(c.S0 + 84, (ushort)(c.V0));
			c.V0 = 1;
			m.WriteU16(c.S0 + 86, (ushort)(c.V0));
			c.V0 = m.ReadU16(c.S0 + 48);
			c.V1 = 48;
			// Any bit of 0xF0 in +48 switches +22 to 33173 and the byte at +24 from 48 to 16.
			c.V0 = c.V0 & 240;
			if (c.V0 == 0) {
				m.WriteU8(c.S0 + 24, (byte)(c.V1));
			} else {
				m.WriteU8(c.S0 + 24, (byte)(c.V1));
				c.V0 = 33173;
				m.WriteU16(c.S0 + 22, (ushort)(c.V0));
				c.V0 = 16;
				m.WriteU8(c.S0 + 24, (byte)(c.V0));
			}
			c.V0 = m.ReadU16(c.S0 + 48);
			// A nonzero high byte of +48 replaces +36, so 0x0312 sets 3. Either way +36 then grows
			// by 8.
			c.V0 = c.V0 & 65280;
			if (c.V0 == 0) {
				c.V0 = c.V0 >> 8;
			} else {
				c.V0 = c.V0 >> 8;
				m.WriteU16(c.S0 + 36, (ushort)(c.V0));
			}
			c.V0 = m.ReadU16(c.S0 + 36);
			c.V0 = c.V0 + 8;
			m.WriteU16(c.S0 + 36, (ushort)(c.V0));
		} else {
			c.V0 = m.ReadU16(c.S0 + 82);
			c.V0 = c.V0 + 1;
			m.WriteU16(c.S0 + 82, (ushort)(c.V0));
			c.V0 = m.ReadU32(c.S0 + 4);
			// The subtraction is stored on both branches. Only an even count advances +86; from
			// zero, counts 2 through 36 advance it 18 times.
			c.V1 = m.ReadU16(c.S0 + 82);
			c.V0 = c.V0 - 16384;
			c.V1 = c.V1 & 1;
			if (c.V1 != 0) {
				m.WriteU32(c.S0 + 4, c.V0);
			} else {
				m.WriteU32(c.S0 + 4, c.V0);
				c.V0 = m.ReadU16(c.S0 + 86);
				c.V0 = c.V0 + 1;
				m.WriteU16(c.S0 + 86, (ushort)(c.V0));
			}
			c.V0 = (uint)(int)(short)m.ReadU16(c.S0 + 82);
			// The count is read as signed 16 bits, so a value of 37 or more destroys the entity.
			// Values from 0x8000 read negative and do not.
			c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
			if (c.V0 == 0) {
				c.A0 = c.S0;
				c.RA = 2149199296U;
				DestroyEntity_rchi(c, m);
			}
		}
		c.RA = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
		}

	/// <summary>
	/// Two-phase update. With +44 zero it initialises the entity, sets its fields and increments
	/// +44, so setup runs once. Later calls run func_8019E3C0, then RCHI_AnimateEntity with the
	/// table in A0 and the entity in A1, destroying the entity on a zero return.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void RCHI_InitializeUnkEntity(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)(object)m;
		c.SP = c.SP - 24;
		mem.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 20, c.RA);
		c.V0 = m.ReadU16(c.S0 + 44);
		if (c.V0 == 0) {
			c.A0 = 2149056512U + 1440;
			c.RA = 2149199364U;
			RCHI_InitializeEntity(c, m);
			c.V0 = 240;
			m.WriteU8(c.S0 + 108, (byte)(c.V0));
			c.V0 = 416;
			m.WriteU16(c.S0 + 26, (ushort)(c.V0));
			m.WriteU16(c.S0 + 28, (ushort)(c.V0));
			c.V0 = 8;
			m.WriteU16(c.S0 + 84, (ushort)(c.V0));
			c.V0 = 1;
			m.WriteU16(c.S0 + 86, (ushort)(c.V0));
			c.V0 = m.ReadU16(c.S0 + 36);
			c.V1 = m.ReadU16(c.S0 + 48);
			c.V0 = c.V0 + 16;
			// A zero +48 puts 33120 into +22; otherwise +48 itself is copied. +36 grows by 16
			// either way.
			if (c.V1 == 0) {
				m.WriteU16(c.S0 + 36, (ushort)(c.V0));
				c.V0 = 33120;
				m.WriteU16(c.S0 + 22, (ushort)(c.V0));
			} else {
				m.WriteU16(c.S0 + 36, (ushort)(c.V0));
				c.V0 = m.ReadU16(c.S0 + 48);
				m.WriteU16(c.S0 + 22, (ushort)(c.V0));
			}
			c.V0 = m.ReadU16(c.S0 + 44);
			c.V0 = c.V0 + 1;
			m.WriteU16(c.S0 + 44, (ushort)(c.V0));
		} else {
			// A0 still holds the entity from entry, since only the setup branch changes it.
			c.RA = 2149199468U;
			func_8019E3C0(c, m);
			c.A0 = 2149056512U + 4824;
			c.A1 = c.S0;
			c.RA = 2149199484U;
			RCHI_AnimateEntity(c, m);
			if (c.V0 == 0) {
				c.A0 = c.S0;
				c.RA = 2149199500U;
				DestroyEntity_rchi(c, m);
			}
		}
		c.RA = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
		}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void RCHI_MakeEntityFromId(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)(object)m;
		c.SP = c.SP - 32;
		mem.WriteU32(c.SP + 24, c.S2);
		c.S2 = c.A1;
		mem.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A2;
		mem.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		mem.WriteU32(c.SP + 28, c.RA);
		c.A0 = c.S1;
		c.RA = 2149199560U;
		// The target slot passes through DestroyEntity_rchi before any field is written, so every
		// write below comes after that call.
		DestroyEntity_rchi(c, m);
		// The id goes to +38. Its low 16 bits times 4 index a word table at the fixed base plus
		// 1264, so id 3 reads base + 1276 into +40.
		m.WriteU16(c.S1 + 38, (ushort)(c.S0));
		c.S0 = c.S0 & 65535;
		c.S0 = c.S0 << 2;
		c.At = 2149056512U;
		c.At = c.At + c.S0;
		c.V0 = m.ReadU32(c.At + 1264);
		m.WriteU32(c.S1 + 40, c.V0);
		c.V0 = m.ReadU16(c.S2 + 2);
		m.WriteU16(c.S1 + 2, (ushort)(c.V0));
		c.V0 = m.ReadU16(c.S2 + 6);
		m.WriteU16(c.S1 + 6, (ushort)(c.V0));
		c.V0 = m.ReadU16(c.S2 + 90);
		m.WriteU16(c.S1 + 90, (ushort)(c.V0));
		c.V0 = m.ReadU16(c.S2 + 36);
		// +52 gets a fixed value with 0x2000 OR'd in, regardless of the source.
		c.V1 = 3439329280U;
		m.WriteU16(c.S1 + 36, (ushort)(c.V0));
		c.V0 = m.ReadU16(c.S2 + 84);
		c.V1 = c.V1 | 8192;
		m.WriteU32(c.S1 + 52, c.V1);
		m.WriteU16(c.S1 + 84, (ushort)(c.V0));
		c.V1 = m.ReadU16(c.S2 + 22);
		// If bit 0x8000 of the source's +22 is set, the new +22 comes from the source's +106
		// instead.
		c.V0 = c.V1 & 32768;
		if (c.V0 != 0) {
			c.V0 = m.ReadU16(c.S2 + 106);
			m.WriteU16(c.S1 + 22, (ushort)(c.V0));
		} else {
			m.WriteU16(c.S1 + 22, (ushort)(c.V1));
		}
		c.RA = mem.ReadU32(c.SP + 28);
		c.S2 = mem.ReadU32(c.SP + 24);
		c.S1 = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
	}

	/// <summary>
	/// Spawns up to six entities in the slot range S2 to S2 + 6016. All of them share one random
	/// value 0–3 at +132 and one random offset at +128.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void RCHI_MakeExplosions(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)(object)m;
		c.SP = c.SP - 48;
		mem.WriteU32(c.SP + 40, c.RA);
		mem.WriteU32(c.SP + 36, c.S5);
		mem.WriteU32(c.SP + 32, c.S4);
		mem.WriteU32(c.SP + 28, c.S3);
		mem.WriteU32(c.SP + 24, c.S2);
		mem.WriteU32(c.SP + 20, c.S1);
		mem.WriteU32(c.SP + 16, c.S0);
		c.RA = 2149199756U;
		Random_rchi(c, m);
		c.S4 = c.V0 & 3;
		c.RA = 2149199764U;
		Random_rchi(c, m);
		// Four random bits times 256 minus 2048 give -2048 to 1792 in steps of 256. A draw of 5
		// gives -768, stored as the halfword 0xFD00.
		c.V0 = c.V0 & 15;
		c.V0 = c.V0 << 8;
		c.S3 = c.V0 - 2048;
		c.S1 = 0;
		c.S2 = 2148007936U;
		c.S2 = c.S2 - 10152;
		c.S5 = 6;
		c.A0 = c.S2;
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A1 = c.S2 + 6016;
			c.RA = 2149199804U;
			RCHI_AllocEntity(c, m);
			c.S0 = c.V0;
			// When RCHI_AllocEntity returns zero, that pass writes nothing but still counts, so
			// fewer than six entities may result.
			if (c.S0 == 0) {
				c.A0 = 2;
			} else {
				c.A0 = 2;
				c.A1 = 2147942400U;
				c.A1 = m.ReadU32(c.A1 - 15432);
				c.A2 = c.S0;
				c.RA = 2149199832U;
				// Calls the fixed routine with A0 = 2, A1 the pointer from the fixed location and
				// A2 the new entity, before its fields are set.
				Dispatcher.Call(c, m, 2149176032U);
				// S5 - S1 gives 6 on the first pass, down to 1 on the sixth.
				c.V0 = c.S5 - c.S1;
				m.WriteU8(c.S0 + 133, (byte)(c.V0));
				m.WriteU16(c.S0 + 128, (ushort)(c.S3));
				m.WriteU8(c.S0 + 132, (byte)(c.S4));
			}
			c.S1 = c.S1 + 1;
			c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			// A0 is reloaded with the range start on each pass, because the calls in the body
			// overwrite it.
			c.A0 = c.S2;
		}
		c.A0 = c.S2;
		c.RA = mem.ReadU32(c.SP + 40);
		c.S5 = mem.ReadU32(c.SP + 36);
		c.S4 = mem.ReadU32(c.SP + 32);
		c.S3 = mem.ReadU32(c.SP + 28);
		c.S2 = mem.ReadU32(c.SP + 24);
		c.S1 = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 48;
	}
}
