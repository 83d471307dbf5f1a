/*
 * Handlers that act on the object whose pointer is the word at 2147942400 - 15432, read fresh each
 * time it is used. They call routines through Dispatcher.Call, using function pointers read from
 * words at 2147745792 - 14372 and 2147745792 - 14264. They then update fields of that object or
 * global words. Three methods always pass the object to DestroyEntity_rno4, while
 * RNO4_CollectSubweapon does so only on one path. Each keeps a 24-byte stack frame so RA, and S0
 * where used, survive the inner calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rno4 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO4_CollectSubweapon ( CpuContext c, IMemory m ) {
			var g = (PSMemory) m;
			// S0 is saved at SP+16 and RA at SP+20, and both are restored at the end. Meanwhile S0
			// holds the argument across the call.
			c.SP = (uint)(c.SP - 24);
			g.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			c.V0 = 2147745792u;
			c.V0 = g.ReadU32(c.V0 - 14372u);
			g.WriteU32(c.SP + 20, c.RA);
			c.A0 = 1660u;
			c.RA = 2149379592u;
			// Calls the routine whose address was just read, with 1660 in A0. RA is set to a fixed
			// value first so the callee sees a return address.
			Dispatcher.Call(c, m, c.V0);
			c.V1 = 2148073472u;
			c.V1 = (uint)(c.V1 + 31740u);
			// The argument is masked to 16 bits and doubled to index a halfword table at
			// 2149056512 + 7900. For example, argument 3 reads offset 7906.
			c.S0 = (uint)(c.S0 & 65535u);
			c.S0 = (uint)(c.S0 << 1);
			c.A0 = g.ReadU16(c.V1);
			c.At = 2149056512u;
			c.At = (uint)(c.At + c.S0);
			c.V0 = g.ReadU16(c.At + 7900u);
			c.S0 = 2147942400u;
			c.S0 = (uint)(c.S0 + 13272u);
			// The table value replaces the word at V1, whose old low halfword was kept in A0 for
			// the comparison below.
			g.WriteU32(c.V1, c.V0);
			c.V1 = (uint)(c.A0 & 65535u);
			// If old and new differ, A0 becomes the halfword at 2149056512 + 7948 + old*2 and the
			// byte is 96. If they match, A0 is 1 and the byte is 16, so that path never destroys
			// the object.
			if(c.V1 != c.V0) {
				c.V0 = (uint)(c.V1 << 1);
				c.At = 2149056512u;
				c.At = (uint)(c.At + c.V0);
				c.A0 = g.ReadU16(c.At + 7948u);
				c.V1 = 2147942400u;
				c.V1 = g.ReadU32(c.V1 - 15432u);
				c.V0 = 96u;
			} else {
				c.V0 = (uint)(c.V1 << 1);
				c.A0 = 1u;
				c.V1 = 2147942400u;
				c.V1 = g.ReadU32(c.V1 - 15432u);
				c.V0 = 16u;
			}
			// A zero from the second table means the object only gets the byte at offset 109 and
			// is then destroyed. Otherwise A0 goes to offset 48 and more fields are set.
			if(c.A0 == 0u) {
				g.WriteU8(c.V1 + 109, (byte)c.V0);
				c.A0 = 2147942400u;
				c.A0 = g.ReadU32(c.A0 - 15432u);
				c.RA = 2149379820u;
				DestroyEntity_rno4(c, m);
			} else {
				g.WriteU8(c.V1 + 109, (byte)c.V0);
				c.V1 = 2147942400u;
				c.V1 = g.ReadU32(c.V1 - 15432u);
				g.WriteU16(c.V1 + 48, (ushort)(c.A0 & 0xFFFFu));
				// Offset 6 gets the halfword at S0+6 plus 12, where S0 points at 2147942400 +
				// 13272.
				c.V0 = g.ReadU16(c.S0 + 6u);
				c.A0 = 7u;
				c.V0 = (uint)(c.V0 + 12u);
				g.WriteU16(c.V1 + 6, (ushort)(c.V0 & 0xFFFFu));
				c.RA = 2149379736u;
				func_801CE23C(c, m);
				// The object pointer is read again after func_801CE23C returns, and offset 12 gets
				// 4294770688 | 32768.
				c.V0 = 4294770688u;
				c.A0 = 2147942400u;
				c.A0 = g.ReadU32(c.A0 - 15432u);
				c.V0 = (uint)(c.V0 | 32768u);
				g.WriteU32(c.A0 + 12, c.V0);
				c.V0 = 5u;
				g.WriteU16(c.A0 + 86, (ushort)(0u & 0xFFFFu));
				g.WriteU16(c.A0 + 138, (ushort)(c.V0 & 0xFFFFu));
				c.V1 = g.ReadU16(c.S0 + 20u);
				c.V0 = 1u;
				// Offset 8 gets 131072 when the halfword at S0+20 is 1, else 4294836224, which is
				// -131072 as a signed 32-bit value.
				if(c.V1 == c.V0) {
					c.V0 = 4294836224u;
					c.V0 = 131072u;
					g.WriteU32(c.A0 + 8, c.V0);
				} else {
					c.V0 = 4294836224u;
					g.WriteU32(c.A0 + 8, c.V0);
				}
			}
			c.RA = g.ReadU32(c.SP + 20u);
			c.S0 = g.ReadU32(c.SP + 16u);
			c.SP = (uint)(c.SP + 24);
			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO4_CollectHeartVessel ( CpuContext c, IMemory m ) {
			var g = (PSMemory) m;
			c.V0 = 2147745792u;
			c.V0 = g.ReadU32(c.V0 - 13920u);
			c.SP = (uint)(c.SP - 24);
			// A zero word at 2147745792 - 13920 selects the path that also calls a second routine
			// with A0 = 5 and A1 = 16384.
			if(c.V0 == 0u) {
				g.WriteU32(c.SP + 16, c.RA);
				c.V0 = 2147745792u;
				c.V0 = g.ReadU32(c.V0 - 14372u);
				c.A0 = 1658u;
				c.RA = 2149379948u;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 5u;
				c.V0 = 2147745792u;
				c.V0 = g.ReadU32(c.V0 - 14264u);
				c.A1 = 16384u;
				c.RA = 2149379972u;
				Dispatcher.Call(c, m, c.V0);
			} else {
				g.WriteU32(c.SP + 16, c.RA);
				c.V0 = 2147745792u;
				c.V0 = g.ReadU32(c.V0 - 14372u);
				c.A0 = 1658u;
				c.RA = 2149379880u;
				Dispatcher.Call(c, m, c.V0);
				// Adds 30 to the word at 2148073472 + 31656, capped by signed compare at the word
				// at +31660. For example, 90 with cap 99 gives 120, which is stored as 99.
				c.V1 = 2148073472u;
				c.V1 = (uint)(c.V1 + 31656u);
				c.V0 = g.ReadU32(c.V1);
				c.A0 = 2148073472u;
				c.A0 = g.ReadU32(c.A0 + 31660u);
				c.V0 = (uint)(c.V0 + 30u);
				g.WriteU32(c.V1, c.V0);
				c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
				if(c.V0 != 0u) {
					g.WriteU32(c.V1, c.A0);
				}
			}
			// Both paths end by destroying the object.
			c.A0 = 2147942400u;
			c.A0 = g.ReadU32(c.A0 - 15432u);
			c.RA = 2149379988u;
			DestroyEntity_rno4(c, m);
			c.RA = g.ReadU32(c.SP + 16u);
			c.SP = (uint)(c.SP + 24);
			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RNO4_CollectLifeVessel ( CpuContext c, IMemory m ) {
			var g = (PSMemory) m;
			// Follows the zero path of RNO4_CollectHeartVessel, but with A1 = 32768, and then
			// always destroys the object.
			c.SP = (uint)(c.SP - 24);
			c.V0 = 2147745792u;
			c.V0 = g.ReadU32(c.V0 - 14372u);
			g.WriteU32(c.SP + 16, c.RA);
			c.A0 = 1658u;
			c.RA = 2149380028u;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 5u;
			c.V0 = 2147745792u;
			c.V0 = g.ReadU32(c.V0 - 14264u);
			c.A1 = 32768u;
			c.RA = 2149380052u;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 2147942400u;
			c.A0 = g.ReadU32(c.A0 - 15432u);
			c.RA = 2149380068u;
			DestroyEntity_rno4(c, m);
			c.RA = g.ReadU32(c.SP + 16u);
			c.SP = (uint)(c.SP + 24);
			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801CEFF4_rno4 ( CpuContext c, IMemory m ) {
			var g = (PSMemory) m;
			// Only destroys the current object, saving RA around the call.
			c.A0 = 2147942400u;
			c.A0 = g.ReadU32(c.A0 - 15432u);
			c.SP = (uint)(c.SP - 24);
			g.WriteU32(c.SP + 16, c.RA);
			c.RA = 2149380108u;
			DestroyEntity_rno4(c, m);
			c.RA = g.ReadU32(c.SP + 16u);
			c.SP = (uint)(c.SP + 24);
			return;
		}
	}
}
