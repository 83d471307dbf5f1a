/*
 * Per-frame handlers for three entity kinds, plus a byte-sized pseudo-random generator and an
 * update entry guarded by a pre-hook. Each handler takes an entity pointer in A0, saves the
 * callee-saved registers it uses on the emulated stack, and branches on the halfword step at
 * offset 44; the stationary handler also uses a sub-step at 46. The two elevator handlers share
 * one tail: a linked list of nodes, reserved in step 0 and kept at offset 124, is placed around
 * the entity's x at +2 and y at +6, and the entity is destroyed once |y| reaches 385. In its step
 * 0 the stationary handler passes the slots 188 and 376 bytes below itself to a call with A0 = 27
 * and sets their +48 parameter to 1 and 2. EntityUnkId1B uses that parameter to find its way back
 * to the stationary entity and follow it.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
	public static partial class SoTN_cen
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityElevatorStationary(CpuContext c, IMemory m)
		{
			// Cast IMemory to PSMemory for typed access
			PSMemory mem = (PSMemory)m;
			// Reserve a 32-byte frame. S0, S1, S2 and RA are saved here and restored at L_Return,
			// so every exit path must go through that label.
			c.SP -= 32;
			mem.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 24, c.S2);
			c.S2 = 2147942400; // 0x80070000
			// S2 points at a shared record whose +2 and +6 halfwords are read and written like the
			// entity's own x and y.
			c.S2 += 13272; // 0x33D8
			mem.WriteU32(c.SP + 28, c.RA);
			mem.WriteU32(c.SP + 16, c.S0);
			// Step dispatch: 0 runs L_Init, 1 runs the check after this if-else, 2 goes to L_Step2
			// and 3 to L_Step3. Any other value only refreshes the nodes. The step is read
			// unsigned, so the signed comparisons never see a negative value.
			c.A0 = mem.ReadU16(c.S1 + 44);
			c.A1 = 1;
			if (c.A0 == c.A1)
			{
				c.V0 = (uint) ((int) (c.A0) < (int) (2) ? 1 : 0);
			}
			else
			{
				c.V0 = (uint) ((int) (c.A0) < (int) (2) ? 1 : 0);
				if (c.V0 == 0)
				{
					c.V1 = 2;
				}
				else
				{
					c.V1 = 2;
					if (c.A0 != 0) goto L_UpdatePrims;
					goto L_Init;
				}
				if (c.A0 == c.V1)
				{
					c.V0 = 3;
					goto L_Step2;
				}
				c.V0 = 3;
				if (c.A0 != c.V0) goto L_UpdatePrims;
				goto L_Step3;
				// Step 0. It sets +86 to 3 and +36 to a global halfword plus 2 before it handles
				// the neighbouring slots.
				L_Init:
				c.A0 = 2149056512; // 0x80180000
				c.A0 = c.A0 + 1148; // 0x47C
				c.RA = 2149123504; // 0x801905B0
				InitializeEntity_cen(c, m);
				c.A0 = 27;
				c.V0 = 3;
				mem.WriteU16(c.S1 + 86, (ushort) c.V0);
				c.V0 = 2147942400; // 0x80070000
				c.V0 = mem.ReadU16(c.V0 + 13308);
				// The two slots lie one and two 188-byte strides below this entity. Each is passed
				// with A0 = 27 and then gets its +48 parameter: S1-140 and S1-328 are their offset
				// 48, set to 1 for the nearer slot and 2 for the farther one.
				c.A1 = c.S1 - 188;
				c.V0 += 2;
				mem.WriteU16(c.S1 + 36, (ushort) c.V0);
				c.RA = 2149123540; // 0x801905D4
				Dispatcher.Call(c, m, 2149135556);
				c.A0 = 27;
				c.A1 = c.S1 - 376;
				c.V0 = 1;
				mem.WriteU16(c.S1 - 140, (ushort) c.V0);
				c.RA = 2149123560; // 0x801905E8
				Dispatcher.Call(c, m, 2149135556);
				c.A0 = 4;
				c.V0 = 2;
				mem.WriteU16(c.S1 - 328, (ushort) c.V0);
				c.V0 = 2147745792; // 0x80040000
				c.V0 = mem.ReadU32(c.V0 - 14408);
				c.A1 = 12;
				// jalr  $v0
				c.RA = 2149123592; // 0x80190608
				// Indirect call through a pointer read from a global table, with A0 = 4 and A1 =
				// 12. The low 16 bits of V0, sign-extended, are an index. A value of -1 means no
				// index was given, and the entity is destroyed at once.
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint) ((int) (c.V0) >> 16);
				c.V0 = 0xFFFFFFFF;
				if (c.A0 == c.V0)
				{
					c.V0 = c.A0 << 1;
					goto L_Destroy;
				}
				// The index is multiplied by 52 with shifts and adds: 2i+i = 3i, <<2 gives 12i, +i
				// gives 13i, <<2 gives 52i. For example, index 3 gives byte offset 156 into the
				// node table.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936; // 0x80080000
				c.V1 = c.V1 + 28652; // 0x6FEC
				c.S0 = c.V0 + c.V1;
				c.V0 = mem.ReadU32(c.S1 + 52);
				c.V1 = 8388608; // 0x800000
				// The index goes to +100 and the node pointer to +124, which L_UpdatePrims reads
				// back every frame. Bit 0x800000 is set in the flags word at +52.
				mem.WriteU32(c.S1 + 100, c.A0);
				mem.WriteU32(c.S1 + 124, c.S0);
				c.V0 = c.V0 | c.V1;
				mem.WriteU32(c.S1 + 52, c.V0);
				c.V0 = 18;
				// Only the first node gets the byte fields and 107 at +38. The loop below follows
				// the next pointer at offset 0 and writes 18, 547, 106 and 8 to each later node.
				mem.WriteU16(c.S0 + 26, (ushort) c.V0);
				c.V0 = 547;
				c.V1 = 40;
				mem.WriteU16(c.S0 + 14, (ushort) c.V0);
				c.V0 = 56;
				mem.WriteU8(c.S0 + 48, (byte) c.V0);
				mem.WriteU8(c.S0 + 24, (byte) c.V0);
				mem.WriteU8(c.S0 + 49, (byte) c.V0);
				mem.WriteU8(c.S0 + 37, (byte) c.V0);
				c.V0 = 107;
				mem.WriteU16(c.S0 + 38, (ushort) c.V0);
				c.V0 = 8;
				mem.WriteU8(c.S0 + 36, (byte) c.V1);
				mem.WriteU8(c.S0 + 12, (byte) c.V1);
				mem.WriteU8(c.S0 + 25, (byte) c.V1);
				mem.WriteU8(c.S0 + 13, (byte) c.V1);
				mem.WriteU16(c.S0 + 50, (ushort) c.V0);
				c.S0 = mem.ReadU32(c.S0);
				if (c.S0 == 0)
				{
					c.V1 = 106;
				}
				else
				{
					c.V1 = 106;
					c.A1 = 18;
					c.A0 = 547;
					do
					{
						Interrupts.Poll(c, m);
						mem.WriteU16(c.S0 + 26, (ushort) c.A1);
						mem.WriteU16(c.S0 + 14, (ushort) c.A0);
						mem.WriteU16(c.S0 + 38, (ushort) c.V1);
						mem.WriteU16(c.S0 + 50, (ushort) c.V0);
						c.S0 = mem.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
				// Attach test: the shared halfword at S2+6 plus the global at 12434, taken as a
				// signed 16-bit sum, must be below 80. For example, 60 + 10 = 70 passes.
				c.V1 = mem.ReadU16(c.S2 + 6);
				c.V0 = 2147942400; // 0x80070000
				c.V0 = mem.ReadU16(c.V0 + 12434);
				c.V0 = c.V1 + c.V0;
				c.V0 = c.V0 << 16;
				c.V0 = (uint) ((int) (c.V0) >> 16);
				c.V0 = (uint) ((int) (c.V0) < (int) (80) ? 1 : 0);
				if (c.V0 == 0) goto L_UpdatePrims;
				// On success the entity takes the shared y and the shared record takes the
				// entity's x. Then +86 becomes 10, a global flag byte is set, and SetStep_cen is
				// called with A0 = 3.
				c.V0 = mem.ReadU16(c.S1 + 2);
				mem.WriteU16(c.S1 + 6, (ushort) c.V1);
				mem.WriteU16(c.S2 + 2, (ushort) c.V0);
				c.V0 = 10;
				mem.WriteU16(c.S1 + 86, (ushort) c.V0);
				c.V0 = 1;
				c.At = 2147942400; // 0x80070000
				mem.WriteU8(c.At + 13584, (byte) c.V0);
				c.A0 = 3;
				c.RA = 2149123872; // 0x80190720
				SetStep_cen(c, m);
				goto L_UpdatePrims;
			}
			// Step 1. S1-60 is offset 128 of the slot 188 bytes below, where EntityUnkId1B stores
			// its GetPlayerCollisionWith_cen result. Nothing happens while that byte is zero.
			c.V0 = mem.ReadU8(c.S1 - 60);
			if (c.V0 == 0) goto L_UpdatePrims;
			c.A0 = mem.ReadU16(c.S1 + 2);
			c.V1 = 2147942400; // 0x80070000
			c.V1 = mem.ReadU16(c.V1 + 13274);
			c.V0 = 2148073472; // 0x80090000
			c.V0 = mem.ReadU16(c.V0 + 29840);
			// Two conditions must both hold: bit 0x1000 of a global halfword is set, and the
			// entity's x is less than 8 from the shared x. The difference is sign-extended from 16
			// bits before the absolute value is taken. For example, 128 against 123 gives |5| < 8.
			c.V0 = c.V0 & 4096;
			if (c.V0 == 0)
			{
				c.A0 = c.A0 - c.V1;
				goto L_UpdatePrims;
			}
			c.A0 = c.A0 - c.V1;
			c.V0 = c.A0 << 16;
			c.V0 = (uint) ((int) (c.V0) >> 16);
			if ((int) (c.V0) < 0) c.V0 = (uint) (-(int)(c.V0));
			c.V0 = (uint) ((int) (c.V0) < (int) (8) ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = 1;
				goto L_UpdatePrims;
			}
			// Entering step 2 sets the global flag byte, stores 2 in one global and clears three
			// others. V0 = 2 is written to +44 at L_SetStep.
			c.V0 = 1;
			c.At = 2147942400; // 0x80070000
			mem.WriteU8(c.At + 13584, (byte) c.V0);
			c.V0 = 2;
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12028, c.V0);
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12020, 0);
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 13280, 0);
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 13284, 0);
			c.V0 = 2;
			goto L_SetStep;
			// Step 3; here V1 holds 2 and A1 holds 1. Sub-step 0 increases y every frame, sub-step
			// 1 waits on the table check below, and any other sub-step does nothing.
			L_Step3:
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12028, c.V1);
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12020, 0);
			c.V0 = mem.ReadU16(c.S1 + 46);
			if (c.V0 != 0)
			{
				if (c.V0 != c.A1) goto L_UpdatePrims;
			}
			else
			{
				// The word at +4 holds y in its upper halfword (+6), so adding 0x8000 adds one
				// half to y. Sound 1549 plays whenever the low four bits of a global word are
				// zero.
				c.V0 = mem.ReadU32(c.S1 + 4);
				c.V1 = 32768; // 0x8000
				c.V0 = c.V0 + c.V1;
				mem.WriteU32(c.S1 + 4, c.V0);
				c.V0 = 2147942400; // 0x80070000
				c.V0 = mem.ReadU16(c.V0 + 13278);
				c.A0 = 2147942400; // 0x80070000
				c.A0 = mem.ReadU16(c.A0 + 12434);
				c.V0 = c.V0 + 1;
				c.At = 2147942400; // 0x80070000
				mem.WriteU16(c.At + 13278, (ushort) c.V0);
				c.V1 = mem.ReadU16(c.S1 + 6);
				c.V0 = 2147745792; // 0x80040000
				c.V0 = mem.ReadU32(c.V0 - 13928);
				c.V0 = c.V0 & 15;
				if (c.V0 != 0)
				{
					c.S0 = c.A0 + c.V1;
				}
				else
				{
					c.S0 = c.A0 + c.V1;
					c.A0 = 1549;
					c.RA = 2149124144; // 0x80190830
					PlaySfxPositional_cen(c, m);
				}
				// The sub-step advances when the global offset plus the new y equals 116 as a
				// signed halfword, for example 16 + 100. The sum is kept in S0 because the sound
				// call overwrites A0.
				c.V0 = c.S0 << 16;
				c.V0 = (uint) ((int) (c.V0) >> 16);
				c.V1 = 116;
				if (c.V0 != c.V1) goto L_UpdatePrims;
				c.V0 = mem.ReadU16(c.S1 + 46);
				c.V0 = c.V0 + 1;
				mem.WriteU16(c.S1 + 46, (ushort) c.V0);
				goto L_UpdatePrims;
			}
			// Sub-step 1: a call with a table address and the entity. While it returns nonzero,
			// the entity stays here. Once it returns zero, +80/+82 are cleared, the flag byte and
			// sub-step are reset, and the step goes back to 1.
			c.A0 = 2149056512; // 0x80180000
			c.A0 = c.A0 + 1920; // 0x780
			c.A1 = c.S1;
			c.RA = 2149124200; // 0x80190868
			Dispatcher.Call(c, m, 2149139348);
			if (c.V0 != 0)
			{
				c.V0 = 1;
				goto L_CheckSfx;
			}
			c.V0 = 1;
			mem.WriteU16(c.S1 + 80, (ushort) 0);
			mem.WriteU16(c.S1 + 82, (ushort) 0);
			c.At = 2147942400; // 0x80070000
			mem.WriteU8(c.At + 13584, (byte) 0);
			mem.WriteU16(c.S1 + 46, (ushort) 0);
			mem.WriteU16(c.S1 + 44, (ushort) c.V0);
			goto L_CheckSfx;
			// Step 2; A0 still holds 2 and A1 holds 1. Sub-step 0 runs the check at table +1896
			// and advances on zero. Sub-step 1 lowers y by one half each frame. Sub-step 2 runs
			// the check at +1920 and goes back to step 1 on zero.
			L_Step2:
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12028, c.A0);
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12020, 0);
			c.V1 = mem.ReadU16(c.S1 + 46);
			if (c.V1 == c.A1)
			{
				c.V0 = (uint) ((int) (c.V1) < (int) (2) ? 1 : 0);
				goto L_Step2Descend;
			}
			c.V0 = (uint) ((int) (c.V1) < (int) (2) ? 1 : 0);
			if (c.V0 != 0)
			{
				if (c.V1 != 0) goto L_UpdatePrims;
			}
			else
			{
				if (c.V1 != c.A0) goto L_UpdatePrims;
				goto L_Step2Arrive;
			}
			c.A0 = 2149056512; // 0x80180000
			c.A0 = c.A0 + 1896; // 0x768
			c.A1 = c.S1;
			c.RA = 2149124324; // 0x801908E4
			Dispatcher.Call(c, m, 2149139348);
			if (c.V0 == 0)
			{
				c.V0 = mem.ReadU16(c.S1 + 46);
				mem.WriteU16(c.S1 + 80, (ushort) 0);
				mem.WriteU16(c.S1 + 82, (ushort) 0);
				c.V0 = c.V0 + 1;
				mem.WriteU16(c.S1 + 46, (ushort) c.V0);
			}
			L_CheckSfx:
			c.V1 = mem.ReadU32(c.S1 + 80);
			c.V0 = 4;
			if (c.V1 != c.V0) goto L_UpdatePrims;
			c.V0 = 2147745792; // 0x80040000
			c.V0 = mem.ReadU32(c.V0 - 14372);
			c.A0 = 1653;
			// jalr  $v0
			c.RA = 2149124388; // 0x80190924
			Dispatcher.Call(c, m, c.V0);
			goto L_UpdatePrims;
			L_Step2Descend:
			c.V0 = 4294934528; // 0xFFFF8000
			c.V1 = mem.ReadU32(c.S1 + 4);
			c.A0 = 2147745792; // 0x80040000
			c.A0 = mem.ReadU32(c.A0 - 13928);
			c.V1 = c.V1 + c.V0;
			c.A0 = c.A0 & 15;
			if (c.A0 != 0)
			{
				mem.WriteU32(c.S1 + 4, c.V1);
				goto L_UpdatePrims;
			}
			mem.WriteU32(c.S1 + 4, c.V1);
			c.A0 = 1549;
			c.RA = 2149124436; // 0x80190954
			PlaySfxPositional_cen(c, m);
			goto L_UpdatePrims;
			L_Step2Arrive:
			c.A0 = 2149056512; // 0x80180000
			c.A0 = c.A0 + 1920; // 0x780
			c.A1 = c.S1;
			c.RA = 2149124460; // 0x8019096C
			Dispatcher.Call(c, m, 2149139348);
			if (c.V0 != 0)
			{
				c.V0 = 1;
				goto L_UpdatePrims;
			}
			c.V0 = 1;
			mem.WriteU16(c.S1 + 80, (ushort) 0);
			mem.WriteU16(c.S1 + 82, (ushort) 0);
			c.At = 2147942400; // 0x80070000
			mem.WriteU8(c.At + 13584, (byte) 0);
			mem.WriteU16(c.S1 + 46, (ushort) 0);
			L_SetStep:
			mem.WriteU16(c.S1 + 44, (ushort) c.V0);
			// The first node is laid out as a box around the entity: x-8 and x+8 at its corners,
			// y-47 and y-31 as its two rows, and 2 at +50. For example, x 100 and y 200 give
			// 92..108 and 153..169.
			L_UpdatePrims:
			c.V0 = mem.ReadU16(c.S1 + 2);
			c.S0 = mem.ReadU32(c.S1 + 124);
			c.V0 = c.V0 - 8;
			mem.WriteU16(c.S0 + 32, (ushort) c.V0);
			mem.WriteU16(c.S0 + 8, (ushort) c.V0);
			c.V0 = mem.ReadU16(c.S1 + 2);
			c.V0 = c.V0 + 8;
			mem.WriteU16(c.S0 + 44, (ushort) c.V0);
			mem.WriteU16(c.S0 + 20, (ushort) c.V0);
			c.V1 = mem.ReadU16(c.S1 + 6);
			c.V0 = 2;
			mem.WriteU16(c.S0 + 50, (ushort) c.V0);
			c.V0 = c.V1 - 31;
			c.V1 = c.V1 - 47;
			mem.WriteU16(c.S0 + 46, (ushort) c.V0);
			mem.WriteU16(c.S0 + 34, (ushort) c.V0);
			mem.WriteU16(c.S0 + 22, (ushort) c.V1);
			mem.WriteU16(c.S0 + 10, (ushort) c.V1);
			// Each later node is passed to a routine with A1 starting at y-40, and the returned
			// halfword becomes the next A1. Once that halfword is zero or negative, every node
			// after it gets 8 at +50.
			c.V0 = mem.ReadU16(c.S1 + 6);
			c.S0 = mem.ReadU32(c.S0);
			if (c.S0 == 0)
			{
				c.A1 = c.V0 - 40;
			}
			else
			{
				c.A1 = c.V0 - 40;
				c.A0 = c.S0;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.A1 = c.A1 << 16;
					c.A1 = (uint) ((int) (c.A1) >> 16);
					c.RA = 2149124604; // 0x801909FC
					Dispatcher.Call(c, m, 2149123256);
					c.A1 = c.V0;
					c.S0 = mem.ReadU32(c.S0);
					c.V0 = c.A1 << 16;
					if ((int) (c.V0) <= 0) goto L_ResetPrims;
					if (c.S0 == 0) break;
					c.A0 = c.S0;
				}
				c.A0 = c.S0;
				L_ResetPrims:
				if (c.S0 == 0)
				{
					c.V0 = 8;
				}
				else
				{
					c.V0 = 8;
					do
					{
						Interrupts.Poll(c, m);
						mem.WriteU16(c.S0 + 50, (ushort) c.V0);
						c.S0 = mem.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
			}
			// The entity is destroyed once its signed y is 385 or more away from zero, for example
			// -400 or 385. A y of 384 survives.
			c.V0 = (uint) (short) mem.ReadU16(c.S1 + 6);
			if ((int) (c.V0) < 0) c.V0 = (uint) (-(int)(c.V0));
			c.V0 = (uint) ((int) (c.V0) < (int) (385) ? 1 : 0);
			if (c.V0 != 0) goto L_Return;
			L_Destroy:
			c.A0 = c.S1;
			c.RA = 2149124700; // 0x80190A5C
			DestroyEntity_cen(c, m);
			L_Return:
			c.RA = mem.ReadU32(c.SP + 28);
			c.S2 = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityUnkId1B_cen(CpuContext c, IMemory m)
		{
			// Cast IMemory to PSMemory for typed access
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 20, c.RA);
			// The target slot is S0 + 188 * parameter(+48): 3p, then <<4 gives 48p, -p gives 47p,
			// <<2 gives 188p. Parameter 1 or 2, as set by the stationary handler, leads back to
			// that entity.
			c.V1 = mem.ReadU16(c.S0 + 48);
			c.A0 = mem.ReadU16(c.S0 + 44);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 4;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 2;
			if (c.A0 == 0)
			{
				c.A3 = c.S0 + c.V0;
			}
			else
			{
				c.A3 = c.S0 + c.V0;
				c.V0 = 1;
				if (c.A0 != c.V0) goto L_Return;
				goto L_Step1;
			}
			c.A0 = 2149056512; // 0x80180000
			c.A0 = c.A0 + 1148; // 0x47C
			c.RA = 2149124816; // 0x80190AD0
			InitializeEntity_cen(c, m);
			c.V1 = mem.ReadU16(c.S0 + 48);
			// Step 0: if bit 0x10 of the parameter is set, +86 gets its low four bits, +36 gets
			// 106, and the step jumps to 2, where this handler does nothing more. Otherwise +86 is
			// cleared.
			c.V0 = c.V1 & 16;
			if (c.V0 == 0)
			{
				c.V0 = c.V1 & 15;
			}
			else
			{
				c.V0 = c.V1 & 15;
				mem.WriteU16(c.S0 + 86, (ushort) c.V0);
				c.V0 = 106;
				mem.WriteU16(c.S0 + 36, (ushort) c.V0);
				c.V0 = 2;
				mem.WriteU16(c.S0 + 44, (ushort) c.V0);
				goto L_Return;
			}
			mem.WriteU16(c.S0 + 86, (ushort) 0);
			goto L_Return;
			// Step 1 copies the target's x. V1 still holds the parameter and A0 holds 1. Parameter
			// 1 places this entity at target y + 35 with A3 = 4; any other value places it at y -
			// 24 with A3 = 6. For example, target y 100 gives 135 or 76.
			L_Step1:
			c.V0 = mem.ReadU16(c.A3 + 2);
			if (c.V1 != c.A0)
			{
				mem.WriteU16(c.S0 + 2, (ushort) c.V0);
			}
			else
			{
				mem.WriteU16(c.S0 + 2, (ushort) c.V0);
				c.A0 = c.S0;
				c.A1 = 12;
				c.A2 = 8;
				c.V0 = mem.ReadU16(c.A3 + 6);
				c.A3 = 4;
				c.V0 = c.V0 + 35;
				goto L_StoreY;
			}
			c.A0 = c.S0;
			c.A1 = 12;
			c.A2 = 8;
			c.V0 = mem.ReadU16(c.A3 + 6);
			c.A3 = 6;
			c.V0 = c.V0 - 24;
			L_StoreY:
			mem.WriteU16(c.S0 + 6, (ushort) c.V0);
			c.RA = 2149124940; // 0x80190B4C
			// The byte result stored at +128 is the value the stationary handler tests at S1-60.
			GetPlayerCollisionWith_cen(c, m);
			mem.WriteU8(c.S0 + 128, (byte) c.V0);
			L_Return:
			c.RA = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityMovingElevator(CpuContext c, IMemory m)
		{
			// Cast IMemory to PSMemory for typed access
			PSMemory mem = (PSMemory)m;
			c.SP = c.SP - 40;
			mem.WriteU32(c.SP + 28, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 32, c.S2);
			c.S2 = 2147942400; // 0x80070000
			c.S2 = c.S2 + 13272; // 0x33D8
			mem.WriteU32(c.SP + 36, c.RA);
			mem.WriteU32(c.SP + 24, c.S0);
			// Steps 2 and 3 move the entity every frame. Step 0 initialises. Step 1, and any step
			// above 3, only refresh the nodes.
			c.V1 = mem.ReadU16(c.S1 + 44);
			c.A0 = 2;
			if (c.V1 == c.A0)
			{
				c.V0 = (uint) ((int) (c.V1) < (int) (3) ? 1 : 0);
			}
			else
			{
				c.V0 = (uint) ((int) (c.V1) < (int) (3) ? 1 : 0);
				if (c.V0 != 0)
				{
					if (c.V1 != 0) goto L_UpdatePrims;
				}
				else
				{
					c.V0 = 3;
					if (c.V1 != c.V0) goto L_UpdatePrims;
					goto L_Step3;
				}
				c.A0 = 2149056512; // 0x80180000
				c.A0 = c.A0 + 1148; // 0x47C
				c.RA = 2149125072; // 0x80190BD0
				InitializeEntity_cen(c, m);
				c.V0 = 3;
				mem.WriteU16(c.S1 + 86, (ushort) c.V0);
				c.V0 = 2147942400; // 0x80070000
				c.V0 = mem.ReadU16(c.V0 + 13308);
				c.A0 = 4;
				c.V0 += 2;
				mem.WriteU16(c.S1 + 36, (ushort) c.V0);
				c.V0 = 2147745792; // 0x80040000
				c.V0 = mem.ReadU32(c.V0 - 14408);
				c.A1 = 12;
				// jalr  $v0
				c.RA = 2149125120; // 0x80190C00
				// Same index call as the stationary handler; a result of -1 destroys the entity.
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint) ((int) (c.V0) >> 16);
				c.V0 = 0xFFFFFFFF;
				if (c.A0 == c.V0)
				{
					c.V0 = c.A0 << 1;
					goto L_Destroy;
				}
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936; // 0x80080000
				c.V1 = c.V1 + 28652; // 0x6FEC
				c.S0 = c.V0 + c.V1;
				c.V0 = mem.ReadU32(c.S1 + 52);
				c.V1 = 8388608; // 0x800000
				mem.WriteU32(c.S1 + 100, c.A0);
				mem.WriteU32(c.S1 + 124, c.S0);
				c.V0 = c.V0 | c.V1;
				// Unlike the stationary handler, this loop writes every field, including the byte
				// fields, to each node in the list, starting with the first.
				if (c.S0 == 0)
				{
					mem.WriteU32(c.S1 + 52, c.V0);
				}
				else
				{
					mem.WriteU32(c.S1 + 52, c.V0);
					c.T1 = 18;
					c.A1 = 80;
					c.A0 = 96;
					c.V1 = 6;
					c.V0 = 38;
					c.T0 = 547;
					c.A3 = 106;
					c.A2 = 8;
					do
					{
						Interrupts.Poll(c, m);
						mem.WriteU16(c.S0 + 26, (ushort) c.T1);
						mem.WriteU8(c.S0 + 36, (byte) c.A1);
						mem.WriteU8(c.S0 + 12, (byte) c.A1);
						mem.WriteU8(c.S0 + 48, (byte) c.A0);
						mem.WriteU8(c.S0 + 24, (byte) c.A0);
						mem.WriteU8(c.S0 + 25, (byte) c.V1);
						mem.WriteU8(c.S0 + 13, (byte) c.V1);
						mem.WriteU8(c.S0 + 49, (byte) c.V0);
						mem.WriteU8(c.S0 + 37, (byte) c.V0);
						mem.WriteU16(c.S0 + 14, (ushort) c.T0);
						mem.WriteU16(c.S0 + 38, (ushort) c.A3);
						mem.WriteU16(c.S0 + 50, (ushort) c.A2);
						c.S0 = mem.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
				// The direction comes from the shared y taken as signed: below 193 selects step 3
				// (y increases), otherwise step 2 (y decreases). For example, 150 selects 3. The
				// entity then takes that y, and the shared record takes the entity's x.
				c.V0 = (uint) (short) mem.ReadU16(c.S2 + 6);
				c.V1 = c.V0;
				c.V0 = (uint) ((int) (c.V0) < (int) (193) ? 1 : 0);
				if (c.V0 != 0)
				{
					c.A0 = 3;
				}
				else
				{
					c.A0 = 3;
					c.V0 = mem.ReadU16(c.S1 + 2);
					c.A0 = 2;
					goto L_SetPosition;
				}
				c.V0 = mem.ReadU16(c.S1 + 2);
				L_SetPosition:
				mem.WriteU16(c.S1 + 6, (ushort) c.V1);
				mem.WriteU16(c.S2 + 2, (ushort) c.V0);
				c.V0 = 10;
				mem.WriteU16(c.S1 + 86, (ushort) c.V0);
				c.V0 = 1;
				c.At = 2147942400; // 0x80070000
				mem.WriteU8(c.At + 13584, (byte) c.V0);
				c.RA = 2149125368; // 0x80190CF8
				SetStep_cen(c, m);
				goto L_UpdatePrims;
				L_Step3:
				c.At = 2147942400; // 0x80070000
				mem.WriteU32(c.At + 12028, c.A0);
				c.At = 2147942400; // 0x80070000
				mem.WriteU32(c.At + 12020, 0);
				c.V0 = mem.ReadU32(c.S1 + 4);
				c.V1 = 32768; // 0x8000
				goto L_Move;
			}
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12028, c.V1);
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12020, 0);
			c.V0 = mem.ReadU32(c.S1 + 4);
			c.V1 = 4294934528; // 0xFFFF8000
			L_Move:
			c.V0 = c.V0 + c.V1;
			mem.WriteU32(c.S1 + 4, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 6);
			c.V1 = 65;
			c.At = 2147942400; // 0x80070000
			mem.WriteU32(c.At + 12064, c.V1);
			c.V0 = c.V0 + 4;
			c.At = 2147942400; // 0x80070000
			mem.WriteU16(c.At + 13278, (ushort) c.V0);
			// Same node layout and destroy test as the stationary handler.
			L_UpdatePrims:
			c.V0 = mem.ReadU16(c.S1 + 2);
			c.S0 = mem.ReadU32(c.S1 + 124);
			c.V0 = c.V0 - 8;
			mem.WriteU16(c.S0 + 32, (ushort) c.V0);
			mem.WriteU16(c.S0 + 8, (ushort) c.V0);
			c.V0 = mem.ReadU16(c.S1 + 2);
			c.V0 = c.V0 + 8;
			mem.WriteU16(c.S0 + 44, (ushort) c.V0);
			mem.WriteU16(c.S0 + 20, (ushort) c.V0);
			c.V1 = mem.ReadU16(c.S1 + 6);
			c.V0 = 2;
			mem.WriteU16(c.S0 + 50, (ushort) c.V0);
			c.V0 = c.V1 - 31;
			c.V1 = c.V1 - 47;
			mem.WriteU16(c.S0 + 46, (ushort) c.V0);
			mem.WriteU16(c.S0 + 34, (ushort) c.V0);
			mem.WriteU16(c.S0 + 22, (ushort) c.V1);
			mem.WriteU16(c.S0 + 10, (ushort) c.V1);
			c.V0 = mem.ReadU16(c.S1 + 6);
			c.S0 = mem.ReadU32(c.S0);
			if (c.S0 == 0)
			{
				c.A1 = c.V0 - 40;
			}
			else
			{
				c.A1 = c.V0 - 40;
				c.A0 = c.S0;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.A1 = c.A1 << 16;
					c.A1 = (uint) ((int) (c.A1) >> 16);
					c.RA = 2149125576; // 0x80190DC8
					Dispatcher.Call(c, m, 2149123256);
					c.A1 = c.V0;
					c.S0 = mem.ReadU32(c.S0);
					c.V0 = c.A1 << 16;
					if ((int) (c.V0) <= 0) goto L_ResetPrims;
					c.S0 = mem.ReadU32(c.S0);
					if (c.S0 == 0) break;
					c.A0 = c.S0;
				}
				c.A0 = c.S0;
				L_ResetPrims:
				if (c.S0 == 0)
				{
					c.V0 = 8;
				}
				else
				{
					c.V0 = 8;
					do
					{
						Interrupts.Poll(c, m);
						mem.WriteU16(c.S0 + 50, (ushort) c.V0);
						c.S0 = mem.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
			}
			c.V0 = (uint) (short) mem.ReadU16(c.S1 + 6);
			if ((int) (c.V0) < 0) c.V0 = (uint) (-(int)(c.V0));
			c.V0 = (uint) ((int) (c.V0) < (int) (385) ? 1 : 0);
			if (c.V0 != 0) goto L_Return;
			L_Destroy:
			c.A0 = c.S1;
			c.RA = 2149125680; // 0x80190E30
			DestroyEntity_cen(c, m);
			L_Return:
			c.RA = mem.ReadU32(c.SP + 36);
			c.S2 = mem.ReadU32(c.SP + 32);
			c.S1 = mem.ReadU32(c.SP + 28);
			c.S0 = mem.ReadU32(c.SP + 24);
			c.SP = c.SP + 40;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Random_cen(CpuContext c, IMemory m)
		{
			// Cast IMemory to PSMemory for typed access
			PSMemory mem = (PSMemory)m;
			// Updates a 32-bit global seed with wrapping arithmetic: seed*257, plus that value
			// shifted left 16, equals seed*0x01010101; then 1 is added. The result is stored back,
			// and its top byte is returned in V0, in the range 0..255. Seed 1 gives 0x01010102 and
			// returns 1.
			c.V1 = 2148073472; // 0x80090000
			c.V1 = mem.ReadU32(c.V1 + 30904);
			c.V0 = c.V1 << 8;
			c.V0 = c.V0 + c.V1;
			c.V1 = c.V0 << 16;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 + 1;
			c.At = 2148073472; // 0x80090000
			mem.WriteU32(c.At + 30904, c.V0);
			c.V0 = c.V0 >> 24;
			return;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Update_cen(CpuContext c, IMemory m)
		{
			// When PreHook.Run returns false for WidescreenPatch.UpdateWide, Update_cen_Impl is
			// skipped for this call.
			if (!PreHook.Run(new Func<CpuContext, IMemory, bool>(WidescreenPatch.UpdateWide), c, m))
				return;
			Update_cen_Impl(c, m);
		}

	}
}
