/*
 * Runs one frame of a popup entity whose record arrives in A0 and is kept in S2, as a state
 * machine on the halfword step at 0x2C and the substep at 0x2E. Step 0 checks two global flags,
 * gets a node list through a function pointer and lays out its linked nodes: two at 0x88, one box
 * node at 0x84, and 80 one-row strips from 0x8C. Step 1 runs the opening substeps through a jump
 * table, step 2 waits on the timer at 0x80, and step 3 plays the closing substeps and then
 * destroys the entity. The fields 0x80, 0x90 and 0x92 carry timers and levels from one call to the
 * next. Every call ends by printing step and substep, unless the entity was destroyed.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
		/// <summary>
		/// Expects A0 to point at the entity record; it returns nothing in registers and leaves all
		/// state in the record and the nodes it points to.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityStageNamePopup_nz1(CpuContext c, IMemory m)
		{
			PSMemory w = (PSMemory)m;
			// Reserves 0xA8 bytes of stack and saves RA and S0–S4, which loc_Return restores,
			// because the body overwrites them while calling other routines.
			c.SP -= 0xA8;
			w.WriteU32(c.SP + 0x98, c.S2);
			// S2 holds the entity pointer for the whole method, because A0 is reused as an
			// argument for every call.
			c.S2 = c.A0;
			w.WriteU32(c.SP + 0xA4, c.RA);
			w.WriteU32(c.SP + 0xA0, c.S4);
			w.WriteU32(c.SP + 0x9C, c.S3);
			w.WriteU32(c.SP + 0x94, c.S1);
			w.WriteU32(c.SP + 0x90, c.S0);
			// Step 1 goes to loc_StepDispatch, 0 to loc_Init, 2 to loc_HoldTimer, 3 to loc_Close,
			// and any other value only prints. A0 still holds the step, and A1=2 and A2=1 are
			// loaded here; loc_Close compares the substep against these three registers, so they
			// must not change on the way there.
			c.A0 = w.ReadU16(c.S2 + 0x2C);
			c.A2 = 1;
			if (c.A0 == c.A2)
			{
				c.V0 = c.A0 < 2 ? 1U : 0U;
				goto loc_StepDispatch;
			}
			c.V0 = c.A0 < 2 ? 1U : 0U;
			c.A1 = 2;
			if (c.V0 != 0)
			{
				if (c.A0 != 0) goto loc_Print;
				goto loc_Init;
			}
			if (c.A0 == c.A1)
			{
				c.V0 = 3;
				goto loc_HoldTimer;
			}
			c.V0 = 3;
			if (c.A0 != c.V0) goto loc_Print;
			goto loc_Close;
		loc_Init:
			c.V0 = 0x80090000;
			c.V0 = w.ReadU32(c.V0 + 0x7914);
			if (c.V0 != 0) goto loc_Destroy;
			c.V0 = 0x80040000;
			c.V0 = w.ReadU8(c.V0 - 0x4174);
			if (c.V0 != 0) goto loc_Destroy;
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0xB58;
			c.RA = 0x801B5F40;
			InitializeEntity_nz1(c, m);
			// Calls the routine whose address is stored at 0x8003C7B8 with A0=4 and A1=0x57. The
			// low 16 bits of the result are sign-extended, and −1 destroys the entity.
			c.A0 = 4;
			c.V0 = 0x80040000;
			c.V0 = w.ReadU32(c.V0 - 0x3848);
			c.A1 = 0x57;
			c.RA = 0x801B5F58;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			if (c.A0 == c.V0)
			{
				c.V0 = c.A0 << 1;
				goto loc_Destroy;
			}
			// Turns the index into index*0x34 by the steps 3a, 12a, 13a, 52a and adds 0x80086FEC.
			// For example, index 2 gives 104 (0x68) and so the node pointer 0x80087054.
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 0x6FEC;
			c.S0 = c.V0 + c.V1;
			// Stores the index at 0x64 and the node list head at 0x7C, and sets bit 0x800000 in
			// the flags word at 0x34.
			c.V0 = w.ReadU32(c.S2 + 0x34);
			c.V1 = 0x800000;
			w.WriteU32(c.S2 + 0x64, c.A0);
			w.WriteU32(c.S2 + 0x7C, c.S0);
			c.V0 = c.V0 | c.V1;
			w.WriteU32(c.S2 + 0x34, c.V0);
			// Walks the list through each node's first word, which is the next pointer, and writes
			// 8 into halfword 0x32 of every node until it reaches a null link.
			if (c.S0 == 0) goto loc_8010C5EC;
			c.V0 = 8;
		loc_8010C578:
			Interrupts.Poll(c, m);
			w.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			c.S0 = w.ReadU32(c.S0);
			if (c.S0 != 0) goto loc_8010C578;
		loc_8010C5EC:
			c.S0 = w.ReadU32(c.S2 + 0x7C);
			c.S1 = 0;
			c.S3 = 0x11;
			c.T7 = 0x1A7;
			c.T2 = 4;
			c.T1 = 0x78;
			c.T0 = 0x28;
			c.A3 = 0xC;
			c.A2 = 0x9D;
			c.A1 = 0x80;
			c.A0 = 0xC5;
			c.V1 = 8;
			c.V0 = 0xC0;
		loc_8010C630:
			Interrupts.Poll(c, m);
			// V0 comes back as 0xC0 at each loop entry, so subtracting the pass index writes 0xC0
			// to halfword 0x26 of the first pair and 0xBF to the second pair.
			c.V0 = c.V0 - c.S1;
			c.S1 = c.S1 + 1;
			c.T4 = 0x7C;
			c.T6 = 0x40;
			c.T3 = 0x68;
			w.WriteU16(c.S0 + 0x1A, (ushort)c.S3);
			w.WriteU16(c.S0 + 0xE, (ushort)c.T7);
			w.WriteU8(c.S0 + 0x24, (byte)c.T2);
			w.WriteU8(c.S0 + 0xC, (byte)c.T2);
			w.WriteU8(c.S0 + 0x30, (byte)c.T1);
			w.WriteU8(c.S0 + 0x18, (byte)c.T1);
			w.WriteU8(c.S0 + 0x19, (byte)0);
			w.WriteU8(c.S0 + 0xD, (byte)0);
			w.WriteU8(c.S0 + 0x31, (byte)c.T0);
			w.WriteU8(c.S0 + 0x25, (byte)c.T0);
			w.WriteU16(c.S0 + 0x8, (ushort)c.A3);
			w.WriteU16(c.S0 + 0x20, (ushort)c.A3);
			w.WriteU16(c.S0 + 0xA, (ushort)c.A2);
			w.WriteU16(c.S0 + 0x16, (ushort)c.A2);
			w.WriteU16(c.S0 + 0x14, (ushort)c.A1);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.A1);
			w.WriteU16(c.S0 + 0x22, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			// Moves on to the second node of the pass, which gets different byte values and x=0xF4
			// on the 0x14/0x2C halfwords.
			c.S0 = w.ReadU32(c.S0);
			c.T5 = 0xF4;
			w.WriteU16(c.S0 + 0x1A, (ushort)c.S3);
			w.WriteU16(c.S0 + 0xE, (ushort)c.T7);
			w.WriteU8(c.S0 + 0x24, (byte)c.V1);
			w.WriteU8(c.S0 + 0xC, (byte)c.V1);
			w.WriteU8(c.S0 + 0x30, (byte)c.T4);
			w.WriteU8(c.S0 + 0x18, (byte)c.T4);
			w.WriteU8(c.S0 + 0x19, (byte)c.T6);
			w.WriteU8(c.S0 + 0xD, (byte)c.T6);
			w.WriteU8(c.S0 + 0x31, (byte)c.T3);
			w.WriteU8(c.S0 + 0x25, (byte)c.T3);
			w.WriteU16(c.S0 + 0x8, (ushort)c.A1);
			w.WriteU16(c.S0 + 0x20, (ushort)c.A1);
			w.WriteU16(c.S0 + 0xA, (ushort)c.A2);
			w.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			// S1 was incremented before this test, so the loop runs exactly two passes and leaves
			// S0 on the fifth node.
			c.V0 = c.S1 < 2 ? 1U : 0U;
			w.WriteU16(c.S0 + 0x16, (ushort)c.A2);
			w.WriteU16(c.S0 + 0x14, (ushort)c.T5);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
			w.WriteU16(c.S0 + 0x22, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.V0 = 0xC0;
				goto loc_8010C630;
			}
			c.V0 = 0xC0;
			c.S1 = 0;
			c.T8 = 0x11;
			c.S4 = 0x1A7;
			c.T2 = 0x11;
			c.A2 = 0x19D;
			c.V0 = 4;
			// The fifth node and the sixth after it are the pair referenced from 0x88. loc_FadeIn
			// and loc_FadeOut write the level at 0x90 into their colour bytes.
			w.WriteU32(c.S2 + 0x88, c.S0);
			w.WriteU8(c.S0 + 0x24, (byte)c.V0);
			w.WriteU8(c.S0 + 0xC, (byte)c.V0);
			c.V0 = 0x78;
			c.T1 = 0x28;
			c.A1 = 0xC;
			c.A0 = 0x9D;
			w.WriteU8(c.S0 + 0x30, (byte)c.V0);
			w.WriteU8(c.S0 + 0x18, (byte)c.V0);
			c.V0 = 0x80;
			c.V1 = 0xC5;
			c.T0 = 0xBF;
			c.A3 = 0x8;
			w.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
			w.WriteU16(c.S0 + 0xE, (ushort)c.A2);
			w.WriteU8(c.S0 + 0x19, (byte)0);
			w.WriteU8(c.S0 + 0xD, (byte)0);
			w.WriteU8(c.S0 + 0x31, (byte)c.T1);
			w.WriteU8(c.S0 + 0x25, (byte)c.T1);
			w.WriteU16(c.S0 + 0x8, (ushort)c.A1);
			w.WriteU16(c.S0 + 0x20, (ushort)c.A1);
			w.WriteU16(c.S0 + 0xA, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x16, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x14, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x22, (ushort)c.V1);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
			w.WriteU16(c.S0 + 0x26, (ushort)c.T0);
			w.WriteU16(c.S0 + 0x32, (ushort)c.A3);
			// The sixth node differs from the fifth in its u/v and x bytes, while sharing its CLUT
			// and y values.
			c.S0 = w.ReadU32(c.S0);
			c.T7 = 0xC;
			w.WriteU16(c.S0 + 0xE, (ushort)c.A2);
			c.A2 = 0x8;
			w.WriteU16(c.S0 + 0x1A, (ushort)c.T2);
			w.WriteU8(c.S0 + 0x24, (byte)c.A2);
			w.WriteU8(c.S0 + 0xC, (byte)c.A2);
			w.WriteU8(c.S0 + 0x30, (byte)c.T4);
			w.WriteU8(c.S0 + 0x18, (byte)c.T4);
			w.WriteU8(c.S0 + 0x19, (byte)c.T6);
			w.WriteU8(c.S0 + 0xD, (byte)c.T6);
			w.WriteU8(c.S0 + 0x31, (byte)c.T3);
			w.WriteU8(c.S0 + 0x25, (byte)c.T3);
			w.WriteU16(c.S0 + 0x8, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x20, (ushort)c.V0);
			w.WriteU16(c.S0 + 0xA, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x16, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x14, (ushort)c.T5);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
			w.WriteU16(c.S0 + 0x22, (ushort)c.V1);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.V1);
			w.WriteU16(c.S0 + 0x26, (ushort)c.T0);
			w.WriteU16(c.S0 + 0x32, (ushort)c.A3);
			c.S0 = w.ReadU32(c.S0);
			c.S3 = 0x80;
			// The seventh node is stored at 0x84. loc_OpenWait, loc_OpenExpand and loc_CloseShrink
			// change its corner halfwords.
			w.WriteU32(c.S2 + 0x84, c.S0);
			w.WriteU8(c.S0 + 0xC, (byte)0);
			c.V1 = w.ReadU8(c.S0 + 0xC);
			c.A3 = 4;
			w.WriteU8(c.S0 + 0x18, (byte)c.T6);
			c.A0 = w.ReadU8(c.S0 + 0x18);
			c.V0 = 3;
			w.WriteU8(c.S0 + 0x7, (byte)c.V0);
			c.V0 = 0x1A;
			w.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
			c.V0 = 0x15F;
			w.WriteU16(c.S0 + 0xE, (ushort)c.V0);
			c.V0 = 0xC0;
			w.WriteU8(c.S0 + 0xD, (byte)c.V0);
			w.WriteU8(c.S0 + 0x19, (byte)c.V0);
			c.V0 = 0xFF;
			w.WriteU8(c.S0 + 0x25, (byte)c.V0);
			w.WriteU8(c.S0 + 0x31, (byte)c.V0);
			c.V0 = 0x9B;
			w.WriteU16(c.S0 + 0xA, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x16, (ushort)c.V0);
			c.V0 = 0xC7;
			w.WriteU16(c.S0 + 0x22, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			c.V0 = 0x10;
			w.WriteU16(c.S0 + 0x8, (ushort)c.A1);
			w.WriteU16(c.S0 + 0x20, (ushort)c.A1);
			w.WriteU16(c.S0 + 0x14, (ushort)c.T5);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.T5);
			w.WriteU8(c.S0 + 0x4, (byte)c.V0);
			w.WriteU8(c.S0 + 0x5, (byte)c.T1);
			w.WriteU8(c.S0 + 0x24, (byte)c.V1);
			w.WriteU8(c.S0 + 0x30, (byte)c.A0);
			w.WriteU8(c.S0 + 0x6, (byte)0);
			// The bytes just written at 0x4–0x6 are read back as one word and copied to 0x10, and
			// the triple at 0x1C–0x1E is copied to 0x28, so each corner pair gets a matching
			// colour.
			c.V1 = w.ReadU32(c.S0 + 0x4);
			c.V0 = 0x38;
			w.WriteU8(c.S0 + 0x1C, (byte)c.A2);
			w.WriteU8(c.S0 + 0x1D, (byte)0);
			w.WriteU8(c.S0 + 0x1E, (byte)c.V0);
			c.A0 = w.ReadU32(c.S0 + 0x1C);
			c.V0 = 0xB0;
			w.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			c.V0 = 0x1D;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			w.WriteU32(c.S0 + 0x10, c.V1);
			w.WriteU32(c.S0 + 0x28, c.A0);
			c.S0 = w.ReadU32(c.S0);
			c.A2 = 0x78;
			// Everything from the eighth node onward hangs off 0x8C. Each of the next 80 nodes
			// becomes a strip one row high.
			w.WriteU32(c.S2 + 0x8C, c.S0);
			c.V1 = c.S1 + 0x9D;
		loc_8010CA38:
			Interrupts.Poll(c, m);
			// For row S1, the strip spans y 0x9D+S1 to 0x9E+S1 and v S1 to S1+1, with x 0xC–0x80.
			// For example, row 5 covers y 0xA2–0xA3 and v 5–6.
			c.A0 = c.S1 + 0x9E;
			c.A1 = c.S1;
			c.V0 = c.S1 + 1;
			c.S1 = c.V0;
			c.V0 = c.S1;
			w.WriteU8(c.S0 + 0x31, (byte)c.V0);
			w.WriteU8(c.S0 + 0x25, (byte)c.V0);
			c.V0 = 0xA8;
			w.WriteU16(c.S0 + 0xA, (ushort)c.V1);
			w.WriteU16(c.S0 + 0x16, (ushort)c.V1);
			w.WriteU8(c.S0 + 0x4, (byte)c.A2);
			w.WriteU8(c.S0 + 0x5, (byte)c.A2);
			w.WriteU8(c.S0 + 0x6, (byte)c.V0);
			c.V1 = w.ReadU32(c.S0 + 0x4);
			w.WriteU16(c.S0 + 0x22, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
			c.A0 = w.ReadU32(c.S0 + 0x4);
			w.WriteU8(c.S0 + 0x19, (byte)c.A1);
			w.WriteU8(c.S0 + 0xD, (byte)c.A1);
			c.A1 = w.ReadU32(c.S0 + 0x4);
			c.V0 = 0xC0;
			w.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			// Stops after 0x28 (40) strips, all in the left half.
			c.V0 = c.S1 < 0x28 ? 1U : 0U;
			w.WriteU16(c.S0 + 0x1A, (ushort)c.T8);
			w.WriteU16(c.S0 + 0xE, (ushort)c.S4);
			w.WriteU16(c.S0 + 0x8, (ushort)c.T7);
			w.WriteU16(c.S0 + 0x20, (ushort)c.T7);
			w.WriteU16(c.S0 + 0x14, (ushort)c.S3);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.S3);
			w.WriteU8(c.S0 + 0xC, (byte)c.A3);
			w.WriteU8(c.S0 + 0x24, (byte)c.A3);
			w.WriteU8(c.S0 + 0x30, (byte)c.A2);
			w.WriteU8(c.S0 + 0x18, (byte)c.A2);
			w.WriteU16(c.S0 + 0x32, (ushort)c.T7);
			w.WriteU32(c.S0 + 0x10, c.V1);
			w.WriteU32(c.S0 + 0x1C, c.A0);
			w.WriteU32(c.S0 + 0x28, c.A1);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.V1 = c.S1 + 0x9D;
				goto loc_8010CA38;
			}
			c.V1 = c.S1 + 0x9D;
			// The second 40 strips use the same rows for the right half, x 0x80–0xF4, with v
			// offset by 0x40. For example, row 5 takes v 0x45–0x46.
			c.S1 = 0;
			c.T4 = 0x11;
			c.T3 = 0x80;
			c.T2 = 0xF4;
			c.T1 = 8;
			c.T0 = 0x7C;
			c.A3 = 0x78;
			c.V1 = c.S1 + 0x9D;
		loc_8010CB78:
			Interrupts.Poll(c, m);
			c.A0 = c.S1 + 0x9E;
			c.A1 = c.S1 + 0x40;
			c.V0 = 0x1A7;
			w.WriteU16(c.S0 + 0xE, (ushort)c.V0);
			c.V0 = 0xA8;
			w.WriteU16(c.S0 + 0xA, (ushort)c.V1);
			w.WriteU16(c.S0 + 0x16, (ushort)c.V1);
			w.WriteU8(c.S0 + 0x4, (byte)c.A3);
			w.WriteU8(c.S0 + 0x5, (byte)c.A3);
			w.WriteU8(c.S0 + 0x6, (byte)c.V0);
			c.V1 = w.ReadU32(c.S0 + 0x4);
			c.A2 = c.S1 + 0x41;
			w.WriteU16(c.S0 + 0x22, (ushort)c.A0);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.A0);
			c.A0 = w.ReadU32(c.S0 + 0x4);
			c.S1 = c.S1 + 1;
			w.WriteU8(c.S0 + 0x19, (byte)c.A1);
			w.WriteU8(c.S0 + 0xD, (byte)c.A1);
			c.A1 = w.ReadU32(c.S0 + 0x4);
			c.V0 = 0xC0;
			w.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			c.V0 = 0xC;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			c.V0 = c.S1 < 0x28 ? 1U : 0U;
			w.WriteU16(c.S0 + 0x1A, (ushort)c.T4);
			w.WriteU16(c.S0 + 0x8, (ushort)c.T3);
			w.WriteU16(c.S0 + 0x20, (ushort)c.T3);
			w.WriteU16(c.S0 + 0x14, (ushort)c.T2);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.T2);
			w.WriteU8(c.S0 + 0xC, (byte)c.T1);
			w.WriteU8(c.S0 + 0x24, (byte)c.T1);
			w.WriteU8(c.S0 + 0x30, (byte)c.T0);
			w.WriteU8(c.S0 + 0x18, (byte)c.T0);
			w.WriteU8(c.S0 + 0x31, (byte)c.A2);
			w.WriteU8(c.S0 + 0x25, (byte)c.A2);
			w.WriteU32(c.S0 + 0x10, c.V1);
			w.WriteU32(c.S0 + 0x1C, c.A0);
			w.WriteU32(c.S0 + 0x28, c.A1);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.V1 = c.S1 + 0x9D;
				goto loc_8010CB78;
			}
			c.V1 = c.S1 + 0x9D;
			// Sets the timer at 0x80 to 32. Control then falls into loc_StepDispatch during the
			// same call.
			c.V0 = 0x20;
			w.WriteU32(c.S2 + 0x80, c.V0);
		loc_StepDispatch:
			c.V1 = w.ReadU16(c.S2 + 0x2E);
			c.V0 = c.V1 < 5 ? 1U : 0U;
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto loc_Print;
			}
			c.V0 = c.V1 << 2;
			c.At = 0x801A0000;
			c.At = c.At + c.V0;
			c.V0 = w.ReadU32(c.At + 0x5B1C);
			// The word read from the table is matched against five known handler addresses and
			// jumps to the matching handler.
			switch (c.V0)
			{
				case 0x801B640C: goto loc_OpenWait;
				case 0x801B645C: goto loc_OpenExpand;
				case 0x801B64F4: goto loc_FadeIn;
				case 0x801B6584: goto loc_FadeOut;
				case 0x801B66FC: goto loc_OpenDone;
				default: Dispatcher.Call(c, m, c.V0); return;
			}
		loc_OpenWait:
			c.V0 = w.ReadU32(c.S2 + 0x80);
			if (c.V0 != 0)
			{
				c.V0 = c.V0 - 1;
				w.WriteU32(c.S2 + 0x80, c.V0);
				goto loc_Print;
			}
			c.V0 = c.V0 - 1;
			c.S0 = w.ReadU32(c.S2 + 0x84);
			c.V0 = 0x80;
			w.WriteU16(c.S0 + 0x20, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x8, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x14, (ushort)c.V0);
			c.V0 = 0xB1;
			w.WriteU16(c.S0 + 0x16, (ushort)c.V0);
			w.WriteU16(c.S0 + 0xA, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x22, (ushort)c.V0);
			c.V0 = 0x15;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			goto loc_NextStep;
		loc_OpenExpand:
			c.S0 = w.ReadU32(c.S2 + 0x84);
			c.V0 = (uint)(short)w.ReadU16(c.S0 + 0xA);
			c.V1 = c.V0;
			c.V0 = (int)c.V0 < 0x9C ? 1U : 0U;
			c.A0 = 0;
			if (c.V0 == 0)
			{
				c.A0 = 1;
				c.V0 = w.ReadU16(c.S0 + 0x22);
				c.V1 = c.V1 - 4;
				w.WriteU16(c.S0 + 0xA, (ushort)c.V1);
				w.WriteU16(c.S0 + 0x16, (ushort)c.V1);
				c.V0 = c.V0 + 4;
				w.WriteU16(c.S0 + 0x22, (ushort)c.V0);
				w.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			}
			// Grows it horizontally by 8 per side while the left x (0x8) is at least 13. From 0x80
			// that takes 15 calls, ending at x 8 and 248.
			c.V0 = (uint)(short)w.ReadU16(c.S0 + 8);
			c.V1 = c.V0;
			c.V0 = (int)c.V0 < 0xD ? 1U : 0U;
			if (c.V0 == 0)
			{
				c.A0 = c.A0 | 1;
				c.V0 = w.ReadU16(c.S0 + 0x14);
				c.V1 = c.V1 - 8;
				w.WriteU16(c.S0 + 0x8, (ushort)c.V1);
				w.WriteU16(c.S0 + 0x20, (ushort)c.V1);
				c.V0 = c.V0 + 8;
				w.WriteU16(c.S0 + 0x14, (ushort)c.V0);
				w.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
			}
			// A0 records whether either edge moved. Only when neither moved are the timer and both
			// levels at 0x90 and 0x92 reset to zero and the substep advanced.
			c.V0 = c.A0 & 0xFF;
			if (c.V0 != 0) goto loc_Print;
			c.V0 = w.ReadU16(c.S2 + 0x2E);
			w.WriteU32(c.S2 + 0x80, 0);
			w.WriteU16(c.S2 + 0x90, (ushort)0);
			w.WriteU16(c.S2 + 0x92, (ushort)0);
			goto loc_IncStep;
		loc_FadeIn:
			c.V0 = w.ReadU16(c.S2 + 0x90);
			c.V0 = c.V0 + 3;
			w.WriteU16(c.S2 + 0x90, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (int)c.V0 < 0x80 ? 1U : 0U;
			c.S1 = 0;
			if (c.V0 == 0)
			{
				c.V0 = w.ReadU16(c.S2 + 0x2E);
				c.V0 = c.V0 + 1;
				w.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
			}
			// Writes the low byte of the level into all twelve colour bytes of the two nodes from
			// 0x88 and sets their 0x32 to 0x75.
			c.S0 = w.ReadU32(c.S2 + 0x88);
			c.V1 = 0x75;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
		loc_8010CBE8:
			Interrupts.Poll(c, m);
			c.V0 = w.ReadU8(c.S2 + 0x90);
			c.S1 = c.S1 + 1;
			w.WriteU8(c.S0 + 0x2A, (byte)c.V0);
			w.WriteU8(c.S0 + 0x29, (byte)c.V0);
			w.WriteU8(c.S0 + 0x28, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1E, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1D, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1C, (byte)c.V0);
			w.WriteU8(c.S0 + 0x12, (byte)c.V0);
			w.WriteU8(c.S0 + 0x11, (byte)c.V0);
			w.WriteU8(c.S0 + 0x10, (byte)c.V0);
			w.WriteU8(c.S0 + 0x6, (byte)c.V0);
			w.WriteU8(c.S0 + 0x5, (byte)c.V0);
			w.WriteU8(c.S0 + 0x4, (byte)c.V0);
			// The counter is incremented before this test, so exactly two nodes are written. The
			// second node's 0x32 is written only after the branch decides to go on.
			c.V0 = (int)c.S1 < 0x2 ? 1U : 0U;
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 == 0) goto loc_Print;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			goto loc_8010CBE8;
		loc_FadeOut:
			c.V0 = w.ReadU16(c.S2 + 0x90);
			c.V0 = c.V0 - 2;
			w.WriteU16(c.S2 + 0x90, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.S1 = 0;
			if ((int)c.V0 < 0) w.WriteU16(c.S2 + 0x90, (ushort)0);
			c.S0 = w.ReadU32(c.S2 + 0x88);
			c.V1 = 0x35;
		loc_FadeOutText:
			Interrupts.Poll(c, m);
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			c.V0 = w.ReadU8(c.S2 + 0x90);
			c.S1 = c.S1 + 1;
			w.WriteU8(c.S0 + 0x2A, (byte)c.V0);
			w.WriteU8(c.S0 + 0x29, (byte)c.V0);
			w.WriteU8(c.S0 + 0x28, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1E, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1D, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1C, (byte)c.V0);
			w.WriteU8(c.S0 + 0x12, (byte)c.V0);
			w.WriteU8(c.S0 + 0x11, (byte)c.V0);
			w.WriteU8(c.S0 + 0x10, (byte)c.V0);
			w.WriteU8(c.S0 + 0x6, (byte)c.V0);
			w.WriteU8(c.S0 + 0x5, (byte)c.V0);
			w.WriteU8(c.S0 + 0x4, (byte)c.V0);
			c.V0 = (int)c.S1 < 0x2 ? 1U : 0U;
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0) goto loc_FadeOutText;
			// While 0x90 is above zero, 0x92 becomes its complement 0x80−0x90; for example, 0x7F
			// gives 1. Once 0x90 is zero, 0x92 rises by 4 per call instead.
			c.V0 = (uint)(short)w.ReadU16(c.S2 + 0x90);
			c.V1 = c.V0;
			if (c.V0 != 0)
			{
				c.V0 = 0x80;
				c.V0 = c.V0 - c.V1;
				goto loc_FadeOutSet;
			}
			c.V0 = w.ReadU16(c.S2 + 0x92);
			c.V0 = c.V0 + 4;
		loc_FadeOutSet:
			w.WriteU16(c.S2 + 0x92, (ushort)c.V0);
			// When 0x92 reaches 0x80 or more, it is clamped to 0x80 and the substep advances. For
			// example, 127+4=131 is stored as 128.
			c.V0 = (uint)(short)w.ReadU16(c.S2 + 0x92);
			c.V0 = (int)c.V0 < 0x80 ? 1U : 0U;
			c.S1 = 0;
			if (c.V0 == 0)
			{
				c.V0 = w.ReadU16(c.S2 + 0x2E);
				c.V1 = 0x80;
				w.WriteU16(c.S2 + 0x92, (ushort)c.V1);
				c.V0 = c.V0 + 1;
				w.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
			}
			// Applies 0x92 to the first two nodes from 0x7C with 0x32=0x35, and then to the third
			// and fourth nodes with 0x15.
			c.S0 = w.ReadU32(c.S2 + 0x7C);
			c.V1 = 0x35;
		loc_FadeOutBox:
			Interrupts.Poll(c, m);
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			c.V0 = w.ReadU8(c.S2 + 0x92);
			c.S1 = c.S1 + 1;
			w.WriteU8(c.S0 + 0x2A, (byte)c.V0);
			w.WriteU8(c.S0 + 0x29, (byte)c.V0);
			w.WriteU8(c.S0 + 0x28, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1E, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1D, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1C, (byte)c.V0);
			w.WriteU8(c.S0 + 0x12, (byte)c.V0);
			w.WriteU8(c.S0 + 0x11, (byte)c.V0);
			w.WriteU8(c.S0 + 0x10, (byte)c.V0);
			w.WriteU8(c.S0 + 0x6, (byte)c.V0);
			w.WriteU8(c.S0 + 0x5, (byte)c.V0);
			w.WriteU8(c.S0 + 0x4, (byte)c.V0);
			c.V0 = (int)c.S1 < 0x2 ? 1U : 0U;
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0) goto loc_FadeOutBox;
			c.S1 = 0;
			c.V1 = 0x15;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
		loc_FadeOutRest:
			Interrupts.Poll(c, m);
			c.V0 = w.ReadU8(c.S2 + 0x92);
			c.S1 = c.S1 + 1;
			w.WriteU8(c.S0 + 0x2A, (byte)c.V0);
			w.WriteU8(c.S0 + 0x29, (byte)c.V0);
			w.WriteU8(c.S0 + 0x28, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1E, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1D, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1C, (byte)c.V0);
			w.WriteU8(c.S0 + 0x12, (byte)c.V0);
			w.WriteU8(c.S0 + 0x11, (byte)c.V0);
			w.WriteU8(c.S0 + 0x10, (byte)c.V0);
			w.WriteU8(c.S0 + 0x6, (byte)c.V0);
			w.WriteU8(c.S0 + 0x5, (byte)c.V0);
			w.WriteU8(c.S0 + 0x4, (byte)c.V0);
			c.V0 = (int)c.S1 < 0x2 ? 1U : 0U;
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 == 0) goto loc_Print;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			goto loc_FadeOutRest;
		loc_OpenDone:
			c.S0 = w.ReadU32(c.S2 + 0x88);
			c.V0 = 0x8;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			c.V0 = 0x40;
			w.WriteU32(c.S2 + 0x80, c.V0);
			c.V0 = 0x2;
			w.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
			c.V0 = 0x1;
			w.WriteU16(c.S2 + 0x2E, (ushort)0);
			c.At = 0x80040000;
			// Sets the global byte that loc_Init checks, so a later popup entity destroys itself
			// at once.
			w.WriteU8(c.At - 0x4174, (byte)c.V0);
			goto loc_Print;
		loc_HoldTimer:
			c.V0 = w.ReadU32(c.S2 + 0x80);
			c.V0 = c.V0 - 1;
			w.WriteU32(c.S2 + 0x80, c.V0);
			if (c.V0 != 0) goto loc_Print;
			c.V0 = 3;
			w.WriteU16(c.S2 + 0x2E, (ushort)0);
			w.WriteU16(c.S2 + 0x2C, (ushort)c.V0);
			goto loc_Print;
		loc_Close:
			c.V1 = w.ReadU16(c.S2 + 0x2E);
			if (c.V1 == c.A2)
			{
				c.V0 = c.V1 < 2 ? 1U : 0U;
				goto loc_CloseSparkle;
			}
			c.V0 = c.V1 < 2 ? 1U : 0U;
			if (c.V0 != 0)
			{
				c.S1 = 0;
				if (c.V1 == 0) goto loc_CloseFadeIn;
				goto loc_Print;
			}
			if (c.V1 == c.A1) goto loc_CloseDissolve;
			if (c.V1 != c.A0) goto loc_Print;
			goto loc_CloseShrink;
		loc_CloseFadeIn:
			c.S0 = w.ReadU32(c.S2 + 0x7C);
			c.S0 = w.ReadU32(c.S0);
			c.V1 = 0x15;
			c.S0 = w.ReadU32(c.S0);
		loc_CloseFadeInLoop:
			Interrupts.Poll(c, m);
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			c.V0 = w.ReadU8(c.S2 + 0x92);
			c.S1 = c.S1 + 1;
			w.WriteU8(c.S0 + 0x2A, (byte)c.V0);
			w.WriteU8(c.S0 + 0x29, (byte)c.V0);
			w.WriteU8(c.S0 + 0x28, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1E, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1D, (byte)c.V0);
			w.WriteU8(c.S0 + 0x1C, (byte)c.V0);
			w.WriteU8(c.S0 + 0x12, (byte)c.V0);
			w.WriteU8(c.S0 + 0x11, (byte)c.V0);
			w.WriteU8(c.S0 + 0x10, (byte)c.V0);
			w.WriteU8(c.S0 + 0x6, (byte)c.V0);
			w.WriteU8(c.S0 + 0x5, (byte)c.V0);
			w.WriteU8(c.S0 + 0x4, (byte)c.V0);
			c.V0 = (int)c.S1 < 0x2 ? 1U : 0U;
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0) goto loc_CloseFadeInLoop;
			// The colours are written before the level drops by 4, so they show the previous
			// value. From 0x80, the 33rd call goes negative, clamps to 0 and advances the substep.
			c.V0 = w.ReadU16(c.S2 + 0x92);
			c.V0 = c.V0 - 4;
			w.WriteU16(c.S2 + 0x92, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0) goto loc_Print;
			c.V0 = w.ReadU16(c.S2 + 0x2E);
			w.WriteU16(c.S2 + 0x92, (ushort)0);
			goto loc_IncStep;
		loc_CloseSparkle:
			c.S0 = w.ReadU32(c.S2 + 0x7C);
			c.S1 = 0;
			c.V1 = 0x8;
			c.S1 = c.S1 + 1;
		loc_8010CC80:
			Interrupts.Poll(c, m);
			c.V0 = (int)c.S1 < 0x4 ? 1U : 0U;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V1);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.S1 = c.S1 + 1;
				goto loc_8010CC80;
			}
			c.S1 = c.S1 + 1;
			// Fills the 80 strips from 0x8C in four groups of 20. Each strip gets rgb 0x80, byte
			// 0x2B of 0 and halfword 0x32 of 0x35.
			c.S0 = w.ReadU32(c.S2 + 0x8C);
			c.S1 = 0;
			c.S3 = 0x80;
			c.S4 = 0x35;
			c.A1 = c.S1 << 2;
		loc_8010CB0C:
			Interrupts.Poll(c, m);
			w.WriteU8(c.S0 + 0x4, (byte)c.S3);
			w.WriteU8(c.S0 + 0x5, (byte)c.S3);
			w.WriteU8(c.S0 + 0x6, (byte)c.S3);
			c.V0 = w.ReadU32(c.S0 + 0x4);
			c.V1 = w.ReadU32(c.S0 + 0x4);
			c.A0 = w.ReadU32(c.S0 + 0x4);
			c.S1 = c.S1 + 1;
			w.WriteU32(c.S0 + 0x10, c.V0);
			w.WriteU32(c.S0 + 0x1C, c.V1);
			w.WriteU32(c.S0 + 0x28, c.A0);
			// In the first and third groups, byte 0x13 is four times the index taken before the
			// increment, running 0, 4, …, 76.
			w.WriteU8(c.S0 + 0x13, (byte)c.A1);
			c.RA = 0x801B6888;
			// Byte 0x1F of each strip takes the low two bits (0–3) of the value returned by the
			// routine at 0x801AC6E0.
			Dispatcher.Call(c, m, 0x801AC6E0);
			c.V0 = c.V0 & 3;
			w.WriteU8(c.S0 + 0x1F, (byte)c.V0);
			c.V0 = (int)c.S1 < 0x14 ? 1U : 0U;
			w.WriteU8(c.S0 + 0x2B, (byte)0);
			w.WriteU16(c.S0 + 0x32, (ushort)c.S4);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.A1 = c.S1 << 2;
				goto loc_8010CB0C;
			}
			c.A1 = c.S1 << 2;
			c.S1 = 0;
			c.S3 = 0x80;
			c.V0 = 0x14;
		loc_8010CBB4:
			Interrupts.Poll(c, m);
			// In the second and fourth groups, byte 0x13 is −(20−i)*4 truncated to a byte. For
			// example, i=0 gives −80 = 0xB0 and i=19 gives −4 = 0xFC.
			c.V0 = c.V0 - c.S1;
			c.S1 = c.S1 + 1;
			c.V0 = c.V0 << 2;
			w.WriteU8(c.S0 + 0x4, (byte)c.S3);
			w.WriteU8(c.S0 + 0x5, (byte)c.S3);
			w.WriteU8(c.S0 + 0x6, (byte)c.S3);
			c.V1 = w.ReadU32(c.S0 + 0x4);
			c.A0 = w.ReadU32(c.S0 + 0x4);
			c.A1 = w.ReadU32(c.S0 + 0x4);
			c.V0 = 0U - c.V0;
			w.WriteU32(c.S0 + 0x10, c.V1);
			w.WriteU32(c.S0 + 0x1C, c.A0);
			w.WriteU32(c.S0 + 0x28, c.A1);
			w.WriteU8(c.S0 + 0x13, (byte)c.V0);
			c.RA = 0x801B68F0;
			Dispatcher.Call(c, m, 0x801AC6E0);
			c.V0 = c.V0 & 3;
			w.WriteU8(c.S0 + 0x1F, (byte)c.V0);
			c.V0 = 0x35;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			c.V0 = (int)c.S1 < 0x14 ? 1U : 0U;
			w.WriteU8(c.S0 + 0x2B, (byte)0);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.V0 = 0x14;
				goto loc_8010CBB4;
			}
			c.V0 = 0x14;
			c.S1 = 0;
			c.S3 = 0x80;
			c.S4 = 0x35;
			c.A1 = c.S1 << 2;
		loc_8010CAE8:
			Interrupts.Poll(c, m);
			w.WriteU8(c.S0 + 0x4, (byte)c.S3);
			w.WriteU8(c.S0 + 0x5, (byte)c.S3);
			w.WriteU8(c.S0 + 0x6, (byte)c.S3);
			c.V0 = w.ReadU32(c.S0 + 0x4);
			c.V1 = w.ReadU32(c.S0 + 0x4);
			c.A0 = w.ReadU32(c.S0 + 0x4);
			c.S1 = c.S1 + 1;
			w.WriteU32(c.S0 + 0x10, c.V0);
			w.WriteU32(c.S0 + 0x1C, c.V1);
			w.WriteU32(c.S0 + 0x28, c.A0);
			w.WriteU8(c.S0 + 0x13, (byte)c.A1);
			c.RA = 0x801B6954;
			Dispatcher.Call(c, m, 0x801AC6E0);
			c.V0 = c.V0 & 3;
			w.WriteU8(c.S0 + 0x1F, (byte)c.V0);
			c.V0 = (int)c.S1 < 0x14 ? 1U : 0U;
			w.WriteU8(c.S0 + 0x2B, (byte)0);
			w.WriteU16(c.S0 + 0x32, (ushort)c.S4);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.A1 = c.S1 << 2;
				goto loc_8010CAE8;
			}
			c.A1 = c.S1 << 2;
			c.S1 = 0;
			c.S3 = 0x80;
			c.V0 = 0x14;
		loc_8010CBF8:
			Interrupts.Poll(c, m);
			c.V0 = c.V0 - c.S1;
			c.S1 = c.S1 + 1;
			c.V0 = c.V0 << 2;
			w.WriteU8(c.S0 + 0x4, (byte)c.S3);
			w.WriteU8(c.S0 + 0x5, (byte)c.S3);
			w.WriteU8(c.S0 + 0x6, (byte)c.S3);
			c.V1 = w.ReadU32(c.S0 + 0x4);
			c.A0 = w.ReadU32(c.S0 + 0x4);
			c.A1 = w.ReadU32(c.S0 + 0x4);
			c.V0 = 0U - c.V0;
			w.WriteU32(c.S0 + 0x10, c.V1);
			w.WriteU32(c.S0 + 0x1C, c.A0);
			w.WriteU32(c.S0 + 0x28, c.A1);
			w.WriteU8(c.S0 + 0x13, (byte)c.V0);
			c.RA = 0x801B69BC;
			Dispatcher.Call(c, m, 0x801AC6E0);
			c.V0 = c.V0 & 3;
			w.WriteU8(c.S0 + 0x1F, (byte)c.V0);
			c.V0 = 0x35;
			w.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			c.V0 = (int)c.S1 < 0x14 ? 1U : 0U;
			w.WriteU8(c.S0 + 0x2B, (byte)0);
			c.S0 = w.ReadU32(c.S0);
			if (c.V0 != 0)
			{
				c.V0 = 0x14;
				goto loc_8010CBF8;
			}
			c.V0 = 0x14;
			// After the strips, the timer is set to 0x70 (112), and V0 is loaded with the substep,
			// which loc_IncStep needs.
			c.V0 = w.ReadU16(c.S2 + 0x2E);
			c.V1 = 0x70;
			w.WriteU32(c.S2 + 0x80, c.V1);
			goto loc_IncStep;
		loc_CloseDissolve:
			c.S0 = w.ReadU32(c.S2 + 0x8C);
			if (c.S0 == 0) goto loc_CloseDissolveTimer;
		loc_CloseDissolveLoop:
			Interrupts.Poll(c, m);
			c.A0 = c.S0;
			c.RA = 0x801B6A08;
			StageNamePopupDissolver_nz1(c, m);
			c.S0 = w.ReadU32(c.S0);
			if (c.S0 != 0) goto loc_CloseDissolveLoop;
		loc_CloseDissolveTimer:
			c.V0 = w.ReadU32(c.S2 + 0x80);
			c.V0 = c.V0 - 1;
			w.WriteU32(c.S2 + 0x80, c.V0);
			if (c.V0 != 0) goto loc_Print;
		loc_NextStep:
			c.V0 = w.ReadU16(c.S2 + 0x2E);
		loc_IncStep:
			c.V0 = c.V0 + 1;
			w.WriteU16(c.S2 + 0x2E, (ushort)c.V0);
			goto loc_Print;
		loc_CloseShrink:
			c.S0 = w.ReadU32(c.S2 + 0x8C);
			if (c.S0 == 0) goto loc_CloseShrinkBox;
		loc_CloseShrinkLoop:
			Interrupts.Poll(c, m);
			c.A0 = c.S0;
			c.RA = 0x801B6A58;
			StageNamePopupDissolver_nz1(c, m);
			c.S0 = w.ReadU32(c.S0);
			if (c.S0 != 0) goto loc_CloseShrinkLoop;
		loc_CloseShrinkBox:
			c.S0 = w.ReadU32(c.S2 + 0x84);
			c.V0 = w.ReadU16(c.S0 + 0xA);
			c.V1 = w.ReadU16(c.S0 + 0x8);
			c.V0 = c.V0 + 2;
			w.WriteU16(c.S0 + 0xA, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x16, (ushort)c.V0);
			c.V0 = w.ReadU16(c.S0 + 0x22);
			c.V1 = c.V1 - 2;
			w.WriteU16(c.S0 + 0x8, (ushort)c.V1);
			c.V1 = w.ReadU16(c.S0 + 0x20);
			c.A0 = (uint)(short)w.ReadU16(c.S0 + 0xA);
			c.V0 = c.V0 - 2;
			w.WriteU16(c.S0 + 0x22, (ushort)c.V0);
			w.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			c.V0 = w.ReadU16(c.S0 + 0x14);
			c.V1 = c.V1 - 2;
			w.WriteU16(c.S0 + 0x20, (ushort)c.V1);
			c.V1 = (uint)(short)w.ReadU16(c.S0 + 0x22);
			c.V0 = c.V0 + 2;
			w.WriteU16(c.S0 + 0x14, (ushort)c.V0);
			c.V0 = w.ReadU16(c.S0 + 0x2C);
			// Destroys the entity once the bottom is above the top. From 153/201 the edges meet at
			// 177 after 12 calls, and the 13th call gives 179/175 and ends it.
			c.V1 = (int)c.V1 < (int)c.A0 ? 1U : 0U;
			c.V0 = c.V0 + 2;
			w.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
			if (c.V1 == 0) goto loc_Print;
		loc_Destroy:
			c.A0 = c.S2;
			c.RA = 0x801B6AD8;
			DestroyEntity_nz1(c, m);
			goto loc_Return;
		loc_Print:
			c.A1 = w.ReadU16(c.S2 + 0x2C);
			c.A0 = 0x801A0000;
			c.A0 = c.A0 + 0x5AFC;
			c.RA = 0x801B6AF4;
			SoTN_main.FntPrint(c, m);
			c.A1 = w.ReadU16(c.S2 + 0x2E);
			c.A0 = 0x801A0000;
			c.A0 = c.A0 + 0x5B0C;
			c.RA = 0x801B6B08;
			SoTN_main.FntPrint(c, m);
		loc_Return:
			c.RA = w.ReadU32(c.SP + 0xA4);
			c.S4 = w.ReadU32(c.SP + 0xA0);
			c.S3 = w.ReadU32(c.SP + 0x9C);
			c.S2 = w.ReadU32(c.SP + 0x98);
			c.S1 = w.ReadU32(c.SP + 0x94);
			c.S0 = w.ReadU32(c.SP + 0x90);
			c.SP = c.SP + 168u;
		}
    }
}
