/*
 * Advances an object's state held at S2. It adds 8192 to the word at offset 12, then calls a
 * routine through a pointer stored in memory, passing the halfword at offset 6 plus 4. Depending
 * on a flag it then steps a counter at offset 132 and writes four corner points through the
 * pointer at offset 128. It ends by restoring saved registers and releasing a 232-byte stack
 * frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_nz1 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C1408_nz1(CpuContext c, IMemory m) {
			var ps = (PSMemory)m;
			c.V0 = ps.ReadU32((uint)(c.S2 + 12));
			c.A1 = ps.ReadU16((uint)(c.S2 + 6));
			c.V0 = (uint)(c.V0 + 8192);
			c.A1 = (uint)(c.A1 + 4);
			c.A1 = (uint)(c.A1 << 16);
			ps.WriteU32((uint)(c.S2 + 12), c.V0);
			c.V0 = 2147745792;
			c.V0 = ps.ReadU32((uint)(c.V0 - 14404));
			// Shifting left and then arithmetically right by 16 sign-extends the 16-bit sum, so
			// 0xFFFE plus 4 wraps to 2.
			c.A1 = (uint)((int)c.A1 >> 16);
			// RA is set to the return address before the indirect call, as a MIPS jal would.
			c.RA = 2149323828;
			Dispatcher.Call(c, m, (uint)c.V0);
			c.V0 = ps.ReadU32((uint)(c.SP + 40));
			// Only bit 0 of the word at SP+40 is tested after the call.
			c.V0 = (uint)(c.V0 & 1);
			bool finished = false;
			if (c.V0 != 0) {
				c.V0 = ps.ReadU16((uint)(c.S2 + 6));
				ps.WriteU32((uint)(c.S2 + 12), (uint)(0));
				c.A0 = ps.ReadU16((uint)(c.SP + 64));
				c.V1 = ps.ReadU16((uint)(c.S2 + 132));
				c.V0 = (uint)(c.V0 + c.A0);
				c.V1 = (uint)(c.V1 - 1);
				ps.WriteU16((uint)(c.S2 + 132), (ushort)c.V1);
				c.V1 = (uint)(c.V1 << 16);
				// When the decremented counter's low 16 bits reach zero, 5 is written to offset 44
				// and the corner update is skipped.
				if (c.V1 != 0) {
					ps.WriteU16((uint)(c.S2 + 6), (ushort)c.V0);
				} else {
					ps.WriteU16((uint)(c.S2 + 6), (ushort)c.V0);
					c.V0 = 5;
					ps.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
					finished = true;
				}
			}
			if (!finished) {
				c.V0 = (uint)(short)ps.ReadU16((uint)(c.S2 + 132));
				// A counter at or below zero is reset to 16 and 5 is written to offset 44.
				// Otherwise the counter shrinks by 32, so 100 becomes 68.
				if ((int)c.V0 <= 0) {
					c.V1 = c.V0;
					c.V0 = 16;
					ps.WriteU16((uint)(c.S2 + 132), (ushort)c.V0);
					c.V0 = 5;
					ps.WriteU16((uint)(c.S2 + 44), (ushort)c.V0);
				} else {
					c.V1 = c.V0;
					c.V0 = (uint)(c.V1 - 32);
					ps.WriteU16((uint)(c.S2 + 132), (ushort)c.V0);
				}
				c.V0 = (uint)(short)ps.ReadU16((uint)(c.S2 + 132));
				c.S1 = ps.ReadU32((uint)(c.S2 + 128));
				c.S4 = (uint)(short)ps.ReadU16((uint)(c.S2 + 2));
				ps.WriteU32((uint)(c.SP + 152), c.V0);
				// The half-size kept at SP+152 is capped at 224, but offset 132 keeps the uncapped
				// value: 268 stays stored while the corners use 224.
				c.V0 = (uint)(((int)c.V0 < 225) ? 1 : 0);
				if (c.V0 != 0) {
					c.V0 = 224;
				} else {
					c.V0 = 224;
					ps.WriteU32((uint)(c.SP + 152), c.V0);
				}
				c.V0 = ps.ReadU16((uint)(c.SP + 152));
				// Center at offset 2 minus and plus the half-size, each written to two corner
				// slots: 8/32 and 20/44.
				c.V1 = (uint)(c.S4 - c.V0);
				c.A0 = (uint)(c.V0 + c.S4);
				ps.WriteU16((uint)(c.S1 + 32), (ushort)c.V1);
				ps.WriteU16((uint)(c.S1 + 8), (ushort)c.V1);
				ps.WriteU16((uint)(c.S1 + 44), (ushort)c.A0);
				ps.WriteU16((uint)(c.S1 + 20), (ushort)c.A0);
				// The same is done around the center at offset 6, filling slots 10/22 and 34/46.
				c.S4 = (uint)(short)ps.ReadU16((uint)(c.S2 + 6));
				c.V1 = (uint)(c.S4 - c.V0);
				c.V0 = (uint)(c.V0 + c.S4);
				ps.WriteU16((uint)(c.S1 + 22), (ushort)c.V1);
				ps.WriteU16((uint)(c.S1 + 10), (ushort)c.V1);
				ps.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
				ps.WriteU16((uint)(c.S1 + 34), (ushort)c.V0);
			}
			// Restores RA and the callee-saved registers from the frame before popping it.
			c.RA = ps.ReadU32((uint)(c.SP + 228));
			c.FP = ps.ReadU32((uint)(c.SP + 224));
			c.S7 = ps.ReadU32((uint)(c.SP + 220));
			c.S6 = ps.ReadU32((uint)(c.SP + 216));
			c.S5 = ps.ReadU32((uint)(c.SP + 212));
			c.S4 = ps.ReadU32((uint)(c.SP + 208));
			c.S3 = ps.ReadU32((uint)(c.SP + 204));
			c.S2 = ps.ReadU32((uint)(c.SP + 200));
			c.S1 = ps.ReadU32((uint)(c.SP + 196));
			c.S0 = ps.ReadU32((uint)(c.SP + 192));
			c.SP = (uint)(c.SP + 232);
		}
	}

}
