using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rbo3 {
#if false // Left out of the build (see README): needs CollectSubweapon_rbo3, which nothing defines
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityPrizeDrop_rbo3(CpuContext c, IMemory m) { // Function: entity-prize-drop
		PSMemory am = (PSMemory)m;
		c.SP = c.SP - 88;
		am.WriteU32(c.SP + 72, c.S0);
		c.S0 = c.A0;
		am.WriteU32(c.SP + 80, c.RA);
		am.WriteU32(c.SP + 76, c.S1);
		c.V0 = am.ReadU16(c.S0 + 48);
		c.V1 = am.ReadU16(c.S0 + 44);
		if (c.V1 == 0) {
			c.S1 = c.V0 & 32767;
		} else {
			c.S1 = c.V0 & 32767;
			c.V0 = c.S1 << 2;
			c.At = 0x80180000;
			c.At = c.At + c.V0;
			c.A0 = am.ReadU32(c.At + 3864);
			c.A1 = c.S0;
			c.RA = 0x80198010;
			AnimateEntity_rbo3(c, m);
		}
		// The unsigned subtract makes this true only for steps 2..4. Smaller steps wrap to large
		// values. With step 3 the test is 1 < 3.
		c.V0 = am.ReadU16(c.S0 + 44);
		c.V0 = c.V0 - 2;
		// In those steps a nonzero byte at +72 forces step 5, the collection step.
		c.V0 = (uint)((c.V0 < 3) ? 1 : 0);
		if (c.V0 != 0) {
			c.V0 = am.ReadU8(c.S0 + 72);
			if (c.V0 == 0) {
				c.V0 = 5;
			} else {
				c.V0 = 5;
				am.WriteU16(c.S0 + 44, (ushort)(c.V0));
			}
		}
		// +22 is cleared every frame. It is set to 0x815F only if byte +109 is at least 24, bit 1
		// of the global word at -14140 is clear, and the parameter is not 1.
		c.V0 = am.ReadU8(c.S0 + 109);
		c.V0 = (uint)((c.V0 < 24) ? 1 : 0);
		if (c.V0 != 0) {
			am.WriteU16(c.S0 + 22, (ushort)(0));
		} else {
			am.WriteU16(c.S0 + 22, (ushort)(0));
			c.V0 = 0x80040000;
			c.V0 = am.ReadU32(c.V0 - 14140);
			c.V0 = c.V0 & 2;
			if (c.V0 != 0) {
				c.V0 = 1;
			} else {
				c.V0 = 1;
				c.V1 = am.ReadU16(c.S0 + 48);
				if (c.V1 == c.V0) {
					c.V0 = 0x815F;
				} else {
					c.V0 = 0x815F;
					am.WriteU16(c.S0 + 22, (ushort)(c.V0));
				}
			}
		}
		// Only steps below 8 go through the jump table at 0x80190000+4004, four bytes per step.
		// Its targets cover both the ordinary-drop steps and the equipment-item steps.
		c.V1 = am.ReadU16(c.S0 + 44);
		c.V0 = (uint)((c.V1 < 8) ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			c.At = 0x80190000;
			c.At = c.At + c.V0;
			c.V0 = am.ReadU32(c.At + 4004);
			uint jumpTarget = c.V0;
			switch (jumpTarget) {
			case 0x801980a8: goto L_801980a8;
			case 0x8019813c: goto L_8019813c;
			case 0x801981e4: goto L_801981e4;
			case 0x80198318: goto L_80198318;
			case 0x80198378: goto L_80198378;
			case 0x801983b0: goto L_801983b0;
			case 0x80198458: goto L_80198458;
			case 0x80198a64: goto L_80198a64;
			case 0x80198abc: goto L_80198abc;
			case 0x80198ce4: goto L_80198ce4;
			case 0x80198dc8: goto L_80198dc8;
			case 0x80198e34: goto L_80198e34;
			case 0x80198ea4: goto L_80198ea4;
			default:
				Dispatcher.Call(c, m, c.V0);
				return;
			}
			L_801980a8: c.A0 = 0x80180000;
			c.A0 = c.A0 + 1056;
			c.RA = 0x801980B8;
			InitializeEntity_rbo3(c, m);
			c.V0 = 0x80090000;
			c.V0 = am.ReadU16(c.V0 + 29704);
			am.WriteU8(c.S0 + 24, (byte)(0));
			c.V0 = c.V0 - 20;
			am.WriteU16(c.S0 + 36, (ushort)(c.V0));
			// Kinds of 24 and above are reset to 0, both in +48 and in S1.
			c.V0 = (uint)((c.S1 < 24) ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.S1 - 14;
			} else {
				c.V0 = c.S1 - 14;
				am.WriteU16(c.S0 + 48, (ushort)(0));
				c.S1 = 0;
				c.V0 = c.S1 - 14;
			}
			// The unsigned subtract limits this to kinds 14..22. If the kind equals the table
			// entry picked by the global at 0x80090000+31740, it is replaced by kind 1. Kind 13
			// wraps and fails the test.
			c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
			if (c.V0 == 0) {
				c.A0 = c.S1 & 65535;
			} else {
				c.A0 = c.S1 & 65535;
				c.V0 = 0x80090000;
				c.V0 = am.ReadU32(c.V0 + 31740);
				c.V0 = c.V0 << 1;
				c.At = 0x80180000;
				c.At = c.At + c.V0;
				c.V0 = am.ReadU16(c.At + 3764);
				if (c.S1 != c.V0) {
					c.S1 = 1;
				} else {
					c.S1 = 1;
					am.WriteU16(c.S0 + 48, (ushort)(c.S1));
					c.A0 = c.S1 & 65535;
				}
			}
			// Only kinds 0 and 2 set byte +70 to 4.
			if (c.A0 == 0) {
				c.V0 = 2;
			} else {
				c.V0 = 2;
				if (c.A0 != c.V0) goto L_return;
			}
			c.V0 = 4;
			am.WriteU8(c.S0 + 70, (byte)(c.V0));
			goto L_return;
			// Step 1 probes the tile at the drop's x/y, with the result written to SP+16. Any of
			// bits 0..2 set destroys the drop at once; otherwise it moves on to step 2.
			L_8019813c: c.A2 = c.SP + 16;
			c.A0 = (uint)(short)am.ReadU16(c.S0 + 2);
			c.A1 = (uint)(short)am.ReadU16(c.S0 + 6);
			c.V0 = 0x80040000;
			c.V0 = am.ReadU32(c.V0 - 14404);
			c.A3 = 0;
			c.RA = 0x8019815C;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = am.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 7;
			if (c.V0 != 0) {
				c.A0 = c.S0;
				c.RA = 0x80198178;
				DestroyEntity_rbo3(c, m);
			} else {
				c.V0 = am.ReadU16(c.S0 + 44);
				c.V1 = (uint)(short)am.ReadU16(c.S0 + 148);
				c.V0 = c.V0 + 1;
				c.A2 = c.V1;
				if (c.V1 == 0) {
					am.WriteU16(c.S0 + 44, (ushort)(c.V0));
				} else {
					am.WriteU16(c.S0 + 44, (ushort)(c.V0));
					// Sets bit (n-1)&7 of byte (n-1)>>3 in the array at 0x80040000-16484, where n
					// is the nonzero value at +148. For n = 10 that is byte 1, bit 1.
					c.A0 = c.A2 - 1;
					c.A1 = c.A0 << 16;
					c.A1 = (uint)((int)c.A1 >> 19);
					c.A0 = c.A0 & 7;
					c.V0 = 1;
					c.At = 0x80040000;
					c.At = c.At + c.A1;
					c.V1 = am.ReadU8(c.At - 16484);
					c.V0 = c.V0 << ((int)c.A0 & 31);
					c.V1 = c.V1 | c.V0;
					c.At = 0x80040000;
					c.At = c.At + c.A1;
					am.WriteU8(c.At - 16484, (byte)(c.V1));
				}
			}
			// Only kind 0 gets +132 = 0xFFFF0000 and +136 = 2048 here.
			if (c.S1 != 0) {
				c.V0 = 0xFFFF0000;
				goto L_return;
			}
			c.V0 = 0xFFFF0000;
			am.WriteU32(c.S0 + 132, c.V0);
			c.V0 = 2048;
			am.WriteU16(c.S0 + 136, (ushort)(c.V0));
			goto L_return;
			// Step 2: while +12 is negative, a probe 7 above zeroes +12 if bits 0 or 2 are set.
			// The probe 7 below then decides landing.
			L_801981e4: c.V0 = am.ReadU32(c.S0 + 12);
			if ((int)c.V0 >= 0) {
				c.A2 = c.SP + 16;
			} else {
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A0 = (uint)(short)am.ReadU16(c.S0 + 2);
				c.A1 = (uint)(short)am.ReadU16(c.S0 + 6);
				c.V0 = 0x80040000;
				c.V0 = am.ReadU32(c.V0 - 14404);
				c.A1 = c.A1 - 7;
				c.RA = 0x80198214;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = am.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				if (c.V0 != 0) {
					am.WriteU32(c.S0 + 12, 0);
				}
			}
			c.RA = 0x80198234;
			MoveEntity_rbo3(c, m);
			c.A2 = c.SP + 16;
			c.A3 = 0;
			c.A0 = (uint)(short)am.ReadU16(c.S0 + 2);
			c.A1 = (uint)(short)am.ReadU16(c.S0 + 6);
			c.V0 = 0x80040000;
			c.V0 = am.ReadU32(c.V0 - 14404);
			c.A1 = c.A1 + 7;
			c.RA = 0x80198258;
			Dispatcher.Call(c, m, c.V0);
			// For nonzero kinds a landing needs +12 > 0. It zeroes +8/+12, sets timer +128 to 240,
			// snaps y by the halfword at SP+40 and advances the step.
			if (c.S1 != 0) {
				c.V0 = am.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 5;
				if (c.V0 != 0) {
					c.V0 = am.ReadU32(c.S0 + 12);
					if ((int)c.V0 <= 0) {
						c.V0 = 240;
					} else {
						c.V0 = 240;
						am.WriteU32(c.S0 + 8, 0);
						am.WriteU32(c.S0 + 12, 0);
						c.A0 = am.ReadU16(c.SP + 40);
						c.V1 = am.ReadU16(c.S0 + 44);
						am.WriteU8(c.S0 + 128, (byte)(c.V0));
						c.V0 = am.ReadU16(c.S0 + 6);
						c.V1 = c.V1 + 1;
						c.V0 = c.V0 + c.A0;
						am.WriteU16(c.S0 + 6, (ushort)(c.V0));
						am.WriteU16(c.S0 + 44, (ushort)(c.V1));
						goto L_fieldCollision;
					}
				}
				c.RA = 0x801982B8;
				FallEntity_rbo3(c, m);
				L_fieldCollision: c.A0 = 0x80180000;
				c.A0 = c.A0 + 3960;
				c.A1 = 2;
				c.RA = 0x801982C8;
				CheckFieldCollision_rbo3(c, m);
				goto L_return;
			}
			// Kind 0 lands on any solid probe, with no speed check, and uses a 96-frame timer.
			c.V0 = am.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 5;
			if (c.V0 == 0) {
				c.V0 = 96;
			} else {
				c.V0 = 96;
				c.A0 = am.ReadU16(c.SP + 40);
				c.V1 = am.ReadU16(c.S0 + 44);
				am.WriteU8(c.S0 + 128, (byte)(c.V0));
				c.V0 = am.ReadU16(c.S0 + 6);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 + c.A0;
				am.WriteU16(c.S0 + 6, (ushort)(c.V0));
				am.WriteU16(c.S0 + 44, (ushort)(c.V1));
				goto L_return;
			}
			c.RA = 0x80198310;
			PrizeDropFall_rbo3(c, m);
			goto L_return;
			// While bit 15 of +48 is set the timer is held. When it reaches 0 it reloads with 80
			// for nonzero kinds and 64 for kind 0, and the step advances.
			L_80198318: c.S1 = c.S1 & 65535;
			c.A0 = c.S1;
			c.RA = 0x80198324;
			PrizeDropFall2_rbo3(c, m);
			c.V0 = am.ReadU16(c.S0 + 48);
			c.V0 = c.V0 & 32768;
			if (c.V0 != 0) goto L_return;
			c.V0 = am.ReadU8(c.S0 + 128);
			c.V0 = c.V0 - 1;
			am.WriteU8(c.S0 + 128, (byte)(c.V0));
			c.V0 = c.V0 & 255;
			if (c.V0 != 0) goto L_return;
			if (c.S1 != 0) {
				c.V0 = 80;
			} else {
				c.V0 = 80;
				c.V0 = 64;
			}
			am.WriteU8(c.S0 + 128, (byte)(c.V0));
			c.V0 = am.ReadU16(c.S0 + 44);
			c.V0 = c.V0 + 1;
			am.WriteU16(c.S0 + 44, (ushort)(c.V0));
			goto L_return;
			L_80198378: c.A0 = c.S1;
			c.RA = 0x80198380;
			PrizeDropFall2_rbo3(c, m);
			c.V0 = am.ReadU8(c.S0 + 128);
			// Adding 255 is a byte decrement. At 0 the drop is destroyed; otherwise +86 is cleared
			// whenever bit 1 of the count is set.
			c.V1 = c.V0 + 255;
			c.V0 = c.V1;
			am.WriteU8(c.S0 + 128, (byte)(c.V0));
			c.V0 = c.V0 & 255;
			if (c.V0 == 0) {
				c.V0 = c.V1 & 2;
				goto L_destroy;
			}
			c.V0 = c.V1 & 2;
			if (c.V0 == 0) goto L_return;
			am.WriteU16(c.S0 + 86, (ushort)(0));
			goto L_return;
			// Kinds 0-1 are hearts, 2-11 gold, 12 vessel, 13 dummy, 14-22 subweapon, and 23 goes
			// to 0x80197F58. Anything else is destroyed.
			L_801983b0: c.A0 = c.S1 & 65535;
			c.V0 = (uint)((c.A0 < 2) ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = (uint)((c.A0 < 12) ? 1 : 0);
			} else {
				c.V0 = (uint)((c.A0 < 12) ? 1 : 0);
				c.RA = 0x801983C8;
				CollectHeart_rbo3(c, m);
				goto L_return;
			}
			if (c.V0 == 0) {
				c.V0 = 12;
			} else {
				c.V0 = 12;
				c.RA = 0x801983E0;
				CollectGold_rbo3(c, m);
				goto L_return;
			}
			if (c.A0 != c.V0) {
				c.V0 = (uint)((c.A0 < 14) ? 1 : 0);
			} else {
				c.V0 = (uint)((c.A0 < 14) ? 1 : 0);
				c.RA = 0x801983F8;
				CollectHeartVessel_rbo3(c, m);
				goto L_return;
			}
			if (c.V0 == 0) {
				c.V0 = (uint)((c.A0 < 23) ? 1 : 0);
			} else {
				c.V0 = (uint)((c.A0 < 23) ? 1 : 0);
				c.RA = 0x80198410;
				CollectDummy_rbo3(c, m);
				goto L_return;
			}
			if (c.V0 == 0) {
				c.V0 = 23;
			} else {
				c.V0 = 23;
				c.RA = 0x80198428;
				CollectSubweapon_rbo3(c, m);
				goto L_return;
			}
			if (c.A0 == c.V0) {
				c.RA = 0x80198440;
				Dispatcher.Call(c, m, 0x80197F58);
				goto L_return;
			}
			L_destroy: c.A0 = c.S0;
			c.RA = 0x80198450;
			DestroyEntity_rbo3(c, m);
			goto L_return;
			// Step 6 runs sub-steps at +46: 0 sets up the sparkle primitive, 1 falls, 2 grows.
			// Sub-step values above 2 do nothing.
			L_80198458: c.V1 = am.ReadU16(c.S0 + 46);
			c.V0 = 1;
			if (c.V1 == c.V0) {
				c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
			} else {
				c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 == 0) {
						c.V0 = c.S1 - 14;
						goto L_checkItem;
					}
					c.V0 = c.S1 - 14;
					goto L_return;
				}
				c.V0 = 2;
				if (c.V1 != c.V0) goto L_return;
				goto L_growPrim;
				L_checkItem: c.V0 = (uint)((c.V0 < 9) ? 1 : 0);
				if (c.V0 == 0) {
					am.WriteU16(c.S0 + 86, (ushort)(0));
				} else {
					am.WriteU16(c.S0 + 86, (ushort)(0));
					c.V0 = 0x80090000;
					c.V0 = am.ReadU32(c.V0 + 31740);
					c.V0 = c.V0 << 1;
					c.At = 0x80180000;
					c.At = c.At + c.V0;
					c.V0 = am.ReadU16(c.At + 3764);
					if (c.S1 != c.V0) {
						c.A0 = 4;
						goto L_allocPrim;
					}
					c.A0 = 4;
					c.S1 = 1;
					am.WriteU16(c.S0 + 48, (ushort)(c.S1));
				}
				c.A0 = 4;
				L_allocPrim: c.V0 = 0x80040000;
				c.V0 = am.ReadU32(c.V0 - 14408);
				c.A1 = 1;
				c.RA = 0x801984E8;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = uint.MaxValue;
				// The allocator result is sign-extended from 16 bits, and -1 means no primitive
				// was free. Sub-step 0 is not advanced then, so allocation is retried next frame.
				if (c.A0 == c.V0) {
					c.V0 = c.A0 << 1;
					goto L_return;
				}
				// The primitive index times 52 is the byte offset into the array at
				// 0x80080000+28652. The shifts compute ((i*3)*4+i)*4, so index 2 gives 104.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = c.V1 + 28652;
				c.A1 = c.V0 + c.V1;
				c.V0 = am.ReadU32(c.S0 + 52);
				c.V1 = 0x800000;
				// The primitive index is kept at +100 and flag 0x800000 is set in +52 while the
				// entity owns it. The free path further down relies on both.
				am.WriteU32(c.S0 + 100, c.A0);
				c.V0 = c.V0 | c.V1;
				am.WriteU32(c.S0 + 52, c.V0);
				c.V0 = 26;
				am.WriteU16(c.A1 + 26, (ushort)(c.V0));
				c.V0 = 368;
				am.WriteU16(c.A1 + 14, (ushort)(c.V0));
				c.V0 = 32;
				am.WriteU8(c.A1 + 49, (byte)(c.V0));
				am.WriteU8(c.A1 + 37, (byte)(c.V0));
				am.WriteU8(c.A1 + 48, (byte)(c.V0));
				am.WriteU8(c.A1 + 24, (byte)(c.V0));
				c.V0 = 128;
				am.WriteU8(c.A1 + 42, (byte)(c.V0));
				am.WriteU8(c.A1 + 30, (byte)(c.V0));
				am.WriteU8(c.A1 + 18, (byte)(c.V0));
				am.WriteU8(c.A1 + 6, (byte)(c.V0));
				am.WriteU8(c.A1 + 41, (byte)(c.V0));
				am.WriteU8(c.A1 + 29, (byte)(c.V0));
				am.WriteU8(c.A1 + 17, (byte)(c.V0));
				am.WriteU8(c.A1 + 5, (byte)(c.V0));
				am.WriteU8(c.A1 + 40, (byte)(c.V0));
				am.WriteU8(c.A1 + 28, (byte)(c.V0));
				am.WriteU8(c.A1 + 16, (byte)(c.V0));
				am.WriteU8(c.A1 + 4, (byte)(c.V0));
				c.V0 = 8;
				am.WriteU8(c.A1 + 25, (byte)(0));
				am.WriteU8(c.A1 + 13, (byte)(0));
				am.WriteU8(c.A1 + 36, (byte)(0));
				am.WriteU8(c.A1 + 12, (byte)(0));
				am.WriteU16(c.A1 + 50, (ushort)(c.V0));
				c.V0 = am.ReadU16(c.S0 + 36);
				c.V0 = c.V0 + 1;
				am.WriteU16(c.A1 + 38, (ushort)(c.V0));
				c.V0 = am.ReadU16(c.S0 + 46);
				c.V0 = c.V0 + 1;
				am.WriteU16(c.S0 + 46, (ushort)(c.V0));
				goto L_return;
			}
			c.RA = 0x801985C8;
			MoveEntity_rbo3(c, m);
			c.A2 = c.SP + 16;
			c.A3 = 0;
			c.A0 = (uint)(short)am.ReadU16(c.S0 + 2);
			c.A1 = (uint)(short)am.ReadU16(c.S0 + 6);
			c.V0 = 0x80040000;
			c.V0 = am.ReadU32(c.V0 - 14404);
			c.A1 = c.A1 + 7;
			c.RA = 0x801985EC;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = am.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 5;
			if (c.V0 != 0) {
				c.V0 = am.ReadU32(c.S0 + 12);
				if ((int)c.V0 > 0) {
					c.V0 = am.ReadU16(c.S0 + 6);
					c.V1 = am.ReadU16(c.S0 + 46);
					am.WriteU32(c.S0 + 8, 0);
					am.WriteU32(c.S0 + 12, 0);
					c.A0 = am.ReadU16(c.SP + 40);
					c.V1 = c.V1 + 1;
					c.V0 = c.V0 + c.A0;
					am.WriteU16(c.S0 + 6, (ushort)(c.V0));
					am.WriteU16(c.S0 + 46, (ushort)(c.V1));
					goto L_fieldCollision2;
				}
			}
			c.RA = 0x80198640;
			FallEntity_rbo3(c, m);
			L_fieldCollision2: c.A0 = 0x80180000;
			c.A0 = c.A0 + 3960;
			c.A1 = 2;
			c.RA = 0x80198650;
			CheckFieldCollision_rbo3(c, m);
			// While +138 is nonzero it only counts down. At zero the primitive is placed 1 pixel
			// around the drop and +50 is set to 55.
			c.V0 = (uint)(short)am.ReadU16(c.S0 + 138);
			am.WriteU16(c.S0 + 86, (ushort)(0));
			if (c.V0 == 0) {
				c.V1 = c.V0;
			} else {
				c.V1 = c.V0;
				c.V0 = c.V1 - 1;
				am.WriteU16(c.S0 + 138, (ushort)(c.V0));
				goto L_return;
			}
			c.V1 = am.ReadU32(c.S0 + 100);
			c.A0 = 0x80080000;
			c.A0 = c.A0 + 28652;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = am.ReadU16(c.S0 + 2);
			c.A1 = c.V0 + c.A0;
			c.V1 = c.V1 - 1;
			am.WriteU16(c.A1 + 32, (ushort)(c.V1));
			am.WriteU16(c.A1 + 8, (ushort)(c.V1));
			c.V0 = am.ReadU16(c.S0 + 2);
			c.V0 = c.V0 + 1;
			am.WriteU16(c.A1 + 44, (ushort)(c.V0));
			am.WriteU16(c.A1 + 20, (ushort)(c.V0));
			c.V0 = am.ReadU16(c.S0 + 6);
			c.V0 = c.V0 - 1;
			am.WriteU16(c.A1 + 22, (ushort)(c.V0));
			am.WriteU16(c.A1 + 10, (ushort)(c.V0));
			c.V0 = am.ReadU16(c.S0 + 6);
			c.V1 = 55;
			am.WriteU16(c.A1 + 50, (ushort)(c.V1));
			c.V0 = c.V0 + 1;
			am.WriteU16(c.A1 + 46, (ushort)(c.V0));
			am.WriteU16(c.A1 + 34, (ushort)(c.V0));
			goto L_return;
			// Sub-step 2 grows then shrinks the sparkle. The counter at +138 rises by one each
			// frame. Up to 16 the half-size equals the counter; past 16 it is 32 minus the
			// counter, and the three colour bytes drop by 8 per frame. Sixteen fading frames times
			// 8 takes the colour from 128 to 0 just as the size reaches 0 at counter 32.
			L_growPrim: c.A0 = c.S1;
			c.RA = 0x801986EC;
			PrizeDropFall2_rbo3(c, m);
			c.V1 = am.ReadU32(c.S0 + 100);
			c.A0 = am.ReadU16(c.S0 + 138);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 28652;
			c.A1 = c.V0 + c.V1;
			c.A0 = c.A0 + 1;
			c.V1 = c.A0;
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
			if (c.V0 == 0) {
				am.WriteU16(c.S0 + 138, (ushort)(c.V1));
			} else {
				am.WriteU16(c.S0 + 138, (ushort)(c.V1));
				c.A2 = c.V1;
				am.WriteU16(c.S0 + 86, (ushort)(0));
				goto L_setPrimPos;
			}
			c.V1 = 32;
			c.A2 = c.V1 - c.A0;
			c.V0 = am.ReadU8(c.A1 + 40);
			c.V1 = am.ReadU8(c.A1 + 41);
			c.A0 = am.ReadU8(c.A1 + 42);
			c.V0 = c.V0 - 8;
			c.V1 = c.V1 - 8;
			c.A0 = c.A0 - 8;
			am.WriteU8(c.A1 + 40, (byte)(c.V0));
			am.WriteU8(c.A1 + 28, (byte)(c.V0));
			am.WriteU8(c.A1 + 16, (byte)(c.V0));
			am.WriteU8(c.A1 + 4, (byte)(c.V0));
			am.WriteU8(c.A1 + 41, (byte)(c.V1));
			am.WriteU8(c.A1 + 29, (byte)(c.V1));
			am.WriteU8(c.A1 + 17, (byte)(c.V1));
			am.WriteU8(c.A1 + 5, (byte)(c.V1));
			am.WriteU8(c.A1 + 42, (byte)(c.A0));
			am.WriteU8(c.A1 + 30, (byte)(c.A0));
			am.WriteU8(c.A1 + 18, (byte)(c.A0));
			am.WriteU8(c.A1 + 6, (byte)(c.A0));
			L_setPrimPos: c.V0 = am.ReadU16(c.S0 + 2);
			c.V0 = c.V0 - c.A2;
			am.WriteU16(c.A1 + 32, (ushort)(c.V0));
			am.WriteU16(c.A1 + 8, (ushort)(c.V0));
			c.V0 = am.ReadU16(c.S0 + 2);
			c.V0 = c.A2 + c.V0;
			am.WriteU16(c.A1 + 44, (ushort)(c.V0));
			am.WriteU16(c.A1 + 20, (ushort)(c.V0));
			c.V0 = am.ReadU16(c.S0 + 6);
			c.V0 = c.V0 - c.A2;
			am.WriteU16(c.A1 + 22, (ushort)(c.V0));
			am.WriteU16(c.A1 + 10, (ushort)(c.V0));
			c.V0 = am.ReadU16(c.S0 + 6);
			c.V0 = c.A2 + c.V0;
			am.WriteU16(c.A1 + 46, (ushort)(c.V0));
			am.WriteU16(c.A1 + 34, (ushort)(c.V0));
			c.V1 = (uint)(short)am.ReadU16(c.S0 + 138);
			c.V0 = 32;
			// At counter 32 the primitive is freed, timer +128 becomes 208, and the drop goes to
			// step 3 with sub-step 0. Flag 0x800000 in +52 is cleared with mask 0xFF7FFFFF so it
			// matches the freed primitive.
			if (c.V1 == c.V0) {
				c.A0 = am.ReadU32(c.S0 + 100);
				c.V0 = 0x80040000;
				c.V0 = am.ReadU32(c.V0 - 14412);
				c.RA = 0x80198804;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 0xFF7F0000;
				c.A0 = c.A0 | 65535;
				c.V1 = am.ReadU32(c.S0 + 52);
				c.V0 = 208;
				am.WriteU8(c.S0 + 128, (byte)(c.V0));
				c.V0 = 3;
				am.WriteU16(c.S0 + 44, (ushort)(c.V0));
				am.WriteU16(c.S0 + 46, (ushort)(0));
				c.V1 = c.V1 & c.A0;
				am.WriteU32(c.S0 + 52, c.V1);
			}
		}
		L_return: c.RA = am.ReadU32(c.SP + 80);
		c.S1 = am.ReadU32(c.SP + 76);
		c.S0 = am.ReadU32(c.SP + 72);
		c.SP = c.SP + 88;
		return;
		// If the global at -13920 is nonzero, the entity switches to the routine at
		// 0x80190000+32720 and restarts at step 0 by calling itself once.
		L_80198a64: c.V0 = 0x80040000;
		c.V0 = am.ReadU32(c.V0 - 13920);
		if (c.V0 == 0) {
			c.A0 = 0;
		} else {
			c.A0 = 0;
			c.V0 = 0x80190000;
			c.V0 = c.V0 + 32720;
			am.WriteU32(c.S0 + 40, c.V0);
			c.V0 = 3;
			am.WriteU16(c.S0 + 48, (ushort)(0));
			am.WriteU16(c.S0 + 38, (ushort)(c.V0));
			c.RA = 0x80198A94;
			SetStep_rbo3(c, m);
			c.A0 = c.S0;
			c.RA = 0x80198A9C;
			EntityPrizeDrop_rbo3(c, m);
			goto L_exit;
		}
		c.A0 = 0x80180000;
		c.A0 = c.A0 + 1056;
		c.RA = 0x80198AB4;
		InitializeEntity_rbo3(c, m);
		am.WriteU16(c.S0 + 124, (ushort)(0));
		goto L_blink;
		L_80198abc: c.A2 = c.SP + 16;
		c.A0 = (uint)(short)am.ReadU16(c.S0 + 2);
		c.A1 = (uint)(short)am.ReadU16(c.S0 + 6);
		c.V0 = 0x80040000;
		c.V0 = am.ReadU32(c.V0 - 14404);
		c.A3 = 0;
		c.RA = 0x80198ADC;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = am.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 7;
		if (c.V0 != 0) {
			c.S1 = 0;
			goto L_destroyEntity;
		}
		c.S1 = 0;
		c.S5 = 0x801A0000;
		c.S5 = c.S5 + 1520;
		// Looks for a free entry among the 32 halfwords at 0x801A0000+1520, where zero means free.
		// The shift pair scales the 16-bit signed index by 2. If all 32 are taken, S4 ends at 32
		// and the drop is destroyed.
		c.V0 = c.S1 << 16;
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = (uint)((int)c.V0 >> 15);
			c.V0 = c.V0 + c.S5;
			c.V0 = am.ReadU16(c.V0);
			if (c.V0 == 0) {
				c.V0 = c.S1 + 1;
				goto L_freeSlot;
			}
			c.V0 = c.S1 + 1;
			c.S1 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
			if (c.V0 == 0) break;
			c.V0 = c.S1 << 16;
		}
		c.V0 = c.S1 << 16;
		L_freeSlot: c.V0 = c.S1 << 16;
		c.S4 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)(((int)c.S4 < 32) ? 1 : 0);
		if (c.V0 != 0) {
			c.V0 = (uint)(short)am.ReadU16(c.S0 + 148);
			if (c.V0 == 0) {
				c.A0 = c.V0;
			} else {
				c.A0 = c.V0;
				c.A0 = c.A0 - 1;
				c.A1 = c.A0 << 16;
				c.A1 = (uint)((int)c.A1 >> 19);
				c.A0 = c.A0 & 7;
				c.V0 = 1;
				c.At = 0x80040000;
				c.At = c.At + c.A1;
				c.V1 = am.ReadU8(c.At - 16484);
				c.V0 = c.V0 << ((int)c.A0 & 31);
				c.V1 = c.V1 | c.V0;
				c.At = 0x80040000;
				c.At = c.At + c.A1;
				am.WriteU8(c.At - 16484, (byte)(c.V1));
			}
			c.A0 = 4;
			c.V0 = 0x80040000;
			c.V0 = am.ReadU32(c.V0 - 14408);
			c.A1 = 1;
			c.RA = 0x80198B9C;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.S3 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			if (c.S3 != c.V0) {
				c.V1 = 0x800000;
				goto L_setupPrim;
			}
			c.V1 = 0x800000;
		}
		c.A0 = c.S0;
		c.RA = 0x80198BB8;
		DestroyEntity_rbo3(c, m);
		goto L_exit;
		L_setupPrim: c.V0 = am.ReadU32(c.S0 + 52);
		am.WriteU32(c.S0 + 100, c.S3);
		c.V0 = c.V0 | c.V1;
		am.WriteU32(c.S0 + 52, c.V0);
		c.V0 = c.S4 << 1;
		c.V0 = c.V0 + c.S5;
		c.V1 = 480;
		// Marks the slot as used with 480, and keeps its index at +140 so step 10 can rewrite it.
		am.WriteU16(c.V0, (ushort)(c.V1));
		// The item id is taken from S2 as it stands on entry. Ids below 169 index a table of
		// 52-byte entries at -14288; higher ids subtract 169 and index 32-byte entries at -14284.
		// Id 170 reads entry 1, at offset 32.
		c.V1 = c.S2 & 65535;
		c.V0 = (uint)((c.V1 < 169) ? 1 : 0);
		if (c.V0 == 0) {
			am.WriteU16(c.S0 + 140, (ushort)(c.S1));
		} else {
			am.WriteU16(c.S0 + 140, (ushort)(c.S1));
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V1 = 0x80040000;
			c.V1 = am.ReadU32(c.V1 - 14288);
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.A0 = am.ReadU16(c.V0 + 44);
			c.A1 = am.ReadU16(c.V0 + 46);
			goto L_loadRect;
		}
		c.S2 = c.S2 - 169;
		c.V0 = c.S2 & 65535;
		c.V1 = 0x80040000;
		c.V1 = am.ReadU32(c.V1 - 14284);
		c.V0 = c.V0 << 5;
		c.V0 = c.V0 + c.V1;
		c.A0 = am.ReadU16(c.V0 + 24);
		c.A1 = am.ReadU16(c.V0 + 26);
		L_loadRect: c.V0 = 0x80040000;
		c.V0 = am.ReadU32(c.V0 - 14292);
		c.A2 = c.S4;
		c.RA = 0x80198C54;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.S3 << 1;
		c.V0 = c.V0 + c.S3;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S3;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 28652;
		c.A3 = c.V0 + c.V1;
		c.V1 = c.S1;
		// The sprite cell comes from the slot number: 8 columns and 4 rows of 16-pixel cells. For
		// slot 9, u runs 17..31 from (9&7)*16, and v runs 145..159 from ((9&24)<<1)|128.
		c.A0 = c.V1 & 7;
		c.A0 = c.A0 << 4;
		c.A1 = c.A0 | 1;
		c.A0 = c.A0 | 15;
		c.V1 = c.V1 & 24;
		c.V1 = c.V1 << 1;
		c.A2 = c.V1 | 129;
		c.V1 = c.V1 | 143;
		c.V0 = 26;
		am.WriteU16(c.A3 + 26, (ushort)(c.V0));
		c.V0 = c.S1 + 464;
		am.WriteU8(c.A3 + 49, (byte)(c.V1));
		am.WriteU8(c.A3 + 37, (byte)(c.V1));
		c.V1 = 128;
		am.WriteU16(c.A3 + 14, (ushort)(c.V0));
		c.V0 = 6;
		am.WriteU8(c.A3 + 36, (byte)(c.A1));
		am.WriteU8(c.A3 + 12, (byte)(c.A1));
		am.WriteU8(c.A3 + 48, (byte)(c.A0));
		am.WriteU8(c.A3 + 24, (byte)(c.A0));
		am.WriteU8(c.A3 + 25, (byte)(c.A2));
		am.WriteU8(c.A3 + 13, (byte)(c.A2));
		am.WriteU16(c.A3 + 38, (ushort)(c.V1));
		am.WriteU16(c.A3 + 50, (ushort)(c.V0));
		c.V0 = am.ReadU16(c.S0 + 44);
		am.WriteU16(c.S0 + 124, (ushort)(c.V1));
		goto L_nextStep;
		L_80198ce4: c.V0 = am.ReadU32(c.S0 + 12);
		if ((int)c.V0 >= 0) {
			c.A2 = c.SP + 16;
		} else {
			c.A2 = c.SP + 16;
			c.A3 = 0;
			c.A0 = (uint)(short)am.ReadU16(c.S0 + 2);
			c.A1 = (uint)(short)am.ReadU16(c.S0 + 6);
			c.V0 = 0x80040000;
			c.V0 = am.ReadU32(c.V0 - 14404);
			c.A1 = c.A1 - 7;
			c.RA = 0x80198D14;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = am.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 5;
			if (c.V0 != 0) {
				am.WriteU32(c.S0 + 12, 0);
			}
		}
		c.RA = 0x80198D34;
		MoveEntity_rbo3(c, m);
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.A0 = (uint)(short)am.ReadU16(c.S0 + 2);
		c.A1 = (uint)(short)am.ReadU16(c.S0 + 6);
		c.V0 = 0x80040000;
		c.V0 = am.ReadU32(c.V0 - 14404);
		c.A1 = c.A1 + 7;
		c.RA = 0x80198D58;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = am.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 5;
		if (c.V0 != 0) {
			c.V0 = am.ReadU32(c.S0 + 12);
			if ((int)c.V0 <= 0) {
				c.V0 = 240;
			} else {
				c.V0 = 240;
				am.WriteU32(c.S0 + 8, 0);
				am.WriteU32(c.S0 + 12, 0);
				c.A0 = am.ReadU16(c.SP + 40);
				c.V1 = am.ReadU16(c.S0 + 44);
				am.WriteU8(c.S0 + 128, (byte)(c.V0));
				c.V0 = am.ReadU16(c.S0 + 6);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 + c.A0;
				am.WriteU16(c.S0 + 6, (ushort)(c.V0));
				am.WriteU16(c.S0 + 44, (ushort)(c.V1));
				goto L_fieldCollision3;
			}
		}
		c.RA = 0x80198DB0;
		FallEntity_rbo3(c, m);
		L_fieldCollision3: c.A0 = 0x80180000;
		c.A0 = c.A0 + 3960;
		c.A1 = 2;
		c.RA = 0x80198DC0;
		CheckFieldCollision_rbo3(c, m);
		goto L_blink;
		L_80198dc8: c.A0 = 1;
		c.RA = 0x80198DD0;
		PrizeDropFall2_rbo3(c, m);
		c.V0 = am.ReadU16(c.S0 + 48);
		c.V0 = c.V0 & 32768;
		// While bit 15 of +48 is set the slot entry becomes 16 and the timer is held. Otherwise an
		// 80-frame reload advances to step 11.
		if (c.V0 != 0) {
			c.V1 = 16;
			goto L_clearSlot;
		}
		c.V1 = 16;
		c.V0 = am.ReadU8(c.S0 + 128);
		c.V0 = c.V0 - 1;
		am.WriteU8(c.S0 + 128, (byte)(c.V0));
		c.V0 = c.V0 & 255;
		if (c.V0 != 0) {
			c.V1 = 80;
			goto L_blink;
		}
		c.V1 = 80;
		c.V0 = am.ReadU16(c.S0 + 44);
		am.WriteU8(c.S0 + 128, (byte)(c.V1));
		L_nextStep: c.V0 = c.V0 + 1;
		am.WriteU16(c.S0 + 44, (ushort)(c.V0));
		goto L_blink;
		L_clearSlot: c.V0 = (uint)(short)am.ReadU16(c.S0 + 140);
		c.V0 = c.V0 << 1;
		c.At = 0x801A0000;
		c.At = c.At + c.V0;
		am.WriteU16(c.At + 1520, (ushort)(c.V1));
		goto L_blink;
		L_80198e34: c.A0 = 1;
		c.RA = 0x80198E3C;
		PrizeDropFall2_rbo3(c, m);
		c.V0 = am.ReadU8(c.S0 + 128);
		c.A0 = c.V0 + 255;
		c.V0 = c.A0;
		am.WriteU8(c.S0 + 128, (byte)(c.V0));
		c.V0 = c.V0 & 255;
		if (c.V0 == 0) goto L_destroyEntity;
		c.V1 = am.ReadU32(c.S0 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 28652;
		c.A3 = c.V0 + c.V1;
		c.V0 = c.A0 & 2;
		// The primitive's +50 alternates between 8 and 2 with bit 1 of the remaining count.
		if (c.V0 == 0) {
			c.V0 = 8;
		} else {
			c.V0 = 8;
			am.WriteU16(c.A3 + 50, (ushort)(c.V0));
			goto L_blink;
		}
		c.V0 = 2;
		am.WriteU16(c.A3 + 50, (ushort)(c.V0));
		goto L_blink;
		// If the word at 0x80090000+29712 is nonzero, the primitive indexed by +29716 is freed and
		// the word is cleared.
		L_80198ea4: c.S1 = 0x80090000;
		c.S1 = c.S1 + 29712;
		c.V0 = am.ReadU32(c.S1);
		if (c.V0 != 0) {
			c.A0 = 0x80090000;
			c.A0 = am.ReadU32(c.A0 + 29716);
			c.V0 = 0x80040000;
			c.V0 = am.ReadU32(c.V0 - 14412);
			c.RA = 0x80198ED8;
			Dispatcher.Call(c, m, c.V0);
			am.WriteU32(c.S1, 0);
		}
		c.V0 = 0x80040000;
		c.V0 = am.ReadU32(c.V0 - 14372);
		c.A0 = 1660;
		c.RA = 0x80198EF0;
		Dispatcher.Call(c, m, c.V0);
		// The name pointer uses the same 169 split as the sprite lookup. A1 is 0 for the first
		// table and 2 for the second.
		c.A0 = c.S2 & 65535;
		c.V0 = (uint)((c.A0 < 169) ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = c.A0 << 1;
		} else {
			c.V0 = c.A0 << 1;
			c.A1 = 0;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V1 = 0x80040000;
			c.V1 = am.ReadU32(c.V1 - 14288);
			c.V0 = c.V0 << 2;
			goto L_showName;
		}
		c.S2 = c.S2 - 169;
		c.A0 = c.S2 & 65535;
		c.A1 = 2;
		c.V1 = 0x80040000;
		c.V1 = am.ReadU32(c.V1 - 14284);
		c.V0 = c.A0 << 5;
		L_showName: c.V0 = c.V0 + c.V1;
		c.V1 = 0x80040000;
		c.V1 = am.ReadU32(c.V1 - 14260);
		c.S1 = am.ReadU32(c.V0);
		c.RA = 0x80198F50;
		Dispatcher.Call(c, m, c.V1);
		c.A0 = c.S1;
		c.A1 = 1;
		c.RA = 0x80198F5C;
		BottomCornerText_rbo3(c, m);
		L_destroyEntity: c.A0 = c.S0;
		c.RA = 0x80198F64;
		DestroyEntity_rbo3(c, m);
		// From step 2 on, +124 counts down to 0 but never below, and the remaining value is passed
		// to 0x80198940.
		L_blink: c.V0 = am.ReadU16(c.S0 + 44);
		c.V0 = (uint)((c.V0 < 2) ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = am.ReadU16(c.S0 + 124);
			if (c.V0 != 0) {
				c.V0 = am.ReadU16(c.S0 + 124);
				c.V0 = c.V0 - 1;
				am.WriteU16(c.S0 + 124, (ushort)(c.V0));
			}
			c.A1 = am.ReadU16(c.S0 + 124);
			c.A0 = c.S0;
			c.RA = 0x80198FA4;
			Dispatcher.Call(c, m, 0x80198940);
		}
		L_exit: c.RA = am.ReadU32(c.SP + 88);
		c.S5 = am.ReadU32(c.SP + 84);
		c.S4 = am.ReadU32(c.SP + 80);
		c.S3 = am.ReadU32(c.SP + 76);
		c.S2 = am.ReadU32(c.SP + 72);
		c.S1 = am.ReadU32(c.SP + 68);
		c.S0 = am.ReadU32(c.SP + 64);
		c.SP = c.SP + 96;
	}
#endif
}
