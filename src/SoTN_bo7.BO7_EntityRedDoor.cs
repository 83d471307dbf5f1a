/*
 * Advances one entity, whose record address arrives in A0, through a state machine held at
 * entity+0x2C, then redraws its linked chain of 52-byte records and writes four halfwords into a
 * table in memory. Steps 0 to 5 are picked through a word table at 0x80192E78; along the way they
 * call BO7_InitializeEntity, BO7_GetSideToPlayer, func_80198DB0, DestroyEntity_bo7 and function
 * pointers read from fixed words through Dispatcher.Call. Bit 0x100 of the halfword at entity+0x30
 * flips most choices: the sign of offsets, which records get bit 0x8 and which way entity+0x84
 * moves. entity+0x84 then drives the shape and shading written by the shared tail, and entity+0x56
 * picks which half of a 16-byte row is written last.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

using static ZalriVel.Runtime.Interrupts;

public static partial class SoTN_bo7 {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO7_EntityRedDoor(CpuContext c, IMemory m) {
		PSMemory ram = (PSMemory)m;
		// Reserves a 0x40-byte frame. S0-S7, FP and RA are spilled to its upper part here and
		// reloaded at L_Exit, and SP+0x10 later serves as a scratch slot for a comparison result.
		c.SP -= 0x40;
		ram.WriteU32(c.SP + 0x1C, (uint)(c.S1));
		// S1 holds the entity address for the whole method, because A0 is reused as an argument
		// register for every call.
		c.S1 = (uint)(c.A0);
		ram.WriteU32(c.SP + 0x3C, (uint)(c.RA));
		ram.WriteU32(c.SP + 0x38, (uint)(c.FP));
		ram.WriteU32(c.SP + 0x34, (uint)(c.S7));
		ram.WriteU32(c.SP + 0x30, (uint)(c.S6));
		ram.WriteU32(c.SP + 0x2C, (uint)(c.S5));
		ram.WriteU32(c.SP + 0x28, (uint)(c.S4));
		ram.WriteU32(c.SP + 0x24, (uint)(c.S3));
		ram.WriteU32(c.SP + 0x20, (uint)(c.S2));
		ram.WriteU32(c.SP + 0x18, (uint)(c.S0));
		// Only step values below 6 go through the table. Larger values skip it, so V1 still holds
		// the step when the shared drawing code starts.
		c.V1 = (uint)(((ushort)(ram.ReadU16(c.S1 + 0x2C))));
		c.V0 = (uint)(c.V1 < 0x6 ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = unchecked(c.V1 << 2);
		} else {
			c.V0 = unchecked(c.V1 << 2);
			// Each table entry is a 4-byte address, so step 3 reads the word at 0x80192E78 + 12 =
			// 0x80192E84.
			c.At = 0x80190000;
			c.At = unchecked(c.At + c.V0);
			c.V0 = (uint)(ram.ReadU32(c.At + 0x2E78));
			// Entries equal to one of the six known addresses jump to local labels. Any other
			// entry is called through Dispatcher and the method returns at once.
			var matchJmp_108 = c.V0;
			
			if(matchJmp_108 == 0x80198E84) {
				goto L_Step0;
			} else if(matchJmp_108 == 0x801991D0) {
				goto L_Step1;
			} else if(matchJmp_108 == 0x8019935C) {
				goto L_Step2;
			} else if(matchJmp_108 == 0x8019940C) {
				goto L_Step3;
			} else if(matchJmp_108 == 0x80199458) {
				goto L_Step4;
			} else if(matchJmp_108 == 0x801994A0) {
				goto L_Step5;
			}
			Dispatcher.Call(c, m, c.V0); return;
			// Step 0 initialises the entity from the data at 0x8018043C. It then sets +0x54 to 7
			// and +0x56 to 1.
			L_Step0:
			c.A0 = 0x80180000;
			c.A0 = unchecked(c.A0 + 0x43C);
			c.RA = 0x80198E94;
			BO7_InitializeEntity(c, m);
			c.V0 = 0x7;
			ram.WriteU16(c.S1 + 0x54, (ushort)c.V0);
			c.V0 = 0x1;
			ram.WriteU16(c.S1 + 0x56, (ushort)c.V0);
			c.V0 = 0x80070000;
			// +0x24 gets the halfword at 0x800733FC minus 0x20, and +0x14 is cleared.
			c.V0 = (uint)(ram.ReadU16(c.V0 + 0x33FC));
			c.V1 = (uint)(ram.ReadU16(c.S1 + 0x30));
			ram.WriteU16((c.S1 + 0x14), ((ushort)(0)));
			c.V0 = unchecked(c.V0 - 0x20);
			ram.WriteU16((c.S1 + 0x24), ((ushort)(c.V0)));
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x6));
			c.V1 = unchecked(c.V1 & 0x100);
			// +0x6 is raised by 0x1F in both branches. Only +0x86 differs: -4 when flag 0x100 is
			// set and 4 otherwise. That offset is added to +0x2 at once, so 0x100 with the flag
			// set becomes 0xFC. The tail subtracts it again before drawing.
			c.V0 = unchecked(c.V0 + 0x1F);
			if (c.V1 == 0) {
				ram.WriteU16((c.S1 + 0x6), ((ushort)(c.V0)));
			} else {
				ram.WriteU16((c.S1 + 0x6), ((ushort)(c.V0)));
				c.V0 = 0xFFFFFFFC;
				goto L_Step0_Offset;
			}
			c.V0 = 0x4;
			L_Step0_Offset:
			ram.WriteU16((c.S1 + 0x86), ((ushort)(c.V0)));
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x2));
			c.V1 = (uint)(ram.ReadU16(c.S1 + 0x86));
			c.A0 = 0x4;
			c.V0 = unchecked(c.V0 + c.V1);
			ram.WriteU16((c.S1 + 0x2), ((ushort)(c.V0)));
			// Calls the function whose address is stored at 0x8003C7B8, with A0 = 4 and A1 = 3.
			// Its result is treated as a 16-bit signed index.
			c.V0 = 0x80040000;
			c.V0 = (uint)(ram.ReadU32(c.V0 - 0x3848));
			c.A1 = 0x3;
			c.RA = 0x80198F08;
			Dispatcher.Call(c, m, c.V0);
			// Sign-extends the low 16 bits, so 0xFFFF becomes -1. That value is still stored at
			// +0x64, then the entity is destroyed and the method goes straight to L_Exit, skipping
			// all drawing.
			c.V0 = unchecked(c.V0 << 16);
			c.V0 = (uint)(((int)(c.V0)) >> 16);
			c.V1 = 0xFFFFFFFF;
			if (c.V0 != c.V1) {
				ram.WriteU32((c.S1 + 0x64), ((uint)(c.V0)));
			} else {
				ram.WriteU32((c.S1 + 0x64), ((uint)(c.V0)));
				c.A0 = c.S1;
				c.RA = 0x80198F24;
				DestroyEntity_bo7(c, m);
				goto L_Exit;
			}
			c.T0 = 0x80180000;
			c.T0 = unchecked(c.T0 + 0xCD4);
			c.S2 = 0;
			// The index at +0x64 selects a 52-byte record in an array at 0x80086FEC. The shifts
			// and adds give 3, 12, 13 and then 52 times the index, so index 2 gives 0x80087054.
			// Each record's first word links to the next record, and 0 ends the chain.
			c.V1 = (uint)(ram.ReadU32(c.S1 + 0x64));
			c.A0 = (uint)(ram.ReadU16(c.S1 + 0x6));
			c.V0 = unchecked(c.V1 << 1);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 2);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 2);
			c.V1 = 0x80080000;
			c.V1 = unchecked(c.V1 + 0x6FEC);
			c.S0 = unchecked(c.V0 + c.V1);
			// A3 and A2 are the adjusted +0x6 value minus and plus 0x1F. For example, 0x80 gives
			// 0x61 and 0x9F.
			c.A3 = unchecked(c.A0 - 0x1F);
			c.V0 = (uint)(ram.ReadU32(c.S1 + 0x34));
			c.V1 = 0x800000;
			// Bit 0x800000 is set in the word at +0x34 before any record is touched, whether or
			// not the chain is empty.
			c.V0 = unchecked(c.V0 | c.V1);
			if (c.S0 == 0) {
				ram.WriteU32((c.S1 + 0x34), ((uint)(c.V0)));
			} else {
				ram.WriteU32((c.S1 + 0x34), ((uint)(c.V0)));
				c.A2 = unchecked(c.A0 + 0x1F);
				c.A1 = 0x7F;
				// T0 walks an 8-bytes-per-record source table at 0x80180CD4, and A0 points at the
				// last byte of the current group of 8. Each pass copies those eight bytes into
				// record offsets 0xC, 0x18, 0x24, 0x30, 0xD, 0x19, 0x25 and 0x31, in that order.
				c.A0 = unchecked(c.T0 + 0x7);
				while (true) {
					Poll(c, m);
					c.V0 = (uint)(ram.ReadU8(c.T0));
					ram.WriteU8((c.S0 + 0xC), ((byte)(c.V0)));
					c.V0 = (uint)(ram.ReadU8(c.A0 - 0x6));
					ram.WriteU8((c.S0 + 0x18), ((byte)(c.V0)));
					c.V0 = (uint)(ram.ReadU8(c.A0 - 0x5));
					ram.WriteU8((c.S0 + 0x24), ((byte)(c.V0)));
					c.V0 = (uint)(ram.ReadU8(c.A0 - 0x4));
					ram.WriteU8((c.S0 + 0x30), ((byte)(c.V0)));
					c.V0 = (uint)(ram.ReadU8(c.A0 - 0x3));
					ram.WriteU8((c.S0 + 0xD), ((byte)(c.V0)));
					c.V0 = (uint)(ram.ReadU8(c.A0 - 0x2));
					ram.WriteU8((c.S0 + 0x19), ((byte)(c.V0)));
					c.V0 = (uint)(ram.ReadU8(c.A0 - 0x1));
					ram.WriteU8((c.S0 + 0x25), ((byte)(c.V0)));
					c.V1 = (uint)(ram.ReadU8(c.A0));
					c.V0 = 0x1F;
					// Each record gets the fixed halfwords 0x1F and 0x198, the A3/A2 positions and
					// +0x26 = halfword at 0x800733FC minus 0x20.
					ram.WriteU16((c.S0 + 0x1A), ((ushort)(c.V0)));
					c.V0 = 0x198;
					ram.WriteU16((c.S0 + 0xE), ((ushort)(c.V0)));
					ram.WriteU8((c.S0 + 0x31), ((byte)(c.V1)));
					c.V0 = 0x80070000;
					c.V0 = (uint)(ram.ReadU16(c.V0 + 0x33FC));
					ram.WriteU16((c.S0 + 0x16), ((ushort)(c.A3)));
					ram.WriteU16((c.S0 + 0xA), ((ushort)(c.A3)));
					ram.WriteU16((c.S0 + 0x2E), ((ushort)(c.A2)));
					ram.WriteU16((c.S0 + 0x22), ((ushort)(c.A2)));
					c.V0 = unchecked(c.V0 - 0x20);
					if (c.S2 != 0) {
						ram.WriteU16((c.S0 + 0x26), ((ushort)(c.V0)));
					} else {
						ram.WriteU16((c.S0 + 0x26), ((ushort)(c.V0)));
						ram.WriteU16((c.S0 + 0x16), ((ushort)(c.A3)));
						ram.WriteU16((c.S0 + 0xA), ((ushort)(c.A3)));
						ram.WriteU16((c.S0 + 0x2E), ((ushort)(c.A2)));
						ram.WriteU16((c.S0 + 0x22), ((ushort)(c.A2)));
					}
					// Writing 6 to +0x32 clears bit 0x8 for every record before the per-index
					// checks below set it again.
					c.V0 = 0x6;
					ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
					c.V0 = 0x2;
					// All twelve colour bytes get 0x7F from A1.
					ram.WriteU8((c.S0 + 0x5), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x6), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x4), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x11), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x12), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x10), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x1D), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x1E), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x1C), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x29), ((byte)(c.A1)));
					ram.WriteU8((c.S0 + 0x2A), ((byte)(c.A1)));
					// Record 2 gets bit 0x8 in +0x32 when flag 0x100 is clear, and record 1 gets
					// it when the flag is set. The drawing loop later skips whichever one carries
					// the bit.
					if (c.S2 != c.V0) {
						ram.WriteU8((c.S0 + 0x28), ((byte)(c.A1)));
					} else {
						ram.WriteU8((c.S0 + 0x28), ((byte)(c.A1)));
						c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
						c.V0 = unchecked(c.V0 & 0x100);
						if (c.V0 != 0) {
							c.V0 = 0x1;
							goto L_Step0_PrimCheck;
						}
						c.V0 = 0x1;
						c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
						c.V0 = unchecked(c.V0 | 0x8);
						ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
					}
					c.V0 = 0x1;
					L_Step0_PrimCheck:
					if (c.S2 != c.V0) {
						c.A0 = unchecked(c.A0 + 0x8);
					} else {
						c.A0 = unchecked(c.A0 + 0x8);
						c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
						c.V0 = unchecked(c.V0 & 0x100);
						if (c.V0 != 0) {
							c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
							c.V0 = unchecked(c.V0 | 0x8);
							ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
						}
					}
					// S2 counts records. The loop follows the link word and ends only when it
					// reads 0; nothing bounds the chain length.
					c.S2 = unchecked(c.S2 + 0x1);
					c.S0 = (uint)(ram.ReadU32(c.S0));
					if (c.S0 == 0) {
						break;
					}
					c.T0 = unchecked(c.T0 + 0x8);
				}
				c.T0 = unchecked(c.T0 + 0x8);
			}
			c.A0 = c.S1;
			c.RA = 0x801990D4;
			func_80198DB0(c, m);
			// When func_80198DB0 returns 0, this call stores 0xC00 at +0x84 and sets bit 0x8 on
			// the first three records. It leaves the step field unchanged.
			if (c.V0 == 0) {
				c.V0 = 0xC00;
			} else {
				// On a nonzero result with flag 0x100 clear, the code calls the pointer at
				// 0x8003C858 with A0 = 0x642, A1 = 0x60, A2 = -6 and sets +0x84 to 0x1000. With
				// the flag set, the call uses A2 = 6 and +0x84 becomes 0x800. The flag is re-read
				// after the first call, so if that call sets it, both calls run and 0x800 is what
				// remains.
				c.V0 = 0xC00;
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
				c.V0 = unchecked(c.V0 & 0x100);
				if (c.V0 != 0) {
					c.A0 = 0x642;
				} else {
					c.A0 = 0x642;
					c.A1 = 0x60;
					c.V0 = 0x80040000;
					c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37A8));
					c.A2 = 0xFFFFFFFA;
					c.RA = 0x80199108;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
					c.V1 = 0x1000;
					c.V0 = unchecked(c.V0 & 0x100);
					if (c.V0 == 0) {
						ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V1)));
						goto L_Step0_Done;
					}
					ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V1)));
					c.A0 = 0x642;
				}
				c.A1 = 0x60;
				c.V0 = 0x80040000;
				c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37A8));
				c.A2 = 0x6;
				c.RA = 0x80199138;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = 0x800;
				ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
				// This moves to step 4 and clears +0x56 and the words at 0x800733E4 and
				// 0x80072EF4. It writes 0x18 to 0x80072EFC, and the shared tail still runs during
				// this same call.
				L_Step0_Done:
				c.V0 = 0x4;
				ram.WriteU16((c.S1 + 0x2C), ((ushort)(c.V0)));
				c.V0 = 0x18;
				ram.WriteU16((c.S1 + 0x56), ((ushort)(0)));
				c.At = 0x80070000;
				ram.WriteU32(c.At + 0x33E4, 0);
				c.At = 0x80070000;
				ram.WriteU32(c.At + 0x2EF4, 0);
				c.At = 0x80070000;
				ram.WriteU32(c.At + 0x2EFC, ((uint)(c.V0)));
				goto L_Update;
			}
			// V0 still holds 0xC00 here, which is why +0x84 receives it before the chain walk.
			c.V1 = (uint)(ram.ReadU32(c.S1 + 0x64));
			ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
			c.V0 = unchecked(c.V1 << 1);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 2);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 2);
			c.V1 = 0x80080000;
			c.V1 = unchecked(c.V1 + 0x6FEC);
			c.S0 = unchecked(c.V0 + c.V1);
			if (c.S0 == 0) {
				c.S2 = 0;
				goto L_Update;
			}
			c.S2 = 0;
			// V1 = 3 limits this walk: bit 0x8 is set on at most three records, and a shorter
			// chain stops the walk earlier.
			c.V1 = 0x3;
			do {
				Poll(c, m);
				c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
				c.S2 = unchecked(c.S2 + 0x1);
				c.V0 = unchecked(c.V0 | 0x8);
				if (c.S2 == c.V1) {
					ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
					goto L_Update;
				}
				ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
				c.S0 = (uint)(ram.ReadU32(c.S0));
			} while (c.S0 != 0);
			goto L_Update;
			// Step 1 waits while the halfword at 0x800733EC equals BO7_GetSideToPlayer's result.
			L_Step1:
			c.S0 = 0x80070000;
			c.S0 = (uint)(ram.ReadU16(c.S0 + 0x33EC));
			c.RA = 0x801991E0;
			BO7_GetSideToPlayer(c, m);
			if (c.S0 == c.V0) {
				c.V0 = 0x19;
				goto L_Update;
			}
			c.V0 = 0x19;
			// Step 1 continues only when the halfword at 0x80073404 is 1, or when it is 0x19 and
			// the word at 0x8003C9A0 is nonzero. Otherwise it falls to L_Update.
			c.V1 = 0x80070000;
			c.V1 = (uint)(ram.ReadU16(c.V1 + 0x3404));
			if (c.V1 != c.V0) {
				c.V0 = 0x1;
			} else {
				c.V0 = 0x1;
				c.V0 = 0x80040000;
				c.V0 = (uint)(ram.ReadU32(c.V0 - 0x3660));
				if (c.V0 != 0) {
					c.V0 = 0x1;
					goto L_Step1_Check;
				}
				c.V0 = 0x1;
			}
			if (c.V1 != c.V0) {
				goto L_Update;
			}
			L_Step1_Check:
			c.A0 = c.S1;
			c.RA = 0x80199220;
			func_80198DB0(c, m);
			// A zero from func_80198DB0 keeps the entity in step 1. A nonzero result makes the
			// same -6/6 pair of pointer calls as step 0.
			if (c.V0 == 0) {
				goto L_Update;
			}
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
			c.V0 = unchecked(c.V0 & 0x100);
			if (c.V0 != 0) {
				c.A0 = 0x642;
			} else {
				c.A0 = 0x642;
				c.A1 = 0x60;
				c.V0 = 0x80040000;
				c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37A8));
				c.A2 = 0xFFFFFFFA;
				c.RA = 0x80199254;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
				c.V0 = unchecked(c.V0 & 0x100);
				if (c.V0 == 0) {
					c.A0 = 0x642;
					goto L_Step1_Prims;
				}
				c.A0 = 0x642;
			}
			c.A1 = 0x60;
			c.V0 = 0x80040000;
			c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37A8));
			c.A2 = 0x6;
			c.RA = 0x80199280;
			Dispatcher.Call(c, m, c.V0);
			// This walk clears bit 0x8 on record 0 in every case. It also clears record 1 only
			// with flag 0x100 clear and record 2 only with the flag set. Step 0 marked the
			// opposite record for each flag state, and that record stays marked.
			L_Step1_Prims:
			c.V0 = (uint)(ram.ReadU32(c.S1 + 0x64));
			c.V1 = unchecked(c.V0 << 1);
			c.V1 = unchecked(c.V1 + c.V0);
			c.V1 = unchecked(c.V1 << 2);
			c.V1 = unchecked(c.V1 + c.V0);
			c.V1 = unchecked(c.V1 << 2);
			c.V0 = 0x80080000;
			c.V0 = unchecked(c.V0 + 0x6FEC);
			c.S0 = unchecked(c.V1 + c.V0);
			if (c.S0 == 0) {
				c.S2 = 0;
			} else {
				c.S2 = 0;
				c.A0 = 0x1;
				c.V1 = 0x2;
				while (true) {
					Poll(c, m);
					if (c.S2 == c.A0) {
						c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
						c.V0 = unchecked(c.V0 & 0x100);
						if (c.V0 == 0) {
							c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
							c.V0 = unchecked(c.V0 & 0xFFF7);
							ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
						}
					}
					if (c.S2 == c.V1) {
						c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
						c.V0 = unchecked(c.V0 & 0x100);
						if (c.V0 != 0) {
							c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
							c.V0 = unchecked(c.V0 & 0xFFF7);
							ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
						}
					}
					if (c.S2 == 0) {
						c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
						c.V0 = unchecked(c.V0 & 0xFFF7);
						ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
					}
					c.S0 = (uint)(ram.ReadU32(c.S0));
					if (c.S0 == 0) {
						break;
					}
					c.S2 = unchecked(c.S2 + 0x1);
				}
				c.S2 = unchecked(c.S2 + 0x1);
			}
			// Clears +0x56, writes 0 to 0x80072EF4 and 2 to 0x80072EFC, and advances to step 2.
			c.V0 = 0x2;
			ram.WriteU16((c.S1 + 0x56), ((ushort)(0)));
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EF4, 0);
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EFC, ((uint)(c.V0)));
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x2C));
			c.V0 = unchecked(c.V0 + 0x1);
			goto L_SetStep;
			// Step 2 moves +0x84 by 0x20 per call: up toward 0x1000 with the flag clear, down
			// toward 0x800 with it set. Any overshoot is clamped, and the comparisons use the
			// sign-extended value. From 0xC00 either target is 0x400 away, which takes 32 calls.
			// The step advances to 3 only when the value equals the target exactly.
			L_Step2:
			c.V0 = 0x18;
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EF4, 0);
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EFC, ((uint)(c.V0)));
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
			c.V0 = unchecked(c.V0 & 0x100);
			if (c.V0 == 0) {
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x84));
				c.V0 = unchecked(c.V0 + 0x20);
				ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
				c.V0 = unchecked(c.V0 << 16);
				c.V0 = (uint)(((int)(c.V0)) >> 16);
				c.V0 = (uint)((int)(c.V0) < 0x1000 ? 1 : 0);
				if (c.V0 != 0) {
					c.V0 = 0x1000;
				} else {
					c.V0 = 0x1000;
					ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
				}
				c.V1 = (uint)(((short)(ram.ReadU16(c.S1 + 0x84))));
				c.V0 = 0x1000;
				if (c.V1 != c.V0) {
					goto L_Update;
				}
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x2C));
				c.V0 = unchecked(c.V0 + 0x1);
				goto L_SetStep;
			}
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x84));
			c.V0 = unchecked(c.V0 - 0x20);
			ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
			c.V0 = unchecked(c.V0 << 16);
			c.V0 = (uint)(((int)(c.V0)) >> 16);
			c.V0 = (uint)((int)(c.V0) < 0x801 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = 0x800;
			} else {
				c.V0 = 0x800;
				ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
			}
			c.V1 = (uint)(((short)(ram.ReadU16(c.S1 + 0x84))));
			c.V0 = 0x800;
			if (c.V1 != c.V0) {
				goto L_Update;
			}
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x2C));
			c.V0 = unchecked(c.V0 + 0x1);
			goto L_SetStep;
			// Step 3 goes straight to L_Exit, skipping drawing and the table write, while the
			// signed word at 0x80072EFC is 4 or more. Otherwise it writes 0x2000 (flag set) or
			// 0x8000 (flag clear) to 0x80072EF4 and 3 to 0x80072EFC.
			L_Step3:
			c.V0 = 0x80070000;
			c.V0 = (uint)(ram.ReadU32(c.V0 + 0x2EFC));
			c.V0 = (uint)((int)(c.V0) < 0x4 ? 1 : 0);
			if (c.V0 == 0) {
				goto L_Exit;
			}
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
			c.V0 = unchecked(c.V0 & 0x100);
			if (c.V0 != 0) {
				c.V0 = 0x2000;
			} else {
				c.V0 = 0x2000;
				c.V0 = 0x8000;
			}
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EF4, ((uint)(c.V0)));
			c.V0 = 0x3;
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EFC, ((uint)(c.V0)));
			goto L_Update;
			// Step 4 writes the reverse pair, 0x8000 with the flag set and 0x2000 with it clear,
			// and then 4. It stays in step 4 until func_80198DB0 returns 0, then moves to step 5.
			L_Step4:
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
			c.V0 = unchecked(c.V0 & 0x100);
			if (c.V0 != 0) {
				c.V0 = 0x8000;
			} else {
				c.V0 = 0x8000;
				c.V0 = 0x2000;
			}
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EF4, ((uint)(c.V0)));
			c.V0 = 0x4;
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EFC, ((uint)(c.V0)));
			c.A0 = c.S1;
			c.RA = 0x8019948C;
			func_80198DB0(c, m);
			if (c.V0 != 0) {
				goto L_Update;
			}
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x2C));
			c.V0 = unchecked(c.V0 + 0x1);
			goto L_SetStep;
			// Step 5 moves +0x84 back toward 0xC00 by 0x20 per call: downward with the flag clear,
			// upward with it set. Any overshoot is clamped to 0xC00.
			L_Step5:
			c.V0 = 0x4;
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EF4, 0);
			c.At = 0x80070000;
			ram.WriteU32(c.At + 0x2EFC, ((uint)(c.V0)));
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
			c.V0 = unchecked(c.V0 & 0x100);
			if (c.V0 == 0) {
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x84));
				c.V0 = unchecked(c.V0 - 0x20);
				ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
				c.V0 = unchecked(c.V0 << 16);
				c.V0 = (uint)(((int)(c.V0)) >> 16);
				c.V0 = (uint)((int)(c.V0) < 0xC01 ? 1 : 0);
				if (c.V0 == 0) {
					c.V0 = 0xC00;
					goto L_Step5_Check;
				}
				c.V0 = 0xC00;
			} else {
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x84));
				c.V0 = unchecked(c.V0 + 0x20);
				ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
				c.V0 = unchecked(c.V0 << 16);
				c.V0 = (uint)(((int)(c.V0)) >> 16);
				c.V0 = (uint)((int)(c.V0) < 0xC00 ? 1 : 0);
				if (c.V0 != 0) {
					c.V0 = 0xC00;
					goto L_Step5_Check;
				}
				c.V0 = 0xC00;
			}
			ram.WriteU16((c.S1 + 0x84), ((ushort)(c.V0)));
			L_Step5_Check:
			c.V1 = (uint)(((short)(ram.ReadU16(c.S1 + 0x84))));
			c.V0 = 0xC00;
			if (c.V1 != c.V0) {
				goto L_Update;
			}
			// Once +0x84 equals 0xC00 exactly, every record in the chain gets bit 0x8, so the
			// drawing loop skips all of them.
			c.V0 = (uint)(ram.ReadU32(c.S1 + 0x64));
			c.V1 = unchecked(c.V0 << 1);
			c.V1 = unchecked(c.V1 + c.V0);
			c.V1 = unchecked(c.V1 << 2);
			c.V1 = unchecked(c.V1 + c.V0);
			c.V1 = unchecked(c.V1 << 2);
			c.V0 = 0x80080000;
			c.V0 = unchecked(c.V0 + 0x6FEC);
			c.S0 = unchecked(c.V1 + c.V0);
			if (c.S0 != 0) {
				do {
					Poll(c, m);
					c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
					c.V0 = unchecked(c.V0 | 0x8);
					ram.WriteU16((c.S0 + 0x32), ((ushort)(c.V0)));
					c.S0 = (uint)(ram.ReadU32(c.S0));
				} while (c.S0 != 0);
			}
			// Makes the same -6/6 pointer-call pattern as step 0, but with A0 = 0x64F.
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
			c.V0 = unchecked(c.V0 & 0x100);
			if (c.V0 != 0) {
				c.A0 = 0x64F;
			} else {
				c.A0 = 0x64F;
				c.A1 = 0x60;
				c.V0 = 0x80040000;
				c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37A8));
				c.A2 = 0xFFFFFFFA;
				c.RA = 0x801995A8;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
				c.V0 = unchecked(c.V0 & 0x100);
				if (c.V0 == 0) {
					c.A0 = 0x64F;
					goto L_Step5_Flag;
				}
				c.A0 = 0x64F;
			}
			c.A1 = 0x60;
			c.V0 = 0x80040000;
			c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37A8));
			c.A2 = 0x6;
			c.RA = 0x801995D4;
			Dispatcher.Call(c, m, c.V0);
			// +0x56 becomes 1, and V0 still equals 1 when it falls into L_SetStep, so the state
			// machine returns to step 1.
			L_Step5_Flag:
			c.V0 = 0x1;
			ram.WriteU16((c.S1 + 0x56), ((ushort)(c.V0)));
			// L_SetStep is shared by steps 1, 2, 4 and 5, with V0 holding the new step.
			L_SetStep:
			ram.WriteU16((c.S1 + 0x2C), ((ushort)(c.V0)));
			// Reloads the step so the tail sees any value written this call.
			L_Update:
			c.V1 = (uint)(((ushort)(ram.ReadU16(c.S1 + 0x2C))));
		}
		// For every step except 1, this calls the pointers at 0x8003C820 (A0 = 1, A1 = 0x20) and
		// 0x8003C824 (A0 = 1, A1 = 1).
		c.V0 = 0x1;
		if (c.V1 == c.V0) {
			c.A0 = 0x1;
		} else {
			c.A0 = 0x1;
			c.V0 = 0x80040000;
			c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37E0));
			c.A1 = 0x20;
			c.RA = 0x80199604;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 0x1;
			c.V0 = 0x80040000;
			c.V0 = (uint)(ram.ReadU32(c.V0 - 0x37DC));
			c.A1 = 0x1;
			c.RA = 0x8019961C;
			Dispatcher.Call(c, m, c.V0);
		}
		// S4 is +0x2 minus +0x86, then 1 less with flag 0x100 set or 1 more with it clear. With
		// the flag set, 0xFC minus -4 gives 0x100 and then 0xFF.
		c.A0 = (uint)(ram.ReadU16(c.S1 + 0x2));
		c.V1 = (uint)(ram.ReadU16(c.S1 + 0x86));
		c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
		c.V0 = unchecked(c.V0 & 0x100);
		if (c.V0 == 0) {
			c.A0 = unchecked(c.A0 - c.V1);
		} else {
			c.A0 = unchecked(c.A0 - c.V1);
			c.S4 = unchecked(c.A0 - 0x1);
			goto L_AfterStep;
		}
		c.S4 = unchecked(c.A0 + 0x1);
		L_AfterStep:
		c.V0 = (uint)(ram.ReadU32(c.S1 + 0x64));
		c.V1 = unchecked(c.V0 << 1);
		c.V1 = unchecked(c.V1 + c.V0);
		c.V1 = unchecked(c.V1 << 2);
		c.V1 = unchecked(c.V1 + c.V0);
		c.V1 = unchecked(c.V1 << 2);
		c.V0 = 0x80080000;
		c.V0 = unchecked(c.V0 + 0x6FEC);
		c.S0 = unchecked(c.V1 + c.V0);
		c.V1 = (uint)(ram.ReadU16(c.S1 + 0x84));
		if (c.S0 == 0) {
			c.S2 = 0;
		} else {
			c.S2 = 0;
			// S3 is +0x84 sign-extended, and SP+0x10 records whether S3 is at most 0xE00. FP = (S3
			// & 0x3FF) >> 4 lies in 0..63: 0x900 gives 0x10 and 0xC00 gives 0. S6 copies FP, and
			// S5 is FP + 0x3F.
			c.V0 = unchecked(c.V1 << 16);
			c.S3 = (uint)(((int)(c.V0)) >> 16);
			c.T1 = (uint)((int)(c.S3) < 0xE01 ? 1 : 0);
			ram.WriteU32((c.SP + 0x10), ((uint)(c.T1)));
			c.V0 = unchecked(c.V1 & 0x3FF);
			c.FP = unchecked(c.V0 >> 4);
			c.S6 = c.FP;
			c.S5 = unchecked(c.FP + 0x3F);
			while (true) {
				Poll(c, m);
				// Records with bit 0x8 set in +0x32 are left untouched, but they still advance the
				// S2 index.
				c.V0 = (uint)(ram.ReadU16(c.S0 + 0x32));
				c.V0 = unchecked(c.V0 & 0x8);
				if (c.V0 == 0) {
					c.V0 = (uint)(ram.ReadU16(c.S1 + 0x30));
					c.V0 = unchecked(c.V0 & 0x100);
					if (c.V0 == 0) {
						// With the flag clear, record 0 gets a corner pair at S7 and a pair offset
						// by the rsin term. Every later record reuses the S7 computed here.
						if (c.S2 != 0) {
							c.V0 = 0x1000;
						} else {
							c.V0 = 0x1000;
							c.A0 = c.S3;
							c.RA = 0x801996D0;
							SoTN_main.rcos(c, m);
							// The rcos result is shifted right by 8 and doubled. A result of
							// 0x1000 gives 32, so S7 = S4 + 32.
							c.V0 = unchecked((uint)((int)(c.V0) >> 8));
							c.V0 = unchecked(c.V0 << 1);
							c.V0 = unchecked(c.S4 + c.V0);
							c.S7 = c.V0;
							c.A0 = c.S3;
							ram.WriteU16((c.S0 + 0x20), ((ushort)(c.S7)));
							ram.WriteU16((c.S0 + 0x8), ((ushort)(c.S7)));
							c.RA = 0x801996F0;
							SoTN_main.rsin(c, m);
							// The rsin result is shifted right by 4, tripled and shifted right by
							// 7. A result of 0x1000 gives 256, then 768, then 6, and that amount
							// is subtracted from +0x8.
							c.V0 = unchecked((uint)((int)(c.V0) >> 4));
							c.V1 = unchecked(c.V0 << 1);
							c.V1 = unchecked(c.V1 + c.V0);
							c.V0 = (uint)(ram.ReadU16(c.S0 + 0x8));
							c.V1 = unchecked((uint)((int)(c.V1) >> 7));
							c.V0 = unchecked(c.V0 - c.V1);
							ram.WriteU16((c.S0 + 0x2C), ((ushort)(c.V0)));
							ram.WriteU16((c.S0 + 0x14), ((ushort)(c.V0)));
							// When S3 is 0xF81 or more, +0x2C/+0x14 are forced to +0x8 plus 1
							// instead.
							c.V0 = (uint)((int)(c.S3) < 0xF81 ? 1 : 0);
							if (c.V0 == 0) {
								c.V0 = (uint)(ram.ReadU16(c.S0 + 0x8));
								c.V0 = unchecked(c.V0 + 0x1);
								ram.WriteU16((c.S0 + 0x2C), ((ushort)(c.V0)));
								ram.WriteU16((c.S0 + 0x14), ((ushort)(c.V0)));
							}
							c.T1 = (uint)(ram.ReadU32(c.SP + 0x10));
							// The saved comparison picks the UV bytes: 0xB1/0xB7 when S3 is at
							// most 0xE00, and 0xB2/0xB6 above that.
							if (c.T1 != 0) {
								c.V0 = 0xB2;
							} else {
								c.V0 = 0xB2;
								ram.WriteU8((c.S0 + 0x24), ((byte)(c.V0)));
								ram.WriteU8((c.S0 + 0xC), ((byte)(c.V0)));
								c.V0 = 0xB6;
								goto L_Uv;
							}
							c.V0 = 0xB1;
							ram.WriteU8((c.S0 + 0x24), ((byte)(c.V0)));
							ram.WriteU8((c.S0 + 0xC), ((byte)(c.V0)));
							c.V0 = 0xB7;
							L_Uv:
							ram.WriteU8((c.S0 + 0x30), ((byte)(c.V0)));
							ram.WriteU8((c.S0 + 0x18), ((byte)(c.V0)));
							// At exactly 0x1000, the bytes at 0x10-0x12 and 0x28-0x2A get 0x3F.
							// Otherwise they get 0x7F minus FP, for example 0x6F when FP is 0x10.
							c.V0 = 0x1000;
							if (c.S3 != c.V0) {
								c.V0 = 0x7F;
								goto L_Shade;
							}
							c.V0 = 0x7F;
							c.V0 = 0x3F;
							goto L_ShadeSet;
						}
						// With the flag clear, each later record spans S4 to S7. Its bytes at
						// 0x4-0x6 and 0x1C-0x1E get 0x3F at S3 = 0x1000 and FP otherwise.
						ram.WriteU16((c.S0 + 0x20), ((ushort)(c.S4)));
						ram.WriteU16((c.S0 + 0x8), ((ushort)(c.S4)));
						ram.WriteU16((c.S0 + 0x2C), ((ushort)(c.S7)));
						if (c.S3 != c.V0) {
							ram.WriteU16((c.S0 + 0x14), ((ushort)(c.S7)));
						} else {
							ram.WriteU16((c.S0 + 0x14), ((ushort)(c.S7)));
							c.V0 = 0x3F;
							goto L_Side;
						}
						ram.WriteU8((c.S0 + 0x5), ((byte)(c.S6)));
						ram.WriteU8((c.S0 + 0x6), ((byte)(c.S6)));
						ram.WriteU8((c.S0 + 0x4), ((byte)(c.S6)));
						ram.WriteU8((c.S0 + 0x1D), ((byte)(c.S6)));
						ram.WriteU8((c.S0 + 0x1E), ((byte)(c.S6)));
						ram.WriteU8((c.S0 + 0x1C), ((byte)(c.S6)));
						goto L_NextPrim;
					}
					// With the flag set, each later record goes to L_Lower. There +0x20/+0x8 get
					// S7 minus 1 and +0x2C/+0x14 get S4. The shade bytes get 0x3F at exactly 0x800
					// and 0x3F minus FP otherwise.
					if (c.S2 != 0) {
						c.V0 = unchecked(c.S7 - 0x1);
						goto L_Lower;
					}
					// With the flag set, record 0 mirrors the clear case: S7 goes to +0x2C/+0x14
					// and the rsin term is added to +0x14. Below 0x880, +0x20/+0x8 become +0x14
					// minus 1 instead.
					c.V0 = unchecked(c.S7 - 0x1);
					c.A0 = c.S3;
					c.RA = 0x801997C4;
					SoTN_main.rcos(c, m);
					c.V0 = unchecked((uint)((int)(c.V0) >> 8));
					c.V0 = unchecked(c.V0 << 1);
					c.V0 = unchecked(c.S4 + c.V0);
					c.S7 = c.V0;
					c.A0 = c.S3;
					ram.WriteU16((c.S0 + 0x2C), ((ushort)(c.S7)));
					ram.WriteU16((c.S0 + 0x14), ((ushort)(c.S7)));
					c.RA = 0x801997E4;
					SoTN_main.rsin(c, m);
					c.V0 = unchecked((uint)((int)(c.V0) >> 4));
					c.V1 = unchecked(c.V0 << 1);
					c.V1 = unchecked(c.V1 + c.V0);
					c.V0 = (uint)(ram.ReadU16(c.S0 + 0x14));
					c.V1 = unchecked((uint)((int)(c.V1) >> 7));
					c.V0 = unchecked(c.V0 + c.V1);
					ram.WriteU16((c.S0 + 0x20), ((ushort)(c.V0)));
					ram.WriteU16((c.S0 + 0x8), ((ushort)(c.V0)));
					c.V0 = (uint)((int)(c.S3) < 0x880 ? 1 : 0);
					if (c.V0 == 0) {
						c.V0 = (uint)((int)(c.S3) < 0xA00 ? 1 : 0);
					} else {
						c.V0 = (uint)((int)(c.S3) < 0xA00 ? 1 : 0);
						c.V0 = (uint)(ram.ReadU16(c.S0 + 0x14));
						c.V0 = unchecked(c.V0 - 0x1);
						ram.WriteU16((c.S0 + 0x20), ((ushort)(c.V0)));
						ram.WriteU16((c.S0 + 0x8), ((ushort)(c.V0)));
						c.V0 = (uint)((int)(c.S3) < 0xA00 ? 1 : 0);
					}
					// Below 0xA00 the UV bytes become 0xB2/0xB6, and above 0xA00 they become
					// 0xB1/0xB7. At exactly 0xA00 neither pair is written, so the earlier values
					// stay.
					if (c.V0 == 0) {
						c.V0 = 0xB2;
					} else {
						c.V0 = 0xB2;
						ram.WriteU8((c.S0 + 0x24), ((byte)(c.V0)));
						ram.WriteU8((c.S0 + 0xC), ((byte)(c.V0)));
						c.V0 = 0xB6;
						ram.WriteU8((c.S0 + 0x30), ((byte)(c.V0)));
						ram.WriteU8((c.S0 + 0x18), ((byte)(c.V0)));
					}
					c.V0 = (uint)((int)(c.S3) < 0xA01 ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = 0x800;
					} else {
						c.V0 = 0x800;
						c.V0 = 0xB1;
						ram.WriteU8((c.S0 + 0x24), ((byte)(c.V0)));
						ram.WriteU8((c.S0 + 0xC), ((byte)(c.V0)));
						c.V0 = 0xB7;
						ram.WriteU8((c.S0 + 0x30), ((byte)(c.V0)));
						ram.WriteU8((c.S0 + 0x18), ((byte)(c.V0)));
						c.V0 = 0x800;
					}
					// The side bytes get 0x7F at exactly 0x800 and S5 (FP + 0x3F) otherwise.
					if (c.S3 != c.V0) {
						c.V0 = 0x7F;
						goto L_SideFade;
					}
					c.V0 = 0x7F;
					L_Side:
					ram.WriteU8((c.S0 + 0x5), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x6), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x4), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x1D), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x1E), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x1C), ((byte)(c.V0)));
					goto L_NextPrim;
					L_SideFade:
					ram.WriteU8((c.S0 + 0x5), ((byte)(c.S5)));
					ram.WriteU8((c.S0 + 0x6), ((byte)(c.S5)));
					ram.WriteU8((c.S0 + 0x4), ((byte)(c.S5)));
					ram.WriteU8((c.S0 + 0x1D), ((byte)(c.S5)));
					ram.WriteU8((c.S0 + 0x1E), ((byte)(c.S5)));
					ram.WriteU8((c.S0 + 0x1C), ((byte)(c.S5)));
					goto L_NextPrim;
					L_Lower:
					ram.WriteU16((c.S0 + 0x20), ((ushort)(c.V0)));
					ram.WriteU16((c.S0 + 0x8), ((ushort)(c.V0)));
					c.V0 = 0x800;
					ram.WriteU16((c.S0 + 0x2C), ((ushort)(c.S4)));
					if (c.S3 != c.V0) {
						ram.WriteU16((c.S0 + 0x14), ((ushort)(c.S4)));
					} else {
						ram.WriteU16((c.S0 + 0x14), ((ushort)(c.S4)));
						c.V0 = 0x3F;
						goto L_ShadeSet;
					}
					c.V0 = 0x3F;
					L_Shade:
					c.V0 = unchecked(c.V0 - c.FP);
					L_ShadeSet:
					ram.WriteU8((c.S0 + 0x11), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x12), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x10), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x29), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x2A), ((byte)(c.V0)));
					ram.WriteU8((c.S0 + 0x28), ((byte)(c.V0)));
				}
				L_NextPrim:
				c.S0 = (uint)(ram.ReadU32(c.S0));
				if (c.S0 == 0) {
					break;
				}
				c.S2 = unchecked(c.S2 + 0x1);
			}
			c.S2 = unchecked(c.S2 + 0x1);
		}
		// A nonzero +0x56 makes the loop read the first 8 bytes of its row, and zero makes it read
		// the second 8. The row sits at 0x801804BC plus 16 times the low byte of +0x30, so bit
		// 0x100 does not affect which row is chosen.
		c.V0 = (uint)(((short)(ram.ReadU16(c.S1 + 0x56))));
		c.A0 = (uint)(ram.ReadU8(c.S1 + 0x30));
		if (c.V0 == 0) {
			c.S2 = 0;
		} else {
			c.S2 = 0;
			c.A3 = 0x80070000;
			c.A3 = unchecked(c.A3 + 0x308E);
			c.V1 = 0x80180000;
			c.V1 = unchecked(c.V1 + 0x4BC);
			c.V0 = unchecked(c.A0 << 4);
			c.A2 = unchecked(c.V0 + c.V1);
			// A1 takes the values -0x18, -8, 8 and 0x18 over the four writes, as offsets from
			// +0x6.
			c.A1 = 0xFFFFFFE8;
			while (true) {
				Poll(c, m);
				// The row term is (+0x6 + A1 + halfword at 0x80073092), taken as a signed 16-bit
				// value and shifted right by 4, then multiplied by the word at 0x800730A4. The
				// column term is built the same way from +0x2 and the halfword at 0x8007308E. The
				// address is column + product * 16, doubled, plus the base word at 0x80073084. For
				// example, 0x80 - 0x18 + 0 = 0x68 gives a row term of 6.
				c.V0 = (uint)(ram.ReadU16(c.S1 + 0x6));
				c.V1 = (uint)(ram.ReadU16(c.A3 + 0x4));
				c.V0 = unchecked(c.V0 + c.A1);
				c.V0 = unchecked(c.V0 + c.V1);
				c.V0 = unchecked(c.V0 << 16);
				c.V1 = (uint)(ram.ReadU32(c.A3 + 0x16));
				c.V0 = unchecked((uint)((int)(c.V0) >> 20));
				var temp_v0_107 = unchecked((long)(((int)(c.V0))) * (long)(((int)(c.V1))));
				c.LO = ((uint)(temp_v0_107));
				c.HI = ((uint)(((ulong)(temp_v0_107)) >> 32));
				c.A0 = (uint)(ram.ReadU16(c.A2));
				c.A2 = unchecked(c.A2 + 0x2);
				c.S2 = unchecked(c.S2 + 0x1);
				c.S4 = (uint)(ram.ReadU16(c.S1 + 0x2));
				c.V1 = (uint)(ram.ReadU16(c.A3));
				c.V1 = unchecked(c.S4 + c.V1);
				c.V1 = unchecked(c.V1 << 16);
				c.V1 = unchecked((uint)((int)(c.V1) >> 20));
				c.V0 = c.LO;
				c.V0 = unchecked(c.V0 << 4);
				c.V0 = unchecked(c.V1 + c.V0);
				c.V1 = 0x80070000;
				c.V1 = (uint)(ram.ReadU32(c.V1 + 0x3084));
				c.V0 = unchecked(c.V0 << 1);
				c.V0 = unchecked(c.V0 + c.V1);
				ram.WriteU16((c.V0), ((ushort)(c.A0)));
				// Exactly four halfwords are written, one per value of A1.
				c.V0 = (uint)((int)(c.S2) < 0x4 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				c.A1 = unchecked(c.A1 + 0x10);
			}
			c.A1 = unchecked(c.A1 + 0x10);
			goto L_Exit;
		}
		// This loop matches the one above except that it reads A2 + 8, the second half of the row.
		c.A3 = 0x80070000;
		c.A3 = unchecked(c.A3 + 0x308E);
		c.V1 = 0x80180000;
		c.V1 = unchecked(c.V1 + 0x4BC);
		c.V0 = unchecked(c.A0 << 4);
		c.A2 = unchecked(c.V0 + c.V1);
		c.A1 = 0xFFFFFFE8;
		while (true) {
			Poll(c, m);
			c.V0 = (uint)(ram.ReadU16(c.S1 + 0x6));
			c.V1 = (uint)(ram.ReadU16(c.A3 + 0x4));
			c.V0 = unchecked(c.V0 + c.A1);
			c.V0 = unchecked(c.V0 + c.V1);
			c.V0 = unchecked(c.V0 << 16);
			c.V1 = (uint)(ram.ReadU32(c.A3 + 0x16));
			c.V0 = unchecked((uint)((int)(c.V0) >> 20));
			var temp_v0_108 = unchecked((long)(((int)(c.V0))) * (long)(((int)(c.V1))));
			c.LO = ((uint)(temp_v0_108));
			c.HI = ((uint)(((ulong)(temp_v0_108)) >> 32));
			c.A0 = (uint)(ram.ReadU16(c.A2 + 0x8));
			c.A2 = unchecked(c.A2 + 0x2);
			c.S2 = unchecked(c.S2 + 0x1);
			c.S4 = (uint)(ram.ReadU16(c.S1 + 0x2));
			c.V1 = (uint)(ram.ReadU16(c.A3));
			c.V1 = unchecked(c.S4 + c.V1);
			c.V1 = unchecked(c.V1 << 16);
			c.V1 = unchecked((uint)((int)(c.V1) >> 20));
			c.V0 = c.LO;
			c.V0 = unchecked(c.V0 << 4);
			c.V0 = unchecked(c.V1 + c.V0);
			c.V1 = 0x80070000;
			c.V1 = (uint)(ram.ReadU32(c.V1 + 0x3084));
			c.V0 = unchecked(c.V0 << 1);
			c.V0 = unchecked(c.V0 + c.V1);
			ram.WriteU16((c.V0), ((ushort)(c.A0)));
			c.V0 = (uint)((int)(c.S2) < 0x4 ? 1 : 0);
			if (c.V0 == 0) {
				break;
			}
			c.A1 = unchecked(c.A1 + 0x10);
		}
		c.A1 = unchecked(c.A1 + 0x10);
		// Reloads every register spilled at entry and releases the 0x40-byte frame; each path that
		// ends normally arrives here.
		L_Exit:
		c.RA = (uint)(ram.ReadU32(c.SP + 0x3C));
		c.FP = (uint)(ram.ReadU32(c.SP + 0x38));
		c.S7 = (uint)(ram.ReadU32(c.SP + 0x34));
		c.S6 = (uint)(ram.ReadU32(c.SP + 0x30));
		c.S5 = (uint)(ram.ReadU32(c.SP + 0x2C));
		c.S4 = (uint)(ram.ReadU32(c.SP + 0x28));
		c.S3 = (uint)(ram.ReadU32(c.SP + 0x24));
		c.S2 = (uint)(ram.ReadU32(c.SP + 0x20));
		c.S1 = (uint)(ram.ReadU32(c.SP + 0x1C));
		c.S0 = (uint)(ram.ReadU32(c.SP + 0x18));
		c.SP += 0x40;
	}
}
