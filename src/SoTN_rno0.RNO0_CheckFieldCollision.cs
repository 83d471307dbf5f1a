/*
 * Routines that work only through the fields of CpuContext and the PSMemory read and write
 * accessors. Most of them open a stack frame below SP, store RA and the S fields they reuse, and
 * reload those fields on exit. Several read a shared object pointer from the word at 2147942400 -
 * 0x3C48 and move or clear that object's halfwords at +2 and +6 and its words at +4, +8 and +0xC.
 * RNO0_CheckFieldCollision and RNO0_PrizeDropFall2 call a probe whose address is stored at
 * 2147745792 - 0x3844 and test flag bits in the buffer it fills at SP + 0x10, while
 * RNO0_GetPlayerCollisionWith compares an entity box with the object at 2147942400 + 0x33D8 and
 * pushes that object out. RNO0_PrizeDropFall2 can continue into RNO0_PrizeDropFall, and the two
 * collect routines add capped amounts to counters and then pass the shared pointer to
 * DestroyEntity_rno0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_rno0 {
		/// <summary>
		/// Walks A1 pairs of u16 offsets starting at address A0, with A1 taken as a 16-bit signed
		/// count, and adds them into a probe point that starts at the shared object's +2 and +6
		/// halfwords. It stops at the first probe whose result has bit value 2 set, and does
		/// nothing when the object's +8 word is zero or the count is not positive.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO0_CheckFieldCollision(CpuContext c, IMemory m) {
			// The cast throws InvalidCastException unless m is a PSMemory, so callers must pass
			// that memory type.
			PSMemory a = (PSMemory) m;
			// The count is parked in V0 before A1 is reused for the shared object pointer.
			c.V0 = c.A1;
			c.A1 = 2147942400u;
			c.A1 = a.ReadU32(c.A1 - 0x3C48);
			// The 0x58-byte frame holds RA and S0–S5 at 0x38..0x50 and the probe's result buffer
			// from 0x10. L1 reloads these slots on every exit.
			c.SP = c.SP - 0x58;
			a.WriteU32(c.SP + 0x50, (uint)(c.RA));
			a.WriteU32(c.SP + 0x4C, (uint)(c.S5));
			a.WriteU32(c.SP + 0x48, (uint)(c.S4));
			a.WriteU32(c.SP + 0x44, (uint)(c.S3));
			a.WriteU32(c.SP + 0x40, (uint)(c.S2));
			a.WriteU32(c.SP + 0x3C, (uint)(c.S1));
			a.WriteU32(c.SP + 0x38, (uint)(c.S0));
			// The sign of the +8 word picks the direction along +2: a negative word adds each
			// first offset and a non-negative word subtracts it.
			c.S3 = a.ReadU32(c.A1 + 0x8);
			if (c.S3 == 0u) {
				c.S0 = c.A0;
				goto L1;
			}
			c.S0 = c.A0;
			// Shifting left and then arithmetic right by 16 sign-extends the low half. A count of
			// 0xFFFF therefore reads as -1 and the loop is skipped.
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = a.ReadU16(c.A1 + 0x2);
			c.S4 = a.ReadU16(c.A1 + 0x6);
			if ((int)c.V0 <= 0) {
				c.S2 = 0u;
				goto L1;
			}
			c.S2 = 0u;
			c.S5 = c.V0;
		L0:
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			// Offsets are cumulative because S1 and S4 keep running totals. With a starting +2 of
			// 100 and a non-negative +8 word, pairs (4, 8) and (4, 8) probe +2 values of 96 and
			// then 92.
			if ((int)c.S3 >= 0) goto L2;
			c.V0 = a.ReadU16(c.S0);
			c.S0 = c.S0 + 2u;
			c.V0 = c.S1 + c.V0;
			goto L3;
		L2:
			c.V0 = a.ReadU16(c.S0);
			c.S0 = c.S0 + 2u;
			c.V0 = c.S1 - c.V0;
		L3:
			c.S1 = c.V0;
			// The probe gets the sign-extended +2 total in A0, the +6 total in A1, the buffer SP +
			// 0x10 in A2 and 0 in A3. Its address is reread from memory on every pass.
			c.A0 = c.S1 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.A2 = c.SP + 0x10u;
			c.A3 = 0u;
			c.A1 = a.ReadU16(c.S0);
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 0x3844);
			c.A1 = c.S4 + c.A1;
			c.S4 = c.A1;
			c.A1 = c.A1 << 16;
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 2149300040u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			// Only the first buffer word is tested. Without bit value 2 the walk moves on to the
			// next pair.
			c.V1 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V1 & 2u;
			if (c.V0 != 0u) goto L4;
			c.S0 = c.S0 + 2u;
			goto L7;
		L4:
			c.S0 = c.S0 + 2u;
			// A hit that also has bit 0x8000 set is ignored on the first pair only, while S2 is
			// still 0. On later pairs it counts like any other hit.
			c.V0 = c.V1 & 0x8000;
			if (c.V0 != 0u) goto L5;
			c.V0 = c.S2 << 16;
			goto L8;
		L5:
			c.V0 = c.S2 << 16;
			if (c.V0 != 0u) goto L6;
			c.V0 = c.S2 + 1u;
			goto L11;
		L6:
			c.V0 = c.S2 + 1u;
		L8:
			if ((int)c.S3 >= 0) goto L9;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 0x3C48);
			c.A0 = a.ReadU16(c.SP + 0x2C);
			goto L10;
		L9:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 0x3C48);
			c.A0 = a.ReadU16(c.SP + 0x24);
		L10:
			c.V1 = a.ReadU16(c.V0 + 0x2);
			c.V1 = c.V1 + c.A0;
			a.WriteU16(c.V0 + 0x2, (ushort)(c.V1));
			goto L1;
		L7:
			c.V0 = c.S2 + 1u;
		L11:
			c.S2 = c.V0;
			// S2 counts the pairs processed, and the loop continues while its sign-extended value
			// is below the count.
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < (int)c.S5 ? 1 : 0);
			if (c.V0 != 0u) goto L0;
		L1:
			c.RA = a.ReadU32(c.SP + 0x50);
			c.S5 = a.ReadU32(c.SP + 0x4C);
			c.S4 = a.ReadU32(c.SP + 0x48);
			c.S3 = a.ReadU32(c.SP + 0x44);
			c.S2 = a.ReadU32(c.SP + 0x40);
			c.S1 = a.ReadU32(c.SP + 0x3C);
			c.S0 = a.ReadU32(c.SP + 0x38);
			c.SP = c.SP + 0x58;
			return;
		}

		/// <summary>
		/// Tests whether the box of the entity at A0, widened by A1 and A2, overlaps the object at
		/// 2147942400 + 0x33D8, and if so pushes that object out along an axis chosen by the flag
		/// bits in A3, trying 4, then 2, then 1. It leaves 0 in V0 when nothing is pushed, 1 after
		/// a +2 push, and 4, 2 or 0 after a +6 push.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO0_GetPlayerCollisionWith(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 0x58;
			a.WriteU32(c.SP + 0x4C, (uint)(c.S5));
			c.S5 = c.A1;
			a.WriteU32(c.SP + 0x44, (uint)(c.S3));
			c.S3 = c.A2;
			a.WriteU32(c.SP + 0x40, (uint)(c.S2));
			a.WriteU32(c.SP + 0x48, (uint)(c.S4));
			c.S4 = 2147942400u;
			c.S4 = c.S4 + 0x33D8;
			a.WriteU32(c.SP + 0x54, (uint)(c.RA));
			a.WriteU32(c.SP + 0x50, (uint)(c.S6));
			a.WriteU32(c.SP + 0x3C, (uint)(c.S1));
			a.WriteU32(c.SP + 0x38, (uint)(c.S0));
			c.S0 = a.ReadU16(c.A0 + 0x2);
			c.T0 = a.ReadU16(c.A0 + 0x6);
			c.S6 = 2147942400u;
			c.S6 = a.ReadU32(c.S6 + 0x2F2C);
			c.V0 = c.S0 + 32u;
			c.V0 = c.V0 & 0xFFFF;
			c.V0 = (uint)(c.V0 < 321u ? 1 : 0);
			// Adding 32 and masking to 16 bits turns the range test into a single unsigned
			// compare: the entity's +2 halfword must lie in -32..288, or the routine returns 0.
			if (c.V0 != 0u) goto L35;
			c.S2 = c.A3;
			goto L34;
		L35:
			c.S2 = c.A3;
			// The same trick on +6 lets only -384..384 through.
			c.V0 = c.T0 + 384u;
			c.V0 = c.V0 & 0xFFFF;
			c.V0 = (uint)(c.V0 < 769u ? 1 : 0);
			if (c.V0 != 0u) goto L36;
			c.V0 = 0u;
			goto L37;
		L36:
			c.V0 = 0u;
			// T0 becomes the object's +6 minus the entity's +6. The +2 difference has the entity's
			// +0x10 halfword added when its +0x14 halfword is non-zero and subtracted when it is
			// zero, and +0x12 is subtracted from T0.
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16(c.V0 + 0x33DE);
			c.V0 = c.V0 - c.T0;
			c.T0 = c.V0;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU16(c.V0 + 0x33DA);
			c.V1 = a.ReadU16(c.A0 + 0x14);
			if (c.V1 == 0u) goto L10;
			c.A1 = c.V0 - c.S0;
			c.V0 = a.ReadU16(c.A0 + 0x10);
			c.S0 = c.V0 + c.A1;
			goto L11;
		L10:
			c.A1 = c.V0 - c.S0;
			c.V0 = a.ReadU16(c.A0 + 0x10);
			c.S0 = c.A1 - c.V0;
		L11:
			c.V0 = a.ReadU16(c.A0 + 0x12);
			c.S1 = c.T0 - c.V0;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 0x3798);
			// The routine whose address is stored at 2147745792 - 0x3798 fills the buffer at SP +
			// 0x10. The buffer's halfwords at +0x24 and +0x28 then widen the half-sizes in A1 and
			// A2.
			c.A0 = c.SP + 0x10u;
			c.RA = 2149300416u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0 << 16;
			// T2 gets bit value 1 when the +2 difference is positive and bit value 2 when the +6
			// difference is positive, both compared as 16-bit signed values.
			c.A0 = (uint)(0 < (int)c.V0 ? 1 : 0);
			c.T2 = c.A0;
			c.V0 = a.ReadU16(c.SP + 0x24);
			c.V1 = a.ReadU16(c.SP + 0x28);
			c.A1 = c.S5 + c.V0;
			c.V0 = c.S1 << 16;
			if ((int)c.V0 <= 0) goto L25;
			c.A2 = c.S3 + c.V1;
			c.T2 = c.A0 | 2u;
			goto L26;
		L25:
			c.A2 = c.S3 + c.V1;
		L26:
			c.T1 = c.S0 + c.A1;
			c.S0 = c.T1;
			c.A3 = c.S1 + c.A2;
			c.T0 = c.A3;
			c.S5 = c.A1 << 1;
			c.V0 = c.S0 & 0xFFFF;
			c.A0 = c.S5 & 0xFFFF;
			c.V0 = (uint)(c.A0 < c.V0 ? 1 : 0);
			if (c.V0 == 0u) goto L27;
			c.S3 = c.A2 << 1;
			goto L34;
		L27:
			c.S3 = c.A2 << 1;
			c.V1 = c.T0 & 0xFFFF;
			c.V0 = c.S3 & 0xFFFF;
			c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
			if (c.V0 == 0u) goto L30;
			c.V0 = 0u;
			goto L37;
		L30:
			c.V0 = 0u;
			// A shifted +2 value of exactly 0 or 2 × half-size skips the +6 pushes and goes
			// straight to the +2 test.
			c.V0 = c.T1 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			if (c.V0 == 0u) goto L50;
			if (c.V0 != c.A0) goto L31;
			c.V0 = c.S2 & 4u;
			goto L50;
		L31:
			c.V0 = c.S2 & 4u;
			if (c.V0 != 0u) goto L32;
			c.V1 = c.T2 & 0xFFFF;
			goto L40;
		L32:
			c.V1 = c.T2 & 0xFFFF;
			c.V0 = 2u;
			if (c.V1 != c.V0) goto L39;
			c.V0 = c.S2 & 2u;
			goto L33;
		L39:
			c.V0 = c.S2 & 2u;
			c.V0 = a.ReadU32(c.S4 + 0xC);
			if ((int)c.V0 >= 0) goto L41;
			c.V0 = c.A3 << 16;
			goto L40;
		L41:
			c.V0 = c.A3 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
			if (c.V0 != 0u) goto L43;
			c.V0 = c.S6 & 3u;
			goto L40;
		// The result is 4 when the low two bits of the word in S6 are zero and 0 otherwise. The
		// push finishes at L28 with 0x41 ORed into the word at 2147942400 + 0x2F20.
		L43:
			c.V0 = c.S6 & 3u;
			c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
			c.V0 = c.V0 << 2;
			c.A1 = 2148073472u;
			c.A1 = c.A1 + 0x748E;
			c.V1 = a.ReadU16(c.S4 + 0x6);
			c.A2 = 2147942400u;
			c.A2 = c.A2 + 0x2F20;
			c.V1 = c.V1 - c.A3;
			a.WriteU16(c.S4 + 0x6, (ushort)(c.V1));
			c.V1 = a.ReadU16(c.A1);
			c.A0 = a.ReadU32(c.A2);
			c.V1 = c.V1 - c.A3;
			c.A0 = c.A0 | 65u;
			goto L28;
		L40:
			c.V0 = c.S2 & 2u;
		L33:
			if (c.V0 != 0u) goto L46;
			c.V0 = c.T2 & 2u;
			goto L50;
		L46:
			c.V0 = c.T2 & 2u;
			if (c.V0 != 0u) goto L47;
			c.V0 = c.T0 << 16;
			goto L51;
		L47:
			c.V0 = c.T0 << 16;
			c.V0 = a.ReadU32(c.S4 + 0xC);
			if ((int)c.V0 > 0) goto L48;
			c.A3 = c.S3 - c.T0;
			goto L53;
		L48:
			c.A3 = c.S3 - c.T0;
			c.V0 = c.S2 & 16u;
			if (c.V0 != 0u) goto L49;
			c.V0 = c.T0 << 16;
			goto L51;
		L49:
			c.V0 = c.T0 << 16;
		L53:
			c.V0 = c.A3 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
			if (c.V0 != 0u) goto L55;
			c.T0 = c.A3;
			goto L50;
		L55:
			c.T0 = c.A3;
			c.V0 = c.S6 & 3u;
			c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
			c.V0 = c.V0 << 1;
			c.A1 = 2148073472u;
			c.A1 = c.A1 + 0x748E;
			c.V1 = a.ReadU16(c.S4 + 0x6);
			c.A2 = 2147942400u;
			c.A2 = c.A2 + 0x2F20;
			c.V1 = c.A3 + c.V1;
			a.WriteU16(c.S4 + 0x6, (ushort)(c.V1));
			c.V1 = a.ReadU16(c.A1);
			c.A0 = a.ReadU32(c.A2);
			c.V1 = c.A3 + c.V1;
			c.A0 = c.A0 | 66u;
			goto L28;
		L50:
			c.V0 = c.T0 << 16;
		L51:
			c.V1 = (uint)((int)c.V0 >> 16);
			if (c.V1 != 0u) goto L56;
			c.V0 = c.S3 & 0xFFFF;
			goto L34;
		L56:
			c.V0 = c.S3 & 0xFFFF;
			if (c.V1 != c.V0) goto L57;
			c.V0 = c.S2 & 1u;
			goto L34;
		L57:
			c.V0 = c.S2 & 1u;
			if (c.V0 != 0u) goto L58;
			c.V0 = c.T2 & 1u;
			goto L34;
		// When T2 bit value 1 is set, 2 × half-size - S0 is added to the object's +2 halfword;
		// when it is clear, S0 is subtracted. Flag 8 cuts a push of 3 or more to 2, so a half-size
		// of 16 with a shifted value of 28 pushes by 4, or by 2 with flag 8. The halfword at
		// 2148073472 + 0x748A moves by the same amount, 0x48 or 0x44 is ORed into the flags word,
		// and the result is 1.
		L58:
			c.V0 = c.T2 & 1u;
			if (c.V0 != 0u) goto L59;
			c.A1 = c.S5 - c.S0;
			goto L60;
		L59:
			c.A1 = c.S5 - c.S0;
			c.V0 = c.S2 & 8u;
			if (c.V0 != 0u) goto L61;
			c.S0 = c.A1;
			goto L62;
		L61:
			c.S0 = c.A1;
			c.V0 = c.A1 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
			if (c.V0 == 0u) goto L63;
			c.V0 = 1u;
			goto L64;
		L63:
			c.V0 = 1u;
			c.S0 = 2u;
		L62:
			c.V0 = 1u;
		L64:
			c.A1 = 2148073472u;
			c.A1 = c.A1 + 0x748A;
			c.V1 = a.ReadU16(c.S4 + 0x2);
			c.A2 = 2147942400u;
			c.A2 = c.A2 + 0x2F20;
			c.V1 = c.S0 + c.V1;
			a.WriteU16(c.S4 + 0x2, (ushort)(c.V1));
			c.V1 = a.ReadU16(c.A1);
			c.A0 = a.ReadU32(c.A2);
			c.V1 = c.S0 + c.V1;
			c.A0 = c.A0 | 72u;
			goto L28;
		L60:
			c.V0 = c.S2 & 8u;
			if (c.V0 != 0u) goto L65;
			c.V0 = c.S0 << 16;
			goto L66;
		L65:
			c.V0 = c.S0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 3 ? 1 : 0);
			if (c.V0 == 0u) goto L67;
			c.V0 = 1u;
			goto L68;
		L67:
			c.V0 = 1u;
			c.S0 = 2u;
		L66:
			c.V0 = 1u;
		L68:
			c.A1 = 2148073472u;
			c.A1 = c.A1 + 0x748A;
			c.V1 = a.ReadU16(c.S4 + 0x2);
			c.A2 = 2147942400u;
			c.A2 = c.A2 + 0x2F20;
			c.V1 = c.V1 - c.S0;
			a.WriteU16(c.S4 + 0x2, (ushort)(c.V1));
			c.V1 = a.ReadU16(c.A1);
			c.A0 = a.ReadU32(c.A2);
			c.V1 = c.V1 - c.S0;
			c.A0 = c.A0 | 68u;
		// L28 stores the moved halfword and the flags word for all three push paths.
		L28:
			a.WriteU16(c.A1, (ushort)(c.V1));
			a.WriteU32(c.A2, (uint)(c.A0));
			goto L37;
		L34:
			c.V0 = 0u;
		L37:
			c.RA = a.ReadU32(c.SP + 0x54);
			c.S6 = a.ReadU32(c.SP + 0x50);
			c.S5 = a.ReadU32(c.SP + 0x4C);
			c.S4 = a.ReadU32(c.SP + 0x48);
			c.S3 = a.ReadU32(c.SP + 0x44);
			c.S2 = a.ReadU32(c.SP + 0x40);
			c.S1 = a.ReadU32(c.SP + 0x3C);
			c.S0 = a.ReadU32(c.SP + 0x38);
			c.SP = c.SP + 0x58;
			return;
		}

		/// <summary>
		/// Calls RNO0_PreventEntityFromRespawning with the entity still in A0. It then destroys the
		/// entity, unless bit value 2 of the byte at 2148073472 + 0x796E is set, in which case it
		/// rewrites fields from the low 12 bits of the entity's +0x30 halfword.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801BBB34_rno0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 0x18;
			a.WriteU32(c.SP + 0x10, (uint)(c.S0));
			a.WriteU32(c.SP + 0x14, (uint)(c.RA));
			c.S0 = c.A0;
			c.RA = 2149301064u;
			RNO0_PreventEntityFromRespawning(c, m);
			c.V0 = 2148073472u;
			c.V0 = a.ReadU8(c.V0 + 0x796E);
			c.V0 = c.V0 & 2u;
			if (c.V0 != 0u) goto L0;
			c.A0 = c.S0;
			c.RA = 2149301096u;
			DestroyEntity_rno0(c, m);
			goto L1;
		L0:
			c.V0 = a.ReadU16(c.S0 + 0x30);
			c.A0 = c.V0 & 4095u;
			c.V0 = c.A0;
			c.V1 = c.V0;
			// Values below 128 are kept, set +0x26 to 3, point +0x28 at 2149318656 - 0x3EA4 and
			// zero +0x50 and +0x52. Values from 128 up lose 128, set +0x26 to 10 and point +0x28
			// at 2149318656 - 0x3490. For 0x1085 the mask gives 133, so +0x30 ends as 5 with +0x26
			// set to 10.
			c.V0 = (uint)(c.V1 < 128u ? 1 : 0);
			if (c.V0 == 0u) goto L2;
			a.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
			c.V0 = 3u;
			a.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
			c.V0 = 2149318656u;
			c.V0 = c.V0 - 0x3EA4;
			a.WriteU32(c.S0 + 0x28, (uint)(c.V0));
			a.WriteU16(c.S0 + 0x52, (ushort)(0u));
			a.WriteU16(c.S0 + 0x50, (ushort)(0u));
			goto L3;
		L2:
			a.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
			c.V1 = c.A0 - 128u;
			c.V0 = 10u;
			a.WriteU16(c.S0 + 0x26, (ushort)(c.V0));
			c.V0 = 2149318656u;
			c.V0 = c.V0 - 0x3490;
			a.WriteU32(c.S0 + 0x28, (uint)(c.V0));
		L3:
			c.V0 = 16u;
			a.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
			a.WriteU8(c.S0 + 0x6D, (byte)c.V0);
			a.WriteU16(c.S0 + 0x2C, (ushort)(0u));
		L1:
			c.RA = a.ReadU32(c.SP + 0x14);
			c.S0 = a.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x18;
			return;
		}

		/// <summary>
		/// While the shared object's +0xC word is non-negative, adds the signed +0x88 halfword to
		/// the +0x84 word and copies the sum to +8. The step is negated only when the sum is
		/// exactly 65536 or -65536, so 61440 with a step of 4096 reaches 65536 and turns the step
		/// to -4096. Afterwards +0xC grows by 8192 while it is below 16384.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO0_PrizeDropFall(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory) m;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 0x3C48);
			c.V0 = a.ReadU32(c.A0 + 0xC);
			if ((int)c.V0 < 0) goto L76;
			c.V0 = (uint)(short)a.ReadU16(c.A0 + 0x88);
			c.V1 = a.ReadU32(c.A0 + 0x84);
			c.V1 = c.V0 + c.V1;
			c.V0 = 65536u;
			a.WriteU32(c.A0 + 0x84, (uint)(c.V1));
			if (c.V1 != c.V0) goto L77;
			a.WriteU32(c.A0 + 0x8, (uint)(c.V1));
			goto L80;
		L77:
			a.WriteU32(c.A0 + 0x8, (uint)(c.V1));
			c.V0 = 4294901760u;
			if (c.V1 != c.V0) goto L78;
		L80:
			c.V0 = a.ReadU16(c.A0 + 0x88);
			c.V0 = 0u - c.V0;
			a.WriteU16(c.A0 + 0x88, (ushort)(c.V0));
		L78:
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 0x3C48);
		L76:
			c.V1 = a.ReadU32(c.A0 + 0xC);
			// Starting from 0, the +0xC word goes to 8192, then 16384, and then stays. Any value
			// of 16384 or more is left unchanged.
			c.V0 = (uint)((int)c.V1 < 16384 ? 1 : 0);
			if (c.V0 != 0u) goto L79;
			c.V0 = c.V1 + 8192u;
			return;
		L79:
			c.V0 = c.V1 + 8192u;
			a.WriteU32(c.A0 + 0xC, (uint)(c.V0));
		}

		/// <summary>
		/// Probes around the shared object with the same routine the field walk uses. It probes at
		/// +6 minus 7 only when the object's +8 word is negative, clearing +0xC when the result has
		/// bit value 1 or 4, and then always probes at +6 plus 7. The low 16 bits of A0 choose what
		/// follows the second probe.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO0_PrizeDropFall2(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory) m;
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 - 0x3C48);
			c.SP = c.SP - 0x40;
			a.WriteU32(c.SP + 0x3C, (uint)(c.RA));
			a.WriteU32(c.SP + 0x38, (uint)(c.S0));
			c.V0 = a.ReadU32(c.V1 + 0x8);
			if ((int)c.V0 < 0) goto L82;
			c.S0 = c.A0;
			goto L83;
		L82:
			c.S0 = c.A0;
			c.A2 = c.SP + 0x10u;
			c.A3 = 0u;
			c.A0 = (uint)(short)a.ReadU16(c.V1 + 0x2);
			c.A1 = (uint)(short)a.ReadU16(c.V1 + 0x6);
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 0x3844);
			c.A1 = c.A1 - 7u;
			c.RA = 2149301432u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V0 & 5u;
			if (c.V0 != 0u) goto L92;
			c.A2 = c.SP + 0x10u;
			goto L84;
		L92:
			c.A2 = c.SP + 0x10u;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 0x3C48);
			a.WriteU32(c.V0 + 0xC, (uint)(0u));
		L83:
			c.A2 = c.SP + 0x10u;
		L84:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 0x3C48);
			c.A3 = 0u;
			c.A0 = (uint)(short)a.ReadU16(c.V0 + 0x2);
			c.A1 = (uint)(short)a.ReadU16(c.V0 + 0x6);
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 0x3844);
			c.A1 = c.A1 + 7u;
			c.RA = 2149301512u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0 & 65535u;
			// With a non-zero A0, a miss calls func_801BAAF0 and then the code at 2149296928. A
			// hit clears +8 and +0xC and then either adds 8192 to the +4 word (bit value 4) or
			// adds the buffer halfword at +0x28 to the +6 halfword.
			if (c.V0 == 0u) goto L85;
			c.V0 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V0 & 5u;
			if (c.V0 != 0u) goto L87;
			c.RA = 2149301552u;
			func_801BAAF0(c, m);
			c.RA = 2149301560u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296928u);
			goto L86;
		L87:
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 0x3C48);
			a.WriteU32(c.A0 + 0x8, (uint)(0u));
			a.WriteU32(c.A0 + 0xC, (uint)(0u));
			c.V0 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V0 & 4u;
			if (c.V0 == 0u) goto L88;
			c.V0 = a.ReadU32(c.A0 + 0x4);
			c.V0 = c.V0 + 8192u;
			a.WriteU32(c.A0 + 0x4, (uint)(c.V0));
			goto L86;
		L88:
			c.V0 = a.ReadU16(c.A0 + 0x6);
			c.V1 = a.ReadU16(c.SP + 0x28);
			c.V0 = c.V0 + c.V1;
			a.WriteU16(c.A0 + 0x6, (ushort)(c.V0));
			goto L86;
		// With a zero A0, only a miss acts, by calling func_801BAAF0 and then RNO0_PrizeDropFall.
		L85:
			c.V0 = a.ReadU32(c.SP + 0x10);
			c.V0 = c.V0 & 5u;
			if (c.V0 != 0u) goto L86;
			c.RA = 2149301680u;
			func_801BAAF0(c, m);
			c.RA = 2149301688u;
			RNO0_PrizeDropFall(c, m);
		L86:
			c.RA = a.ReadU32(c.SP + 0x3C);
			c.S0 = a.ReadU32(c.SP + 0x38);
			c.SP = c.SP + 0x40;
		}

		/// <summary>
		/// Calls the routine stored at 2147745792 - 0x3824 with 1658, then adds the signed byte at
		/// 2149056512 + 0x1898 + A0 (low 16 bits) to the word at 2148073472 + 0x7BA8. The sum is
		/// capped by signed compare at the word at +0x7BAC, a negative byte lowers the total
		/// without any floor, and the shared object is then destroyed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO0_CollectHeart(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 0x18;
			a.WriteU32(c.SP + 0x10, (uint)(c.S0));
			c.S0 = c.A0;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 0x3824);
			a.WriteU32(c.SP + 0x14, (uint)(c.RA));
			c.A0 = 1658u;
			c.RA = 2149301740u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.A1 = 2148073472u;
			c.A1 = c.A1 + 0x7BA8;
			c.S0 = c.S0 & 65535u;
			c.At = 2149056512u;
			c.At = c.At + c.S0;
			c.V0 = (uint)(sbyte)a.ReadU8(c.At + 0x1898);
			c.V1 = a.ReadU32(c.A1);
			c.A0 = 2148073472u;
			c.A0 = a.ReadU32(c.A0 + 0x7BAC);
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.A1, (uint)(c.V0));
			c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
			if (c.V0 == 0u) goto L92;
			a.WriteU32(c.A1, (uint)(c.A0));
		L92:
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 0x3C48);
			c.RA = 2149301816u;
			DestroyEntity_rno0(c, m);
			c.RA = a.ReadU32(c.SP + 0x14);
			c.S0 = a.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x18;
		}

		/// <summary>
		/// Follows the same pattern with 1705: the word selected from the table at 2149056512 +
		/// 0x1808 is added to the word at 2148073472 + 0x7BF0 and capped at 983040 | 16959 =
		/// 999999.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO0_CollectGold(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory) m;
			c.SP = c.SP - 0x20;
			a.WriteU32(c.SP + 0x10, (uint)(c.S0));
			c.S0 = c.A0;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 0x3824);
			c.A0 = 1705u;
			a.WriteU32(c.SP + 0x18, (uint)(c.RA));
			a.WriteU32(c.SP + 0x14, (uint)(c.S1));
			c.RA = 2149301872u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			// The index is A0 - 2 in 16 bits, so an A0 of 2 reads entry 0 and an A0 of 3 reads
			// entry 1. S1 keeps the byte offset for the second table at +0x17E0.
			c.S0 = c.S0 - 2u;
			c.A1 = 983040u;
			c.A0 = 2148073472u;
			c.A0 = c.A0 + 0x7BF0;
			c.S0 = c.S0 & 65535u;
			c.S1 = c.S0 << 2;
			c.V0 = a.ReadU32(c.A0);
			c.At = 2149056512u;
			c.At = c.At + c.S1;
			c.V1 = a.ReadU32(c.At + 0x1808);
			c.A1 = c.A1 | 16959u;
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.A0, (uint)(c.V0));
			c.V0 = (uint)((int)c.A1 < (int)c.V0 ? 1 : 0);
			if (c.V0 == 0u) goto L93;
			a.WriteU32(c.A0, (uint)(c.A1));
		L93:
			c.S0 = 2148073472u;
			c.S0 = c.S0 + 0x7410;
			// If the word at 2148073472 + 0x7410 is non-zero, the word at +0x7414 is passed to the
			// routine stored at 2147745792 - 0x384C and the first word is cleared, so that call
			// happens once for each time the word is set.
			c.V0 = a.ReadU32(c.S0);
			if (c.V0 == 0u) goto L95;
			c.A0 = 2148073472u;
			c.A0 = a.ReadU32(c.A0 + 0x7414);
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 0x384C);
			c.RA = 2149301992u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			a.WriteU32(c.S0, (uint)(0u));
		L95:
			c.At = 2149056512u;
			c.At = c.At + c.S1;
			c.A0 = a.ReadU32(c.At + 0x17E0);
			c.A1 = 1u;
			c.RA = 2149302016u;
			RNO0_BottomCornerText(c, m);
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 0x3C48);
			c.RA = 2149302032u;
			DestroyEntity_rno0(c, m);
			c.RA = a.ReadU32(c.SP + 0x18);
			c.S1 = a.ReadU32(c.SP + 0x14);
			c.S0 = a.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x20;
		}
	}
}
