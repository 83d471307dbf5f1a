/*
 * Runs per-call step machines for entities. The entity's address arrives in A0 and is kept in S0,
 * and the 16-bit step at offset 0x2C selects one of five cases through a table of code addresses;
 * steps of 5 or more do nothing. EntityFireWargWaveAttack's first step creates a companion entity
 * through CreateEntityFromCurrentEntity_no3 with id 0x2F and fills a linked chain of 52-byte
 * records. In both methods, later steps move the entity through offsets 0x02 and 0x06 and count
 * down the timer at 0x7C, then bump the step. The last step ends in DestroyEntity_no3.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_no3
	{
		/// <summary>
		/// Saves S0, S1 and RA in a 32-byte frame on the emulated stack, so the shared exit can
		/// restore them after any path. Each call below overwrites RA, which is why it must be
		/// spilled first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityFireWargWaveAttack(CpuContext c, IMemory m)
		{
			var r = (PSMemory)m;
			c.SP -= 32u;
			r.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			r.WriteU32(c.SP + 24u, c.RA);
			r.WriteU32(c.SP + 20u, c.S1);
			// The compare is unsigned, so any step value of 5 or more goes straight to the exit
			// without touching the entity.
			c.V1 = r.ReadU16(c.S0 + 44u);
			c.V0 = (c.V1 < 5u) ? 1u : 0u;
			if (c.V0 == 0u)
			{
				c.V0 = c.V1 << 2;
				goto L_Exit;
			}
			c.V0 = c.V1 << 2;
			// The case is found by reading a 32-bit code address from a fixed table base plus
			// step*4. For example, step 2 reads the entry 8 bytes in.
			c.At = 2149253120u;
			c.At += c.V0;
			c.V0 = r.ReadU32(c.At + 30416u);
			switch (c.V0)
			{
				case 0x801CE9CCu: goto L_801CE9CC;
				case 0x801CEB8Cu: goto L_801CEB8C;
				case 0x801CEC00u: goto L_801CEC00;
				case 0x801CEC98u: goto L_801CEC98;
				case 0x801CED1Cu: goto L_801CED1C;
			}
			// A table entry matching none of the labels is passed to the dispatcher, and the
			// method returns right after.
			Dispatcher.Call(c, m, c.V0); // dispatch jump
			return;
		L_801CE9CC:
			c.A1 = 2148007936u;
			c.A1 -= 16168u;
			c.A0 = c.S0;
			c.RA = 2149378524u;
			Dispatcher.Call(c, m, 2149340372u); // jal 0x801C54D4
			c.S1 = c.V0;
			if (c.S1 == 0) goto L_Destroy;
			// Sound 0x660 plays only once a target exists.
			c.A0 = 0x00000660;
			c.RA = 2149378544u;
			PlaySfxPositional_no3(c, m);
			c.A0 = 0x0000002f;
			c.A1 = c.S1;
			c.RA = 2149378556u;
			CreateEntityFromCurrentEntity_no3(c, m);
			// The new entity copies the 16-bit value at 0x14. Every later step uses that value to
			// pick the sign of X movement: nonzero adds, zero subtracts.
			c.V0 = r.ReadU16(c.S0 + 0x00000014u);
			c.A0 = 2149059388u;
			r.WriteU16(c.S1 + 0x00000014, (ushort)(c.V0 & 0xffffu));
			c.RA = 2149378576u;
			InitializeEntity_no3(c, m);
			// A0 = 4 is kept as the first argument of the indirect call below, which also gets A1
			// = 6.
			c.A0 = 4u;
			c.V0 = 8u;
			// A timer of 8 gives step 1 eight calls. 0x46 starts at 8 and 0x47 at 0.
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 8u;
			r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
			r.WriteU8(c.S0 + 0x00000047u, (byte)0);
			c.V0 = 2147745792u;
			c.V0 = r.ReadU32(c.V0 - 14408u);
			c.A1 = 6u;
			c.RA = 2149378620u;
			Dispatcher.Call(c, m, c.V0);
			// The result is sign-extended from 16 bits, so 0xFFFF compares equal to -1 and
			// destroys the entity.
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = 4294967295u;
			if (c.A0 == c.V0)
			{
				c.V0 = c.A0 << 1;
				goto L_Destroy;
			}
			// Computes index*52 with shifts and adds: a*2 + a = 3a, shifted left 2 gives 12a, plus
			// a gives 13a, shifted left 2 gives 52a. For example, index 3 gives offset 156 from
			// the fixed base, and that address in A1 is the first record.
			c.V0 = c.A0 << 1;
			c.V0 += c.A0;
			c.V0 = c.V0 << 2;
			c.V0 += c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 += 28652u;
			c.A1 = c.V0 + c.V1;
			c.A2 = 0u;
			// Every record gets T2, the entity's 0x16 plus 4. The index is stored at 0x64, and bit
			// 0x800000 is set in the word at 0x34.
			c.V0 = r.ReadU16(c.S0 + 0x00000016u);
			c.V1 = 8388608u;
			r.WriteU32(c.S0 + 0x00000064u, c.A0);
			c.A0 = r.ReadU16(c.S0 + 0x0000005Au);
			c.T2 = c.V0 + 4u;
			c.V0 = r.ReadU32(c.S0 + 0x00000034u);
			c.A0 += 3u;
			c.V0 |= c.V1;
			r.WriteU32(c.S0 + 0x00000034u, c.V0);
			if (c.A1 == 0)
			{
				c.V0 = c.A0;
				goto L_Exit;
			}
			c.V0 = c.A0;
			// From A0 (0x5A plus 3): T1 is the low halfword shifted right 2. T0 is 0x21 with bit 7
			// taken from A0 bit 0, and A3 = 0x59 and A0 = 0x7F each take bit 7 from A0 bit 1. For
			// example, 0x5A = 0 gives A0 = 3, so T1 = 0, T0 = 0xA1, A3 = 0xD9, A0 = 0xFF. 0x5A = 5
			// gives A0 = 8, so T1 = 2, T0 = 0x21, A3 = 0x59, A0 = 0x7F.
			c.V0 = c.V0 & 0xffffu;
			c.T1 = c.V0 >> 2;
			c.V0 = c.A0 & 0x1u;
			c.V0 = c.V0 << 7;
			c.T0 = c.V0 | 0x21u;
			c.V0 = c.A0 & 0x2u;
			c.V0 = c.V0 << 6;
			c.A3 = c.V0 | 0x59u;
			c.A0 = c.V0 | 0x7fu;
		// Walks the chain from A1, following the 32-bit link at offset 0 of each record until it
		// reads zero. A2 starts at 0 and grows by 4 per record, and it is stored at 0x13, so the
		// records get 0, 4, 8 and so on.
		L_WaveLoop:
			Interrupts.Poll(c, m);
			r.WriteU8(c.A1 + 0x0000000Cu, (byte)c.T0);
			// The byte just written at 0x0C is read back. 0x24 and 0x30 therefore get T0 + 0x2D
			// truncated to a byte: 0x21 gives 0x4E, 0xA1 gives 0xCE.
			c.V0 = r.ReadU8(c.A1 + 0x0000000Cu);
			r.WriteU16(c.A1 + 0x0000001Au, (ushort)c.T1);
			r.WriteU16(c.A1 + 0x0000000Eu, (ushort)c.T2);
			r.WriteU8(c.A1 + 0x00000018u, (byte)c.T0);
			r.WriteU8(c.A1 + 0x00000031u, (byte)c.A3);
			r.WriteU8(c.A1 + 0x00000019u, (byte)c.A3);
			r.WriteU8(c.A1 + 0x00000025u, (byte)c.A0);
			r.WriteU8(c.A1 + 0x0000000Du, (byte)c.A0);
			c.V0 = c.V0 + 0x2du;
			r.WriteU8(c.A1 + 0x00000024u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000030u, (byte)c.V0);
			// X is taken from the entity's 0x02 and spread by 16 either way: x-16 goes to 0x08 and
			// 0x20, x+16 to 0x14 and 0x2C. The entity's 0x06 goes unchanged to all four slots at
			// 0x0A, 0x16, 0x22 and 0x2E.
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V1 = c.V0 - 16u;
			c.V0 = c.V0 + 16u;
			r.WriteU16(c.A1 + 0x00000020u, (ushort)(c.V1 & 0xffffu));
			r.WriteU16(c.A1 + 0x00000008u, (ushort)(c.V1 & 0xffffu));
			r.WriteU16(c.A1 + 0x0000002Cu, (ushort)(c.V0 & 0xffffu));
			r.WriteU16(c.A1 + 0x00000014u, (ushort)(c.V0 & 0xffffu));
			c.V1 = r.ReadU16(c.S0 + 0x00000006u);
			// 0x40 fills three consecutive bytes at each of 0x04, 0x10, 0x1C and 0x28.
			c.V0 = 0x40u;
			r.WriteU8(c.A1 + 0x0000001Cu, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000004u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x0000001Du, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000005u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x0000001Eu, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000006u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000028u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000010u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000029u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000011u, (byte)c.V0);
			r.WriteU8(c.A1 + 0x0000002Au, (byte)c.V0);
			r.WriteU8(c.A1 + 0x00000012u, (byte)c.V0);
			r.WriteU16(c.A1 + 0x0000002Eu, (ushort)(c.V1 & 0xffffu));
			r.WriteU16(c.A1 + 0x00000022u, (ushort)(c.V1 & 0xffffu));
			r.WriteU16(c.A1 + 0x00000016u, (ushort)(c.V1 & 0xffffu));
			r.WriteU16(c.A1 + 0x0000000Au, (ushort)(c.V1 & 0xffffu));
			// 0x26 copies the entity's 0x24, 0x32 gets 0x37, and 0x1F is cleared.
			c.V0 = r.ReadU16(c.S0 + 0x00000024u);
			r.WriteU16(c.A1 + 0x00000026u, (ushort)(c.V0 & 0xffffu));
			c.V0 = 0x00000037u;
			r.WriteU16(c.A1 + 0x00000032u, (ushort)(c.V0 & 0xFFFF));
			r.WriteU8(c.A1 + 0x00000013u, (byte)c.A2);
			r.WriteU8(c.A1 + 0x0000001Fu, 0);
			// The link is read before A2 is bumped, so the stored counter matches the record just
			// written.
			c.A1 = r.ReadU32(c.A1);
			c.A2 = c.A2 + 4u;
			if (c.A1 != 0) goto L_WaveLoop;
			goto L_Exit;
		// Step 1 lowers 0x06 by 1 and moves X by 4 each call, while 0x47 rises by 1 and 0x46 by 4.
		// Over its eight calls, 0x46 goes from 8 to 40.
		L_801CEB8C:
			c.A0 = c.S0;
			c.RA = 2149378964u;
			func_801CE740(c, m); // jal 0x801CE740
			c.V0 = r.ReadU16(c.S0 + 0x00000006u);
			c.V0 = c.V0 - 1;
			r.WriteU16(c.S0 + 0x00000006u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000047u);
			c.V1 = r.ReadU16(c.S0 + 0x00000014u);
			c.V0 = c.V0 + 1;
			if (c.V1 == 0) goto L_State1MoveLeft;
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 + 4u;
			goto L_State1StoreX;
		L_State1MoveLeft:
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 - 4u;
		L_State1StoreX:
			r.WriteU16(c.S0 + 0x00000002u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000046u);
			c.V1 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 + 4u;
			c.V1 = c.V1 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V1 & 0xffffu));
			// Shifting left 16 tests only the low halfword of the decremented timer. 0x46 is
			// written on both paths; only expiry reaches the step change.
			c.V1 = c.V1 << 16;
			if (c.V1 != 0)
			{
				r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
				goto L_Exit;
			}
			r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x0000002Cu);
			// The timer is reset to 20 for step 2, and the shared tail stores it and adds one to
			// the step.
			c.V1 = 0x00000014u;
			goto L_AdvanceState;
		// Step 2 keeps lowering 0x06 and raising 0x47 only while 0x47 is below 192. X moves by 2,
		// and 0x46 drops by 1 because 255 is added into a byte, e.g. 40 down to 20 over 20 calls.
		L_801CEC00:
			c.A0 = c.S0;
			c.RA = 2149379080u;
			func_801CE740(c, m); // jal 0x801CE740
			c.V0 = r.ReadU8(c.S0 + 0x00000047u);
			c.V0 = (c.V0 < 192u) ? 1u : 0u;
			if (c.V0 == 0) goto L_State2Move;
			c.V0 = r.ReadU16(c.S0 + 0x00000006u);
			c.V1 = r.ReadU8(c.S0 + 0x00000047u);
			c.V0 = c.V0 - 1;
			c.V1 = c.V1 + 1;
			r.WriteU16(c.S0 + 0x00000006u, (ushort)(c.V0 & 0xffffu));
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V1);
		L_State2Move:
			c.V0 = r.ReadU16(c.S0 + 0x00000014u);
			if (c.V0 == 0) goto L_State2MoveLeft;
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 + 2u;
			goto L_State2StoreX;
		L_State2MoveLeft:
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 - 2u;
		L_State2StoreX:
			r.WriteU16(c.S0 + 0x00000002u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000046u);
			c.V1 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 + 255u;
			c.V1 = c.V1 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V1 & 0xffffu));
			c.V1 = c.V1 << 16;
			if (c.V1 != 0)
			{
				r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
				goto L_Exit;
			}
			r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x0000002Cu);
			// At expiry, step 3 gets a 16-call timer.
			c.V1 = 0x00000010u;
		// Shared tail: V1 holds the next timer value and V0 the current step.
		L_AdvanceState:
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V1 & 0xffffu));
			c.V0 = c.V0 + 1;
			r.WriteU16(c.S0 + 0x0000002Cu, (ushort)(c.V0 & 0xffffu));
			goto L_Exit;
		// Step 3 runs the other way: 0x06 grows by 1, 0x47 and 0x46 each fall by 1 through byte
		// wrap, and X moves by 1. At expiry, the timer becomes 32, 0x3C is cleared and the step
		// advances.
		L_801CEC98:
			c.A0 = c.S0;
			c.RA = 2149379232u;
			func_801CE740(c, m); // jal 0x801CE740
			c.V0 = r.ReadU16(c.S0 + 0x00000006u);
			c.V0 = c.V0 + 1;
			r.WriteU16(c.S0 + 0x00000006u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000047u);
			c.V1 = r.ReadU16(c.S0 + 0x00000014u);
			c.V0 = c.V0 + 255u;
			if (c.V1 == 0) goto L_State3MoveLeft;
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 + 1;
			goto L_State3StoreX;
		L_State3MoveLeft:
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 - 1;
		L_State3StoreX:
			r.WriteU16(c.S0 + 0x00000002u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000046u);
			c.V1 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 + 255u;
			c.V1 = c.V1 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V1 & 0xffffu));
			c.V1 = c.V1 << 16;
			if (c.V1 != 0)
			{
				r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
				goto L_Exit;
			}
			r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
			c.V1 = r.ReadU16(c.S0 + 0x0000002Cu);
			c.V0 = 0x00000020u;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V0 & 0xffffu));
			r.WriteU16(c.S0 + 0x0000003Cu, (ushort)(0 & 0xffffu));
			c.V1 = c.V1 + 1;
			r.WriteU16(c.S0 + 0x0000002Cu, (ushort)(c.V1 & 0xffffu));
			goto L_Exit;
		// Step 4 only counts down its 32-call timer, then falls into L_Destroy, which step 0 also
		// reaches when it fails.
		L_801CED1C:
			c.A0 = c.S0;
			c.RA = 2149379364u;
			func_801CE740(c, m); // jal 0x801CE740
			c.V0 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V0 & 0xffffu));
			c.V0 = c.V0 << 16;
			if (c.V0 != 0) goto L_Exit;
		L_Destroy:
			c.A0 = c.S0;
			c.RA = 2149379400u;
			DestroyEntity_no3(c, m);
		// Restores RA, S1 and S0 from the frame and releases its 32 bytes.
		L_Exit:
			c.RA = r.ReadU32(c.SP + 24u);
			c.S1 = r.ReadU32(c.SP + 20u);
			c.S0 = r.ReadU32(c.SP + 16u);
			c.SP += 32u;
		}
		
		/// <summary>
		/// Uses the same step layout as EntityFireWargWaveAttack, but with a 24-byte frame saving
		/// only S0 and RA, a table at another offset, no calls to func_801CE740, and different
		/// speeds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityUnkId2F(CpuContext c, IMemory m)
		{
			var r = (PSMemory)m;
			c.SP -= 24u;
			r.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			r.WriteU32(c.SP + 20u, c.RA);
			c.V1 = r.ReadU16(c.S0 + 44u);
			c.V0 = (c.V1 < 5u) ? 1u : 0u;
			if (c.V0 == 0u)
			{
				c.V0 = c.V1 << 2;
				goto L_Exit;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149253120u;
			c.At += c.V0;
			c.V0 = r.ReadU32(c.At + 30440u);
			switch (c.V0)
			{
				case 0x801CED9Cu: goto L_801CED9C;
				case 0x801CEDE0u: goto L_801CEDE0;
				case 0x801CEE4Cu: goto L_801CEE4C;
				case 0x801CEED4u: goto L_801CEED4;
				case 0x801CEF50u: goto L_801CEF50;
			}
			Dispatcher.Call(c, m, c.V0); // dispatch jump
			return;
		L_801CED9C:
			c.A0 = 2149059388u;
			c.RA = 2149379500u;
			InitializeEntity_no3(c, m);
			c.V1 = r.ReadU16(c.S0 + 0x00000040u);
			// Timer 8 gives step 1 eight calls. 0x46 starts at 4 and 0x47 at 0.
			c.V0 = 0x00000008u;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V0 & 0xFFFF));
			c.V0 = 0x00000004u;
			r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
			r.WriteU8(c.S0 + 0x00000047u, (byte)0);
			// Halves the signed 16-bit value at 0x40, rounding toward zero: the sign bit is added
			// before the arithmetic shift. So -5 becomes -2 rather than -3, and 5 becomes 2.
			c.V1 = c.V1 << 16;
			c.V0 = (uint)((int)c.V1 >> 16);
			c.V1 = c.V1 >> 31;
			c.V0 = c.V0 + c.V1;
			c.V0 = (uint)((int)c.V0 >> 1);
			r.WriteU16(c.S0 + 0x00000040u, (ushort)(c.V0 & 0xffffu));
			goto L_Exit;
		// Step 1 lowers 0x06 by 4, raises 0x47 and 0x46 by 2, and moves X by 6. After eight calls,
		// 0x46 is 20 and the timer is set to 20.
		L_801CEDE0:
			c.V0 = r.ReadU16(c.S0 + 0x00000006u);
			c.V0 = c.V0 - 4;
			r.WriteU16(c.S0 + 0x00000006u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000047u);
			c.V1 = r.ReadU16(c.S0 + 0x00000014u);
			c.V0 = c.V0 + 2;
			if (c.V1 == 0) goto L_State1MoveLeft;
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 + 6u;
			goto L_State1StoreX;
		L_State1MoveLeft:
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 - 6u;
		L_State1StoreX:
			r.WriteU16(c.S0 + 0x00000002u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000046u);
			c.V1 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 + 2;
			c.V1 = c.V1 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V1 & 0xffffu));
			c.V1 = c.V1 << 16;
			if (c.V1 != 0)
			{
				r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
				goto L_Exit;
			}
			r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x0000002Cu);
			c.V1 = 0x00000014u;
			goto L_AdvanceState;
		// Step 2 moves X by only 1 and leaves 0x46 alone. V1 = 16 is set on both paths but is used
		// only when the timer expires.
		L_801CEE4C:
			c.V0 = r.ReadU8(c.S0 + 0x00000047u);
			c.V0 = (c.V0 < 192u) ? 1u : 0u;
			if (c.V0 == 0) goto L_State2Move;
			c.V0 = r.ReadU16(c.S0 + 0x00000006u);
			c.V1 = r.ReadU8(c.S0 + 0x00000047u);
			c.V0 = c.V0 - 4;
			c.V1 = c.V1 + 2;
			r.WriteU16(c.S0 + 0x00000006u, (ushort)(c.V0 & 0xffffu));
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V1);
		L_State2Move:
			c.V0 = r.ReadU16(c.S0 + 0x00000014u);
			if (c.V0 == 0) goto L_State2MoveLeft;
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 + 1;
			goto L_State2StoreX;
		L_State2MoveLeft:
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 - 1;
		L_State2StoreX:
			r.WriteU16(c.S0 + 0x00000002u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V0 & 0xffffu));
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				c.V1 = 0x00000010u;
				goto L_Exit;
			}
			c.V1 = 0x00000010u;
			c.V0 = r.ReadU16(c.S0 + 0x0000002Cu);
		L_AdvanceState:
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V1 & 0xffffu));
			c.V0 = c.V0 + 1;
			r.WriteU16(c.S0 + 0x0000002Cu, (ushort)(c.V0 & 0xffffu));
			goto L_Exit;
		// Step 3 raises 0x06 by 4, lowers 0x47 by 2 (254 added into a byte), moves X by 1 and
		// lowers 0x46 by 1. Expiry sets a 32-call timer and clears 0x3C.
		L_801CEED4:
			c.V0 = r.ReadU16(c.S0 + 0x00000006u);
			c.V0 = c.V0 + 4;
			r.WriteU16(c.S0 + 0x00000006u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000047u);
			c.V1 = r.ReadU16(c.S0 + 0x00000014u);
			c.V0 = c.V0 + 254u;
			if (c.V1 == 0) goto L_State3MoveLeft;
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 + 1;
			goto L_State3StoreX;
		L_State3MoveLeft:
			r.WriteU8(c.S0 + 0x00000047u, (byte)c.V0);
			c.V0 = r.ReadU16(c.S0 + 0x00000002u);
			c.V0 = c.V0 - 1;
		L_State3StoreX:
			r.WriteU16(c.S0 + 0x00000002u, (ushort)(c.V0 & 0xffffu));
			c.V0 = r.ReadU8(c.S0 + 0x00000046u);
			c.V1 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 + 255u;
			c.V1 = c.V1 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V1 & 0xffffu));
			c.V1 = c.V1 << 16;
			if (c.V1 != 0)
			{
				r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
				goto L_Exit;
			}
			r.WriteU8(c.S0 + 0x00000046u, (byte)c.V0);
			c.V1 = r.ReadU16(c.S0 + 0x0000002Cu);
			c.V0 = 0x00000020u;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V0 & 0xffffu));
			r.WriteU16(c.S0 + 0x0000003Cu, (ushort)(0 & 0xffffu));
			c.V1 = c.V1 + 1;
			r.WriteU16(c.S0 + 0x0000002Cu, (ushort)(c.V1 & 0xffffu));
			goto L_Exit;
		// Step 4 waits out its timer, then destroys the entity.
		L_801CEF50:
			c.V0 = r.ReadU16(c.S0 + 0x0000007Cu);
			c.V0 = c.V0 - 1;
			r.WriteU16(c.S0 + 0x0000007Cu, (ushort)(c.V0 & 0xffffu));
			c.V0 = c.V0 << 16;
			if (c.V0 != 0) goto L_Exit;
			c.A0 = c.S0;
			c.RA = 2149379956u;
			DestroyEntity_no3(c, m);
		// Restores RA and S0 and releases the 24-byte frame.
		L_Exit:
			c.RA = r.ReadU32(c.SP + 20u);
			c.S0 = r.ReadU32(c.SP + 16u);
			c.SP += 24u;
		}
	}
}
