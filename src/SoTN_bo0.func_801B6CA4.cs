/*
 * Runs one frame of an entity whose state block is addressed by A0, choosing the work by the step
 * halfword at +0x2C through a jump table. The first group of cases poses two sets of values by
 * filling four signed 16-bit pairs on the stack, also packed into A0 to A3, and calling
 * func_801B6520, whose nonzero result moves the step or the sub-step at +0x2E on. Those cases all
 * end at L_UpdateJoints, which passes the blocks at +0x88 and +0x80 with the node list at +0x7C to
 * func_801B65C0. The cases from L_801B7D14 on work on a block held in S2: they copy 52-byte nodes
 * from neighbouring blocks 0xBC apart into that block's own list, then fade, move and retire those
 * nodes, and finish by tail-calling one of the func_801B87xx routines. The state these paths share
 * is kept in registers, stack slots and entity fields such as +0x2C, +0x2E, +0x93, +0x94 and
 * +0x9A, so each branch must leave them as the next frame expects.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_bo0 {

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801B6CA4(CpuContext c, IMemory m) {
			// The PSMemory view supplies the typed reads and writes used throughout; m itself is
			// passed unchanged to every callee.
			var memory = (PSMemory)m;
			// Reserves a 0x298-byte frame. S0 and RA are saved at 0x290 and 0x294 and restored
			// before the normal return, SP+0x10..0x2B holds the pose pairs and SP+0x30..0x33 holds
			// the packed position.
			c.SP -= 0x298;
			memory.WriteU32(c.SP + 0x290, c.S0); //S0
			// S0 is the entity base for the whole first half, and every offset below, positive or
			// negative, is relative to it.
			c.S0 = c.A0;
			memory.WriteU32(c.SP + 0x294, c.RA); //RA
			// The halfwords 0x510 and 0x50E bytes before the entity are copied into +0x14 and
			// +0x16 each frame. Bit 0x8000 of the second one later decides whether node field +0xE
			// is rewritten.
			c.V0 = memory.ReadU16(c.S0 - 0x510); //V0 = ReadHalfZeroExtended((s0 - 0x510));
			c.V1 = memory.ReadU16(c.S0 - 0x50E); //V1 = ReadHalfZeroExtended((s0 - 0x50E));
			// A nonzero byte at -0x489 skips the +0x9A rebuild, leaving last frame's selector and
			// the step untouched. The same byte drives the sub-steps of L_801B74A4 and the node
			// overrides at the end.
			c.A0 = memory.ReadU8(c.S0 - 0x489); //A0 = ReadByteZeroExtended((s0 - 0x489));
			memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
			if(c.A0 != 0) {
				memory.WriteU16(c.S0 + 0x16, (ushort)c.V1);
			} else {
				memory.WriteU16(c.S0 + 0x16, (ushort)c.V1);
				// Rebuilds the selector byte at +0x9A from nothing: 2 when bit 0x100 of the word
				// at +0xF0 is set, plus 1 when the same bit of the word at +0x1AC is set, giving 0
				// to 3. For example, +0xF0 set and +0x1AC clear gives 2.
				c.V0 = memory.ReadU32(c.S0 + 0xF0); //V0 = ReadWordZeroExtended((s0 + 0xF0));
				c.V0 &= 0x100;
				if(c.V0 == 0) {
					memory.WriteU8(c.S0 + 0x9A, 0);
				} else {
					memory.WriteU8(c.S0 + 0x9A, 0);
					c.V0 = 2;
					memory.WriteU8(c.S0 + 0x9A, (byte)c.V0);
				}
				c.V0 = memory.ReadU32(c.S0 + 0x1AC); //V0 = ReadWordZeroExtended((s0 + 0x1AC));
				c.V0 &= 0x100;
				if(c.V0 != 0) {
					c.V0 = memory.ReadU8(c.S0 + 0x9A); //V0 = ReadByteZeroExtended((s0 + 0x9A));
					c.V0 |= 1;
					memory.WriteU8(c.S0 + 0x9A, (byte)c.V0);
				}
				// Any nonzero selector forces the step to 9 unless it is already 10. Steps 9 and
				// 10 are therefore the only ones that survive a set selector, and a zero selector
				// leaves the step alone.
				c.V0 = memory.ReadU8(c.S0 + 0x9A); //V0 = ReadByteZeroExtended((s0 + 0x9A));
				if(c.V0 == 0) {
					c.V0 = 10;
				} else {
					c.V0 = 10;
					c.V1 = memory.ReadU16(c.S0 + 0x2C); //V1 = ReadHalfZeroExtended((s0 + 0x2C));
					if(c.V1 == c.V0) {
						c.V0 = 9;
					} else {
						c.V0 = 9;
						memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
					}
				}
			}
			// Bit 0x100 of the flag word at +0x34 clears the halfword at +0x3C before the step
			// runs.
			c.V0 = memory.ReadU32(c.S0 + 0x34); //V0 = ReadWordZeroExtended((s0 + 0x34));
			c.V0 &= 0x100;
			if(c.V0 != 0) {
				memory.WriteU16(c.S0 + 0x3C, (ushort)0);
			}
			// Only steps 0 to 15 use the table. A step of 16 or more skips every case and goes
			// straight to L_UpdateJoints.
			c.V1 = memory.ReadU16(c.S0 + 0x2C); //V1 = ReadHalfZeroExtended((s0 + 0x2C));
			c.V0 = c.V1 < 0x10 ? 1U : 0;
			if(c.V0 == 0) {
				c.V0 = c.V1 << 2;
			} else {
				c.V0 = c.V1 << 2;
				// The entry is read at 0x801B0000 - 0x6A14 + step*4, so step 2 reads the word at
				// 0x801A95F4. That word is matched against the label addresses; any other value is
				// run through Dispatcher.Call, and this method returns straight after that call.
				c.At = 0x801B0000;
				c.At = c.At + c.V0;
				c.V0 = memory.ReadU32(c.At - 0x6A14);
				uint CaseValue = c.V0;
				switch(CaseValue) {
					default: { Dispatcher.Call(c, m, c.V0); return; }
					case 0x801B6D74: goto L_801B6D74;
					case 0x801B6E5C: goto L_801B6E5C;
					case 0x801B6E78: goto L_801B6E78;
					case 0x801B6F58: goto L_801B6F58;
					case 0x801B6FA8: goto L_801B6FA8;
					case 0x801B7094: goto L_801B7094;
					case 0x801B70C0: goto L_801B70C0;
					case 0x801B711C: goto L_801B711C;
					case 0x801B71C0: goto L_801B71C0;
					case 0x801B722C: goto L_801B722C;
					case 0x801B729C: goto L_801B729C;
					case 0x801B72DC: goto L_801B72DC;
					case 0x801B7310: goto L_801B7310;
					case 0x801B7354: goto L_801B7354;
					case 0x801B7438: goto L_801B7438;
					case 0x801B74A4: goto L_801B74A4;
					case 0x801B7D14: goto L_801B7D14;
					case 0x801B7E7C: goto L_801B7E7C;
					case 0x801B80A8: goto L_801B80A8;
					case 0x801B8218: goto L_801B8218;
					case 0x801B82E0: goto L_801B82E0;
					case 0x801B83DC: goto L_801B83DC;
					case 0x801B8658: goto L_801B8658;
					case 0x801B86C4: goto L_801B86C4;
				}
			// Setup case. It initializes with A0 = 0x80180708, writes fixed bytes and halfwords,
			// then calls the function whose pointer is stored at 0x8003C7B8 with A0 = 4 and A1 = 6
			// to get an index.
			L_801B6D74:
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 0x708;
				// Each RA store mirrors the return address a callee would see. The C# call itself
				// always returns to the next line.
				c.RA = 0x801B6D84;
				BO0_InitializeEntity(c, m);
				c.A0 = 4;
				c.V0 = 0xC;
				memory.WriteU8(c.S0 + 0x46, (byte)c.V0);
				c.V0 = 8;
				memory.WriteU8(c.S0 + 0x47, (byte)c.V0);
				c.V0 = 8;
				memory.WriteU16(c.S0 + 0x10, (ushort)0);
				memory.WriteU16(c.S0 + 0x12, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0x56, (ushort)0);
				c.V0 = 0x80040000;
				c.V0 = memory.ReadU32(c.V0 - 0x3848);
				c.A1 = 6;
				c.RA = 0x801B6DBC;
				Dispatcher.Call(c, m, c.V0);
				// The result is sign-extended from 16 bits. A value of -1 resets the step to 0 and
				// ends at L_UpdateJoints with +0x64 and +0x7C untouched.
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if(c.A0 != c.V0) {
					c.V0 = c.A0 << 1;
				} else {
					c.V0 = c.A0 << 1;
					memory.WriteU16(c.S0 + 0x2C, (ushort)0);
					goto L_UpdateJoints;
				}
				// This multiplies the index by 52: 2i+i = 3i, shifted gives 12i, plus i gives 13i,
				// shifted gives 52i. The node base is 0x80086FEC + 52i, so index 3 gives
				// 0x80087088. 52 bytes is also the size copied per node in L_801B7D14.
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = c.V1 + 0x6FEC;
				c.A2 = c.V0 + c.V1;
				c.V0 = memory.ReadU32(c.S0 + 0x34); //V0 = ReadWordZeroExtended((s0 + 0x34));
				c.V1 = 0x800000;
				// The index goes to +0x64 and the first node address to +0x7C, and bit 0x800000 is
				// set in +0x34. Both arms store the flag word.
				memory.WriteU32(c.S0 + 0x64, c.A0);
				memory.WriteU32(c.S0 + 0x7C, c.A2);
				c.V0 |= c.V1;
				if(c.A2 == 0) {
					memory.WriteU32(c.S0 + 0x34, c.V0);
				} else {
					memory.WriteU32(c.S0 + 0x34, c.V0);
					c.V0 = 8;
					// Walks the list through the link word at each node's offset 0 until a zero
					// link, writing 8 to each node's +0x32. Interrupts.Poll runs on every pass of
					// every loop in this method.
					do {
						Interrupts.Poll(c, m);
						memory.WriteU16(c.A2 + 0x32, (ushort)c.V0);
						c.A2 = memory.ReadU32(c.A2); //A2 = ReadWordZeroExtended((A2 + 0x0));
					} while(c.A2 != 0);
				}
				// Start values for the blocks at +0x80 and +0x88, whose addresses are later passed
				// to func_801B65C0. As signed halfwords they are +0x88 = 0x180, +0x8C = -0x180,
				// +0x80 = 0x100 and +0x84 = -0x80.
				c.V0 = 0x180;
				memory.WriteU16(c.S0 + 0x88, (ushort)c.V0);
				c.V0 = 0xFFFFFE80;
				memory.WriteU16(c.S0 + 0x8C, (ushort)c.V0);
				c.V0 = 0x100;
				memory.WriteU16(c.S0 + 0x80, (ushort)c.V0);
				c.V0 = 0xFFFFFF80;
				memory.WriteU16(c.S0 + 0x84, (ushort)c.V0);
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x21;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				memory.WriteU8(c.S0 + 0x94, 0);
			// Reached both from the table and by fall-through from setup. It clears the sub-step
			// at +0x2E and copies the halfword at offset 0x89E of the structure pointed to by the
			// word at 0x8003C808 into +0x1B8.
			L_801B6E5C:
				memory.WriteU16(c.S0 + 0x2E, (ushort)0);
				c.V0 = 0x80040000;
				c.V0 = memory.ReadU32(c.V0 - 0x37F8);
				c.V0 = memory.ReadU16(c.V0 + 0x89E);
				memory.WriteU16(c.S0 + 0x1B8, (ushort)c.V0);
				goto L_UpdateJoints;
			// Alternates between two poses using the sub-step at +0x2E. Sub-step 0 runs the first
			// pose and moves to 1 on a nonzero func_801B6520 result; sub-step 1 runs L_SwingBack
			// and returns to 0 the same way; any other value only runs the joint update.
			L_801B6E78:
				c.V1 = memory.ReadU16(c.S0 + 0x2E); //V1 = ReadHalfZeroExtended((s0 + 0x2E));
				if(c.V1 == 0) {
					memory.WriteU8(c.S0 + 0x94, 0);
				} else {
					memory.WriteU8(c.S0 + 0x94, 0);
					c.V0 = 1;
					if(c.V1 == c.V0) {
						c.V0 = 0x80;
						goto L_SwingBack;
					}
					c.V0 = 0x80;
					goto L_UpdateJoints;
				}
				// Each register argument packs one stack pair as (high << 16) | low. A0 mirrors
				// SP+0x20/0x22, A1 mirrors SP+0x28/0x2A, A2 mirrors SP+0x10/0x12 and A3 mirrors
				// SP+0x18/0x1A, so both copies must change together.
				c.A3 = 0x100000;
				c.A0 = c.A3 | 0x100;
				c.A1 = c.A3 | 0xFD00;
				c.A2 = c.A3 | 0xFFC0;
				c.A3 = c.A3 | 0xFE00;
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x21;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0xFFFFFFC0;
				c.V1 = 0x10;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFE00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0x100;
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFD00;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.RA = 0x801B6EF8;
				func_801B6520(c, m);
				if(c.V0 == 0) {
					c.V0 = 1;
					goto L_UpdateJoints;
				}
				c.V0 = 1;
				memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
				goto L_UpdateJoints;
			// Second pose of the pair. V0 arrives as 0x80 and becomes the low value of the SP+0x10
			// pair, matching A2 = 0x100080.
			L_SwingBack:
				c.A0 = 0x100000;
				c.A1 = c.A0 | 0xFD80;
				c.A2 = c.A0 | 0x80;
				c.A3 = c.A0 | 0xFD00;
				c.V1 = 0x10;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFD00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0xFFFFFD80;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x20, (ushort)0);
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.RA = 0x801B6F48;
				func_801B6520(c, m);
				if(c.V0 == 0) goto L_UpdateJoints;
				memory.WriteU16(c.S0 + 0x2E, (ushort)0);
				goto L_UpdateJoints;
			// Clears +0x94, fills the SP+0x10, SP+0x18 and SP+0x20 low values here, and leaves the
			// rest to L_PoseCommit with V1 = 0x10 and V0 = 0xFD80, matching A1 = 0x10FD80.
			L_801B6F58:
				c.A3 = 0x100000;
				c.A0 = c.A3 | 0x100;
				c.A1 = c.A3 | 0xFD80;
				c.A2 = c.A3 | 0x100;
				c.A3 = c.A3 | 0xFD00;
				c.V0 = 0x1F;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x20;
				c.T0 = 0x100;
				c.V1 = 0x10;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0xFFFFFD00;
				memory.WriteU8(c.S0 + 0x94, 0);
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0xFFFFFD80;
				memory.WriteU16(c.SP + 0x10, (ushort)c.T0);
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x20, (ushort)c.T0);
				goto L_PoseCommit;
			// Runs a pose, then tests the signed value at +0x88. Below 0x80 clears the byte at
			// -0x49B; below -0x80 it is cleared and then set to 3. A0 carries the pose result
			// across these checks.
			L_801B6FA8:
				c.A3 = 0x600000;
				c.A0 = c.A3 | 0x200;
				c.A1 = c.A3 | 0xFD00;
				c.A2 = c.A3 | 0xFDC0;
				c.A3 = c.A3 | 0xFDC0;
				c.V0 = 0x1F;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x20;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0xFFFFFDC0;
				c.V1 = 0x60;
				memory.WriteU8(c.S0 + 0x94, 0);
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0x200;
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFD00;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.RA = 0x801B7004;
				func_801B6520(c, m);
				c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x88); //V1 = ReadHalfSignExtended((s0 + 0x88));
				c.V1 = (int)c.V1 < 0x80 ? 1U : 0;
				if(c.V1 == 0) {
					c.A0 = c.V0;
				} else {
					c.A0 = c.V0;
					memory.WriteU8(c.S0 - 0x49B, 0);
				}
				c.V0 = (uint)(short)memory.ReadU16(c.S0 + 0x88); //V0 = ReadHalfSignExtended((s0 + 0x88));
				c.V0 = (int)c.V0 < -0x80 ? 1U : 0;
				if(c.V0 == 0) {
					c.V0 = 3;
				} else {
					c.V0 = 3;
					memory.WriteU8(c.S0 - 0x49B, (byte)c.V0);
				}
				// +0x1B8 takes the halfword at offset 0x8EE of the structure at 0x8003C808 whether
				// or not the pose is done.
				c.V0 = 0x80040000;
				c.V0 = memory.ReadU32(c.V0 - 0x37F8);
				c.V0 = memory.ReadU16(c.V0 + 0x8EE);
				if(c.A0 == 0) {
					memory.WriteU16(c.S0 + 0x1B8, (ushort)c.V0);
					goto L_UpdateJoints;
				}
				memory.WriteU16(c.S0 + 0x1B8, (ushort)c.V0);
				// Once posed, the signed byte at +0x93 rises by 0x10 per frame while below 0x60.
				// From 0x50 it reaches 0x60 in one frame, and the next frame sets step 5, reloads
				// +0x1B8 from offset 0x89E and calls func_801C55AC with A0 = 0x7C8.
				c.V0 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x93); //V0 = ReadByteSignExtended((s0 + 0x93));
				c.V1 = c.V0;
				c.V0 = (int)c.V0 < 0x60 ? 1U : 0;
				if(c.V0 == 0) {
					c.V0 = c.V1 + 0x10;
				} else {
					c.V0 = c.V1 + 0x10;
					memory.WriteU8(c.S0 + 0x93, (byte)c.V0);
					goto L_UpdateJoints;
				}
				c.V0 = 0x80040000;
				c.V0 = memory.ReadU32(c.V0 - 0x37F8);
				c.A0 = 0x7C8;
				c.V1 = memory.ReadU16(c.V0 + 0x89E);
				c.V0 = 5;
				memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0x1B8, (ushort)c.V1);
				c.RA = 0x801B708C;
				func_801C55AC(c, m);
				goto L_UpdateJoints;
			// Lowers +0x93 by 0xC per frame while it is positive; at zero or below it is cleared
			// and the step returns to 1. From 0x60, eight frames reach 0 and the ninth changes the
			// step. A value that is not a multiple of 12 drops below zero and ends the same way.
			L_801B7094:
				c.V0 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x93); //V0 = ReadByteSignExtended((s0 + 0x93));
				memory.WriteU8(c.S0 + 0x94, 0);
				if((int)c.V0 <= 0) {
					c.V1 = c.V0;
				} else {
					c.V1 = c.V0;
					c.V0 = c.V1 - 0xC;
					memory.WriteU8(c.S0 + 0x93, (byte)c.V0);
					goto L_UpdateJoints;
				}
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x93, (byte)0);
				memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
				goto L_UpdateJoints;
			// Sets +0x94 to 1 and writes 0xFE00, not zero, as the SP+0x20 low value. It then
			// finishes through L_PoseCommit with V1 = 0x20 and V0 = 0xFC00.
			L_801B70C0:
				c.A1 = 0x200000;
				c.A0 = c.A1 | 0xFE00;
				c.A1 = c.A1 | 0xFC00;
				c.A3 = 0x180000;
				c.A2 = c.A3 | 0x280;
				c.A3 = c.A3 | 0xFE00;
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1F;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x20;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0x280;
				c.V1 = 0x18;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFE00;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				c.V1 = 0x20;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFC00;
				goto L_PoseCommit;
			// Raises +0x93 by 8 per frame while below 0x40, runs the pose and reloads +0x1B8 from
			// offset 0x916. It reaches L_CheckPoseDone with V0 still holding the pose result,
			// because only V1 is used in between.
			L_801B711C:
				c.V1 = (uint)(sbyte)memory.ReadU8(c.S0 + 0x93); //V1 = ReadByteSignExtended((s0 + 0x93));
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x21;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = c.V1;
				c.V1 = (int)c.V1 < 0x40 ? 1U : 0;
				if(c.V1 == 0) {
					c.A1 = 0x400000;
				} else {
					c.A1 = 0x400000;
					c.V0 = c.V0 + 8;
					memory.WriteU8(c.S0 + 0x93, (byte)c.V0);
				}
				c.A0 = c.A1 | 0x180;
				c.A1 = c.A1 | 0xFE00;
				c.A2 = 0x600000;
				c.A2 = c.A2 | 0xFB00;
				c.A3 = 0x780000;
				c.A3 = c.A3 | 0xF880;
				c.V0 = 0xFFFFFB00;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0x60;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V0);
				c.V0 = 0xFFFFF880;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0x78;
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V0);
				c.V0 = 0x180;
				c.V1 = 0x40;
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFE00;
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.RA = 0x801B71A8;
				func_801B6520(c, m);
				c.V1 = 0x80040000;
				c.V1 = memory.ReadU32(c.V1 - 0x37F8);
				c.V1 = memory.ReadU16(c.V1 + 0x916);
				memory.WriteU16(c.S0 + 0x1B8, (ushort)c.V1);
				goto L_CheckPoseDone;
			// Lowers +0x93 by 0xC. Shifting the byte left by 24 puts its sign bit in bit 31, and a
			// set sign bit clamps the byte to 0. For example, 0x08 becomes 0xFC, which is
			// negative, so 0 is stored.
			L_801B71C0:
				c.V0 = memory.ReadU8(c.S0 + 0x93);
				c.V1 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V1);
				c.V0 = c.V0 - 0xC;
				memory.WriteU8(c.S0 + 0x93, (byte)c.V0);
				c.V0 = c.V0 << 24;
				if((int)c.V0 >= 0) {
					c.A0 = 0x400000;
				} else {
					c.A0 = 0x400000;
					memory.WriteU8(c.S0 + 0x93, 0);
				}
				c.A1 = c.A0 | 0xFF80;
				c.A2 = c.A0 | 0x100;
				c.A3 = 0x500000;
				c.A3 = c.A3 | 0xFE00;
				c.V0 = 0x1F;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x21;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0x100;
				c.V1 = 0x40;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFE00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0x50;
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V0);
				c.V0 = 0xFFFFFF80;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				goto L_PoseZeroMid;
			// Same countdown of +0x93 as L_801B71C0, then a pose whose four pairs all use 0x20 as
			// the high value, finished by L_PoseCommit.
			L_801B722C:
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1F;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = memory.ReadU8(c.S0 + 0x93);
				c.V1 = 0x20;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V1);
				c.V0 = c.V0 - 0xC;
				memory.WriteU8(c.S0 + 0x93, (byte)c.V0);
				c.V0 = c.V0 << 24;
				if((int)c.V0 >= 0) {
					c.A3 = 0x200000;
				} else {
					c.A3 = 0x200000;
					memory.WriteU8(c.S0 + 0x93, (byte)0);
				}
				c.A0 = c.A3 | 0x100;
				c.A1 = c.A3 | 0xFD00;
				c.A2 = c.A3 | 0xFF80;
				c.A3 = c.A3 | 0xFE00;
				c.V0 = 0xFFFFFF80;
				c.V1 = 0x20;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFE00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0x100;
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFD00;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				goto L_PoseCommit;
			// Fills the SP+0x10 and SP+0x18 low values and enters the shared tail with V1 = 0x20
			// and V0 = 0xFC80.
			L_801B729C:
				c.A0 = 0x200000;
				c.A1 = c.A0 | 0xFC80;
				c.A2 = c.A0 | 0x80;
				c.A3 = c.A0 | 0xFD80;
				c.V0 = 0x1F;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x20;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0x80;
				c.V1 = 0x20;
				memory.WriteU8(c.S0 + 0x94, 0);
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFD80;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0xFFFFFC80;
				goto L_PoseSharedRows;
			// Enters L_PoseFromUpper with V0 = 0x100 for SP+0x10 and V1 = 0x10 for every high
			// value.
			L_801B72DC:
				c.A0 = 0x100000;
				c.A1 = c.A0 | 0xFE00;
				c.A2 = c.A0 | 0x100;
				c.A3 = c.A0 | 0xFF00;
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x20;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0x100;
				c.V1 = 0x10;
				goto L_PoseFromUpper;
			L_801B7310:
				c.A0 = 0x200000;
				c.A1 = c.A0 | 0xFEC0;
				c.A2 = c.A0 | 0x180;
				c.A3 = c.A0 | 0xFF00;
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1F;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x21;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0x180;
				c.V1 = 0x20;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFF00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0xFFFFFEC0;
				goto L_PoseSharedRows;
			// Picks the pose from the selector at +0x9A. A value of 2 zeroes the SP+0x20 low value
			// and uses high 0x18; a value of 1 does the same for SP+0x10. Otherwise both are 0x200
			// with high 0x10, so a selector of 3 gets the same pose as 0.
			L_801B7354:
				c.V1 = memory.ReadU8(c.S0 + 0x9A);
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x20;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 2;
				if(c.V1 != c.V0) {
					c.V0 = 0x200;
				} else {
					c.V0 = 0x200;
					c.V1 = 0x18;
					c.V0 = 0xFFFFFF00;
					memory.WriteU16(c.SP + 0x20, (ushort)0);
					goto L_SecondJointSet;
				}
				c.V1 = 0x10;
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFF00;
			L_SecondJointSet:
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.V1 = memory.ReadU8(c.S0 + 0x9A);
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 1;
				if(c.V1 != c.V0) {
					c.V0 = 0x200;
				} else {
					c.V0 = 0x200;
					c.V1 = 0x18;
					c.V0 = 0xFFFFFF00;
					memory.WriteU16(c.SP + 0x10, (ushort)0);
					goto L_FirstJointSet;
				}
				c.V1 = 0x10;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFF00;
			L_FirstJointSet:
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				// The register arguments are rebuilt from the stack slots just written, so they
				// always match the chosen pairs.
				c.V0 = memory.ReadU16(c.SP + 0x20);
				c.V1 = memory.ReadU16(c.SP + 0x28);
				c.T0 = memory.ReadU16(c.SP + 0x10);
				c.A0 = memory.ReadU16(c.SP + 0x22);
				c.T1 = memory.ReadU16(c.SP + 0x18);
				c.A1 = memory.ReadU16(c.SP + 0x2A);
				c.A2 = memory.ReadU16(c.SP + 0x12);
				c.A3 = memory.ReadU16(c.SP + 0x1A);
				c.A0 = c.A0 << 16;
				c.A0 = c.V0 | c.A0;
				c.A1 = c.A1 << 16;
				c.A1 = c.V1 | c.A1;
				c.A2 = c.A2 << 16;
				c.A2 = c.T0 | c.A2;
				c.A3 = c.A3 << 16;
				c.A3 = c.T1 | c.A3;
				c.RA = 0x801B7420;
				func_801B6520(c, m);
				// The pose result is not tested here. The step returns to 1 only once the selector
				// at +0x9A is zero.
				c.V0 = memory.ReadU8(c.S0 + 0x9A);
				if(c.V0 != 0) {
					c.V0 = 1;
					goto L_UpdateJoints;
				}
				c.V0 = 1;
				goto L_StoreStep;
			L_801B7438:
				c.A0 = 0x200000;
				c.A1 = c.A0 | 0xFE00;
				c.A2 = c.A0 | 0x80;
				c.A3 = c.A0 | 0xFF00;
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x20;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0x80;
				c.V1 = 0x20;
			// Shared tails write the remaining stack pairs from the V0 and V1 left by whichever
			// case jumped here, so both must be set first. L_PoseFromUpper stores V0 at SP+0x10,
			// fixes SP+0x18 at 0xFF00 and sets V0 = 0xFE00 for SP+0x28.
			L_PoseFromUpper:
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFF00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0xFFFFFE00;
			// Writes V1 as the high value of the SP+0x10 and SP+0x18 pairs.
			L_PoseSharedRows:
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
			// Zeroes the low value of the SP+0x20 pair.
			L_PoseZeroMid:
				memory.WriteU16(c.SP + 0x20, (ushort)0);
			// Writes V1 to SP+0x22 and SP+0x2A and V0 to SP+0x28, then calls func_801B6520.
			L_PoseCommit:
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.RA = 0x801B7494;
				func_801B6520(c, m);
			// A nonzero result sets the step to 1. Zero keeps the step, so the same pose runs
			// again next frame.
			L_CheckPoseDone:
				if(c.V0 == 0) {
					c.V0 = 1;
					goto L_UpdateJoints;
				}
				c.V0 = 1;
			// Stores whatever V0 holds as the new step.
			L_StoreStep:
				memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
				goto L_UpdateJoints;
			// Sub-step machine on +0x2E. Sub-step 0 waits for the byte at -0x489 to equal 2 and
			// then moves to 1; 1 runs a pose and moves to 2 when it completes; 2 runs a second
			// pose; 3 or more does nothing. After a sub-step 1 or 2 pose, that byte equal to 3
			// forces sub-step 3.
			L_801B74A4:
				c.V1 = memory.ReadU16(c.S0 + 0x2E);
				c.V0 = 1;
				if(c.V1 == c.V0) {
					c.V0 = (int)c.V1 < 2 ? 1U : 0;
				} else {
					c.V0 = (int)c.V1 < 2 ? 1U : 0;
					if(c.V0 != 0) {
						if(c.V1 == 0) {
							c.V0 = 2;
							goto L_AdvanceOnFlag;
						}
						c.V0 = 2;
						goto L_UpdateJoints;
					}
					c.V0 = 2;
					if(c.V1 == c.V0) {
						c.A1 = 0xA0000;
						goto L_StartSecondSwing;
					}
					c.A1 = 0xA0000;
					goto L_UpdateJoints;
				L_AdvanceOnFlag:
					c.V1 = memory.ReadU8(c.S0 - 0x489);
					if(c.V1 != c.V0) goto L_UpdateJoints;
					c.V0 = memory.ReadU16(c.S0 + 0x2E);
					c.V0 = c.V0 + 1;
					goto L_StoreSubStep;
				}
				c.A3 = 0x100000;
				c.A0 = c.A3 | 0xFF00;
				c.A1 = c.A3 | 0xFC00;
				c.A2 = c.A3 | 0xFE00;
				c.A3 = c.A3 | 0xFD00;
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x21;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0xFFFFFE00;
				c.V1 = 0x10;
				memory.WriteU16(c.SP + 0x10, (ushort)c.V0);
				c.V0 = 0xFFFFFD00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0xFFFFFF00;
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFC00;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.RA = 0x801B7560;
				func_801B6520(c, m);
				// The sub-step rises only on a nonzero pose result, but the -0x489 check runs
				// either way.
				if(c.V0 == 0) goto L_CheckStepFlag;
				c.V0 = memory.ReadU16(c.S0 + 0x2E);
				c.V0 = c.V0 + 1;
				memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
				goto L_CheckStepFlag;
			// A1 arrives as 0xA0000, so A0 = 0xA0100 and A1 = 0xAFE00 match SP+0x20 = 0x100 and
			// SP+0x28 = 0xFE00 with high 0xA. A2 = 0x60000 matches the first pair of 0 with high
			// 6.
			L_StartSecondSwing:
				c.A0 = c.A1 | 0x100;
				c.A1 = c.A1 | 0xFE00;
				c.A2 = 0x60000;
				c.A3 = c.A2 | 0xFF00;
				c.V0 = 1;
				memory.WriteU8(c.S0 + 0x94, (byte)c.V0);
				c.V0 = 0x1D;
				memory.WriteU8(c.S0 + 0x91, (byte)c.V0);
				c.V0 = 0x21;
				c.V1 = 6;
				memory.WriteU8(c.S0 + 0x90, (byte)c.V0);
				c.V0 = 0xFFFFFF00;
				memory.WriteU16(c.SP + 0x18, (ushort)c.V0);
				c.V0 = 0x100;
				memory.WriteU16(c.SP + 0x12, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x1A, (ushort)c.V1);
				c.V1 = 0xA;
				memory.WriteU16(c.SP + 0x20, (ushort)c.V0);
				c.V0 = 0xFFFFFE00;
				memory.WriteU16(c.SP + 0x10, (ushort)0);
				memory.WriteU16(c.SP + 0x22, (ushort)c.V1);
				memory.WriteU16(c.SP + 0x28, (ushort)c.V0);
				memory.WriteU16(c.SP + 0x2A, (ushort)c.V1);
				c.RA = 0x801B75DC;
				func_801B6520(c, m);
			L_CheckStepFlag:
				c.V1 = memory.ReadU8(c.S0 - 0x489);
				c.V0 = 3;
				if(c.V1 != c.V0) {
					c.V0 = 3;
					goto L_UpdateJoints;
				}
				c.V0 = 3;
			L_StoreSubStep:
				memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			}
		// Shared frame end. It packs halfword +2 (low) and +6 (high) into A0 through SP+0x30/0x32
		// and calls func_801B65C0 twice. The first call gets A1 = S0+0x88, A2 = the node at +0x7C
		// and A3 = 1; the second gets A1 = S0+0x80, A2 = the node returned by the first call and
		// A3 = 0.
		L_UpdateJoints:
			c.A2 = memory.ReadU32(c.S0 + 0x7C);
			c.V0 = memory.ReadU16(c.S0 + 2);
			c.A1 = c.S0 + 0x88;
			memory.WriteU16(c.SP + 0x30, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S0 + 6);
			c.A3 = 1;
			memory.WriteU16(c.SP + 0x32, (ushort)c.V0);
			c.A0 = memory.ReadU16(c.SP + 0x32);
			c.V0 = memory.ReadU16(c.SP + 0x30);
			c.A0 = c.A0 << 16;
			c.A0 = c.V0 | c.A0;
			c.RA = 0x801B7620;
			func_801B65C0(c, m);
			c.A1 = c.S0 + 0x80;
			c.V1 = memory.ReadU16(c.S0 + 2);
			c.A2 = c.V0;
			memory.WriteU16(c.SP + 0x30, (ushort)c.V1);
			c.V0 = memory.ReadU16(c.S0 + 6);
			c.A3 = 0;
			memory.WriteU16(c.SP + 0x32, (ushort)c.V0);
			c.A0 = memory.ReadU16(c.SP + 0x32);
			c.V1 = memory.ReadU16(c.SP + 0x30);
			c.A0 = c.A0 << 16;
			c.A0 = c.V1 | c.A0;
			c.RA = 0x801B7650;
			func_801B65C0(c, m);
			// When bit 0x8000 of +0x16 is set, every node from +0x7C gets the low 12 bits of +0x16
			// in its +0xE. For example, 0x8123 writes 0x123.
			c.V0 = memory.ReadU16(c.S0 + 0x16);
			c.V0 &= 0x8000;
			if(c.V0 != 0) {
				c.A2 = memory.ReadU32(c.S0 + 0x7C);
				if(c.A2 != 0) {
					do {
						Interrupts.Poll(c, m);
						c.V0 = memory.ReadU16(c.S0 + 0x16);
						c.V0 &= 0xFFF;
						memory.WriteU16(c.A2 + 0xE, (ushort)c.V0);
						c.A2 = memory.ReadU32(c.A2);
					} while(c.A2 != 0);
				}
			}
			// A nonzero byte at -0x489 then sets +0x1A = 0x15 and +0xE = 0x219 on every node,
			// replacing any +0xE written just above.
			c.V0 = memory.ReadU8(c.S0 - 0x489);
			if(c.V0 != 0) {
				c.A2 = memory.ReadU32(c.S0 + 0x7C);
				if(c.A2 == 0) {
					c.V1 = 0x15;
				} else {
					c.V1 = 0x15;
					c.V0 = 0x219;
					do {
						Interrupts.Poll(c, m);
						memory.WriteU16(c.A2 + 0x1A, (ushort)c.V1);
						memory.WriteU16(c.A2 + 0xE, (ushort)c.V0);
						c.A2 = memory.ReadU32(c.A2);
					} while(c.A2 != 0);
				}
			}
			// Restores S0, RA and SP saved in the prologue. The cases from L_801B7D14 on leave
			// through their own tail calls instead.
			c.RA = memory.ReadU32(c.SP + 0x294);
			c.S0 = memory.ReadU32(c.SP + 0x290);
			c.SP += 0x298;
			return;
		// From here the entity base is S2. This case initializes with A0 = 0x80180708, stores the
		// halfword at 0x801CE56C plus 8 into +0x24, sets bit 0x8000000 in +0x34 and clears +0x56.
		// It then gets an index from the function pointed to by 0x8003C7E0, with A0 = 4 and A1 =
		// 0x108.
		L_801B7D14:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x708;
			c.RA = 0x801B7D24;
			BO0_InitializeEntity(c, m);
			c.V0 = 0x801D0000;
			c.V0 = memory.ReadU16(c.V0 - 0x1A94);
			c.A0 = 4;
			c.V0 = c.V0 + 8;
			memory.WriteU16(c.S2 + 0x24, (ushort)c.V0);
			c.V0 = memory.ReadU32(c.S2 + 0x34);
			c.V1 = 0x8000000;
			memory.WriteU16(c.S2 + 0x56, (ushort)0);
			c.V0 |= c.V1;
			memory.WriteU32(c.S2 + 0x34, c.V0);
			c.V0 = 0x80040000;
			c.V0 = memory.ReadU32(c.V0 - 0x3820);
			c.A1 = 0x108;
			c.RA = 0x801B7D60;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			// A result of -1 hands the frame to func_801B8768 with nothing written to +0x64 or
			// +0x7C.
			if(c.A0 == c.V0) {
				c.V0 = c.A0 << 1;
				func_801B8768(c, m);
				return;
			}
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 0x6FEC;
			c.A3 = c.V0 + c.V1;
			// Ten source blocks are visited at a 0xBC stride starting at S2-0x758. The tenth sits
			// at S2-0xBC, so the ten end where S2 begins (10 × 0xBC = 0x758). Each block's list at
			// +0x7C is copied in order into the nodes A3 walks through.
			c.S1 = c.S2 - 0x758;
			c.T3 = 0;
			c.T5 = 0x20B;
			c.T4 = 0x80;
			c.V0 = memory.ReadU32(c.S2 + 0x34);
			c.V1 = 0x800000;
			memory.WriteU32(c.S2 + 0x64, c.A0);
			memory.WriteU32(c.S2 + 0x7C, c.A3);
			c.V0 |= c.V1;
			memory.WriteU32(c.S2 + 0x34, c.V0);
			while(true) {
				Interrupts.Poll(c, m);
				c.S0 = memory.ReadU32(c.S1 + 0x7C);
				if(c.S0 != 0) {
					do {
						Interrupts.Poll(c, m);
						// Each node copy is 52 bytes: three 16-byte blocks stop when the source
						// reaches the node start plus 0x30, then one more word follows. The
						// destination's link word is saved in T2 and written back, so the
						// destination list keeps its order.
						c.T2 = memory.ReadU32(c.A3);
						c.T0 = c.A3;
						c.A2 = c.S0;
						c.T1 = c.S0 + 0x30;
						while(true) {
							Interrupts.Poll(c, m);
							c.V0 = memory.ReadU32(c.A2);
							c.V1 = memory.ReadU32(c.A2 + 4);
							c.A0 = memory.ReadU32(c.A2 + 8);
							c.A1 = memory.ReadU32(c.A2 + 0xC);
							memory.WriteU32(c.T0, c.V0);
							memory.WriteU32(c.T0 + 4, c.V1);
							memory.WriteU32(c.T0 + 8, c.A0);
							memory.WriteU32(c.T0 + 0xC, c.A1);
							c.A2 = c.A2 + 0x10;
							if(c.A2 == c.T1) break;
							c.T0 = c.T0 + 0x10;
						}
						c.T0 = c.T0 + 0x10;
						c.V0 = memory.ReadU32(c.A2);
						memory.WriteU32(c.T0, c.V0);
						// After the copy, +0xE becomes 0x20B, the bytes at +4, +0x10, +0x1C and
						// +0x28 become 0x80, and the copied +0x26 is raised by 8.
						c.V0 = memory.ReadU16(c.A3 + 0x26);
						memory.WriteU32(c.A3, c.T2);
						memory.WriteU16(c.A3 + 0xE, (ushort)c.T5);
						memory.WriteU8(c.A3 + 0x28, (byte)c.T4);
						memory.WriteU8(c.A3 + 0x1C, (byte)c.T4);
						memory.WriteU8(c.A3 + 0x10, (byte)c.T4);
						memory.WriteU8(c.A3 + 4, (byte)c.T4);
						c.V0 = c.V0 + 8;
						memory.WriteU16(c.A3 + 0x26, (ushort)c.V0);
						c.S0 = memory.ReadU32(c.S0);
						c.A3 = memory.ReadU32(c.A3);
					} while(c.S0 != 0);
				}
				c.T3 = c.T3 + 1;
				c.V0 = (int)c.T3 < 10 ? 1U : 0;
				if(c.V0 == 0) break;
				c.S1 = c.S1 + 0xBC;
			}
			c.S1 = c.S1 + 0xBC;
			// Unfilled destination nodes start at A3. That address, zero if every node was used,
			// goes to +0x9C, and each of those nodes gets +0x32 = 8.
			if(c.A3 == 0) {
				memory.WriteU32(c.S2 + 0x9C, c.A3);
				func_801B8770(c, m);
				return;
			}
			memory.WriteU32(c.S2 + 0x9C, c.A3);
			c.V0 = 8;
			memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
			while(true) {
				Interrupts.Poll(c, m);
				c.A3 = memory.ReadU32(c.A3);
				if(c.A3 == 0) {
					func_801B8770(c, m);
					return;
				}
				memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
			}
		// Visits the copied nodes from +0x7C up to, but not including, the node at +0x9C. S1
		// counts the nodes whose +0x32 lacks bit 8.
		L_801B7E7C:
			c.S0 = memory.ReadU32(c.S2 + 0x7C);
			c.V0 = memory.ReadU32(c.S2 + 0x9C);
			if(c.S0 == c.V0) {
				c.S1 = 0;
			} else {
				c.S1 = 0;
				do {
					Interrupts.Poll(c, m);
					c.V0 = memory.ReadU16(c.S0 + 0x32);
					c.V0 &= 8;
					if(c.V0 == 0) {
						c.S1 = c.S1 + 1;
						c.RA = 0x801B7EAC;
						Random_bo0(c, m);
						c.V0 &= 0xF;
						// There is a 1 in 16 chance, when the low four random bits are zero, to
						// claim a node through func_801B7C44 with the +0x9C list and A1 = 4. On
						// success this node's bytes become 0xB0, 0x98, 0xA0 and 0x88,
						// BO0_UnkRecursivePrimFunc2 runs with A2 = the claimed node, and +0x32 = 8
						// drops it from later counts.
						if(c.V0 == 0) {
							c.A0 = memory.ReadU32(c.S2 + 0x9C);
							c.A1 = 4;
							c.RA = 0x801B7EC4;
							func_801B7C44(c, m);
							c.A3 = c.V0;
							if(c.A3 == 0) {
								c.A0 = c.S0;
							} else {
								c.A0 = c.S0;
								c.A1 = 1;
								c.A2 = c.A3;
								c.A3 = 0x1F800000;
								c.V0 = 0xB0;
								memory.WriteU8(c.S0 + 4, (byte)c.V0);
								c.V0 = 0x98;
								memory.WriteU8(c.S0 + 0x10, (byte)c.V0);
								c.V0 = 0xA0;
								memory.WriteU8(c.S0 + 0x1C, (byte)c.V0);
								c.V0 = 0x88;
								memory.WriteU8(c.S0 + 0x28, (byte)c.V0);
								c.RA = 0x801B7F00;
								BO0_UnkRecursivePrimFunc2(c, m);
								c.V0 = 8;
								memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							}
						}
					}
					c.S0 = memory.ReadU32(c.S0);
					c.V0 = memory.ReadU32(c.S2 + 0x9C);
				} while(c.S0 != c.V0);
			}
			// Second pass, over the nodes from +0x9C. S4 = 8 is the value that retires a node, and
			// S3 = 0xFFF8 acts as -8 in 16-bit sums.
			c.S0 = memory.ReadU32(c.S2 + 0x9C);
			if(c.S0 != 0) {
				c.S4 = 8;
				c.S3 = 0xFFF8;
				do {
					Interrupts.Poll(c, m);
					c.V0 = memory.ReadU16(c.S0 + 0x32);
					c.V0 &= 8;
					if(c.V0 == 0) {
						// A byte at +4 above 0x80 counts down to 0x80. At exactly 0x80 the node
						// tries to claim a node; if none is found, +4 is pushed back up by 2 to 33
						// (random & 0x1F, plus 2), so a random value of 5 turns 0x80 into 0x87.
						c.V0 = memory.ReadU8(c.S0 + 4);
						c.V0 = c.V0 < 0x81 ? 1U : 0;
						if(c.V0 != 0) {
							c.S1 = c.S1 + 1;
						} else {
							c.S1 = c.S1 + 1;
							c.V0 = memory.ReadU8(c.S0 + 4);
							c.V0 = c.V0 - 1;
							memory.WriteU8(c.S0 + 4, (byte)c.V0);
							c.V1 = memory.ReadU8(c.S0 + 4);
							c.V0 = 0x80;
							if(c.V1 != c.V0) goto L_NextPrim;
							c.A0 = memory.ReadU32(c.S2 + 0x9C);
							c.A1 = 4;
							c.RA = 0x801B7F88;
							func_801B7C44(c, m);
							c.A3 = c.V0;
							if(c.A3 == 0) {
								c.A0 = c.S0;
							} else {
								c.A0 = c.S0;
								c.A1 = 1;
								c.A2 = c.A3;
								c.A3 = 0x1F800000;
								c.V0 = 0x20;
								memory.WriteU8(c.S0 + 4, (byte)c.V0);
								c.V0 = 0x14;
								memory.WriteU8(c.S0 + 0x10, (byte)c.V0);
								c.V0 = 0x18;
								memory.WriteU8(c.S0 + 0x1C, (byte)c.V0);
								c.V0 = 0x10;
								memory.WriteU8(c.S0 + 0x28, (byte)c.V0);
								c.RA = 0x801B7FC4;
								BO0_UnkRecursivePrimFunc2(c, m);
								memory.WriteU16(c.S0 + 0x32, (ushort)c.S4);
								memory.WriteU8(c.S0 + 0x2B, 0);
								goto L_NextPrim;
							}
							c.RA = 0x801B7FD8;
							Random_bo0(c, m);
							c.V0 &= 0x1F;
							c.V1 = memory.ReadU8(c.S0 + 4);
							c.V0 = c.V0 + 2;
							c.V1 = c.V1 + c.V0;
							memory.WriteU8(c.S0 + 4, (byte)c.V1);
							goto L_NextPrim;
						}
						// At 0x80 or below, +4 counts down, and zero retires the node. Below 0x10,
						// the halfwords at +0xA, +0x16, +0x22 and +0x2E each change by 8 - b/2 in
						// 16-bit arithmetic. For example, b = 0xC subtracts 6 + 0xFFF8 = 0xFFFE,
						// so each grows by 2.
						c.V0 = memory.ReadU8(c.S0 + 4);
						c.V0 = c.V0 - 1;
						memory.WriteU8(c.S0 + 4, (byte)c.V0);
						c.V0 &= 0xFF;
						if(c.V0 == 0) {
							memory.WriteU8(c.S0 + 0x2B, 0);
							memory.WriteU16(c.S0 + 0x32, (ushort)c.S4);
						} else {
							c.V1 = memory.ReadU8(c.S0 + 4);
							c.V0 = c.V1 < 0x10 ? 1U : 0;
							if(c.V0 == 0) {
								c.V1 = c.V1 >> 1;
							} else {
								c.V1 = c.V1 >> 1;
								c.V1 = c.V1 + c.S3;
								c.A0 = memory.ReadU8(c.S0 + 4);
								c.A1 = memory.ReadU8(c.S0 + 4);
								c.A2 = memory.ReadU8(c.S0 + 4);
								c.V0 = memory.ReadU16(c.S0 + 0xA);
								c.A0 = c.A0 >> 1;
								c.A1 = c.A1 >> 1;
								c.A2 = c.A2 >> 1;
								c.V0 = c.V0 - c.V1;
								memory.WriteU16(c.S0 + 0xA, (ushort)c.V0);
								c.V0 = memory.ReadU16(c.S0 + 0x16);
								c.A0 = c.A0 + c.S3;
								c.V0 = c.V0 - c.A0;
								memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
								c.V0 = memory.ReadU16(c.S0 + 0x22);
								c.A1 = c.A1 + c.S3;
								c.V0 = c.V0 - c.A1;
								memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
								c.V0 = memory.ReadU16(c.S0 + 0x2E);
								c.A2 = c.A2 + c.S3;
								c.V0 = c.V0 - c.A2;
								memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
							}
						}
					}
				L_NextPrim:
					c.S0 = memory.ReadU32(c.S0);
				} while(c.S0 != 0);
			}
			// While any node is counted, the frame ends through func_801B8770. With none left, the
			// byte at S2-0x6BD becomes 2 and func_801B8720 receives V0 = step.
			if(c.S1 != 0) {
				c.V1 = 2;
				func_801B8770(c, m);
				return;
			}
			c.V1 = 2;
			c.V0 = memory.ReadU16(c.S2 + 0x2C);
			memory.WriteU8(c.S2 - 0x6BD, (byte)c.V1);
			func_801B8720(c, m);
			return;
		// Waits for the byte at S2-0x6BD to equal 3. The first node of +0x7C is then kept at +0x80
		// and set up: word +4 (bytes 0, 0, 0, 3) is copied to +0x10 and word +0x1C (three 0xF0
		// bytes) to +0x28. Halfwords +8, +0x14, +0x20 and +0x2C take S2's +2, and +0x32 becomes
		// 0x77.
		L_801B80A8:
			c.V1 = memory.ReadU8(c.S2 - 0x6BD);
			c.V0 = 3;
			if(c.V1 != c.V0) {
				c.T3 = 0;
				func_801B8770(c, m);
				return;
			}
			c.T3 = 0;
			c.A3 = memory.ReadU32(c.S2 + 0x7C);
			c.V0 = 3;
			memory.WriteU32(c.S2 + 0x80, c.A3);
			memory.WriteU8(c.A3 + 7, (byte)c.V0);
			c.A0 = memory.ReadU16(c.S2 + 2);
			c.T5 = 0x219;
			memory.WriteU8(c.A3 + 6, 0);
			memory.WriteU8(c.A3 + 5, 0);
			memory.WriteU8(c.A3 + 4, 0);
			c.V1 = memory.ReadU32(c.A3 + 4);
			c.V0 = 0xF0;
			memory.WriteU8(c.A3 + 0x1C, (byte)c.V0);
			memory.WriteU8(c.A3 + 0x1D, (byte)c.V0);
			memory.WriteU8(c.A3 + 0x1E, (byte)c.V0);
			c.A1 = memory.ReadU32(c.A3 + 0x1C);
			c.V0 = 0xF0;
			memory.WriteU16(c.A3 + 0x2E, (ushort)c.V0);
			memory.WriteU16(c.A3 + 0x22, (ushort)c.V0);
			memory.WriteU32(c.A3 + 0x10, c.V1);
			memory.WriteU32(c.A3 + 0x28, c.A1);
			c.V1 = 0x801D0000;
			c.V1 = memory.ReadU16(c.V1 - 0x1A94);
			c.V0 = 0x77;
			memory.WriteU16(c.A3 + 0x16, (ushort)0);
			memory.WriteU16(c.A3 + 0xA, (ushort)0);
			memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
			memory.WriteU16(c.A3 + 0x2C, (ushort)c.A0);
			memory.WriteU16(c.A3 + 0x20, (ushort)c.A0);
			memory.WriteU16(c.A3 + 0x14, (ushort)c.A0);
			memory.WriteU16(c.A3 + 8, (ushort)c.A0);
			c.V1 = c.V1 + 0x10;
			memory.WriteU16(c.A3 + 0x26, (ushort)c.V1);
			c.A3 = memory.ReadU32(c.A3);
			// Six source lists are chosen by a table of signed halfwords at 0x801812D8. Entry i
			// selects S2 + i×0xBC - 0x6DC, computed as ((3i << 4) - i) << 2 = 188i. That is the
			// +0x7C field of the i-th block used by L_801B7D14, so i = 0 reads S2-0x6DC.
			c.T4 = 0x80180000;
			c.T4 = c.T4 + 0x12D8;
			memory.WriteU32(c.S2 + 0x7C, c.A3);
			while(true) {
				Interrupts.Poll(c, m);
				c.V1 = (uint)(short)memory.ReadU16(c.T4);
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 << 4;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 << 2;
				c.S1 = c.S2 + c.V0;
				c.S0 = memory.ReadU32(c.S1 - 0x6DC);
				if(c.S0 != 0) {
					do {
						Interrupts.Poll(c, m);
						c.T2 = memory.ReadU32(c.A3);
						c.T0 = c.A3;
						c.A2 = c.S0;
						c.T1 = c.S0 + 0x30;
						while(true) {
							Interrupts.Poll(c, m);
							c.V0 = memory.ReadU32(c.A2);
							c.V1 = memory.ReadU32(c.A2 + 4);
							c.A0 = memory.ReadU32(c.A2 + 8);
							c.A1 = memory.ReadU32(c.A2 + 0xC);
							memory.WriteU32(c.T0, c.V0);
							memory.WriteU32(c.T0 + 4, c.V1);
							memory.WriteU32(c.T0 + 8, c.A0);
							memory.WriteU32(c.T0 + 0xC, c.A1);
							c.A2 = c.A2 + 0x10;
							if(c.A2 == c.T1) break;
							c.T0 = c.T0 + 0x10;
						}
						c.T0 = c.T0 + 0x10;
						c.V0 = memory.ReadU32(c.A2);
						memory.WriteU32(c.T0, c.V0);
						// Same 52-byte copy that keeps the destination link, but the only field
						// changed afterwards is +0xE = 0x219.
						memory.WriteU32(c.A3, c.T2);
						memory.WriteU16(c.A3 + 0xE, (ushort)c.T5);
						c.S0 = memory.ReadU32(c.S0);
						c.A3 = memory.ReadU32(c.A3);
					} while(c.S0 != 0);
				}
				c.T3 = c.T3 + 1;
				c.V0 = (int)c.T3 < 6 ? 1U : 0;
				if(c.V0 == 0) break;
				c.T4 = c.T4 + 2;
			}
			c.T4 = c.T4 + 2;
			// Unused nodes again go to +0x9C with +0x32 = 8. +0x84 is set to 0x28 as the counter
			// for L_801B82E0, and func_801B8720 receives V0 = step.
			if(c.A3 == 0) {
				memory.WriteU32(c.S2 + 0x9C, c.A3);
			} else {
				memory.WriteU32(c.S2 + 0x9C, c.A3);
				c.V0 = 8;
				do {
					Interrupts.Poll(c, m);
					memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
					c.A3 = memory.ReadU32(c.A3);
				} while(c.A3 != 0);
			}
			c.V0 = memory.ReadU16(c.S2 + 0x2C);
			c.V1 = 0x28;
			memory.WriteU16(c.S2 + 0x84, (ushort)c.V1);
			func_801B8720(c, m);
			return;
		// Each frame, halfwords +8 and +0x20 of the +0x80 node drop by 6 and +0x14 and +0x2C rise
		// by 6. The case advances only when +8 has any of bits 0xF000 set and +0x2C has any of
		// bits 0xF00 set. If both start at 0x80, frame 22 gives -4 and 0x104.
		L_801B8218:
			c.A3 = memory.ReadU32(c.S2 + 0x80);
			c.A0 = memory.ReadU16(c.A3 + 8);
			c.V0 = 0xF0;
			memory.WriteU16(c.A3 + 0x2E, (ushort)c.V0);
			memory.WriteU16(c.A3 + 0x22, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.A3 + 0x14);
			memory.WriteU16(c.A3 + 0x16, (ushort)0);
			memory.WriteU16(c.A3 + 0xA, (ushort)0);
			c.A0 = c.A0 - 6;
			memory.WriteU16(c.A3 + 8, (ushort)c.A0);
			c.V1 = (uint)(short)memory.ReadU16(c.A3 + 8);
			c.V0 = c.V0 + 6;
			memory.WriteU16(c.A3 + 0x20, (ushort)c.A0);
			memory.WriteU16(c.A3 + 0x14, (ushort)c.V0);
			c.V1 &= 0xF000;
			if(c.V1 == 0) {
				memory.WriteU16(c.A3 + 0x2C, (ushort)c.V0);
				func_801B8770(c, m);
				return;
			}
			memory.WriteU16(c.A3 + 0x2C, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.A3 + 0x2C);
			c.V0 &= 0xF00;
			if(c.V0 == 0) {
				c.V1 = 0x100;
				func_801B8770(c, m);
				return;
			}
			// On advance, the first pair is pinned at 0 and the second at 0x100, and bit 2 of
			// +0x32 is cleared. +0x94 = 1 makes L_801B82E0 act on its first frame. The step rises
			// before the call below, so a zero result still advances.
			c.V1 = 0x100;
			c.A0 = 0x80080000;
			c.A0 = c.A0 - 0x27A8;
			c.A1 = c.A0 + 0x1780;
			c.V0 = memory.ReadU16(c.A3 + 0x32);
			memory.WriteU16(c.A3 + 0x20, (ushort)0);
			memory.WriteU16(c.A3 + 8, (ushort)0);
			memory.WriteU16(c.A3 + 0x2C, (ushort)c.V1);
			memory.WriteU16(c.A3 + 0x14, (ushort)c.V1);
			c.V0 &= 0xFFFD;
			memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S2 + 0x2C);
			c.V1 = 1;
			memory.WriteU16(c.S2 + 0x94, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			memory.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
			c.RA = 0x801B82B4;
			// Calls 0x801BFD64 with A0 = 0x8007D858 and A1 = A0 + 0x1780. A nonzero result goes
			// through 0x801BE7C8 with A0 = 0x3E, A1 = S2 and A2 = the result, receives S2's +0x14
			// and is stored at +0xA4.
			Dispatcher.Call(c, m, 0x801BFD64);
			c.S1 = c.V0;
			if(c.S1 == 0) {
				c.A0 = 0x3E;
				func_801B8770(c, m);
				return;
			}
			c.A0 = 0x3E;
			c.A1 = c.S2;
			c.A2 = c.S1;
			c.RA = 0x801B82CC;
			Dispatcher.Call(c, m, 0x801BE7C8);
			c.V0 = memory.ReadU16(c.S2 + 0x14);
			memory.WriteU16(c.S1 + 0x14, (ushort)c.V0);
			memory.WriteU32(c.S2 + 0xA4, c.S1);
			func_801B8770(c, m);
			return;
		// +0x94 is a frame countdown that acts on its first frame and then every fourth, since it
		// reloads 4. Each time, the function at 0x8003C7DC is called with 0x60D, and the node
		// reached by following +0x84 links from the head of +0x7C is chosen. A count of 0 or less
		// picks the head.
		L_801B82E0:
			c.V0 = memory.ReadU16(c.S2 + 0x94);
			c.V0 = c.V0 - 1;
			memory.WriteU16(c.S2 + 0x94, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if(c.V0 == 0) {
				c.V0 = 0x80040000;
				c.V0 = memory.ReadU32(c.V0 - 0x3824);
				c.A0 = 0x60D;
				c.RA = 0x801B8310;
				Dispatcher.Call(c, m, c.V0);
				c.T3 = 0;
				c.S0 = memory.ReadU32(c.S2 + 0x7C);
				c.V1 = (uint)(short)memory.ReadU16(c.S2 + 0x84);
				c.V0 = 4;
				if((int)c.V1 <= 0) {
					memory.WriteU16(c.S2 + 0x94, (ushort)c.V0);
				} else {
					memory.WriteU16(c.S2 + 0x94, (ushort)c.V0);
					do {
						Interrupts.Poll(c, m);
						c.S0 = memory.ReadU32(c.S0);
						c.T3 = c.T3 + 1;
						c.V0 = (int)c.T3 < (int)c.V1 ? 1U : 0;
					} while(c.V0 != 0);
				}
				// When a node is claimed, the chosen node gets +0x2B = 1 and bytes 0x24, 0x28,
				// 0x2C and 0x21, passes through BO0_UnkRecursivePrimFunc2 and gains bit 8 in
				// +0x32, and +0x84 drops by one. Starting from 0x28, 41 claims reach -1, which
				// calls with 0x636 and advances the step.
				c.A0 = memory.ReadU32(c.S2 + 0x9C);
				c.A1 = 4;
				c.RA = 0x801B8348;
				BO0_FindFirstUnkPrim2(c, m);
				c.A3 = c.V0;
				if(c.A3 == 0) {
					c.A1 = 1;
				} else {
					c.A1 = 1;
					c.A0 = c.S0;
					c.A2 = c.A3;
					c.A3 = 0x1F800000;
					c.V0 = 1;
					memory.WriteU8(c.S0 + 0x2B, (byte)c.V0);
					c.V0 = 0x24;
					memory.WriteU8(c.S0 + 4, (byte)c.V0);
					c.V0 = 0x28;
					memory.WriteU8(c.S0 + 0x10, (byte)c.V0);
					c.V0 = 0x2C;
					memory.WriteU8(c.S0 + 0x1C, (byte)c.V0);
					c.V0 = 0x21;
					memory.WriteU8(c.S0 + 0x28, (byte)c.V0);
					c.RA = 0x801B838C;
					BO0_UnkRecursivePrimFunc2(c, m);
					c.V0 = memory.ReadU16(c.S0 + 0x32);
					c.V0 |= 8;
					memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
					c.V0 = memory.ReadU16(c.S2 + 0x84);
					c.V0 = c.V0 - 1;
					memory.WriteU16(c.S2 + 0x84, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					if((int)c.V0 < 0) {
						c.V0 = 0x80040000;
						c.V0 = memory.ReadU32(c.V0 - 0x3824);
						c.A0 = 0x636;
						c.RA = 0x801B83CC;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = memory.ReadU16(c.S2 + 0x2C);
						c.V0 = c.V0 + 1;
						memory.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
					}
				}
			}
		// Entered from the table or by fall-through from L_801B82E0 every frame. Bit 0 of the word
		// at 0x8003C998 sets +0x32 of the +0x80 node to 0x71 or 8, and +0x88 is bumped for the
		// parity test below.
		L_801B83DC:
			c.V0 = 0x80040000;
			c.V0 = memory.ReadU32(c.V0 - 0x3668);
			c.A3 = memory.ReadU32(c.S2 + 0x80);
			c.V0 &= 1;
			if(c.V0 != 0) {
				c.V0 = 0x71;
			} else {
				c.V0 = 0x71;
				c.V0 = 8;
			}
			memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
			// S1 starts at the signed +0x84 and gains one per counted node, so the exit below
			// needs +0x84 plus the count to be negative. With +0x84 at -1, that means no counted
			// node remains.
			c.S1 = (uint)(short)memory.ReadU16(c.S2 + 0x84);
			c.V0 = memory.ReadU16(c.S2 + 0x88);
			c.S0 = memory.ReadU32(c.S2 + 0x9C);
			c.V0 = c.V0 + 1;
			if(c.S0 == 0) {
				memory.WriteU16(c.S2 + 0x88, (ushort)c.V0);
			} else {
				memory.WriteU16(c.S2 + 0x88, (ushort)c.V0);
				c.S3 = 0xFFF8;
				do {
					Interrupts.Poll(c, m);
					c.V0 = memory.ReadU16(c.S0 + 0x32);
					c.V0 &= 8;
					if(c.V0 == 0) {
						// Each counted node's +4 drops by one through adding 0xFF to a byte, and
						// its new high nibble picks the action. Nibble 0 spreads, 1 moves and may
						// claim, and 2 or 3 moves +8, +0x14, +0x20 and +0x2C by +1 on odd +0x88
						// and by -1 on even. Nibble 4 and up does nothing more.
						c.V0 = memory.ReadU8(c.S0 + 4);
						c.V0 = c.V0 + 0xFF;
						memory.WriteU8(c.S0 + 4, (byte)c.V0);
						c.V0 &= 0xF0;
						c.V1 = c.V0 >> 4;
						c.V0 = 1;
						if(c.V1 == c.V0) {
							c.S1 = c.S1 + 1;
						} else {
							c.S1 = c.S1 + 1;
							c.V0 = (int)c.V1 < 2 ? 1U : 0;
							if(c.V0 != 0) {
								if(c.V1 != 0) goto L_NextParticle;
								goto L_Spread;
							}
							c.V0 = (int)c.V1 < 4 ? 1U : 0;
							if(c.V0 == 0) goto L_NextParticle;
							c.V0 = memory.ReadU16(c.S2 + 0x88);
							c.V0 &= 1;
							if(c.V0 != 0) {
								c.V0 = memory.ReadU16(c.S0 + 8);
								c.V1 = memory.ReadU16(c.S0 + 0x14);
								c.V0 = c.V0 + 1;
								memory.WriteU16(c.S0 + 8, (ushort)c.V0);
								c.V0 = memory.ReadU16(c.S0 + 0x20);
								c.V1 = c.V1 + 1;
								memory.WriteU16(c.S0 + 0x14, (ushort)c.V1);
								c.V1 = memory.ReadU16(c.S0 + 0x2C);
								c.V0 = c.V0 + 1;
								c.V1 = c.V1 + 1;
							} else {
								c.V0 = memory.ReadU16(c.S0 + 8);
								c.V1 = memory.ReadU16(c.S0 + 0x14);
								c.V0 = c.V0 - 1;
								memory.WriteU16(c.S0 + 8, (ushort)c.V0);
								c.V0 = memory.ReadU16(c.S0 + 0x20);
								c.V1 = c.V1 - 1;
								memory.WriteU16(c.S0 + 0x14, (ushort)c.V1);
								c.V1 = memory.ReadU16(c.S0 + 0x2C);
								c.V0 = c.V0 - 1;
								c.V1 = c.V1 - 1;
							}
							memory.WriteU16(c.S0 + 0x20, (ushort)c.V0);
							memory.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
							goto L_NextParticle;
						}
						// In nibble 1, +4 equal to 0x10 tries to claim a node: success sets bytes
						// 0xD, 6, 0xE and 0x14, runs BO0_UnkRecursivePrimFunc2 and retires the
						// node, while failure adds 0 to 15 to +4. In every case +0xA, +0x16, +0x22
						// and +0x2E then drop by one.
						c.V1 = memory.ReadU8(c.S0 + 4);
						c.V0 = 0x10;
						if(c.V1 == c.V0) {
							c.A0 = memory.ReadU32(c.S2 + 0x9C);
							c.A1 = 4;
							c.RA = 0x801B8508;
							BO0_FindFirstUnkPrim2(c, m);
							c.A3 = c.V0;
							if(c.A3 == 0) {
								c.A0 = c.S0;
							} else {
								c.A0 = c.S0;
								c.A1 = 1;
								c.A2 = c.A3;
								c.A3 = 0x1F800000;
								c.V0 = 3;
								memory.WriteU8(c.S0 + 0x2B, (byte)c.V0);
								c.V0 = 0xD;
								memory.WriteU8(c.S0 + 4, (byte)c.V0);
								c.V0 = 6;
								memory.WriteU8(c.S0 + 0x10, (byte)c.V0);
								c.V0 = 0xE;
								memory.WriteU8(c.S0 + 0x1C, (byte)c.V0);
								c.V0 = 0x14;
								memory.WriteU8(c.S0 + 0x28, (byte)c.V0);
								c.RA = 0x801B854C;
								BO0_UnkRecursivePrimFunc2(c, m);
								c.V0 = 8;
								memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
								memory.WriteU8(c.S0 + 0x2B, 0);
								goto L_ShiftUp;
							}
							c.RA = 0x801B8564;
							Random_bo0(c, m);
							c.V1 = memory.ReadU8(c.S0 + 4);
							c.V0 &= 0xF;
							c.V1 = c.V1 + c.V0;
							memory.WriteU8(c.S0 + 4, (byte)c.V1);
						}
					L_ShiftUp:
						c.V0 = memory.ReadU16(c.S0 + 0xA);
						c.V1 = memory.ReadU16(c.S0 + 0x16);
						c.V0 = c.V0 - 1;
						memory.WriteU16(c.S0 + 0xA, (ushort)c.V0);
						c.V0 = memory.ReadU16(c.S0 + 0x22);
						c.V1 = c.V1 - 1;
						memory.WriteU16(c.S0 + 0x16, (ushort)c.V1);
						c.V1 = memory.ReadU16(c.S0 + 0x2E);
						c.V0 = c.V0 - 1;
						c.V1 = c.V1 - 1;
						memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
						memory.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
						goto L_NextParticle;
					// Nibble 0 moves those four halfwords by b/2 - 8, where b is the new +4, so b
					// = 4 moves them by -6. When b reaches 0, the node is retired with +0x32 = 8
					// and +0x2B = 0.
					L_Spread:
						c.V1 = memory.ReadU8(c.S0 + 4);
						c.A0 = memory.ReadU8(c.S0 + 4);
						c.A1 = memory.ReadU8(c.S0 + 4);
						c.A2 = memory.ReadU8(c.S0 + 4);
						c.V0 = memory.ReadU16(c.S0 + 0xA);
						c.V1 = c.V1 >> 1;
						c.A0 = c.A0 >> 1;
						c.A1 = c.A1 >> 1;
						c.A2 = c.A2 >> 1;
						c.V1 = c.V1 + c.S3;
						c.V0 = c.V0 + c.V1;
						c.A0 = c.A0 + c.S3;
						memory.WriteU16(c.S0 + 0xA, (ushort)c.V0);
						c.V0 = memory.ReadU16(c.S0 + 0x16);
						c.A1 = c.A1 + c.S3;
						c.V0 = c.V0 + c.A0;
						memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
						c.V0 = memory.ReadU16(c.S0 + 0x22);
						c.A2 = c.A2 + c.S3;
						c.V0 = c.V0 + c.A1;
						memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
						c.V0 = memory.ReadU16(c.S0 + 0x2E);
						c.V1 = memory.ReadU8(c.S0 + 4);
						c.V0 = c.V0 + c.A2;
						if(c.V1 != 0) {
							memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
						} else {
							memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
							c.V0 = 8;
							memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							memory.WriteU8(c.S0 + 0x2B, 0);
						}
					}
				L_NextParticle:
					c.S0 = memory.ReadU32(c.S0);
				} while(c.S0 != 0);
			}
			// On exit, the byte at S2-0x6BD becomes 2 and the +0x2C halfword of the object stored
			// at +0xA4 is incremented. func_801B8724 then receives V0 = step + 1.
			if((int)c.S1 >= 0) {
				c.V0 = 2;
				func_801B8770(c, m);
				return;
			}
			c.V0 = 2;
			c.S1 = memory.ReadU32(c.S2 + 0xA4);
			memory.WriteU8(c.S2 - 0x6BD, (byte)c.V0);
			c.V0 = memory.ReadU16(c.S1 + 0x2C);
			c.V0 = c.V0 + 1;
			memory.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S2 + 0x2C);
			c.V0 = c.V0 + 1;
			func_801B8724(c, m);
			return;
		// Each frame, halfwords +8 and +0x20 of the +0x80 node rise by 2 and +0x14 and +0x2C fall
		// by 2, with +0x32 = 0x71. Once the signed +0x14 drops below the signed +8, +0x32 becomes
		// 8, +0x94 = 1 and func_801B8720 receives V0 = step. From 0 and 0x100 they meet at 0x80
		// after 64 frames and cross on the 65th.
		L_801B8658:
			c.A3 = memory.ReadU32(c.S2 + 0x80);
			c.A0 = memory.ReadU16(c.A3 + 8);
			c.A1 = memory.ReadU16(c.A3 + 0x14);
			c.V0 = 0x71;
			memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
			c.A0 = c.A0 + 2;
			memory.WriteU16(c.A3 + 8, (ushort)c.A0);
			c.A2 = (uint)(short)memory.ReadU16(c.A3 + 8);
			c.A1 = c.A1 - 2;
			memory.WriteU16(c.A3 + 0x14, (ushort)c.A1);
			c.V1 = (uint)(short)memory.ReadU16(c.A3 + 0x14);
			c.V0 = 0xF0;
			memory.WriteU16(c.A3 + 0x16, (ushort)0);
			memory.WriteU16(c.A3 + 0xA, (ushort)0);
			memory.WriteU16(c.A3 + 0x2E, (ushort)c.V0);
			memory.WriteU16(c.A3 + 0x22, (ushort)c.V0);
			memory.WriteU16(c.A3 + 0x20, (ushort)c.A0);
			c.V1 = (int)c.V1 < (int)c.A2 ? 1U : 0;
			if(c.V1 == 0) {
				memory.WriteU16(c.A3 + 0x2C, (ushort)c.A1);
				func_801B8770(c, m);
				return;
			}
			memory.WriteU16(c.A3 + 0x2C, (ushort)c.A1);
			c.V0 = 8;
			memory.WriteU16(c.A3 + 0x32, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.S2 + 0x2C);
			c.V1 = 1;
			memory.WriteU16(c.S2 + 0x94, (ushort)c.V1);
			func_801B8720(c, m);
			return;
		// Calls 0x801BFD64 with A0 = 0x8007A958 and A1 = A0 + 0x1780. Zero ends the frame through
		// func_801B8770; otherwise control passes to 0x801B86E4 with A0 = 0x3F and A1 = S2, and
		// the method returns after that call.
		L_801B86C4:
			c.A0 = 0x80080000;
			c.A0 = c.A0 - 0x56A8;
			c.A1 = c.A0 + 0x1780;
			c.RA = 0x801B86D4;
			Dispatcher.Call(c, m, 0x801BFD64);
			c.S1 = c.V0;
			if(c.S1 == 0) {
				c.A0 = 0x3F;
				func_801B8770(c, m);
				return;
			}
			c.A0 = 0x3F;
			c.A1 = c.S2;
			Dispatcher.Call(c, m, 0x801B86E4);
		}
	}
}
