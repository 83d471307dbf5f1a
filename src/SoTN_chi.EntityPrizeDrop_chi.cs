using ZalriVel;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
using Recompiled;
namespace Recompiled {

public static partial class SoTN_chi {

#if false // Left out of the build (see README): needs CollectSubweapon_chi, which nothing defines
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityPrizeDrop_chi(CpuContext c, IMemory m) {
	PSMemory heap = (PSMemory)m;
	// The 88-byte frame saves S0, S1 and RA at 72/76/80, and every path through the step switch
	// reaches the restore at 646.
	c.SP = c.SP - 88;
	heap.WriteU32(c.SP + 72, c.S0);
	// S0 holds the entity for the whole function, and all field offsets are relative to it.
	c.S0 = c.A0;
	heap.WriteU32(c.SP + 80, c.RA);
	heap.WriteU32(c.SP + 76, c.S1);
	c.V0 = heap.ReadU16(c.S0 + 48);
	c.V1 = heap.ReadU16(c.S0 + 44);
	if (c.V1 == 0) {
		// The low 15 bits of +48 are the item id used throughout. Bit 15 is a separate flag tested
		// at 286 and 903, so 0x8005 gives id 5.
		c.S1 = c.V0 & 32767;
	} else {
		c.S1 = c.V0 & 32767;
		// The animation entry is 4 bytes per id, so id 5 reads offset 20.
		c.V0 = c.S1 << 2;
		c.At = 2149056512;
		c.At = c.At + c.V0;
		c.A0 = heap.ReadU32(c.At + 4584);
		c.A1 = c.S0;
		c.RA = 2149199084;
		AnimateEntity_chi(c, m);
	}
	c.V0 = heap.ReadU16(c.S0 + 44);
	c.V0 = c.V0 - 2;
	// The unsigned subtract makes steps 0 and 1 wrap to large values, so only steps 2–4 pass. They
	// jump to step 5 when byte +72 is nonzero.
	c.V0 = (c.V0 < 3) ? 1u : 0;
	if (c.V0 != 0) {
		c.V0 = heap.ReadU8(c.S0 + 72);
		if (c.V0 == 0) {
			c.V0 = 5;
		} else {
			c.V0 = 5;
			heap.WriteU16(c.S0 + 44, (ushort)(c.V0));
		}
	}
	c.V0 = heap.ReadU8(c.S0 + 109);
	c.V0 = (c.V0 < 24) ? 1u : 0;
	if (c.V0 != 0) {
		heap.WriteU16(c.S0 + 22, (ushort)(0));
	} else {
		heap.WriteU16(c.S0 + 22, (ushort)(0));
		c.V0 = (uint)(2147745792);
		c.V0 = heap.ReadU32(c.V0 - 14140);
		c.V0 = c.V0 & 2;
		if (c.V0 != 0) {
			c.V0 = 1;
		} else {
			c.V0 = 1;
			c.V1 = heap.ReadU16(c.S0 + 48);
			if (c.V1 == c.V0) {
				c.V0 = 33119;
			} else {
				c.V0 = 33119;
				heap.WriteU16(c.S0 + 22, (ushort)(c.V0));
			}
		}
	}
	c.V1 = heap.ReadU16(c.S0 + 44);
	// Steps 8 and above skip the state machine and only run the epilogue. Table entries are 4
	// bytes, so step 3 reads offset 12.
	c.V0 = (c.V1 < 8) ? 1u : 0;
	if (c.V0 == 0) {
		c.V0 = c.V1 << 2;
	} else {
		c.V0 = c.V1 << 2;
		c.At = 2149187584;
		c.At = c.At + c.V0;
		c.V0 = heap.ReadU32(c.At - 19972);
		switch (c.V0) {
		case 2149199236: goto L_17665;
		case 2149199384: goto L_17761;
		case 2149199552: goto L_17808;
		case 2149199860: goto L_17927;
		case 2149199956: goto L_17998;
		case 2149200012: goto L_18027;
		case 2149200180: goto L_18160;
		case 2149201728: goto L_18672;
		case 2149201816: goto L_18749;
		case 2149202368: goto L_19151;
		case 2149202596: goto L_19247;
		case 2149202704: goto L_19336;
		case 2149202816: goto L_19418;
		// An entry that matches none of the labels here is called through the dispatcher.
		default:
			Dispatcher.Call(c, m, c.V0);
			return;
		}
		L_17665:
		c.A0 = 2149056512;
		c.A0 = c.A0 + 1564;
		c.RA = 2149199252;
		InitializeEntity_chi(c, m);
		c.V0 = 2148073472;
		c.V0 = heap.ReadU16(c.V0 + 29704);
		heap.WriteU8(c.S0 + 24, (byte)(0));
		c.V0 = c.V0 - 20;
		heap.WriteU16(c.S0 + 36, (ushort)(c.V0));
		c.V0 = (c.S1 < 24) ? 1u : 0;
		if (c.V0 != 0) {
			c.V0 = c.S1 - 14;
		} else {
			// Ids of 24 and above are reset to 0, both in S1 and at +48, before any later check.
			c.V0 = c.S1 - 14;
			heap.WriteU16(c.S0 + 48, (ushort)(0));
			c.S1 = 0;
			c.V0 = c.S1 - 14;
		}
		// S1 − 14 < 9 as unsigned selects ids 14–22 only, since smaller ids wrap. One of these
		// that equals the halfword picked by a global index (index × 2) is replaced by id 1.
		c.V0 = (c.V0 < 9) ? 1u : 0;
		if (c.V0 == 0) {
			c.A0 = c.S1 & 65535;
		} else {
			c.A0 = c.S1 & 65535;
			c.V0 = (uint)(2148073472);
			c.V0 = heap.ReadU32(c.V0 + 31740);
			c.V0 = c.V0 << 1;
			c.At = (uint)(2149056512);
			c.At = c.At + c.V0;
			c.V0 = heap.ReadU16(c.At + 4484);
			if (c.S1 != c.V0) {
				c.S1 = 1;
			} else {
				c.S1 = 1;
				heap.WriteU16(c.S0 + 48, (ushort)(c.S1));
				// A0 is recomputed because S1 may have just become 1. Ids 0 and 2 get byte +70 =
				// 4.
				c.A0 = c.S1 & 65535;
			}
		}
		if (c.A0 == 0) {
			c.V0 = 2;
		} else {
			c.V0 = 2;
			if (c.A0 != c.V0) {
				goto L_17762;
			}
		}
		c.V0 = 4;
		heap.WriteU8(c.S0 + 70, (byte)(c.V0));
		goto L_17762;
		L_17761:
		c.A2 = c.SP + 16;
		c.A0 = (uint)(short)heap.ReadU16(c.S0 + 2);
		c.A1 = (uint)(short)heap.ReadU16(c.S0 + 6);
		c.V0 = (uint)(2147745792);
		c.V0 = heap.ReadU32(c.V0 - 14404);
		c.A3 = 0;
		c.RA = 2149199416;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = heap.ReadU32(c.SP + 16);
		// Any of the low three probe bits set at the spawn point removes the prize at once.
		c.V0 = c.V0 & 7;
		if (c.V0 != 0) {
			c.A0 = c.S0;
			c.RA = 2149199444;
			DestroyEntity_chi(c, m);
		} else {
			c.V0 = heap.ReadU16(c.S0 + 44);
			c.V1 = (uint)(short)heap.ReadU16(c.S0 + 148);
			c.V0 = c.V0 + 1;
			c.A2 = c.V1;
			if (c.V1 == 0) {
				heap.WriteU16(c.S0 + 44, (ushort)(c.V0));
			} else {
				heap.WriteU16(c.S0 + 44, (ushort)(c.V0));
				c.A0 = c.A2 - 1;
				c.A1 = c.A0 << 16;
				// Sets bit (n−1) of a global bit array, where n is the nonzero halfword at +148.
				// The shift pair sign-extends n−1 and divides it by 8 to pick the byte, and the
				// low three bits pick the bit. For n = 10 that is byte 1, mask 2.
				c.A1 = (uint)((int)c.A1 >> 19);
				c.A0 = c.A0 & 7;
				c.V0 = 1;
				c.At = (uint)(2147745792);
				c.At = c.At + c.A1;
				c.V1 = heap.ReadU8(c.At - 16484);
				c.V0 = c.V0 << (int)(c.A0 & 31);
				c.V1 = c.V1 | c.V0;
				c.At = (uint)(2147745792);
				c.At = c.At + c.A1;
				heap.WriteU8(c.At - 16484, (byte)(c.V1));
			}
		}
		if (c.S1 != 0) {
			c.V0 = (uint)(4294901760);
			goto L_17762;
		} else {
			c.V0 = (uint)(4294901760);
			// Only id 0 gets +132 = −65536 (signed) and +136 = 2048.
			heap.WriteU32(c.S0 + 132, c.V0);
			c.V0 = (uint)(2048);
			heap.WriteU16(c.S0 + 136, (ushort)(c.V0));
			goto L_17762;
		}
		L_17808:
		c.V0 = heap.ReadU32(c.S0 + 12);
		// While +12 is negative the point 7 above is probed. A hit on bits 0 or 2 zeroes +12 so
		// upward motion stops.
		if ((int)c.V0 >= 0) {
			c.A2 = c.SP + 16;
		} else {
			c.A2 = c.SP + 16;
			c.A3 = 0;
			c.A0 = (uint)(short)heap.ReadU16(c.S0 + 2);
			c.A1 = (uint)(short)heap.ReadU16(c.S0 + 6);
			c.V0 = (uint)(2147745792);
			c.V0 = heap.ReadU32(c.V0 - 14404);
			c.A1 = c.A1 - 7;
			c.RA = 2149199600;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = heap.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 5;
			if (c.V0 != 0) {
				heap.WriteU32(c.S0 + 12, (uint)(0));
			}
		}
		c.RA = 2149199632;
		MoveEntity_chi(c, m);
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.A0 = (uint)(short)heap.ReadU16(c.S0 + 2);
		c.A1 = (uint)(short)heap.ReadU16(c.S0 + 6);
		c.V0 = (uint)(2147745792);
		c.V0 = heap.ReadU32(c.V0 - 14404);
		c.A1 = c.A1 + 7;
		c.RA = 2149199668;
		Dispatcher.Call(c, m, c.V0);
		if (c.S1 != 0) {
			c.V0 = heap.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 5;
			if (c.V0 != 0) {
				c.V0 = heap.ReadU32(c.S0 + 12);
				// Landing only counts while +12 is positive. The probe's halfword at SP+40 is
				// added to y to snap the entity onto the surface.
				if ((int)c.V0 <= 0) {
					c.V0 = 240;
				} else {
					c.V0 = 240;
					heap.WriteU32(c.S0 + 8, (uint)(0));
					heap.WriteU32(c.S0 + 12, (uint)(0));
					c.A0 = heap.ReadU16(c.SP + 40);
					c.V1 = heap.ReadU16(c.S0 + 44);
					heap.WriteU8(c.S0 + 128, (byte)(c.V0));
					c.V0 = heap.ReadU16(c.S0 + 6);
					c.V1 = c.V1 + 1;
					c.V0 = c.V0 + c.A0;
					heap.WriteU16(c.S0 + 6, (ushort)(c.V0));
					heap.WriteU16(c.S0 + 44, (ushort)(c.V1));
					goto L_17852;
				}
			}
			c.RA = 2149199764;
			FallEntity_chi(c, m);
			L_17852:
			c.A0 = 2149056512;
			c.A0 = c.A0 + 4680;
			c.A1 = 2;
			c.RA = 2149199780;
			CheckFieldCollision_chi(c, m);
			goto L_17762;
		} else {
			c.V0 = heap.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 5;
			if (c.V0 == 0) {
				c.V0 = 96;
			} else {
				// Id 0 lands on any hit without the speed check and uses a shorter timer (96
				// instead of 240).
				c.V0 = 96;
				c.A0 = heap.ReadU16(c.SP + 40);
				c.V1 = heap.ReadU16(c.S0 + 44);
				heap.WriteU8(c.S0 + 128, (byte)(c.V0));
				c.V0 = heap.ReadU16(c.S0 + 6);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 + c.A0;
				heap.WriteU16(c.S0 + 6, (ushort)(c.V0));
				heap.WriteU16(c.S0 + 44, (ushort)(c.V1));
				goto L_17762;
			}
			c.RA = 2149199852;
			PrizeDropFall_chi(c, m);
			goto L_17762;
		}
		L_17927:
		c.S1 = c.S1 & 65535;
		c.A0 = c.S1;
		c.RA = 2149199872;
		PrizeDropFall2_chi(c, m);
		c.V0 = heap.ReadU16(c.S0 + 48);
		// With bit 15 of +48 set the timer is frozen and the step never advances.
		c.V0 = c.V0 & 32768;
		if (c.V0 != 0) {
			goto L_17762;
		}
		c.V0 = heap.ReadU8(c.S0 + 128);
		c.V0 = c.V0 - 1;
		heap.WriteU8(c.S0 + 128, (byte)(c.V0));
		c.V0 = c.V0 & 255;
		if (c.V0 != 0) {
			goto L_17762;
		}
		// The timer reload is 80 for nonzero ids and 64 for id 0.
		if (c.S1 != 0) {
			c.V0 = 80;
		} else {
			c.V0 = 80;
			c.V0 = 64;
		}
		heap.WriteU8(c.S0 + 128, (byte)(c.V0));
		c.V0 = heap.ReadU16(c.S0 + 44);
		c.V0 = c.V0 + 1;
		heap.WriteU16(c.S0 + 44, (ushort)(c.V0));
		goto L_17762;
		L_17998:
		c.A0 = c.S1;
		c.RA = 2149199964;
		PrizeDropFall2_chi(c, m);
		c.V0 = heap.ReadU8(c.S0 + 128);
		// Adding 255 and keeping the low byte subtracts 1. Counts 7,6 and 3,2 clear +86, and
		// counts 5,4 and 1 leave it, so the effect toggles every two frames.
		c.V1 = c.V0 + 255;
		c.V0 = c.V1;
		heap.WriteU8(c.S0 + 128, (byte)(c.V0));
		c.V0 = c.V0 & 255;
		if (c.V0 == 0) {
			c.V0 = c.V1 & 2;
			goto L_18011;
		} else {
			c.V0 = c.V1 & 2;
			if (c.V0 == 0) {
				goto L_17762;
			}
			heap.WriteU16(c.S0 + 86, (ushort)(0));
			goto L_17762;
		}
		L_18027:
		c.A0 = c.S1 & 65535;
		c.V0 = (c.A0 < 2) ? 1u : 0;
		if (c.V0 == 0) {
			c.V0 = (c.A0 < 12) ? 1u : 0;
		} else {
			c.V0 = (c.A0 < 12) ? 1u : 0;
			c.RA = 2149200036;
			CollectHeart_chi(c, m);
			goto L_17762;
		}
		if (c.V0 == 0) {
			c.V0 = 12;
		} else {
			c.V0 = 12;
			c.RA = 2149200060;
			CollectGold_chi(c, m);
			goto L_17762;
		}
		if (c.A0 != c.V0) {
			c.V0 = (c.A0 < 14) ? 1u : 0;
		} else {
			c.V0 = (c.A0 < 14) ? 1u : 0;
			c.RA = 2149200084;
			Dispatcher.Call(c, m, (uint)(2149198736));
			goto L_17762;
		}
		if (c.V0 == 0) {
			c.V0 = (c.A0 < 23) ? 1u : 0;
		} else {
			c.V0 = (c.A0 < 23) ? 1u : 0;
			c.RA = 2149200108;
			CollectDummy_chi(c, m);
			goto L_17762;
		}
		if (c.V0 == 0) {
			c.V0 = 23;
		} else {
			c.V0 = 23;
			c.RA = 2149200132;
			CollectSubweapon_chi(c, m);
			goto L_17762;
		}
		if (c.A0 == c.V0) {
			c.RA = 2149200156;
			CollectLifeVessel_chi(c, m);
			goto L_17762;
		}
		L_18011:
		c.A0 = c.S0;
		c.RA = 2149200172;
		DestroyEntity_chi(c, m);
		goto L_17762;
		L_18160:
		c.V1 = heap.ReadU16(c.S0 + 46);
		c.V0 = 1;
		// Substep +46 drives this step. 0 allocates a record, 1 falls and lands, 2 grows then
		// shrinks the record. Any other value does nothing.
		if (c.V1 == c.V0) {
			c.V0 = ((int)c.V1 < 2) ? 1u : 0;
		} else {
			c.V0 = ((int)c.V1 < 2) ? 1u : 0;
			if (c.V0 != 0) {
				if (c.V1 == 0) {
					c.V0 = c.S1 - 14;
					goto L_18175;
				} else {
					c.V0 = c.S1 - 14;
					goto L_17762;
				}
				L_18175:
				c.V0 = (c.V0 < 9) ? 1u : 0;
				if (c.V0 == 0) {
					heap.WriteU16(c.S0 + 86, (ushort)(0));
				} else {
					heap.WriteU16(c.S0 + 86, (ushort)(0));
					c.V0 = (uint)(2148073472);
					c.V0 = heap.ReadU32(c.V0 + 31740);
					c.V0 = c.V0 << 1;
					c.At = (uint)(2149056512);
					c.At = c.At + c.V0;
					c.V0 = heap.ReadU16(c.At + 4484);
					if (c.S1 != c.V0) {
						c.A0 = 4;
						goto L_18191;
					} else {
						c.A0 = 4;
						c.S1 = 1;
						heap.WriteU16(c.S0 + 48, (ushort)(c.S1));
					}
				}
				c.A0 = 4;
				L_18191:
				c.V0 = (uint)(2147745792);
				c.V0 = heap.ReadU32(c.V0 - 14408);
				c.A1 = 1;
				c.RA = 2149200324;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = uint.MaxValue;
				// A result of −1 leaves +46 at 0, so the allocation is retried next frame.
				if (c.A0 == c.V0) {
					c.V0 = c.A0 << 1;
					goto L_17762;
				} else {
					// Multiplies the returned index by 52 ((i*3*4 + i)*4), the stride of the
					// records filled below. Index 2 lands 104 bytes past the base.
					c.V0 = c.A0 << 1;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V1 = (uint)(2148007936);
					c.V1 = c.V1 + 28652;
					c.A1 = c.V0 + c.V1;
					c.V0 = heap.ReadU32(c.S0 + 52);
					c.V1 = 8388608;
					// The record index is kept at +100, and bit 23 of +52 is set while the record
					// is held. It is cleared again at 643.
					heap.WriteU32(c.S0 + 100, c.A0);
					c.V0 = c.V0 | c.V1;
					heap.WriteU32(c.S0 + 52, c.V0);
					c.V0 = 26;
					heap.WriteU16(c.A1 + 26, (ushort)(c.V0));
					c.V0 = 368;
					heap.WriteU16(c.A1 + 14, (ushort)(c.V0));
					c.V0 = 32;
					heap.WriteU8(c.A1 + 49, (byte)(c.V0));
					heap.WriteU8(c.A1 + 37, (byte)(c.V0));
					heap.WriteU8(c.A1 + 48, (byte)(c.V0));
					heap.WriteU8(c.A1 + 24, (byte)(c.V0));
					c.V0 = 128;
					heap.WriteU8(c.A1 + 42, (byte)(c.V0));
					heap.WriteU8(c.A1 + 30, (byte)(c.V0));
					heap.WriteU8(c.A1 + 18, (byte)(c.V0));
					heap.WriteU8(c.A1 + 6, (byte)(c.V0));
					heap.WriteU8(c.A1 + 41, (byte)(c.V0));
					heap.WriteU8(c.A1 + 29, (byte)(c.V0));
					heap.WriteU8(c.A1 + 17, (byte)(c.V0));
					heap.WriteU8(c.A1 + 5, (byte)(c.V0));
					heap.WriteU8(c.A1 + 40, (byte)(c.V0));
					heap.WriteU8(c.A1 + 28, (byte)(c.V0));
					heap.WriteU8(c.A1 + 16, (byte)(c.V0));
					heap.WriteU8(c.A1 + 4, (byte)(c.V0));
					c.V0 = 8;
					heap.WriteU8(c.A1 + 25, (byte)(0));
					heap.WriteU8(c.A1 + 13, (byte)(0));
					heap.WriteU8(c.A1 + 36, (byte)(0));
					heap.WriteU8(c.A1 + 12, (byte)(0));
					heap.WriteU16(c.A1 + 50, (ushort)(c.V0));
					c.V0 = heap.ReadU16(c.S0 + 36);
					c.V0 = c.V0 + 1;
					heap.WriteU16(c.A1 + 38, (ushort)(c.V0));
					c.V0 = heap.ReadU16(c.S0 + 46);
					c.V0 = c.V0 + 1;
					heap.WriteU16(c.S0 + 46, (ushort)(c.V0));
					goto L_17762;
				}
			} else {
				c.V0 = 2;
				if (c.V1 != c.V0) {
					goto L_17762;
				}
				goto L_18380;
			}
		}
		c.RA = 2149200548;
		MoveEntity_chi(c, m);
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.A0 = (uint)(short)heap.ReadU16(c.S0 + 2);
		c.A1 = (uint)(short)heap.ReadU16(c.S0 + 6);
		c.V0 = (uint)(2147745792);
		c.V0 = heap.ReadU32(c.V0 - 14404);
		c.A1 = c.A1 + 7;
		c.RA = 2149200584;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = heap.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 5;
		if (c.V0 != 0) {
			c.V0 = heap.ReadU32(c.S0 + 12);
			if ((int)c.V0 > 0) {
				c.V0 = heap.ReadU16(c.S0 + 6);
				c.V1 = heap.ReadU16(c.S0 + 46);
				heap.WriteU32(c.S0 + 8, (uint)(0));
				heap.WriteU32(c.S0 + 12, (uint)(0));
				c.A0 = heap.ReadU16(c.SP + 40);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 + c.A0;
				heap.WriteU16(c.S0 + 6, (ushort)(c.V0));
				heap.WriteU16(c.S0 + 46, (ushort)(c.V1));
				goto L_18290;
			}
		}
		c.RA = 2149200668;
		FallEntity_chi(c, m);
		L_18290:
		c.A0 = 2149056512;
		c.A0 = c.A0 + 4680;
		c.A1 = 2;
		c.RA = 2149200684;
		CheckFieldCollision_chi(c, m);
		c.V0 = (uint)(short)heap.ReadU16(c.S0 + 138);
		heap.WriteU16(c.S0 + 86, (ushort)(0));
		// While +138 is nonzero it is only decremented. At zero the square is placed and +50 is
		// set to 55.
		if (c.V0 == 0) {
			c.V1 = c.V0;
		} else {
			c.V1 = c.V0;
			c.V0 = c.V1 - 1;
			heap.WriteU16(c.S0 + 138, (ushort)(c.V0));
			goto L_17762;
		}
		c.V1 = heap.ReadU32(c.S0 + 100);
		c.A0 = 2148007936;
		c.A0 = c.A0 + 28652;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = heap.ReadU16(c.S0 + 2);
		c.A1 = c.V0 + c.A0;
		c.V1 = c.V1 - 1;
		// The record holds four x/y corner pairs at 12-byte stride (+8/+10, +20/+22, +32/+34,
		// +44/+46). The x pairs are written first, giving a 2×2 square around the entity.
		heap.WriteU16(c.A1 + 32, (ushort)(c.V1));
		heap.WriteU16(c.A1 + 8, (ushort)(c.V1));
		c.V0 = heap.ReadU16(c.S0 + 2);
		c.V0 = c.V0 + 1;
		heap.WriteU16(c.A1 + 44, (ushort)(c.V0));
		heap.WriteU16(c.A1 + 20, (ushort)(c.V0));
		c.V0 = heap.ReadU16(c.S0 + 6);
		c.V0 = c.V0 - 1;
		heap.WriteU16(c.A1 + 22, (ushort)(c.V0));
		heap.WriteU16(c.A1 + 10, (ushort)(c.V0));
		c.V0 = heap.ReadU16(c.S0 + 6);
		c.V1 = (uint)(55);
		heap.WriteU16(c.A1 + 50, (ushort)(c.V1));
		c.V0 = c.V0 + 1;
		heap.WriteU16(c.A1 + 46, (ushort)(c.V0));
		heap.WriteU16(c.A1 + 34, (ushort)(c.V0));
		goto L_17762;
		L_18380:
		c.A0 = c.S1;
		c.RA = 2149200840;
		PrizeDropFall2_chi(c, m);
		c.V1 = heap.ReadU32(c.S0 + 100);
		c.A0 = heap.ReadU16(c.S0 + 138);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = (uint)(2148007936);
		c.V1 = c.V1 + 28652;
		c.A1 = c.V0 + c.V1;
		// +138 counts up one per frame. Up to 16 the half-size equals the count. After that it is
		// 32 minus the count, so count 20 gives 12, and the three bytes at +40..+42 (copied to all
		// corners) drop by 8 each frame.
		c.A0 = c.A0 + 1;
		c.V1 = c.A0;
		c.V0 = c.A0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = ((int)c.V0 < 17) ? 1u : 0;
		if (c.V0 == 0) {
			heap.WriteU16(c.S0 + 138, (ushort)(c.V1));
		} else {
			heap.WriteU16(c.S0 + 138, (ushort)(c.V1));
			c.A2 = c.V1;
			heap.WriteU16(c.S0 + 86, (ushort)(0));
			goto L_18384;
		}
		c.V1 = 32;
		c.A2 = c.V1 - c.A0;
		c.V0 = heap.ReadU8(c.A1 + 40);
		c.V1 = heap.ReadU8(c.A1 + 41);
		c.A0 = heap.ReadU8(c.A1 + 42);
		c.V0 = c.V0 - 8;
		c.V1 = c.V1 - 8;
		c.A0 = c.A0 - 8;
		heap.WriteU8(c.A1 + 40, (byte)(c.V0));
		heap.WriteU8(c.A1 + 28, (byte)(c.V0));
		heap.WriteU8(c.A1 + 16, (byte)(c.V0));
		heap.WriteU8(c.A1 + 4, (byte)(c.V0));
		heap.WriteU8(c.A1 + 41, (byte)(c.V1));
		heap.WriteU8(c.A1 + 29, (byte)(c.V1));
		heap.WriteU8(c.A1 + 17, (byte)(c.V1));
		heap.WriteU8(c.A1 + 5, (byte)(c.V1));
		heap.WriteU8(c.A1 + 42, (byte)(c.A0));
		heap.WriteU8(c.A1 + 30, (byte)(c.A0));
		heap.WriteU8(c.A1 + 18, (byte)(c.A0));
		heap.WriteU8(c.A1 + 6, (byte)(c.A0));
		L_18384:
		c.V0 = heap.ReadU16(c.S0 + 2);
		c.V0 = c.V0 - c.A2;
		heap.WriteU16(c.A1 + 32, (ushort)(c.V0));
		heap.WriteU16(c.A1 + 8, (ushort)(c.V0));
		c.V0 = heap.ReadU16(c.S0 + 2);
		c.V0 = c.A2 + c.V0;
		heap.WriteU16(c.A1 + 44, (ushort)(c.V0));
		heap.WriteU16(c.A1 + 20, (ushort)(c.V0));
		c.V0 = heap.ReadU16(c.S0 + 6);
		c.V0 = c.V0 - c.A2;
		heap.WriteU16(c.A1 + 22, (ushort)(c.V0));
		heap.WriteU16(c.A1 + 10, (ushort)(c.V0));
		c.V0 = heap.ReadU16(c.S0 + 6);
		c.V0 = c.A2 + c.V0;
		heap.WriteU16(c.A1 + 46, (ushort)(c.V0));
		heap.WriteU16(c.A1 + 34, (ushort)(c.V0));
		c.V1 = (uint)(short)heap.ReadU16(c.S0 + 138);
		c.V0 = 32;
		// At count 32 the half-size is 0. The record is released through the stored index, bit 23
		// of +52 is cleared (mask 0xFF7FFFFF), the timer becomes 208 and the entity returns to
		// step 3 with substep 0.
		if (c.V1 == c.V0) {
			c.A0 = heap.ReadU32(c.S0 + 100);
			c.V0 = (uint)(2147745792);
			c.V0 = heap.ReadU32(c.V0 - 14412);
			c.RA = 2149201120;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 4286513152;
			c.A0 = c.A0 | 65535;
			c.V1 = heap.ReadU32(c.S0 + 52);
			c.V0 = 208;
			heap.WriteU8(c.S0 + 128, (byte)(c.V0));
			c.V0 = 3;
			heap.WriteU16(c.S0 + 44, (ushort)(c.V0));
			heap.WriteU16(c.S0 + 46, (ushort)(0));
			c.V1 = c.V1 & c.A0;
			heap.WriteU32(c.S0 + 52, c.V1);
		}
	}
	L_17762:
	c.RA = heap.ReadU32(c.SP + 80);
	c.S1 = heap.ReadU32(c.SP + 76);
	c.S0 = heap.ReadU32(c.SP + 72);
	c.SP = c.SP + 88;
	return;
	L_18672:
	c.V0 = (uint)(2147745792);
	c.V0 = heap.ReadU32(c.V0 - 13920);
	if (c.V0 == 0) {
		c.A0 = 0;
	} else {
		c.A0 = 0;
		// When the global word is nonzero the entity is re-set up with step 0 and run again at
		// once in the same frame, skipping the blink update.
		c.V0 = 2149187584;
		c.V0 = c.V0 + 11436;
		heap.WriteU32(c.S0 + 40, c.V0);
		c.V0 = 3;
		heap.WriteU16(c.S0 + 48, (ushort)(0));
		heap.WriteU16(c.S0 + 38, (ushort)(c.V0));
		c.RA = 2149201776;
		SetStep_chi(c, m);
		c.A0 = c.S0;
		c.RA = 2149201784;
		EntityPrizeDrop_chi(c, m);
		goto L_18375;
	}
	c.A0 = 2149056512;
	c.A0 = c.A0 + 1564;
	c.RA = 2149201808;
	InitializeEntity_chi(c, m);
	heap.WriteU16(c.S0 + 124, (ushort)(0));
	goto L_18371;
	L_18749:
	c.A2 = c.SP + 16;
	c.A0 = (uint)(short)heap.ReadU16(c.S0 + 2);
	c.A1 = (uint)(short)heap.ReadU16(c.S0 + 6);
	c.V0 = (uint)(2147745792);
	c.V0 = heap.ReadU32(c.V0 - 14404);
	c.A3 = 0;
	c.RA = 2149201848;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = heap.ReadU32(c.SP + 16);
	c.V0 = c.V0 & 7;
	if (c.V0 != 0) {
		c.S1 = 0;
		goto L_18168;
	}
	c.S1 = 0;
	c.S5 = 2149253120;
	c.S5 = c.S5 - 3096;
	// Scans the 32-entry halfword array for a zero slot. The <<16 then >>15 sign-extends the index
	// and doubles it. Interrupts are polled each pass.
	c.V0 = c.S1 << 16;
	while (true) {
		Interrupts.Poll(c, m);
		c.V0 = (uint)((int)c.V0 >> 15);
		c.V0 = c.V0 + c.S5;
		c.V0 = heap.ReadU16(c.V0);
		if (c.V0 == 0) {
			c.V0 = c.S1 + 1;
			goto L_18790;
		}
		c.V0 = c.S1 + 1;
		c.S1 = c.V0;
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = ((int)c.V0 < 32) ? 1u : 0;
		if (c.V0 == 0) {
			break;
		}
		c.V0 = c.S1 << 16;
	}
	c.V0 = c.S1 << 16;
	L_18790:
	c.V0 = c.S1 << 16;
	c.S4 = (uint)((int)c.V0 >> 16);
	// S4 reaching 32 means no slot was free, which leads to the entity's removal, as does a failed
	// record allocation.
	c.V0 = ((int)c.S4 < 32) ? 1u : 0;
	if (c.V0 != 0) {
		c.V0 = (uint)(short)heap.ReadU16(c.S0 + 148);
		if (c.V0 == 0) {
			c.A0 = c.V0;
		} else {
			c.A0 = c.V0;
			c.A0 = c.A0 - 1;
			c.A1 = c.A0 << 16;
			c.A1 = (uint)((int)c.A1 >> 19);
			c.A0 = c.A0 & 7;
			c.V0 = 1;
			c.At = (uint)(2147745792);
			c.At = c.At + c.A1;
			c.V1 = heap.ReadU8(c.At - 16484);
			c.V0 = c.V0 << (int)(c.A0 & 31);
			c.V1 = c.V1 | c.V0;
			c.At = (uint)(2147745792);
			c.At = c.At + c.A1;
			heap.WriteU8(c.At - 16484, (byte)(c.V1));
		}
		c.A0 = 4;
		c.V0 = (uint)(2147745792);
		c.V0 = heap.ReadU32(c.V0 - 14408);
		c.A1 = 1;
		c.RA = 2149202040;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S3 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.S3 != c.V0) {
			c.V1 = 8388608;
			goto L_18830;
		}
		c.V1 = 8388608;
	}
	c.A0 = c.S0;
	c.RA = 2149202068;
	DestroyEntity_chi(c, m);
	goto L_18375;
	L_18830:
	c.V0 = heap.ReadU32(c.S0 + 52);
	heap.WriteU32(c.S0 + 100, c.S3);
	c.V0 = c.V0 | c.V1;
	heap.WriteU32(c.S0 + 52, c.V0);
	c.V0 = c.S4 << 1;
	c.V0 = c.V0 + c.S5;
	c.V1 = 480;
	// Marks the chosen slot busy with 480, and +140 keeps the slot index for 929.
	heap.WriteU16(c.V0, (ushort)(c.V1));
	c.V1 = c.S2 & 65535;
	// Ids below 169 index a 52-byte-stride table. Higher ids subtract 169 and index a
	// 32-byte-stride table, so id 170 reads offset 32.
	c.V0 = (c.V1 < 169) ? 1u : 0;
	if (c.V0 == 0) {
		heap.WriteU16(c.S0 + 140, (ushort)(c.S1));
	} else {
		heap.WriteU16(c.S0 + 140, (ushort)(c.S1));
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V1 = (uint)(2147745792);
		c.V1 = heap.ReadU32(c.V1 - 14288);
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.A0 = heap.ReadU16(c.V0 + 44);
		c.A1 = heap.ReadU16(c.V0 + 46);
		goto L_18880;
	}
	c.S2 = c.S2 - 169;
	c.V0 = c.S2 & 65535;
	c.V1 = (uint)(2147745792);
	c.V1 = heap.ReadU32(c.V1 - 14284);
	c.V0 = c.V0 << 5;
	c.V0 = c.V0 + c.V1;
	c.A0 = heap.ReadU16(c.V0 + 24);
	c.A1 = heap.ReadU16(c.V0 + 26);
	L_18880:
	c.V0 = (uint)(2147745792);
	c.V0 = heap.ReadU32(c.V0 - 14292);
	c.A2 = c.S4;
	c.RA = 2149202224;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = c.S3 << 1;
	c.V0 = c.V0 + c.S3;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.S3;
	c.V0 = c.V0 << 2;
	c.V1 = (uint)(2148007936);
	c.V1 = c.V1 + 28652;
	c.A3 = c.V0 + c.V1;
	c.V1 = c.S1;
	// The slot's low three bits times 16 and its bits 3–4 times 2 give two offsets. Slot 10 gives
	// 32 (bytes 33 and 47) and 16 (bytes 145 and 159).
	c.A0 = c.V1 & 7;
	c.A0 = c.A0 << 4;
	c.A1 = c.A0 | 1;
	c.A0 = c.A0 | 15;
	c.V1 = c.V1 & 24;
	c.V1 = c.V1 << 1;
	c.A2 = c.V1 | 129;
	c.V1 = c.V1 | 143;
	c.V0 = 26;
	heap.WriteU16(c.A3 + 26, (ushort)(c.V0));
	c.V0 = c.S1 + 464;
	heap.WriteU8(c.A3 + 49, (byte)(c.V1));
	heap.WriteU8(c.A3 + 37, (byte)(c.V1));
	c.V1 = 128;
	heap.WriteU16(c.A3 + 14, (ushort)(c.V0));
	c.V0 = 6;
	heap.WriteU8(c.A3 + 36, (byte)(c.A1));
	heap.WriteU8(c.A3 + 12, (byte)(c.A1));
	heap.WriteU8(c.A3 + 48, (byte)(c.A0));
	heap.WriteU8(c.A3 + 24, (byte)(c.A0));
	heap.WriteU8(c.A3 + 25, (byte)(c.A2));
	heap.WriteU8(c.A3 + 13, (byte)(c.A2));
	heap.WriteU16(c.A3 + 38, (ushort)(c.V1));
	heap.WriteU16(c.A3 + 50, (ushort)(c.V0));
	c.V0 = heap.ReadU16(c.S0 + 44);
	// +124 = 128 starts the countdown that BlinkItem receives each frame.
	heap.WriteU16(c.S0 + 124, (ushort)(c.V1));
	goto L_19290;
	L_19151:
	c.V0 = heap.ReadU32(c.S0 + 12);
	if ((int)c.V0 >= 0) {
		c.A2 = c.SP + 16;
	} else {
		c.A2 = c.SP + 16;
		c.A3 = 0;
		c.A0 = (uint)(short)heap.ReadU16(c.S0 + 2);
		c.A1 = (uint)(short)heap.ReadU16(c.S0 + 6);
		c.V0 = (uint)(2147745792);
		c.V0 = heap.ReadU32(c.V0 - 14404);
		c.A1 = c.A1 - 7;
		c.RA = 2149202416;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = heap.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 5;
		if (c.V0 != 0) {
			heap.WriteU32(c.S0 + 12, (uint)(0));
		}
	}
	c.RA = 2149202448;
	MoveEntity_chi(c, m);
	c.A2 = c.SP + 16;
	c.A3 = 0;
	c.A0 = (uint)(short)heap.ReadU16(c.S0 + 2);
	c.A1 = (uint)(short)heap.ReadU16(c.S0 + 6);
	c.V0 = (uint)(2147745792);
	c.V0 = heap.ReadU32(c.V0 - 14404);
	c.A1 = c.A1 + 7;
	c.RA = 2149202484;
	Dispatcher.Call(c, m, c.V0);
	c.V0 = heap.ReadU32(c.SP + 16);
	c.V0 = c.V0 & 5;
	if (c.V0 != 0) {
		c.V0 = heap.ReadU32(c.S0 + 12);
		if ((int)c.V0 <= 0) {
			c.V0 = 240;
		} else {
			c.V0 = 240;
			heap.WriteU32(c.S0 + 8, (uint)(0));
			heap.WriteU32(c.S0 + 12, (uint)(0));
			c.A0 = heap.ReadU16(c.SP + 40);
			c.V1 = heap.ReadU16(c.S0 + 44);
			heap.WriteU8(c.S0 + 128, (byte)(c.V0));
			c.V0 = heap.ReadU16(c.S0 + 6);
			c.V1 = c.V1 + 1;
			c.V0 = c.V0 + c.A0;
			heap.WriteU16(c.S0 + 6, (ushort)(c.V0));
			heap.WriteU16(c.S0 + 44, (ushort)(c.V1));
			goto L_19230;
		}
	}
	c.RA = 2149202572;
	FallEntity_chi(c, m);
	L_19230:
	c.A0 = 2149056512;
	c.A0 = c.A0 + 4680;
	c.A1 = 2;
	c.RA = 2149202588;
	CheckFieldCollision_chi(c, m);
	goto L_18371;
	L_19247:
	c.A0 = 1;
	c.RA = 2149202604;
	PrizeDropFall2_chi(c, m);
	c.V0 = heap.ReadU16(c.S0 + 48);
	c.V0 = c.V0 & 32768;
	if (c.V0 != 0) {
		// A flagged item writes 16 into its array slot instead of ticking the timer.
		c.V1 = 16;
		goto L_19300;
	}
	c.V1 = 16;
	c.V0 = heap.ReadU8(c.S0 + 128);
	c.V0 = c.V0 - 1;
	heap.WriteU8(c.S0 + 128, (byte)(c.V0));
	c.V0 = c.V0 & 255;
	if (c.V0 != 0) {
		c.V1 = 80;
		goto L_18371;
	}
	c.V1 = 80;
	c.V0 = heap.ReadU16(c.S0 + 44);
	heap.WriteU8(c.S0 + 128, (byte)(c.V1));
	L_19290:
	c.V0 = c.V0 + 1;
	heap.WriteU16(c.S0 + 44, (ushort)(c.V0));
	goto L_18371;
	L_19300:
	c.V0 = (uint)(short)heap.ReadU16(c.S0 + 140);
	c.V0 = c.V0 << 1;
	c.At = 2149253120;
	c.At = c.At + c.V0;
	heap.WriteU16(c.At - 3096, (ushort)(c.V1));
	goto L_18371;
	L_19336:
	c.A0 = 1;
	c.RA = 2149202712;
	PrizeDropFall2_chi(c, m);
	c.V0 = heap.ReadU8(c.S0 + 128);
	c.A0 = c.V0 + 255;
	c.V0 = c.A0;
	heap.WriteU8(c.S0 + 128, (byte)(c.V0));
	c.V0 = c.V0 & 255;
	if (c.V0 == 0) {
		goto L_18168;
	}
	c.V1 = heap.ReadU32(c.S0 + 100);
	c.V0 = c.V1 << 1;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.V1;
	c.V0 = c.V0 << 2;
	c.V1 = (uint)(2148007936);
	c.V1 = c.V1 + 28652;
	c.A3 = c.V0 + c.V1;
	c.V0 = c.A0 & 2;
	// Counts with bit 1 set put 8 in record +50, and the rest put 2.
	if (c.V0 == 0) {
		c.V0 = 8;
	} else {
		c.V0 = 8;
		heap.WriteU16(c.A3 + 50, (ushort)(c.V0));
		goto L_18371;
	}
	c.V0 = 2;
	heap.WriteU16(c.A3 + 50, (ushort)(c.V0));
	goto L_18371;
	L_19418:
	c.S1 = (uint)(2148073472);
	c.S1 = c.S1 + 29712;
	c.V0 = heap.ReadU32(c.S1);
	// A held value at the global word is released once and zeroed so it is not released twice.
	if (c.V0 != 0) {
		c.A0 = (uint)(2148073472);
		c.A0 = heap.ReadU32(c.A0 + 29716);
		c.V0 = (uint)(2147745792);
		c.V0 = heap.ReadU32(c.V0 - 14412);
		c.RA = 2149202868;
		Dispatcher.Call(c, m, c.V0);
		heap.WriteU32(c.S1, (uint)(0));
	}
	c.V0 = 2147745792;
	c.V0 = heap.ReadU32(c.V0 - 14372);
	c.A0 = 1660;
	c.RA = 2149202892;
	Dispatcher.Call(c, m, c.V0);
	c.A0 = c.S2 & 65535;
	// Same split at 169 as at 770. A1 is 0 for the first table and 2 for the second, and the
	// entry's first word goes to BottomCornerText.
	c.V0 = (c.A0 < 169) ? 1u : 0;
	if (c.V0 == 0) {
		c.V0 = c.A0 << 1;
	} else {
		c.V0 = c.A0 << 1;
		c.A1 = 0;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V1 = (uint)(2147745792);
		c.V1 = heap.ReadU32(c.V1 - 14288);
		c.V0 = c.V0 << 2;
		goto L_18003;
	}
	c.S2 = c.S2 - 169;
	c.A0 = c.S2 & 65535;
	c.A1 = 2;
	c.V1 = (uint)(2147745792);
	c.V1 = heap.ReadU32(c.V1 - 14284);
	c.V0 = c.A0 << 5;
	L_18003:
	c.V0 = c.V0 + c.V1;
	c.V1 = (uint)(2147745792);
	c.V1 = heap.ReadU32(c.V1 - 14260);
	c.S1 = heap.ReadU32(c.V0);
	c.RA = 2149202988;
	Dispatcher.Call(c, m, c.V1);
	c.A0 = c.S1;
	c.A1 = 1;
	c.RA = 2149203000;
	BottomCornerText_chi(c, m);
	L_18168:
	c.A0 = c.S0;
	c.RA = 2149203008;
	DestroyEntity_chi(c, m);
	L_18371:
	c.V0 = heap.ReadU16(c.S0 + 44);
	// Steps 0 and 1 skip blinking. From step 2 on, +124 counts down to 0 and never goes below it.
	c.V0 = (c.V0 < 2) ? 1u : 0;
	if (c.V0 == 0) {
		c.V0 = heap.ReadU16(c.S0 + 124);
		if (c.V0 != 0) {
			c.V0 = heap.ReadU16(c.S0 + 124);
			c.V0 = c.V0 - 1;
			heap.WriteU16(c.S0 + 124, (ushort)(c.V0));
		}
		c.A1 = heap.ReadU16(c.S0 + 124);
		c.A0 = c.S0;
		c.RA = 2149203072;
		BlinkItem_chi(c, m);
	}
	L_18375:
	c.RA = heap.ReadU32(c.SP + 88);
	c.S5 = heap.ReadU32(c.SP + 84);
	c.S4 = heap.ReadU32(c.SP + 80);
	c.S3 = heap.ReadU32(c.SP + 76);
	c.S2 = heap.ReadU32(c.SP + 72);
	c.S1 = heap.ReadU32(c.SP + 68);
	c.S0 = heap.ReadU32(c.SP + 64);
	c.SP = c.SP + 96;
}
#endif

}
}
