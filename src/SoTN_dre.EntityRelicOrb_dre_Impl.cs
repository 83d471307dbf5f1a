/*
 * Runs one update of a state machine for the entity whose address arrives in A0, working on the
 * register context c and the memory m. The step number at entity +0x2c picks a handler through a
 * table of code addresses. Handlers reserve a chain of 0x34-byte nodes through a function pointer
 * and keep its index at entity +0x64. They fill or animate those nodes and draw text into a
 * scratch buffer with BlitChar_dre, which LoadTPage then receives. They advance +0x2c when their
 * counters run out. A shared tail spawns and ages short-lived sparkle nodes further down the
 * chain, and DestroyEntity_dre ends the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dre {

	/// <summary>
	/// Register use follows the calling convention the rest of the program uses: A0 carries the
	/// entity address, RA the return address, and S0–S5 must survive the call. That is why they are
	/// saved to the stack first and reloaded on exit.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void EntityRelicOrb_dre_Impl(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		// Reserves 0x50 bytes of stack. S0–S5 and RA go to offsets 0x30–0x48, and SP+0x10..0x28
		// holds outgoing arguments and local rectangles.
		c.SP = c.SP - 0x50;
		mem.WriteU32(c.SP + 0x34, c.S1);
		// S1 keeps the entity address for the rest of the method because A0 is reused as an
		// argument for every call below.
		c.S1 = c.A0;
		mem.WriteU32(c.SP + 0x48, c.RA);
		mem.WriteU32(c.SP + 0x44, c.S5);
		mem.WriteU32(c.SP + 0x40, c.S4);
		mem.WriteU32(c.SP + 0x3c, c.S3);
		mem.WriteU32(c.SP + 0x38, c.S2);
		mem.WriteU32(c.SP + 0x30, c.S0);
		// +0x30 with its top bit cleared becomes S4. It indexes the flag bytes, the 16-byte
		// records reached through the pointer stored at 0x8003C850, and the value passed to the
		// call in the step-2 handler.
		c.V0 = mem.ReadU16(c.S1 + 0x30);
		c.V1 = mem.ReadU16(c.S1 + 0x2c);
		// Step 0 skips the override check. For steps 1 to 4, a nonzero byte at +0x48 forces the
		// step to 5 before dispatch.
		if (c.V1 == 0u) {
			c.S4 = c.V0 & 0x7fffu;
		} else {
			c.S4 = c.V0 & 0x7fffu;
			c.V0 = (uint)((c.V1 < 0x5u)? 1:0);
			if (c.V0 == 0u) {
				c.V0 = (uint)((c.V1 < 0xau)? 1:0);
				goto stateChecked;
			}
			c.V0 = (uint)((c.V1 < 0xau)? 1:0);
			c.V0 = mem.ReadU8(c.S1 + 0x48);
			if (c.V0 == 0u) {
				c.V0 = 0x5u;
			} else {
				c.V0 = 0x5u;
				mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V0));
				c.V1 = mem.ReadU16(c.S1 + 0x2c);
			}
		}
		c.V0 = (uint)((c.V1 < 0xau)? 1:0);
		// Steps of 10 or more skip the table and go straight to the shared tail.
		stateChecked:
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
			goto L_0x8019D938;
		}
		// The step times 4 indexes a word table at 0x801919EC. Each word is a code address matched
		// to a label below. For example, step 3 reads the word at 0x801919F8.
		c.V0 = c.V1 << 2;
		c.At = 0x80190000;
		c.At += c.V0;
		c.V0 = mem.ReadU32(c.At + 0x19ec);
		switch (c.V0) {
			case 0x8019D0F8: goto L_0x8019D0F8;
			case 0x8019D2C8: goto L_0x8019D2C8;
			case 0x8019D328: goto L_0x8019D328;
			case 0x8019D4E8: goto L_0x8019D4E8;
			case 0x8019D5B0: goto L_0x8019D5B0;
			case 0x8019D660: goto L_0x8019D660;
			case 0x8019D7D8: goto L_0x8019D7D8;
			case 0x8019D938: goto L_0x8019D938;
			case 0x8019DCB4: goto L_0x8019DCB4;
			case 0x8019DD98: goto L_0x8019DD98;
			case 0x8019DF74: goto L_0x8019DF74;
			case 0x8019E04C: goto L_0x8019E04C;
			case 0x8019E150: goto L_0x8019E150;
			// Any table value not listed is passed to Dispatcher.Call, and the method returns
			// straight after it.
			default: Dispatcher.Call(c, m, c.V0); return;
		}
		// Setup handler. If bit 0 of the flag byte at 0x80097964 + S4 is already set, the entity
		// is destroyed at once. Otherwise it is initialised with the template at 0x80180464.
		L_0x8019D0F8:
		c.V0 = c.S4 & 0xffffu;
		c.At = 0x80090000;
		c.At += c.V0;
		c.V0 = mem.ReadU8(c.At + 0x7964);
		c.V0 = c.V0 & 0x1u;
		if (c.V0 != 0u) goto destroySelf;
		c.A0 = 0x80180000;
		c.A0 += 0x464;
		c.S0 = 0x0u;
		c.RA = 0x8019D128;
		InitializeEntity_dre(c, m);
		c.S5 = 0x801A0000;
		c.S5 += 0x3f8c;
		// Scans up to 31 halfword slots at 0x801A3F8C for the first zero entry. The slot index is
		// kept as a signed 16-bit value, and it is shifted by 15 rather than 16 so that the result
		// is already index times 2.
		c.V0 = c.S0 << 16;
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = (uint)(((int)c.V0) >> 15);
			c.V0 += c.S5;
			c.V0 = mem.ReadU16(c.V0);
			if (c.V0 == 0u) {
				c.V0 = c.S0 + 0x1;
				goto slotSearched;
			}
			c.V0 = c.S0 + 0x1;
			c.S0 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)(((int)c.V0) >> 16);
			c.V0 = (uint)(((int)c.V0 < 0x1f)? 1:0);
			if (c.V0 == 0u) break;
			c.V0 = c.S0 << 16;
		}
		c.V0 = c.S0 << 16;
		slotSearched:
		c.V0 = c.S0 << 16;
		// S3 equals 31 only when every slot was taken. That case joins the failed allocation
		// below.
		c.S3 = (uint)(((int)c.V0) >> 16);
		c.V0 = (uint)(((int)c.S3 < 0x1f)? 1:0);
		if (c.V0 == 0u) {
			c.A0 = 0x4;
		} else {
			c.A0 = 0x4;
			c.V0 = 0x80040000;
			// Calls the routine whose address is stored at 0x8003C7B8 with A0=4 and A1=7. The
			// result, sign-extended from 16 bits, is a node-chain index, and -1 means none was
			// available.
			c.V0 = mem.ReadU32(c.V0 - 0x3848);
			c.A1 = 0x7;
			c.RA = 0x8019D18C;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.S2 = (uint)(((int)c.V0) >> 16);
			c.V0 = 0xffffffff;
			if (c.S2 != c.V0) {
				c.V1 = 0x800000;
				goto slotAllocated;
			}
			c.V1 = 0x800000;
		}
		// On either failure the step is reset to 0, so the whole setup is tried again on the next
		// call.
		mem.WriteU16(c.S1 + 0x2c, (ushort)(0x0));
		goto restoreAndReturn;
		slotAllocated:
		c.V0 = mem.ReadU32(c.S1 + 0x34);
		mem.WriteU32(c.S1 + 0x64, (c.S2));
		mem.WriteU16(c.S1 + 0x8c, (ushort)(c.S0));
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S1 + 0x34, (c.V0));
		c.V0 = c.S3 << 1;
		c.V0 += c.S5;
		c.V1 = 0x10;
		mem.WriteU16(c.V0 + 0x0, (ushort)(c.V1));
		c.V1 = 0x80040000;
		c.V1 = mem.ReadU32(c.V1 - 0x37b0);
		// The record for S4 in the table at the pointer stored at 0x8003C850 is 16 bytes long. Its
		// halfwords at +8 and +0xa, together with the slot index, are passed to the routine whose
		// address is stored at 0x8003C82C.
		c.V0 = c.S4 << 4;
		c.V0 += c.V1;
		c.A0 = mem.ReadU16(c.V0 + 0x8);
		c.A1 = mem.ReadU16(c.V0 + 0xa);
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32(c.V0 - 0x37d4);
		c.A2 = c.S3;
		c.RA = 0x8019D1F8;
		Dispatcher.Call(c, m, c.V0);
		// Node address = 0x80086FEC + index*0x34. The shifts and adds build 13*index and then
		// multiply by 4, so index 2 gives 0x80086FEC + 0x68.
		c.V0 = c.S2 << 1;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6fec;
		c.A2 = c.V0 + c.V1;
		if (c.A2 == 0u) {
			c.A3 = 0x0;
		} else {
			c.A3 = 0x0;
			// The slot index selects a 16-unit cell: the low 3 bits give the column and bits 3–4
			// the row. For slot 9 (column 1, row 1) this gives bytes 0x11/0x1F and 0x91/0x9F, and
			// +0xe is 9 + 0x1D0.
			c.T3 = 0x8;
			c.T2 = 0x1a;
			c.T1 = c.S0 + 0x1d0;
			c.V1 = c.S0;
			c.V0 = c.V1 & 0x7;
			c.V0 = c.V0 << 4;
			c.T0 = c.V0 | 0x1;
			c.A1 = c.V0 | 0xf;
			c.V1 = c.V1 & 0x18;
			c.V1 = c.V1 << 1;
			c.A0 = c.V1 | 0x81;
			c.V1 = c.V1 | 0x8f;
			while (true) {
				Interrupts.Poll(c, m);
				// Only the head node gets the cell values and mode 6 at +0x32. Every later node
				// gets mode 8, which the sparkle code treats as a free node.
				if (c.A3 == 0u) {
					c.V0 = 0x6;
				} else {
					c.V0 = 0x6;
					mem.WriteU16(c.A2 + 0x32, (ushort)(c.T3));
					goto primColorsSet;
				}
				mem.WriteU16(c.A2 + 0x1a, (ushort)(c.T2));
				mem.WriteU16(c.A2 + 0xe, (ushort)(c.T1));
				mem.WriteU8(c.A2 + 0x24, (byte)(c.T0));
				mem.WriteU8(c.A2 + 0xc, (byte)(c.T0));
				mem.WriteU8(c.A2 + 0x30, (byte)(c.A1));
				mem.WriteU8(c.A2 + 0x18, (byte)(c.A1));
				mem.WriteU8(c.A2 + 0x19, (byte)(c.A0));
				mem.WriteU8(c.A2 + 0xd, (byte)(c.A0));
				mem.WriteU8(c.A2 + 0x31, (byte)(c.V1));
				mem.WriteU8(c.A2 + 0x25, (byte)(c.V1));
				mem.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
				primColorsSet:
				c.V0 = 0x7e;
				mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
				c.A2 = mem.ReadU32(c.A2 + 0x0);
				if (c.A2 == 0u) break;
				c.A3 = c.A3 + 0x1;
			}
			c.A3 = c.A3 + 0x1;
		}
		// Starting motion values: +0x0c = 0x4000 and +0x94 = -0x200 are added each call in the
		// next step, and +0x90 = 0x40 counts calls until +0x94 changes sign.
		c.V0 = 0xffff8000;
		mem.WriteU16(c.S1 + 0x4, (ushort)(c.V0));
		c.V0 = 0x4000;
		mem.WriteU32(c.S1 + 0xc, (c.V0));
		c.V0 = 0x40;
		mem.WriteU16(c.S1 + 0x90, (ushort)(c.V0));
		c.V0 = 0xfffffe00;
		mem.WriteU32(c.S1 + 0x94, (c.V0));
		goto L_0x8019D938;
		// Bobbing handler. +0x94 is added to +0x0c on every call. When the +0x90 countdown reaches
		// 0 it reloads to 64 and +0x94 is negated, so +0x0c swings between 0x4000 and -0x4000. For
		// example, after 64 calls it is 0x4000 - 64*0x200 = -0x4000.
		L_0x8019D2C8:
		c.V0 = mem.ReadU32(c.S1 + 0xc);
		c.V1 = mem.ReadU16(c.S1 + 0x90);
		c.A0 = mem.ReadU32(c.S1 + 0x94);
		c.V1 = c.V1 - 0x1;
		c.V0 = c.V0 + c.A0;
		mem.WriteU16(c.S1 + 0x90, (ushort)(c.V1));
		c.V1 = c.V1 & 0xffff;
		if (c.V1 != 0u) {
			mem.WriteU32(c.S1 + 0xc, (c.V0));
		} else {
			mem.WriteU32(c.S1 + 0xc, (c.V0));
			c.V0 = mem.ReadU32(c.S1 + 0x94);
			c.V1 = 0x40;
			mem.WriteU16(c.S1 + 0x90, (ushort)(c.V1));
			c.V0 = 0x0 - c.V0;
			mem.WriteU32(c.S1 + 0x94, (c.V0));
		}
		c.RA = 0x8019D308;
		MoveEntity_dre(c, m);
		// Re-marks this entity's slot as taken on every call. The slot index is read back
		// sign-extended from +0x8c.
		c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x8c));
		c.V1 = 0x10;
		c.V0 = c.V0 << 1;
		c.At = 0x801A0000;
		c.At += c.V0;
		mem.WriteU16(c.At + 0x3f8c, (ushort)(c.V1));
		goto L_0x8019D938;
		L_0x8019D328:
		c.S0 = c.S4 & 0xffffu;
		c.A0 = c.S0;
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32(c.V0 - 0x37b8);
		c.A1 = 0x2000;
		c.RA = 0x8019D344;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = (uint)((c.S0 < 0x16u)? 1:0);
		if (c.V0 != 0u) {
			c.A0 = c.SP + 0x20;
		} else {
			c.A0 = c.SP + 0x20;
			c.V0 = (uint)((c.S0 < 0x14u)? 1:0);
			if (c.V0 == 0u) {
				c.A1 = 0x0;
				goto pickupFlagsDone;
			}
			c.A1 = 0x0;
			c.At = 0x80090000;
			c.At += c.S0;
			c.V0 = mem.ReadU8(c.At + 0x7964);
			c.V0 = c.V0 ^ 0x2u;
			c.At = 0x80090000;
			c.At += c.S0;
			mem.WriteU8(c.At + 0x7964, (byte)(c.V0));
		}
		c.A1 = 0x0;
		pickupFlagsDone:
		c.A2 = 0x0;
		c.A3 = 0x0;
		// Bit 0x10000 is set in the entity flags before the text area is prepared.
		c.V0 = mem.ReadU32(c.S1 + 0x34);
		c.V1 = 0x10000;
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S1 + 0x34, (c.V0));
		// Builds a rectangle at SP+0x20 with x 0, y 0x100, width 0x40 and height 0x10. ClearImage
		// gets it with zero in A1–A3.
		c.V0 = 0x100;
		mem.WriteU16(c.SP + 0x22, (ushort)(c.V0));
		c.V0 = 0x40;
		mem.WriteU16(c.SP + 0x24, (ushort)(c.V0));
		c.V0 = 0x10;
		mem.WriteU16(c.SP + 0x20, (ushort)(0x0));
		mem.WriteU16(c.SP + 0x26, (ushort)(c.V0));
		c.RA = 0x8019D3B8;
		SoTN_main.ClearImage(c, m);
		c.A3 = 0x0;
		c.T0 = 0x10;
		// Fills the first three chain nodes. The head gets mode 6 at byte +7, size 0x10 and mode
		// 8. The other two get mode 3 and have all four corner offsets set to 0x80 and 0xA7, a
		// single point that the next steps pull open.
		c.A0 = 0x80;
		c.V1 = mem.ReadU32(c.S1 + 0x64);
		c.A1 = 0xa7;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6fec;
		c.A2 = c.V0 + c.V1;
		do {
			Interrupts.Poll(c, m);
			if (c.A3 != 0u) {
				c.V0 = 0x3;
			} else {
				c.V0 = 0x3;
				c.V0 = 0x6;
				mem.WriteU8(c.A2 + 0x7, (byte)(c.V0));
				c.V0 = 0xa0;
				mem.WriteU16(c.A2 + 0xa, (ushort)(c.V0));
				c.V0 = 0xf0;
				mem.WriteU8(c.A2 + 0x18, (byte)(c.V0));
				c.V0 = 0x1a1;
				mem.WriteU16(c.A2 + 0xe, (ushort)(c.V0));
				c.V0 = 0x1fe;
				mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
				c.V0 = 0x8;
				mem.WriteU16(c.A2 + 0x1a, (ushort)(c.T0));
				mem.WriteU16(c.A2 + 0x8, (ushort)(c.T0));
				mem.WriteU8(c.A2 + 0xc, (byte)(0x0));
				mem.WriteU8(c.A2 + 0xd, (byte)(0x0));
				mem.WriteU8(c.A2 + 0x19, (byte)(c.T0));
				goto primModeSet;
			}
			mem.WriteU8(c.A2 + 0x7, (byte)(c.V0));
			c.V0 = 0x1;
			mem.WriteU16(c.A2 + 0x2c, (ushort)(c.A0));
			mem.WriteU16(c.A2 + 0x20, (ushort)(c.A0));
			mem.WriteU16(c.A2 + 0x14, (ushort)(c.A0));
			mem.WriteU16(c.A2 + 0x8, (ushort)(c.A0));
			mem.WriteU16(c.A2 + 0x2e, (ushort)(c.A1));
			mem.WriteU16(c.A2 + 0x22, (ushort)(c.A1));
			mem.WriteU16(c.A2 + 0x16, (ushort)(c.A1));
			mem.WriteU16(c.A2 + 0xa, (ushort)(c.A1));
			mem.WriteU8(c.A2 + 0x28, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x1c, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x10, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x4, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x29, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x1d, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x11, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x5, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x2a, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x1e, (byte)(0x0));
			mem.WriteU8(c.A2 + 0x12, (byte)(0x0));
			// Node 1 takes value 0x80 in the third colour byte of each corner, and node 2 takes it
			// in the second. The other bytes stay zero.
			if (c.A3 != c.V0) {
				mem.WriteU8(c.A2 + 0x6, (byte)(0x0));
			} else {
				mem.WriteU8(c.A2 + 0x6, (byte)(0x0));
				mem.WriteU8(c.A2 + 0x2a, (byte)(c.A0));
				mem.WriteU8(c.A2 + 0x1e, (byte)(c.A0));
				mem.WriteU8(c.A2 + 0x12, (byte)(c.A0));
				mem.WriteU8(c.A2 + 0x6, (byte)(c.A0));
				goto primAlphaSet;
			}
			mem.WriteU8(c.A2 + 0x29, (byte)(c.A0));
			mem.WriteU8(c.A2 + 0x1d, (byte)(c.A0));
			mem.WriteU8(c.A2 + 0x11, (byte)(c.A0));
			mem.WriteU8(c.A2 + 0x5, (byte)(c.A0));
			primAlphaSet:
			c.V0 = 0x1fd;
			mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
			c.V0 = 0x11;
			primModeSet:
			mem.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
			c.A2 = mem.ReadU32(c.A2);
			c.A3 = c.A3 + 0x1;
			c.V0 = (uint)(((int)c.A3 < 0x3)? 1:0);
		} while (c.V0 != 0u);
		// Moves to the next step as soon as setup is done.
		c.V0 = mem.ReadU16(c.S1 + 0x2c);
		c.V0 = c.V0 + 0x1;
		goto storeState;
		L_0x8019D4E8:
		c.S0 = 0x0;
		c.S3 = 0x80080000;
		c.S3 = c.S3 - 0x101c;
		c.V0 = c.S3;
		c.A0 = 0x80180000;
		c.A0 = mem.ReadU32(c.A0 + 0x1270);
		c.A3 = 0xbff;
		mem.WriteU16(c.SP + 0x28, (ushort)(0x0));
		// Draws two zero-terminated strings one after the other with BlitChar_dre, sharing the
		// cursor at SP+0x28. The first comes from the pointer at 0x80181270 and the second from
		// the first word of the S4 record. BlitChar_dre returns the next source byte address in
		// V0.
		while (true) {
			Interrupts.Poll(c, m);
			mem.WriteU8(c.V0, (byte)(0x0));
			c.A3 = c.A3 - 0x1;
			if ((int)c.A3 < 0) break;
			c.V0 = c.V0 + 0x1;
		}
		c.V0 = c.V0 + 0x1;
		mem.WriteU16(c.SP + 0x28, (ushort)(0x0));
		c.S2 = c.S4 << 4;
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU8(c.A0 + 0x0);
			if (c.V0 != 0u) {
				c.A1 = c.SP + 0x28;
			} else {
				c.A1 = c.SP + 0x28;
				// S0 marks that the second string has started, so the second terminator ends the
				// loop.
				if (c.S0 != 0u) {
					c.S0 = 0x1;
					break;
				}
				c.S0 = 0x1;
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 0x37b0);
				c.V0 = c.S2 + c.V0;
				c.A0 = mem.ReadU32(c.V0 + 0x0);
				continue;
			}
			c.A2 = c.S3;
			c.A3 = 0xc0;
			c.RA = 0x8019D560;
			BlitChar_dre(c, m);
			c.A0 = c.V0;
		}
		// LoadTPage gets the buffer, zeros in A1–A3 and stack arguments 0x100, 0x180 and 0x10.
		c.A0 = c.S3;
		c.A1 = 0x0;
		c.A2 = 0x0;
		c.A3 = 0x0;
		c.V0 = 0x100;
		mem.WriteU32(c.SP + 0x10, (c.V0));
		c.V0 = 0x180;
		mem.WriteU32(c.SP + 0x14, (c.V0));
		c.V0 = 0x10;
		mem.WriteU32(c.SP + 0x18, (c.V0));
		c.RA = 0x8019D594;
		SoTN_main.LoadTPage(c, m);
		// Clears the +0x7c counter, stores the final cursor in +0x7e for the closing step, and
		// advances.
		c.V0 = mem.ReadU16(c.S1 + 0x2c);
		mem.WriteU16(c.S1 + 0x7c, (ushort)(0x0));
		c.V1 = mem.ReadU16(c.SP + 0x28);
		c.V0 = c.V0 + 0x1;
		mem.WriteU16(c.S1 + 0x7e, (ushort)(c.V1));
		mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V0));
		goto L_0x8019D938;
		L_0x8019D5B0:
		c.V1 = mem.ReadU32(c.S1 + 0x64);
		c.A3 = 0x0;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At += c.V0;
		c.A2 = mem.ReadU32(c.At + 0x6fec);
		do {
			Interrupts.Poll(c, m);
			if (c.A3 == 0u) {
				c.A0 = mem.ReadU16(c.A2 + 0x16);
				c.A1 = mem.ReadU16(c.A2 + 0x2e);
				c.V0 = mem.ReadU16(c.A2 + 0x20);
				c.V1 = mem.ReadU16(c.A2 + 0x2c);
				c.A0 = c.A0 - 0x4;
				c.A1 = c.A1 + 0x2;
				c.V0 = c.V0 - 0x3;
				c.V1 = c.V1 + 0x3;
				mem.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
				mem.WriteU16(c.A2 + 0x2c, (ushort)(c.V1));
			} else {
				c.A0 = mem.ReadU16(c.A2 + 0x16);
				c.A1 = mem.ReadU16(c.A2 + 0x2e);
				c.V0 = mem.ReadU16(c.A2 + 0x8);
				c.V1 = mem.ReadU16(c.A2 + 0x14);
				c.A0 = c.A0 - 0x2;
				c.A1 = c.A1 + 0x4;
				c.V0 = c.V0 - 0x3;
				c.V1 = c.V1 + 0x3;
				mem.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
				mem.WriteU16(c.A2 + 0x14, (ushort)(c.V1));
			}
			mem.WriteU16(c.A2 + 0x16, (ushort)(c.A0));
			mem.WriteU16(c.A2 + 0xa, (ushort)(c.A0));
			mem.WriteU16(c.A2 + 0x2e, (ushort)(c.A1));
			mem.WriteU16(c.A2 + 0x22, (ushort)(c.A1));
			c.A2 = mem.ReadU32(c.A2);
			c.A3 = c.A3 + 0x1;
			c.V0 = (uint)(((int)c.A3 < 0x2)? 1:0);
		} while (c.V0 != 0u);
		goto advanceTimer;
		L_0x8019D660:
		c.A3 = 0x0;
		c.A2 = 0x92490000;
		c.A1 = mem.ReadU16(c.S1 + 0x7c);
		c.A2 = c.A2 | 0x2493;
		c.V0 = c.A1 + 0x1;
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.A0 = c.A1 << 4;
		c.A0 = c.A0 - c.A1;
		c.A0 = c.A0 << 3;
		// The multiply by 0x92492493, keeping the high word, adding A0, shifting by 2 and
		// subtracting the sign bit is a signed divide of 120*t by 7. For t = 3 this gives 360/7 =
		// 51, so the offsets become 0x68+51 and 0x98-51.
		long temp_lo = (long)(int)c.A0 * (long)(int)c.A2;
		c.LO = (uint)(temp_lo & 0xFFFFFFFF);
		c.HI = (uint)(temp_lo >> 32);
		c.V0 = 0x80;
		c.T1 = c.V0 - c.V1;
		c.T0 = c.V1 + 0x80;
		c.V1 = mem.ReadU32(c.S1 + 0x64);
		// t*2 indexes four halfword tables at 0x80181274, 0x80181284, 0x80181294 and 0x801812A4,
		// so each table needs 8 entries. 0xA7 is added to each value.
		c.A1 = c.A1 << 1;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At += c.V0;
		c.A2 = mem.ReadU32(c.At + 0x6fec);
		c.V0 = c.HI;
		c.V0 = c.V0 + c.A0;
		c.V0 = (uint)(((int)c.V0) >> 2);
		c.A0 = (uint)(((int)c.A0) >> 31);
		c.A0 = c.V0 - c.A0;
		// Three nodes from the second: the first gets the spread in one orientation and its third
		// colour byte lowered by 0x10, the others get the mirrored layout and their second colour
		// byte lowered.
		do {
			Interrupts.Poll(c, m);
			if (c.A3 != 0u) {
				c.V0 = c.A0 + 0x68;
			} else {
				c.V0 = c.A0 + 0x68;
				mem.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
				c.V0 = 0x98;
				c.V0 = c.V0 - c.A0;
				mem.WriteU16(c.A2 + 0x14, (ushort)(c.T1));
				mem.WriteU16(c.A2 + 0x8, (ushort)(c.T0));
				mem.WriteU16(c.A2 + 0x2c, (ushort)(c.V0));
				c.At = 0x80180000;
				c.At += c.A1;
				c.V0 = mem.ReadU16(c.At + 0x1284);
				c.V0 = c.V0 + 0xa7;
				mem.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
				mem.WriteU16(c.A2 + 0xa, (ushort)(c.V0));
				c.V0 = mem.ReadU8(c.A2 + 0x2a);
				c.At = 0x80180000;
				c.At += c.A1;
				c.V1 = mem.ReadU16(c.At + 0x1274);
				c.V0 = c.V0 - 0x10;
				c.V1 = c.V1 + 0xa7;
				mem.WriteU8(c.A2 + 0x2a, (byte)(c.V0));
				mem.WriteU8(c.A2 + 0x1e, (byte)(c.V0));
				goto primUvSet;
			}
			mem.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
			c.V0 = 0x98;
			c.V0 = c.V0 - c.A0;
			mem.WriteU16(c.A2 + 0x14, (ushort)(c.V0));
			mem.WriteU16(c.A2 + 0x2c, (ushort)(c.T1));
			mem.WriteU16(c.A2 + 0x20, (ushort)(c.T0));
			c.At = 0x80180000;
			c.At += c.A1;
			c.V0 = mem.ReadU16(c.At + 0x1294);
			c.V0 = c.V0 + 0xa7;
			mem.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
			mem.WriteU16(c.A2 + 0xa, (ushort)(c.V0));
			c.V0 = mem.ReadU8(c.A2 + 0x11);
			c.At = 0x80180000;
			c.At += c.A1;
			c.V1 = mem.ReadU16(c.At + 0x12a4);
			c.V0 = c.V0 - 0x10;
			c.V1 = c.V1 + 0xa7;
			mem.WriteU8(c.A2 + 0x11, (byte)(c.V0));
			mem.WriteU8(c.A2 + 0x5, (byte)(c.V0));
			primUvSet:
			mem.WriteU16(c.A2 + 0x2e, (ushort)(c.V1));
			mem.WriteU16(c.A2 + 0x22, (ushort)(c.V1));
			c.A2 = mem.ReadU32(c.A2);
			c.A3 = c.A3 + 0x1;
			c.V0 = (uint)(((int)c.A3 < 0x3)? 1:0);
		} while (c.V0 != 0u);
		advanceTimer:
		c.V0 = mem.ReadU16(c.S1 + 0x7c);
		c.V1 = 0x8;
		c.V0 = c.V0 + 0x1;
		mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
		c.V0 = c.V0 & 0xffff;
		if (c.V0 != c.V1) goto L_0x8019D938;
		c.V0 = mem.ReadU16(c.S1 + 0x2c);
		mem.WriteU16(c.S1 + 0x7c, (ushort)(0x0));
		c.V0 = c.V0 + 0x1;
		storeState:
		mem.WriteU16(c.S1 + 0x2c, (ushort)(c.V0));
		goto L_0x8019D938;
		L_0x8019D7D8:
		c.V1 = mem.ReadU32(c.S1 + 0x64);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6fec;
		c.A2 = c.V0 + c.V1;
		c.V1 = mem.ReadU16(c.S1 + 0x7e);
		c.V0 = 0x80;
		mem.WriteU16(c.A2 + 0x32, (ushort)(0x0));
		c.V0 = c.V0 - c.V1;
		mem.WriteU16(c.A2 + 0x8, (ushort)(c.V0));
		c.V0 = mem.ReadU16(c.S1 + 0x7c);
		c.V0 = c.V0 + 0x1;
		mem.WriteU16(c.S1 + 0x7c, (ushort)(c.V0));
		c.V0 = mem.ReadU16(c.S1 + 0x7c);
		// The count reached 0x61 here comes from the reset in the earlier step, so the entity
		// stays for 96 more calls and is destroyed on the 97th.
		c.V0 = (uint)((c.V0 < 0x61u)? 1:0);
		if (c.V0 != 0u) goto L_0x8019D938;
		destroySelf:
		c.A0 = c.S1;
		c.RA = 0x8019D840;
		DestroyEntity_dre(c, m);
		goto restoreAndReturn;
		sparkleFound:
		Interrupts.Poll(c, m);
		c.V0 = 0x1a;
		mem.WriteU16(c.A2 + 0x1a, (ushort)(c.V0));
		c.V0 = 0x1b1;
		mem.WriteU16(c.A2 + 0xe, (ushort)(c.V0));
		c.V0 = 0x10;
		mem.WriteU8(c.A2 + 0x30, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x18, (byte)(c.V0));
		c.V0 = 0x50;
		mem.WriteU8(c.A2 + 0x19, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0xd, (byte)(c.V0));
		c.V0 = 0x60;
		mem.WriteU8(c.A2 + 0x24, (byte)(0x0));
		mem.WriteU8(c.A2 + 0xc, (byte)(0x0));
		mem.WriteU8(c.A2 + 0x31, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x25, (byte)(c.V0));
		// (+0x82 & 7) picks one of 8 offset pairs from tables at 0x801812B4 and 0x801812C4. These
		// are added to the entity's +0x2 and +0x6 to give a 12-unit square centred there.
		c.V1 = mem.ReadU16(c.S1 + 0x82);
		c.S0 = mem.ReadU16(c.S1 + 0x2);
		c.V1 = c.V1 & 0x7;
		c.V1 = c.V1 << 1;
		c.At = 0x80180000;
		c.At += c.V1;
		c.V0 = mem.ReadU16(c.At + 0x12b4);
		c.V0 = c.S0 + c.V0;
		c.A0 = c.V0 - 0x6;
		c.V0 = c.V0 + 0x6;
		mem.WriteU16(c.A2 + 0x20, (ushort)(c.A0));
		mem.WriteU16(c.A2 + 0x8, (ushort)(c.A0));
		mem.WriteU16(c.A2 + 0x2c, (ushort)(c.V0));
		mem.WriteU16(c.A2 + 0x14, (ushort)(c.V0));
		c.S0 = mem.ReadU16(c.S1 + 0x6);
		c.At = 0x80180000;
		c.At += c.V1;
		c.V1 = mem.ReadU16(c.At + 0x12c4);
		c.V0 = 0x80;
		mem.WriteU8(c.A2 + 0x28, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x1c, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x10, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x4, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x29, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x1d, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x11, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x5, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x2a, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x1e, (byte)(c.V0));
		c.V1 = c.S0 + c.V1;
		c.A0 = c.V1 - 0x6;
		c.V1 = c.V1 + 0x6;
		mem.WriteU16(c.A2 + 0x16, (ushort)(c.A0));
		mem.WriteU16(c.A2 + 0xa, (ushort)(c.A0));
		mem.WriteU16(c.A2 + 0x2e, (ushort)(c.V1));
		mem.WriteU16(c.A2 + 0x22, (ushort)(c.V1));
		mem.WriteU8(c.A2 + 0x12, (byte)(c.V0));
		mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
		// Age byte +0x13 starts at 0, and mode 0x37 marks the node as a live sparkle.
		c.V0 = 0x7f;
		mem.WriteU16(c.A2 + 0x26, (ushort)(c.V0));
		c.V0 = 0x37;
		mem.WriteU8(c.A2 + 0x13, (byte)(0x0));
		mem.WriteU16(c.A2 + 0x32, (ushort)(c.V0));
		goto sparkleDone;
		L_0x8019D938:
		c.V0 = mem.ReadU16(c.S1 + 0x2c);
		c.V0 = (uint)((c.V0 < 0x2u)? 1:0);
		if (c.V0 == 0u) goto updateSparkles;
		c.A1 = 0x80040000;
		c.A1 = mem.ReadU16(c.A1 - 0x3668);
		c.A0 = c.S1;
		c.RA = 0x8019D95C;
		BlinkItem_dre(c, m);
		// Follows three links from the head, so A2 is the fourth node. Sparkles live in this node
		// and the ones after it.
		c.V0 = mem.ReadU32(c.S1 + 0x64);
		c.A3 = 0x2;
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V0 = 0x80080000;
		c.V0 = c.V0 + 0x6fec;
		c.A2 = c.V1 + c.V0;
		do {
			Interrupts.Poll(c, m);
			c.A2 = mem.ReadU32(c.A2);
			c.A3 = c.A3 - 0x1;
		} while ((int)c.A3 >= 0);
		// +0x80 is a spawn delay: while it is nonzero it only counts down. When it is 0, up to
		// four nodes are searched for mode 8.
		c.V0 = mem.ReadU16(c.S1 + 0x80);
		if (c.V0 != 0u) {
			c.A3 = 0x0;
			goto sparkleWait;
		}
		c.A3 = 0x0;
		c.V1 = 0x8;
		do {
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU16(c.A2 + 0x32);
			if (c.V0 == c.V1) {
				c.A3 = c.A3 + 0x1;
				goto sparkleFound;
			}
			c.A3 = c.A3 + 0x1;
			c.A2 = mem.ReadU32(c.A2);
			c.V0 = (uint)(((int)c.A3 < 0x4)? 1:0);
		} while (c.V0 != 0u);
		sparkleDone:
		c.V0 = mem.ReadU16(c.S1 + 0x82);
		c.V1 = 0x4;
		mem.WriteU16(c.S1 + 0x80, (ushort)(c.V1));
		c.V0 = c.V0 + 0x1;
		mem.WriteU16(c.S1 + 0x82, (ushort)(c.V0));
		goto updateSparkles;
		sparkleWait:
		c.V0 = mem.ReadU16(c.S1 + 0x80);
		c.V0 = c.V0 - 0x1;
		mem.WriteU16(c.S1 + 0x80, (ushort)(c.V0));
		updateSparkles:
		c.V0 = mem.ReadU32(c.S1 + 0x64);
		c.A3 = 0x2;
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V0 = 0x80080000;
		c.V0 = c.V0 + 0x6fec;
		c.A2 = c.V1 + c.V0;
		do {
			Interrupts.Poll(c, m);
			c.A2 = mem.ReadU32(c.A2);
			c.A3 = c.A3 - 0x1;
		} while ((int)c.A3 >= 0);
		if (c.A2 == 0u) {
			c.A3 = 0x8;
		} else {
			c.A3 = 0x8;
			do {
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU16(c.A2 + 0x32);
				if (c.V0 != c.A3) {
					c.V0 = mem.ReadU8(c.A2 + 0x13);
					c.V0 = c.V0 & 0x3;
					// On three of every four ages, the first vertical fields move by -1. On the
					// fourth, the other vertical pair moves by -2 and the horizontal pairs move
					// inward by one.
					if (c.V0 != 0u) {
						c.V1 = mem.ReadU16(c.A2 + 0x16);
						c.A0 = mem.ReadU16(c.A2 + 0x2e);
						c.V0 = c.V1 - 0x1;
						mem.WriteU16(c.A2 + 0x16, (ushort)(c.V0));
						c.V0 = c.A0 - 0x1;
						mem.WriteU16(c.A2 + 0xa, (ushort)(c.V1));
						mem.WriteU16(c.A2 + 0x2e, (ushort)(c.V0));
						mem.WriteU16(c.A2 + 0x22, (ushort)(c.A0));
					} else {
						c.V0 = mem.ReadU16(c.A2 + 0x2e);
						c.V1 = mem.ReadU16(c.A2 + 0x20);
						c.A0 = mem.ReadU16(c.A2 + 0x2c);
						c.V0 = c.V0 - 0x2;
						mem.WriteU16(c.A2 + 0x2e, (ushort)(c.V0));
						mem.WriteU16(c.A2 + 0x22, (ushort)(c.V0));
						c.V0 = c.V1 + 0x1;
						mem.WriteU16(c.A2 + 0x20, (ushort)(c.V0));
						c.V0 = c.A0 - 0x1;
						mem.WriteU16(c.A2 + 0x8, (ushort)(c.V1));
						mem.WriteU16(c.A2 + 0x2c, (ushort)(c.V0));
						mem.WriteU16(c.A2 + 0x14, (ushort)(c.A0));
					}
					// Each age lowers all three colour bytes of every corner by 6.
					c.V1 = mem.ReadU8(c.A2 + 0x28);
					c.A0 = mem.ReadU8(c.A2 + 0x29);
					c.V0 = mem.ReadU8(c.A2 + 0x13);
					c.V1 = c.V1 - 0x6;
					c.V0 = c.V0 + 0x1;
					mem.WriteU8(c.A2 + 0x13, (byte)(c.V0));
					c.V0 = mem.ReadU8(c.A2 + 0x2a);
					c.A1 = mem.ReadU8(c.A2 + 0x13);
					c.A0 = c.A0 - 0x6;
					mem.WriteU8(c.A2 + 0x28, (byte)(c.V1));
					mem.WriteU8(c.A2 + 0x1c, (byte)(c.V1));
					mem.WriteU8(c.A2 + 0x10, (byte)(c.V1));
					mem.WriteU8(c.A2 + 0x4, (byte)(c.V1));
					mem.WriteU8(c.A2 + 0x29, (byte)(c.A0));
					mem.WriteU8(c.A2 + 0x1d, (byte)(c.A0));
					mem.WriteU8(c.A2 + 0x11, (byte)(c.A0));
					mem.WriteU8(c.A2 + 0x5, (byte)(c.A0));
					c.V0 = c.V0 - 0x6;
					// The node is freed by setting mode 8 once its age reaches 17. Colours that
					// start at 0x80 end at 0x80 - 17*6 = 26.
					c.A1 = (uint)((c.A1 < 0x11u)? 1:0);
					mem.WriteU8(c.A2 + 0x2a, (byte)(c.V0));
					mem.WriteU8(c.A2 + 0x1e, (byte)(c.V0));
					mem.WriteU8(c.A2 + 0x12, (byte)(c.V0));
					if (c.A1 != 0u) {
						mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
					} else {
						mem.WriteU8(c.A2 + 0x6, (byte)(c.V0));
						mem.WriteU16(c.A2 + 0x32, (ushort)(c.A3));
					}
				}
				c.A2 = mem.ReadU32(c.A2);
			} while (c.A2 != 0u);
		}
		restoreAndReturn:
		c.RA = mem.ReadU32(c.SP + 0x48);
		c.S5 = mem.ReadU32(c.SP + 0x44);
		c.S4 = mem.ReadU32(c.SP + 0x40);
		c.S3 = mem.ReadU32(c.SP + 0x3c);
		c.S2 = mem.ReadU32(c.SP + 0x38);
		c.S1 = mem.ReadU32(c.SP + 0x34);
		c.S0 = mem.ReadU32(c.SP + 0x30);
		c.SP = c.SP + 0x50;
		return;
		L_0x8019DCB4:
		c.A0 = 0x80180000;
		c.A0 += 0x464;
		c.RA = 0x8019DCC4;
		InitializeEntity_dre(c, m);
		c.V1 = 0x10000;
		c.V0 = mem.ReadU32(c.S0 + 0x34);
		c.A0 = mem.ReadU16(c.S0 + 0x30);
		c.V0 = c.V0 | c.V1;
		c.V1 = 0x8000000;
		c.V0 = c.V0 ^ c.V1;
		if (c.A0 != 0u) {
			mem.WriteU32(c.S0 + 0x34, (c.V0));
		} else {
			mem.WriteU32(c.S0 + 0x34, (c.V0));
			c.V0 = 0x60;
			mem.WriteU16(c.S0 + 0x30, (ushort)(c.V0));
		}
		// Reserves a chain with A0=4 and A1=3. On -1 the step is reset to 0 and setup is tried
		// again next call.
		c.A0 = 0x4;
		c.V0 = 0x80040000;
		c.V0 = mem.ReadU32(c.V0 - 0x3848);
		c.A1 = 0x3;
		c.RA = 0x8019DD04;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)(((int)c.V0) >> 16);
		c.V0 = 0xffffffff;
		if (c.A0 != c.V0) {
			c.V0 = c.A0 << 1;
		} else {
			c.V0 = c.A0 << 1;
			mem.WriteU16(c.S0 + 0x2c, (ushort)(0x0));
			goto restoreAndReturnAlt;
		}
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6fec;
		c.A1 = c.V0 + c.V1;
		// Records the chain index, sets bit 0x800000, and puts every node of the chain into mode
		// 8.
		c.V0 = mem.ReadU32(c.S0 + 0x34);
		c.V1 = 0x800000;
		mem.WriteU32(c.S0 + 0x64, (c.A0));
		c.V0 = c.V0 | c.V1;
		if (c.A1 == 0u) {
			mem.WriteU32(c.S0 + 0x34, (c.V0));
		} else {
			mem.WriteU32(c.S0 + 0x34, (c.V0));
			c.V0 = 0x8;
			do {
				Interrupts.Poll(c, m);
				mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
				c.A1 = mem.ReadU32(c.A1 + 0x0);
			} while (c.A1 != 0u);
		}
		// Reads two size bytes from the data pointer at +0x7c into +0x80 and +0x82, then moves the
		// pointer past them to the text that follows.
		c.A0 = mem.ReadU32(c.S0 + 0x7c);
		c.V0 = mem.ReadU8(c.A0 + 0x0);
		mem.WriteU16(c.S0 + 0x80, (ushort)(c.V0));
		c.V0 = mem.ReadU32(c.S0 + 0x7c);
		c.V1 = mem.ReadU8(c.A0 + 0x1);
		c.V0 = c.V0 + 0x2;
		mem.WriteU32(c.S0 + 0x7c, (c.V0));
		mem.WriteU16(c.S0 + 0x82, (ushort)(c.V1));
		goto restoreAndReturnAlt;
		L_0x8019DD98:
		c.A0 = c.SP + 0x20;
		c.A1 = 0x0;
		c.A2 = 0x0;
		c.V0 = 0x180;
		mem.WriteU16(c.SP + 0x22, (ushort)(c.V0));
		c.V0 = 0x40;
		mem.WriteU16(c.SP + 0x20, (ushort)(0x0));
		mem.WriteU16(c.SP + 0x24, (ushort)(c.V0));
		c.V0 = mem.ReadU16(c.S0 + 0x82);
		c.A3 = 0x0;
		mem.WriteU16(c.SP + 0x26, (ushort)(c.V0));
		c.RA = 0x8019DDC8;
		SoTN_main.ClearImage(c, m);
		c.V1 = mem.ReadU32(c.S0 + 0x64);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6fec;
		c.A1 = c.V0 + c.V1;
		if (c.A1 == 0u) {
			c.A2 = 0x0;
		} else {
			c.A2 = 0x0;
			c.A0 = 0x80;
			while (true) {
				Interrupts.Poll(c, m);
				if (c.A2 != 0u) {
					c.V0 = 0x3;
				} else {
					c.V0 = 0x3;
					// The head node is given offsets at the position minus half of each size. For
					// example, with +0x2 = 0x80 and +0x80 = 0x40, +0x8 becomes 0x60.
					c.V0 = 0x6;
					mem.WriteU8(c.A1 + 0x7, (byte)(c.V0));
					c.V0 = 0x10;
					mem.WriteU16(c.A1 + 0x1a, (ushort)(c.V0));
					c.V0 = mem.ReadU16(c.S0 + 0x80);
					c.V1 = mem.ReadU16(c.S0 + 0x2);
					c.V0 = c.V0 >> 1;
					c.V1 = c.V1 - c.V0;
					mem.WriteU16(c.A1 + 0x8, (ushort)(c.V1));
					c.V0 = mem.ReadU16(c.S0 + 0x82);
					c.V1 = mem.ReadU16(c.S0 + 0x6);
					mem.WriteU8(c.A1 + 0xc, (byte)(0x0));
					mem.WriteU8(c.A1 + 0xd, (byte)(c.A0));
					c.V0 = c.V0 >> 1;
					c.V1 = c.V1 - c.V0;
					mem.WriteU16(c.A1 + 0xa, (ushort)(c.V1));
					c.V0 = mem.ReadU8(c.S0 + 0x80);
					mem.WriteU8(c.A1 + 0x18, (byte)(c.V0));
					c.V1 = mem.ReadU8(c.S0 + 0x82);
					c.V0 = 0x1a1;
					mem.WriteU16(c.A1 + 0xe, (ushort)(c.V0));
					c.V0 = 0x1fd;
					mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
					c.V0 = 0x8;
					mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
					mem.WriteU8(c.A1 + 0x19, (byte)(c.V1));
					goto nextPrim;
				}
				// The other nodes become flat bars 4 units beyond each half-size: 0x80 - 0x20 - 4
				// = 0x5C to 0x80 + 0x20 + 4 = 0xA4 in that example. Node 1 sits above the text and
				// the rest sit below.
				mem.WriteU8(c.A1 + 0x7, (byte)(c.V0));
				c.V1 = mem.ReadU16(c.S0 + 0x80);
				c.V0 = mem.ReadU16(c.S0 + 0x2);
				c.V1 = c.V1 >> 1;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 - 0x4;
				mem.WriteU16(c.A1 + 0x20, (ushort)(c.V0));
				mem.WriteU16(c.A1 + 0x8, (ushort)(c.V0));
				c.V1 = mem.ReadU16(c.S0 + 0x80);
				c.V0 = mem.ReadU16(c.S0 + 0x2);
				mem.WriteU8(c.A1 + 0x28, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x1c, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x10, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x4, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x29, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x1d, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x11, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x5, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x2a, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x1e, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x12, (byte)(0x0));
				mem.WriteU8(c.A1 + 0x6, (byte)(0x0));
				c.V1 = c.V1 >> 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 + 0x4;
				mem.WriteU16(c.A1 + 0x2c, (ushort)(c.V0));
				mem.WriteU16(c.A1 + 0x14, (ushort)(c.V0));
				c.V0 = 0x1;
				if (c.A2 == c.V0) {
					c.V1 = mem.ReadU16(c.S0 + 0x82);
					c.V0 = mem.ReadU16(c.S0 + 0x6);
					mem.WriteU8(c.A1 + 0x2a, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x1e, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x6, (byte)(c.A0));
					c.V1 = c.V1 >> 1;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 - 0x4;
				} else {
					c.V1 = mem.ReadU16(c.S0 + 0x82);
					c.V0 = mem.ReadU16(c.S0 + 0x6);
					mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x1d, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x11, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x5, (byte)(c.A0));
					c.V1 = c.V1 >> 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 + 0x4;
				}
				mem.WriteU16(c.A1 + 0x2e, (ushort)(c.V0));
				mem.WriteU16(c.A1 + 0x22, (ushort)(c.V0));
				mem.WriteU16(c.A1 + 0x16, (ushort)(c.V0));
				mem.WriteU16(c.A1 + 0xa, (ushort)(c.V0));
				c.V0 = 0x1fc;
				mem.WriteU16(c.A1 + 0x26, (ushort)(c.V0));
				c.V0 = 0x11;
				mem.WriteU16(c.A1 + 0x32, (ushort)(c.V0));
				nextPrim:
				c.A1 = mem.ReadU32(c.A1 + 0x0);
				if (c.A1 == 0u) break;
				c.A2 = c.A2 + 0x1;
			}
			c.A2 = c.A2 + 0x1;
		}
		// Advances right after the layout, sharing the store with the other S0-based handlers.
		c.V0 = mem.ReadU16(c.S0 + 0x2c);
		c.V0 = c.V0 + 0x1;
		goto storeStateAlt;
		L_0x8019DF74:
		c.V0 = mem.ReadU16(c.S0 + 0x80);
		c.V1 = mem.ReadU16(c.S0 + 0x82);
		c.V0 = c.V0 >> 1;
		long temp2_lo = (long)(int)c.V0 * (long)(int)c.V1;
		c.LO = (uint)(temp2_lo & 0xFFFFFFFF);
		c.HI = (uint)(temp2_lo >> 32);
		c.S2 = 0x80080000;
		c.S2 = c.S2 - 0x101c;
		c.S1 = c.S2;
		c.A0 = mem.ReadU32(c.S0 + 0x7c);
		c.A2 = 0x0;
		c.V0 = c.LO;
		if ((int)c.V0 <= 0) {
			mem.WriteU16(c.SP + 0x28, (ushort)(0x0));
		} else {
			mem.WriteU16(c.SP + 0x28, (ushort)(0x0));
			while (true) {
				Interrupts.Poll(c, m);
				mem.WriteU8(c.S1 + 0x0, (byte)(0x0));
				c.V0 = mem.ReadU16(c.S0 + 0x80);
				c.V1 = mem.ReadU16(c.S0 + 0x82);
				c.V0 = c.V0 >> 1;
				long temp3_lo = (long)(int)c.V0 * (long)(int)c.V1;
				c.LO = (uint)(temp3_lo & 0xFFFFFFFF);
				c.HI = (uint)(temp3_lo >> 32);
				c.A2 = c.A2 + 0x1;
				c.V0 = c.LO;
				c.V0 = (uint)(((int)c.A2 < (int)c.V0)? 1:0);
				if (c.V0 == 0u) break;
				c.S1 = c.S1 + 0x1;
			}
			c.S1 = c.S1 + 0x1;
			c.S1 = c.S2;
		}
		// A byte 0 ends the text. A byte 1 starts a new line: the cursor resets and the
		// destination becomes the buffer plus +0x80*8. Any other byte is drawn with BlitChar_dre
		// using a row width of +0x80/2.
		c.S3 = 0x1;
		while (true) {
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU8(c.A0 + 0x0);
			if (c.V0 == 0u) {
				c.A1 = 0x0;
				break;
			}
			c.A1 = 0x0;
			if (c.V0 != c.S3) {
				c.A1 = c.SP + 0x28;
			} else {
				c.A1 = c.SP + 0x28;
				c.V0 = mem.ReadU16(c.S0 + 0x80);
				c.A0 = c.A0 + 0x1;
				mem.WriteU16(c.SP + 0x28, (ushort)(0x0));
				c.V0 = c.V0 << 3;
				c.S1 = c.S2 + c.V0;
				continue;
			}
			c.A3 = mem.ReadU16(c.S0 + 0x80);
			c.A2 = c.S1;
			c.A3 = c.A3 >> 1;
			c.RA = 0x8019E014;
			BlitChar_dre(c, m);
			c.A0 = c.V0;
		}
		// LoadTPage gets the buffer with stack arguments 0x180, +0x80 and +0x82, then the counter
		// reset advances the step.
		c.A0 = c.S2;
		c.V0 = 0x180;
		mem.WriteU32(c.SP + 0x10, (c.V0));
		c.V0 = mem.ReadU16(c.S0 + 0x80);
		c.A2 = 0x0;
		mem.WriteU32(c.SP + 0x14, (c.V0));
		c.V0 = mem.ReadU16(c.S0 + 0x82);
		c.A3 = 0x0;
		mem.WriteU32(c.SP + 0x18, (c.V0));
		c.RA = 0x8019E044;
		SoTN_main.LoadTPage(c, m);
		goto resetCounter;
		L_0x8019E04C:
		c.V0 = mem.ReadU16(c.S0 + 0x86);
		c.V1 = mem.ReadU32(c.S0 + 0x64);
		c.V0 = c.V0 + 0x1;
		mem.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At += c.V0;
		c.A1 = mem.ReadU32(c.At + 0x6fec);
		if (c.A1 == 0u) {
			c.A2 = 0x0;
		} else {
			c.A2 = 0x0;
			while (true) {
				Interrupts.Poll(c, m);
				if (c.A2 == 0u) {
					c.V0 = mem.ReadU16(c.S0 + 0x82);
					c.V1 = mem.ReadU16(c.S0 + 0x86);
					c.V0 = c.V0 + 0x8;
					long temp4_lo = (long)(int)c.V0 * (long)(int)c.V1;
					c.LO = (uint)(temp4_lo & 0xFFFFFFFF);
					c.HI = (uint)(temp4_lo >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0) c.V0 = c.V0 + 0x7;
					c.V0 = (uint)(((int)c.V0) >> 3);
					c.V1 = mem.ReadU16(c.A1 + 0xa);
					c.A0 = mem.ReadU8(c.A1 + 0x12);
					c.V1 = c.V1 + c.V0;
					c.A0 = c.A0 - 0x10;
					mem.WriteU16(c.A1 + 0x2e, (ushort)(c.V1));
					mem.WriteU16(c.A1 + 0x22, (ushort)(c.V1));
					mem.WriteU8(c.A1 + 0x12, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x6, (byte)(c.A0));
				} else {
					c.V0 = mem.ReadU16(c.S0 + 0x82);
					c.V1 = mem.ReadU16(c.S0 + 0x86);
					c.V0 = c.V0 + 0x8;
					long temp5_lo = (long)(int)c.V0 * (long)(int)c.V1;
					c.LO = (uint)(temp5_lo & 0xFFFFFFFF);
					c.HI = (uint)(temp5_lo >> 32);
					c.V0 = c.LO;
					if ((int)c.V0 < 0) c.V0 = c.V0 + 0x7;
					c.V0 = (uint)(((int)c.V0) >> 3);
					c.V1 = mem.ReadU16(c.A1 + 0x22);
					c.A0 = mem.ReadU8(c.A1 + 0x29);
					c.V1 = c.V1 - c.V0;
					c.A0 = c.A0 - 0x10;
					mem.WriteU16(c.A1 + 0x16, (ushort)(c.V1));
					mem.WriteU16(c.A1 + 0xa, (ushort)(c.V1));
					mem.WriteU8(c.A1 + 0x29, (byte)(c.A0));
					mem.WriteU8(c.A1 + 0x1d, (byte)(c.A0));
				}
				c.A1 = mem.ReadU32(c.A1 + 0x0);
				if (c.A1 == 0u) break;
				c.A2 = c.A2 + 0x1;
			}
			c.A2 = c.A2 + 0x1;
		}
		// After 8 calls, +0x86 is reset and the step advances.
		c.V1 = mem.ReadU16(c.S0 + 0x86);
		c.V0 = 0x8;
		if (c.V1 != c.V0) goto restoreAndReturnAlt;
		resetCounter:
		c.V0 = mem.ReadU16(c.S0 + 0x2c);
		mem.WriteU16(c.S0 + 0x86, (ushort)(0x0));
		c.V0 = c.V0 + 0x1;
		storeStateAlt:
		mem.WriteU16(c.S0 + 0x2c, (ushort)(c.V0));
		goto restoreAndReturnAlt;
		L_0x8019E150:
		c.V1 = mem.ReadU32(c.S0 + 0x64);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At += c.V0;
		mem.WriteU16(c.At + 0x701e, (ushort)(0x0));
		c.V0 = mem.ReadU16(c.S0 + 0x86);
		c.V0 = c.V0 + 0x1;
		mem.WriteU16(c.S0 + 0x86, (ushort)(c.V0));
		c.V1 = mem.ReadU16(c.S0 + 0x86);
		c.V0 = mem.ReadU16(c.S0 + 0x30);
		c.V0 = (uint)((c.V0 < c.V1)? 1:0);
		if (c.V0 != 0u) {
			c.A0 = c.S0;
			c.RA = 0x8019E1A8;
			DestroyEntity_dre(c, m);
		}
		restoreAndReturnAlt:
		c.RA = mem.ReadU32(c.SP + 0x48);
		c.S3 = mem.ReadU32(c.SP + 0x44);
		c.S2 = mem.ReadU32(c.SP + 0x40);
		c.S1 = mem.ReadU32(c.SP + 0x3c);
		c.S0 = mem.ReadU32(c.SP + 0x38);
		c.SP = c.SP + 0x50;
	}
}
