/*
 * Three entity update routines that work on a shared register context `c` and emulated memory `m`,
 * each taking the entity address in A0. Each one reserves a stack frame, saves the callee-saved
 * registers it uses, branches on the halfword step at entity+0x2C, and restores those registers
 * and SP on every exit path. func_us_801B4DA4 acquires a chain of linked records, then on a later
 * step fills six of them and sets a draw environment. EntitySpikesDust_no2 aims and moves a dust
 * entity, and EntitySpikesParts_no2 scatters debris that bounces on collision flags. Calls set RA
 * before jumping and return results in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {

	public static partial class SoTN_no2 {
		
		/// <summary>
		/// Step 0 acquires a record and its linked nodes, storing the record index at entity+0x64
		/// and the chain start at entity+0x7C. Step 1 fills the first six nodes and calls
		/// SetDrawEnv. Any other step only returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_us_801B4DA4(CpuContext c, IMemory m) {
			PSMemory memory = (PSMemory)m;
			// The frame holds a 0x5C-byte draw-environment copy at SP+0x10, an 8-byte constant at
			// SP+0x70 and the saved S0, S1, S2 and RA at 0x78 to 0x84.
			c.SP -= 0x88;
			memory.WriteU32(c.SP + 0x7C, c.S1);
			c.S1 = c.A0;
			memory.WriteU32(c.SP + 0x84, c.RA);
			memory.WriteU32(c.SP + 0x80, c.S2);
			memory.WriteU32(c.SP + 0x78, c.S0);
			c.A1 = 0x801B0000;
			c.A1 = unchecked(c.A1 + 0x2E20);
			// The unaligned left/right word pairs copy 8 bytes from 0x801B2E20 to SP+0x70 whatever
			// their alignment. Step 1 later reads them back from there.
			c.V0 = memory.ReadWordLeft(c.V0, c.A1 + 3);
			c.V0 = memory.ReadWordRight(c.V0, c.A1 + 0);
			c.V1 = memory.ReadWordLeft(c.V1, c.A1 + 7);
			c.V1 = memory.ReadWordRight(c.V1, c.A1 + 4);
			memory.WriteWordLeft(c.SP + 0x73, c.V0);
			memory.WriteWordRight(c.SP + 0x70, c.V0);
			memory.WriteWordLeft(c.SP + 0x77, c.V1);
			memory.WriteWordRight(c.SP + 0x74, c.V1);
			c.V1 = memory.ReadU16(c.S1 + 0x2C);
			if (c.V1 == 0)
			{
				c.V0 = 0x1;
			}
			else
			{
				// Step 1 jumps to the draw setup; any other nonzero step goes straight to the
				// register restore.
				c.V0 = 0x1;
				if (c.V1 == c.V0) {
					c.A3 = c.SP + 0x10;
					goto L_801B4D9C;
				}
				c.A3 = c.SP + 0x10;
				goto L_801B4F68;
			}
			c.A0 = 0x80180000;
			c.A0 = unchecked(c.A0 + 0x844);
			c.RA = 0x801B4E14;
			SoTN_no2.InitializeEntity_no2(c, m);
			// Calls the function pointer stored at 0x8003C7E0 with A0=4 and A1=8.
			c.A0 = 0x4;
			c.V0 = 0x80040000;
			c.V0 = memory.ReadU32(c.V0 - 0x3820);
			c.A1 = 0x8;
			c.RA = 0x801B4E2C;
			Dispatcher.Call(c, m, c.V0);
			// Sign-extends the low 16 bits of the result, so a returned 0xFFFF becomes -1 and
			// sends the entity to DestroyEntity_no2.
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			if (c.A0 == c.V0) {
				c.V0 = c.A0 << 1;
			}
			else
			{
				// Computes index*52 by shift-and-add (2a, 3a, 12a, 13a, 52a), so index 3 gives S0
				// = 0x80086FEC + 156.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = unchecked(c.V1 + 0x6FEC);
				c.S0 = c.V0 + c.V1;
				c.V0 = memory.ReadU32(c.S1 + 0x34);
				c.V1 = 0x800000;
				// Keeps the index at entity+0x64 so step 1 can recompute the same record address,
				// and sets bit 0x800000 in the flags at entity+0x34.
				memory.WriteU32(c.S1 + 0x64, c.A0);
				c.V0 = c.V0 | c.V1;
				memory.WriteU32(c.S1 + 0x34, c.V0);
				c.V0 = 0x80040000;
				// Calls the pointer at 0x8003C7FC with the record. A zero result falls through to
				// DestroyEntity_no2.
				c.V0 = memory.ReadU32(c.V0 - 0x3804);
				c.A0 = c.S0;
				c.RA = 0x801B4E84;
				Dispatcher.Call(c, m, c.V0);
				if (c.V0 == 0) {
					c.S2 = 0x7;
				}
				else
				{
					c.S2 = 0x7;
					c.V0 = 0x13F;
					// Marks the record with 0x13F at +0x26, 7 at +0x7 and 8 at +0x32, then follows
					// its link word at +0x0 to the next node.
					memory.WriteU16(c.S0 + 0x26, (ushort)c.V0);
					c.V0 = 0x8;
					memory.WriteU8(c.S0 + 0x7, (byte)c.S2);
					memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
					c.S0 = memory.ReadU32(c.S0 + 0x0);
					c.V0 = 0x80040000;
					c.V0 = memory.ReadU32(c.V0 - 0x3804);
					c.A0 = c.S0;
					c.RA = 0x801B4EB8;
					Dispatcher.Call(c, m, c.V0);
					if (c.V0 == 0) {
						c.V0 = 0x141;
					}
					else
					{
						// The second node gets 0x141, 7 and 0x800. A zero result from the same
						// call again destroys the entity.
						c.V0 = 0x141;
						memory.WriteU16(c.S0 + 0x26, (ushort)c.V0);
						c.V0 = 0x800;
						memory.WriteU8(c.S0 + 0x7, (byte)c.S2);
						memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
						c.S0 = memory.ReadU32(c.S0 + 0x0);
						if (c.S0 == 0) {
							memory.WriteU32(c.S1 + 0x7C, c.S0);
							goto L_801B4F68;
						}
						// Stores the third node as the chain head for step 1. A null link ends the
						// step with only that head stored.
						memory.WriteU32(c.S1 + 0x7C, c.S0);
						c.V0 = 0x8;
						memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
						// Walks the remaining links until a null one, writing 8 into +0x32 of
						// every node from the head onward.
						while (true) {
							Interrupts.Poll(c, m);
							c.S0 = memory.ReadU32(c.S0 + 0x0);
							if (c.S0 == 0) {
								goto L_801B4F68;
							}
							memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
						}
					}
				}
			}
			// Reached by the -1 index path and by either zero result from the 0x8003C7FC call.
			c.A0 = c.S1;
			c.RA = 0x801B4F08;
			SoTN_no2.DestroyEntity_no2(c, m);
			goto L_801B4F68;
			L_801B4D9C:
			c.V1 = memory.ReadU32(c.S1 + 0x64);
			// Recomputes the record address as 0x80086FEC + 52*index from entity+0x64, and loads
			// the source pointer stored at 0x8006C37C.
			c.A0 = 0x80070000;
			c.A0 = memory.ReadU32(c.A0 - 0x3C84);
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = unchecked(c.V1 + 0x6FEC);
			c.S0 = c.V0 + c.V1;
			c.A2 = c.A0 + 0x4;
			c.T0 = c.A0 + 0x54;
			// Copies 16 bytes per pass from source+4. The pass that reaches source+0x54 breaks
			// before advancing A3, so 5 passes fill SP+0x10..0x5F.
			while (true) {
				Interrupts.Poll(c, m);
				c.V0 = memory.ReadU32(c.A2 + 0x0);
				c.V1 = memory.ReadU32(c.A2 + 0x4);
				c.A0 = memory.ReadU32(c.A2 + 0x8);
				c.A1 = memory.ReadU32(c.A2 + 0xC);
				memory.WriteU32(c.A3 + 0x0, c.V0);
				memory.WriteU32(c.A3 + 0x4, c.V1);
				memory.WriteU32(c.A3 + 0x8, c.A0);
				memory.WriteU32(c.A3 + 0xC, c.A1);
				c.A2 = c.A2 + 0x10;
				if (c.A2 == c.T0) {
					break;
				}
				c.A3 = c.A3 + 0x10;
			}
			// Copies the last 12 bytes to SP+0x60, making 0x5C bytes in all.
			c.A3 = c.A3 + 0x10;
			c.V0 = memory.ReadU32(c.A2 + 0x0);
			c.V1 = memory.ReadU32(c.A2 + 0x4);
			c.A0 = memory.ReadU32(c.A2 + 0x8);
			memory.WriteU32(c.A3 + 0x0, c.V0);
			memory.WriteU32(c.A3 + 0x4, c.V1);
			memory.WriteU32(c.A3 + 0x8, c.A0);
			// Saves the copied halfword at SP+0x18 before it is overwritten; it later decides the
			// fifth node's value at +0x1A.
			c.V1 = (uint)(short)memory.ReadU16(c.SP + 0x18);
			c.V0 = 0x1;
			memory.WriteU8(c.SP + 0x28, (byte)c.V0);
			memory.WriteU8(c.SP + 0x29, (byte)0);
			memory.WriteU8(c.SP + 0x2A, (byte)0);
			memory.WriteU8(c.SP + 0x2B, (byte)0);
			memory.WriteU8(c.SP + 0x26, (byte)c.V0);
			// Replaces the first 8 bytes of the copy with the constant saved at SP+0x70 on entry.
			c.V0 = memory.ReadWordLeft(c.V0, c.SP + 0x73);
			c.V0 = memory.ReadWordRight(c.V0, c.SP + 0x70);
			c.A0 = memory.ReadWordLeft(c.A0, c.SP + 0x77);
			c.A0 = memory.ReadWordRight(c.A0, c.SP + 0x74);
			memory.WriteWordLeft(c.SP + 0x13, c.V0);
			memory.WriteWordRight(c.SP + 0x10, c.V0);
			memory.WriteWordLeft(c.SP + 0x17, c.A0);
			memory.WriteWordRight(c.SP + 0x14, c.A0);
			c.A1 = c.SP + 0x10;
			c.V0 = 0x100;
			memory.WriteU16(c.SP + 0x18, (ushort)0);
			memory.WriteU16(c.SP + 0x1A, (ushort)c.V0);
			c.A0 = memory.ReadU32(c.S0 + 0x10);
			// Unsigned compare, so S2 is 1 for any nonzero saved halfword, including negative
			// ones.
			c.V1 = (0 < c.V1) ? 1u : 0u;
			c.S2 = c.V1;
			c.RA = 0x801B4FE4;
			// Passes the record's word at +0x10 in A0 and the edited copy at SP+0x10 in A1.
			SoTN_main.SetDrawEnv(c, m);
			// Values carried through the loop: A2 counts 2, 1, 0; A3, T0, T1 and T2 step by 10 per
			// node; T3, T4, T5 and T6 stay fixed and are reused after the loop.
			c.A2 = 0x2;
			c.T3 = 0x28;
			c.T4 = 0xFF;
			c.T2 = 0x7C;
			c.T1 = 0x54;
			c.T0 = 0x3C;
			c.A3 = 0x14;
			// Clears +0x32 of the record itself before the nodes are filled from the chain head at
			// entity+0x7C.
			memory.WriteU16(c.S0 + 0x32, (ushort)0);
			c.S0 = memory.ReadU32(c.S1 + 0x7C);
			// Fills three nodes. Node 1 gets 0x14, 0x3C, 0x54 and 0x7C for A3, T0, T1 and T2; node
			// 3 gets 0x00, 0x50, 0x40 and 0x90. Each value is written to two halfword offsets.
			while (true) {
				Interrupts.Poll(c, m);
				c.T6 = 0x4;
				c.V0 = 0x110;
				memory.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
				c.V0 = c.A3;
				memory.WriteU16(c.S0 + 0x20, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0x8, (ushort)c.V0);
				c.V0 = c.T0;
				memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
				c.V0 = c.T1;
				memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0xA, (ushort)c.V0);
				c.V0 = c.T2;
				memory.WriteU8(c.S0 + 0x7, (byte)c.T6);
				memory.WriteU8(c.S0 + 0x6, (byte)c.T4);
				memory.WriteU8(c.S0 + 0x5, (byte)c.T4);
				memory.WriteU8(c.S0 + 0x4, (byte)c.T4);
				// After the three bytes at +0x4..+0x6 and the byte at +0x7 are set, the word at
				// +0x4 is copied into +0x10, +0x1C and +0x28.
				c.V1 = memory.ReadU32(c.S0 + 0x4);
				c.A0 = memory.ReadU32(c.S0 + 0x4);
				c.A1 = memory.ReadU32(c.S0 + 0x4);
				c.T5 = 0x140;
				memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
				c.V0 = 0x31;
				memory.WriteU8(c.S0 + 0x24, (byte)0);
				memory.WriteU8(c.S0 + 0xC, (byte)0);
				memory.WriteU8(c.S0 + 0x30, (byte)c.T3);
				memory.WriteU8(c.S0 + 0x18, (byte)c.T3);
				memory.WriteU8(c.S0 + 0x19, (byte)0);
				memory.WriteU8(c.S0 + 0xD, (byte)0);
				memory.WriteU8(c.S0 + 0x31, (byte)c.T3);
				memory.WriteU8(c.S0 + 0x25, (byte)c.T3);
				memory.WriteU16(c.S0 + 0x26, (ushort)c.T5);
				memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
				memory.WriteU32(c.S0 + 0x10, c.V1);
				memory.WriteU32(c.S0 + 0x1C, c.A0);
				// Only the last node (A2 == 0) has its 0x31 at +0x32 cleared, so after the OR with
				// 4 the first two hold 0x35 and the third holds 4.
				if (c.A2 != 0) {
					memory.WriteU32(c.S0 + 0x28, c.A1);
				}
				else
				{
					memory.WriteU32(c.S0 + 0x28, c.A1);
					memory.WriteU16(c.S0 + 0x32, (ushort)0);
				}
				c.T2 = c.T2 + 0xA;
				c.T1 = c.T1 - 0xA;
				c.T0 = c.T0 + 0xA;
				c.V0 = memory.ReadU16(c.S0 + 0x32);
				c.A2 = c.A2 - 0x1;
				c.V0 = c.V0 | 0x4;
				memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
				// Advances to the next link. The loop ends once A2 drops below zero.
				c.S0 = memory.ReadU32(c.S0 + 0x0);
				if ((int)c.A2 < 0)
				{
					break;
				}
				c.A3 = c.A3 - 0xA;
			}
			c.A3 = c.A3 - 0xA;
			// The fourth node gets fixed values, including 0x15F at +0xE, 0x55 at +0x32, and its
			// own replicated word from +0x4.
			c.V0 = 0x1A;
			memory.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
			c.V0 = 0x15F;
			memory.WriteU16(c.S0 + 0xE, (ushort)c.V0);
			c.V0 = 0x10;
			memory.WriteU8(c.S0 + 0x24, (byte)c.V0);
			memory.WriteU8(c.S0 + 0xC, (byte)c.V0);
			c.V0 = 0x20;
			memory.WriteU8(c.S0 + 0x30, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x18, (byte)c.V0);
			c.V0 = 0xD0;
			memory.WriteU8(c.S0 + 0x19, (byte)c.V0);
			memory.WriteU8(c.S0 + 0xD, (byte)c.V0);
			c.V0 = 0xE0;
			memory.WriteU8(c.S0 + 0x31, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x25, (byte)c.V0);
			c.V0 = 0x28;
			memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
			c.V0 = 0x40;
			memory.WriteU8(c.S0 + 0x4, (byte)c.V0);
			c.V0 = 0x38;
			memory.WriteU8(c.S0 + 0x7, (byte)c.T6);
			memory.WriteU8(c.S0 + 0x5, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x6, (byte)c.V0);
			c.V1 = memory.ReadU32(c.S0 + 0x4);
			c.A0 = memory.ReadU32(c.S0 + 0x4);
			c.A1 = memory.ReadU32(c.S0 + 0x4);
			c.V0 = 0x55;
			memory.WriteU16(c.S0 + 0x20, (ushort)0);
			memory.WriteU16(c.S0 + 0x8, (ushort)0);
			memory.WriteU16(c.S0 + 0x16, (ushort)0);
			memory.WriteU16(c.S0 + 0xA, (ushort)0);
			memory.WriteU16(c.S0 + 0x26, (ushort)c.T5);
			memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			memory.WriteU32(c.S0 + 0x10, c.V1);
			memory.WriteU32(c.S0 + 0x1C, c.A0);
			memory.WriteU32(c.S0 + 0x28, c.A1);
			c.S0 = memory.ReadU32(c.S0 + 0x0);
			// The fifth node gets 0x104 at +0x1A when the saved halfword was nonzero, otherwise
			// 0x100. Its bytes +0x4..+0x6 are not written here.
			c.V0 = c.S2 & 0xFF;
			if (c.V0 == 0) {
				memory.WriteU8(c.S0 + 0x7, (byte)c.T6);
				c.V0 = 0x100;
			}
			else
			{
				memory.WriteU8(c.S0 + 0x7, (byte)c.T6);
				c.V0 = 0x104;
			}
			memory.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
			c.V0 = 0x8B;
			memory.WriteU8(c.S0 + 0x24, (byte)c.V0);
			memory.WriteU8(c.S0 + 0xC, (byte)c.V0);
			c.V0 = 0xB3;
			memory.WriteU8(c.S0 + 0x30, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x18, (byte)c.V0);
			c.V0 = 0x37;
			memory.WriteU8(c.S0 + 0x19, (byte)c.V0);
			memory.WriteU8(c.S0 + 0xD, (byte)c.V0);
			c.V0 = 0x5F;
			memory.WriteU8(c.S0 + 0x31, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x25, (byte)c.V0);
			c.V0 = 0x28;
			memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
			c.V0 = 0x140;
			c.V1 = 0x4;
			memory.WriteU16(c.S0 + 0x20, (ushort)0);
			memory.WriteU16(c.S0 + 0x8, (ushort)0);
			memory.WriteU16(c.S0 + 0x16, (ushort)0);
			memory.WriteU16(c.S0 + 0xA, (ushort)0);
			memory.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x32, (ushort)0);
			// The sixth node takes 4 in +0x7, +0x24 and +0xC, bytes 0x10, 8, 0x10 at +0x4..+0x6
			// replicated into three words, 0x142 at +0x26 and 0x435 at +0x32.
			c.S0 = memory.ReadU32(c.S0 + 0x0);
			c.V0 = 0x110;
			memory.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
			c.V0 = 0x4C;
			memory.WriteU8(c.S0 + 0x30, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x18, (byte)c.V0);
			c.V0 = 0x44;
			memory.WriteU8(c.S0 + 0x19, (byte)c.V0);
			memory.WriteU8(c.S0 + 0xD, (byte)c.V0);
			c.V0 = 0x8C;
			memory.WriteU8(c.S0 + 0x31, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x25, (byte)c.V0);
			c.V0 = 0x7B;
			memory.WriteU16(c.S0 + 0x20, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x8, (ushort)c.V0);
			c.V0 = 0xC3;
			memory.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x14, (ushort)c.V0);
			c.V0 = 0x27;
			memory.WriteU8(c.S0 + 0x7, (byte)c.V1);
			memory.WriteU8(c.S0 + 0x24, (byte)c.V1);
			memory.WriteU8(c.S0 + 0xC, (byte)c.V1);
			memory.WriteU16(c.S0 + 0x16, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0xA, (ushort)c.V0);
			c.V0 = 0x6F;
			c.V1 = 0x10;
			memory.WriteU16(c.S0 + 0x2E, (ushort)c.V0);
			memory.WriteU16(c.S0 + 0x22, (ushort)c.V0);
			c.V0 = 0x8;
			memory.WriteU8(c.S0 + 0x4, (byte)c.V1);
			memory.WriteU8(c.S0 + 0x5, (byte)c.V0);
			memory.WriteU8(c.S0 + 0x6, (byte)c.V1);
			c.V1 = memory.ReadU32(c.S0 + 0x4);
			c.A0 = memory.ReadU32(c.S0 + 0x4);
			c.A1 = memory.ReadU32(c.S0 + 0x4);
			c.V0 = 0x142;
			memory.WriteU16(c.S0 + 0x26, (ushort)c.V0);
			c.V0 = 0x435;
			memory.WriteU16(c.S0 + 0x32, (ushort)c.V0);
			memory.WriteU32(c.S0 + 0x10, c.V1);
			memory.WriteU32(c.S0 + 0x1C, c.A0);
			memory.WriteU32(c.S0 + 0x28, c.A1);
			// Every path of this method restores from this frame.
			L_801B4F68:
			c.RA = memory.ReadU32(c.SP + 0x84);
			c.S2 = memory.ReadU32(c.SP + 0x80);
			c.S1 = memory.ReadU32(c.SP + 0x7C);
			c.S0 = memory.ReadU32(c.SP + 0x78);
			c.SP = c.SP + 0x88;
		}
		
		/// <summary>
		/// Step 0 initializes the entity with the data at 0x80180838 and sets a velocity from an
		/// angle. Every later step moves it, then destroys it when the call to 0x801BBC5C returns
		/// zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySpikesDust_no2(CpuContext c, IMemory m) {
			PSMemory memory = (PSMemory)m;
			c.SP -= 0x18;
			memory.WriteU32(c.SP + 0x10, c.S0);
			c.S0 = c.A0;
			memory.WriteU32(c.SP + 0x14, c.RA);
			c.V0 = memory.ReadU16(c.S0 + 0x2C);
			if (c.V0 == 0) {
				c.A0 = 0x80180000;
				c.A0 = unchecked(c.A0 + 0x838);
				c.RA = 0x801B52E4;
				SoTN_no2.InitializeEntity_no2(c, m);
				// Writes 0xA0 at +0x24, 8 at +0x54, 1 at +0x56 and 0x8161 at +0x16, then passes
				// the entity in A0 and the address 0x800733D8 in A1.
				c.A0 = c.S0;
				c.A1 = 0x80070000;
				c.A1 = unchecked(c.A1 + 0x33D8);
				c.V0 = 0xA0;
				memory.WriteU16(c.A0 + 0x24, (ushort)c.V0);
				c.V0 = 0x8;
				memory.WriteU16(c.A0 + 0x54, (ushort)c.V0);
				c.V0 = 0x1;
				memory.WriteU16(c.A0 + 0x56, (ushort)c.V0);
				c.V0 = 0x8161;
				memory.WriteU16(c.A0 + 0x16, (ushort)c.V0);
				c.RA = 0x801B5314;
				SoTN_no2.GetAngleBetweenEntitiesShifted_no2(c, m);
				// The angle is sign-extended from 16 bits and replaces A0, and 0x28 is passed in
				// A1.
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.A1 = 0x28;
				c.RA = 0x801B5324;
				SoTN_no2.SetEntityVelocityFromAngle_no2(c, m);
			}
			else
			{
				c.RA = 0x801B5334;
				SoTN_no2.MoveEntity_no2(c, m);
				c.A0 = 0x80180000;
				c.A0 = unchecked(c.A0 + 0xD38);
				c.A1 = c.S0;
				c.RA = 0x801B5344;
				// A0 is the address 0x80180D38 and A1 the entity.
				Dispatcher.Call(c, m, 0x801BBC5C);
				if (c.V0 == 0) {
					c.A0 = c.S0;
					c.RA = 0x801B5354;
					SoTN_no2.DestroyEntity_no2(c, m);
				}
			}
			c.RA = memory.ReadU32(c.SP + 0x14);
			c.S0 = memory.ReadU32(c.SP + 0x10);
			c.SP = c.SP + 0x18;
		}

		/// <summary>
		/// Step 0 sets initial debris velocities from the param bits at +0x30 plus random spread.
		/// Step 1 applies motion and gravity, bounces on collision flags, and destroys the entity
		/// once a bounce leaves the vertical speed small.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySpikesParts_no2(CpuContext c, IMemory m) {
			PSMemory memory = (PSMemory)m;
			c.SP -= 0x40;
			memory.WriteU32(c.SP + 0x38, c.S0);
			c.S0 = c.A0;
			memory.WriteU32(c.SP + 0x3C, c.RA);
			c.V1 = memory.ReadU16(c.S0 + 0x2C);
			if (c.V1 == 0) {
				c.V0 = 0x1;
			}
			else
			{
				c.V0 = 0x1;
				if (c.V1 != c.V0) {
					goto L_801B595C;
				}
				goto L_801B58F4;
			}
			c.A0 = 0x80180000;
			c.A0 = unchecked(c.A0 + 0x8A4);
			c.RA = 0x801B53A8;
			SoTN_no2.InitializeEntity_no2(c, m);
			// Sets bit 4 in the byte at +0x19 and the top two bits of the word at +0x34. It also
			// clears the words at +0x8 and +0xC and the halfwords at +0x1E and +0x80.
			c.V1 = memory.ReadU8(c.S0 + 0x19);
			c.V0 = 0xA0;
			memory.WriteU16(c.S0 + 0x24, (ushort)c.V0);
			c.V0 = memory.ReadU32(c.S0 + 0x34);
			c.A0 = memory.ReadU8(c.S0 + 0x30);
			memory.WriteU32(c.S0 + 0x8, 0x0);
			memory.WriteU32(c.S0 + 0xC, 0x0);
			memory.WriteU16(c.S0 + 0x1E, (ushort)0x0);
			memory.WriteU16(c.S0 + 0x80, (ushort)0x0);
			c.V1 = c.V1 | 0x4;
			memory.WriteU8(c.S0 + 0x19, (byte)c.V1);
			c.V1 = 0xC0000000;
			c.V0 = c.V0 | c.V1;
			memory.WriteU32(c.S0 + 0x34, c.V0);
			// Bit 0 sets +0x8 to 0x8000, adds 0x10 to +0x1E and 8 to +0x80. If bit 1 is also set,
			// the next block overwrites +0x8 with -0x8000 and cancels those two additions.
			c.V0 = c.A0 & 1;
			if (c.V0 == 0) {
				c.V0 = 0x8000;
			}
			else
			{
				c.V0 = 0x8000;
				memory.WriteU32(c.S0 + 0x8, c.V0);
				c.V0 = memory.ReadU16(c.S0 + 0x1E);
				c.V1 = memory.ReadU16(c.S0 + 0x80);
				c.V0 = unchecked(c.V0 + 0x10);
				c.V1 = unchecked(c.V1 + 0x8);
				memory.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
			}
			c.V0 = c.A0 & 2;
			if (c.V0 == 0) {
				c.V0 = 0xFFFF8000;
			}
			else
			{
				c.V0 = unchecked(0xFFFF8000);
				memory.WriteU32(c.S0 + 0x8, c.V0);
				c.V0 = memory.ReadU16(c.S0 + 0x1E);
				c.V1 = memory.ReadU16(c.S0 + 0x80);
				c.V0 = unchecked(c.V0 - 0x10);
				c.V1 = unchecked(c.V1 - 0x8);
				memory.WriteU16(c.S0 + 0x1E, (ushort)c.V0);
				memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
			}
			// Adds 0xC000 to the word at +0xC before the random adjustments.
			c.V0 = memory.ReadU32(c.S0 + 0xC);
			c.V1 = 0xC000;
			c.V0 = unchecked(c.V0 + c.V1);
			memory.WriteU32(c.S0 + 0xC, c.V0);
			c.RA = 0x801B5444;
			// Each call's result is masked to 0..3 and mapped to -0x3000, -0x1000, 0x1000 or
			// 0x3000. For example, bit 0 set and a result of 2 gives +0x8 = 0x8000 - 0x3000 +
			// 0x4000 = 0x9000.
			Dispatcher.Call(c, m, 0x801B8714);
			c.V0 = c.V0 & 3;
			c.V1 = memory.ReadU32(c.S0 + 0x8);
			c.V0 = c.V0 << 13;
			c.V1 = unchecked(c.V1 - 0x3000);
			c.V1 = c.V1 + c.V0;
			memory.WriteU32(c.S0 + 0x8, c.V1);
			c.RA = 0x801B5460;
			Dispatcher.Call(c, m, 0x801B8714);
			c.V0 = c.V0 & 3;
			c.V1 = memory.ReadU32(c.S0 + 0xC);
			c.V0 = c.V0 << 13;
			c.V1 = unchecked(c.V1 - 0x3000);
			c.V1 = c.V1 + c.V0;
			memory.WriteU32(c.S0 + 0xC, c.V1);
			c.RA = 0x801B547C;
			// Same pattern on +0x80 with a step of 0x10, giving -0x18, -8, 8 or 0x18.
			Dispatcher.Call(c, m, 0x801B8714);
			c.V0 = c.V0 & 3;
			c.V1 = memory.ReadU16(c.S0 + 0x80);
			c.V0 = c.V0 << 4;
			c.V1 = unchecked(c.V1 - 0x18);
			c.V1 = c.V1 + c.V0;
			memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
			goto L_801B595C;
			L_801B58F4:
			c.RA = 0x801B54A0;
			SoTN_no2.MoveEntity_no2(c, m);
			// Adds 0x2800 to +0xC each frame and adds the halfword at +0x80 to the one at +0x1E.
			c.A2 = c.SP + 0x10;
			c.A0 = (uint)((int)(short)memory.ReadU16(c.S0 + 0x2));
			c.V0 = memory.ReadU32(c.S0 + 0xC);
			c.V1 = memory.ReadU16(c.S0 + 0x1E);
			c.A1 = memory.ReadU16(c.S0 + 0x80);
			c.V0 = unchecked(c.V0 + 0x2800);
			c.V1 = c.V1 + c.A1;
			memory.WriteU32(c.S0 + 0xC, c.V0);
			memory.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
			// Calls the pointer at 0x8003C7BC with the sign-extended halfwords at +0x2 and +0x6,
			// an output buffer at SP+0x10 and A3 = 0. The flag word it leaves there is read next.
			c.V0 = 0x80040000;
			c.V0 = memory.ReadU32(c.V0 - 0x3844);
			c.A1 = (uint)(short)memory.ReadU16(c.S0 + 0x6);
			c.A3 = 0;
			c.RA = 0x801B54D8;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = memory.ReadU32(c.SP + 0x10);
			if (c.V0 == 0) {
				c.V0 = c.V0 & 1;
			}
			else
			{
				// Bit 0 negates +0xC and halves it rounding toward zero, since the sign bit is
				// added before the arithmetic shift (-0x5001 becomes 0x2800). It also multiplies
				// the signed +0x80 by 4.
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.V0 = memory.ReadU32(c.S0 + 0xC);
					c.V0 = unchecked(0u - c.V0);
					c.V1 = c.V0 >> 31;
					c.V0 = c.V0 + c.V1;
					c.V1 = (uint)(short)memory.ReadU16(c.S0 + 0x80);
					c.V0 = (uint)((int)c.V0 >> 1);
					memory.WriteU32(c.S0 + 0xC, c.V0);
					c.V1 = c.V1 << 2;
					memory.WriteU16(c.S0 + 0x80, (ushort)c.V1);
				}
				// Bit 1 negates the word at +0x8.
				c.V0 = memory.ReadU32(c.SP + 0x10);
				c.V0 = c.V0 & 2;
				if (c.V0 != 0) {
					c.V0 = memory.ReadU32(c.S0 + 0x8);
					c.V0 = unchecked(0u - c.V0);
					memory.WriteU32(c.S0 + 0x8, c.V0);
				}
				// Only after a nonzero flag word, an absolute +0xC below 0x3000 destroys the
				// entity. For example, 0x5000 halved to -0x2800 qualifies.
				c.V0 = memory.ReadU32(c.S0 + 0xC);
				if ((int)c.V0 < 0) {
					c.V0 = unchecked(0u - c.V0);
				}
				c.V0 = ((int)c.V0 < 0x3000) ? 1u : 0u;
				if (c.V0 != 0) {
					c.A0 = c.S0;
					c.RA = 0x801B5564;
					SoTN_no2.DestroyEntity_no2(c, m);
				}
			}
			// Steps other than 0 and 1 reach here without changes.
			L_801B595C:
			c.RA = memory.ReadU32(c.SP + 0x3C);
			c.S0 = memory.ReadU32(c.SP + 0x38);
			c.SP = c.SP + 0x40;
		}
		
	}
}
