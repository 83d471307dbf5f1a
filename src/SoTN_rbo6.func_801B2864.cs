/*
 * Runs a per-frame update for the entity whose pointer arrives in A0 and is kept in S1, acting on
 * the step value at +0x2C. Step 0 calls RBO6_InitializeEntity with the table at 0x801804F8 and
 * sets several fields. It then derives the velocities at +0x08 and +0x0C from the sine and cosine
 * of the halfword at +0x1E. Steps 0 and 1 both then call func_801A8C88 and RBO6_AnimateEntity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

// ReSharper disable LocalFunctionHidesMethod ShadowingVariable InconsistentNaming InvertIf RedundantJump UseRawString

namespace Recompiled {
	public static partial class SoTN_rbo6 {

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801B2864(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// Opens a 0x20-byte frame that saves S1, RA and S0, so the entity pointer in S1
			// survives the calls below.
			c.SP -= 0x20;
			a.WriteU32(c.SP + 0x14, c.S1);
			c.S1 = c.A0;
			a.WriteU32(c.SP + 0x18, c.RA);
			a.WriteU32(c.SP + 0x10, c.S0);
			c.V1 = a.ReadU16(c.S1 + 0x2C);
			c.V0 = 1;

			// Only steps 0 and 1 do any work; any other value goes straight to the epilogue.
			if (c.V1 == 0 || c.V1 == c.V0) {
				if (c.V1 == 0) {
					c.A0 = 0x80180000;
					c.A0 += 0x4F8;
					c.RA = 0x801B28A8;
					RBO6_InitializeEntity(c, m);
					c.A0 = 0xF7FFFFFF;
					c.V0 = 0x2E5;
					a.WriteU16(c.S1 + 0x16, (ushort)(c.V0 & 0xFFFF));
					c.V0 = 0xE;
					a.WriteU16(c.S1 + 0x54, (ushort)(c.V0 & 0xFFFF));
					c.V0 = 0x79;
					a.WriteU16(c.S1 + 0x5A, (ushort)(c.V0 & 0xFFFF));
					c.V0 = 0x4;
					a.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFF));
					c.V0 = a.ReadU32(c.S1 + 0x34);
					c.V1 = 0x10000;
					c.V0 = c.V0 | c.V1;
					a.WriteU32(c.S1 + 0x34, c.V0);
					c.V0 = a.ReadU32(c.S1 + 0x34);
					c.V1 = 0x70;
					a.WriteU8(c.S1 + 0x18, (byte)(c.V1 & 0xFF));
					// A0 holds 0xF7FFFFFF, so this clears bit 27 of the flags at +0x34 just after
					// bit 16 was set.
					c.V0 = c.V0 & c.A0;
					a.WriteU32(c.S1 + 0x34, c.V0);
					c.RA = 0x801B28F8;
					Dispatcher.Call(c, m, 0x801A54BC);
					// Only the low bit of the call's result is stored at +0x14.
					c.V0 &= 0x1;
					a.WriteU16(c.S1 + 0x14, (ushort)(c.V0 & 0xFFFF));
					c.V0 = a.ReadU16(c.S1 + 0x14);
					c.S0 = a.ReadU16(c.S1 + 0x1E);

					if (c.V0 == 0) {
						c.V0 = 0 - c.S0;
					} else {
						c.V0 = 0 - c.S0;
						a.WriteU16(c.S1 + 0x1E, (ushort)(c.V0 & 0xFFFF));
					}
					// Sign-extends the halfword as it was read, before any negation, so sin and
					// cos use the original value; 0xFFFF becomes -1.
					c.S0 = c.S0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 0x801B2924;
					SoTN_main.rsin(c, m);
					c.A0 = c.S0;
					// (x<<2)+x then <<3 multiplies by 40, so a result of 100 gives 4000.
					c.V1 = c.V0 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 3;
					a.WriteU32(c.S1 + 0x08, c.V1);
					c.RA = 0x801B293C;
					SoTN_main.rcos(c, m);
					c.V1 = c.V0 << 2;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 3;
					c.V0 = a.ReadU8(c.S1 + 0x19);
					c.V1 = 0 - c.V1;
					a.WriteU32(c.S1 + 0x0C, c.V1);
					c.V1 = 0xE0;
					a.WriteU16(c.S1 + 0x1A, (ushort)(c.V1 & 0xFFFF));
					c.V0 = c.V0 | 0x3;
					a.WriteU8(c.S1 + 0x19, (byte)(c.V0 & 0xFF));
					c.V1 = 0x80180000;
					c.V1 = a.ReadU32(c.V1 + 0x1488);
					c.V0 = 0x140;

					// If the word at 0x80181488 is zero, +0x1C becomes 0x140 and +0x1A keeps 0xE0;
					// otherwise both become 288.
					if (c.V1 == 0) {
						a.WriteU16(c.S1 + 0x1C, (ushort)(c.V0 & 0xFFFF));
					} else {
						a.WriteU16(c.S1 + 0x1C, (ushort)(c.V0 & 0xFFFF));
						c.V0 = 288;
						a.WriteU16(c.S1 + 0x1A, (ushort)(c.V0 & 0xFFFF));
						a.WriteU16(c.S1 + 0x1C, (ushort)(c.V0 & 0xFFFF));
					}
				}
				c.RA = 0x801B298C;
				func_801A8C88(c, m);
				c.A0 = 0x80180000;
				c.A0 += 0x1648;
				c.A1 = c.S1;
				c.RA = 0x801B299C;
				RBO6_AnimateEntity(c, m);

				// A zero return from the animate call destroys the entity.
				if (c.V0 == 0) {
					c.A0 = c.S1;
					c.RA = 0x801B29AC;
					DestroyEntity_rbo6(c, m);
				}
			}
			c.RA = a.ReadU32(c.SP + 0x18);
			c.S1 = a.ReadU32(c.SP + 0x14);
			c.S0 = a.ReadU32(c.SP + 0x10);
			c.SP += 0x20;
			return;
		}
	}
}
