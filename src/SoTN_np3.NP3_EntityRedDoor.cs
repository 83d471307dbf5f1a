/*
 * Updates one entity per call as a state machine keyed by the 16-bit step at entity+44, then
 * redraws it. Step 0 sets up the entity and a linked list of 52-byte records reached from the
 * index stored at entity+100. Steps 1, 2, 4 and 5 advance the step themselves. Step 3 never
 * changes it, and step 5 sets it back to 1. Bit 0x100 of entity+48 picks the direction of every
 * side-dependent choice. After the step logic, the halfwords and bytes of each visible record are
 * rebuilt from entity+132, and four 16-bit values are written into a grid.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
	public static partial class SoTN_np3
	{
		/// <summary>
		/// Takes the entity pointer in A0 and keeps it in S1 for the whole call. Builds a 64-byte
		/// frame that saves RA, FP and S0–S7; L_Return restores them on the normal exits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void NP3_EntityRedDoor(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.SP -= 64;
			mem.WriteU32(c.SP + 28, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 60, c.RA);
			mem.WriteU32(c.SP + 56, c.FP);
			mem.WriteU32(c.SP + 52, c.S7);
			mem.WriteU32(c.SP + 48, c.S6);
			mem.WriteU32(c.SP + 44, c.S5);
			mem.WriteU32(c.SP + 40, c.S4);
			mem.WriteU32(c.SP + 36, c.S3);
			mem.WriteU32(c.SP + 32, c.S2);
			mem.WriteU32(c.SP + 24, c.S0);
			c.V1 = mem.ReadU16(c.S1 + 44);
			// Steps 6 and above skip the jump table and go straight to L_Draw, with V1 already
			// holding the step so its test still works.
			c.V0 = (c.V1 < 6) ? 1U : 0;
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L_Draw;
			}
			c.V0 = c.V1 << 2;
			// The table entry is the word at 0x801B0000+7936+step*4; step 2, for example, reads
			// offset 7944. Each known entry maps to one of the six blocks below. Any other value
			// is called through Dispatcher, and the method returns at once.
			c.At = 0x801B0000;
			c.At = c.At + c.V0;
			c.V0 = mem.ReadU32(c.At + 7936);
			switch (c.V0)
			{
				case 0x801BB8F8:
					goto L_B8F8;
				case 0x801BBC44:
					goto L_BC44;
				case 0x801BBDD0:
					goto L_BDD0;
				case 0x801BBE80:
					goto L_BE80;
				case 0x801BBECC:
					goto L_BECC;
				case 0x801BBF14:
					goto L_BF14;
				default:
					Dispatcher.Call(c, m, c.V0);
					return;
			}
		// Step 0 calls InitializeEntity_np3 with A0 at 0x80180000+2704, then writes 7 at +84 and 1
		// at +86. The value at +86 later selects which four tile values are written.
		L_B8F8:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 2704;
			c.RA = 0x801BB908;
			InitializeEntity_np3(c, m);
			c.V0 = 7;
			mem.WriteU16(c.S1 + 84, (ushort)c.V0);
			c.V0 = 1;
			mem.WriteU16(c.S1 + 86, (ushort)c.V0);
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16(c.V0 + 13308);
			c.V1 = mem.ReadU16(c.S1 + 48);
			mem.WriteU16(c.S1 + 20, (ushort)0);
			// +36 gets the 16-bit global at 0x80070000+13308 minus 32, and +6 is raised by 31. The
			// setup loop below derives its two edge values from this new +6.
			c.V0 = c.V0 - 32;
			mem.WriteU16(c.S1 + 36, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 6);
			c.V1 = c.V1 & 256;
			c.V0 = c.V0 + 31;
			mem.WriteU16(c.S1 + 6, (ushort)c.V0);
			// +134 gets -4 when bit 0x100 is set and 4 otherwise. It is added to +2 here and
			// subtracted again at L_DoorPosition.
			if (c.V1 == 0) goto L_DirRight;
			c.V0 = 0xFFFFFFFC;
			goto L_SetDir;
		L_DirRight:
			c.V0 = 4;
		L_SetDir:
			mem.WriteU16(c.S1 + 134, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 2);
			c.V1 = mem.ReadU16(c.S1 + 134);
			c.A0 = 4;
			c.V0 = c.V0 + c.V1;
			mem.WriteU16(c.S1 + 2, (ushort)c.V0);
			c.V0 = 0x80040000;
			// Calls the routine whose address is the word at 0x80040000-14408, with A0=4 and A1=3.
			// The result is narrowed to a signed 16-bit value, so 0xFFFF becomes -1 and matches
			// 0xFFFFFFFF. On that result the entity is destroyed and nothing is drawn.
			c.V0 = mem.ReadU32(c.V0 - 14408);
			c.A1 = 3;
			c.RA = 0x801BB97C;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = 0xFFFFFFFF;
			mem.WriteU32(c.S1 + 100, c.V0);
			if (c.V0 != c.V1) goto L_Setup;
			c.A0 = c.S1;
			c.RA = 0x801BB998;
			DestroyEntity_np3(c, m);
			goto L_Return;
		// S0 = index*52 + 0x80080000+28652, built by shifts: v*2+v = 3v, times 4 is 12v, plus v is
		// 13v, times 4 is 52v. Index 2, for example, gives an offset of 104. Each later loop
		// repeats this computation. A record's first word links to the next record, and a zero
		// link ends the list.
		L_Setup:
			c.T0 = 0x80180000;
			c.T0 = c.T0 + 6712;
			c.S2 = 0;
			c.V1 = mem.ReadU32(c.S1 + 100);
			c.A0 = mem.ReadU16(c.S1 + 6);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 28652;
			c.S0 = c.V0 + c.V1;
			// Because +6 was already raised by 31, A3 equals the old +6 and A2 is the old +6 plus
			// 62; an old value of 100 gives 100 and 162.
			c.A3 = c.A0 - 31;
			c.V0 = mem.ReadU32(c.S1 + 52);
			c.V1 = 8388608;
			c.V0 = c.V0 | c.V1;
			mem.WriteU32(c.S1 + 52, c.V0);
			if (c.S0 == 0) goto L_CheckNear;
			c.A2 = c.A0 + 31;
			c.A1 = 127;
			c.A0 = c.T0 + 7;
		// For each record, eight bytes of the table at T0 are copied to offsets 12, 24, 36, 48,
		// 13, 25, 37 and 49, and T0 moves on by 8. A0 runs seven bytes ahead of T0, so A0-6
		// through A0 address bytes 1 to 7 of the same group.
		L_SetupLoop:
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU8(c.T0);
			mem.WriteU8(c.S0 + 12, (byte)c.V0);
			c.V0 = mem.ReadU8(c.A0 - 6);
			mem.WriteU8(c.S0 + 24, (byte)c.V0);
			c.V0 = mem.ReadU8(c.A0 - 5);
			mem.WriteU8(c.S0 + 36, (byte)c.V0);
			c.V0 = mem.ReadU8(c.A0 - 4);
			mem.WriteU8(c.S0 + 48, (byte)c.V0);
			c.V0 = mem.ReadU8(c.A0 - 3);
			mem.WriteU8(c.S0 + 13, (byte)c.V0);
			c.V0 = mem.ReadU8(c.A0 - 2);
			mem.WriteU8(c.S0 + 25, (byte)c.V0);
			c.V0 = mem.ReadU8(c.A0 - 1);
			mem.WriteU8(c.S0 + 37, (byte)c.V0);
			c.V1 = mem.ReadU8(c.A0);
			c.V0 = 31;
			mem.WriteU16(c.S0 + 26, (ushort)c.V0);
			c.V0 = 408;
			mem.WriteU16(c.S0 + 14, (ushort)c.V0);
			mem.WriteU8(c.S0 + 49, (byte)c.V1);
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16(c.V0 + 13308);
			// +10 and +22 get A3, +34 and +46 get A2, and +38 gets the same global minus 32 that
			// entity+36 received.
			mem.WriteU16(c.S0 + 22, (ushort)c.A3);
			mem.WriteU16(c.S0 + 10, (ushort)c.A3);
			mem.WriteU16(c.S0 + 46, (ushort)c.A2);
			mem.WriteU16(c.S0 + 34, (ushort)c.A2);
			c.V0 = c.V0 - 32;
			mem.WriteU16(c.S0 + 38, (ushort)c.V0);
			if (c.S2 != 0) goto L_SetupColors;
			mem.WriteU16(c.S0 + 22, (ushort)c.A3);
			mem.WriteU16(c.S0 + 10, (ushort)c.A3);
			mem.WriteU16(c.S0 + 46, (ushort)c.A2);
			mem.WriteU16(c.S0 + 34, (ushort)c.A2);
		L_SetupColors:
			c.V0 = 6;
			mem.WriteU16(c.S0 + 50, (ushort)c.V0);
			c.V0 = 2;
			mem.WriteU8(c.S0 + 5, (byte)c.A1);
			mem.WriteU8(c.S0 + 6, (byte)c.A1);
			mem.WriteU8(c.S0 + 4, (byte)c.A1);
			mem.WriteU8(c.S0 + 17, (byte)c.A1);
			mem.WriteU8(c.S0 + 18, (byte)c.A1);
			mem.WriteU8(c.S0 + 16, (byte)c.A1);
			mem.WriteU8(c.S0 + 29, (byte)c.A1);
			mem.WriteU8(c.S0 + 30, (byte)c.A1);
			mem.WriteU8(c.S0 + 28, (byte)c.A1);
			mem.WriteU8(c.S0 + 41, (byte)c.A1);
			mem.WriteU8(c.S0 + 42, (byte)c.A1);
			mem.WriteU8(c.S0 + 40, (byte)c.A1);
			// Record 2 starts with bit 8 set when bit 0x100 is clear, and record 1 when bit 0x100
			// is set. Record 0 never gets the bit here.
			if (c.S2 != c.V0) goto L_SetupNotThird;
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0) goto L_SetupNotThird;
			c.V0 = mem.ReadU16(c.S0 + 50);
			c.V0 = c.V0 | 8;
			mem.WriteU16(c.S0 + 50, (ushort)c.V0);
		L_SetupNotThird:
			c.V0 = 1;
			c.A0 = c.A0 + 8;
			if (c.S2 != c.V0) goto L_SetupNext;
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 == 0) goto L_SetupNext;
			c.V0 = mem.ReadU16(c.S0 + 50);
			c.V0 = c.V0 | 8;
			mem.WriteU16(c.S0 + 50, (ushort)c.V0);
		L_SetupNext:
			c.S2 = c.S2 + 1;
			c.S0 = mem.ReadU32(c.S0);
			if (c.S0 == 0) goto L_SetupDone;
			c.T0 = c.T0 + 8;
			goto L_SetupLoop;
		L_SetupDone:
			c.T0 = c.T0 + 8;
		L_CheckNear:
			c.A0 = c.S1;
			c.RA = 0x801BBB48;
			EntityIsNearPlayer_np3(c, m);
			if (c.V0 == 0) goto L_DoorClosed;
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			c.A0 = 1602;
			if (c.V0 != 0) goto L_OpenSoundRight;
			c.A1 = 96;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14248);
			c.A2 = 0xFFFFFFFA;
			c.RA = 0x801BBB7C;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V1 = 4096;
			c.V0 = c.V0 & 256;
			mem.WriteU16(c.S1 + 132, (ushort)c.V1);
			if (c.V0 == 0) goto L_OpenState;
			c.A0 = 1602;
		L_OpenSoundRight:
			c.A1 = 96;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14248);
			c.A2 = 6;
			c.RA = 0x801BBBAC;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = 2048;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
		// Jumps straight to step 4. Clears +86, zeroes the globals at 0x80070000+13284 and +12020,
		// and writes 24 to +12028.
		L_OpenState:
			c.V0 = 4;
			mem.WriteU16(c.S1 + 44, (ushort)c.V0);
			c.V0 = 24;
			mem.WriteU16(c.S1 + 86, (ushort)0);
			c.At = 0x80070000;
			mem.WriteU32(c.At + 13284, 0);
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12020, 0);
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12028, c.V0);
			goto L_Step;
		// Otherwise +132 starts at 3072, and bit 8 is set on at most the first three records. The
		// loop stops after three even if the list is longer.
		L_DoorClosed:
			c.V0 = 3072;
			c.V1 = mem.ReadU32(c.S1 + 100);
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 28652;
			c.S0 = c.V0 + c.V1;
			c.S2 = 0;
			if (c.S0 == 0) goto L_Step;
			c.V1 = 3;
		L_HideLoop:
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU16(c.S0 + 50);
			c.S2 = c.S2 + 1;
			c.V0 = c.V0 | 8;
			mem.WriteU16(c.S0 + 50, (ushort)c.V0);
			if (c.S2 == c.V1) goto L_Step;
			c.S0 = mem.ReadU32(c.S0);
			if (c.S0 != 0) goto L_HideLoop;
			goto L_Step;
		// Step 1 does nothing unless GetSideToPlayer_np3 returns a value other than the 16-bit
		// global at 0x80070000+13292. It then continues only if the global at +13316 is 1, or if
		// it is 25 and the word at 0x80040000-13920 is nonzero.
		L_BC44:
			c.S0 = 0x80070000;
			c.S0 = mem.ReadU16(c.S0 + 13292);
			c.RA = 0x801BBC54;
			GetSideToPlayer_np3(c, m);
			if (c.S0 == c.V0) goto L_Step;
			c.V0 = 25;
			c.V1 = 0x80070000;
			c.V1 = mem.ReadU16(c.V1 + 13316);
			if (c.V1 != c.V0) goto L_CheckSideOne;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 13920);
			if (c.V0 == 0) goto L_CheckSideOne;
			c.V0 = 1;
			goto L_OpenCheck;
		L_CheckSideOne:
			c.V0 = 1;
			if (c.V1 != c.V0) goto L_Step;
		// EntityIsNearPlayer_np3 must also return nonzero. The same side-dependent call with
		// A0=1602 then runs as in step 0.
		L_OpenCheck:
			c.A0 = c.S1;
			c.RA = 0x801BBC94;
			EntityIsNearPlayer_np3(c, m);
			if (c.V0 == 0) goto L_Step;
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			c.A0 = 1602;
			if (c.V0 != 0) goto L_EnterSoundRight;
			c.A1 = 96;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14248);
			c.A2 = 0xFFFFFFFA;
			c.RA = 0x801BBCC8;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			c.A0 = 1602;
			if (c.V0 == 0) goto L_ShowDoor;
		L_EnterSoundRight:
			c.A1 = 96;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14248);
			c.A2 = 6;
			c.RA = 0x801BBCF4;
			Dispatcher.Call(c, m, c.V0);
		// Clears bit 8 on record 0, and on record 1 when bit 0x100 is clear or record 2 when it is
		// set. The record left flagged is the same one the setup loop flags.
		L_ShowDoor:
			c.V0 = mem.ReadU32(c.S1 + 100);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x80080000;
			c.V0 = c.V0 + 28652;
			c.S0 = c.V1 + c.V0;
			c.S2 = 0;
			if (c.S0 == 0) goto L_ShowDone;
			c.A0 = 1;
			c.V1 = 2;
		L_ShowLoop:
			Interrupts.Poll(c, m);
			if (c.S2 == c.A0)
			{
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 == 0)
				{
					c.V0 = mem.ReadU16(c.S0 + 50);
					c.V0 = c.V0 & 65527;
					mem.WriteU16(c.S0 + 50, (ushort)c.V0);
				}
			}
			if (c.S2 == c.V1)
			{
				c.V0 = mem.ReadU16(c.S1 + 48);
				c.V0 = c.V0 & 256;
				if (c.V0 != 0)
				{
					c.V0 = mem.ReadU16(c.S0 + 50);
					c.V0 = c.V0 & 65527;
					mem.WriteU16(c.S0 + 50, (ushort)c.V0);
				}
			}
			if (c.S2 == 0)
			{
				c.V0 = mem.ReadU16(c.S0 + 50);
				c.V0 = c.V0 & 65527;
				mem.WriteU16(c.S0 + 50, (ushort)c.V0);
			}
			c.S0 = mem.ReadU32(c.S0);
			c.S2 = c.S2 + 1;
			if (c.S0 != 0) goto L_ShowLoop;
		// Clears +86, writes 0 to global +12020 and 2 to +12028, and advances to step 2.
		L_ShowDone:
			c.V0 = 2;
			mem.WriteU16(c.S1 + 86, (ushort)0);
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12020, 0);
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12028, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			goto L_SetStep;
		// Step 2 moves +132 by 32 per call toward 4096 (bit clear) or 2048 (bit set) and clamps at
		// the target. The step advances on the call that reaches it. Starting from 3072, this
		// takes 1024/32 = 32 calls.
		L_BDD0:
			c.V0 = 24;
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12020, 0);
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12028, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0) goto L_SwingLeft;
			c.V0 = mem.ReadU16(c.S1 + 132);
			c.V0 = c.V0 + 32;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			// The new value is read back as signed 16-bit before the comparison, so +132 is
			// compared in the range -32768..32767.
			c.V0 = ((int)c.V0 < 4096) ? 1U : 0;
			if (c.V0 != 0) goto L_SwingRightCheck;
			c.V0 = 4096;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
		L_SwingRightCheck:
			c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
			c.V0 = 4096;
			if (c.V1 != c.V0) goto L_Step;
			c.V0 = mem.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			goto L_SetStep;
		L_SwingLeft:
			c.V0 = mem.ReadU16(c.S1 + 132);
			c.V0 = c.V0 - 32;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 2049) ? 1U : 0;
			if (c.V0 == 0) goto L_SwingLeftCheck;
			c.V0 = 2048;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
		L_SwingLeftCheck:
			c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
			c.V0 = 2048;
			if (c.V1 != c.V0) goto L_Step;
			c.V0 = mem.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			goto L_SetStep;
		// Step 3 returns without drawing while the signed global at 0x80070000+12028 is 4 or more.
		// Otherwise it writes 8192 (bit set) or 32768 (bit clear) to +12020 and 3 to +12028.
		L_BE80:
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU32(c.V0 + 12028);
			c.V0 = ((int)c.V0 < 4) ? 1U : 0;
			if (c.V0 == 0) goto L_Return;
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0) c.V0 = 8192;
			else c.V0 = 32768;
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12020, c.V0);
			c.V0 = 3;
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12028, c.V0);
			goto L_Step;
		// Step 4 uses the opposite pairing, 32768 with the bit set and 8192 with it clear, and
		// writes 4 to +12028. It advances to step 5 once EntityIsNearPlayer_np3 returns zero.
		L_BECC:
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0) c.V0 = 32768;
			else c.V0 = 8192;
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12020, c.V0);
			c.V0 = 4;
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12028, c.V0);
			c.A0 = c.S1;
			c.RA = 0x801BBF00;
			EntityIsNearPlayer_np3(c, m);
			if (c.V0 != 0) goto L_Step;
			c.V0 = mem.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			goto L_SetStep;
		// Step 5 moves +132 by 32 per call back toward 3072, in the opposite direction to step 2,
		// and clamps there. On reaching 3072 it sets bit 8 on every record and makes the
		// side-dependent call with A0=1615. It then sets +86 to 1; because V0 is still 1, 1 is
		// also stored as the new step.
		L_BF14:
			c.V0 = 4;
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12020, 0);
			c.At = 0x80070000;
			mem.WriteU32(c.At + 12028, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0) goto L_ShutRight;
			c.V0 = mem.ReadU16(c.S1 + 132);
			c.V0 = c.V0 - 32;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 3073) ? 1U : 0;
			if (c.V0 == 0) goto L_ShutCheck;
			goto L_ShutClamp;
		L_ShutRight:
			c.V0 = mem.ReadU16(c.S1 + 132);
			c.V0 = c.V0 + 32;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 3072) ? 1U : 0;
			if (c.V0 != 0) goto L_ShutCheck;
		L_ShutClamp:
			c.V0 = 3072;
			mem.WriteU16(c.S1 + 132, (ushort)c.V0);
		L_ShutCheck:
			c.V1 = (uint)(short)mem.ReadU16(c.S1 + 132);
			c.V0 = 3072;
			if (c.V1 != c.V0) goto L_Step;
			c.V0 = mem.ReadU32(c.S1 + 100);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x80080000;
			c.V0 = c.V0 + 28652;
			c.S0 = c.V1 + c.V0;
			if (c.S0 == 0) goto L_ShutSound;
		L_ShutLoop:
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU16(c.S0 + 50);
			c.V0 = c.V0 | 8;
			mem.WriteU16(c.S0 + 50, (ushort)c.V0);
			c.S0 = mem.ReadU32(c.S0);
			if (c.S0 != 0) goto L_ShutLoop;
		L_ShutSound:
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			c.A0 = 1615;
			if (c.V0 != 0) goto L_ShutSoundRight;
			c.A1 = 96;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14248);
			c.A2 = 0xFFFFFFFA;
			c.RA = 0x801BC01C;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			c.A0 = 1615;
			if (c.V0 == 0) goto L_ShutDone;
		L_ShutSoundRight:
			c.A1 = 96;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14248);
			c.A2 = 6;
			c.RA = 0x801BC048;
			Dispatcher.Call(c, m, c.V0);
		L_ShutDone:
			c.V0 = 1;
			mem.WriteU16(c.S1 + 86, (ushort)c.V0);
		// Every block that changes the step stores V0 here. L_Step reloads the step so L_Draw sees
		// the current value.
		L_SetStep:
			mem.WriteU16(c.S1 + 44, (ushort)c.V0);
		L_Step:
			c.V1 = mem.ReadU16(c.S1 + 44);
		L_Draw:
			c.V0 = 1;
			c.A0 = 1;
			if (c.V1 == c.V0) goto L_DoorPosition;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14304);
			c.A1 = 32;
			c.RA = 0x801BC078;
			Dispatcher.Call(c, m, c.V0);
			c.A0 = 1;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 14300);
			c.A1 = 1;
			c.RA = 0x801BC090;
			Dispatcher.Call(c, m, c.V0);
		// S4 is +2 with the +134 offset removed, then moved by 1: minus 1 when bit 0x100 is set,
		// plus 1 when it is clear.
		L_DoorPosition:
			c.A0 = mem.ReadU16(c.S1 + 2);
			c.V1 = mem.ReadU16(c.S1 + 134);
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			c.A0 = c.A0 - c.V1;
			if (c.V0 == 0) goto L_PivotRight;
			c.S4 = c.A0 - 1;
			goto L_Pivot;
		L_PivotRight:
			c.S4 = c.A0 + 1;
		L_Pivot:
			c.V0 = mem.ReadU32(c.S1 + 100);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x80080000;
			c.V0 = c.V0 + 28652;
			c.S0 = c.V1 + c.V0;
			c.V1 = mem.ReadU16(c.S1 + 132);
			c.S2 = 0;
			// S3 is +132 as a signed value. T1 (S3 < 3585) is spilled to SP+16 and reloaded after
			// the rcos and rsin calls. FP = (+132 & 1023) >> 4 gives 0..63; 3584 gives 512>>4 =
			// 32, while 3072 and 4096 both give 0. S6 = FP and S5 = FP+63.
			if (c.S0 == 0) goto L_Tiles;
			c.V0 = c.V1 << 16;
			c.S3 = (uint)((int)c.V0 >> 16);
			c.T1 = ((int)c.S3 < 3585) ? 1U : 0;
			mem.WriteU32(c.SP + 16, c.T1);
			c.V0 = c.V1 & 1023;
			c.FP = c.V0 >> 4;
			c.S6 = c.FP;
			c.S5 = c.FP + 63;
		// Records with bit 8 set are skipped but still counted in S2, so S2 is the position in the
		// list, not the count of drawn records.
		L_QuadLoop:
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU16(c.S0 + 50);
			c.V0 = c.V0 & 8;
			if (c.V0 != 0) goto L_QuadNext;
			c.V0 = mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0) goto L_QuadLeft;
			// Bit clear, record 0: +8 and +32 get S4 + (rcos(S3)>>8)*2, which is also kept in S7.
			// +20 and +44 get +8 minus ((rsin(S3)>>4)*3)>>7, or +8 plus 1 once S3 reaches 3969.
			c.V0 = 4096;
			if (c.S2 != 0) goto L_QuadRightOther;
			c.A0 = c.S3;
			c.RA = 0x801BC144;
			SoTN_main.rcos(c, m);
			c.V0 = (uint)((int)c.V0 >> 8);
			c.V0 = c.V0 << 1;
			c.V0 = c.S4 + c.V0;
			c.S7 = c.V0;
			c.A0 = c.S3;
			mem.WriteU16(c.S0 + 32, (ushort)c.S7);
			mem.WriteU16(c.S0 + 8, (ushort)c.S7);
			c.RA = 0x801BC164;
			SoTN_main.rsin(c, m);
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V0 = mem.ReadU16(c.S0 + 8);
			c.V1 = (uint)((int)c.V1 >> 7);
			c.V0 = c.V0 - c.V1;
			mem.WriteU16(c.S0 + 44, (ushort)c.V0);
			mem.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = ((int)c.S3 < 3969) ? 1U : 0;
			if (c.V0 == 0)
			{
				c.V0 = mem.ReadU16(c.S0 + 8);
				c.V0 = c.V0 + 1;
				mem.WriteU16(c.S0 + 44, (ushort)c.V0);
				mem.WriteU16(c.S0 + 20, (ushort)c.V0);
			}
			// Bytes 12/36 and 24/48 get 177 and 183 while S3 < 3585, otherwise 178 and 182. Bytes
			// 16–18 and 40–42 get 63 at exactly 4096 and 127-FP otherwise; S3 = 3584 gives 127-32
			// = 95.
			c.T1 = mem.ReadU32(c.SP + 16);
			if (c.T1 != 0) goto L_RightNearShade;
			c.V0 = 178;
			mem.WriteU8(c.S0 + 36, (byte)c.V0);
			mem.WriteU8(c.S0 + 12, (byte)c.V0);
			c.V0 = 182;
			goto L_RightShade;
		L_RightNearShade:
			c.V0 = 177;
			mem.WriteU8(c.S0 + 36, (byte)c.V0);
			mem.WriteU8(c.S0 + 12, (byte)c.V0);
			c.V0 = 183;
		L_RightShade:
			mem.WriteU8(c.S0 + 48, (byte)c.V0);
			mem.WriteU8(c.S0 + 24, (byte)c.V0);
			c.V0 = 4096;
			if (c.S3 != c.V0)
			{
				c.V0 = 127;
				goto L_EdgeFade;
			}
			c.V0 = 63;
			goto L_EdgeColor;
		// Bit clear, later records: +8/+32 get S4 and +20/+44 get S7, the value computed for
		// record 0. Bytes 4–6 and 28–30 get 63 at exactly 4096, otherwise FP.
		L_QuadRightOther:
			mem.WriteU16(c.S0 + 32, (ushort)c.S4);
			mem.WriteU16(c.S0 + 8, (ushort)c.S4);
			mem.WriteU16(c.S0 + 44, (ushort)c.S7);
			mem.WriteU16(c.S0 + 20, (ushort)c.S7);
			if (c.S3 == c.V0)
			{
				c.V0 = 63;
				goto L_FaceColor;
			}
			mem.WriteU8(c.S0 + 5, (byte)c.S6);
			mem.WriteU8(c.S0 + 6, (byte)c.S6);
			mem.WriteU8(c.S0 + 4, (byte)c.S6);
			mem.WriteU8(c.S0 + 29, (byte)c.S6);
			mem.WriteU8(c.S0 + 30, (byte)c.S6);
			mem.WriteU8(c.S0 + 28, (byte)c.S6);
			goto L_QuadNext;
		// Bit set, record 0 mirrors the clear case. S7 goes to +20/+44, and +8/+32 get S7 +
		// ((rsin(S3)>>4)*3)>>7, or S7-1 while S3 < 2176. The shade pair is 178/182 below 2560 and
		// 177/183 above it. At exactly 2560 neither write runs, so the bytes keep their earlier
		// values. Bytes 4–6 and 28–30 get 127 at exactly 2048, otherwise FP+63.
		L_QuadLeft:
			c.V0 = c.S7 - 1;
			if (c.S2 != 0) goto L_QuadLeftOther;
			c.A0 = c.S3;
			c.RA = 0x801BC238;
			SoTN_main.rcos(c, m);
			c.V0 = (uint)((int)c.V0 >> 8);
			c.V0 = c.V0 << 1;
			c.V0 = c.S4 + c.V0;
			c.S7 = c.V0;
			c.A0 = c.S3;
			mem.WriteU16(c.S0 + 44, (ushort)c.S7);
			mem.WriteU16(c.S0 + 20, (ushort)c.S7);
			c.RA = 0x801BC258;
			SoTN_main.rsin(c, m);
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V0 = mem.ReadU16(c.S0 + 20);
			c.V1 = (uint)((int)c.V1 >> 7);
			c.V0 = c.V0 + c.V1;
			mem.WriteU16(c.S0 + 32, (ushort)c.V0);
			mem.WriteU16(c.S0 + 8, (ushort)c.V0);
			c.V0 = ((int)c.S3 < 2176) ? 1U : 0;
			if (c.V0 != 0)
			{
				c.V0 = mem.ReadU16(c.S0 + 20);
				c.V0 = c.V0 - 1;
				mem.WriteU16(c.S0 + 32, (ushort)c.V0);
				mem.WriteU16(c.S0 + 8, (ushort)c.V0);
			}
			c.V0 = ((int)c.S3 < 2560) ? 1U : 0;
			if (c.V0 != 0)
			{
				c.V0 = 178;
				mem.WriteU8(c.S0 + 36, (byte)c.V0);
				mem.WriteU8(c.S0 + 12, (byte)c.V0);
				c.V0 = 182;
				mem.WriteU8(c.S0 + 48, (byte)c.V0);
				mem.WriteU8(c.S0 + 24, (byte)c.V0);
			}
			c.V0 = ((int)c.S3 < 2561) ? 1U : 0;
			if (c.V0 == 0)
			{
				c.V0 = 177;
				mem.WriteU8(c.S0 + 36, (byte)c.V0);
				mem.WriteU8(c.S0 + 12, (byte)c.V0);
				c.V0 = 183;
				mem.WriteU8(c.S0 + 48, (byte)c.V0);
				mem.WriteU8(c.S0 + 24, (byte)c.V0);
			}
			c.V0 = 2048;
			if (c.S3 != c.V0) goto L_FaceFade;
			c.V0 = 127;
		L_FaceColor:
			mem.WriteU8(c.S0 + 5, (byte)c.V0);
			mem.WriteU8(c.S0 + 6, (byte)c.V0);
			mem.WriteU8(c.S0 + 4, (byte)c.V0);
			mem.WriteU8(c.S0 + 29, (byte)c.V0);
			mem.WriteU8(c.S0 + 30, (byte)c.V0);
			mem.WriteU8(c.S0 + 28, (byte)c.V0);
			goto L_QuadNext;
		L_FaceFade:
			mem.WriteU8(c.S0 + 5, (byte)c.S5);
			mem.WriteU8(c.S0 + 6, (byte)c.S5);
			mem.WriteU8(c.S0 + 4, (byte)c.S5);
			mem.WriteU8(c.S0 + 29, (byte)c.S5);
			mem.WriteU8(c.S0 + 30, (byte)c.S5);
			mem.WriteU8(c.S0 + 28, (byte)c.S5);
			goto L_QuadNext;
		// Bit set, later records: +8/+32 get S7-1 and +20/+44 get S4. Bytes 16–18 and 40–42 get 63
		// at exactly 2048, otherwise 63-FP.
		L_QuadLeftOther:
			mem.WriteU16(c.S0 + 32, (ushort)c.V0);
			mem.WriteU16(c.S0 + 8, (ushort)c.V0);
			c.V0 = 2048;
			mem.WriteU16(c.S0 + 44, (ushort)c.S4);
			mem.WriteU16(c.S0 + 20, (ushort)c.S4);
			if (c.S3 == c.V0)
			{
				c.V0 = 63;
				goto L_EdgeColor;
			}
			c.V0 = 63;
		L_EdgeFade:
			c.V0 = c.V0 - c.FP;
		L_EdgeColor:
			mem.WriteU8(c.S0 + 17, (byte)c.V0);
			mem.WriteU8(c.S0 + 18, (byte)c.V0);
			mem.WriteU8(c.S0 + 16, (byte)c.V0);
			mem.WriteU8(c.S0 + 41, (byte)c.V0);
			mem.WriteU8(c.S0 + 42, (byte)c.V0);
			mem.WriteU8(c.S0 + 40, (byte)c.V0);
		L_QuadNext:
			c.S0 = mem.ReadU32(c.S0);
			c.S2 = c.S2 + 1;
			if (c.S0 != 0) goto L_QuadLoop;
		// When +86 is 0, the second four halfwords (byte offset 8) of a 16-byte entry are used;
		// otherwise the first four. The entry is picked by the low byte of +48 from the table at
		// 0x80180000+3448.
		L_Tiles:
			c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86);
			c.A0 = mem.ReadU8(c.S1 + 48);
			uint tileOffset = (c.V0 == 0) ? 8U : 0;
			c.S2 = 0;
			c.A3 = 0x80070000;
			c.A3 = c.A3 + 12430;
			c.V1 = 0x80180000;
			c.V1 = c.V1 + 3448;
			c.V0 = c.A0 << 4;
			c.A2 = c.V0 + c.V1;
			c.A1 = 0xFFFFFFE8;
		// The loop runs four times, with A1 = -24, -8, 8 and 24. Row = (short)(+6 + A1 + halfword
		// at A3+4) >> 4; the <<16 then >>20 pair does the signed narrowing and the divide in one
		// step. For example, 131 - 24 + 0 = 107 gives row 6. The column is derived the same way
		// from +2 plus the halfword at A3.
		L_TileLoop:
			Interrupts.Poll(c, m);
			c.V0 = mem.ReadU16(c.S1 + 6);
			c.V1 = mem.ReadU16(c.A3 + 4);
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 16;
			c.V1 = mem.ReadU32(c.A3 + 22);
			c.V0 = (uint)((int)c.V0 >> 20);
			// The cell index is column + row * (word at A3+22) * 16. It is doubled into a byte
			// offset and added to the pointer stored at 0x80070000+12420, and the halfword from
			// the entry is written there.
			long product = (long)(int)c.V0 * (long)(int)c.V1;
			c.LO = (uint)product;
			c.HI = (uint)(product >> 32);
			c.A0 = mem.ReadU16(c.A2 + tileOffset);
			c.A2 = c.A2 + 2;
			c.S2 = c.S2 + 1;
			c.S4 = mem.ReadU16(c.S1 + 2);
			c.V1 = mem.ReadU16(c.A3);
			c.V1 = c.S4 + c.V1;
			c.V1 = c.V1 << 16;
			c.V1 = (uint)((int)c.V1 >> 20);
			c.V0 = c.LO;
			c.V0 = c.V0 << 4;
			c.V0 = c.V1 + c.V0;
			c.V1 = 0x80070000;
			c.V1 = mem.ReadU32(c.V1 + 12420);
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 + c.V1;
			mem.WriteU16(c.V0, (ushort)c.A0);
			c.V0 = ((int)c.S2 < 4) ? 1U : 0;
			c.A1 = c.A1 + 16;
			if (c.V0 != 0) goto L_TileLoop;
		// Restores the registers saved on entry and releases the 64-byte frame.
		L_Return:
			c.RA = mem.ReadU32(c.SP + 60);
			c.FP = mem.ReadU32(c.SP + 56);
			c.S7 = mem.ReadU32(c.SP + 52);
			c.S6 = mem.ReadU32(c.SP + 48);
			c.S5 = mem.ReadU32(c.SP + 44);
			c.S4 = mem.ReadU32(c.SP + 40);
			c.S3 = mem.ReadU32(c.SP + 36);
			c.S2 = mem.ReadU32(c.SP + 32);
			c.S1 = mem.ReadU32(c.SP + 28);
			c.S0 = mem.ReadU32(c.SP + 24);
			c.SP += 64;
		}
	}
}
