/*
 * Two routines run natively compiled code against an emulated register file (CpuContext) and
 * memory (PSMemory), keeping the native stack frame and register conventions.
 * EntityBigRedFireball_rnz0 sets up an entity on its first call. It turns a speed from byte +133
 * and a 12-bit angle at +128 into the 32-bit fields at +8 and +12 through rsin and rcos, then on
 * every call damps those fields, moves and animates the entity, and dispatches it when animation
 * returns zero. UnkRecursivePrimFunc1_rnz0 splits a quad of four 8-byte vertices into a 3x3 grid
 * and projects four sub-quads with RotTransPers4. It either recurses on each sub-quad or copies
 * the finished 52-byte primitive into the next entry of a linked chain, returning the next unused
 * entry in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0 {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void EntityBigRedFireball_rnz0(CpuContext c, IMemory m) {
		// The entity pointer arrives in A0 and stays in S1 for the whole call; S1, S0 and RA are
		// saved in a 32-byte frame and restored at the end, so they survive the nested calls.
		PSMemory ps = (PSMemory)m;
		c.SP = c.SP - 32;
		ps.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A0;
		ps.WriteU32(c.SP + 24, c.RA);
		ps.WriteU32(c.SP + 16, c.S0);
		// A zero u16 at +44 selects the set-up block; nothing in this method writes +44, so
		// leaving that state is up to InitializeEntity_rnz0 or other code.
		c.V0 = ps.ReadU16(c.S1 + 44);
		if (c.V0 == 0) {
			c.A0 = 0x80180000u + 2460;
			// RA is loaded before each call with the return address the native code would pass, so
			// callees see the same link value.
			c.RA = 0x801b5064;

			Recompiled.SoTN_rnz0.InitializeEntity_rnz0(c, m);
			c.V1 = ps.ReadU8(c.S1 + 24);
			c.V0 = 2;
			ps.WriteU16(c.S1 + 84, (ushort)c.V0);
			c.V0 = 33206;
			ps.WriteU16(c.S1 + 22, (ushort)c.V0);
			c.V0 = 112;
			ps.WriteU8(c.S1 + 108, (byte)c.V0);
			c.V0 = 192;
			ps.WriteU16(c.S1 + 36, (ushort)c.V0);
			c.V0 = ps.ReadU8(c.S1 + 25);
			// Bits 0x30 are set in byte +24 and bits 0x0C in byte +25; the other bits of both
			// bytes are kept.
			c.V1 = c.V1 | 48u;
			ps.WriteU8(c.S1 + 24, (byte)c.V1);
			c.V1 = ps.ReadU8(c.S1 + 132);
			c.V0 = c.V0 | 12u;
			ps.WriteU8(c.S1 + 25, (byte)c.V0);
			c.V0 = 1;
			// Byte +132 picks how the angle at +128 is adjusted: 1 may turn it back, 2 advances it
			// in proportion to byte +133, any other value leaves it unchanged.
			if (c.V1 == c.V0) {
				goto L_801cdae4;
			}
			c.V0 = 2;
			if (c.V1 == c.V0) {
				c.A0 = 0x2aab0000;
				goto L_801cdb28;
			}
			c.A0 = 0x2aab0000;
			goto L_801cdb5c;
			L_801cdae4:
			c.V0 = ps.ReadU8(c.S1 + 133);
			// In mode 1, a byte +133 of 4 or more drops by 3 (adding 253 wraps in 8 bits, so 5
			// becomes 2) and the angle drops by 2048, half the 12-bit range; below 4 both stay.
			c.V0 = c.V0 < 4 ? 1u : 0u;
			if (c.V0 != 0u) {
				c.A0 = 0x2aab0000;
				goto L_801cdb5c;
			}
			c.A0 = 0x2aab0000;
			c.V0 = ps.ReadU8(c.S1 + 133);
			c.V1 = ps.ReadU16(c.S1 + 128);
			c.V0 = c.V0 + 253u;
			c.V1 = c.V1 - 2048u;
			ps.WriteU8(c.S1 + 133, (byte)c.V0);
			ps.WriteU16(c.S1 + 128, (ushort)c.V1);
			goto L_801cdb5c;
			L_801cdb28:
			c.V0 = ps.ReadU8(c.S1 + 133);
			// Mode 2 adds byte+133 * 192 to the angle, built as ((v<<1)+v)<<6; for v = 2 that is
			// 384. Bits past 16 are lost on the store, and the mask below keeps 12 anyway.
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V0 = ps.ReadU16(c.S1 + 128);
			c.V1 = c.V1 << 6;
			c.V0 = c.V0 + c.V1;
			ps.WriteU16(c.S1 + 128, (ushort)c.V0);
			L_801cdb5c:
			c.V0 = ps.ReadU8(c.S1 + 133);
			c.A0 = c.A0 | 0xaaab;
			// Speed is byte+133 * 320 divided by 24 without a divide: the signed product with
			// 0x2AAAAAAB leaves value/6 in HI, shifting by 2 makes it /24, and subtracting the
			// sign bit rounds negatives toward zero. For byte+133 = 3: 960 gives HI = 160, then
			// 40.
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 6;
			{
				long mulres_ = (long)(int)c.V1 * (long)(int)c.A0;
				c.LO = (uint)mulres_;
				c.HI = (uint)(mulres_ >> 32);
			}
			c.V0 = ps.ReadU16(c.S1 + 128);
			// The angle is wrapped to 0..4095, written back to +128 and copied to the u16 at +30.
			c.V0 = c.V0 & 4095;
			ps.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.A0 = (uint)(short)ps.ReadU16(c.S1 + 128);
			c.V1 = (uint)((int)c.V1 >> 31);
			ps.WriteU16(c.S1 + 30, (ushort)c.V0);
			// The speed is kept in S0 so it outlasts the rsin and rcos calls, whose results come
			// back in V0.
			c.S0 = c.HI;
			c.S0 = (uint)((int)c.S0 >> 2);
			c.S0 = c.S0 - c.V1;
			c.RA = 0x801b5150;

			SoTN_main.rsin(c, m);
			{
				// Only the low 32 bits of speed times the sine are kept and stored at +8.
				long mulres_ = (long)(int)c.S0 * (long)(int)c.V0;
				c.LO = (uint)mulres_;
				c.HI = (uint)(mulres_ >> 32);
			}
			c.A0 = (uint)(short)ps.ReadU16(c.S1 + 128);
			c.V0 = c.LO;
			ps.WriteU32(c.S1 + 8, c.V0);
			c.RA = 0x801b5164;

			SoTN_main.rcos(c, m);
			{
				long mulres_ = (long)(int)c.S0 * (long)(int)c.V0;
				c.LO = (uint)mulres_;
				c.HI = (uint)(mulres_ >> 32);
			}
			c.V0 = c.LO;
			// The cosine product is negated before it goes to +12.
			c.V0 = 0u - c.V0;
			ps.WriteU32(c.S1 + 12, c.V0);
		}
		c.V0 = ps.ReadU16(c.S1 + 80);
		// Once the u16 at +80 is 13 or more, every call scales +8 and +12 to three quarters:
		// divide by 4 rounding toward zero (add 3 to a negative before the arithmetic shift), then
		// multiply by 3. So 100 gives 75 and -10 gives -6.
		c.V0 = c.V0 < 13 ? 1u : 0u;
		if (c.V0 == 0) {
			c.V1 = ps.ReadU32(c.S1 + 8);
			if ((int)c.V1 < 0) {
				c.V1 = c.V1 + 3;
			}
			c.V1 = (uint)((int)c.V1 >> 2);
			c.V0 = c.V1 << 1;
			c.A0 = ps.ReadU32(c.S1 + 12);
			c.V0 = c.V0 + c.V1;
			// Both branches store the new +8; they differ only in adding 3 to a negative +12 for
			// the same rounding.
			if ((int)c.A0 >= 0) {
				ps.WriteU32(c.S1 + 8, c.V0);
			} else {
				ps.WriteU32(c.S1 + 8, c.V0);
				c.A0 = c.A0 + 3;
			}
			c.V1 = (uint)((int)c.A0 >> 2);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			ps.WriteU32(c.S1 + 12, c.V0);
		}
		c.RA = 0x801b51d0;

		Recompiled.SoTN_rnz0.MoveEntity_rnz0(c, m);
		// AnimateEntity_rnz0 gets the address 0x80180000 + 5660 in A0 and the entity in A1; a zero
		// V0 sends the entity, in A0, to the routine at 0x801b001c through the dispatcher.
		c.A0 = 0x80180000u + 5660;
		c.A1 = c.S1;
		c.RA = 0x801b51e0;

		Recompiled.SoTN_rnz0.AnimateEntity_rnz0(c, m);
		if (c.V0 == 0u) {
			c.A0 = c.S1;
			c.RA = 0x801b51f0;

			Dispatcher.Call(c, m, 0x801b001c);
		}
		c.RA = ps.ReadU32(c.SP + 24);
		c.S1 = ps.ReadU32(c.SP + 20);
		c.S0 = ps.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
	}


	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void UnkRecursivePrimFunc1_rnz0(CpuContext c, IMemory m) {
		PSMemory ps = (PSMemory)m;
		// Vertices come in A0–A3 as three signed 16-bit coordinates plus two bytes each. Stack
		// arguments are read at SP+144..156 because this 128-byte frame sits below the caller's
		// SP+16: a 52-byte source primitive (T5), a count at +148, an output chain pointer (T3)
		// and a scratch buffer (T4).
		c.SP = c.SP - 128;
		c.T0 = c.A0;
		c.T3 = ps.ReadU32(c.SP + 152);
		c.T4 = ps.ReadU32(c.SP + 156);
		c.T5 = ps.ReadU32(c.SP + 144);
		c.T1 = c.A1;
		ps.WriteU32(c.SP + 124, c.RA);
		ps.WriteU32(c.SP + 120, c.FP);
		ps.WriteU32(c.SP + 116, c.S7);
		ps.WriteU32(c.SP + 112, c.S6);
		ps.WriteU32(c.SP + 108, c.S5);
		ps.WriteU32(c.SP + 104, c.S4);
		ps.WriteU32(c.SP + 100, c.S3);
		ps.WriteU32(c.SP + 96, c.S2);
		ps.WriteU32(c.SP + 92, c.S1);
		// An empty chain pointer returns 0 at once; this is also how a 0 returned by one child
		// stops its later siblings.
		if (c.T3 == 0u) {
			ps.WriteU32(c.SP + 88, c.S0);
			goto L_801cf9c0;
		}
		ps.WriteU32(c.SP + 88, c.S0);
		// The scratch buffer is split into a 52-byte working primitive (T2), a 72-byte grid of
		// nine vertices (S5) and a 20-byte grid of u,v byte pairs (S6); the pointer 144 bytes on
		// is passed down, so a count of n uses 144*n bytes.
		c.T2 = c.T4;
		c.T4 = c.T4 + 52;
		c.S5 = c.T4;
		c.T4 = c.T4 + 72;
		// Left/right word pairs copy each 8-byte corner without needing alignment; corners land in
		// grid slots 0, 2, 6 and 8, slot i at S5 + 8*i, a row-major 3x3 grid.
		c.V0 = ps.ReadWordLeft(c.V0, c.T0 + 3);
		c.V0 = ps.ReadWordRight(c.V0, c.T0 + 0);
		c.V1 = ps.ReadWordLeft(c.V1, c.T0 + 7);
		c.V1 = ps.ReadWordRight(c.V1, c.T0 + 4);
		ps.WriteWordLeft(c.S5 + 3, c.V0);
		ps.WriteWordRight(c.S5 + 0, c.V0);
		ps.WriteWordLeft(c.S5 + 7, c.V1);
		ps.WriteWordRight(c.S5 + 4, c.V1);
		c.V0 = ps.ReadWordLeft(c.V0, c.T1 + 3);
		c.V0 = ps.ReadWordRight(c.V0, c.T1 + 0);
		c.V1 = ps.ReadWordLeft(c.V1, c.T1 + 7);
		c.V1 = ps.ReadWordRight(c.V1, c.T1 + 4);
		ps.WriteWordLeft(c.S5 + 19, c.V0);
		ps.WriteWordRight(c.S5 + 16, c.V0);
		ps.WriteWordLeft(c.S5 + 23, c.V1);
		ps.WriteWordRight(c.S5 + 20, c.V1);
		c.V0 = ps.ReadWordLeft(c.V0, c.A2 + 3);
		c.V0 = ps.ReadWordRight(c.V0, c.A2 + 0);
		c.V1 = ps.ReadWordLeft(c.V1, c.A2 + 7);
		c.V1 = ps.ReadWordRight(c.V1, c.A2 + 4);
		ps.WriteWordLeft(c.S5 + 51, c.V0);
		ps.WriteWordRight(c.S5 + 48, c.V0);
		ps.WriteWordLeft(c.S5 + 55, c.V1);
		ps.WriteWordRight(c.S5 + 52, c.V1);
		c.V0 = ps.ReadWordLeft(c.V0, c.A3 + 3);
		c.V0 = ps.ReadWordRight(c.V0, c.A3 + 0);
		c.V1 = ps.ReadWordLeft(c.V1, c.A3 + 7);
		c.V1 = ps.ReadWordRight(c.V1, c.A3 + 4);
		ps.WriteWordLeft(c.S5 + 67, c.V0);
		ps.WriteWordRight(c.S5 + 64, c.V0);
		ps.WriteWordLeft(c.S5 + 71, c.V1);
		ps.WriteWordRight(c.S5 + 68, c.V1);
		c.S6 = c.T4;
		c.T4 = c.T4 + 20;
		c.A3 = c.T2;
		c.A2 = c.T5;
		c.T0 = c.A2 + 48;
		// Each midpoint coordinate is (a + b + 1) >> 1 with an arithmetic shift: -3 and 0 give -1,
		// 3 and 0 give 2. Edge slots 1, 7, 3 and 5 are filled first, then centre slot 4 from slots
		// 3 and 5.
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0);
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 16);
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 18);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 2);
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 8, (ushort)c.V0);
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 4);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 20);
		c.V1 = (uint)((int)c.V1 >> 1);
		ps.WriteU16(c.S5 + 10, (ushort)c.V1);
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 48);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 64);
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 12, (ushort)c.V0);
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 50);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 66);
		c.V1 = (uint)((int)c.V1 >> 1);
		ps.WriteU16(c.S5 + 56, (ushort)c.V1);
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 52);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 68);
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 58, (ushort)c.V0);
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 0);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 48);
		c.V1 = (uint)((int)c.V1 >> 1);
		ps.WriteU16(c.S5 + 60, (ushort)c.V1);
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 2);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 50);
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 24, (ushort)c.V0);
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 4);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 52);
		c.V1 = (uint)((int)c.V1 >> 1);
		ps.WriteU16(c.S5 + 26, (ushort)c.V1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 28, (ushort)c.V0);
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 16);
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 64);
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 66);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 18);
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 40, (ushort)c.V0);
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 20);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 68);
		c.V1 = (uint)((int)c.V1 >> 1);
		ps.WriteU16(c.S5 + 42, (ushort)c.V1);
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 24);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 40);
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 44, (ushort)c.V0);
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 42);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = (uint)(short)ps.ReadU16(c.S5 + 26);
		c.V1 = (uint)((int)c.V1 >> 1);
		ps.WriteU16(c.S5 + 32, (ushort)c.V1);
		c.V1 = (uint)(short)ps.ReadU16(c.S5 + 44);
		c.A0 = c.A0 + c.V0;
		c.A0 = c.A0 + 1u;
		c.V0 = (uint)(short)ps.ReadU16(c.S5 + 28);
		c.A0 = (uint)((int)c.A0 >> 1);
		ps.WriteU16(c.S5 + 34, (ushort)c.A0);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0 >> 1);
		ps.WriteU16(c.S5 + 36, (ushort)c.V0);
		// Corner u,v pairs come from source offsets 12, 24, 36 and 48 into slots 0, 2, 6 and 8 at
		// S6 + 2*i; the same rounding fills the other slots, on unsigned bytes, so 255 and 254
		// give 255.
		c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 12);
		c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 13);
		ps.WriteU8(c.S6 + 0, (byte)c.V0);
		ps.WriteU8(c.S6 + 1, (byte)c.V1);
		c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 24);
		c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 25);
		ps.WriteU8(c.S6 + 4, (byte)c.V0);
		ps.WriteU8(c.S6 + 5, (byte)c.V1);
		c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 36);
		c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 37);
		ps.WriteU8(c.S6 + 12, (byte)c.V0);
		ps.WriteU8(c.S6 + 13, (byte)c.V1);
		c.V0 = (uint)(sbyte)ps.ReadU8(c.T5 + 48);
		c.V1 = (uint)(sbyte)ps.ReadU8(c.T5 + 49);
		ps.WriteU8(c.S6 + 16, (byte)c.V0);
		ps.WriteU8(c.S6 + 17, (byte)c.V1);
		c.V0 = ps.ReadU8(c.S6 + 0);
		c.V1 = ps.ReadU8(c.S6 + 4);
		c.A0 = ps.ReadU8(c.S6 + 5);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = ps.ReadU8(c.S6 + 1);
		c.V0 = (uint)((int)c.V0) >> 1;
		ps.WriteU8(c.S6 + 2, (byte)c.V0);
		c.V0 = ps.ReadU8(c.S6 + 12);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = ps.ReadU8(c.S6 + 16);
		c.V1 = (uint)((int)c.V1) >> 1;
		ps.WriteU8(c.S6 + 3, (byte)c.V1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0) >> 1;
		ps.WriteU8(c.S6 + 14, (byte)c.V0);
		c.V0 = ps.ReadU8(c.S6 + 13);
		c.V1 = ps.ReadU8(c.S6 + 17);
		c.A0 = ps.ReadU8(c.S6 + 12);
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 + 1u;
		c.V1 = ps.ReadU8(c.S6 + 0);
		c.V0 = (uint)((int)c.V0) >> 1;
		ps.WriteU8(c.S6 + 15, (byte)c.V0);
		c.V0 = ps.ReadU8(c.S6 + 1);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = ps.ReadU8(c.S6 + 13);
		c.V1 = (uint)((int)c.V1) >> 1;
		ps.WriteU8(c.S6 + 6, (byte)c.V1);
		c.V1 = ps.ReadU8(c.S6 + 4);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = ps.ReadU8(c.S6 + 16);
		c.V0 = (uint)((int)c.V0) >> 1;
		ps.WriteU8(c.S6 + 7, (byte)c.V0);
		c.V0 = ps.ReadU8(c.S6 + 5);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = ps.ReadU8(c.S6 + 17);
		c.V1 = (uint)((int)c.V1) >> 1;
		ps.WriteU8(c.S6 + 10, (byte)c.V1);
		c.V1 = ps.ReadU8(c.S6 + 6);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.A0 = ps.ReadU8(c.S6 + 10);
		c.V0 = (uint)((int)c.V0) >> 1;
		ps.WriteU8(c.S6 + 11, (byte)c.V0);
		c.V0 = ps.ReadU8(c.S6 + 7);
		c.V1 = c.V1 + c.A0;
		c.V1 = c.V1 + 1u;
		c.A0 = ps.ReadU8(c.S6 + 11);
		c.V1 = (uint)((int)c.V1) >> 1;
		ps.WriteU8(c.S6 + 8, (byte)c.V1);
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 + 1u;
		c.V0 = (uint)((int)c.V0) >> 1;
		ps.WriteU8(c.S6 + 9, (byte)c.V0);
		// The source primitive is copied into the working one: three 16-byte passes until A2
		// reaches T5+48, then one last word.
		L_801cf74c:
		Interrupts.Poll(c, m);
		c.V0 = ps.ReadU32(c.A2 + 0);
		c.V1 = ps.ReadU32(c.A2 + 4);
		c.A0 = ps.ReadU32(c.A2 + 8);
		c.A1 = ps.ReadU32(c.A2 + 12);
		ps.WriteU32(c.A3 + 0, c.V0);
		ps.WriteU32(c.A3 + 4, c.V1);
		ps.WriteU32(c.A3 + 8, c.A0);
		ps.WriteU32(c.A3 + 12, c.A1);
		c.A2 = c.A2 + 16;
		if (c.A2 != c.T0) {
			c.A3 = c.A3 + 16;
			goto L_801cf74c;
		}
		c.A3 = c.A3 + 16;
		c.V0 = ps.ReadU32(c.A2 + 0);
		ps.WriteU32(c.A3 + 0, c.V0);
		// SP+48 counts the four sub-quads and SP+56 holds the end address for the later copy loop.
		c.S4 = 0x80180000u + 6028;
		ps.WriteU32(c.SP + 48, 0u);
		c.T6 = c.T2 + 48;
		ps.WriteU32(c.SP + 56, c.T6);
		L_801cf7c4:
		Interrupts.Poll(c, m);
		// Each pass reads the next four signed 16-bit indices from the table at 0x80180000 + 6028;
		// an index i picks the vertex at S5 + 8*i and the u,v pair at S6 + 2*i, so entries must be
		// 0..8.
		c.S0 = (uint)(short)ps.ReadU16(c.S4);
		c.S4 = c.S4 + 2;
		c.S1 = (uint)(short)ps.ReadU16(c.S4);
		c.S4 = c.S4 + 2;
		c.S2 = (uint)(short)ps.ReadU16(c.S4);
		c.S4 = c.S4 + 2;
		c.S3 = (uint)(short)ps.ReadU16(c.S4);
		c.S4 = c.S4 + 2;
		// RotTransPers4 gets the vertices in A0–A3 and, on the stack, pointers to the working
		// primitive's positions at +8, +20, +32 and +44 plus two outputs at SP+40 and SP+44;
		// values needed afterwards are parked at SP+64..80.
		c.V0 = c.T2 + 8;
		ps.WriteU32(c.SP + 16, c.V0);
		c.V0 = c.T2 + 20;
		ps.WriteU32(c.SP + 20, c.V0);
		c.V0 = c.T2 + 32;
		ps.WriteU32(c.SP + 24, c.V0);
		c.V0 = c.T2 + 44;
		ps.WriteU32(c.SP + 28, c.V0);
		c.V0 = c.SP + 40;
		ps.WriteU32(c.SP + 32, c.V0);
		c.V0 = c.SP + 44;
		ps.WriteU32(c.SP + 36, c.V0);
		ps.WriteU32(c.SP + 72, c.T2);
		ps.WriteU32(c.SP + 76, c.T3);
		ps.WriteU32(c.SP + 80, c.T4);
		c.V0 = c.S0 << 3;
		c.T1 = c.S5 + c.V0;
		c.A0 = c.T1;
		c.V0 = c.S1 << 3;
		c.T0 = c.S5 + c.V0;
		c.A1 = c.T0;
		c.V0 = c.S2 << 3;
		c.FP = c.S5 + c.V0;
		c.A2 = c.FP;
		c.V0 = c.S3 << 3;
		c.S7 = c.S5 + c.V0;
		c.A3 = c.S7;
		ps.WriteU32(c.SP + 64, c.T0);
		ps.WriteU32(c.SP + 68, c.T1);
		c.RA = 0x801b566c;

		Recompiled.SoTN_main.RotTransPers4(c, m);
		c.S0 = c.S0 << 1;
		c.S0 = c.S0 + c.S6;
		c.S1 = c.S1 << 1;
		c.S1 = c.S1 + c.S6;
		c.S2 = c.S2 << 1;
		c.S2 = c.S2 + c.S6;
		c.S3 = c.S3 << 1;
		c.T2 = ps.ReadU32(c.SP + 72);
		c.S3 = c.S3 + c.S6;
		c.V1 = (uint)(sbyte)ps.ReadU8(c.S0 + 0);
		c.A0 = (uint)(sbyte)ps.ReadU8(c.S0 + 1);
		ps.WriteU8(c.T2 + 12, (byte)c.V1);
		ps.WriteU8(c.T2 + 13, (byte)c.A0);
		c.V1 = (uint)(sbyte)ps.ReadU8(c.S1 + 0);
		c.A0 = (uint)(sbyte)ps.ReadU8(c.S1 + 1);
		ps.WriteU8(c.T2 + 24, (byte)c.V1);
		ps.WriteU8(c.T2 + 25, (byte)c.A0);
		c.V1 = (uint)(sbyte)ps.ReadU8(c.S2 + 0);
		c.A0 = (uint)(sbyte)ps.ReadU8(c.S2 + 1);
		ps.WriteU8(c.T2 + 36, (byte)c.V1);
		ps.WriteU8(c.T2 + 37, (byte)c.A0);
		c.V1 = (uint)(sbyte)ps.ReadU8(c.S3 + 0);
		c.A0 = (uint)(sbyte)ps.ReadU8(c.S3 + 1);
		ps.WriteU8(c.T2 + 48, (byte)c.V1);
		ps.WriteU8(c.T2 + 49, (byte)c.A0);
		// The projection result moves to V1; with a count of 1, a result of 0 or less skips
		// emitting this sub-quad.
		c.V1 = c.V0;
		c.V0 = 1;
		c.T0 = ps.ReadU32(c.SP + 64);
		c.T1 = ps.ReadU32(c.SP + 68);
		c.T3 = ps.ReadU32(c.SP + 76);
		c.T6 = ps.ReadU32(c.SP + 148);
		c.T4 = ps.ReadU32(c.SP + 80);
		// Only a count of exactly 1 emits; any other count recurses with count-1 on the four
		// chosen grid vertices, the working primitive as source, and the same chain and buffer
		// tail.
		if (c.T6 != c.V0) {
			c.A0 = c.T1;
			goto L_801cfa24;
		}
		c.A0 = c.T1;
		if ((int)c.V1 <= 0) {
			c.A3 = c.T3;
			goto L_801cfabc;
		}
		c.A3 = c.T3;
		// The first word of each chain entry links to the next one, so it is read before the
		// 52-byte copy overwrites it, restored afterwards and then followed.
		c.T0 = ps.ReadU32(c.T3 + 0);
		c.A2 = c.T2;
		L_801cf96c:
		Interrupts.Poll(c, m);
		c.V0 = ps.ReadU32(c.A2 + 0);
		c.V1 = ps.ReadU32(c.A2 + 4);
		c.A0 = ps.ReadU32(c.A2 + 8);
		c.A1 = ps.ReadU32(c.A2 + 12);
		ps.WriteU32(c.A3 + 0, c.V0);
		ps.WriteU32(c.A3 + 4, c.V1);
		ps.WriteU32(c.A3 + 8, c.A0);
		ps.WriteU32(c.A3 + 12, c.A1);
		c.A2 = c.A2 + 16;
		c.T6 = ps.ReadU32(c.SP + 56);
		if (c.A2 != c.T6) {
			c.A3 = c.A3 + 16;
			goto L_801cf96c;
		}
		c.A3 = c.A3 + 16;
		c.V0 = ps.ReadU32(c.A2 + 0);
		ps.WriteU32(c.A3 + 0, c.V0);
		ps.WriteU32(c.T3 + 0, c.T0);
		c.T3 = c.T0;
		// A null link ends the whole walk, returning 0 without the remaining sub-quads.
		if (c.T3 != 0u) {
			goto L_801cfabc;
		}
		L_801cf9c0:
		c.V0 = 0u;
		goto L_801cf9ec;
		L_801cfa24:
		c.A1 = c.T0;
		c.A2 = c.FP;
		c.T6 = ps.ReadU32(c.SP + 148);
		c.A3 = c.S7;
		ps.WriteU32(c.SP + 16, c.T2);
		ps.WriteU32(c.SP + 24, c.T3);
		ps.WriteU32(c.SP + 28, c.T4);
		ps.WriteU32(c.SP + 72, c.T2);
		ps.WriteU32(c.SP + 80, c.T4);
		c.V0 = c.T6 - 1;
		ps.WriteU32(c.SP + 20, c.V0);
		c.RA = 0x801b578c;

		Recompiled.SoTN_rnz0.UnkRecursivePrimFunc1_rnz0(c, m);
		// The child returns the next unused chain entry, which becomes T3; T4 is unchanged, so
		// sibling sub-quads reuse the same scratch space.
		c.T3 = c.V0;
		c.T4 = ps.ReadU32(c.SP + 80);
		c.T2 = ps.ReadU32(c.SP + 72);
		L_801cfabc:
		c.T6 = ps.ReadU32(c.SP + 48);
		c.T6 = c.T6 + 1u;
		c.V0 = ((int)c.T6 < (int)4) ? 1U : 0U;
		if (c.V0 != 0u) {
			ps.WriteU32(c.SP + 48, c.T6);
			goto L_801cf7c4;
		}
		ps.WriteU32(c.SP + 48, c.T6);
		// After all four passes the next unused chain entry is returned in V0.
		c.V0 = c.T3;
		L_801cf9ec:
		c.RA = ps.ReadU32(c.SP + 124);
		c.FP = ps.ReadU32(c.SP + 120);
		c.S7 = ps.ReadU32(c.SP + 116);
		c.S6 = ps.ReadU32(c.SP + 112);
		c.S5 = ps.ReadU32(c.SP + 108);
		c.S4 = ps.ReadU32(c.SP + 104);
		c.S3 = ps.ReadU32(c.SP + 100);
		c.S2 = ps.ReadU32(c.SP + 96);
		c.S1 = ps.ReadU32(c.SP + 92);
		c.S0 = ps.ReadU32(c.SP + 88);
		c.SP = c.SP + 128;
	}}
