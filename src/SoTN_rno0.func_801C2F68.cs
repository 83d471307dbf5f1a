/*
 * Runs one call's worth of a staged effect driven by a shared record O, whose pointer is the word
 * at 2147942400 - 15432. The u16 at O+46 is a step index that picks a handler from a jump table.
 * Each handler edits a linked list of 52-byte records (word 0 is the link) held at O+124 and
 * O+144, and may increment the step. Once the byte at O+141 is nonzero, a common tail transforms
 * and lights an eight-record ring every call. It returns 1 when an allocation fails or the last
 * counter runs out, and 0 otherwise.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno0
{

	// module rno0 vram 0x801C2F68
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C2F68(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
	{
		var p = (ZalriVel.Runtime.Memory.PSMemory)m;
		ulong tmp;
		
		// O is loaded here only to read its step; every block below reloads it from the same
		// address before using it again.
		c.V0 = 2147942400u;
		c.V0 = p.ReadU32(c.V0 - 15432);
		// 192-byte frame: the saved registers sit at SP+152..188, and the ring-drawing tail uses
		// SP+16..136 as scratch vectors, matrices and a stashed screen offset.
		c.SP = c.SP - 192;
		p.WriteU32(c.SP + 188, c.RA);
		p.WriteU32(c.SP + 184, c.FP);
		p.WriteU32(c.SP + 180, c.S7);
		p.WriteU32(c.SP + 176, c.S6);
		p.WriteU32(c.SP + 172, c.S5);
		p.WriteU32(c.SP + 168, c.S4);
		p.WriteU32(c.SP + 164, c.S3);
		p.WriteU32(c.SP + 160, c.S2);
		p.WriteU32(c.SP + 156, c.S1);
		p.WriteU32(c.SP + 152, c.S0);

		// Step values 0-8 go through the jump table; 9 or more skips straight to the common tail
		// at L_801C38E0.
		c.V1 = p.ReadU16(c.V0 + 46);
		c.V0 = (c.V1 < 9) ? 1u : 0u;
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
		} else {
			// Table entries are 4 bytes wide, so step 3 reads the word at 2149253120 + 23596 + 12.
			c.V0 = c.V1 << 2;
			c.At = 2149253120u;
			c.At = c.At + c.V0;
			c.V0 = p.ReadU32(c.At + 23596);
	
			// The table holds code addresses; each known address maps to its label below, and any
			// other address is handed to Dispatcher.Call before returning.
			uint v0 = c.V0;
			if (v0 <= 0x801C33CC) {
				if (v0 <= 0x801C3314) {
					if (v0 == 0x801C2FC8) goto L_801C2FC8;
					if (v0 == 0x801C3314) goto L_801C3314;
				} else {
					if (v0 == 0x801C33BC) goto L_801C33BC;
					if (v0 == 0x801C33CC) goto L_801C33CC;
				}
			} else if (v0 <= 0x801C3718) {
				if (v0 == 0x801C3554) goto L_801C3554;
				if (v0 == 0x801C3718) goto L_801C3718;
			} else {
				if (v0 == 0x801C3824) goto L_801C3824;
				if (v0 == 0x801C38E0) goto L_801C38E0;
			}
			Dispatcher.Call(c, m, c.V0);
			return;
		// Setup case: clears the O+141 phase byte so the tail stays idle this call, then asks the
		// function stored at 2147745792 - 14408 for records, passing 4 and 14.
		L_801C2FC8:
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.A0 = 4;
			p.WriteU8(c.V0 + 141, 0);
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 14408);
			c.A1 = 14;
			c.RA = 0x801C2FEC;
			Dispatcher.Call(c, m, c.V0);

			// The result is sign-extended from 16 bits, so a returned 0xFFFF compares equal to -1
			// below.
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xffffffff;
			// With no index, the method skips all setup and returns 1.
			if (c.A1 == c.V0) {
				c.V0 = c.A1 << 1;
				goto L_ReturnOne;
			}
			// Shifts and adds compute index*52: for index 3, ((3*2+3)*4+3)*4 = 156 = 3*52, an
			// offset into the record array at 2148007936 + 28652.
			c.V0 = c.A1 << 1;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.A0 = 2148007936u;
			c.A0 = c.A0 + 28652;
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.S3 = c.V0 + c.A0;
			c.V0 = p.ReadU32(c.V1 + 52);
			// O keeps the raw index at +100 and the head record at +124. It also sets bit 0x800000
			// in its word at +52.
			p.WriteU32(c.V1 + 100, c.A1);
			c.A1 = p.ReadU16(c.V1 + 20);
			c.A0 = 0x800000;
			p.WriteU32(c.V1 + 124, c.S3);
			c.V0 = c.V0 | c.A0;
			// The u16 at O+20 works as a mirror flag. When it is set, the head's bytes at 12 and
			// 24 are 255 and 216 and x is O+2 minus 26. When it is clear, they are 216 and 255 and
			// x is O+2 minus 13.
			if (c.A1 == 0) {
				p.WriteU32(c.V1 + 52, c.V0);
			} else {
				p.WriteU32(c.V1 + 52, c.V0);
				c.V0 = 255;
				p.WriteU8(c.S3 + 12, (byte)c.V0);
				c.V0 = 216;
				p.WriteU8(c.S3 + 24, (byte)c.V0);
				c.V0 = 2147942400u;
				c.V0 = p.ReadU32(c.V0 - 15432);
				c.V0 = p.ReadU16(c.V0 + 2);
				c.V0 = c.V0 - 26;
				goto L_StorePosition;
			}
			c.V0 = 216;
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			c.V0 = 255;
			p.WriteU8(c.S3 + 24, (byte)c.V0);
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.V0 = p.ReadU16(c.V0 + 2);
			c.V0 = c.V0 - 13;
		// Head record: its three colour bytes at 4-6 are zeroed and then copied as one word into
		// 16, 28 and 40. The u16 at 50 gets 55, and the u16 at 20 becomes x+40.
		L_StorePosition:
			p.WriteU16(c.S3 + 8, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S3 + 8);
			c.S2 = c.S3;
			p.WriteU8(c.S3 + 6, (byte)0);
			p.WriteU8(c.S3 + 5, (byte)0);
			p.WriteU8(c.S3 + 4, (byte)0);
			c.V1 = p.ReadU32(c.S3 + 4);
			c.A0 = p.ReadU32(c.S3 + 4);
			c.A1 = p.ReadU32(c.S3 + 4);
			c.A3 = 55;
			p.WriteU16(c.S3 + 50, (ushort)c.A3);
			c.V0 = c.V0 + 40;
			p.WriteU16(c.S3 + 20, (ushort)c.V0);
			p.WriteU32(c.S3 + 16, c.V1);
			p.WriteU32(c.S3 + 28, c.A0);
			p.WriteU32(c.S3 + 40, c.A1);
			// Second record: both byte slots take the head's byte 12, colours are 32 at 4-6 and
			// 128 at 16-18, and both u16 positions take the head's x.
			c.S3 = p.ReadU32(c.S3 + 0);
			c.V0 = p.ReadU8(c.S2 + 12);
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			p.WriteU8(c.S3 + 24, (byte)c.V0);
			c.A2 = p.ReadU16(c.S2 + 8);
			c.A0 = 32;
			p.WriteU8(c.S3 + 6, (byte)c.A0);
			p.WriteU8(c.S3 + 5, (byte)c.A0);
			p.WriteU8(c.S3 + 4, (byte)c.A0);
			c.V0 = p.ReadU32(c.S3 + 4);
			c.V1 = 128;
			p.WriteU8(c.S3 + 18, (byte)c.V1);
			p.WriteU8(c.S3 + 17, (byte)c.V1);
			p.WriteU8(c.S3 + 16, (byte)c.V1);
			c.A1 = p.ReadU32(c.S3 + 16);
			p.WriteU16(c.S3 + 50, (ushort)c.A3);
			p.WriteU16(c.S3 + 8, (ushort)c.A2);
			p.WriteU16(c.S3 + 20, (ushort)c.A2);
			p.WriteU32(c.S3 + 28, c.V0);
			p.WriteU32(c.S3 + 40, c.A1);
			// Third record: both byte slots take the head's byte 24, the colours are swapped to
			// 128 and 32, and both positions take the head's x+40.
			c.S3 = p.ReadU32(c.S3 + 0);
			c.V0 = p.ReadU8(c.S2 + 24);
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			p.WriteU8(c.S3 + 24, (byte)c.V0);
			c.A1 = p.ReadU16(c.S2 + 20);
			c.S4 = 0;
			p.WriteU8(c.S3 + 6, (byte)c.V1);
			p.WriteU8(c.S3 + 5, (byte)c.V1);
			p.WriteU8(c.S3 + 4, (byte)c.V1);
			c.V0 = p.ReadU32(c.S3 + 4);
			c.T1 = 21;
			p.WriteU8(c.S3 + 18, (byte)c.A0);
			p.WriteU8(c.S3 + 17, (byte)c.A0);
			p.WriteU8(c.S3 + 16, (byte)c.A0);
			c.V1 = p.ReadU32(c.S3 + 16);
			c.T0 = 352;
			p.WriteU32(c.S3 + 28, c.V0);
			p.WriteU32(c.S3 + 40, c.V1);
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.A2 = 55;
			p.WriteU16(c.S3 + 50, (ushort)c.A3);
			p.WriteU16(c.S3 + 8, (ushort)c.A1);
			p.WriteU16(c.S3 + 20, (ushort)c.A1);
			// Restarts at the head and fills the remaining fields of exactly three records. The y
			// pair at 10/22 is set to O+6 minus 16, the y pair at 34/46 to O+6 plus 40, and the
			// u16 at 38 to O+36 plus 1.
			c.S3 = p.ReadU32(c.V0 + 124);
	
			do {
				Interrupts.Poll(c, m);
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V1 = p.ReadU8(c.S3 + 24);
				p.WriteU8(c.S3 + 36, (byte)c.V0);
				c.V0 = p.ReadU16(c.S3 + 8);
				p.WriteU8(c.S3 + 13, (byte)0);
				p.WriteU8(c.S3 + 25, (byte)0);
				p.WriteU8(c.S3 + 37, (byte)c.A2);
				p.WriteU8(c.S3 + 49, (byte)c.A2);
				p.WriteU8(c.S3 + 48, (byte)c.V1);
				c.V1 = p.ReadU16(c.S3 + 20);
				c.A0 = 2147942400u;
				c.A0 = p.ReadU32(c.A0 - 15432);
				p.WriteU16(c.S3 + 26, (ushort)c.T1);
				p.WriteU16(c.S3 + 14, (ushort)c.T0);
				p.WriteU16(c.S3 + 32, (ushort)c.V0);
				p.WriteU16(c.S3 + 44, (ushort)c.V1);
				c.V0 = p.ReadU16(c.A0 + 6);
				c.V1 = c.V0 - 16;
				c.V0 = c.V0 + 40;
				p.WriteU16(c.S3 + 10, (ushort)c.V1);
				p.WriteU16(c.S3 + 22, (ushort)c.V1);
				p.WriteU16(c.S3 + 34, (ushort)c.V0);
				p.WriteU16(c.S3 + 46, (ushort)c.V0);
				c.V0 = p.ReadU16(c.A0 + 36);
				c.S4 = c.S4 + 1;
				c.V0 = c.V0 + 1;
				p.WriteU16(c.S3 + 38, (ushort)c.V0);
				// S4 counts loop passes; after the third pass S3 already holds the fourth record's
				// link.
				c.V0 = ((int)c.S4 < 3) ? 1u : 0u;
				c.S3 = p.ReadU32(c.S3 + 0);
			} while (c.V0 != 0);
			// The fourth record onward forms the ring the tail draws; its head pointer is stored
			// at O+144 even when it is zero.
			if (c.S3 == 0) {
				p.WriteU32(c.A0 + 144, c.S3);
			} else {
				p.WriteU32(c.A0 + 144, c.S3);
				c.T4 = 20;
				c.T3 = 522;
				c.T2 = 226;
				c.T1 = 236;
				c.A3 = 208;
				c.T0 = 64;
	
				// Each remaining record gets fixed bytes 226/236 and 208, grey colour 64 in all
				// three slots, u16 values 20, 522 and 55, and O+36 plus 2 at offset 38.
				do {
					Interrupts.Poll(c, m);
					p.WriteU8(c.S3 + 12, (byte)c.T2);
					c.V0 = p.ReadU8(c.S3 + 12);
					p.WriteU8(c.S3 + 24, (byte)c.T1);
					c.V1 = p.ReadU8(c.S3 + 24);
					p.WriteU8(c.S3 + 6, (byte)c.T0);
					p.WriteU8(c.S3 + 5, (byte)c.T0);
					p.WriteU8(c.S3 + 4, (byte)c.T0);
					c.A0 = p.ReadU32(c.S3 + 4);
					c.A1 = p.ReadU32(c.S3 + 4);
					c.A2 = p.ReadU32(c.S3 + 4);
					p.WriteU8(c.S3 + 13, (byte)c.A3);
					p.WriteU8(c.S3 + 25, (byte)c.A3);
					p.WriteU8(c.S3 + 37, (byte)c.A3);
					p.WriteU8(c.S3 + 49, (byte)c.A3);
					p.WriteU8(c.S3 + 36, (byte)c.V0);
					p.WriteU8(c.S3 + 48, (byte)c.V1);
					p.WriteU32(c.S3 + 16, c.A0);
					p.WriteU32(c.S3 + 28, c.A1);
					p.WriteU32(c.S3 + 40, c.A2);
					c.V0 = 2147942400u;
					c.V0 = p.ReadU32(c.V0 - 15432);
					p.WriteU16(c.S3 + 26, (ushort)c.T4);
					p.WriteU16(c.S3 + 14, (ushort)c.T3);
					c.V1 = p.ReadU16(c.V0 + 36);
					c.V0 = 55;
					p.WriteU16(c.S3 + 50, (ushort)c.V0);
					c.V1 = c.V1 + 2;
					p.WriteU16(c.S3 + 38, (ushort)c.V1);
					c.S3 = p.ReadU32(c.S3 + 0);
				} while (c.S3 != 0);
			}
			// Resets the tail's state: 134 gets 32, 140 is cleared, and the u16s at 136 and 138
			// are cleared. It also sets bit 8 of byte 25 and sets byte 108 to 128.
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = 32;
			p.WriteU8(c.V1 + 134, (byte)c.V0);
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			p.WriteU8(c.V0 + 140, 0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			p.WriteU16(c.V0 + 138, 0);
			p.WriteU16(c.V0 + 136, 0);
			c.V0 = p.ReadU8(c.V1 + 25);
			c.V0 = c.V0 | 8;
			p.WriteU8(c.V1 + 25, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = 128;
			p.WriteU8(c.V1 + 108, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			goto L_AdvanceStep;
		// Fade case: the head's grey level rises by 2 while O+108 falls by 2. From the setup
		// values 0 and 128, it takes 64 calls to reach 128 and 0.
		L_801C3314:
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.S3 = p.ReadU32(c.V0 + 124);
			c.V0 = p.ReadU8(c.S3 + 4);
			c.V0 = c.V0 + 2;
			p.WriteU8(c.S3 + 4, (byte)c.V0);
			p.WriteU8(c.S3 + 6, (byte)c.V0);
			p.WriteU8(c.S3 + 5, (byte)c.V0);
			c.V0 = p.ReadU32(c.S3 + 4);
			c.V1 = p.ReadU32(c.S3 + 4);
			c.A0 = p.ReadU32(c.S3 + 4);
			// The level goes into all three colour slots, so the head stays a flat grey.
			p.WriteU32(c.S3 + 16, c.V0);
			p.WriteU32(c.S3 + 28, c.V1);
			p.WriteU32(c.S3 + 40, c.A0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = p.ReadU8(c.V1 + 108);
			c.V0 = c.V0 + 254;
			p.WriteU8(c.V1 + 108, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = p.ReadU8(c.V1 + 108);
			// While O+108 is nonzero, control jumps to the tail; V0 is reassigned there before
			// use.
			if (c.V0 != 0) {
				c.V0 = 6;
				goto L_801C38E0;
			}
			c.V0 = 6;
			// Fade done: clears O+86, writes 6 to the head's u16 at 50, and steps the phase byte
			// O+141 (0 to 1 after setup), which enables the ring tail. It then plays sound 1632
			// and advances the step.
			p.WriteU16(c.V1 + 86, 0);
			p.WriteU16(c.S3 + 50, (ushort)c.V0);
			c.V0 = p.ReadU8(c.V1 + 141);
			c.A0 = 1632;
			c.V0 = c.V0 + 1;
			p.WriteU8(c.V1 + 141, (byte)c.V0);
			c.RA = 0x801C33AC;
			RNO0_PlaySfxPositional(c, m);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			goto L_AdvanceStep;
		// This handler advances the step with no other change.
		L_801C33BC:
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			goto L_AdvanceStep;
		// Runs only when the low three bits of the word at 2147745792 - 13928 are zero; otherwise
		// it goes to the tail.
		L_801C33CC:
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 13928);
			c.V0 = c.V0 & 7;
			if (c.V0 != 0) {
				goto L_801C38E0;
			}
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.V1 = p.ReadU16(c.V0 + 20);
			c.S3 = p.ReadU32(c.V0 + 124);
			// The mirror flag at O+20 decides which way each byte slot moves by one. The head's x
			// grows by 1, and its second x pair shrinks by 1.
			if (c.V1 != 0) {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V1 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 - 1;
				c.V1 = c.V1 + 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V1 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 - 1;
			}
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			p.WriteU8(c.S3 + 24, (byte)c.V1);
			c.V0 = p.ReadU8(c.S3 + 24);
			c.A0 = p.ReadU8(c.S3 + 12);
			c.V1 = p.ReadU16(c.S3 + 8);
			p.WriteU8(c.S3 + 48, (byte)c.V0);
			c.V0 = p.ReadU16(c.S3 + 20);
			p.WriteU8(c.S3 + 36, (byte)c.A0);
			c.A0 = 2147942400u;
			c.A0 = p.ReadU32(c.A0 - 15432);
			c.V1 = c.V1 + 1;
			p.WriteU16(c.S3 + 8, (ushort)c.V1);
			p.WriteU16(c.S3 + 32, (ushort)c.V1);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S3 + 20, (ushort)c.V0);
			p.WriteU16(c.S3 + 44, (ushort)c.V0);
			c.V0 = p.ReadU16(c.A0 + 20);
			// The second record's byte at 24 moves opposite to the head's. Its x at 20/44 grows,
			// its y at 10 drops by 3, and its y at 34 drops by 1.
			c.S3 = p.ReadU32(c.S3 + 0);
			if (c.V0 != 0) {
				c.V0 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 - 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 + 1;
			}
			p.WriteU8(c.S3 + 24, (byte)c.V0);
			c.A0 = p.ReadU8(c.S3 + 24);
			c.V0 = p.ReadU16(c.S3 + 20);
			c.V1 = p.ReadU16(c.S3 + 10);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S3 + 20, (ushort)c.V0);
			p.WriteU16(c.S3 + 44, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S3 + 34);
			c.V1 = c.V1 - 3;
			p.WriteU8(c.S3 + 48, (byte)c.A0);
			p.WriteU16(c.S3 + 10, (ushort)c.V1);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S3 + 34, (ushort)c.V0);
			c.V0 = p.ReadU16(c.V1 + 20);
			// The third record's byte at 12 moves. Its x at 8/32 shrinks, its y at 22 drops by 3,
			// and its y at 46 drops by 1.
			c.S3 = p.ReadU32(c.S3 + 0);
			if (c.V0 != 0) {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V0 = c.V0 + 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V0 = c.V0 - 1;
			}
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			c.A0 = p.ReadU8(c.S3 + 12);
			c.V0 = p.ReadU16(c.S3 + 8);
			c.V1 = p.ReadU16(c.S3 + 22);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S3 + 8, (ushort)c.V0);
			p.WriteU16(c.S3 + 32, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S3 + 46);
			c.V1 = c.V1 - 3;
			p.WriteU8(c.S3 + 36, (byte)c.A0);
			p.WriteU16(c.S3 + 22, (ushort)c.V1);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S3 + 46, (ushort)c.V0);
			// Counter O+140 was cleared at setup; this case advances the step once it reaches 6.
			c.V0 = p.ReadU8(c.V1 + 140);
			c.V0 = c.V0 + 1;
			p.WriteU8(c.V1 + 140, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = p.ReadU8(c.V1 + 140);
			c.V0 = (c.V0 < 6) ? 1u : 0u;
			goto L_CheckCounter;
		// Same pattern, gated on the low two bits of the word instead of three. Here all three
		// records move, and each copies its slot values into the 36/48 mirrors.
		L_801C3554:
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 13928);
			c.V0 = c.V0 & 3;
			if (c.V0 != 0) {
				goto L_801C38E0;
			}
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.V1 = p.ReadU16(c.V0 + 20);
			c.S3 = p.ReadU32(c.V0 + 124);
			if (c.V1 != 0) {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V1 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 - 1;
				c.V1 = c.V1 + 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V1 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 - 1;
			}
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			p.WriteU8(c.S3 + 24, (byte)c.V1);
			c.V0 = p.ReadU8(c.S3 + 24);
			c.A0 = p.ReadU8(c.S3 + 12);
			c.V1 = p.ReadU16(c.S3 + 8);
			p.WriteU8(c.S3 + 48, (byte)c.V0);
			c.V0 = p.ReadU16(c.S3 + 20);
			p.WriteU8(c.S3 + 36, (byte)c.A0);
			c.A0 = 2147942400u;
			c.A0 = p.ReadU32(c.A0 - 15432);
			c.V1 = c.V1 + 1;
			p.WriteU16(c.S3 + 8, (ushort)c.V1);
			p.WriteU16(c.S3 + 32, (ushort)c.V1);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S3 + 20, (ushort)c.V0);
			p.WriteU16(c.S3 + 44, (ushort)c.V0);
			c.V0 = p.ReadU16(c.A0 + 20);
			c.S3 = p.ReadU32(c.S3 + 0);
			if (c.V0 != 0) {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V1 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 - 1;
				c.V1 = c.V1 - 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V1 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 + 1;
			}
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			p.WriteU8(c.S3 + 24, (byte)c.V1);
			c.V0 = p.ReadU8(c.S3 + 24);
			c.A0 = p.ReadU8(c.S3 + 12);
			c.V1 = p.ReadU16(c.S3 + 8);
			p.WriteU8(c.S3 + 48, (byte)c.V0);
			c.V0 = p.ReadU16(c.S3 + 20);
			p.WriteU8(c.S3 + 36, (byte)c.A0);
			c.A0 = 2147942400u;
			c.A0 = p.ReadU32(c.A0 - 15432);
			c.V1 = c.V1 + 1;
			p.WriteU16(c.S3 + 8, (ushort)c.V1);
			p.WriteU16(c.S3 + 32, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S3 + 20, (ushort)c.V0);
			p.WriteU16(c.S3 + 44, (ushort)c.V0);
			c.V0 = p.ReadU16(c.A0 + 20);
			c.S3 = p.ReadU32(c.S3 + 0);
			if (c.V0 != 0) {
				c.V0 = p.ReadU8(c.S3 + 24);
				c.V1 = p.ReadU8(c.S3 + 12);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 + 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 24);
				c.V1 = p.ReadU8(c.S3 + 12);
				c.V0 = c.V0 - 1;
				c.V1 = c.V1 - 1;
			}
			p.WriteU8(c.S3 + 24, (byte)c.V0);
			p.WriteU8(c.S3 + 12, (byte)c.V1);
			c.V0 = p.ReadU8(c.S3 + 12);
			c.A0 = p.ReadU8(c.S3 + 24);
			c.V1 = p.ReadU16(c.S3 + 8);
			p.WriteU8(c.S3 + 36, (byte)c.V0);
			c.V0 = p.ReadU16(c.S3 + 20);
			p.WriteU8(c.S3 + 48, (byte)c.A0);
			c.A0 = 2147942400u;
			c.A0 = p.ReadU32(c.A0 - 15432);
			c.V1 = c.V1 - 1;
			p.WriteU16(c.S3 + 8, (ushort)c.V1);
			p.WriteU16(c.S3 + 32, (ushort)c.V1);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S3 + 20, (ushort)c.V0);
			p.WriteU16(c.S3 + 44, (ushort)c.V0);
			c.V0 = p.ReadU8(c.A0 + 140);
			c.V0 = c.V0 + 1;
			p.WriteU8(c.A0 + 140, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = p.ReadU8(c.V1 + 140);
			c.V0 = (c.V0 < 21) ? 1u : 0u;
			// Below 21 the counter only ticks. At 21, the phase byte O+141 is set to 2, which
			// makes the tail add 8 to O+136 each call, and the step advances.
			if (c.V0 != 0) {
				c.V0 = 2;
				goto L_801C38E0;
			}
			c.V0 = 2;
			p.WriteU8(c.V1 + 141, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			goto L_AdvanceStep;
		// Gated on bit 0 of the same word. Only the second and third records change, one byte and
		// one coordinate each, until the counter reaches 25.
		L_801C3718:
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 13928);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				goto L_801C38E0;
			}
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.S3 = p.ReadU32(c.V0 + 124);
			c.V0 = p.ReadU16(c.V0 + 20);
			c.S3 = p.ReadU32(c.S3 + 0);
			if (c.V0 != 0) {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V0 = c.V0 - 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 12);
				c.V0 = c.V0 + 1;
			}
			p.WriteU8(c.S3 + 12, (byte)c.V0);
			c.V0 = p.ReadU8(c.S3 + 12);
			p.WriteU8(c.S3 + 36, (byte)c.V0);
			c.V0 = p.ReadU16(c.S3 + 8);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.S3 + 8, (ushort)c.V0);
			p.WriteU16(c.S3 + 32, (ushort)c.V0);
			c.V0 = p.ReadU16(c.V1 + 20);
			c.S3 = p.ReadU32(c.S3 + 0);
			if (c.V0 != 0) {
				c.V0 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 + 1;
			} else {
				c.V0 = p.ReadU8(c.S3 + 24);
				c.V0 = c.V0 - 1;
			}
			p.WriteU8(c.S3 + 24, (byte)c.V0);
			c.V0 = p.ReadU8(c.S3 + 24);
			p.WriteU8(c.S3 + 48, (byte)c.V0);
			c.V0 = p.ReadU16(c.S3 + 20);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = c.V0 - 1;
			p.WriteU16(c.S3 + 20, (ushort)c.V0);
			p.WriteU16(c.S3 + 44, (ushort)c.V0);
			c.V0 = p.ReadU8(c.V1 + 140);
			c.V0 = c.V0 + 1;
			p.WriteU8(c.V1 + 140, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = p.ReadU8(c.V1 + 140);
			c.V0 = (c.V0 < 25) ? 1u : 0u;
		// Shared test: V0 holds "counter below limit", so a true result goes to the tail and a
		// false one advances the step.
		L_CheckCounter:
			if (c.V0 != 0) {
				goto L_801C38E0;
			}
		// V1 must already hold O here; each path reloads it before jumping.
		L_AdvanceStep:
			c.V0 = p.ReadU16(c.V1 + 46);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.V1 + 46, (ushort)c.V0);
			goto L_801C38E0;
		// Particle case: walks the list at O+124, which the tail refilled when it spawned
		// particles.
		L_801C3824:
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			c.S3 = p.ReadU32(c.V0 + 124);
			if (c.S3 != 0) {
				do {
					Interrupts.Poll(c, m);
					c.V0 = p.ReadU8(c.S3 + 31);
					c.V1 = 2147745792u;
					c.V1 = p.ReadU32(c.V1 - 13928);
					// A record moves up one y unit only when the word at 2147745792 - 13928
					// divided by its byte 31 leaves no remainder. When spawned, byte 31 is 1..8,
					// so a record with 4 rises on every fourth value.
					if (c.V0 != 0) {
						c.LO = c.V1 / c.V0;
						c.HI = c.V1 % c.V0;
					}
					if (c.V0 == 0) {
						Bios.Break(c, m);
					}
					c.V0 = c.HI;
					if (c.V0 == 0) {
						c.V0 = p.ReadU16(c.S3 + 10);
						c.V0 = c.V0 - 1;
						p.WriteU16(c.S3 + 10, (ushort)c.V0);
					}
					// Adding 254 to a byte subtracts 2 modulo 256, so each colour channel dims by
					// 2 per call.
					c.V0 = p.ReadU8(c.S3 + 4);
					c.V1 = p.ReadU8(c.S3 + 6);
					c.V0 = c.V0 + 254;
					p.WriteU8(c.S3 + 4, (byte)c.V0);
					c.V0 = p.ReadU8(c.S3 + 5);
					c.V1 = c.V1 + 254;
					p.WriteU8(c.S3 + 6, (byte)c.V1);
					c.V0 = c.V0 + 254;
					p.WriteU8(c.S3 + 5, (byte)c.V0);
					c.S3 = p.ReadU32(c.S3 + 0);
				} while (c.S3 != 0);
				c.V0 = 2147942400u;
				c.V0 = p.ReadU32(c.V0 - 15432);
			}
			// The old O+140 value is tested before it is stored plus one. The tail cleared it to 0
			// when spawning, so calls with 0..64 continue, and the call that sees 65 returns 1.
			c.V1 = p.ReadU8(c.V0 + 140);
			c.A0 = c.V1 + 1;
			c.V1 = (c.V1 < 65) ? 1u : 0u;
			if (c.V1 != 0) {
				p.WriteU8(c.V0 + 140, (byte)c.A0);
				goto L_801C38E0;
			}
			p.WriteU8(c.V0 + 140, (byte)c.A0);
		L_ReturnOne:
			c.V0 = 1;
			goto L_Epilogue;
		}
	// Common tail: all handlers except setup and the failure paths end here. It does nothing
	// unless the phase byte O+141 is nonzero.
	L_801C38E0:
		c.A1 = 2147942400u;
		c.A1 = p.ReadU32(c.A1 - 15432);
		c.V0 = p.ReadU8(c.A1 + 141);
		if (c.V0 == 0) {
			c.S4 = 0;
		} else {
			c.S4 = 0;
			// S3 walks the ring and S2 trails it by one record, starting equal. S5, FP and S7
			// point to stack scratch for the matrix and the two outputs of the transform calls.
			c.S3 = p.ReadU32(c.A1 + 144);
			c.S5 = c.SP + 56;
			c.FP = c.SP + 128;
			c.S7 = c.SP + 132;
			c.S2 = c.S3;
	
			do {
				Interrupts.Poll(c, m);
				c.V0 = 2147942400u;
				c.V0 = p.ReadU32(c.V0 - 15432);
				// While the signed u16 O+136 is below 92, each ring record's byte at 37 grows by
				// one and is mirrored to 49.
				c.V0 = (uint)(short)p.ReadU16(c.V0 + 136);
				c.V0 = ((int)c.V0 < 92) ? 1u : 0u;
				if (c.V0 == 0) {
					c.V0 = 2863267840u;
				} else {
					c.V0 = 2863267840u;
					c.V0 = p.ReadU8(c.S3 + 37);
					c.V0 = c.V0 + 1;
					p.WriteU8(c.S3 + 37, (byte)c.V0);
					p.WriteU8(c.S3 + 49, (byte)c.V0);
					c.V0 = 2863267840u;
				}
				c.A0 = 2147745792u;
				c.A0 = p.ReadU32(c.A0 - 13928);
				c.V0 = c.V0 | 43691;
				// Multiplying by 0xAAAAAAAB and shifting the high word right by one gives T/3.
				// Comparing 3*(T/3) with T tests T % 3 == 0: for T=9, 3*3=9 swaps the slots; for
				// T=10, 9≠10 leaves them.
				tmp = (ulong)c.A0 * (ulong)c.V0;
				c.LO = (uint)tmp;
				c.HI = (uint)(tmp >> 32);
				c.V1 = c.HI;
				c.V1 = c.V1 >> 1;
				c.V0 = c.V1 << 1;
				c.V0 = c.V0 + c.V1;
				if (c.A0 == c.V0) {
					c.V0 = p.ReadU8(c.S3 + 24);
					c.V1 = p.ReadU8(c.S3 + 12);
					p.WriteU8(c.S3 + 12, (byte)c.V0);
					c.V0 = p.ReadU8(c.S3 + 12);
					p.WriteU8(c.S3 + 24, (byte)c.V1);
					c.V1 = p.ReadU8(c.S3 + 24);
					p.WriteU8(c.S3 + 36, (byte)c.V0);
					p.WriteU8(c.S3 + 48, (byte)c.V1);
				}
				c.A0 = 1024;
				c.RA = 0x801C3998;
				// The following calls build a rotation from the table at 2149056512 + 7124, then a
				// turn about Y by the angle stored at SP+34, then a translation of (0,0,1024).
				SoTN_main.SetGeomScreen(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 7124;
				c.V0 = 2147942400u;
				c.V0 = p.ReadU32(c.V0 - 15432);
				c.A1 = c.S5;
				p.WriteU16(c.SP + 32, 0);
				c.V1 = p.ReadU16(c.V0 + 138);
				// Each of the eight records is turned a further 512 units, plus the slowly growing
				// O+138. That gives 8*512 = 4096, a full turn in these rotation calls' angle
				// units.
				c.V0 = c.S4 << 9;
				p.WriteU16(c.SP + 36, 0);
				c.V0 = c.V0 + c.V1;
				p.WriteU16(c.SP + 34, (ushort)c.V0);
				c.RA = 0x801C39C8;
				SoTN_main.RotMatrix(c, m);
				c.A0 = (uint)((short)p.ReadU16(c.SP + 34));
				c.A1 = c.S5;
				c.RA = 0x801C39D4;
				SoTN_main.RotMatrixY(c, m);
				c.A0 = c.S5;
				c.RA = 0x801C39DC;
				SoTN_main.SetRotMatrix(c, m);
				c.A0 = c.S5;
				c.A1 = c.SP + 40;
				c.V0 = 1024;
				p.WriteU32(c.SP + 40, 0);
				p.WriteU32(c.SP + 44, 0);
				p.WriteU32(c.SP + 48, (uint)c.V0);
				c.RA = 0x801C39F8;
				SoTN_main.TransMatrix(c, m);
				c.A0 = c.S5;
				c.RA = 0x801C3A00;
				SoTN_main.SetTransMatrix(c, m);
				c.A0 = 32;
				c.A1 = 32;
				c.A2 = 32;
				c.RA = 0x801C3A10;
				SoTN_main.SetBackColor(c, m);
				c.A0 = c.SP + 32;
				c.V0 = 128;
				// Light colour 128,96,96 plus the record's byte 7 is placed at SP+120 for the
				// colour calls; the light matrix is derived from the angle vector at SP+32.
				p.WriteU8(c.SP + 120, (byte)c.V0);
				c.V0 = 96;
				c.S0 = c.SP + 88;
				p.WriteU8(c.SP + 121, (byte)c.V0);
				p.WriteU8(c.SP + 122, (byte)c.V0);
				c.V0 = p.ReadU8(c.S3 + 7);
				c.A1 = c.S0;
				p.WriteU8(c.SP + 123, (byte)c.V0);
				c.RA = 0x801C3A3C;
				SoTN_main.RotMatrix(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 7076;
				c.RA = 0x801C3A4C;
				SoTN_main.SetColorMatrix(c, m);
				c.A0 = c.S0;
				c.RA = 0x801C3A54;
				SoTN_main.SetLightMatrix(c, m);
				c.V1 = 2147942400u;
				c.V1 = p.ReadU32(c.V1 - 15432);
				c.V0 = p.ReadU16(c.V1 + 20);
				// S6 is the horizontal screen offset, O+2 minus 5 when mirrored and plus 8 when
				// not. It is also reused later as the particles' spawn x.
				if (c.V0 != 0) {
					c.V0 = p.ReadU16(c.V1 + 2);
					c.S6 = c.V0 - 5;
				} else {
					c.V0 = p.ReadU16(c.V1 + 2);
					c.S6 = c.V0 + 8;
				}
				c.V0 = 2147942400u;
				c.V0 = p.ReadU32(c.V0 - 15432);
				c.A0 = c.S6 << 16;
				c.V0 = p.ReadU16(c.V0 + 6);
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = c.V0 + 41;
				c.A1 = c.V0 << 16;
				c.A1 = (uint)((int)c.A1 >> 16);
				// O+6 plus 41 is kept at SP+136 because the particle spawn below reads it after
				// these calls.
				p.WriteU16(c.SP + 136, (ushort)c.V0);
				c.RA = 0x801C3AB0;
				SoTN_main.SetGeomOffset(c, m);
				c.V1 = 2147942400u;
				c.V1 = p.ReadU32(c.V1 - 15432);
				// Two points are built: (0,0,-O+134) at SP+16 and (0,-O+136,-O+134) at SP+24.
				// O+134 sets their depth and O+136 their height.
				p.WriteU16(c.SP + 16, 0);
				p.WriteU16(c.SP + 18, 0);
				c.V0 = p.ReadU8(c.V1 + 134);
				p.WriteU16(c.SP + 24, 0);
				c.V0 = 0 - c.V0;
				p.WriteU16(c.SP + 20, (ushort)c.V0);
				c.V0 = p.ReadU16(c.V1 + 136);
				c.V0 = 0 - c.V0;
				p.WriteU16(c.SP + 26, (ushort)c.V0);
				c.V0 = p.ReadU8(c.V1 + 134);
				c.V0 = 0 - c.V0;
				p.WriteU16(c.SP + 28, (ushort)c.V0);
				// Each record's first corner and colours are copied from the previous record's
				// second corner, so adjacent segments share an edge.
				c.V0 = p.ReadU16(c.S2 + 20);
				p.WriteU16(c.S3 + 8, (ushort)c.V0);
				c.V0 = p.ReadU16(c.S2 + 22);
				p.WriteU16(c.S3 + 10, (ushort)c.V0);
				c.V0 = p.ReadU16(c.S2 + 44);
				p.WriteU16(c.S3 + 32, (ushort)c.V0);
				c.V0 = p.ReadU16(c.S2 + 46);
				p.WriteU16(c.S3 + 34, (ushort)c.V0);
				c.V0 = p.ReadU8(c.S2 + 16);
				p.WriteU8(c.S3 + 4, (byte)c.V0);
				c.V0 = p.ReadU8(c.S2 + 17);
				c.S4 = c.S4 + 1;
				p.WriteU8(c.S3 + 5, (byte)c.V0);
				c.V0 = p.ReadU8(c.S2 + 18);
				c.A0 = c.SP + 16;
				p.WriteU8(c.S3 + 6, (byte)c.V0);
				c.V0 = p.ReadU8(c.S2 + 40);
				c.A1 = c.S3 + 44;
				p.WriteU8(c.S3 + 28, (byte)c.V0);
				c.V0 = p.ReadU8(c.S2 + 41);
				c.A2 = c.FP;
				p.WriteU8(c.S3 + 29, (byte)c.V0);
				c.V0 = p.ReadU8(c.S2 + 42);
				c.A3 = c.S7;
				p.WriteU8(c.S3 + 30, (byte)c.V0);
				c.RA = 0x801C3B6C;
				// Both points are transformed into the record's position fields at 44 and 20, and
				// the two returned values are kept in S0 and V0.
				SoTN_main.RotTransPers(c, m);
				c.A0 = c.SP + 24;
				c.A1 = c.S3 + 20;
				c.A2 = c.FP;
				c.A3 = c.S7;
				c.S0 = c.V0;
				c.RA = 0x801C3B84;
				SoTN_main.RotTransPers(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 7108;
				c.S2 = c.SP + 120;
				c.A1 = c.S2;
				c.A2 = c.S3 + 40;
				// Averages the two results rounding toward zero: 100 + -105 = -5, plus the sign
				// bit 1 gives -4, and -4 >> 1 gives -2.
				c.S0 = c.S0 + c.V0;
				c.S0 = c.S0 << 16;
				c.S1 = (uint)((int)c.S0 >> 16);
				c.S0 = c.S0 >> 31;
				c.S1 = c.S1 + c.S0;
				c.S1 = (uint)((int)c.S1 >> 1);
				c.RA = 0x801C3BB4;
				// Lit colours for the two new corners are written into offsets 40 and 16, using
				// the tables at 2149056512 + 7108 and + 7116.
				SoTN_main.NormalColorCol(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 7116;
				c.A1 = c.S2;
				c.A2 = c.S3 + 16;
				c.RA = 0x801C3BC8;
				SoTN_main.NormalColorCol(c, m);
				c.V1 = 2147942400u;
				c.V1 = p.ReadU32(c.V1 - 15432);
				c.S2 = c.S3;
				c.V0 = p.ReadU16(c.V1 + 36);
				// The u16 at 38 becomes O+36 minus (average - 257), so a nearer average raises it.
				c.S1 = c.S1 - 257;
				c.V0 = c.V0 - c.S1;
				p.WriteU16(c.S3 + 38, (ushort)c.V0);
				c.V0 = ((int)c.S4 < 8) ? 1u : 0u;
				c.S3 = p.ReadU32(c.S3 + 0);
			} while (c.V0 != 0);
			// After eight records, the first record takes the last record's edge, which closes the
			// ring.
			c.S3 = p.ReadU32(c.V1 + 144);
			c.V0 = p.ReadU16(c.S2 + 20);
			p.WriteU16(c.S3 + 8, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S2 + 22);
			p.WriteU16(c.S3 + 10, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S2 + 44);
			p.WriteU16(c.S3 + 32, (ushort)c.V0);
			c.V0 = p.ReadU16(c.S2 + 46);
			p.WriteU16(c.S3 + 34, (ushort)c.V0);
			c.V0 = p.ReadU8(c.S2 + 16);
			p.WriteU8(c.S3 + 4, (byte)c.V0);
			c.V0 = p.ReadU8(c.S2 + 17);
			p.WriteU8(c.S3 + 5, (byte)c.V0);
			c.V0 = p.ReadU8(c.S2 + 18);
			p.WriteU8(c.S3 + 6, (byte)c.V0);
			c.V0 = p.ReadU8(c.S2 + 40);
			p.WriteU8(c.S3 + 28, (byte)c.V0);
			c.V0 = p.ReadU8(c.S2 + 41);
			p.WriteU8(c.S3 + 29, (byte)c.V0);
			c.V0 = p.ReadU8(c.S2 + 42);
			p.WriteU8(c.S3 + 30, (byte)c.V0);
			c.A0 = 2147942400u;
			c.A0 = p.ReadU32(c.A0 - 15432);
			// The angle O+138 grows by 4 each call, and the height O+136 grows by 2 until it
			// reaches 104 (52 calls from zero without phase 2).
			c.V0 = p.ReadU16(c.A0 + 138);
			c.V1 = (uint)(short)p.ReadU16(c.A0 + 136);
			c.V0 = c.V0 + 4;
			p.WriteU16(c.A0 + 138, (ushort)c.V0);
			c.V0 = c.V1;
			c.V1 = ((int)c.V1 < 104) ? 1u : 0u;
			if (c.V1 == 0) {
				c.V0 = c.V0 + 2;
			} else {
				c.V0 = c.V0 + 2;
				p.WriteU16(c.A0 + 136, (ushort)c.V0);
				goto L_ReloadEntity;
			}
			// Once the height is 104 or more, O+134 shrinks by one when T & 3 is zero. When it
			// reaches exactly 25, the step is advanced on that same call.
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 13928);
			c.V0 = c.V0 & 3;
			if (c.V0 == 0) {
				c.V0 = p.ReadU8(c.A0 + 134);
				c.V0 = c.V0 + 255;
				p.WriteU8(c.A0 + 134, (byte)c.V0);
				c.A0 = 2147942400u;
				c.A0 = p.ReadU32(c.A0 - 15432);
				c.V1 = p.ReadU8(c.A0 + 134);
				c.V0 = 25;
				if (c.V1 != c.V0) {
					goto L_CheckPhase;
				}
				c.V0 = p.ReadU16(c.A0 + 46);
				c.V0 = c.V0 + 1;
				p.WriteU16(c.A0 + 46, (ushort)c.V0);
			}
		L_ReloadEntity:
			c.A0 = 2147942400u;
			c.A0 = p.ReadU32(c.A0 - 15432);
		// In phase 2 the height also climbs by 8 per call.
		L_CheckPhase:
			c.V1 = p.ReadU8(c.A0 + 141);
			c.V0 = 2;
			if (c.V1 == c.V0) {
				c.V0 = p.ReadU16(c.A0 + 136);
				c.V0 = c.V0 + 8;
				p.WriteU16(c.A0 + 136, (ushort)c.V0);
			}
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = p.ReadU8(c.V1 + 134);
			// The ring keeps running until O+134 reaches zero; until then the method returns 0.
			if (c.V0 != 0) {
				c.V0 = 0;
				goto L_Epilogue;
			}
			c.V0 = 0;
			// The index saved at O+100 is passed to the function stored at 2147745792 - 14412. The
			// function at -14408 is then called again with 1 and 20.
			c.A0 = p.ReadU32(c.V1 + 100);
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 14412);
			c.RA = 0x801C3D58;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 1;
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 14408);
			c.A1 = 20;
			c.RA = 0x801C3D70;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xffffffff;
			if (c.A1 == c.V0) {
				c.V0 = c.A1 << 1;
			} else {
				c.V0 = c.A1 << 1;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652;
				c.A0 = 2147942400u;
				c.A0 = p.ReadU32(c.A0 - 15432);
				c.S3 = c.V0 + c.V1;
				p.WriteU32(c.A0 + 100, c.A1);
				// The new list replaces O+124, and O+100 takes the new index.
				if (c.S3 == 0) {
					p.WriteU32(c.A0 + 124, c.S3);
				} else {
					p.WriteU32(c.A0 + 124, c.S3);
					c.S0 = 1;
	
					// Each particle gets x = S6 + (random & 3) - 2 and y = saved offset + (random
					// & 63) - 72. Its colour is 224,160,136, its divisor at 31 is 1..8, and its
					// u16 at 50 is 51.
					do {
						Interrupts.Poll(c, m);
						c.RA = 0x801C3DC0;
						Random_rno0(c, m);
						c.V0 = c.V0 & 3;
						c.V0 = c.S6 + c.V0;
						c.V0 = c.V0 - 2;
						p.WriteU16(c.S3 + 8, (ushort)c.V0);
						c.RA = 0x801C3DD4;
						Random_rno0(c, m);
						c.V0 = c.V0 & 63;
						c.T5 = p.ReadU16(c.SP + 136);
						c.V0 = c.V0 - 72;
						p.WriteU8(c.S3 + 12, (byte)c.S0);
						p.WriteU8(c.S3 + 13, (byte)c.S0);
						c.V0 = c.T5 + c.V0;
						p.WriteU16(c.S3 + 10, (ushort)c.V0);
						c.V0 = 224;
						p.WriteU8(c.S3 + 4, (byte)c.V0);
						c.V0 = 136;
						p.WriteU8(c.S3 + 6, (byte)c.V0);
						c.V0 = 160;
						p.WriteU8(c.S3 + 5, (byte)c.V0);
						c.RA = 0x801C3E0C;
						Random_rno0(c, m);
						c.V0 = c.V0 & 7;
						c.V0 = c.V0 + 1;
						p.WriteU8(c.S3 + 31, (byte)c.V0);
						c.V0 = 2147942400u;
						c.V0 = p.ReadU32(c.V0 - 15432);
						c.V1 = p.ReadU16(c.V0 + 36);
						c.V0 = 51;
						p.WriteU16(c.S3 + 50, (ushort)c.V0);
						c.V1 = c.V1 + 1;
						p.WriteU16(c.S3 + 38, (ushort)c.V1);
						c.S3 = p.ReadU32(c.S3 + 0);
					} while (c.S3 != 0);
				}
			}
			// Clears the phase and counter bytes so the tail stops drawing and the particle case
			// counts from zero, then advances the step.
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			p.WriteU8(c.V0 + 141, 0);
			c.V0 = 2147942400u;
			c.V0 = p.ReadU32(c.V0 - 15432);
			p.WriteU8(c.V0 + 140, 0);
			c.V1 = 2147942400u;
			c.V1 = p.ReadU32(c.V1 - 15432);
			c.V0 = p.ReadU16(c.V1 + 46);
			c.V0 = c.V0 + 1;
			p.WriteU16(c.V1 + 46, (ushort)c.V0);
		}
		c.V0 = 0;
	// Restores the saved registers and releases the 192-byte frame; V0 carries the 0 or 1 result.
	L_Epilogue:
		c.RA = p.ReadU32(c.SP + 188);
		c.FP = p.ReadU32(c.SP + 184);
		c.S7 = p.ReadU32(c.SP + 180);
		c.S6 = p.ReadU32(c.SP + 176);
		c.S5 = p.ReadU32(c.SP + 172);
		c.S4 = p.ReadU32(c.SP + 168);
		c.S3 = p.ReadU32(c.SP + 164);
		c.S2 = p.ReadU32(c.SP + 160);
		c.S1 = p.ReadU32(c.SP + 156);
		c.S0 = p.ReadU32(c.SP + 152);
		c.SP = c.SP + 192;
	}
}
