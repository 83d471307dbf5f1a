/*
 * Writes command words through pointers stored at fixed addresses below 0x80030000, and keeps a
 * 64-slot ring of deferred calls. _cwb, _cwc and _param write straight through those pointers.
 * _addque and _addque2 either call a function at once or append it to the ring, and _exeque drains
 * the ring in order, calling each stored function with its two stored arguments. The write index
 * lives at 0x80030000 - 15712 and the read index at 0x80030000 - 15708, both kept in 0..63, and
 * the 76-byte slots start at 0x80030000 + 32596. The func_ methods repeat parts of _addque2 and
 * _exeque as chains of calls, and they only work when entered with that method's stack frame and
 * saved registers already in place.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
	public static partial class SoTN_main {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void _cwb(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP -= 8u;
			// A2 counts the remaining words minus one. For A1 = 3 it goes 2, 1, 0 and then wraps
			// to uint.MaxValue, which stops the loop after exactly three writes.
			c.A2 = c.A1 - 1;
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15744));
			c.V0 = 0x04000000u;
			// 0x04000000 is written through the pointer held at 0x80030000 - 15744 before any
			// data, even when A1 is zero.
			mem.WriteU32(c.V1 + 0x00u, c.V0);
			// A zero count skips the copy, and the result in V0 is 0 on both paths.
			if (c.A1 == 0) {
			c.V0 = 0;
			} else {
			c.V0 = 0;
			c.A1 = uint.MaxValue;
			while (true) {
				Interrupts.Poll(c, m);
				c.V1 = mem.ReadU32(c.A0 + 0x00u);
				c.A0 = c.A0 + 4;
				c.V0 = 0x80030000u;
				// The destination pointer is reloaded from 0x80030000 - 15748 for every word, so
				// all words go to the same address while the source A0 advances by 4.
				c.V0 = mem.ReadU32((uint)(c.V0 - 15748));
				c.A2 = c.A2 - 1;
				mem.WriteU32(c.V0 + 0x00u, c.V1);
				if (c.A2 == c.A1) break;
				c.V0 = 0;
			}
			c.V0 = 0;

			}
			c.SP += 8u;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void _cwc(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// There are four writes, through the pointers at -15744, -15740, -15736 and -15732 in
			// that order. The first writes 0x04000002, the second writes A0 unchanged, the third
			// writes 0, and the last writes 0x01000401.
			c.V1 = 0x04000000u;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15744));
			c.V1 = c.V1 | 2u;
			mem.WriteU32(c.V0 + 0x00u, c.V1);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15740));
			mem.WriteU32(c.V0 + 0x00u, c.A0);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15736));
			c.V1 = 0x01000000u;
			mem.WriteU32(c.V0 + 0x00u, 0);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15732));
			c.V1 = c.V1 | 0x0401u;
			mem.WriteU32(c.V0 + 0x00u, c.V1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void _param(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V0 = 0x10000000u;
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15744));
			// Bit 0x10000000 is set on A0 before it is written; for example, A0 = 7 writes
			// 0x10000007.
			c.A0 = c.A0 | c.V0;
			mem.WriteU32(c.V1 + 0x00u, c.A0);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15748));
			c.V1 = 0x00FF0000u;
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = c.V1 | 0xFFFFu;
			// The word read back through the pointer at -15748 is masked to its low 24 bits
			// (0x00FF0000 | 0xFFFF) and returned in V0.
			c.V0 = c.V0 & c.V1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void _addque(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP -= 24u;
			mem.WriteU32(c.SP + 16u, c.RA);
			// The third argument moves to A3 and the byte count becomes 0, so _addque2 stores A1
			// itself as the argument pointer instead of copying data.
			c.A3 = c.A2;
			c.A2 = 0;
			c.RA = 0x80014660u;
			_addque2(c, m);
			c.RA = mem.ReadU32(c.SP + 16u);
			c.SP += 24u;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void _addque2(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP -= 48u;
			mem.WriteU32(c.SP + 36u, c.S5);
			// S5 holds the function to call, S1 the data pointer, S2 the byte count and S4 the
			// second argument.
			c.S5 = c.A0;
			mem.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A1;
			mem.WriteU32(c.SP + 24u, c.S2);
			c.S2 = c.A2;
			mem.WriteU32(c.SP + 32u, c.S4);
			c.S4 = c.A3;
			c.A0 = 0;
			mem.WriteU32(c.SP + 40u, c.RA);
			mem.WriteU32(c.SP + 28u, c.S3);
			mem.WriteU32(c.SP + 16u, c.S0);
			c.RA = 0x800146A8u;
			// SetIntrMask(0) runs first; its result is kept in S3 and handed back to SetIntrMask
			// on every exit.
			SetIntrMask(c, m);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15756));
			// When the word at 0x80030000 - 15756 is zero, the ring is bypassed: _sync(0) runs,
			// then the function is called at once.
			if (c.V1 != 0) {
			c.S3 = c.V0;
			} else {
			c.S3 = c.V0;
			c.A0 = 0;
			c.RA = 0x800146C4u;
			_sync(c, m);
			c.A0 = c.S1;
			goto L_8001697C;
			}
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15712));
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			// A direct call happens only if the ring is empty and bit 0x01000000 is clear in the
			// word behind the pointer at -15732. Otherwise the request is queued behind earlier
			// entries.
			if (c.V1 != c.V0) goto L_80016930;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15732));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = 0x01000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) goto L_80016930;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15752));
			// When the word at -15752 is nonzero, DMACallback(2, 0x80010000 + 18648) is called
			// before the direct call.
			if (c.V0 != 0) {
			c.A1 = 0x80010000u;
			c.A1 = c.A1 + 18648;
			c.A0 = 2u;
			c.RA = 0x8001472Cu;
			DMACallback(c, m);
			}
			c.A0 = 0x80030000u;
			c.A0 = mem.ReadU32((uint)(c.A0 - 15744));
			c.V0 = mem.ReadU32(c.A0 + 0x00u);
			c.V1 = 0x10000000u;
			c.V0 = c.V0 & c.V1;
			// This waits, polling interrupts, until bit 0x10000000 is set in the word behind the
			// pointer at -15744.
			if (c.V0 != 0) {
			c.V1 = c.A0;
			} else {
			c.V1 = c.A0;
			c.A0 = 0x10000000u;
			do {
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU32(c.V1 + 0x00u);
				c.V0 = c.V0 & c.A0;
			} while (c.V0 == 0);
			}
			c.A0 = c.S1;
			L_8001697C: ;
			c.A1 = c.S4;
			c.RA = 0x80014770u;
			// The direct call gets A0 = S1 and A1 = S4, and the method then returns 0.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.S5);
			c.A0 = c.S3;
			c.RA = 0x80014778u;
			SetIntrMask(c, m);
			c.V0 = 0;
			goto L_80016AD4;
			L_80016930: ;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15712));
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15708));
			c.V0 = c.V0 + 1;
			// The next write slot wraps at 64, so at most 63 entries can be pending; write index
			// 63 gives next slot 0.
			c.S0 = c.V0 & 63u;
			// A full ring arms set_alarm, then keeps calling _exeque until the read index moves.
			// If get_alarm returns nonzero first, the method returns -1.
			if (c.S0 == c.V1) {
			c.RA = 0x800147A8u;
			set_alarm(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			if (c.S0 == c.V0) {
				do {
				Interrupts.Poll(c, m);
			c.RA = 0x800147C4u;
			get_alarm(c, m);
			if (c.V0 != 0) goto L_80016A4C;
			c.RA = 0x800147D4u;
			_exeque(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
				} while (c.S0 == c.V0);
			}
			}
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15712));
			c.At = 0x80030000u;
			// The write index advances before the slot is filled, and V0 keeps the old index,
			// which selects the slot.
			mem.WriteU32((uint)(c.At - 15712), c.S0);
			// The shifts and adds form 4i, 5i, 20i, 19i and then 76i, so index 2 lands at
			// 0x80030000 + 32596 + 152.
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x80030000u;
			c.V0 = c.V0 + 32596;
			c.V1 = c.V1 + c.V0;
			if (c.S2 == 0) {
			// The function word is cleared here and written last, so it stays zero until fields +4
			// and +8 are set.
			mem.WriteU32(c.V1 + 0x00u, 0);
			goto L_80016A78;
			}
			mem.WriteU32(c.V1 + 0x00u, 0);
			c.A1 = 0;
			c.A0 = c.S1;
			c.A2 = c.V1;
			while (true) {
				Interrupts.Poll(c, m);
			c.V0 = c.S2;
			// The byte count is divided by 4, rounding toward zero, with 3 added before the shift
			// when it is negative. A count of 10 copies 2 words and drops the remaining 2 bytes.
			if ((int)c.V0 < 0) c.V0 = c.V0 + 3u;
			c.V0 = (uint)((int)c.V0 >> 2);
			c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
			if (c.V0 == 0) { c.A1 = c.A1 + 1; break; }
			c.A1 = c.A1 + 1;
			c.V0 = mem.ReadU32(c.A0 + 0x00u);
			c.A0 = c.A0 + 4;
			// Words are copied into the slot from offset 12, and field +4 then points at that
			// copy.
			mem.WriteU32(c.A2 + 12u, c.V0);
			c.A2 = c.A2 + 4;
			}
			c.V0 = c.V1 + 12;
			mem.WriteU32(c.V1 + 4u, c.V0);
			goto L_80016A88;
			L_80016A4C: ;
			c.A0 = c.S3;
			c.RA = 0x80014874u;
			SetIntrMask(c, m);
			// When the ring is full and get_alarm returned nonzero, the mask is restored and the
			// method returns -1.
			c.V0 = 0xFFFFFFFF;
			goto L_80016AD4;
			L_80016A78: ;
			mem.WriteU32(c.V1 + 4u, c.S1);
			L_80016A88: ;
			mem.WriteU32(c.V1 + 8u, c.S4);
			mem.WriteU32(c.V1 + 0x00u, c.S5);
			c.RA = 0x8001488Cu;
			_exeque(c, m);
			c.A0 = c.S3;
			c.RA = 0x80014894u;
			SetIntrMask(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15712));
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15708));
			// This returns the number of pending entries, (write - read) & 63; for example, write
			// 2 and read 60 gives 6.
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 & 63u;
			L_80016AD4: ;
			c.RA = mem.ReadU32(c.SP + 40u);
			c.S5 = mem.ReadU32(c.SP + 36u);
			c.S4 = mem.ReadU32(c.SP + 32u);
			c.S3 = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP += 48u;
		}

		/// <summary>
		/// This repeats _addque2's word copy as mutual recursion with func_80014858, so each copied
		/// word adds two nested calls. It hands over to func_80014860 once A1 reaches the count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8001482C(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V0 = c.S2;
			if ((int)c.V0 < 0) c.V0 = c.V0 + 3u;
			c.V0 = (uint)((int)c.V0 >> 2);
			c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
			if (c.V0 == 0) {
			c.A1 = c.A1 + 1;
			func_80014860(c, m);
			return;
			}
			c.A1 = c.A1 + 1;
			c.V0 = mem.ReadU32(c.A0 + 0x00u);
			c.A0 = c.A0 + 4;
			mem.WriteU32(c.A2 + 12u, c.V0);
			func_80014858(c, m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80014858(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.A2 = c.A2 + 4;
			func_8001482C(c, m);
		}

		/// <summary>
		/// This finishes a slot like the end of _addque2. It needs V1 = slot address and S3 to S5
		/// as _addque2 set them, and it pops _addque2's 48-byte frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80014860(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V0 = c.V1 + 12;
			mem.WriteU32(c.V1 + 4u, c.V0);
			mem.WriteU32(c.V1 + 8u, c.S4);
			mem.WriteU32(c.V1 + 0x00u, c.S5);
			c.RA = 0x8001488Cu;
			_exeque(c, m);
			c.A0 = c.S3;
			c.RA = 0x80014894u;
			SetIntrMask(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15712));
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15708));
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 & 63u;
			c.RA = mem.ReadU32(c.SP + 40u);
			c.S5 = mem.ReadU32(c.SP + 36u);
			c.S4 = mem.ReadU32(c.SP + 32u);
			c.S3 = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP += 48u;
		}

		/// <summary>
		/// This drains the ring from the read index, calling each slot's function with fields +4
		/// and +8. It returns 0 when the ring empties, 1 when bit 0x01000000 blocks it, or -1 when
		/// a pending slot has a zero function word.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void _exeque(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP -= 32u;
			c.A0 = 0;
			mem.WriteU32(c.SP + 28u, c.RA);
			mem.WriteU32(c.SP + 24u, c.S2);
			mem.WriteU32(c.SP + 20u, c.S1);
			mem.WriteU32(c.SP + 16u, c.S0);
			c.RA = 0x800148F4u;
			SetIntrMask(c, m);
			// S2 keeps the mask value for the final SetIntrMask.
			c.S2 = c.V0;
			while (true) {
				Interrupts.Poll(c, m);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15712));
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			// If the ring is empty and the word at -15752 is zero, DMACallback(2, 0) runs and the
			// method returns 0. If that word is nonzero, control goes on to the callback check
			// with S0 = 0.
			if (c.V1 == c.V0) {
				c.V0 = 0x80030000u;
				c.V0 = mem.ReadU32((uint)(c.V0 - 15752));
				if (c.V0 != 0) {
					c.S0 = 0;
					goto L_80016BC8;
				}
				c.S0 = 0;
				c.A0 = 2u;
				c.A1 = 0;
				c.RA = 0x80014934u;
				DMACallback(c, m);
				goto L_80016C78;
			}
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15732));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = 0x01000000u;
			c.V0 = c.V0 & c.V1;
			// Bit 0x01000000 in the word behind -15732 stops draining: DMACallback(2, 0x80010000 +
			// 18648) runs and the result becomes 1.
			if (c.V0 != 0) goto L_80016C70;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 << 2;
			c.At = 0x80030000u;
			c.At = c.At + 32596;
			c.At = c.At + c.V1;
			c.V0 = mem.ReadU32(c.At + 0x00u);
			// A pending slot with a zero function word leads to _reset(1), then printf of the
			// string at 0x80010000 + 888, then result -1.
			if (c.V0 == 0) break;
			c.A0 = 0x80030000u;
			c.A0 = mem.ReadU32((uint)(c.A0 - 15744));
			c.V0 = mem.ReadU32(c.A0 + 0x00u);
			c.V1 = 0x10000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
			c.V1 = c.A0;
			} else {
			c.V1 = c.A0;
			c.A0 = 0x10000000u;
			do {
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU32(c.V1 + 0x00u);
				c.V0 = c.V0 & c.A0;
			} while (c.V0 == 0);
			}
			// Each reload of the read index yields the same offset, 76 × index. A0 gets field +4
			// and A1 gets field +8 before the function at field +0 is dispatched.
			c.A1 = 0x80030000u;
			c.A1 = mem.ReadU32((uint)(c.A1 - 15708));
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15708));
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = c.A1 << 2;
			c.V1 = c.V1 + c.A1;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.A1;
			c.At = 0x80030000u;
			c.At = c.At + 32600;
			c.At = c.At + c.V0;
			c.A0 = mem.ReadU32(c.At + 0x00u);
			c.A1 = 0x80030000u;
			c.A1 = mem.ReadU32((uint)(c.A1 - 15708));
			c.V1 = c.V1 << 2;
			c.V0 = c.A1 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.A1;
			c.V0 = c.V0 << 2;
			c.At = 0x80030000u;
			c.At = c.At + 32604;
			c.At = c.At + c.V0;
			c.A1 = mem.ReadU32(c.At + 0x00u);
			c.At = 0x80030000u;
			c.At = c.At + 32596;
			c.At = c.At + c.V1;
			c.V0 = mem.ReadU32(c.At + 0x00u);
			c.RA = 0x80014A64u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15708));
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.At = 0x80030000u;
			c.At = c.At + 32596;
			c.At = c.At + c.V0;
			// The function word is cleared and the read index advanced mod 64 only after the call
			// returns.
			mem.WriteU32(c.At + 0x00u, 0);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			c.V0 = c.V0 + 1u;
			c.V0 = c.V0 & 63u;
			c.At = 0x80030000u;
			mem.WriteU32((uint)(c.At - 15708), c.V0);
			}
			c.A0 = 1u;
			c.RA = 0x80014AC0u;
			_reset(c, m);
			c.A0 = 0x80010000u;
			c.A0 = c.A0 + 888;
			c.S0 = uint.MaxValue;
			c.RA = 0x80014AD0u;
			printf(c, m);
			L_80016C78: ;
			Interrupts.Poll(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15752));
			L_80016BC8: ;
			// The stored callback runs only when the word at -15752 is nonzero, CheckCallback
			// returns nonzero, S0 is 0 and bit 0x01000000 is clear.
			if (c.V0 == 0) goto L_80016DE8;
			c.RA = 0x80014AECu;
			CheckCallback(c, m);
			if (c.V0 == 0) goto L_80016DE8;
			if (c.S0 != 0) goto L_80016DE8;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15732));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = 0x01000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) goto L_80016DE8;
			// This waits for bit 0x04000000 in the word behind -15744, or for get_alarm to return
			// nonzero. It then restores the mask and calls the function stored at -15752,
			// returning 0.
			c.RA = 0x80014B24u;
			set_alarm(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15744));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = 0x04000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
			c.S1 = c.V1;
			} else {
			c.S1 = c.V1;
			do {
				Interrupts.Poll(c, m);
			c.RA = 0x80014B4Cu;
			get_alarm(c, m);
			if (c.V0 != 0) break;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15744));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V0 = c.V0 & c.S1;
			} while (c.V0 == 0);
			}
			c.A0 = c.S2;
			c.RA = 0x80014B7Cu;
			SetIntrMask(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15752));
			c.RA = 0x80014B90u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0;
			goto L_80014BB8;
			L_80016C70: ;
			c.A1 = 0x80010000u;
			c.A1 = c.A1 + 18648;
			c.A0 = 2u;
			c.RA = 0x80014BA8u;
			DMACallback(c, m);
			c.S0 = 1u;
			goto L_80016C78;
			L_80016DE8: ;
			c.A0 = c.S2;
			c.RA = 0x80014BB8u;
			SetIntrMask(c, m);
			c.V0 = c.S0;
			L_80014BB8: ;
			c.RA = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP += 32u;
		}

		/// <summary>
		/// This is one pass of _exeque's loop written as a chain of calls. It relies on S2 and the
		/// 32-byte frame set up by _exeque.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_800148F8(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15712));
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			if (c.V1 == c.V0) {
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15752));
			if (c.V0 != 0) {
			c.S0 = 0;
			func_80014AD8(c, m);
			return;
			}
			c.S0 = 0;
			c.A0 = 2u;
			c.A1 = 0;
			c.RA = 0x80014934u;
			DMACallback(c, m);
			func_80014AD0(c, m);
			return;
			}
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15732));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = 0x01000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
			func_80014B98(c, m);
			return;
			}
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			// Only 5 × index is formed here; func_80014970 expects V0 = index and V1 = 5 × index
			// to finish 76 × index.
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			func_80014970(c, m);
		}

		/// <summary>
		/// This runs the entry at the read index and calls func_800148F8 again. When the function
		/// word is zero it takes the reset path instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80014970(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 << 2;
			c.At = 0x80030000u;
			c.At = c.At + 32596;
			c.At = c.At + c.V1;
			c.V0 = mem.ReadU32(c.At + 0x00u);
			if (c.V0 != 0) {
			c.A0 = 0x80030000u;
			c.A0 = mem.ReadU32((uint)(c.A0 - 15744));
			c.V0 = mem.ReadU32(c.A0 + 0x00u);
			c.V1 = 0x10000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
			c.V1 = c.A0;
			} else {
			c.V1 = c.A0;
			c.A0 = 0x10000000u;
			do {
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU32(c.V1 + 0x00u);
				c.V0 = c.V0 & c.A0;
			} while (c.V0 == 0);
			}
			c.A1 = 0x80030000u;
			c.A1 = mem.ReadU32((uint)(c.A1 - 15708));
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15708));
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = c.A1 << 2;
			c.V1 = c.V1 + c.A1;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 - c.A1;
			c.At = 0x80030000u;
			c.At = c.At + 32600;
			c.At = c.At + c.V0;
			c.A0 = mem.ReadU32(c.At + 0x00u);
			c.A1 = 0x80030000u;
			c.A1 = mem.ReadU32((uint)(c.A1 - 15708));
			c.V1 = c.V1 << 2;
			c.V0 = c.A1 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.A1;
			c.V0 = c.V0 << 2;
			c.At = 0x80030000u;
			c.At = c.At + 32604;
			c.At = c.At + c.V0;
			c.A1 = mem.ReadU32(c.At + 0x00u);
			c.At = 0x80030000u;
			c.At = c.At + 32596;
			c.At = c.At + c.V1;
			c.V0 = mem.ReadU32(c.At + 0x00u);
			c.RA = 0x80014A64u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V1 = 0x80030000u;
			c.V1 = mem.ReadU32((uint)(c.V1 - 15708));
			c.V0 = c.V1 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			c.At = 0x80030000u;
			c.At = c.At + 32596;
			c.At = c.At + c.V0;
			mem.WriteU32(c.At + 0x00u, 0);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15708));
			c.V0 = c.V0 + 1u;
			c.V0 = c.V0 & 63u;
			c.At = 0x80030000u;
			mem.WriteU32((uint)(c.At - 15708), c.V0);
			// Each entry that runs deepens the call chain by two frames until the ring is empty.
			func_800148F8(c, m);
			return;
			}
			// From here the code matches _exeque's reset path and callback check, then pops
			// _exeque's frame.
			c.A0 = 1u;
			c.RA = 0x80014AC0u;
			_reset(c, m);
			c.A0 = 0x80010000u;
			c.A0 = c.A0 + 888;
			c.S0 = uint.MaxValue;
			c.RA = 0x80014AD0u;
			printf(c, m);
			Interrupts.Poll(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15752));
			if (c.V0 == 0) goto L_80014AB0;
			c.RA = 0x80014AECu;
			CheckCallback(c, m);
			if (c.V0 == 0) goto L_80014AB0;
			if (c.S0 != 0) goto L_80014AB0;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15732));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = 0x01000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) goto L_80014AB0;
			c.RA = 0x80014B24u;
			set_alarm(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15744));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V1 = 0x04000000u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
			c.S1 = c.V1;
			} else {
			c.S1 = c.V1;
			do {
				Interrupts.Poll(c, m);
			c.RA = 0x80014B4Cu;
			get_alarm(c, m);
			if (c.V0 != 0) break;
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15744));
			c.V0 = mem.ReadU32(c.V0 + 0x00u);
			c.V0 = c.V0 & c.S1;
			} while (c.V0 == 0);
			}
			c.A0 = c.S2;
			c.RA = 0x80014B7Cu;
			SetIntrMask(c, m);
			c.V0 = 0x80030000u;
			c.V0 = mem.ReadU32((uint)(c.V0 - 15752));
			c.RA = 0x80014B90u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = c.S0;
			goto L_80014B90;
			L_80014AB0: ;
			c.A0 = c.S2;
			c.RA = 0x80014BB8u;
			SetIntrMask(c, m);
			c.V0 = c.S0;
			L_80014B90: ;
			c.RA = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP += 32u;
		}

	}
}
