/*
 * Runs one frame of a step-driven animation for the object whose pointer arrives in A0, picking
 * the step from the halfword at offset 44 through a table of code addresses read from memory. The
 * steps that work through S1 do several things: set up a linked list of 52-byte records at
 * 0x80086FEC, draw two strings into a scratch buffer with BO0_BlitChar and upload it with
 * LoadTPage, spread the records open, oscillate the word at offset 12, and spawn short-lived
 * fading records. The steps that work through S0 size a box from a two-byte header, draw a
 * multi-line string, slide the box open and count frames before DestroyEntity_bo0. Steps keep
 * their state between calls in object fields: the step, counters at 124, 128, 130 and 134, and the
 * record index at 100. The callee-saved registers are kept in an 80-byte stack frame.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_bo0 {
	/// <summary>
	/// Expects A0 to hold the object pointer. The object's fields at 44 (step), 48, 52, 100 and 124
	/// to 148 are read and updated in place.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C21C0(CpuContext c, IMemory m) {
		var bus = (PSMemory)m;
		// Opens the 80-byte frame and saves RA and S0 to S5 at offsets 48 to 72. The object
		// pointer moves into S1 so it survives the calls below.
		c.SP -= 80;
		bus.WriteU32(c.SP + 52, c.S1);
		c.S1 = c.A0;
		bus.WriteU32(c.SP + 72, c.RA);
		bus.WriteU32(c.SP + 68, c.S5);
		bus.WriteU32(c.SP + 64, c.S4);
		bus.WriteU32(c.SP + 60, c.S3);
		bus.WriteU32(c.SP + 56, c.S2);
		bus.WriteU32(c.SP + 48, c.S0);
		// The low 15 bits of the halfword at 48 become S4. It indexes the per-index flag bytes at
		// 0x80097964 and the 16-byte table entries used below.
		c.V0 = bus.ReadU16(c.S1 + 48);
		c.V1 = bus.ReadU16(c.S1 + 44);
		if (c.V1 == 0) {
			c.S4 = c.V0 & 0x7FFF;
		} else {
			c.S4 = c.V0 & 0x7FFF;
			// For steps 1 to 4, a nonzero byte at offset 72 forces the step to 5. Step 0 and steps
			// of 5 or more keep their value. Example: step 3 with byte 72 set reads back as 5 and
			// takes entry 5.
			c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
				goto L_801C2240;
			}
			c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
			c.V0 = bus.ReadU8(c.S1 + 72);
			if (c.V0 == 0) {
				c.V0 = 5;
			} else {
				c.V0 = 5;
				bus.WriteU16(c.S1 + 44, (ushort)c.V0);
				c.V1 = bus.ReadU16(c.S1 + 44);
			}
		}
		// Only steps 0 to 9 use the table; a step of 10 or more goes straight to the shared
		// per-frame update at L_801C2A84.
		c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
		L_801C2240:
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
			goto L_801C2A84;
		}
		// Each entry is a 4-byte code address starting at 0x801A9798, so step 2 reads the word at
		// 0x801A97A0. The loaded address selects the label.
		c.V0 = c.V1 << 2;
		c.At = 0x801B0000;
		c.At += c.V0;
		c.V0 = bus.ReadU32(c.At - 0x6868);
		switch (c.V0) {
			case 0x801C2244: goto L_801C2244;
			case 0x801C2414: goto L_801C2414;
			case 0x801C2474: goto L_801C2474;
			case 0x801C2634: goto L_801C2634;
			case 0x801C26FC: goto L_801C26FC;
			case 0x801C27AC: goto L_801C27AC;
			case 0x801C2924: goto L_801C2924;
			case 0x801C2A84: goto L_801C2A84;
			case 0x801C2DF4: goto L_801C2DF4;
			case 0x801C2ED8: goto L_801C2ED8;
			case 0x801C30B4: goto L_801C30B4;
			case 0x801C318C: goto L_801C318C;
			case 0x801C3290: goto L_801C3290;
			// An address that is not one of the listed labels is handed to the dispatcher as a
			// call target, and the method returns right after it.
			default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
		}
		L_801C2244:
		c.V0 = c.S4 & 0xFFFF;
		c.At = 0x80090000;
		c.At += c.V0;
		c.V0 = bus.ReadU8(c.At + 0x7964);
		c.V0 = c.V0 & 1;
		if (c.V0 != 0) {
			goto L_801C2984;
		}
		c.A0 = 0x80180000;
		c.A0 += 1536;
		c.S0 = 0;
		// Before each call, RA holds the address after the call site, as a jump-and-link would
		// leave it.
		c.RA = 0x801C2274;
		BO0_InitializeEntity(c, m);
		// S5 points at a 31-entry halfword slot table. The loop finds the first zero entry and
		// leaves S0 at its index, or at 31 when all are taken. The shift left by 16 and arithmetic
		// shift right by 15 sign-extend S0 and double it into a byte offset.
		c.S5 = 0x801D0000;
		c.S5 -= 0x1A90;
		c.V0 = c.S0 << 16;
		while (true) {
			// Each loop iteration in this method polls interrupts first.
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = (uint)((int)c.V0 >> 15);
			c.V0 = c.V0 + c.S5;
			c.V0 = bus.ReadU16(c.V0 + 0x0);
			if (c.V0 == 0) {
				c.V0 = c.S0 + 1;
				goto L_801C22B0;
			}
			c.V0 = c.S0 + 1;
			c.S0 = c.V0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 31 ? 1 : 0);
			if (c.V0 == 0) break;
			c.V0 = c.S0 << 16;
		}
		c.V0 = c.S0 << 16;
		L_801C22B0:
		c.V0 = c.S0 << 16;
		c.S3 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.S3 < 31 ? 1 : 0);
		if (c.V0 == 0) {
			c.A0 = 4;
		} else {
			c.A0 = 4;
			// With a free slot, the function pointer stored at 0x8003C7B8 is called with A0 4 and
			// A1 7. Its result is sign-extended from 16 bits, and -1 means failure.
			c.V0 = 0x80040000;
			c.V0 = bus.ReadU32(c.V0 - 0x3848);
			c.A1 = 7;
			c.RA = 0x801C22D8;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.S2 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			if (c.S2 != c.V0) {
				c.V1 = 0x800000;
				goto L_801C2300;
			}
			c.V1 = 0x800000;
		}
		// If no slot is free or the call fails, the step is reset to 0 and the method returns, so
		// setup runs again on the next call.
		bus.WriteU16(c.S1 + 44, (ushort)0);
		goto L_801C2DCC;
		L_801C2300:
		c.V0 = bus.ReadU32(c.S1 + 52);
		bus.WriteU32(c.S1 + 100, c.S2);
		bus.WriteU16(c.S1 + 140, (ushort)c.S0);
		c.V0 = c.V0 | c.V1;
		bus.WriteU32(c.S1 + 52, c.V0);
		c.V0 = c.S3 << 1;
		c.V0 = c.V0 + c.S5;
		c.V1 = 16;
		bus.WriteU16(c.V0 + 0x0, (ushort)c.V1);
		// The 16-byte entry for index S4, in the table whose pointer sits at 0x8003C850, supplies
		// the halfwords at offsets 8 and 10. They are passed with the slot index to the function
		// pointer at 0x8003C82C.
		c.V1 = 0x80040000;
		c.V1 = bus.ReadU32(c.V1 - 0x37B0);
		c.V0 = c.S4 << 4;
		c.V0 = c.V0 + c.V1;
		c.A0 = bus.ReadU16(c.V0 + 0x8);
		c.A1 = bus.ReadU16(c.V0 + 0xA);
		c.V0 = 0x80040000;
		c.V0 = bus.ReadU32(c.V0 - 0x37D4);
		c.A2 = c.S3;
		c.RA = 0x801C2344;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		// The shifts and adds compute S2*52 through the steps 3x, 12x, 13x and 52x. Records are 52
		// bytes from 0x80086FEC, so index 2 gives 0x80087054.
		c.V0 = c.S2 << 1;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.A2 = c.V0 + c.V1;
		if (c.A2 == 0) {
			c.A3 = 0;
		} else {
			c.A3 = 0;
			c.T3 = 8;
			c.T2 = 0x1A;
			// The values come from the slot: T1 = slot + 0x1D0, (slot & 7) * 16 gives the byte
			// pair 0x?1/0x?F, and (slot & 0x18) * 2 gives the pair 0x81/0x8F. Example: slot 10
			// gives T1 0x1DA, T0 0x21, A1 0x2F, A0 0x91 and V1 0x9F.
			c.T1 = c.S0 + 0x1D0;
			c.V1 = c.S0;
			c.V0 = c.V1 & 0x7;
			c.V0 = c.V0 << 4;
			c.T0 = c.V0 | 1;
			c.A1 = c.V0 | 0xF;
			c.V1 = c.V1 & 0x18;
			c.V1 = c.V1 << 1;
			c.A0 = c.V1 | 0x81;
			c.V1 = c.V1 | 0x8F;
			// The loop walks the list through the next pointer at offset 0. Only the first record
			// gets the slot-derived fields; later records get only 8 at 0x32, and all records get
			// 126 at 0x26.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				if (c.A3 == 0) {
					c.V0 = 6;
				} else {
					c.V0 = 6;
					bus.WriteU16(c.A2 + 0x32, (ushort)c.T3);
					goto L_801C23D0;
				}
				bus.WriteU16(c.A2 + 0x1A, (ushort)c.T2);
				bus.WriteU16(c.A2 + 0xE, (ushort)c.T1);
				bus.WriteU8(c.A2 + 0x24, (byte)c.T0);
				bus.WriteU8(c.A2 + 0xC, (byte)c.T0);
				bus.WriteU8(c.A2 + 0x30, (byte)c.A1);
				bus.WriteU8(c.A2 + 0x18, (byte)c.A1);
				bus.WriteU8(c.A2 + 0x19, (byte)c.A0);
				bus.WriteU8(c.A2 + 0xD, (byte)c.A0);
				bus.WriteU8(c.A2 + 0x31, (byte)c.V1);
				bus.WriteU8(c.A2 + 0x25, (byte)c.V1);
				bus.WriteU16(c.A2 + 0x32, (ushort)c.V0);
				L_801C23D0:
				c.V0 = 126;
				bus.WriteU16(c.A2 + 0x26, (ushort)c.V0);
				c.A2 = bus.ReadU32(c.A2 + 0x0);
				if (c.A2 == 0) break;
				c.A3 = c.A3 + 1;
			}
			c.A3 = c.A3 + 1;
		}
		// Seeds the oscillation used by the next step: halfword 0x8000 at 4, word 0x4000 at 12, a
		// 64-frame countdown at 144 and a step of -512 at 148.
		c.V0 = 0xFFFF8000;
		bus.WriteU16(c.S1 + 4, (ushort)c.V0);
		c.V0 = 0x4000;
		bus.WriteU32(c.S1 + 12, c.V0);
		c.V0 = 0x40;
		bus.WriteU16(c.S1 + 144, (ushort)c.V0);
		c.V0 = 0xFFFFFE00;
		bus.WriteU32(c.S1 + 148, c.V0);
		goto L_801C2A84;
		L_801C2414:
		c.V0 = bus.ReadU32(c.S1 + 12);
		c.V1 = bus.ReadU16(c.S1 + 144);
		c.A0 = bus.ReadU32(c.S1 + 148);
		c.V1 = c.V1 - 1;
		c.V0 = c.V0 + c.A0;
		bus.WriteU16(c.S1 + 144, (ushort)c.V1);
		c.V1 = c.V1 & 0xFFFF;
		if (c.V1 != 0) {
			bus.WriteU32(c.S1 + 12, c.V0);
		} else {
			bus.WriteU32(c.S1 + 12, c.V0);
			c.V0 = bus.ReadU32(c.S1 + 148);
			c.V1 = 64;
			bus.WriteU16(c.S1 + 144, (ushort)c.V1);
			c.V0 = 0 - c.V0;
			bus.WriteU32(c.S1 + 148, c.V0);
		}
		c.RA = 0x801C2454;
		func_801BF8A8(c, m);
		// Marks this object's slot in the 31-entry table as busy (16) again each frame, using the
		// slot index saved at 140.
		c.V0 = (uint)(short)bus.ReadU16(c.S1 + 140);
		c.V1 = 16;
		c.V0 = c.V0 << 1;
		c.At = 0x801D0000;
		c.At = c.At + c.V0;
		bus.WriteU16(c.At - 0x1A90, (ushort)c.V1);
		goto L_801C2A84;
		L_801C2474:
		c.S0 = c.S4 & 0xFFFF;
		c.A0 = c.S0;
		c.V0 = 0x80040000;
		c.V0 = bus.ReadU32(c.V0 - 0x37B8);
		c.A1 = 8192;
		c.RA = 0x801C2490;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		c.V0 = (uint)((int)c.S0 < 22 ? 1 : 0);
		if (c.V0 != 0) {
			c.A0 = c.SP + 32;
		} else {
			c.A0 = c.SP + 32;
			c.V0 = (uint)((int)c.S0 < 20 ? 1 : 0);
			if (c.V0 == 0) {
				c.A1 = 0;
				goto L_801C24C8;
			}
			c.A1 = 0;
			c.At = 0x80090000;
			c.At = c.At + c.S0;
			c.V0 = bus.ReadU8(c.At + 0x7964);
			c.V0 = c.V0 ^ 2;
			c.At = 0x80090000;
			c.At = c.At + c.S0;
			bus.WriteU8(c.At + 0x7964, (byte)c.V0);
		}
		c.A1 = 0;
		L_801C24C8:
		c.A2 = 0;
		c.A3 = 0;
		// Sets flag 0x10000 in the word at 52. It then clears the rectangle at x 0, y 0x100, 64
		// wide and 16 high, built on the stack at SP+32, with all colour arguments 0.
		c.V0 = bus.ReadU32(c.S1 + 52);
		c.V1 = 0x10000;
		c.V0 = c.V0 | c.V1;
		bus.WriteU32(c.S1 + 52, c.V0);
		c.V0 = 0x100;
		bus.WriteU16(c.SP + 34, (ushort)c.V0);
		c.V0 = 0x40;
		bus.WriteU16(c.SP + 36, (ushort)c.V0);
		c.V0 = 0x10;
		bus.WriteU16(c.SP + 32, (ushort)0);
		bus.WriteU16(c.SP + 38, (ushort)c.V0);
		c.RA = 0x801C2504;
		SoTN_main.ClearImage(c, m);
		c.A3 = 0;
		c.T0 = 16;
		c.A0 = 0x80;
		// Sets up three records starting at the object's own record. Record 0 gets a fixed set of
		// values with 8 at 0x32. Records 1 and 2 get corners at x 0x80 and y 0xA7, and their byte
		// triples at 4, 0x10, 0x1C and 0x28 are zeroed. Record 1 then gets 0x80 in the third byte
		// of each triple and record 2 in the second byte, with 509 at 0x26 and 17 at 0x32.
		c.V1 = bus.ReadU32(c.S1 + 100);
		c.A1 = 0xA7;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.A2 = c.V0 + c.V1;
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			if (c.A3 != 0) {
				c.V0 = 3;
			} else {
				c.V0 = 3;
				c.V0 = 6;
				bus.WriteU8(c.A2 + 0x7, (byte)c.V0);
				c.V0 = 160;
				bus.WriteU16(c.A2 + 0xA, (ushort)c.V0);
				c.V0 = 240;
				bus.WriteU8(c.A2 + 0x18, (byte)c.V0);
				c.V0 = 417;
				bus.WriteU16(c.A2 + 0xE, (ushort)c.V0);
				c.V0 = 510;
				bus.WriteU16(c.A2 + 0x26, (ushort)c.V0);
				c.V0 = 8;
				bus.WriteU16(c.A2 + 0x1A, (ushort)c.T0);
				bus.WriteU16(c.A2 + 0x8, (ushort)c.T0);
				bus.WriteU8(c.A2 + 0xC, (byte)0);
				bus.WriteU8(c.A2 + 0xD, (byte)0);
				bus.WriteU8(c.A2 + 0x19, (byte)c.T0);
				goto L_801C2608;
			}
			bus.WriteU8(c.A2 + 0x7, (byte)c.V0);
			c.V0 = 1;
			bus.WriteU16(c.A2 + 0x2C, (ushort)c.A0);
			bus.WriteU16(c.A2 + 0x20, (ushort)c.A0);
			bus.WriteU16(c.A2 + 0x14, (ushort)c.A0);
			bus.WriteU16(c.A2 + 0x8, (ushort)c.A0);
			bus.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
			bus.WriteU16(c.A2 + 0x22, (ushort)c.A1);
			bus.WriteU16(c.A2 + 0x16, (ushort)c.A1);
			bus.WriteU16(c.A2 + 0xA, (ushort)c.A1);
			bus.WriteU8(c.A2 + 0x28, (byte)0);
			bus.WriteU8(c.A2 + 0x1C, (byte)0);
			bus.WriteU8(c.A2 + 0x10, (byte)0);
			bus.WriteU8(c.A2 + 0x4, (byte)0);
			bus.WriteU8(c.A2 + 0x29, (byte)0);
			bus.WriteU8(c.A2 + 0x1D, (byte)0);
			bus.WriteU8(c.A2 + 0x11, (byte)0);
			bus.WriteU8(c.A2 + 0x5, (byte)0);
			bus.WriteU8(c.A2 + 0x2A, (byte)0);
			bus.WriteU8(c.A2 + 0x1E, (byte)0);
			bus.WriteU8(c.A2 + 0x12, (byte)0);
			if (c.A3 != c.V0) {
				bus.WriteU8(c.A2 + 0x6, (byte)0);
			} else {
				bus.WriteU8(c.A2 + 0x6, (byte)0);
				bus.WriteU8(c.A2 + 0x2A, (byte)c.A0);
				bus.WriteU8(c.A2 + 0x1E, (byte)c.A0);
				bus.WriteU8(c.A2 + 0x12, (byte)c.A0);
				bus.WriteU8(c.A2 + 0x6, (byte)c.A0);
				goto L_801C25F8;
			}
			bus.WriteU8(c.A2 + 0x29, (byte)c.A0);
			bus.WriteU8(c.A2 + 0x1D, (byte)c.A0);
			bus.WriteU8(c.A2 + 0x11, (byte)c.A0);
			bus.WriteU8(c.A2 + 0x5, (byte)c.A0);
			L_801C25F8:
			c.V0 = 509;
			bus.WriteU16(c.A2 + 0x26, (ushort)c.V0);
			c.V0 = 17;
			L_801C2608:
			bus.WriteU16(c.A2 + 0x32, (ushort)c.V0);
			c.A2 = bus.ReadU32(c.A2 + 0x0);
			c.A3 = c.A3 + 1;
			c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
		} while (c.V0 != 0);
		// Advances the step by one through the shared store at L_801C291C.
		c.V0 = bus.ReadU16(c.S1 + 44);
		c.V0 = c.V0 + 1;
		goto L_801C291C;
		L_801C2634:
		c.S0 = 0;
		c.S3 = 0x80080000;
		c.S3 = c.S3 - 0x101C;
		c.V0 = c.S3;
		// A0 starts at the string whose pointer is stored at 0x80181D6C. The halfword at SP+40 is
		// the cursor that BO0_BlitChar advances.
		c.A0 = 0x80180000;
		c.A0 = bus.ReadU32(c.A0 + 0x1D6C);
		c.A3 = 0xBFF;
		bus.WriteU16(c.SP + 40, (ushort)0);
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			bus.WriteU8(c.V0 + 0x0, (byte)0);
			c.A3 = c.A3 - 1;
			if ((int)c.A3 < 0) break;
			c.V0 = c.V0 + 1;
		}
		c.V0 = c.V0 + 1;
		bus.WriteU16(c.SP + 40, (ushort)0);
		c.S2 = c.S4 << 4;
		// Draws characters until a zero byte, with BO0_BlitChar returning the next read position
		// in V0. At the first zero, S0 becomes 1 and A0 switches to the pointer at offset 0 of
		// this index's 16-byte entry, so two strings are drawn one after the other. The second
		// zero ends the loop.
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = bus.ReadU8(c.A0 + 0x0);
			if (c.V0 != 0) {
				c.A1 = c.SP + 40;
			} else {
				c.A1 = c.SP + 40;
				if (c.S0 != 0) {
					c.S0 = 1;
					break;
				}
				c.S0 = 1;
				c.V0 = 0x80040000;
				c.V0 = bus.ReadU32(c.V0 - 0x37B0);
				c.V0 = c.S2 + c.V0;
				c.A0 = bus.ReadU32(c.V0 + 0x0);
				continue;
			}
			c.A2 = c.S3;
			c.A3 = 0xC0;
			c.RA = 0x801C26AC;
			BO0_BlitChar(c, m);
			c.A0 = c.V0;
		}
		// Uploads the buffer with LoadTPage, passing tp, abr and x as 0 in registers and y 0x100,
		// width 0x180 and height 0x10 on the stack at SP+16 to SP+24.
		c.A0 = c.S3;
		c.A1 = 0;
		c.A2 = 0;
		c.A3 = 0;
		c.V0 = 0x100;
		bus.WriteU32(c.SP + 16, c.V0);
		c.V0 = 0x180;
		bus.WriteU32(c.SP + 20, c.V0);
		c.V0 = 0x10;
		bus.WriteU32(c.SP + 24, c.V0);
		c.RA = 0x801C26E0;
		SoTN_main.LoadTPage(c, m);
		// Resets the frame counter at 124, saves the final cursor (the drawn width) at 126 and
		// advances the step.
		c.V0 = bus.ReadU16(c.S1 + 44);
		bus.WriteU16(c.S1 + 124, (ushort)0);
		c.V1 = bus.ReadU16(c.SP + 40);
		c.V0 = c.V0 + 1;
		bus.WriteU16(c.S1 + 126, (ushort)c.V1);
		bus.WriteU16(c.S1 + 44, (ushort)c.V0);
		goto L_801C2A84;
		L_801C26FC:
		c.V1 = bus.ReadU32(c.S1 + 100);
		c.A3 = 0;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At = c.At + c.V0;
		c.A2 = bus.ReadU32(c.At + 0x6FEC);
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			if (c.A3 == 0) {
				c.A0 = bus.ReadU16(c.A2 + 0x16);
				c.A1 = bus.ReadU16(c.A2 + 0x2E);
				c.V0 = bus.ReadU16(c.A2 + 0x20);
				c.V1 = bus.ReadU16(c.A2 + 0x2C);
				c.A0 = c.A0 - 4;
				c.A1 = c.A1 + 2;
				c.V0 = c.V0 - 3;
				c.V1 = c.V1 + 3;
				bus.WriteU16(c.A2 + 0x20, (ushort)c.V0);
				bus.WriteU16(c.A2 + 0x2C, (ushort)c.V1);
			} else {
				c.A0 = bus.ReadU16(c.A2 + 0x16);
				c.A1 = bus.ReadU16(c.A2 + 0x2E);
				c.V0 = bus.ReadU16(c.A2 + 0x8);
				c.V1 = bus.ReadU16(c.A2 + 0x14);
				c.A0 = c.A0 - 2;
				c.A1 = c.A1 + 4;
				c.V0 = c.V0 - 3;
				c.V1 = c.V1 + 3;
				bus.WriteU16(c.A2 + 0x8, (ushort)c.V0);
				bus.WriteU16(c.A2 + 0x14, (ushort)c.V1);
			}
			bus.WriteU16(c.A2 + 0x16, (ushort)c.A0);
			bus.WriteU16(c.A2 + 0xA, (ushort)c.A0);
			bus.WriteU16(c.A2 + 0x2E, (ushort)c.A1);
			bus.WriteU16(c.A2 + 0x22, (ushort)c.A1);
			c.A2 = bus.ReadU32(c.A2 + 0x0);
			c.A3 = c.A3 + 1;
			c.V0 = (uint)((int)c.A3 < 2 ? 1 : 0);
		} while (c.V0 != 0);
		goto L_801C28F0;
		L_801C27AC:
		c.A3 = 0;
		c.A2 = 0x92490000;
		c.A1 = bus.ReadU16(c.S1 + 124);
		c.A2 = c.A2 | 0x2493;
		c.V0 = c.A1 + 1;
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.A0 = c.A1 << 4;
		c.A0 = c.A0 - c.A1;
		c.A0 = c.A0 << 3;
		{ var _m = (long)(int)c.A0 * (long)(int)c.A2; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
		c.V0 = 0x80;
		c.T1 = c.V0 - c.V1;
		c.T0 = c.V1 + 0x80;
		c.V1 = bus.ReadU32(c.S1 + 100);
		c.A1 = c.A1 << 1;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At = c.At + c.V0;
		c.A2 = bus.ReadU32(c.At + 0x6FEC);
		c.V0 = c.HI;
		c.V0 = c.V0 + c.A0;
		c.V0 = (uint)((int)c.V0 >> 2);
		c.A0 = (uint)((int)c.A0 >> 31);
		c.A0 = c.V0 - c.A0;
		// For the first record, 0x20 and 0x2C take q + 104 and 0x98 - q, and 0x14 and 0x8 take T1
		// and T0; the other two records swap these fields. The y values are table halfwords plus
		// 0xA7, indexed by t, and one byte per record drops by 16 each frame. Example: t = 0 gives
		// edges 116 and 140, and t = 7 gives 32 and 224 with q = 120.
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			if (c.A3 != 0) {
				c.V0 = c.A0 + 104;
			} else {
				c.V0 = c.A0 + 104;
				bus.WriteU16(c.A2 + 0x20, (ushort)c.V0);
				c.V0 = 0x98;
				c.V0 = c.V0 - c.A0;
				bus.WriteU16(c.A2 + 0x14, (ushort)c.T1);
				bus.WriteU16(c.A2 + 0x8, (ushort)c.T0);
				bus.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
				c.At = 0x80180000;
				c.At = c.At + c.A1;
				c.V0 = bus.ReadU16(c.At + 0x1D80);
				c.V0 = c.V0 + 0xA7;
				bus.WriteU16(c.A2 + 0x16, (ushort)c.V0);
				bus.WriteU16(c.A2 + 0xA, (ushort)c.V0);
				c.V0 = bus.ReadU8(c.A2 + 0x2A);
				c.At = 0x80180000;
				c.At = c.At + c.A1;
				c.V1 = bus.ReadU16(c.At + 0x1D70);
				c.V0 = c.V0 - 0x10;
				c.V1 = c.V1 + 0xA7;
				bus.WriteU8(c.A2 + 0x2A, (byte)c.V0);
				bus.WriteU8(c.A2 + 0x1E, (byte)c.V0);
				goto L_801C28D8;
			}
			bus.WriteU16(c.A2 + 0x8, (ushort)c.V0);
			c.V0 = 0x98;
			c.V0 = c.V0 - c.A0;
			bus.WriteU16(c.A2 + 0x14, (ushort)c.V0);
			bus.WriteU16(c.A2 + 0x2C, (ushort)c.T1);
			bus.WriteU16(c.A2 + 0x20, (ushort)c.T0);
			c.At = 0x80180000;
			c.At = c.At + c.A1;
			c.V0 = bus.ReadU16(c.At + 0x1D90);
			c.V0 = c.V0 + 0xA7;
			bus.WriteU16(c.A2 + 0x16, (ushort)c.V0);
			bus.WriteU16(c.A2 + 0xA, (ushort)c.V0);
			c.V0 = bus.ReadU8(c.A2 + 0x11);
			c.At = 0x80180000;
			c.At = c.At + c.A1;
			c.V1 = bus.ReadU16(c.At + 0x1DA0);
			c.V0 = c.V0 - 0x10;
			c.V1 = c.V1 + 0xA7;
			bus.WriteU8(c.A2 + 0x11, (byte)c.V0);
			bus.WriteU8(c.A2 + 0x5, (byte)c.V0);
			L_801C28D8:
			bus.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
			bus.WriteU16(c.A2 + 0x22, (ushort)c.V1);
			c.A2 = bus.ReadU32(c.A2 + 0x0);
			c.A3 = c.A3 + 1;
			c.V0 = (uint)((int)c.A3 < 3 ? 1 : 0);
		} while (c.V0 != 0);
		L_801C28F0:
		c.V0 = bus.ReadU16(c.S1 + 124);
		c.V1 = 8;
		c.V0 = c.V0 + 1;
		bus.WriteU16(c.S1 + 124, (ushort)c.V0);
		c.V0 = c.V0 & 0xFFFF;
		if (c.V0 != c.V1) {
			goto L_801C2A84;
		}
		c.V0 = bus.ReadU16(c.S1 + 44);
		bus.WriteU16(c.S1 + 124, (ushort)0);
		c.V0 = c.V0 + 1;
		L_801C291C:
		bus.WriteU16(c.S1 + 44, (ushort)c.V0);
		goto L_801C2A84;
		L_801C2924:
		c.V1 = bus.ReadU32(c.S1 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.A2 = c.V0 + c.V1;
		c.V1 = bus.ReadU16(c.S1 + 126);
		c.V0 = 0x80;
		bus.WriteU16(c.A2 + 0x32, (ushort)0);
		c.V0 = c.V0 - c.V1;
		bus.WriteU16(c.A2 + 0x8, (ushort)c.V0);
		c.V0 = bus.ReadU16(c.S1 + 124);
		c.V0 = c.V0 + 1;
		bus.WriteU16(c.S1 + 124, (ushort)c.V0);
		c.V0 = bus.ReadU16(c.S1 + 124);
		c.V0 = (uint)((int)c.V0 < 97 ? 1 : 0);
		if (c.V0 != 0) {
			goto L_801C2A84;
		}
		L_801C2984:
		c.A0 = c.S1;
		c.RA = 0x801C298C;
		DestroyEntity_bo0(c, m);
		goto L_801C2DCC;
		L_801C2994:
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		// Entered from the spawn search with A2 at a free record (0x32 == 8). It becomes a quad 12
		// units across, centred on the object position at 2 and 6 plus one of 8 offsets from the
		// tables at 0x80181DB0 and 0x80181DC0, chosen by the spawn count at 130 & 7. Its bytes
		// start at 0x80, the age at 0x13 is reset, and 0x37 at 0x32 marks it live.
		c.V0 = 0x1A;
		bus.WriteU16(c.A2 + 0x1A, (ushort)c.V0);
		c.V0 = 0x1B1;
		bus.WriteU16(c.A2 + 0xE, (ushort)c.V0);
		c.V0 = 0x10;
		bus.WriteU8(c.A2 + 0x30, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x18, (byte)c.V0);
		c.V0 = 0x50;
		bus.WriteU8(c.A2 + 0x19, (byte)c.V0);
		bus.WriteU8(c.A2 + 0xD, (byte)c.V0);
		c.V0 = 0x60;
		bus.WriteU8(c.A2 + 0x24, (byte)0);
		bus.WriteU8(c.A2 + 0xC, (byte)0);
		bus.WriteU8(c.A2 + 0x31, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x25, (byte)c.V0);
		c.V1 = bus.ReadU16(c.S1 + 130);
		c.S0 = bus.ReadU16(c.S1 + 2);
		c.V1 = c.V1 & 7;
		c.V1 = c.V1 << 1;
		c.At = 0x80180000;
		c.At = c.At + c.V1;
		c.V0 = bus.ReadU16(c.At + 0x1DB0);
		c.V0 = c.S0 + c.V0;
		c.A0 = c.V0 - 6;
		c.V0 = c.V0 + 6;
		bus.WriteU16(c.A2 + 0x20, (ushort)c.A0);
		bus.WriteU16(c.A2 + 0x8, (ushort)c.A0);
		bus.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
		bus.WriteU16(c.A2 + 0x14, (ushort)c.V0);
		c.S0 = bus.ReadU16(c.S1 + 6);
		c.At = 0x80180000;
		c.At = c.At + c.V1;
		c.V1 = bus.ReadU16(c.At + 0x1DC0);
		c.V0 = 0x80;
		bus.WriteU8(c.A2 + 0x28, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x1C, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x10, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x4, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x29, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x1D, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x11, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x5, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x2A, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x1E, (byte)c.V0);
		c.V1 = c.S0 + c.V1;
		c.A0 = c.V1 - 6;
		c.V1 = c.V1 + 6;
		bus.WriteU16(c.A2 + 0x16, (ushort)c.A0);
		bus.WriteU16(c.A2 + 0xA, (ushort)c.A0);
		bus.WriteU16(c.A2 + 0x2E, (ushort)c.V1);
		bus.WriteU16(c.A2 + 0x22, (ushort)c.V1);
		bus.WriteU8(c.A2 + 0x12, (byte)c.V0);
		bus.WriteU8(c.A2 + 0x6, (byte)c.V0);
		c.V0 = 0x7F;
		bus.WriteU16(c.A2 + 0x26, (ushort)c.V0);
		c.V0 = 0x37;
		bus.WriteU8(c.A2 + 0x13, (byte)0);
		bus.WriteU16(c.A2 + 0x32, (ushort)c.V0);
		goto L_801C2B28;
		L_801C2A84:
		c.V0 = bus.ReadU16(c.S1 + 44);
		c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
		if (c.V0 == 0) {
			goto L_801C2B58;
		}
		c.A1 = 0x80040000;
		c.A1 = bus.ReadU16(c.A1 - 0x3668);
		c.A0 = c.S1;
		c.RA = 0x801C2AA8;
		BO0_BlinkItem(c, m);
		c.V0 = bus.ReadU32(c.S1 + 100);
		c.A3 = 2;
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V0 = 0x80080000;
		c.V0 = c.V0 + 0x6FEC;
		c.A2 = c.V1 + c.V0;
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A2 = bus.ReadU32(c.A2 + 0x0);
			c.A3 = c.A3 - 1;
		} while ((int)c.A3 >= 0);
		c.V0 = bus.ReadU16(c.S1 + 128);
		if (c.V0 != 0) {
			c.A3 = 0;
			goto L_801C2B48;
		}
		c.A3 = 0;
		c.V1 = 8;
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = bus.ReadU16(c.A2 + 0x32);
			if (c.V0 == c.V1) {
				c.A3 = c.A3 + 1;
				goto L_801C2994;
			}
			c.A3 = c.A3 + 1;
			c.A2 = bus.ReadU32(c.A2 + 0x0);
			c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
		} while (c.V0 != 0);
		L_801C2B28:
		c.V0 = bus.ReadU16(c.S1 + 130);
		c.V1 = 4;
		bus.WriteU16(c.S1 + 128, (ushort)c.V1);
		c.V0 = c.V0 + 1;
		bus.WriteU16(c.S1 + 130, (ushort)c.V0);
		goto L_801C2B58;
		L_801C2B48:
		c.V0 = bus.ReadU16(c.S1 + 128);
		c.V0 = c.V0 - 1;
		bus.WriteU16(c.S1 + 128, (ushort)c.V0);
		L_801C2B58:
		c.V0 = bus.ReadU32(c.S1 + 100);
		c.A3 = 2;
		c.V1 = c.V0 << 1;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V1 = c.V1 + c.V0;
		c.V1 = c.V1 << 2;
		c.V0 = 0x80080000;
		c.V0 = c.V0 + 0x6FEC;
		c.A2 = c.V1 + c.V0;
		do {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.A2 = bus.ReadU32(c.A2 + 0x0);
			c.A3 = c.A3 - 1;
		} while ((int)c.A3 >= 0);
		if (c.A2 == 0) {
			c.A3 = 8;
		} else {
			c.A3 = 8;
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = bus.ReadU16(c.A2 + 0x32);
				if (c.V0 != c.A3) {
					c.V0 = bus.ReadU8(c.A2 + 0x13);
					c.V0 = c.V0 & 3;
					if (c.V0 != 0) {
						c.V1 = bus.ReadU16(c.A2 + 0x16);
						c.A0 = bus.ReadU16(c.A2 + 0x2E);
						c.V0 = c.V1 - 1;
						bus.WriteU16(c.A2 + 0x16, (ushort)c.V0);
						c.V0 = c.A0 - 1;
						bus.WriteU16(c.A2 + 0xA, (ushort)c.V1);
						bus.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
						bus.WriteU16(c.A2 + 0x22, (ushort)c.A0);
					} else {
						c.V0 = bus.ReadU16(c.A2 + 0x2E);
						c.V1 = bus.ReadU16(c.A2 + 0x20);
						c.A0 = bus.ReadU16(c.A2 + 0x2C);
						c.V0 = c.V0 - 2;
						bus.WriteU16(c.A2 + 0x2E, (ushort)c.V0);
						bus.WriteU16(c.A2 + 0x22, (ushort)c.V0);
						c.V0 = c.V1 + 1;
						bus.WriteU16(c.A2 + 0x20, (ushort)c.V0);
						c.V0 = c.A0 - 1;
						bus.WriteU16(c.A2 + 0x8, (ushort)c.V1);
						bus.WriteU16(c.A2 + 0x2C, (ushort)c.V0);
						bus.WriteU16(c.A2 + 0x14, (ushort)c.A0);
					}
					c.V1 = bus.ReadU8(c.A2 + 0x28);
					c.A0 = bus.ReadU8(c.A2 + 0x29);
					c.V0 = bus.ReadU8(c.A2 + 0x13);
					c.V1 = c.V1 - 6;
					c.V0 = c.V0 + 1;
					bus.WriteU8(c.A2 + 0x13, (byte)c.V0);
					c.V0 = bus.ReadU8(c.A2 + 0x2A);
					c.A1 = bus.ReadU8(c.A2 + 0x13);
					c.A0 = c.A0 - 6;
					bus.WriteU8(c.A2 + 0x28, (byte)c.V1);
					bus.WriteU8(c.A2 + 0x1C, (byte)c.V1);
					bus.WriteU8(c.A2 + 0x10, (byte)c.V1);
					bus.WriteU8(c.A2 + 0x4, (byte)c.V1);
					bus.WriteU8(c.A2 + 0x29, (byte)c.A0);
					bus.WriteU8(c.A2 + 0x1D, (byte)c.A0);
					bus.WriteU8(c.A2 + 0x11, (byte)c.A0);
					bus.WriteU8(c.A2 + 0x5, (byte)c.A0);
					c.V0 = c.V0 - 6;
					c.A1 = (uint)((int)c.A1 < 0x11 ? 1 : 0);
					bus.WriteU8(c.A2 + 0x2A, (byte)c.V0);
					bus.WriteU8(c.A2 + 0x1E, (byte)c.V0);
					bus.WriteU8(c.A2 + 0x12, (byte)c.V0);
					if (c.A1 != 0) {
						bus.WriteU8(c.A2 + 0x6, (byte)c.V0);
					} else {
						bus.WriteU8(c.A2 + 0x6, (byte)c.V0);
						bus.WriteU16(c.A2 + 0x32, (ushort)c.A3);
					}
				}
				c.A2 = bus.ReadU32(c.A2 + 0x0);
			} while (c.A2 != 0);
		}
		L_801C2DCC:
		c.RA = bus.ReadU32(c.SP + 72);
		c.S5 = bus.ReadU32(c.SP + 68);
		c.S4 = bus.ReadU32(c.SP + 64);
		c.S3 = bus.ReadU32(c.SP + 60);
		c.S2 = bus.ReadU32(c.SP + 56);
		c.S1 = bus.ReadU32(c.SP + 52);
		c.S0 = bus.ReadU32(c.SP + 48);
		c.SP = c.SP + 80;
		return;
		L_801C2DF4:
		c.A0 = 0x80180000;
		c.A0 += 1536;
		c.RA = 0x801C2E04;
		BO0_InitializeEntity(c, m);
		c.V1 = 0x10000;
		c.V0 = bus.ReadU32(c.S0 + 52);
		c.A0 = bus.ReadU16(c.S0 + 48);
		c.V0 = c.V0 | c.V1;
		c.V1 = 0x8000000;
		c.V0 = c.V0 ^ c.V1;
		if (c.A0 != 0) {
			bus.WriteU32(c.S0 + 52, c.V0);
		} else {
			bus.WriteU32(c.S0 + 52, c.V0);
			c.V0 = 0x60;
			bus.WriteU16(c.S0 + 48, (ushort)c.V0);
		}
		// Calls the same function pointer as the first setup, here with A1 3. A result of -1
		// resets the step to 0 and exits.
		c.A0 = 4;
		c.V0 = 0x80040000;
		c.V0 = bus.ReadU32(c.V0 - 0x3848);
		c.A1 = 3;
		c.RA = 0x801C2E44;
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = 0xFFFFFFFF;
		if (c.A0 != c.V0) {
			c.V0 = c.A0 << 1;
		} else {
			c.V0 = c.A0 << 1;
			bus.WriteU16(c.S0 + 44, (ushort)0);
			goto L_801C32E8;
		}
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.A1 = c.V0 + c.V1;
		// Stores the index at 100, sets flag 0x800000 and puts 8 at 0x32 of every record in the
		// list.
		c.V0 = bus.ReadU32(c.S0 + 52);
		c.V1 = 0x800000;
		bus.WriteU32(c.S0 + 100, c.A0);
		c.V0 = c.V0 | c.V1;
		if (c.A1 == 0) {
			bus.WriteU32(c.S0 + 52, c.V0);
		} else {
			bus.WriteU32(c.S0 + 52, c.V0);
			c.V0 = 8;
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				bus.WriteU16(c.A1 + 0x32, (ushort)c.V0);
				c.A1 = bus.ReadU32(c.A1 + 0x0);
			} while (c.A1 != 0);
		}
		// The word at 124 points at a byte stream whose first two bytes become the width (stored
		// at 128) and the height (stored at 130). The pointer is advanced past them to the text.
		c.A0 = bus.ReadU32(c.S0 + 124);
		c.V0 = bus.ReadU8(c.A0 + 0x0);
		bus.WriteU16(c.S0 + 128, (ushort)c.V0);
		c.V0 = bus.ReadU32(c.S0 + 124);
		c.V1 = bus.ReadU8(c.A0 + 0x1);
		c.V0 = c.V0 + 2;
		bus.WriteU32(c.S0 + 124, c.V0);
		bus.WriteU16(c.S0 + 130, (ushort)c.V1);
		goto L_801C32E8;
		L_801C2ED8:
		c.A0 = c.SP + 32;
		c.A1 = 0;
		c.A2 = 0;
		c.V0 = 0x180;
		bus.WriteU16(c.SP + 34, (ushort)c.V0);
		c.V0 = 0x40;
		bus.WriteU16(c.SP + 32, (ushort)0);
		bus.WriteU16(c.SP + 36, (ushort)c.V0);
		c.V0 = bus.ReadU16(c.S0 + 130);
		c.A3 = 0;
		bus.WriteU16(c.SP + 38, (ushort)c.V0);
		c.RA = 0x801C2F08;
		SoTN_main.ClearImage(c, m);
		c.V1 = bus.ReadU32(c.S0 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0x80080000;
		c.V1 = c.V1 + 0x6FEC;
		c.A1 = c.V0 + c.V1;
		if (c.A1 == 0) {
			c.A2 = 0;
		} else {
			// Record 0 gets a box centred on the object: x = pos2 - width/2 and y = pos6 -
			// height/2, with the width and height bytes at 0x18 and 0x19. The other records get x
			// edges 4 outside each side. Record 1 takes y 4 above the box top, and later records
			// take y 4 below the bottom. Example: x 128 and width 64 give 96 for record 0 and
			// edges at 92 and 164.
			c.A2 = 0;
			c.A0 = 0x80;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				if (c.A2 != 0) {
					c.V0 = 3;
				} else {
					c.V0 = 3;
					c.V0 = 6;
					bus.WriteU8(c.A1 + 0x7, (byte)c.V0);
					c.V0 = 0x10;
					bus.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
					c.V0 = bus.ReadU16(c.S0 + 128);
					c.V1 = bus.ReadU16(c.S0 + 2);
					c.V0 = c.V0 >> 1;
					c.V1 = c.V1 - c.V0;
					bus.WriteU16(c.A1 + 0x8, (ushort)c.V1);
					c.V0 = bus.ReadU16(c.S0 + 130);
					c.V1 = bus.ReadU16(c.S0 + 6);
					bus.WriteU8(c.A1 + 0xC, (byte)0);
					bus.WriteU8(c.A1 + 0xD, (byte)c.A0);
					c.V0 = c.V0 >> 1;
					c.V1 = c.V1 - c.V0;
					bus.WriteU16(c.A1 + 0xA, (ushort)c.V1);
					c.V0 = bus.ReadU8(c.S0 + 128);
					bus.WriteU8(c.A1 + 0x18, (byte)c.V0);
					c.V1 = bus.ReadU8(c.S0 + 130);
					c.V0 = 0x1A1;
					bus.WriteU16(c.A1 + 0xE, (ushort)c.V0);
					c.V0 = 0x1FD;
					bus.WriteU16(c.A1 + 0x26, (ushort)c.V0);
					c.V0 = 8;
					bus.WriteU16(c.A1 + 0x32, (ushort)c.V0);
					bus.WriteU8(c.A1 + 0x19, (byte)c.V1);
					goto L_801C3098;
				}
				bus.WriteU8(c.A1 + 0x7, (byte)c.V0);
				c.V1 = bus.ReadU16(c.S0 + 128);
				c.V0 = bus.ReadU16(c.S0 + 2);
				c.V1 = c.V1 >> 1;
				c.V0 = c.V0 - c.V1;
				c.V0 = c.V0 - 4;
				bus.WriteU16(c.A1 + 0x20, (ushort)c.V0);
				bus.WriteU16(c.A1 + 0x8, (ushort)c.V0);
				c.V1 = bus.ReadU16(c.S0 + 128);
				c.V0 = bus.ReadU16(c.S0 + 2);
				bus.WriteU8(c.A1 + 0x28, (byte)0);
				bus.WriteU8(c.A1 + 0x1C, (byte)0);
				bus.WriteU8(c.A1 + 0x10, (byte)0);
				bus.WriteU8(c.A1 + 0x4, (byte)0);
				bus.WriteU8(c.A1 + 0x29, (byte)0);
				bus.WriteU8(c.A1 + 0x1D, (byte)0);
				bus.WriteU8(c.A1 + 0x11, (byte)0);
				bus.WriteU8(c.A1 + 0x5, (byte)0);
				bus.WriteU8(c.A1 + 0x2A, (byte)0);
				bus.WriteU8(c.A1 + 0x1E, (byte)0);
				bus.WriteU8(c.A1 + 0x12, (byte)0);
				bus.WriteU8(c.A1 + 0x6, (byte)0);
				c.V1 = c.V1 >> 1;
				c.V0 = c.V0 + c.V1;
				c.V0 = c.V0 + 4;
				bus.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
				bus.WriteU16(c.A1 + 0x14, (ushort)c.V0);
				c.V0 = 1;
				if (c.A2 == c.V0) {
					c.V1 = bus.ReadU16(c.S0 + 130);
					c.V0 = bus.ReadU16(c.S0 + 6);
					bus.WriteU8(c.A1 + 0x2A, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x1E, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x12, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x6, (byte)c.A0);
					c.V1 = c.V1 >> 1;
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 - 4;
				} else {
					c.V1 = bus.ReadU16(c.S0 + 130);
					c.V0 = bus.ReadU16(c.S0 + 6);
					bus.WriteU8(c.A1 + 0x29, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x1D, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x11, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x5, (byte)c.A0);
					c.V1 = c.V1 >> 1;
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 + 4;
				}
				bus.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
				bus.WriteU16(c.A1 + 0x22, (ushort)c.V0);
				bus.WriteU16(c.A1 + 0x16, (ushort)c.V0);
				bus.WriteU16(c.A1 + 0xA, (ushort)c.V0);
				c.V0 = 0x1FC;
				bus.WriteU16(c.A1 + 0x26, (ushort)c.V0);
				c.V0 = 0x11;
				bus.WriteU16(c.A1 + 0x32, (ushort)c.V0);
				L_801C3098:
				c.A1 = bus.ReadU32(c.A1 + 0x0);
				if (c.A1 == 0) break;
				c.A2 = c.A2 + 1;
			}
			c.A2 = c.A2 + 1;
		}
		c.V0 = bus.ReadU16(c.S0 + 44);
		c.V0 = c.V0 + 1;
		goto L_801C3284;
		L_801C30B4:
		c.V0 = bus.ReadU16(c.S0 + 128);
		c.V1 = bus.ReadU16(c.S0 + 130);
		c.V0 = c.V0 >> 1;
		{ var _m = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
		c.S2 = 0x80080000;
		c.S2 = c.S2 - 0x101C;
		c.S1 = c.S2;
		c.A0 = bus.ReadU32(c.S0 + 124);
		c.A2 = 0;
		c.V0 = c.LO;
		if ((int)c.V0 <= 0) {
			bus.WriteU16(c.SP + 40, (ushort)0);
		} else {
			bus.WriteU16(c.SP + 40, (ushort)0);
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				bus.WriteU8(c.S1 + 0x0, (byte)0);
				c.V0 = bus.ReadU16(c.S0 + 128);
				c.V1 = bus.ReadU16(c.S0 + 130);
				c.V0 = c.V0 >> 1;
				{ var _m = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
				c.A2 = c.A2 + 1;
				c.V0 = c.LO;
				c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
				if (c.V0 == 0) break;
				c.S1 = c.S1 + 1;
			}
			c.S1 = c.S1 + 1;
			c.S1 = c.S2;
		}
		// Draws the text with a stride of width/2 bytes. Byte 1 resets the cursor and moves S1 to
		// buffer + width*8, which is 16 rows of width/2 bytes down. Byte 0 ends the text.
		c.S3 = 1;
		while (true) {
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = bus.ReadU8(c.A0 + 0x0);
			if (c.V0 == 0) {
				c.A1 = 0;
				break;
			}
			c.A1 = 0;
			if (c.V0 != c.S3) {
				c.A1 = c.SP + 40;
			} else {
				c.A1 = c.SP + 40;
				c.V0 = bus.ReadU16(c.S0 + 128);
				c.A0 = c.A0 + 1;
				bus.WriteU16(c.SP + 40, (ushort)0);
				c.V0 = c.V0 << 3;
				c.S1 = c.S2 + c.V0;
				continue;
			}
			c.A3 = bus.ReadU16(c.S0 + 128);
			c.A2 = c.S1;
			c.A3 = c.A3 >> 1;
			c.RA = 0x801C3154;
			BO0_BlitChar(c, m);
			c.A0 = c.V0;
		}
		// Uploads the buffer with LoadTPage at y 0x180, with the width and height from 128 and
		// 130, then resets the counter at 134 and advances the step.
		c.A0 = c.S2;
		c.V0 = 0x180;
		bus.WriteU32(c.SP + 16, c.V0);
		c.V0 = bus.ReadU16(c.S0 + 128);
		c.A2 = 0;
		bus.WriteU32(c.SP + 20, c.V0);
		c.V0 = bus.ReadU16(c.S0 + 130);
		c.A3 = 0;
		bus.WriteU32(c.SP + 24, c.V0);
		c.RA = 0x801C3184;
		SoTN_main.LoadTPage(c, m);
		goto L_801C3278;
		L_801C318C:
		c.V0 = bus.ReadU16(c.S0 + 134);
		c.V1 = bus.ReadU32(c.S0 + 100);
		c.V0 = c.V0 + 1;
		bus.WriteU16(c.S0 + 134, (ushort)c.V0);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At = c.At + c.V0;
		c.A1 = bus.ReadU32(c.At + 0x6FEC);
		if (c.A1 == 0) {
			c.A2 = 0;
		} else {
			c.A2 = 0;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				if (c.A2 == 0) {
					c.V0 = bus.ReadU16(c.S0 + 130);
					c.V1 = bus.ReadU16(c.S0 + 134);
					c.V0 = c.V0 + 8;
					{ var _m = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
					c.V0 = c.LO;
					if ((int)c.V0 < 0) {
						c.V0 = c.V0 + 7;
					}
					c.V0 = (uint)((int)c.V0 >> 3);
					c.V1 = bus.ReadU16(c.A1 + 0xA);
					c.A0 = bus.ReadU8(c.A1 + 0x12);
					c.V1 = c.V1 + c.V0;
					c.A0 = c.A0 - 16;
					bus.WriteU16(c.A1 + 0x2E, (ushort)c.V1);
					bus.WriteU16(c.A1 + 0x22, (ushort)c.V1);
					bus.WriteU8(c.A1 + 0x12, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x6, (byte)c.A0);
				} else {
					c.V0 = bus.ReadU16(c.S0 + 130);
					c.V1 = bus.ReadU16(c.S0 + 134);
					c.V0 = c.V0 + 8;
					{ var _m = (long)(int)c.V0 * (long)(int)c.V1; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
					c.V0 = c.LO;
					if ((int)c.V0 < 0) {
						c.V0 = c.V0 + 7;
					}
					c.V0 = (uint)((int)c.V0 >> 3);
					c.V1 = bus.ReadU16(c.A1 + 0x22);
					c.A0 = bus.ReadU8(c.A1 + 0x29);
					c.V1 = c.V1 - c.V0;
					c.A0 = c.A0 - 16;
					bus.WriteU16(c.A1 + 0x16, (ushort)c.V1);
					bus.WriteU16(c.A1 + 0xA, (ushort)c.V1);
					bus.WriteU8(c.A1 + 0x29, (byte)c.A0);
					bus.WriteU8(c.A1 + 0x1D, (byte)c.A0);
				}
				c.A1 = bus.ReadU32(c.A1 + 0x0);
				if (c.A1 == 0) break;
				c.A2 = c.A2 + 1;
			}
			c.A2 = c.A2 + 1;
		}
		c.V1 = bus.ReadU16(c.S0 + 134);
		c.V0 = 8;
		if (c.V1 != c.V0) {
			goto L_801C32E8;
		}
		L_801C3278:
		c.V0 = bus.ReadU16(c.S0 + 44);
		bus.WriteU16(c.S0 + 134, (ushort)0);
		c.V0 = c.V0 + 1;
		L_801C3284:
		bus.WriteU16(c.S0 + 44, (ushort)c.V0);
		goto L_801C32E8;
		L_801C3290:
		c.V1 = bus.ReadU32(c.S0 + 100);
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.At = 0x80080000;
		c.At = c.At + c.V0;
		bus.WriteU16(c.At + 0x701E, (ushort)0);
		c.V0 = bus.ReadU16(c.S0 + 134);
		c.V0 = c.V0 + 1;
		bus.WriteU16(c.S0 + 134, (ushort)c.V0);
		c.V1 = bus.ReadU16(c.S0 + 134);
		c.V0 = bus.ReadU16(c.S0 + 48);
		c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
		if (c.V0 != 0) {
			c.A0 = c.S0;
			c.RA = 0x801C32E8;
			DestroyEntity_bo0(c, m);
		}
		L_801C32E8:
		c.RA = bus.ReadU32(c.SP + 72);
		c.S3 = bus.ReadU32(c.SP + 68);
		c.S2 = bus.ReadU32(c.SP + 64);
		c.S1 = bus.ReadU32(c.SP + 60);
		c.S0 = bus.ReadU32(c.SP + 56);
		c.SP = c.SP + 80;
	}
}
