/*
 * Item-pickup handlers that work on a shared CPU register context and emulated memory. Each one
 * saves RA in a 24-byte stack frame, and CollectSubweapon_dai also saves S0 there. They call
 * routines through Dispatcher.Call or through function pointers read from memory, then restore the
 * frame before returning. Most of them end by passing the object pointer stored at a fixed address
 * to the routine at 2149356448. CollectSubweapon_dai skips that call when its lookup gives a
 * nonzero value, and instead rewrites fields of that object and calls SetStep_dai.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_dai
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CollectSubweapon_dai(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			// The frame keeps S0 at +16 and RA at +20; both are reloaded at the end because the
			// calls below overwrite them.
			c.SP = c.SP - 24U;
			mem.WriteU32(c.SP + 16U, c.S0);
			c.S0 = c.A0;
			c.V0 = 2147745792U;
			c.V0 = mem.ReadU32(c.V0 - 14372U);
			mem.WriteU32(c.SP + 20U, c.RA);
			c.A0 = 1660U;
			c.RA = 2149362604U;
			Dispatcher.Call(c, m, c.V0);

			c.V1 = 2148073472U;
			c.V1 = c.V1 + 31740U;
			// The argument, cut to 16 bits and doubled, indexes a halfword table; for example, 3
			// reads the entry 6 bytes past the table base plus 6052.
			c.S0 = c.S0 & 0xFFFFU;
			c.S0 = c.S0 << 1;
			c.A0 = mem.ReadU16(c.V1);
			c.At = 2149056512U;
			c.At = c.At + c.S0;
			c.V0 = mem.ReadU16(c.At + 6052U);
			c.S0 = 2147942400U;
			c.S0 = c.S0 + 13272U;
			// The looked-up value replaces the stored word, while A0 keeps the previous halfword
			// for the comparison below.
			mem.WriteU32(c.V1, c.V0);
			c.V1 = c.A0 & 0xFFFFU;
			// If the value changed, the old value selects a second table entry into A0 and byte 96
			// is written; if it is unchanged, A0 is forced to 1 and byte 16 is written, so the
			// zero branch is not taken.
			if (c.V1 != c.V0) {
				c.V0 = c.V1 << 1;
				c.At = 2149056512U;
				c.At = c.At + c.V0;
				c.A0 = mem.ReadU16(c.At + 6100U);
				c.V1 = 2147942400U;
				c.V1 = mem.ReadU32(c.V1 - 15432U);
				c.V0 = 96U;
			} else {
				c.V0 = c.V1 << 1;
				c.A0 = 1U;
				c.V1 = 2147942400U;
				c.V1 = mem.ReadU32(c.V1 - 15432U);
				c.V0 = 16U;
			}
			// A zero entry ends with the shared routine; otherwise the object is reconfigured in
			// place.
			if (c.A0 == 0U) {
				mem.WriteU8(c.V1 + 109U, (byte) c.V0);
				c.A0 = 2147942400U;
				c.A0 = mem.ReadU32(c.A0 - 15432U);
				c.RA = 2149362832U;
				Dispatcher.Call(c, m, 2149356448U);
			} else {
				mem.WriteU8(c.V1 + 109U, (byte) c.V0);
				c.V1 = 2147942400U;
				c.V1 = mem.ReadU32(c.V1 - 15432U);
				mem.WriteU16(c.V1 + 48U, (ushort) c.A0);
				c.V0 = mem.ReadU16(c.S0 + 6U);
				c.A0 = 7U;
				// Field 6 becomes the halfword at S0+6 plus 12, so 100 gives 112.
				c.V0 = c.V0 + 12U;
				mem.WriteU16(c.V1 + 6U, (ushort) c.V0);
				c.RA = 2149362748U;
				SetStep_dai(c, m);
				c.V0 = 4294770688U;
				c.A0 = 2147942400U;
				c.A0 = mem.ReadU32(c.A0 - 15432U);
				// Field 12 gets 0xFFFD8000, which is -163840 as a signed word.
				c.V0 = c.V0 | 32768U;
				mem.WriteU32(c.A0 + 12U, c.V0);
				c.V0 = 5U;
				mem.WriteU16(c.A0 + 86U, (ushort) 0U);
				mem.WriteU16(c.A0 + 138U, (ushort) c.V0);
				c.V1 = mem.ReadU16(c.S0 + 20U);
				c.V0 = 1U;
				// Field 8 becomes +131072 when the halfword at S0+20 is 1, and 0xFFFE0000
				// (-131072) otherwise.
				if (c.V1 == c.V0) {
					c.V0 = 4294836224U;
					c.V0 = 131072U;
					mem.WriteU32(c.A0 + 8U, c.V0);
				} else {
					c.V0 = 4294836224U;
					mem.WriteU32(c.A0 + 8U, c.V0);
				}
			}
			c.RA = mem.ReadU32(c.SP + 20U);
			c.S0 = mem.ReadU32(c.SP + 16U);
			c.SP = c.SP + 24U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CollectHeartVessel_dai(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.V0 = 2147745792U;
			c.V0 = mem.ReadU32(c.V0 - 13920U);
			c.SP = c.SP - 24U;
			// A zero word takes the same path as CollectLifeVessel_dai but with 16384 in A1; any
			// other value raises the word at +31656 by 30 and caps it.
			if (c.V0 == 0U) {
				mem.WriteU32(c.SP + 16U, c.RA);
				c.V0 = 2147745792U;
				c.V0 = mem.ReadU32(c.V0 - 14372U);
				c.A0 = 1658U;
				c.RA = 2149362960U;
				Dispatcher.Call(c, m, c.V0);

				c.A0 = 5U;
				c.V0 = 2147745792U;
				c.V0 = mem.ReadU32(c.V0 - 14264U);
				c.A1 = 16384U;
				c.RA = 2149362984U;
				Dispatcher.Call(c, m, c.V0);
			} else {
				mem.WriteU32(c.SP + 16U, c.RA);
				c.V0 = 2147745792U;
				c.V0 = mem.ReadU32(c.V0 - 14372U);
				c.A0 = 1658U;
				c.RA = 2149362892U;
				Dispatcher.Call(c, m, c.V0);

				c.V1 = 2148073472U;
				c.V1 = c.V1 + 31656U;
				c.V0 = mem.ReadU32(c.V1);
				c.A0 = 2148073472U;
				c.A0 = mem.ReadU32(c.A0 + 31660U);
				c.V0 = c.V0 + 30U;
				mem.WriteU32(c.V1, c.V0);
				// This is a signed clamp to the next word: 95 plus 30 gives 125, and a cap of 120
				// cuts it back to 120.
				c.V0 = (uint)((int) c.A0 < (int) c.V0 ? 1 : 0);
				if (c.V0 != 0U) {
					mem.WriteU32(c.V1, c.A0);
				}
			}
			c.A0 = 2147942400U;
			c.A0 = mem.ReadU32(c.A0 - 15432U);
			c.RA = 2149363000U;
			Dispatcher.Call(c, m, 2149356448U);
			c.RA = mem.ReadU32(c.SP + 16U);
			c.SP = c.SP + 24U;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CollectLifeVessel_dai(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.SP = c.SP - 24U;
			c.V0 = 2147745792U;
			c.V0 = mem.ReadU32(c.V0 - 14372U);
			mem.WriteU32(c.SP + 16U, c.RA);
			c.A0 = 1658U;
			c.RA = 2149363040U;
			Dispatcher.Call(c, m, c.V0);

			c.A0 = 5U;
			c.V0 = 2147745792U;
			c.V0 = mem.ReadU32(c.V0 - 14264U);
			// This A1 value is the only difference from the zero path of CollectHeartVessel_dai.
			c.A1 = 32768U;
			c.RA = 2149363064U;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 2147942400U;
			c.A0 = mem.ReadU32(c.A0 - 15432U);
			c.RA = 2149363080U;
			Dispatcher.Call(c, m, 2149356448U);
			c.RA = mem.ReadU32(c.SP + 16U);
			c.SP = c.SP + 24U;
		}

		/// <summary>
		/// Only hands the object pointer to the shared routine, keeping RA on the stack across the
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CollectDummy_dai(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.A0 = 2147942400U;
			c.A0 = mem.ReadU32(c.A0 - 15432U);
			c.SP = c.SP - 24U;
			mem.WriteU32(c.SP + 16U, c.RA);
			c.RA = 2149363120U;
			Dispatcher.Call(c, m, 2149356448U);
			c.RA = mem.ReadU32(c.SP + 16U);
			c.SP = c.SP + 24U;
		}

	}
}
