/*
 * Runs a per-frame state machine on the entity passed in A0, keyed by the halfword at +44, and
 * spawns child entities from a halfword table at 0x801817F8 indexed by the counter at +124. State
 * 0 initializes the entity, resets the counter and spawns one child per table entry below 289.
 * State 1 spawns at most one further child per call, once a threshold derived from a global value
 * reaches the next entry. Any other state does nothing.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
	public static partial class SoTN_no3 {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityDistantTreeMaker_Impl(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			// S0–S3 and RA are saved in a 40-byte frame and restored at the end.
			c.SP -= 40;
			p.WriteU32(c.SP + 24, c.S2);
			c.S2 = c.A0;
			p.WriteU32(c.SP + 32, c.RA);
			p.WriteU32(c.SP + 28, c.S3);
			p.WriteU32(c.SP + 20, c.S1);
			p.WriteU32(c.SP + 16, c.S0);
			c.V1 = p.ReadU16(c.S2 + 44);
			c.A0 = 0x80070000; // 2147942400
			c.A0 += 0x3084; // 12420
			if (c.V1 == 0) {
				c.V0 = 1;
				c.A0 = 0x80180000; // 2149056512
				c.A0 += 0xAD0; // 2768
				c.RA = 0x801BD5B4;
				InitializeEntity_no3(c, m);
				c.S1 = 0x80180000; // 2149056512
				c.S1 += 0x17F8; // 6136
				c.S3 = 0x80080000; // 2148007936
				c.S3 -= 0x3F28; // 16168
				c.V0 = p.ReadU32(c.S2 + 52);
				c.V1 = 0x8000000; // 134217728
				// The counter starts at zero, so the table walk below begins at the first entry.
				p.WriteU16(c.S2 + 124, 0);
				c.V0 |= c.V1;
				p.WriteU32(c.S2 + 52, c.V0);
				// The walk stops at the first entry of 289 or more and leaves the counter on that
				// index for state 1, so the table must contain such an entry.
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = p.ReadU16(c.S1);
					c.V0 = c.V0 < 289 ? 1U : 0U;
					if (c.V0 == 0) {
						c.A0 = c.S3;
						break;
					}
					c.A0 = c.S3;
					c.A1 = c.S3 + 0x2F00; // 12032
					c.RA = 0x801BD5F4;
					Dispatcher.Call(c, m, 0x801C54D4);
					c.S0 = c.V0;
					if (c.S0 == 0) {
						c.A0 = 0x11; // 17
					} else {
						c.A0 = 0x11; // 17
						c.A1 = c.S0;
						c.RA = 0x801BD608;
						CreateEntityFromCurrentEntity_no3(c, m);
						c.V0 = p.ReadU16(c.S1);
						c.V1 = 0x10; // 16
						p.WriteU16(c.S0 + 48, (ushort)(c.V1 >> 0));
						c.V1 = 0x18; // 24
						p.WriteU16(c.S0 + 104, (ushort)(c.V1 >> 0));
						p.WriteU16(c.S0 + 2, (ushort)(c.V0 >> 0));
					}
					// The counter advances even when the dispatcher call returned zero and no
					// child was made.
					c.V0 = p.ReadU16(c.S2 + 124);
					c.S1 += 2;
					c.V0 += 1;
					p.WriteU16(c.S2 + 124, (ushort)(c.V0 >> 0));
				}
			} else {
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = 128;
					p.WriteU16(c.S2 + 2, (ushort)(c.V0 >> 0));
					c.V0 = 0x80180000; // 2149056512
					c.V0 += 0x17F8; // 6136
					c.V1 = p.ReadU16(c.S2 + 124);
					// Threshold is value*24/256 rounded toward zero, plus 288, so a value of 32
					// gives 96, then 768, then 3, and a threshold of 291.
					c.A0 = (uint)(short)p.ReadU16(c.A0 + 10);
					c.V1 <<= 1;
					c.S1 = c.V1 + c.V0;
					c.V0 = c.A0 << 1;
					c.V0 += c.A0;
					c.V0 <<= 3;
					if ((int)c.V0 < 0) {
						c.V0 += 0xFF;
					}
					c.V0 = (uint)((int)c.V0 >> 8);
					c.S3 = c.V0 + 0x120;
					c.V1 = p.ReadU16(c.S1);
					c.V0 = c.S3 & 0xFFFF;
					c.V0 = c.V0 < c.V1 ? 1U : 0U;
					// With a threshold of 291 and an entry of 290, a child is spawned with +2 set
					// to 291-290+288 = 289.
					if (c.V0 == 0) {
						c.A0 = 0x80080000; // 2148007936
						c.A0 -= 0x3F28; // 16168
						c.A1 = c.A0 + 0x2F00; // 12032
						c.RA = 0x801BD694;
						Dispatcher.Call(c, m, 0x801C54D4);
						c.S0 = c.V0;
						if (c.S0 == 0) {
							c.A0 = 0x11; // 17
						} else {
							c.A0 = 0x11; // 17
							c.A1 = c.S0;
							c.RA = 0x801BD6A8;
							CreateEntityFromCurrentEntity_no3(c, m);
							c.V0 = p.ReadU16(c.S1);
							c.V0 = c.S3 - c.V0;
							c.V0 += 0x120;
							p.WriteU16(c.S0 + 2, (ushort)(c.V0 >> 0));
							c.V1 = p.ReadU16(c.S2);
							c.V0 = 0x10; // 16
							p.WriteU16(c.S0 + 48, (ushort)(c.V0 >> 0));
							p.WriteU16(c.S0 + 0, (ushort)(c.V1 >> 0));
							c.V1 = p.ReadU16(c.S2 + 124);
							c.V0 = 5;
							// Only the child made at counter 5 gets 17 at +48 instead of 16.
							if (c.V1 != c.V0) {
								c.V0 = 0x18; // 24
							} else {
								c.V0 = 0x18; // 24
								c.V0 = 0x11; // 17
								p.WriteU16(c.S0 + 48, (ushort)(c.V0 >> 0));
								c.V0 = 0x18; // 24
							}
							p.WriteU16(c.S0 + 104, (ushort)(c.V0 >> 0));
						}
						c.V0 = p.ReadU16(c.S2 + 124);
						c.V0 += 1;
						p.WriteU16(c.S2 + 124, (ushort)(c.V0 >> 0));
					}
				} else {
					c.V0 = 128;
				}
			}
			c.RA = p.ReadU32(c.SP + 32);
			c.S3 = p.ReadU32(c.SP + 28);
			c.S2 = p.ReadU32(c.SP + 24);
			c.S1 = p.ReadU32(c.SP + 20);
			c.S0 = p.ReadU32(c.SP + 16);
			c.SP = c.SP + 40;
		}
	}
}
