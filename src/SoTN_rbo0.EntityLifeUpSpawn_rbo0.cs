/*
 * Advances one object per call through a state machine, driven by the record whose address arrives
 * in A0 and is kept in S2. The 16-bit state at +44 selects a code address from a seven-entry
 * table; each known address jumps to a local block, and any other goes to Dispatcher.Call. The
 * blocks build a chain of linked 0x34-byte records, animate and project them with the GTE matrix
 * calls, move the object with collision, and pick a follow-up state from a halfword table. Most
 * blocks end at b_l12, which restores the registers saved in a 232-byte stack frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled {
	public static partial class SoTN_rbo0 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityLifeUpSpawn_rbo0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// The prologue saves RA, FP and S0–S7 at SP+192..228, and b_l12 reloads them in the
			// same slots, so the frame size and these offsets must change together. SP+16..36 and
			// SP+40..168 are scratch space for call arguments and GTE vectors.
			c.SP = c.SP - 232;
			mem.WriteU32(c.SP + 200, c.S2);
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 228, c.RA);
			mem.WriteU32(c.SP + 224, c.FP);
			mem.WriteU32(c.SP + 220, c.S7);
			mem.WriteU32(c.SP + 216, c.S6);
			mem.WriteU32(c.SP + 212, c.S5);
			mem.WriteU32(c.SP + 208, c.S4);
			mem.WriteU32(c.SP + 204, c.S3);
			mem.WriteU32(c.SP + 196, c.S1);
			mem.WriteU32(c.SP + 192, c.S0);
			// States 7 and above skip straight to b_l12 and change nothing. Otherwise the table
			// word is read at 0x800A0000 + 14304 + state*4; for example, state 3 reads offset
			// 14316.
			c.V1 = mem.ReadU16(c.S2 + 44);
			c.V0 = c.V1 < 7 ? 1U : 0U;
			if (c.V0 == 0U) {
				c.V0 = c.V1 << 2;
			} else {
				c.V0 = c.V1 << 2;
				c.At = 0x800A0000;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At + 14304);
				uint __func_id = c.V0;
				switch (__func_id) {
					case 0x800A596C:
						goto b_l0;
					case 0x800A5BD4:
						goto b_l1;
					case 0x800A5C20:
						goto b_l2;
					case 0x800A5F38:
						goto b_l4;
					case 0x800A5FC0:
						goto b_l5;
					case 0x800A6050:
						goto b_l8;
					case 0x800A6080:
						goto b_l9;
					default:
						Dispatcher.Call(c, m, c.V0);
						return;
				}
				b_l0:
				c.A0 = 0x80080000;
				c.A0 = c.A0 + 0x458;
				c.RA = 0x800A597C;
				InitializeEntity_rbo0(c, m);				c.A0 = 0x4;
				c.V0 = 0x2;
				mem.WriteU16(c.S2 + 84, unchecked((ushort)c.V0));
				mem.WriteU16(c.S2 + 86, (ushort)(0x0));
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14368);
				c.A1 = 0x181;
				c.RA = 0x800A59A0;
				Dispatcher.Call(c, m, c.V0);
				// The result is sign-extended from 16 bits. A result of -1 sets the state to 6 and
				// leaves without touching any chain record.
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if (c.A0 != c.V0) {
					c.V0 = c.A0 << 1;
				} else {
					c.V0 = c.A0 << 1;
					c.V0 = 0x6;
					mem.WriteU16(c.S2 + 44, unchecked((ushort)c.V0));
					goto b_l12;
				}
				// The shift-and-add steps compute index*52 (0x34): 2i, 3i, 12i, 13i, 52i. For an
				// index of 2 this gives 104, so S1 = 0x80086FEC + 104 = 0x80087054.
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = c.V1 + 0x6FEC;
				c.S1 = c.V0 + c.V1;
				c.V0 = mem.ReadU32(c.S2 + 52);
				c.V1 = 0x800000;
				// The index at +100 is later passed to the call in b_l8, and the record pointer at
				// +128 is resized by b_l7. Bit 0x800000 is ORed into the flags at +52.
				mem.WriteU32(c.S2 + 100, c.A0);
				mem.WriteU32(c.S2 + 128, c.S1);
				c.V0 = c.V0 | c.V1;
				mem.WriteU32(c.S2 + 52, c.V0);
				c.V0 = 0x1A;
				mem.WriteU16(c.S1 + 26, unchecked((ushort)c.V0));
				c.V0 = 0x19F;
				mem.WriteU16(c.S1 + 14, unchecked((ushort)c.V0));
				c.V0 = 0x3F;
				mem.WriteU8(c.S1 + 48, unchecked((byte)c.V0));
				mem.WriteU8(c.S1 + 24, unchecked((byte)c.V0));
				c.V0 = 0xC0;
				mem.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
				mem.WriteU8(c.S1 + 13, unchecked((byte)c.V0));
				c.V0 = 0xFF;
				mem.WriteU8(c.S1 + 36, unchecked((byte)0));
				mem.WriteU8(c.S1 + 12, unchecked((byte)0));
				mem.WriteU8(c.S1 + 49, unchecked((byte)c.V0));
				mem.WriteU8(c.S1 + 37, unchecked((byte)c.V0));
				// Both the +8/+20/+32/+44 fields and the +10/+22/+34/+46 fields receive the
				// halfword at +2. The figure stays zero-size until b_l7 writes real corners.
				c.V0 = mem.ReadU16(c.S2 + 2);
				c.S0 = 0x0;
				mem.WriteU16(c.S1 + 44, unchecked((ushort)c.V0));
				mem.WriteU16(c.S1 + 32, unchecked((ushort)c.V0));
				mem.WriteU16(c.S1 + 20, unchecked((ushort)c.V0));
				mem.WriteU16(c.S1 + 8, unchecked((ushort)c.V0));
				c.V1 = mem.ReadU16(c.S2 + 2);
				c.V0 = 0xC0;
				mem.WriteU16(c.S1 + 38, unchecked((ushort)c.V0));
				c.V0 = 0x33;
				mem.WriteU16(c.S1 + 50, unchecked((ushort)c.V0));
				mem.WriteU16(c.S1 + 46, unchecked((ushort)c.V1));
				mem.WriteU16(c.S1 + 34, unchecked((ushort)c.V1));
				mem.WriteU16(c.S1 + 22, unchecked((ushort)c.V1));
				mem.WriteU16(c.S1 + 10, unchecked((ushort)c.V1));
				// The first word of each record is read as the link to the next record. The record
				// after the first is saved at +124 as the head of the chain that b_l2 walks.
				c.S1 = mem.ReadU32(c.S1);
				c.S3 = 0x20;
				mem.WriteU32(c.S2 + 124, c.S1);
				c.S6 = 0x0;
				// The loops run 8 outer × 3 middle × 8 inner = 192 iterations. Each iteration
				// consumes two linked records, so 384 records after the head are set up.
				while (true) {
					Interrupts.Poll(c, m);
					c.S2 = 0x0;
					while (true) {
						Interrupts.Poll(c, m);
						c.S5 = 0x0;
						c.S4 = c.S2;
						do {
							Interrupts.Poll(c, m);
							c.A0 = c.S1;
							c.RA = 0x800A5A90;
							// The record in S1 gets its fixed setup, and its successor (V1) gets
							// the animation fields that b_l2 reads: +26, +44, +46, +12, +20 and
							// the scale pair +32/+34, which starts at 0x1000.
							UnkPolyFunc2_rbo0(c, m);							c.V1 = mem.ReadU32(c.S1);
							c.V0 = 0x1A;
							mem.WriteU16(c.S1 + 26, unchecked((ushort)c.V0));
							c.V0 = 0x194;
							mem.WriteU16(c.S1 + 14, unchecked((ushort)c.V0));
							c.V0 = 0x10;
							mem.WriteU8(c.S1 + 48, unchecked((byte)c.V0));
							mem.WriteU8(c.S1 + 24, unchecked((byte)c.V0));
							c.V0 = 0x50;
							mem.WriteU8(c.S1 + 25, unchecked((byte)c.V0));
							mem.WriteU8(c.S1 + 13, unchecked((byte)c.V0));
							c.V0 = 0x60;
							mem.WriteU8(c.S1 + 49, unchecked((byte)c.V0));
							mem.WriteU8(c.S1 + 37, unchecked((byte)c.V0));
							c.V0 = 0x1000;
							mem.WriteU8(c.S1 + 36, unchecked((byte)0));
							mem.WriteU8(c.S1 + 12, unchecked((byte)0));
							mem.WriteU8(c.S1 + 40, unchecked((byte)c.S3));
							mem.WriteU8(c.S1 + 28, unchecked((byte)c.S3));
							mem.WriteU8(c.S1 + 16, unchecked((byte)c.S3));
							mem.WriteU8(c.S1 + 4, unchecked((byte)c.S3));
							mem.WriteU8(c.S1 + 41, unchecked((byte)0));
							mem.WriteU8(c.S1 + 29, unchecked((byte)0));
							mem.WriteU8(c.S1 + 17, unchecked((byte)0));
							mem.WriteU8(c.S1 + 5, unchecked((byte)0));
							mem.WriteU8(c.S1 + 42, unchecked((byte)0));
							mem.WriteU8(c.S1 + 30, unchecked((byte)0));
							mem.WriteU8(c.S1 + 18, unchecked((byte)0));
							mem.WriteU8(c.S1 + 6, unchecked((byte)0));
							mem.WriteU16(c.V1 + 34, unchecked((ushort)c.V0));
							mem.WriteU16(c.V1 + 32, unchecked((ushort)c.V0));
							c.V1 = mem.ReadU32(c.S1);
							// S5 runs 0..7, so +26 takes the values 0, 0x200, …, 0xE00 within each
							// group of eight.
							c.V0 = c.S5 << 9;
							mem.WriteU16(c.V1 + 26, unchecked((ushort)c.V0));
							c.V0 = mem.ReadU32(c.S1);
							mem.WriteU16(c.V0 + 44, (ushort)(0x0));
							c.V0 = mem.ReadU32(c.S1);
							// Group k of each outer pass starts with k * 0x540 (1344) at +46. S2 is
							// cleared at the top of every outer pass, so each pass gives its three
							// groups 0, 0x540 and 0xA80.
							mem.WriteU16(c.V0 + 46, unchecked((ushort)c.S4));
							c.V1 = mem.ReadU32(c.S1);
							c.V0 = 0xFFFB0000;
							// The successor starts with velocity 0xFFFB0000 (-0x50000) at +12 and
							// integer position 0x80 at +20.
							mem.WriteU32(c.V1 + 12, c.V0);
							c.V0 = mem.ReadU32(c.S1);
							mem.WriteU32(c.V0 + 16, (int)0x0);
							c.V1 = mem.ReadU32(c.S1);
							c.V0 = 0x80;
							mem.WriteU16(c.V1 + 20, unchecked((ushort)c.V0));
							c.V0 = mem.ReadU32(c.S1);
							mem.WriteU16(c.V0 + 10, (ushort)(0x0));
							c.V0 = 0xC0;
							mem.WriteU16(c.S1 + 38, unchecked((ushort)c.V0));
							c.V0 = 0x73;
							mem.WriteU16(c.S1 + 50, unchecked((ushort)c.V0));
							// S1 moves to the successor, clears the 0x2 bit of its +50 and then
							// follows that record's link, ready for the next pair.
							c.S1 = mem.ReadU32(c.S1);
							c.V0 = mem.ReadU16(c.S1 + 50);
							c.S5 = c.S5 + 0x1;
							c.V0 = c.V0 & 0xFFFD;
							mem.WriteU16(c.S1 + 50, unchecked((ushort)c.V0));
							c.V0 = (int)c.S5 < 8 ? 1U : 0U;
							c.S1 = mem.ReadU32(c.S1);
						} while (c.V0 != 0U);
						c.S6 = c.S6 + 0x1;
						c.V0 = (int)c.S6 < 3 ? 1U : 0U;
						if (c.V0 == 0U) {
							break;
						}
						c.S2 = c.S2 + 0x540;
					}
					c.S2 = c.S2 + 0x540;
					c.S0 = c.S0 + 0x1;
					c.V0 = (int)c.S0 < 8 ? 1U : 0U;
					if (c.V0 == 0U) {
						break;
					}
					c.S6 = 0x0;
				}
				// The loops reuse S2 as the group offset, so the record pointer is gone by this
				// point. Only the call through the pointer at 0x80040000-14372 (A0=0x7D2) and the
				// exit follow.
				c.S6 = 0x0;
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14372);
				c.A0 = 0x7D2;
				c.RA = 0x800A5BCC;
				Dispatcher.Call(c, m, c.V0);
				goto b_l12;
				b_l1:
				c.V0 = (uint)(short)mem.ReadU16(c.S2 + 134);
				if (c.V0 != 0U) {
					c.V1 = 0x2;
				} else {
					c.V1 = 0x2;
					c.V0 = mem.ReadU16(c.S2 + 136);
					mem.WriteU16(c.S2 + 134, unchecked((ushort)c.V1));
					c.V0 = c.V0 + 0x1;
					mem.WriteU16(c.S2 + 136, unchecked((ushort)c.V0));
				}
				c.V0 = mem.ReadU16(c.S2 + 134);
				c.V1 = (uint)(short)mem.ReadU16(c.S2 + 136);
				c.V0 = c.V0 - 0x1;
				c.V1 = (int)c.V1 < 8 ? 1U : 0U;
				// Once +136 reaches 8, it is held at 7 and the state is advanced. In both cases
				// control falls into b_l2.
				if (c.V1 != 0U) {
					mem.WriteU16(c.S2 + 134, unchecked((ushort)c.V0));
				} else {
					mem.WriteU16(c.S2 + 134, unchecked((ushort)c.V0));
					c.V0 = mem.ReadU16(c.S2 + 44);
					c.V1 = 0x7;
					mem.WriteU16(c.S2 + 136, unchecked((ushort)c.V1));
					c.V0 = c.V0 + 0x1;
					mem.WriteU16(c.S2 + 44, unchecked((ushort)c.V0));
				}
				b_l2:
				c.A0 = 0x200;
				c.RA = 0x800A5C28;
				SoTN_main.SetGeomScreen(c, m);				c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
				c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6);
				c.S6 = 0x0;
				mem.WriteU32(c.SP + 160, (int)0x0);
				c.RA = 0x800A5C3C;
				SoTN_main.SetGeomOffset(c, m);				c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136);
				c.S1 = mem.ReadU32(c.S2 + 124);
				c.V0 = c.V0 + 0x1;
				// The outer loop runs +136 + 1 times. When entered from b_l1, +136 is at most 7,
				// so at most 8 strips × 24 pairs are drawn, matching the 192 pairs built in b_l0.
				if ((int)c.V0 <= 0) {
					c.T0 = c.SP + 96;
				} else {
					c.T0 = c.SP + 96;
					c.S3 = c.SP + 112;
					mem.WriteU32(c.SP + 168, c.T0);
					do {
						Interrupts.Poll(c, m);
						// +20 (high half) and +22 (low half) form one 16.16 position, which has
						// the velocity at +12 added and is split back. The integer part is kept in
						// S4 as the vertex x for this strip.
						c.V1 = mem.ReadU32(c.S1);
						c.V0 = (uint)(short)mem.ReadU16(c.V1 + 20);
						c.A0 = (uint)(short)mem.ReadU16(c.V1 + 22);
						c.A1 = mem.ReadU32(c.V1 + 12);
						c.V0 = c.V0 << 16;
						c.S4 = c.A0 + c.V0;
						c.S4 = c.S4 + c.A1;
						mem.WriteU16(c.V1 + 22, unchecked((ushort)c.S4));
						c.V0 = mem.ReadU32(c.S1);
						c.V1 = (uint)((int)c.S4 >> 16);
						mem.WriteU16(c.V0 + 20, unchecked((ushort)c.V1));
						c.A1 = mem.ReadU32(c.S1);
						c.A0 = mem.ReadU32(c.A1 + 12);
						// Velocities below -16384 move 0x3800 toward zero per call. From the
						// initial -0x50000, one step gives -0x4C800.
						c.V0 = (int)c.A0 < -16384 ? 1U : 0U;
						if (c.V0 == 0U) {
							c.S4 = c.V1;
						} else {
							c.S4 = c.V1;
							c.V0 = c.A0 + 0x3800;
							mem.WriteU32(c.A1 + 12, c.V0);
						}
						c.V0 = mem.ReadU32(c.S1);
						c.V0 = (uint)(short)mem.ReadU16(c.V0 + 20);
						// When the integer position drops below 8, the strip is finished. The
						// strip counter is incremented, +132 grows by 4, and the strip's 24 pairs
						// are skipped without projection.
						c.V0 = (int)c.V0 < 8 ? 1U : 0U;
						if (c.V0 == 0U) {
							c.V1 = 0x8;
						} else {
							c.V1 = 0x8;
							c.T0 = mem.ReadU32(c.SP + 160);
							c.T0 = c.T0 + 0x1;
							mem.WriteU32(c.SP + 160, c.T0);
							c.V0 = mem.ReadU16(c.S2 + 132);
							c.S0 = 0x2F;
							c.V0 = c.V0 + 0x4;
							mem.WriteU16(c.S2 + 132, unchecked((ushort)c.V0));
							// S0 counts down from 47, so 48 records get 8 written at +50. These
							// records are reached by stepping 0x34 bytes each, not by following
							// links.
							while (true) {
								Interrupts.Poll(c, m);
								mem.WriteU16(c.S1 + 50, unchecked((ushort)c.V1));
								c.S0 = c.S0 - 0x1;
								if ((int)c.S0 < 0) {
									break;
								}
								c.S1 = c.S1 + 0x34;
							}
							c.S1 = c.S1 + 0x34;
							goto b_l3;
						}
						c.S5 = 0x0;
						c.FP = c.SP + 152;
						c.S7 = c.SP + 156;
						// Each strip projects 24 pairs. FP and S7 point at SP+152 and SP+156,
						// which receive the interpolation and flag outputs of both perspective
						// calls.
						do {
							Interrupts.Poll(c, m);
							c.V0 = mem.ReadU32(c.S1);
							c.V0 = mem.ReadU16(c.V0 + 44);
							// The successor's +44, +46 and +26 form the rotation vector at SP+88
							// for RotMatrix. The translation is (0, 0, 0x200).
							mem.WriteU16(c.SP + 88, unchecked((ushort)c.V0));
							c.V0 = mem.ReadU32(c.S1);
							c.V0 = mem.ReadU16(c.V0 + 46);
							mem.WriteU16(c.SP + 90, unchecked((ushort)c.V0));
							c.V0 = mem.ReadU32(c.S1);
							c.A0 = c.SP + 88;
							c.V0 = mem.ReadU16(c.V0 + 26);
							c.A1 = c.S3;
							mem.WriteU16(c.SP + 92, unchecked((ushort)c.V0));
							c.RA = 0x800A5D4C;
							SoTN_main.RotMatrix(c, m);							c.A0 = c.S3;
							c.A1 = mem.ReadU32(c.SP + 168);
							c.V0 = 0x200;
							mem.WriteU32(c.SP + 96, (int)0x0);
							mem.WriteU32(c.SP + 100, (int)0x0);
							mem.WriteU32(c.SP + 104, c.V0);
							c.RA = 0x800A5D68;
							SoTN_main.TransMatrix(c, m);							c.A0 = c.S3;
							c.RA = 0x800A5D70;
							SoTN_main.SetRotMatrix(c, m);							c.A0 = c.S3;
							c.RA = 0x800A5D78;
							SoTN_main.SetTransMatrix(c, m);							c.A0 = c.SP + 144;
							c.A1 = c.SP + 80;
							c.A2 = c.FP;
							c.A3 = c.S7;
							// The point (S4, 0, 0) is projected to screen coordinates at SP+80,
							// and the returned value is kept in S0.
							mem.WriteU16(c.SP + 144, unchecked((ushort)c.S4));
							mem.WriteU16(c.SP + 146, unchecked((ushort)0));
							mem.WriteU16(c.SP + 148, unchecked((ushort)0));
							c.RA = 0x800A5D98;
							SoTN_main.RotTransPers(c, m);							c.A0 = 0x80080000;
							c.A0 = c.A0 + 0x19B4;
							c.A1 = c.S3;
							c.S0 = c.V0;
							c.RA = 0x800A5DAC;
							SoTN_main.RotMatrix(c, m);							c.A0 = c.S3;
							// Shifting left 16 and arithmetically right 14 sign-extends the low
							// halfword and multiplies it by 4. For example, 0x0150 becomes 0x540,
							// which is used as the z translation.
							c.S0 = c.S0 << 16;
							c.V0 = (uint)(short)mem.ReadU16(c.SP + 80);
							c.V1 = (uint)(short)mem.ReadU16(c.S2 + 2);
							c.A1 = mem.ReadU32(c.SP + 168);
							c.V0 = c.V0 - c.V1;
							mem.WriteU32(c.SP + 96, c.V0);
							// The second matrix starts from the fixed angles at 0x800819B4 and is
							// translated by the projected point minus the record's +2/+6. This
							// places the pair relative to the offset set above.
							c.V0 = (uint)(short)mem.ReadU16(c.SP + 82);
							c.V1 = (uint)(short)mem.ReadU16(c.S2 + 6);
							c.S0 = (uint)((int)c.S0 >> 14);
							mem.WriteU32(c.SP + 104, c.S0);
							c.V0 = c.V0 - c.V1;
							mem.WriteU32(c.SP + 100, c.V0);
							c.RA = 0x800A5DE4;
							SoTN_main.TransMatrix(c, m);							c.V0 = mem.ReadU32(c.S1);
							// ScaleMatrix takes (+32, +34, 0x1000) from the successor, where
							// 0x1000 is 1.0 in the library's 4.12 fixed point.
							c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32);
							c.A0 = c.S3;
							mem.WriteU32(c.SP + 96, c.V0);
							c.V0 = mem.ReadU32(c.S1);
							c.A1 = mem.ReadU32(c.SP + 168);
							c.V1 = (uint)(short)mem.ReadU16(c.V0 + 34);
							c.V0 = 0x1000;
							mem.WriteU32(c.SP + 104, c.V0);
							mem.WriteU32(c.SP + 100, c.V1);
							c.RA = 0x800A5E14;
							SoTN_main.ScaleMatrix(c, m);							c.A0 = c.S3;
							c.RA = 0x800A5E1C;
							SoTN_main.SetRotMatrix(c, m);							c.A0 = c.S3;
							c.RA = 0x800A5E24;
							SoTN_main.SetTransMatrix(c, m);							c.A0 = 0x80080000;
							// Four model vertices spaced 8 bytes apart at 0x80081968 are
							// transformed into the screen fields at +8, +0x14, +0x20 and +0x2C of
							// the record in S1.
							c.A0 = c.A0 + 0x1968;
							c.A1 = 0x80080000;
							c.A1 = c.A1 + 0x1970;
							c.A2 = 0x80080000;
							c.A2 = c.A2 + 0x1978;
							c.A3 = 0x80080000;
							c.A3 = c.A3 + 0x1980;
							c.V0 = c.S1 + 0x8;
							mem.WriteU32(c.SP + 16, c.V0);
							c.V0 = c.S1 + 0x14;
							mem.WriteU32(c.SP + 20, c.V0);
							c.V0 = c.S1 + 0x20;
							mem.WriteU32(c.SP + 24, c.V0);
							c.V0 = c.S1 + 0x2C;
							mem.WriteU32(c.SP + 28, c.V0);
							mem.WriteU32(c.SP + 32, c.FP);
							mem.WriteU32(c.SP + 36, c.S7);
							c.RA = 0x800A5E70;
							SoTN_main.RotTransPers4(c, m);							c.V1 = mem.ReadU32(c.S1);
							// Each call shrinks both scale fields by 16 (from 0x1000, they reach 0
							// after 256 calls) and adds 8 to +26, 16 to +44 and 32 to +46.
							c.V0 = mem.ReadU16(c.V1 + 34);
							c.V0 = c.V0 - 0x10;
							mem.WriteU16(c.V1 + 34, unchecked((ushort)c.V0));
							mem.WriteU16(c.V1 + 32, unchecked((ushort)c.V0));
							c.V1 = mem.ReadU32(c.S1);
							c.V0 = mem.ReadU16(c.V1 + 26);
							c.V0 = c.V0 + 0x8;
							mem.WriteU16(c.V1 + 26, unchecked((ushort)c.V0));
							c.V1 = mem.ReadU32(c.S1);
							c.V0 = mem.ReadU16(c.V1 + 44);
							c.V0 = c.V0 + 0x10;
							mem.WriteU16(c.V1 + 44, unchecked((ushort)c.V0));
							c.V1 = mem.ReadU32(c.S1);
							c.V0 = mem.ReadU16(c.V1 + 46);
							c.S5 = c.S5 + 0x1;
							c.V0 = c.V0 + 0x20;
							mem.WriteU16(c.V1 + 46, unchecked((ushort)c.V0));
							// Two link hops move past the current pair to the next one.
							c.S1 = mem.ReadU32(c.S1);
							c.V0 = (int)c.S5 < 24 ? 1U : 0U;
							c.S1 = mem.ReadU32(c.S1);
						} while (c.V0 != 0U);
						b_l3:
						c.V0 = (uint)(short)mem.ReadU16(c.S2 + 136);
						// S6 counts strips against +136 + 1, which is read again on each pass.
						c.S6 = c.S6 + 0x1;
						c.V0 = c.V0 + 0x1;
						c.V0 = (int)c.S6 < (int)c.V0 ? 1U : 0U;
					} while (c.V0 != 0U);
				}
				// Only when exactly 8 strips reached the bottom in this call does the state
				// advance.
				c.T0 = mem.ReadU32(c.SP + 160);
				c.V0 = 0x8;
				if (c.T0 == c.V0) {
					c.V0 = mem.ReadU16(c.S2 + 44);
					c.V0 = c.V0 + 0x1;
					mem.WriteU16(c.S2 + 44, unchecked((ushort)c.V0));
				}
				// The half-size comes from +132. Along this path only values of 257 or more are
				// replaced by 224 in b_l7, while values from 225 to 256 pass through unchanged.
				c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
				c.S1 = mem.ReadU32(c.S2 + 128);
				c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2);
				mem.WriteU32(c.SP + 152, c.V0);
				c.V0 = (int)c.V0 < 257 ? 1U : 0U;
				goto b_l7;
				b_l4:
				c.RA = 0x800A5F40;
				MoveEntity_rbo0(c, m);				c.A2 = c.SP + 40;
				c.A3 = 0x0;
				c.A0 = (uint)(short)mem.ReadU16(c.S2 + 2);
				c.V0 = mem.ReadU32(c.S2 + 12);
				c.A1 = mem.ReadU16(c.S2 + 6);
				c.V0 = c.V0 + (int)(0x2000);
				c.A1 = c.A1 + (int)(0x4);
				c.A1 = c.A1 << 16;
				mem.WriteU32(c.S2 + 12, c.V0);
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14404);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 0x800A5F78;
				Dispatcher.Call(c, m, c.V0);
				// If bit 0 of the result is set, the velocity is zeroed, y is advanced by the
				// halfword at SP+64, and the counter at +132 is decremented.
				c.V0 = mem.ReadU32(c.SP + 40);
				c.V0 = c.V0 & 0x1;
				if (c.V0 != 0U) {
					c.V0 = mem.ReadU16(c.S2 + 6);
					mem.WriteU32(c.S2 + 12, (int)0x0);
					c.A0 = mem.ReadU16(c.SP + 64);
					c.V1 = mem.ReadU16(c.S2 + 132);
					c.V0 = c.V0 + c.A0;
					c.V1 = c.V1 - 0x1;
					mem.WriteU16(c.S2 + 132, unchecked((ushort)c.V1));
					// Only the low 16 bits of +132 are tested. When they reach 0 the state becomes
					// 5 and the call ends; otherwise control falls into b_l5.
					c.V1 = c.V1 << 16;
					if (c.V1 != 0U) {
						mem.WriteU16(c.S2 + 6, unchecked((ushort)c.V0));
					} else {
						mem.WriteU16(c.S2 + 6, unchecked((ushort)c.V0));
						c.V0 = 0x5;
						mem.WriteU16(c.S2 + 44, unchecked((ushort)c.V0));
						goto b_l12;
					}
				}
				b_l5:
				c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
				if ((int)c.V0 <= 0) {
					c.V1 = c.V0;
				} else {
					c.V1 = c.V0;
					c.V0 = c.V1 - 0x20;
					mem.WriteU16(c.S2 + 132, unchecked((ushort)c.V0));
					goto b_l6;
				}
				c.V0 = 0x10;
				mem.WriteU16(c.S2 + 132, unchecked((ushort)c.V0));
				c.V0 = 0x5;
				mem.WriteU16(c.S2 + 44, unchecked((ushort)c.V0));
				b_l6:
				c.V0 = (uint)(short)mem.ReadU16(c.S2 + 132);
				c.S1 = mem.ReadU32(c.S2 + 128);
				c.S4 = (uint)(short)mem.ReadU16(c.S2 + 2);
				mem.WriteU32(c.SP + 152, c.V0);
				c.V0 = (int)c.V0 < 225 ? 1U : 0U;
				b_l7:
				if (c.V0 != 0U) {
					c.V0 = 0xE0;
				} else {
					c.V0 = 0xE0;
					mem.WriteU32(c.SP + 152, c.V0);
				}
				// The corners are the center ± half-size on each axis. With x=128 and a half-size
				// of 32, +8/+32 get 96 and +20/+44 get 160.
				c.V0 = mem.ReadU16(c.SP + 152);
				c.V1 = c.S4 - c.V0;
				c.A0 = c.V0 + c.S4;
				mem.WriteU16(c.S1 + 32, unchecked((ushort)c.V1));
				mem.WriteU16(c.S1 + 8, unchecked((ushort)c.V1));
				mem.WriteU16(c.S1 + 44, unchecked((ushort)c.A0));
				mem.WriteU16(c.S1 + 20, unchecked((ushort)c.A0));
				c.S4 = (uint)(short)mem.ReadU16(c.S2 + 6);
				c.V1 = c.S4 - c.V0;
				c.V0 = c.V0 + c.S4;
				mem.WriteU16(c.S1 + 22, unchecked((ushort)c.V1));
				mem.WriteU16(c.S1 + 10, unchecked((ushort)c.V1));
				mem.WriteU16(c.S1 + 46, unchecked((ushort)c.V0));
				mem.WriteU16(c.S1 + 34, unchecked((ushort)c.V0));
				goto b_l12;
				b_l8:
				c.A0 = mem.ReadU32(c.S2 + 100);
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14412);
				c.RA = 0x800A6068;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = mem.ReadU16(c.S2 + 44);
				c.V0 = mem.ReadU16(c.S2 + 6);
				c.V1 = c.V1 + 0x1;
				c.V0 = c.V0 - 0x4;
				mem.WriteU16(c.S2 + 6, unchecked((ushort)c.V0));
				mem.WriteU16(c.S2 + 44, unchecked((ushort)c.V1));
				b_l9:
				c.V1 = mem.ReadU16(c.S2 + 48);
				c.V0 = c.V1 < 17 ? 1U : 0U;
				if (c.V0 != 0U) {
					c.V0 = c.V1 << 1;
				} else {
					c.V0 = c.V1 << 1;
					c.V0 = 0x80040000;
					c.V0 = mem.ReadU32(c.V0 - 13920);
					// When that word is nonzero, +48 becomes 0x17, and at b_l11 it gets the 0x8000
					// bit, giving 0x8017.
					if (c.V0 == 0U) {
						c.V1 = 0x17;
					} else {
						c.V1 = 0x17;
						mem.WriteU16(c.S2 + 48, unchecked((ushort)c.V1));
						mem.WriteU16(c.S2 + 48, unchecked((ushort)c.V1));
						c.V1 = mem.ReadU16(c.S2 + 48);
						c.V0 = 0x3;
						mem.WriteU16(c.S2 + 38, unchecked((ushort)c.V0));
						c.V0 = 0x800A0000;
						c.V0 = c.V0 - 0x1164;
						mem.WriteU32(c.S2 + 40, c.V0);
						c.V0 = 0x10;
						mem.WriteU16(c.S2 + 82, (ushort)0);
						mem.WriteU16(c.S2 + 80, (ushort)0);
						goto b_l11;
					}
					// When that word is zero, +38 becomes 0xB and +48 takes the table entry
					// directly, without the 0x8000 bit.
					c.V0 = 0xB;
					mem.WriteU16(c.S2 + 38, unchecked((ushort)c.V0));
					c.V0 = 0x800A0000;
					c.V0 = c.V0 + 0x148;
					mem.WriteU32(c.S2 + 40, c.V0);
					c.V0 = mem.ReadU16(c.S2 + 48);
					c.V1 = 0x10;
					mem.WriteU16(c.S2 + 82, (ushort)0);
					mem.WriteU16(c.S2 + 80, (ushort)0);
					mem.WriteU8(c.S2 + 109, unchecked((byte)c.V1));
					c.V0 = c.V0 << 1;
					c.At = 0x80080000;
					c.At = c.At + c.V0;
					c.V0 = mem.ReadU16(c.At + 6536);
					mem.WriteU16(c.S2 + 44, (ushort)0);
					mem.WriteU16(c.S2 + 48, unchecked((ushort)c.V0));
					goto b_l12;
				}
				c.At = 0x80080000;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU16(c.At + 6536);
				// The low 12 bits choose the branch. Values below 128 keep +38 = 3; other values
				// have 0x80 subtracted and get +38 = 0xA. For example, 0x0085 becomes 5 and is
				// stored as 0x8005.
				c.V1 = c.V0 & 0xFFF;
				mem.WriteU16(c.S2 + 48, unchecked((ushort)c.V0));
				c.V0 = (int)c.V1 < 128 ? 1U : 0U;
				if (c.V0 == 0U) {
					c.V0 = 0x3;
				} else {
					c.V0 = 0x3;
					mem.WriteU16(c.S2 + 38, unchecked((ushort)c.V0));
					c.V0 = 0x800A0000;
					c.V0 = c.V0 - 0x1164;
					mem.WriteU32(c.S2 + 40, c.V0);
					mem.WriteU16(c.S2 + 82, (ushort)0);
					mem.WriteU16(c.S2 + 80, (ushort)0);
					goto b_l10;
				}
				c.V1 = c.V1 - 0x80;
				c.V0 = 0xA;
				mem.WriteU16(c.S2 + 38, unchecked((ushort)c.V0));
				c.V0 = 0x800A0000;
				c.V0 = c.V0 - 0x750;
				mem.WriteU32(c.S2 + 40, c.V0);
				b_l10:
				mem.WriteU16(c.S2 + 48, unchecked((ushort)c.V1));
				c.V1 = mem.ReadU16(c.S2 + 48);
				c.V0 = 0x10;
				b_l11:
				mem.WriteU8(c.S2 + 109, unchecked((byte)c.V0));
				mem.WriteU16(c.S2 + 44, (ushort)0);
				c.V1 = c.V1 | 0x8000;
				mem.WriteU16(c.S2 + 48, unchecked((ushort)c.V1));
			}
			b_l12:
			c.RA = mem.ReadU32(c.SP + 228);
			c.FP = mem.ReadU32(c.SP + 224);
			c.S7 = mem.ReadU32(c.SP + 220);
			c.S6 = mem.ReadU32(c.SP + 216);
			c.S5 = mem.ReadU32(c.SP + 212);
			c.S4 = mem.ReadU32(c.SP + 208);
			c.S3 = mem.ReadU32(c.SP + 204);
			c.S2 = mem.ReadU32(c.SP + 200);
			c.S1 = mem.ReadU32(c.SP + 196);
			c.S0 = mem.ReadU32(c.SP + 192);
			c.SP = c.SP + 232;
		}
	}
}
