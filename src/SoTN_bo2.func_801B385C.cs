/*
 * Runs one update of a state machine for the record passed in A0 and held in S1. It prints two
 * debug values, then picks a handler from the 16-bit step at 0x2C and, inside most handlers, from
 * the 16-bit sub-step at 0x2E. Handlers change the velocity words 0x08 and 0x0C, the angle
 * halfword 0x1E and the countdown 0x80, call BO2_ helpers and Dispatcher.Call, spawn child
 * records, and pass a state number in A0 to func_801AB6C8 or func_801AB6E8. A partner record 564
 * bytes past S1 is read and written. Nearly every path ends at L68, which refreshes four bytes
 * from two tables indexed through 0x56 and then calls func_801B37D0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_bo2
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801B385C(CpuContext c, IMemory m)
		{
			// The PSMemory cast provides the typed 8-, 16- and 32-bit reads and writes used below;
			// m itself is still passed to every callee.
			PSMemory a = (PSMemory)(m);

			// Opens a 48-byte frame. S0 goes to +32, S1 to +36, S2 to +40 and RA to +44, and L69
			// restores all four from these slots before releasing the frame.
			c.SP = c.SP - 48u;
			a.WriteU32(c.SP + 36u, c.S1);
			// From here on S1 holds the record pointer passed in A0, and every field offset below
			// is relative to it.
			c.S1 = c.A0;
			a.WriteU32(c.SP + 44u, c.RA);
			a.WriteU32(c.SP + 40u, c.S2);
			a.WriteU32(c.SP + 32u, c.S0);
			// First debug print: A0 is built from a high half plus 8604, and A1 carries the
			// unsigned step at 0x2C.
			c.A1 = a.ReadU16(c.S1 + 0x2C);  // Offset 0x2C
			c.A0 = 2149187584u;  // Lui
			c.A0 = c.A0 + 8604u;
			c.RA = 2149267592u;
			SoTN_main.FntPrint(c, m);
			// The second print passes 0x88 sign-extended from 16 bits, so a stored 0xFFFF shows as
			// -1.
			c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x88);  // Offset 0x88
			c.A0 = 2149187584u;  // Lui
			c.A0 = c.A0 + 8620u;
			c.RA = 2149267612u;
			SoTN_main.FntPrint(c, m);
			// When bit 0x100 of the flags word at 0x34 is set and the step is below 32, 32 is
			// passed to func_801AB6C8. The step is then read again for dispatch, so dispatch uses
			// whatever value 0x2C holds after that call.
			c.V0 = a.ReadU32(c.S1 + 0x34);  // Offset 0x34
			c.V0 = c.V0 & 256u;
			if (c.V0 != 0)
			{
				c.V0 = a.ReadU16(c.S1 + 0x2C);  // Offset 0x2C
				c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
				if (c.V0 != 0)
				{
					c.A0 = 32u;
					c.RA = 2149267660u;
					func_801AB6C8(c, m);
				}
			}
			// The step selects a handler through a tree of equality and signed less-than tests. 0
			// runs L0 and then falls into L1. The other mappings are: 1 to L1, 2 to L5, 4 to L7, 6
			// to L11, 8 to L12, 10 to L17, 12 to the block after the tree, 14 to L18, 18 to L24,
			// 20 to L44, 22 to L26, 24 to L38, 32 to L59 and 255 to L67. Any other value, such as
			// 3 or 16, goes straight to L68. S0 keeps the step value for later comparisons.
			c.S0 = a.ReadU16(c.S1 + 0x2C);  // Offset 0x2C
			c.V0 = 12u;
			if(c.S0 == c.V0)
			{	c.V0 = (uint)((int)c.S0 < 13 ? 1 : 0);  // Slti
			}
			else
			{	c.V0 = (uint)((int)c.S0 < 13 ? 1 : 0);  // Slti
				if (c.V0 == 0)
				{
					c.V1 = 4u;
				}
				else
				{
					// V1 = 4 is set on every path through this branch, including the path to L12,
					// where V1 is later compared with the sub-step.
					c.V1 = 4u;
					if(c.S0 == c.V1)
					{	c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);  // Slti
						goto L7;
					}
					c.V0 = (uint)((int)c.S0 < 5 ? 1 : 0);  // Slti
					if (c.V0 == 0)
					{
						c.V0 = 1u;
					}
					else
					{
						c.V0 = 1u;
						if(c.S0 == c.V0)
						{	c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);  // Slti
							goto L1;
						}
						c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);  // Slti
						if (c.V0 != 0)
						{
							if (c.S0 != 0)
							{
								goto L68;
							}
							goto L0;
						}
						c.V0 = 2u;
						if (c.S0 != c.V0)
						{
							goto L68;
						}
						goto L5;
					}
					c.V0 = 8u;
					if(c.S0 == c.V0)
					{	c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);  // Slti
						goto L12;
					}
					c.V0 = (uint)((int)c.S0 < 9 ? 1 : 0);  // Slti
					if (c.V0 == 0)
					{
						c.V0 = 6u;
					}
					else
					{
						c.V0 = 6u;
						if (c.S0 != c.V0)
						{
							goto L68;
						}
						goto L11;
					}
					c.V0 = 10u;
					if (c.S0 != c.V0)
					{
						goto L68;
					}
					goto L17;
				}
				c.V0 = 22u;
				if(c.S0 == c.V0)
				{	c.V0 = (uint)((int)c.S0 < 23 ? 1 : 0);  // Slti
					goto L26;
				}
				c.V0 = (uint)((int)c.S0 < 23 ? 1 : 0);  // Slti
				if (c.V0 == 0)
				{
					c.V0 = 18u;
				}
				else
				{
					c.V0 = 18u;
					if(c.S0 == c.V0)
					{	c.V0 = (uint)((int)c.S0 < 19 ? 1 : 0);  // Slti
						goto L24;
					}
					c.V0 = (uint)((int)c.S0 < 19 ? 1 : 0);  // Slti
					if (c.V0 == 0)
					{
						c.V0 = 14u;
					}
					else
					{
						c.V0 = 14u;
						if (c.S0 != c.V0)
						{
							goto L68;
						}
						goto L18;
					}
					c.V0 = 20u;
					if (c.S0 != c.V0)
					{
						goto L68;
					}
					goto L44;
				}
				c.V0 = 32u;
				if(c.S0 == c.V0)
				{	c.V0 = (uint)((int)c.S0 < 33 ? 1 : 0);  // Slti
					goto L59;
				}
				c.V0 = (uint)((int)c.S0 < 33 ? 1 : 0);  // Slti
				if (c.V0 == 0)
				{
					c.V0 = 24u;
				}
				else
				{
					c.V0 = 24u;
					if (c.S0 != c.V0)
					{
						goto L68;
					}
					goto L38;
				}
				c.V0 = 255u;
				if (c.S0 != c.V0)
				{
					goto L68;
				}
				goto L67;
				// Step 0 initializes the record from the data block at A0, clears 0x3C, raises
				// 0x24 by 8, and creates a record with A0 = 28 and A1 pointing 188 bytes past S1.
				// It then falls into the step 1 code in the same call.
				L0:
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 1376u;
				c.RA = 2149267952u;
				BO2_InitializeEntity(c, m);
				c.A0 = 28u;
				c.V0 = a.ReadU16(c.S1 + 0x24);  // Offset 0x24
				c.A1 = c.S1 + 188u;
				a.WriteU16(c.S1 + 0x3C, 0);  // Offset 0x3C
				c.V0 = c.V0 + 8u;
				a.WriteU16(c.S1 + 0x24, (ushort)c.V0);  // Offset 0x24
				c.RA = 2149267980u;
				BO2_CreateEntityFromCurrentEntity(c, m);
				// Step 1, and step 0 after its setup: each call runs Dispatcher.Call on a data
				// block with the record, refreshes facing and calls BO2_UnkCollisionFunc3. It then
				// branches on the sub-step: 0 and 1 count 0x6C, 2 goes to L3, 3 goes to L4, and
				// any other value goes to L68.
				L1:
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6248u;
				c.A1 = c.S1;
				c.RA = 2149267996u;
				Dispatcher.Call(c, m, 2149231544u);
				c.RA = 2149268004u;
				BO2_GetSideToPlayer(c, m);
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6232u;
				// This is the facing rule used throughout: 0x14 = (result & 1) ^ 1, so a returned
				// low bit of 0 stores 1 and a low bit of 1 stores 0.
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
				c.RA = 2149268028u;
				BO2_UnkCollisionFunc3(c, m);
				c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				c.A0 = 1u;
				if(c.V1 == c.A0)
				{	c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // Slti
				}
				else
				{	c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // Slti
					if (c.V0 != 0)
					{
						if (c.V1 == 0)
						{
							c.V0 = 33119u;
							goto L2;
						}
						c.V0 = 33119u;
						goto L68;
					}
					c.V0 = 2u;
					if (c.V1 == c.V0)
					{
						c.V0 = 3u;
						goto L3;
					}
					c.V0 = 3u;
					if (c.V1 != c.V0)
					{
						goto L68;
					}
					goto L4;
					// Sub-step 0 setup stores 33119 in 0x16 and 80 in byte 0x18, clears the
					// counter byte 0x6C, sets bit 8 in byte 0x19 and advances to sub-step 1. It
					// then shares the counting code below.
					L2:
					c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
					a.WriteU16(c.S1 + 0x16, (ushort)c.V0);  // Offset 0x16
					c.V0 = 80u;
					a.WriteU8(c.S1 + 0x18, (byte)c.V0);  // Offset 0x18
					c.V0 = a.ReadU8(c.S1 + 0x19);  // Offset 0x19
					a.WriteU8(c.S1 + 0x6C, 0);  // Offset 0x6C
					c.V1 = c.V1 + 1u;
					c.V0 = c.V0 | 8u;
					a.WriteU8(c.S1 + 0x19, (byte)c.V0);  // Offset 0x19
					a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
				}
				// Sub-steps 0 and 1 raise byte 0x6C by 4 per call, reaching 128 after 32 calls
				// from 0. Only then is 0x16 reloaded from the global halfword, 0x18 and 0x6C
				// cleared, and the sub-step advanced to 2.
				c.V0 = a.ReadU8(c.S1 + 0x6C);  // Offset 0x6C
				c.V0 = c.V0 + 4u;
				a.WriteU8(c.S1 + 0x6C, (byte)c.V0);  // Offset 0x6C
				c.V1 = a.ReadU8(c.S1 + 0x6C);  // Offset 0x6C
				c.V0 = 128u;
				if (c.V1 != c.V0)
				{
					goto L68;
				}
				c.V1 = 2149056512u;  // Lui
				c.V1 = a.ReadU16(c.V1 + 1382);
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				a.WriteU8(c.S1 + 0x18, (byte)0);  // Offset 0x18
				a.WriteU8(c.S1 + 0x6C, 0);  // Offset 0x6C
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.S1 + 0x16, (ushort)c.V1);  // Offset 0x16
				a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
				goto L68;
				// Sub-step 2 counts 0x6C up by 4 to 128 again. It then clears byte 0x19, writes A0
				// (still 1 from the sub-step test above) to the global word at offset 2736, and
				// sets the sub-step to 3 through L55.
				L3:
				c.V0 = a.ReadU8(c.S1 + 0x6C);  // Offset 0x6C
				c.V0 = c.V0 + 4u;
				a.WriteU8(c.S1 + 0x6C, (byte)c.V0);  // Offset 0x6C
				c.V1 = a.ReadU8(c.S1 + 0x6C);  // Offset 0x6C
				c.V0 = 128u;
				if (c.V1 != c.V0)
				{
					goto L68;
				}
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				a.WriteU8(c.S1 + 0x19, (byte)0);  // Offset 0x19
				c.At = 2149056512u;
				a.WriteU32(c.At + 2736, c.A0);
				c.V0 = c.V0 + 1u;
				goto L55;
				// Sub-step 3 waits for the global word at offset 2732 to become nonzero. It then
				// sets 0x3C to 3, and L10 passes 2 to func_801AB6C8.
				L4:
				c.V0 = 2149056512u;  // Lui
				c.V0 = a.ReadU32(c.V0 + 2732u);
				if (c.V0 == 0)
				{
					c.V0 = 3u;
					goto L68;
				}
				c.V0 = 3u;
				a.WriteU16(c.S1 + 0x3C, (ushort)c.V0);  // Offset 0x3C
				goto L10;
				// Step 2, sub-step 0: 0x82 is set to 32 only when it is zero, so a countdown left
				// from an earlier visit is kept. 0x8D is cleared and the sub-step becomes 1.
				L5:
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				if (c.V0 == 0)
				{
					c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x82);  // Offset 0x82
					if (c.V0 == 0)
					{
						c.V0 = 32u;
						a.WriteU16(c.S1 + 0x82, (ushort)c.V0);  // Offset 0x82
					}
					c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
					a.WriteU8(c.S1 + 0x8D, (byte)0);  // Offset 0x8D
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
				}
				// Every call runs Dispatcher.Call on a data block and refreshes facing. Then 0x82
				// counts down by one per call, and once it is zero, byte 0x8D is set to 1.
				// Example: from a fresh 32, the flag is set on the 33rd call, counting the setup
				// call.
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6248u;
				c.A1 = c.S1;
				c.RA = 2149268360u;
				Dispatcher.Call(c, m, 2149231544u);
				c.RA = 2149268368u;
				BO2_GetSideToPlayer(c, m);
				c.V0 = c.V0 & 1u;
				c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x82);  // Offset 0x82
				c.V0 = c.V0 ^ 1u;
				a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
				if (c.V1 == 0)
				{
					c.V0 = c.V1;
				}
				else
				{
					c.V0 = c.V1;
					c.V0 = c.V0 - 1u;
					a.WriteU16(c.S1 + 0x82, (ushort)c.V0);  // Offset 0x82
					goto L6;
				}
				c.V0 = 1u;
				a.WriteU8(c.S1 + 0x8D, (byte)c.V0);  // Offset 0x8D
				L6:
				c.V0 = a.ReadU32(c.S1 + 0x84);  // Offset 0x84
				if (c.V0 != 0)
				{
					a.WriteU8(c.S1 + 0x8D, (byte)0);  // Offset 0x8D
					goto L58;
				}
				c.V0 = a.ReadU8(c.S1 + 0x8E);  // Offset 0x8E
				if (c.V0 != 0)
				{
					c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x88);  // Offset 0x88
					a.WriteU8(c.S1 + 0x8D, (byte)0);  // Offset 0x8D
					a.WriteU8(c.S1 + 0x8E, (byte)0);  // Offset 0x8E
					c.RA = 2149268468u;
					func_801AB6C8(c, m);
					goto L68;
				}
				// S0 takes the global word at 13280, negated when 0x14 is nonzero, so its sign is
				// read relative to facing. The test also requires 0x14 to equal the global
				// halfword at 13292.
				c.V1 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
				c.S0 = 2147942400u;  // Lui
				c.S0 = a.ReadU32(c.S0 + 13280);
				if (c.V1 != 0)
				{
					c.S0 = 0u - c.S0;
				}
				c.V0 = 2147942400u;  // Lui
				c.V0 = a.ReadU16(c.V0 + 13292);
				if (c.V1 != c.V0)
				{
					goto L68;
				}
				// 6 is passed only when the value returned by BO2_GetDistanceToPlayerX is below 56
				// as a signed int and S0 is positive; otherwise this call changes nothing more.
				c.RA = 2149268528u;
				BO2_GetDistanceToPlayerX(c, m);
				c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
				if (c.V0 == 0 || (int)c.S0 <= 0)
				{
					goto L68;
				}
				a.WriteU8(c.S1 + 0x8D, (byte)0);  // Offset 0x8D
				c.A0 = 6u;
				c.RA = 2149268560u;
				func_801AB6C8(c, m);
				goto L68;
				// Step 4, sub-step 0, computes a target in 0x84 from the signed halfword 0x02, the
				// signed global halfword at 13274 (V1) and the signed global at 12430. If V1 is
				// below 0x02, target = 0x84 + V1 + global, capped at 400. Otherwise target = V1 -
				// 0x84 + global, raised to at least 112. Example: 0x02 = 200, V1 = 100, 0x84 = 40
				// and global = 16 give 156.
				L7:
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				if (c.V0 == 0)
				{
					c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x02);  // Offset 0x02
					c.V1 = 2147942400u;  // Lui
					c.V1 = (uint)(short)a.ReadU16(c.V1 + 13274);
					c.S0 = a.ReadU32(c.S1 + 0x84);  // Offset 0x84
					c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
					if (c.V0 != 0)
					{
						c.V0 = 2147942400u;  // Lui
						c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430);
						c.S0 = c.S0 + c.V1;
						c.S0 = c.S0 + c.V0;
						c.V0 = (uint)((int)c.S0 < 401 ? 1 : 0);
						if (c.V0 == 0)
						{
							c.S0 = 400u;
						}
					}
					else
					{
						c.V0 = 2147942400u;  // Lui
						c.V0 = (uint)(short)a.ReadU16(c.V0 + 12430);
						c.S0 = c.V1 - c.S0;
						c.S0 = c.S0 + c.V0;
						c.V0 = (uint)((int)c.S0 < 112 ? 1 : 0);
						if (c.V0 != 0)
						{
							c.S0 = 112u;
						}
					}
					// Direction comes from target - (0x02 + global). A positive difference stores
					// 65536 | 8192 = 73728 in 0x08; zero or negative stores 0xFFFE0000 | 0xE000,
					// which is -73728 as a signed int. In the example, 156 - 216 = -60, so -73728
					// is stored.
					c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x02);  // Offset 0x02
					a.WriteU32(c.S1 + 0x84, c.S0);  // Offset 0x84
					c.V1 = 2147942400u;  // Lui
					c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430);
					c.A0 = a.ReadU32(c.S1 + 0x84);  // Offset 0x84
					c.S0 = c.V0 + c.V1;
					c.S0 = c.A0 - c.S0;
					if((int)c.S0 <= 0)
					{	c.V0 = 65536u;
					}
					else
					{	c.V0 = 65536u;
						c.V0 = c.V0 | 8192u;
						goto L8;
					}
					c.V0 = 4294836224u;
					c.V0 = c.V0 | 57344u;
					L8:
					a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
					c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
				}
				// Every call in step 4 refreshes facing, runs Dispatcher.Call on a data block and
				// BO2_UnkCollisionFunc2, then tests whether 0x02 + global has passed the target.
				c.RA = 2149268760u;
				BO2_GetSideToPlayer(c, m);
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6260u;
				c.A1 = c.S1;
				c.V0 = c.V0 & 1u;
				c.V0 = c.V0 ^ 1u;
				a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
				c.RA = 2149268788u;
				Dispatcher.Call(c, m, 2149231544u);
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6224u;
				c.RA = 2149268804u;
				BO2_UnkCollisionFunc2(c, m);
				c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x02);  // Offset 0x02
				c.V1 = 2147942400u;  // Lui
				c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430);
				c.A1 = 0u;
				c.V0 = c.V0 + c.V1;
				c.V1 = a.ReadU32(c.S1 + 0x84);  // Offset 0x84
				c.A0 = a.ReadU32(c.S1 + 0x08);  // Offset 0x08
				// With positive 0x08 the step ends when 0x02 + global exceeds 0x84; with zero or
				// negative 0x08 it ends when the sum falls below 0x84. In the example with -73728,
				// it ends once 0x02 + 16 drops below 156. Ending clears 0x84 and passes 2 to
				// func_801AB6C8.
				if ((int)c.A0 <= 0)
				{
					c.S0 = c.V0 - c.V1;
				}
				else
				{
					c.S0 = c.V0 - c.V1;
					c.A1 = (uint)(0 < (int)c.S0 ? 1 : 0);
					goto L9;
				}
				if ((int)c.S0 < 0)
				{
					c.A1 = 1u;
				}
				L9:
				if (c.A1 == 0)
				{
					goto L68;
				}
				a.WriteU32(c.S1 + 0x84, 0u);  // Offset 0x84
				L10:
				c.A0 = 2u;
				c.RA = 2149268884u;
				func_801AB6C8(c, m);
				goto L68;
				// Step 6: when Dispatcher.Call on its data block returns zero, 2 is passed to
				// func_801AB6C8. Sound 1735 plays when word 0x50 equals S0, which dispatch loaded
				// with the step value 6.
				L11:
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6276u;
				c.A1 = c.S1;
				c.RA = 2149268908u;
				Dispatcher.Call(c, m, 2149231544u);
				if (c.V0 == 0)
				{
					c.A0 = 2u;
					c.RA = 2149268924u;
					func_801AB6C8(c, m);
				}
				c.V0 = a.ReadU32(c.S1 + 0x50);  // Offset 0x50
				if (c.V0 != c.S0)
				{
					goto L68;
				}
				c.A0 = 1735u;
				c.RA = 2149268948u;
				BO2_PlaySfxPositional(c, m);
				goto L68;
				// Step 8 branches on the sub-step kept in S0. 0 runs L13 and then the common tail,
				// 1 runs the common tail, 3 goes to L15 and 4 goes to L16. Any other value,
				// including 2, does nothing this call.
				L12:
				c.S0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				c.V0 = 1u;
				if(c.S0 == c.V0)
				{	c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);  // Slti
				}
				else
				{	c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);  // Slti
					if (c.V0 != 0)
					{
						if(c.S0 == 0)
						{	c.S2 = c.S1 + 564;
							goto L13;
						}
						c.S2 = c.S1 + 564;
						goto L68;
					}
					c.V0 = 3u;
					if(c.S0 == c.V0)
					{	goto L15;
					}
					// V1 still holds 4 from the dispatch tree, so this test sends sub-step 4 to
					// L16.
					if (c.S0 != c.V1)
					{
						goto L68;
					}
					goto L16;
					// Sub-step 0 sets byte 0x8F to 1 only when the partner's 0x14 equals this one
					// and their 0x02 values differ by less than 32 in either direction; otherwise
					// it stores 0. The partner's 0x8F gets the opposite value. Example: 0x02 of
					// 100 here and 120 on the partner with equal facing gives 1 here and 0 on the
					// partner.
					L13:
					c.A1 = (uint)(short)a.ReadU16(c.S2 + 2);
					c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x02);  // Offset 0x02
					c.A0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
					c.V0 = a.ReadU16(c.S1 + 0x248);  // Offset 0x248
					if (c.A0 != c.V0)
					{
						c.S0 = c.A1 - c.V1;
					}
					else
					{
						c.S0 = c.A1 - c.V1;
						if ((int)c.S0 >= 0)
						{
							c.V0 = c.S0;
						}
						else
						{
							c.V0 = c.S0;
							c.V0 = 0u - c.V0;
						}
						c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
						if (c.V0 == 0)
						{
							c.V0 = 1u;
						}
						else
						{
							c.V0 = 1u;
							a.WriteU8(c.S1 + 0x8F, (byte)c.V0);  // Offset 0x8F
							goto L14;
						}
					}
					a.WriteU8(c.S1 + 0x8F, 0);  // Offset 0x8F
					L14:
					c.V0 = a.ReadU8(c.S1 + 0x8F);  // Offset 0x8F
					c.V0 = c.V0 ^ 1u;
					a.WriteU8(c.S2 + 0x8F, (byte)c.V0);  // Offset 0x8F
					c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
				}
				// Common tail of step 8: once Dispatcher.Call on its data block returns zero, 0x56
				// becomes 47. 0x08 becomes 131072 when 0x14 is nonzero or -131072 when it is zero,
				// and 0x0C becomes -131072. L63 then passes 3 to func_801AB6E8.
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6308u;
				c.A1 = c.S1;
				c.RA = 2149269136u;
				Dispatcher.Call(c, m, 2149231544u);
				if (c.V0 != 0)
				{
					c.V0 = 47u;
					goto L68;
				}
				c.V0 = 47u;
				a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
				c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
				c.V1 = 4294836224u;
				if (c.V0 == 0)
				{
					a.WriteU32(c.S1 + 0x08, c.V1);  // Offset 0x08
				}
				else
				{
					a.WriteU32(c.S1 + 0x08, c.V1);  // Offset 0x08
					c.V0 = 131072u;
					a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
				}
				a.WriteU32(c.S1 + 0x0C, c.V1);  // Offset 0x0C
				goto L63;
				// Sub-step 3 advances only when bit 0 of the result from BO2_UnkCollisionFunc3 is
				// set.
				L15:
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6232u;
				c.RA = 2149269196u;
				BO2_UnkCollisionFunc3(c, m);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0)
				{
					goto L68;
				}
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				c.V0 = c.V0 + 1u;
				goto L55;
				// Sub-step 4: a zero result from Dispatcher.Call passes 4 to func_801AB6C8. When
				// word 0x50 equals S0, here the sub-step 4, sound 1625 plays and a record is
				// allocated; if allocation returns zero, nothing else happens.
				L16:
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6316u;
				c.A1 = c.S1;
				c.RA = 2149269236u;
				Dispatcher.Call(c, m, 2149231544u);
				if (c.V0 == 0)
				{
					c.A0 = 4u;
					c.RA = 2149269252u;
					func_801AB6C8(c, m);
				}
				c.V0 = a.ReadU32(c.S1 + 0x50);  // Offset 0x50
				if (c.V0 != c.S0)
				{
					goto L68;
				}
				c.A0 = 1625u;
				c.RA = 2149269276u;
				BO2_PlaySfxPositional(c, m);
				c.A0 = 2148007936u;  // Lui
				c.A0 = c.A0 - 22184u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149269292u;
				BO2_AllocEntity(c, m);
				c.S2 = c.V0;
				if (c.S2 == 0)
				{
					c.A0 = 29u;
					goto L68;
				}
				// The new record is set up from this one with A0 = 29. It then gets a pointer to
				// the partner record in 0x7C, the same facing, 0x06 lowered by 16, and the same
				// byte 0x8F.
				c.A0 = 29u;
				c.A1 = c.S1;
				c.A2 = c.S2;
				c.RA = 2149269316u;
				BO2_CreateEntityFromEntity(c, m);
				c.A0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
				c.V1 = a.ReadU16(c.S2 + 0x06);  // Offset 0x06
				c.V0 = c.S1 + 564u;
				a.WriteU32(c.S2 + 0x7C, c.V0);  // Offset 0x7C
				c.V1 = c.V1 - 16u;
				a.WriteU16(c.S2 + 0x14, (ushort)c.A0);  // Offset 0x14
				a.WriteU16(c.S2 + 0x06, (ushort)c.V1);  // Offset 0x06
				c.V0 = a.ReadU8(c.S1 + 0x8F);  // Offset 0x8F
				a.WriteU8(c.S2 + 0x8F, (byte)c.V0);  // Offset 0x8F
				goto L68;
				// Step 10, sub-step 0: clears both velocity words, refreshes facing and moves to
				// sub-step 1.
				L17:
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				if (c.V0 == 0)
				{
					a.WriteU32(c.S1 + 0x08, 0u);  // Offset 0x08
					a.WriteU32(c.S1 + 0x0C, 0u);  // Offset 0x0C
					c.RA = 2149269384u;
					BO2_GetSideToPlayer(c, m);
					c.V0 = c.V0 & 1u;
					c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
					c.V0 = c.V0 ^ 1u;
					a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
					c.V1 = c.V1 + 1u;
					a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
				}
				// Every call runs BO2_UnkCollisionFunc2 and then Dispatcher.Call; a zero result
				// from the latter passes 2 to func_801AB6C8.
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6224u;
				c.RA = 2149269424u;
				BO2_UnkCollisionFunc2(c, m);
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6332u;
				c.A1 = c.S1;
				c.RA = 2149269440u;
				Dispatcher.Call(c, m, 2149231544u);
				if (c.V0 == 0)
				{
					c.A0 = 2u;
					c.RA = 2149269456u;
					func_801AB6C8(c, m);
				}
				// 0x08 loses a sixteenth of itself per call. Adding 15 before the arithmetic shift
				// for negative values makes the division truncate toward zero. So 262144 becomes
				// 245760, -262144 becomes -245760, and values between -15 and 15 stop changing.
				c.V1 = a.ReadU32(c.S1 + 0x8);  // Offset 0x08
				if((int)c.V1 >= 0)
				{	c.V0 = c.V1;
				}
				else
				{	c.V0 = c.V1;
					c.V0 = c.V1 + 15u;
				}
				c.V0 = (uint)((int)c.V0 >> 4);
				c.V0 = c.V1 - c.V0;
				c.V1 = a.ReadU32(c.S1 + 0x50);  // Offset 0x50
				a.WriteU32(c.S1 + 0x8, c.V0);  // Offset 0x08
				// When word 0x50 equals 3, sound 1558 plays and 0x08 is reset to 262144 for a
				// nonzero 0x14 or -262144 for zero.
				c.V0 = 3u;
				if (c.V1 != c.V0)
				{
					goto L68;
				}
				c.A0 = 1558u;
				c.RA = 2149269512u;
				BO2_PlaySfxPositional(c, m);
				c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
				if (c.V0 == 0)
				{
					c.V0 = 262144u;
				}
				else
				{
					c.V0 = 262144u;
					a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
					goto L68;
				}
				c.V0 = 4294705152u;
				a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
				goto L68;
			}
			// Step 12, sub-step 0, waits for Dispatcher.Call on its data block to return zero. It
			// then loads 128 into 0x80 and advances to sub-step 1 through L54.
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			if (c.V0 == 0)
			{
				c.A0 = 2149056512u;  // Lui
				c.A0 = c.A0 + 6352u;
				c.A1 = c.S1;
				c.RA = 2149269580u;
				Dispatcher.Call(c, m, 2149231544u);
				if (c.V0 != 0)
				{
					c.V1 = 128u;
					goto L68;
				}
				c.V1 = 128u;
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				a.WriteU16(c.S1 + 0x80, (ushort)c.V1);  // Offset 0x80
				goto L54;
			}
			// Later sub-steps run Dispatcher.Call on another block and count 0x80 down, passing 14
			// to func_801AB6C8 at zero. Shifting left by 16 keeps only the stored halfword, so a
			// count of 0x10000 cannot hide a zero. From 128 this takes 128 calls.
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6360u;
			c.A1 = c.S1;
			c.RA = 2149269616u;
			Dispatcher.Call(c, m, 2149231544u);
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				goto L68;
			}
			c.A0 = 14u;
			c.RA = 2149269652u;
			func_801AB6C8(c, m);
			goto L68;
			// Step 14: byte 0x18 is 0 while any of the low four bits of 0x34 is set. Otherwise it
			// alternates between 48 and 112 with bit 0 of the global word at offset -13928.
			L18:
			c.V0 = a.ReadU32(c.S1 + 0x34);  // Offset 0x34
			c.V0 = c.V0 & 15u;
			if (c.V0 != 0)
			{
				a.WriteU8(c.S1 + 0x18, (byte)0);  // Offset 0x18
			}
			else
			{
				c.V0 = 2147745792u;  // Lui
				c.V0 = a.ReadU32(c.V0 - 13928);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0)
				{
					c.V0 = 48u;
				}
				else
				{
					c.V0 = 48u;
					c.V0 = 112u;
				}
				a.WriteU8(c.S1 + 0x18, (byte)c.V0);  // Offset 0x18
			}
			// Sub-steps 0 to 4 pick a handler from a five-word table read at a fixed address plus
			// sub-step * 4, matched against the listed addresses; a sub-step of 5 or more goes to
			// L68. An entry not in the list is passed to Dispatcher.Call, and the method returns
			// at once without the L68 tail.
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L68;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149187584u;  // Lui
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32(c.At + 8652);
			switch(c.V0)
			{
				case 0x801B4104: goto L19;
				case 0x801B411C: goto L20;
				case 0x801B4138: goto L21;
				case 0x801B418C: goto L22;
				case 0x801B41D8: goto L23;
			}
			Dispatcher.Call(c, m, c.V0);
			return;
			// Sub-step 0 stops both velocities, clears 0x8F and falls into sub-step 1 in the same
			// call.
			L19:
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			a.WriteU32(c.S1 + 0x8, 0u);  // Offset 0x08
			a.WriteU32(c.S1 + 0x0C, 0u);  // Offset 0x0C
			a.WriteU8(c.S1 + 0x8F, (byte)0);  // Offset 0x8F
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			// Sub-step 1 waits until byte 0x8F is nonzero, then advances to 2.
			L20:
			c.V0 = a.ReadU8(c.S1 + 0x8F);  // Offset 0x8F
			if (c.V0 == 0)
			{
				goto L68;
			}
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 + 1u;
			goto L55;
			// Sub-step 2: a zero result from Dispatcher.Call passes 3 to func_801AB6E8. When word
			// 0x50 equals 1, 0x08 is set to 393216 for a nonzero 0x14 or -393216 for zero, and
			// 0x80 to 48. The sub-step is not changed here.
			L21:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6368u;
			c.A1 = c.S1;
			c.RA = 2149269832u;
			Dispatcher.Call(c, m, 2149231544u);
			if (c.V0 == 0)
			{
				c.A0 = 3u;
				c.RA = 2149269848u;
				func_801AB6E8(c, m);
			}
			c.V1 = a.ReadU32(c.S1 + 0x50);  // Offset 0x50
			c.V0 = 1u;
			if (c.V1 != c.V0)
			{
				goto L68;
			}
			c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
			if (c.V0 != 0)
			{
				c.V0 = 393216u;
			}
			else
			{
				c.V0 = 393216u;
				c.V0 = 4294574080u;
			}
			a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
			c.V0 = 48u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			goto L68;
			// Sub-step 3: after BO2_UnkCollisionFunc2, 0x08 loses a sixty-fourth per call,
			// truncated toward zero, so 393216 becomes 387072. 0x56 is set to 43 and 0x80 counts
			// down; at zero, L65 passes 4 to func_801AB6E8.
			L22:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6224u;
			c.RA = 2149269916u;
			BO2_UnkCollisionFunc2(c, m);
			c.V1 = a.ReadU32(c.S1 + 0x8);  // Offset 0x08
			if((int)c.V1 >= 0)
			{	c.V0 = c.V1;
			}
			else
			{	c.V0 = c.V1;
				c.V0 = c.V1 + 63u;
			}
			c.V0 = (uint)((int)c.V0 >> 6);
			c.V0 = c.V1 - c.V0;
			a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V1 = 43u;
			a.WriteU16(c.S1 + 0x56, (ushort)c.V1);  // Offset 0x56
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			c.V0 = c.V0 << 16;
			goto L65;
			// Sub-step 4 decays 0x08 by a sixteenth and waits for Dispatcher.Call to return zero.
			// L57 then clears byte 0x18, and L58 passes 4 to func_801AB6C8.
			L23:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6224u;
			c.RA = 2149269992u;
			BO2_UnkCollisionFunc2(c, m);
			c.V1 = a.ReadU32(c.S1 + 0x8);  // Offset 0x08
			if((int)c.V1 >= 0)
			{	c.V0 = c.V1;
			}
			else
			{	c.V0 = c.V1;
				c.V0 = c.V1 + 15u;
			}
			c.V0 = (uint)((int)c.V0 >> 4);
			c.V0 = c.V1 - c.V0;
			a.WriteU32(c.S1 + 0x8, c.V0);  // Offset 0x08
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6380u;
			c.A1 = c.S1;
			c.RA = 2149270040u;
			Dispatcher.Call(c, m, 2149231544u);
			goto L57;
			// Step 18, sub-step 0, sets 0x08 to 196608 | 32768 = 229376 for a nonzero 0x14, or
			// 0xFFFC0000 | 0x8000 = -229376 for zero. It also sets 0x80 to 32, 0x56 to 23 and 0x0C
			// to 0, sets bit 4 of byte 0x19, and moves to sub-step 1 before the shared code below
			// runs.
			L24:
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = 1u;
			if(c.V1 == c.V0)
			{	c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // Slti
			}
			else
			{	c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);  // Slti
				if (c.V0 != 0)
				{
					if (c.V1 != 0)
					{
						goto L68;
					}
				}
				else
				{
					c.V0 = 2u;
					if (c.V1 != c.V0)
					{
						goto L68;
					}
					goto L25;
				}
				c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
				if (c.V0 != 0)
				{
					c.V0 = 196608u;
				}
				else
				{
					c.V0 = 196608u;
					c.V0 = 4294705152u;
				}
				c.V0 = c.V0 | 32768u;
				a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
				c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				c.V0 = 32u;
				a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
				c.V0 = 23u;
				a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
				c.V0 = a.ReadU8(c.S1 + 0x19);  // Offset 0x19
				a.WriteU32(c.S1 + 0x0C, 0u);  // Offset 0x0C
				c.V1 = c.V1 + 1u;
				c.V0 = c.V0 | 4u;
				a.WriteU8(c.S1 + 0x19, (byte)c.V0);  // Offset 0x19
				a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
			}
			// Sub-steps 0 and 1: after BO2_UnkCollisionFunc2, the angle halfword 0x1E drops by 256
			// per call. Sound 1925 plays on calls where bit 3 of the global word at offset -13928
			// is clear.
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6224u;
			c.RA = 2149270196u;
			BO2_UnkCollisionFunc2(c, m);
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			c.V1 = 2147745792u;  // Lui
			c.V1 = a.ReadU32(c.V1 - 13928);
			c.V0 = c.V0 - 256u;
			c.V1 = c.V1 & 8u;
			if (c.V1 != 0)
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			}
			else
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
				c.A0 = 1925u;
				c.RA = 2149270232u;
				BO2_PlaySfxPositional(c, m);
			}
			// A child with A0 = 30 is created when the low two bits of 0x80 are zero and
			// allocation succeeds. It copies facing and 0x1E and takes this record's 0x56 into its
			// 0x30. With 0x80 starting at 32, this happens at 32, 28, ..., 4: eight times.
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 & 3u;
			if (c.V0 == 0)
			{
				c.A0 = 2148007936u;  // Lui
				c.A0 = c.A0 - 10152;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149270268u;
				BO2_AllocEntity(c, m);
				c.S2 = c.V0;
				if (c.S2 == 0)
				{
					c.A0 = 30u;
				}
				else
				{
					c.A0 = 30u;
					c.A1 = c.S1;
					c.A2 = c.S2;
					c.RA = 2149270292u;
					BO2_CreateEntityFromEntity(c, m);
					c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
					a.WriteU16(c.S2 + 0x14, (ushort)c.V0);  // Offset 0x14
					c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
					a.WriteU16(c.S2 + 0x1E, (ushort)c.V0);  // Offset 0x1E
					c.V0 = a.ReadU16(c.S1 + 0x56);  // Offset 0x56
					a.WriteU16(c.S2 + 0x30, (ushort)c.V0);  // Offset 0x30
				}
			}
			// When the countdown reaches zero, the sub-step is set to 2, whose handler L25 clears
			// byte 0x19 and passes 4 to func_801AB6C8. Over the 32 calls, 0x1E falls by 8192.
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				c.V0 = 2u;
				goto L68;
			}
			c.V0 = 2u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			goto L68;
			L25:
			a.WriteU8(c.S1 + 0x19, (byte)0);  // Offset 0x19
			goto L58;
			// Step 22 uses a nine-entry table for sub-steps 0 to 8, read and matched the same way
			// as in step 14; a sub-step of 9 or more does nothing.
			L26:
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L68;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149187584u;  // Lui
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32(c.At + 8676);
			switch(c.V0)
			{
				case 0x801B4390: goto L27;
				case 0x801B440C: goto L29;
				case 0x801B4444: goto L30;
				case 0x801B4538: goto L31;
				case 0x801B4598: goto L33;
				case 0x801B45E4: goto L34;
				case 0x801B4618: goto L35;
				case 0x801B46A8: goto L36;
				case 0x801B4774: goto L37;
			}
			Dispatcher.Call(c, m, c.V0);
			return;
			// Sub-step 0 sets 0x14 to 0 when the partner's 0x02 (at 0x236) is below this record's
			// 0x02, and to 1 otherwise. It then sets 0x08 to plus or minus 229376 by that facing
			// and clears 0x0C.
			L27:
			c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x02);  // Offset 0x02
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x236);  // Offset 0x236
			c.S2 = c.S1 + 564;
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if (c.V0 == 0)
			{
				a.WriteU8(c.S1 + 0x8F, (byte)0);  // Offset 0x8F
			}
			else
			{
				a.WriteU8(c.S1 + 0x8F, (byte)0);  // Offset 0x8F
				a.WriteU16(c.S1 + 0x14, (ushort)0);  // Offset 0x14
				goto L28;
			}
			c.V0 = 1u;
			a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
			L28:
			c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
			if (c.V0 != 0)
			{
				c.V0 = 196608u;
			}
			else
			{
				c.V0 = 196608u;
				c.V0 = 4294705152u;
			}
			c.V0 = c.V0 | 32768u;
			a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
			a.WriteU32(c.S1 + 0x0C, 0u);  // Offset 0x0C
			// If bit 0x100 is set in the partner's flags word, 10 is passed to func_801AB6C8. The
			// jump to L69 then skips the L68 table refresh and the func_801B37D0 call. Otherwise
			// the sub-step advances and L29 runs in the same call.
			c.V0 = a.ReadU32(c.S2 + 0x34);  // Offset 0x34
			c.V0 = c.V0 & 256u;
			if (c.V0 != 0)
			{
				c.A0 = 10u;
				c.RA = 2149270516u;
				func_801AB6C8(c, m);
				goto L69;
			}
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			// Sub-step 1 waits for Dispatcher.Call on its data block to return zero. It then sets
			// 0x56 to 23, sets bit 4 of 0x19 and advances.
			L29:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6448u;
			c.A1 = c.S1;
			c.RA = 2149270556u;
			Dispatcher.Call(c, m, 2149231544u);
			if (c.V0 != 0)
			{
				c.V0 = 23u;
				goto L68;
			}
			c.V0 = 23u;
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.V0 = a.ReadU8(c.S1 + 0x19);  // Offset 0x19
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 | 4u;
			a.WriteU8(c.S1 + 0x19, (byte)c.V0);  // Offset 0x19
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
			goto L68;
			// Sub-step 2 has the same angle drop and child spawn as step 18. Here the sound plays
			// only when the low three bits of the global word are all clear.
			L30:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6224u;
			c.RA = 2149270612u;
			BO2_UnkCollisionFunc2(c, m);
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			c.V1 = 2147745792u;  // Lui
			c.V1 = a.ReadU32(c.V1 - 13928);
			c.V0 = c.V0 - 256u;
			c.V1 = c.V1 & 7u;
			if (c.V1 != 0)
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			}
			else
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
				c.A0 = 1925u;
				c.RA = 2149270648u;
				BO2_PlaySfxPositional(c, m);
			}
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 & 3u;
			if (c.V0 == 0)
			{
				c.A0 = 2148007936u;  // Lui
				c.A0 = c.A0 - 10152;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149270684u;
				BO2_AllocEntity(c, m);
				c.S2 = c.V0;
				if (c.S2 == 0)
				{
					c.A0 = 30u;
				}
				else
				{
					c.A0 = 30u;
					c.A1 = c.S1;
					c.A2 = c.S2;
					c.RA = 2149270708u;
					BO2_CreateEntityFromEntity(c, m);
					c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
					a.WriteU16(c.S2 + 0x14, (ushort)c.V0);  // Offset 0x14
					c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
					a.WriteU16(c.S2 + 0x1E, (ushort)c.V0);  // Offset 0x1E
					c.V0 = a.ReadU16(c.S1 + 0x56);  // Offset 0x56
					a.WriteU16(c.S2 + 0x30, (ushort)c.V0);  // Offset 0x30
				}
			}
			// S0 is this record's 0x02 minus the partner's 0x02, negated when 0x14 is nonzero. A
			// signed value below 32, including any negative value, sets the partner's 0x8F to 1,
			// zeroes 0x1E and advances. Example: 150 and 110 with 0x14 = 0 give 40, so nothing
			// changes.
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x02);  // Offset 0x02
			c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x236);  // Offset 0x236
			c.A0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
			if (c.A0 == 0)
			{
				c.S0 = c.V0 - c.V1;
			}
			else
			{
				c.S0 = c.V0 - c.V1;
				c.S0 = 0u - c.S0;
			}
			c.V0 = (uint)((int)c.S0 < 32 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				a.WriteU8(c.S1 + 0x2C3, (byte)c.V0);  // Offset 0x2C3
				a.WriteU16(c.S1 + 0x1E, (ushort)0);  // Offset 0x1E
				c.V1 = c.V1 + 1u;
				a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
			}
			// Independently of that test, bit 0x100 in the partner's flags passes 7 to
			// func_801AB6E8.
			c.V0 = a.ReadU32(c.S1 + 0x268);  // Offset 0x268
			c.V0 = c.V0 & 256u;
			if (c.V0 == 0)
			{
				goto L68;
			}
			c.A0 = 7u;
			c.RA = 2149270832u;
			func_801AB6E8(c, m);
			goto L68;
			// Sub-step 3 sets 0x0C to 0xFFF90000 | 0x8000 = -425984. 0x08 becomes (global word at
			// 13272 minus word 0x00) / 64, truncated toward zero, so -640 gives -10. 0x56 is set
			// to 8, and 0x14 to 1 when 0x08 is positive or 0 otherwise; then the sub-step
			// advances.
			L31:
			c.V0 = 4294377472u;
			c.V0 = c.V0 | 32768u;
			a.WriteU32(c.S1 + 0x0C, c.V0);  // Offset 0x0C
			c.V1 = 2147942400u;  // Lui
			c.V1 = a.ReadU32(c.V1 + 13272);
			c.V0 = a.ReadU32(c.S1 + 0x00);  // Offset 0x00
			c.S0 = c.V1 - c.V0;
			if((int)c.S0 >= 0)
			{	c.V0 = c.S0;
			}
			else
			{	c.V0 = c.S0;
				c.V0 = c.S0 + 63u;
			}
			c.S0 = (uint)((int)c.V0 >> 6);
			a.WriteU32(c.S1 + 0x08, c.S0);  // Offset 0x08
			c.V1 = a.ReadU32(c.S1 + 0x08);  // Offset 0x08
			c.V0 = 8u;
			if((int)c.V1 <= 0)
			{	a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			}
			else
			{	a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
				c.V0 = 1u;
				a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
				goto L32;
			}
			a.WriteU16(c.S1 + 0x14, (ushort)0);  // Offset 0x14
			L32:
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 + 1u;
			goto L55;
			// Sub-step 4: after func_801AAE3C, 0x0C rises by 16384 per call, reaching 0 from
			// -425984 after 26 calls. When the signed 0x06 plus the signed global at 12434 is
			// below 44, 0x06 is set so the sum is exactly 44, 0x80 gets 8, and the sub-step
			// advances through L53.
			L33:
			c.RA = 2149270944u;
			func_801AAE3C(c, m);
			c.V0 = a.ReadU32(c.S1 + 0x0C);  // Offset 0x0C
			c.V0 = c.V0 + 16384u;
			a.WriteU32(c.S1 + 0x0C, c.V0);  // Offset 0x0C
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x06);  // Offset 0x06
			c.V1 = 2147942400u;  // Lui
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
			c.V0 = c.V0 + c.V1;
			c.V0 = (uint)((int)c.V0 < 44 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = 44u;
				goto L68;
			}
			c.V0 = 44u;
			c.V0 = c.V0 - c.V1;
			a.WriteU16(c.S1 + 0x06, (ushort)c.V0);  // Offset 0x06
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V1 = 8u;
			goto L53;
			// Sub-step 5 holds 0x56 at 23 and lowers 0x1E by 384 per call for the 8 calls of the
			// countdown. At zero, 0x80 gets 12 and the sub-step advances.
			L34:
			c.V0 = 23u;
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			c.V1 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 - 384u;
			c.V1 = c.V1 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V1);  // Offset 0x80
			c.V1 = c.V1 << 16;
			if (c.V1 != 0)
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
				goto L68;
			}
			a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V1 = 12u;
			goto L53;
			// Sub-step 6 holds 0x1E at 0 and 0x56 at 27 for 12 calls. At zero, Dispatcher.Call
			// with A0 = this record and A1 pointing at the global at 13272 returns a value taken
			// as a signed 16-bit angle. 0x08 is set to rcos(angle) * 80 and 0x0C to rsin(angle) *
			// 80, each built as ((x << 2) + x) << 4.
			L35:
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V1 = 27u;
			a.WriteU16(c.S1 + 0x56, (ushort)c.V1);  // Offset 0x56
			a.WriteU16(c.S1 + 0x1E, (ushort)0);  // Offset 0x1E
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				goto L68;
			}
			c.A1 = 2147942400u;  // Lui
			c.A1 = c.A1 + 13272u;
			c.A0 = c.S1;
			c.RA = 2149271116u;
			Dispatcher.Call(c, m, 2149234152u);
			c.S0 = c.V0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			c.A0 = c.S0;
			c.RA = 2149271132u;
			SoTN_main.rcos(c, m);
			c.A0 = c.S0;
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 4;
			a.WriteU32(c.S1 + 0x08, c.V1);  // Offset 0x08
			c.RA = 2149271156u;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			// The signed 0x40 is saved in word 0x9C and 0x40 is doubled; L36 later copies the
			// halfword at 0x9C back into 0x40.
			c.A0 = (uint)(short)a.ReadU16(c.S1 + 0x40);  // Offset 0x40
			c.V1 = c.V1 << 4;
			a.WriteU32(c.S1 + 0x0C, c.V1);  // Offset 0x0C
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x40);  // Offset 0x40
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 << 1;
			a.WriteU32(c.S1 + 0x9C, c.A0);  // Offset 0x9C
			a.WriteU16(c.S1 + 0x40, (ushort)c.V0);  // Offset 0x40
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
			goto L68;
			// Sub-step 7 keeps lowering 0x1E by 384, with the sound when the global's low three
			// bits are clear. Once bit 0 from BO2_UnkCollisionFunc3 is set, sound 1607 plays, 0x80
			// is set to 16, 0x40 is restored and the sub-step advances. A child with A0 = 30 is
			// spawned when 0x80's low two bits are zero; 0x80 is not counted down here.
			L36:
			c.V0 = 23u;
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			c.V1 = 2147745792u;  // Lui
			c.V1 = a.ReadU32(c.V1 - 13928);
			c.V0 = c.V0 - 384u;
			c.V1 = c.V1 & 7u;
			if (c.V1 != 0)
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			}
			else
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
				c.A0 = 1925u;
				c.RA = 2149271252u;
				BO2_PlaySfxPositional(c, m);
			}
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6232u;
			c.RA = 2149271268u;
			BO2_UnkCollisionFunc3(c, m);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0)
			{
				c.A0 = 1607u;
				c.RA = 2149271288u;
				BO2_PlaySfxPositional(c, m);
				c.V0 = 16u;
				a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				c.V1 = a.ReadU16(c.S1 + 0x9C);  // Offset 0x9C
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.S1 + 0x40, (ushort)c.V1);  // Offset 0x40
				a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			}
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 & 3u;
			if (c.V0 != 0)
			{
				goto L68;
			}
			c.A0 = 2148007936u;  // Lui
			c.A0 = c.A0 - 10152;
			c.A1 = c.A0 + 6016u;
			c.RA = 2149271352u;
			BO2_AllocEntity(c, m);
			c.S2 = c.V0;
			if (c.S2 == 0)
			{
				c.A0 = 30u;
				goto L68;
			}
			c.A0 = 30u;
			c.A1 = c.S1;
			c.A2 = c.S2;
			c.RA = 2149271376u;
			BO2_CreateEntityFromEntity(c, m);
			c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
			a.WriteU16(c.S2 + 0x14, (ushort)c.V0);  // Offset 0x14
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			a.WriteU16(c.S2 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			c.V0 = a.ReadU16(c.S1 + 0x56);  // Offset 0x56
			a.WriteU16(c.S2 + 0x30, (ushort)c.V0);  // Offset 0x30
			goto L68;
			// Sub-step 8 clears 0x19 and sets 0x56 to 12. After the 16-call countdown, it passes 4
			// to func_801AB6C8 through L58.
			L37:
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V1 = 12u;
			a.WriteU8(c.S1 + 0x19, (byte)0);  // Offset 0x19
			a.WriteU16(c.S1 + 0x56, (ushort)c.V1);  // Offset 0x56
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				goto L68;
			}
			goto L58;
			// Step 24 uses a five-entry table for sub-steps 0 to 4, read and matched the same way
			// as in step 14.
			L38:
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L68;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149187584u;  // Lui
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32(c.At + 8716);
			switch(c.V0)
			{
				case 0x801B47CC: goto L39;
				case 0x801B47EC: goto L40;
				case 0x801B4808: goto L41;
				case 0x801B484C: goto L42;
				case 0x801B49C8: goto L43;
			}
			Dispatcher.Call(c, m, c.V0);
			return;
			// Sub-step 0 clears 0x8F, refreshes facing and advances. Sub-step 1 then waits for
			// 0x8F to become nonzero.
			L39:
			a.WriteU8(c.S1 + 0x8F, (byte)0);  // Offset 0x8F
			c.RA = 2149271508u;
			BO2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 ^ 1u;
			a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
			c.V1 = c.V1 + 1u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
			L40:
			c.V0 = a.ReadU8(c.S1 + 0x8F);  // Offset 0x8F
			if (c.V0 == 0)
			{
				goto L68;
			}
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 + 1u;
			goto L55;
			// Sub-step 2 waits for Dispatcher.Call to return zero. It then sets 0x56 to 23, sets
			// bit 4 of 0x19, sets 0x08 to plus or minus 229376 by facing, loads 0x80 with 64 and
			// advances through L52.
			L41:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6448u;
			c.A1 = c.S1;
			c.RA = 2149271576u;
			Dispatcher.Call(c, m, 2149231544u);
			if (c.V0 != 0)
			{
				c.V0 = 23u;
				goto L68;
			}
			c.V0 = 23u;
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.V0 = a.ReadU8(c.S1 + 0x19);  // Offset 0x19
			c.V1 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
			c.V0 = c.V0 | 4u;
			a.WriteU8(c.S1 + 0x19, (byte)c.V0);  // Offset 0x19
			if (c.V1 == 0)
			{
				c.V0 = 4294705152u;
			}
			else
			{
				c.V0 = 4294705152u;
				c.V0 = 196608u;
			}
			c.V0 = c.V0 | 32768u;
			a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
			goto L52;
			// Sub-step 3 has the same angle drop, sound and A0 = 30 child as step 22, over the 64
			// calls of the 0x80 countdown.
			L42:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6224u;
			c.RA = 2149271644u;
			BO2_UnkCollisionFunc2(c, m);
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			c.V1 = 2147745792u;  // Lui
			c.V1 = a.ReadU32(c.V1 - 13928);
			c.V0 = c.V0 - 256u;
			c.V1 = c.V1 & 7u;
			if (c.V1 != 0)
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			}
			else
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
				c.A0 = 1925u;
				c.RA = 2149271680u;
				BO2_PlaySfxPositional(c, m);
			}
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 & 3u;
			if (c.V0 == 0)
			{
				c.A0 = 2148007936u;  // Lui
				c.A0 = c.A0 - 10152;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149271716u;
				BO2_AllocEntity(c, m);
				c.S2 = c.V0;
				if (c.S2 == 0)
				{
					c.A0 = 30u;
				}
				else
				{
					c.A0 = 30u;
					c.A1 = c.S1;
					c.A2 = c.S2;
					c.RA = 2149271740u;
					BO2_CreateEntityFromEntity(c, m);
					c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
					a.WriteU16(c.S2 + 0x14, (ushort)c.V0);  // Offset 0x14
					c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
					a.WriteU16(c.S2 + 0x1E, (ushort)c.V0);  // Offset 0x1E
					c.V0 = a.ReadU16(c.S1 + 0x56);  // Offset 0x56
					a.WriteU16(c.S2 + 0x30, (ushort)c.V0);  // Offset 0x30
				}
			}
			// While bit 0x100 of the partner's flags is clear, each call also tries to create a
			// child with A0 = 26. The child copies 0x1E and facing and takes 0x24 plus one.
			c.V0 = a.ReadU32(c.S1 + 0x268);  // Offset 0x268
			c.V0 = c.V0 & 256u;
			if (c.V0 == 0)
			{
				c.A0 = 2148007936u;  // Lui
				c.A0 = c.A0 - 22184;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149271812u;
				BO2_AllocEntity(c, m);
				c.S2 = c.V0;
				if (c.S2 == 0)
				{
					c.A0 = 26u;
				}
				else
				{
					c.A0 = 26u;
					c.A1 = c.S1;
					c.A2 = c.S2;
					c.RA = 2149271836u;
					BO2_CreateEntityFromEntity(c, m);
					c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
					a.WriteU16(c.S2 + 0x1E, (ushort)c.V0);  // Offset 0x1E
					c.V1 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
					// The child's angle is 0x1E, negated when 0x14 is nonzero and sign-extended
					// from 16 bits. Its word 0x00 grows by rsin(angle) * 192 and its word 0x04
					// shrinks by rcos(angle) * 192, each built as ((x << 1) + x) << 6.
					if (c.V1 == 0)
					{
						c.S0 = c.V0 << 16;
					}
					else
					{
						c.S0 = c.V0 << 16;
						c.V0 = 0u - c.V0;
						c.S0 = c.V0 << 16;
					}
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 2149271884u;
					SoTN_main.rsin(c, m);
					c.A0 = c.S0;
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V0 = a.ReadU32(c.S2 + 0x0);  // Offset 0x00
					c.V1 = c.V1 << 6;
					c.V1 = c.V1 + c.V0;
					a.WriteU32(c.S2 + 0x0, c.V1);  // Offset 0x00
					c.RA = 2149271916u;
					SoTN_main.rcos(c, m);
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V0 = a.ReadU32(c.S2 + 0x04);  // Offset 0x04
					c.V1 = c.V1 << 6;
					c.V0 = c.V0 - c.V1;
					a.WriteU32(c.S2 + 0x04, c.V0);  // Offset 0x04
					c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
					a.WriteU16(c.S2 + 0x14, (ushort)c.V0);  // Offset 0x14
					c.V0 = a.ReadU16(c.S1 + 0x24);  // Offset 0x24
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S2 + 0x24, (ushort)c.V0);  // Offset 0x24
				}
			}
			// At zero the sub-step advances to 4, whose handler L43 clears 0x19 and passes 4 to
			// func_801AB6C8.
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			c.V0 = c.V0 << 16;
			if (c.V0 != 0)
			{
				goto L68;
			}
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 + 1u;
			goto L55;
			L43:
			a.WriteU8(c.S1 + 0x19, (byte)0);  // Offset 0x19
			goto L58;
			// Step 20 sets byte 0x18 as step 14 does and selects sub-steps 0 to 7 through an
			// eight-entry table. Its switch also lists the targets named in step 32's switch.
			L44:
			c.V0 = a.ReadU32(c.S1 + 0x34);  // Offset 0x34
			c.V0 = c.V0 & 15u;
			if (c.V0 != 0)
			{
				a.WriteU8(c.S1 + 0x18, (byte)0);  // Offset 0x18
			}
			else
			{
				c.V0 = 2147745792u;  // Lui
				c.V0 = a.ReadU32(c.V0 - 13928);
				c.V0 = c.V0 & 1u;
				if (c.V0 != 0)
				{
					c.V0 = 48u;
				}
				else
				{
					c.V0 = 48u;
					c.V0 = 112u;
				}
				a.WriteU8(c.S1 + 0x18, (byte)c.V0);  // Offset 0x18
			}
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L68;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149187584u;  // Lui
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32(c.At + 8740);
			switch(c.V0)
			{
				case 0x801B4A38: goto L45;
				case 0x801B4A5C: goto L46;
				case 0x801B4A80: goto L47;
				case 0x801B4AA0: goto L48;
				case 0x801B4B78: goto L49;
				case 0x801B4BB8: goto L50;
				case 0x801B4C60: goto L51;
				case 0x801B4CE8: goto L56;
				case 0x801B4D4C: goto L60;
				case 0x801B4D68: goto L61;
				case 0x801B4D94: goto L62;
				case 0x801B4E08: goto L64;
				case 0x801B4E30: goto L66;
			}
			Dispatcher.Call(c, m, c.V0);
			return;
			// Sub-step 0 refreshes facing, clears 0x8F and advances. Sub-step 1 waits for
			// Dispatcher.Call to return zero.
			L45:
			c.RA = 2149272128u;
			BO2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 ^ 1u;
			a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
			a.WriteU8(c.S1 + 0x8F, (byte)0);  // Offset 0x8F
			c.V1 = c.V1 + 1u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
			L46:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6448u;
			c.A1 = c.S1;
			c.RA = 2149272172u;
			Dispatcher.Call(c, m, 2149231544u);
			if (c.V0 != 0)
			{
				goto L68;
			}
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 + 1u;
			goto L55;
			// Sub-step 2 sets 0x0C to -262144, 0x08 to 0 and byte 0x19 to exactly 4, then runs
			// sub-step 3 in the same call.
			L47:
			c.V0 = 4294705152u;
			a.WriteU32(c.S1 + 0x0C, c.V0);  // Offset 0x0C
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V1 = 4u;
			a.WriteU32(c.S1 + 0x08, 0u);  // Offset 0x08
			a.WriteU8(c.S1 + 0x19, (byte)c.V1);  // Offset 0x19
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			// Sub-step 3: after func_801AAE3C, 0x1E drops by 256 with the usual sound. 0x56
			// alternates between 24 and 25 with bit 0 of the global word, and a child with A0 = 30
			// is spawned when 0x80's low two bits are zero. The sub-step advances once the signed
			// 0x06 plus the global at 12434 is below 40.
			L48:
			c.RA = 2149272232u;
			func_801AAE3C(c, m);
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			c.V1 = 2147745792u;  // Lui
			c.V1 = a.ReadU32(c.V1 - 13928);
			c.V0 = c.V0 - 256u;
			c.V1 = c.V1 & 7u;
			if (c.V1 != 0)
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			}
			else
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
				c.A0 = 1925u;
				c.RA = 2149272268u;
				BO2_PlaySfxPositional(c, m);
			}
			c.V0 = 2147745792u;  // Lui
			c.V0 = a.ReadU32(c.V0 - 13928);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0)
			{
				c.V0 = 24u;
			}
			else
			{
				c.V0 = 24u;
				c.V0 = 25u;
			}
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 & 3u;
			if (c.V0 == 0)
			{
				c.A0 = 2148007936u;  // Lui
				c.A0 = c.A0 - 10152;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149272336u;
				BO2_AllocEntity(c, m);
				c.S2 = c.V0;
				if (c.S2 == 0)
				{
					c.A0 = 30u;
				}
				else
				{
					c.A0 = 30u;
					c.A1 = c.S1;
					c.A2 = c.S2;
					c.RA = 2149272360u;
					BO2_CreateEntityFromEntity(c, m);
					c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
					a.WriteU16(c.S2 + 0x14, (ushort)c.V0);  // Offset 0x14
					c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
					a.WriteU16(c.S2 + 0x1E, (ushort)c.V0);  // Offset 0x1E
					c.V0 = a.ReadU16(c.S1 + 0x56);  // Offset 0x56
					a.WriteU16(c.S2 + 0x30, (ushort)c.V0);  // Offset 0x30
				}
			}
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x06);  // Offset 0x06
			c.V1 = 2147942400u;  // Lui
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
			c.V0 = c.V0 + c.V1;
			c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
			if (c.V0 == 0)
			{
				goto L68;
			}
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = c.V0 + 1u;
			goto L55;
			// Sub-step 4 refreshes facing. It sets 0x08 to 131072 | 32768 = 163840 for a nonzero
			// 0x14, or 0xFFFD0000 | 0x8000 = -163840 for zero, then clears 0x0C and advances.
			L49:
			c.RA = 2149272448u;
			BO2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V0 = c.V0 ^ 1u;
			a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
			c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
			if (c.V0 != 0)
			{
				c.V0 = 131072u;
			}
			else
			{
				c.V0 = 131072u;
				c.V0 = 4294770688u;
			}
			c.V0 = c.V0 | 32768u;
			a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			a.WriteU32(c.S1 + 0x0C, 0u);  // Offset 0x0C
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			// Sub-step 5 repeats the facing and velocity update every call, so 0x08 follows the
			// side returned by BO2_GetSideToPlayer; it also lowers the angle and picks 24 or 25.
			// When 0x8F becomes nonzero, it sets 0x56 to 10, clears 0x19, sets 0x08 to 0 and 0x0C
			// to 131072, and advances.
			L50:
			c.RA = 2149272512u;
			func_801AAE3C(c, m);
			c.RA = 2149272520u;
			BO2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V0 = c.V0 ^ 1u;
			a.WriteU16(c.S1 + 0x14, (ushort)c.V0);  // Offset 0x14
			c.V0 = a.ReadU16(c.S1 + 0x14);  // Offset 0x14
			if (c.V0 != 0)
			{
				c.V0 = 131072u;
			}
			else
			{
				c.V0 = 131072u;
				c.V0 = 4294770688u;
			}
			c.V0 = c.V0 | 32768u;
			a.WriteU32(c.S1 + 0x08, c.V0);  // Offset 0x08
			c.V0 = a.ReadU16(c.S1 + 0x1E);  // Offset 0x1E
			c.V1 = 2147745792u;  // Lui
			c.V1 = a.ReadU32(c.V1 - 13928);
			c.V0 = c.V0 - 256u;
			c.V1 = c.V1 & 7u;
			if (c.V1 != 0)
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
			}
			else
			{
				a.WriteU16(c.S1 + 0x1E, (ushort)c.V0);  // Offset 0x1E
				c.A0 = 1925u;
				c.RA = 2149272596u;
				BO2_PlaySfxPositional(c, m);
			}
			c.V0 = 2147745792u;  // Lui
			c.V0 = a.ReadU32(c.V0 - 13928);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0)
			{
				c.V0 = 24u;
			}
			else
			{
				c.V0 = 24u;
				c.V0 = 25u;
			}
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.V0 = a.ReadU8(c.S1 + 0x8F);  // Offset 0x8F
			if (c.V0 == 0)
			{
				c.V0 = 10u;
				goto L68;
			}
			c.V0 = 10u;
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V1 = 131072u;
			a.WriteU8(c.S1 + 0x19, (byte)0);  // Offset 0x19
			a.WriteU32(c.S1 + 0x08, 0u);  // Offset 0x08
			a.WriteU32(c.S1 + 0x0C, c.V1);  // Offset 0x0C
			goto L54;
			// Sub-step 6 waits for bit 0 from BO2_UnkCollisionFunc3. It then sets 0x56 to 11 and
			// tries to create a child with A0 = 31, with 0x06 raised by 27 and 0x24 minus one.
			// Sound 1632 plays, 0x80 gets 64 and the sub-step advances.
			L51:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6232u;
			c.RA = 2149272688u;
			BO2_UnkCollisionFunc3(c, m);
			c.V0 = c.V0 & 1u;
			if (c.V0 == 0)
			{
				c.V0 = 11u;
				goto L68;
			}
			c.V0 = 11u;
			a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
			c.A0 = 2148007936u;  // Lui
			c.A0 = c.A0 - 22184;
			c.A1 = c.A0 + 6016u;
			c.RA = 2149272720u;
			BO2_AllocEntity(c, m);
			c.S2 = c.V0;
			if (c.S2 == 0)
			{
				c.A0 = 31u;
			}
			else
			{
				c.A0 = 31u;
				c.A1 = c.S1;
				c.A2 = c.S2;
				c.RA = 2149272744u;
				BO2_CreateEntityFromEntity(c, m);
				c.V0 = a.ReadU16(c.S2 + 0x06);  // Offset 0x06
				c.V0 = c.V0 + 27u;
				a.WriteU16(c.S2 + 0x06, (ushort)c.V0);  // Offset 0x06
				c.V0 = a.ReadU16(c.S1 + 0x24);  // Offset 0x24
				c.V0 = c.V0 - 1u;
				a.WriteU16(c.S2 + 0x24, (ushort)c.V0);  // Offset 0x24
			}
			c.A0 = 1632u;
			c.RA = 2149272784u;
			BO2_PlaySfxPositional(c, m);
			// Shared tails: L52 loads the sub-step and 64, L53 stores V1 in 0x80, L54 adds one to
			// V0, and L55 stores V0 as the sub-step. Callers jump in at the point that matches
			// what they have already placed in V0 and V1.
			L52:
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V1 = 64u;
			L53:
			a.WriteU16(c.S1 + 0x80, (ushort)c.V1);  // Offset 0x80
			L54:
			c.V0 = c.V0 + 1u;
			L55:
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			goto L68;
			// Sub-step 7 counts 0x80 down. At zero, L57 clears 0x18 and L58 passes 4 to
			// func_801AB6C8. L57 tests only V0, so other states enter it with their own V0.
			L56:
			c.V0 = a.ReadU16(c.S1 + 0x80);  // Offset 0x80
			c.V0 = c.V0 - 1u;
			a.WriteU16(c.S1 + 0x80, (ushort)c.V0);  // Offset 0x80
			c.V0 = c.V0 << 16;
			L57:
			if (c.V0 != 0)
			{
				goto L68;
			}
			a.WriteU8(c.S1 + 0x18, (byte)0);  // Offset 0x18
			L58:
			c.A0 = 4u;
			c.RA = 2149272848u;
			func_801AB6C8(c, m);
			goto L68;
			// Step 32 sets byte 0x8D and the partner's byte 0x8F to 1 on every call, then selects
			// sub-steps 0 to 4 through a five-entry table.
			L59:
			c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			c.V0 = 1u;
			a.WriteU8(c.S1 + 0x8D, (byte)c.V0);  // Offset 0x8D
			a.WriteU8(c.S1 + 0x2C3, (byte)c.V0);  // Offset 0x2C3
			c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L68;
			}
			c.V0 = c.V1 << 2;
			c.At = 2149187584u;  // Lui
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32(c.At + 8772);
			switch(c.V0)
			{
				case 0x801B4D4C: goto L60;
				case 0x801B4D68: goto L61;
				case 0x801B4D94: goto L62;
				case 0x801B4E08: goto L64;
				case 0x801B4E30: goto L66;
			}
			Dispatcher.Call(c, m, c.V0);
			return;
			// Sub-step 0 clears 0x3C, 0x1E and both velocity words and falls into sub-step 1.
			// Sub-step 1 advances when bit 0 from BO2_UnkCollisionFunc3 is set and falls into
			// sub-step 2 either way.
			L60:
			c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
			a.WriteU16(c.S1 + 0x3C, (ushort)0);  // Offset 0x3C
			a.WriteU16(c.S1 + 0x1E, (ushort)0);  // Offset 0x1E
			a.WriteU32(c.S1 + 0x08, 0u);  // Offset 0x08
			a.WriteU32(c.S1 + 0x0C, 0u);  // Offset 0x0C
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			L61:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6232u;
			c.RA = 2149272952u;
			BO2_UnkCollisionFunc3(c, m);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0)
			{
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.S1 + 0x2E, (ushort)c.V0);  // Offset 0x2E
			}
			// Sub-step 2 waits for Dispatcher.Call to return zero. Then sound 1620 plays, a child
			// with A0 = 32 is created with 0x06 raised by 27 and this record's 0x24, and L63
			// passes 3 to func_801AB6E8.
			L62:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6396u;
			c.A1 = c.S1;
			c.RA = 2149272996u;
			Dispatcher.Call(c, m, 2149231544u);
			if (c.V0 != 0)
			{
				goto L68;
			}
			c.A0 = 1620u;
			c.RA = 2149273012u;
			BO2_PlaySfxPositional(c, m);
			c.A0 = 2148007936u;  // Lui
			c.A0 = c.A0 - 10152;
			c.A1 = c.A0 + 6016u;
			c.RA = 2149273028u;
			BO2_AllocEntity(c, m);
			c.S2 = c.V0;
			if (c.S2 == 0)
			{
				c.A0 = 32u;
			}
			else
			{
				c.A0 = 32u;
				c.A1 = c.S1;
				c.A2 = c.S2;
				c.RA = 2149273052u;
				BO2_CreateEntityFromEntity(c, m);
				c.V0 = a.ReadU16(c.S2 + 0x06);  // Offset 0x06
				c.V0 = c.V0 + 27u;
				a.WriteU16(c.S2 + 0x06, (ushort)c.V0);  // Offset 0x06
				c.V0 = a.ReadU16(c.S1 + 0x24);  // Offset 0x24
				a.WriteU16(c.S2 + 0x24, (ushort)c.V0);  // Offset 0x24
			}
			L63:
			c.A0 = 3u;
			c.RA = 2149273088u;
			func_801AB6E8(c, m);
			goto L68;
			// Sub-step 3 passes 4 to func_801AB6E8 once its Dispatcher.Call returns zero. Sub-step
			// 4 clears 0x84 and 0x56.
			L64:
			c.A0 = 2149056512u;  // Lui
			c.A0 = c.A0 + 6408u;
			c.A1 = c.S1;
			c.RA = 2149273112u;
			Dispatcher.Call(c, m, 2149231544u);
			L65:
			if (c.V0 != 0)
			{
				goto L68;
			}
			c.A0 = 4u;
			c.RA = 2149273128u;
			func_801AB6E8(c, m);
			goto L68;
			L66:
			a.WriteU32(c.S1 + 0x84, 0u);  // Offset 0x84
			a.WriteU16(c.S1 + 0x56, (ushort)0);  // Offset 0x56
			goto L68;
			// Step 255 prints the signed 0x56 and lets bits of the global halfword change it: bit
			// 128 adds one and bit 32 subtracts one. Each bit uses a latch, 0x30 and 0x2E
			// respectively, so holding a bit changes 0x56 only once. While bit 128 is held with
			// its latch set, the bit 32 check is skipped.
			L67:
			c.A1 = (uint)(short)a.ReadU16(c.S1 + 0x56);  // Offset 0x56
			c.A0 = 2149187584u;  // Lui
			c.A0 = c.A0 + 8640;
			c.RA = 2149273168u;
			SoTN_main.FntPrint(c, m);
			c.V0 = 2148073472u;  // Lui
			c.V0 = a.ReadU16(c.V0 + 29848);
			c.V0 = c.V0 & 128u;
			if (c.V0 != 0)
			{
				c.V0 = a.ReadU16(c.S1 + 0x30);  // Offset 0x30
				if (c.V0 != 0)
				{
					goto L68;
				}
				c.V0 = a.ReadU16(c.S1 + 0x56);  // Offset 0x56
				c.V1 = a.ReadU16(c.S1 + 0x30);  // Offset 0x30
				c.V0 = c.V0 + 1u;
				c.V1 = c.V1 | 1u;
				a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
				a.WriteU16(c.S1 + 0x30, (ushort)c.V1);  // Offset 0x30
			}
			else
			{
				a.WriteU16(c.S1 + 0x30, 0);  // Offset 0x30
			}
			c.V0 = 2148073472u;  // Lui
			c.V0 = a.ReadU16(c.V0 + 29848);
			c.V0 = c.V0 & 32u;
			if (c.V0 != 0)
			{
				c.V0 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
				if (c.V0 == 0)
				{
					c.V0 = a.ReadU16(c.S1 + 0x56);  // Offset 0x56
					c.V1 = a.ReadU16(c.S1 + 0x2E);  // Offset 0x2E
					c.V0 = c.V0 - 1u;
					c.V1 = c.V1 | 1u;
					a.WriteU16(c.S1 + 0x56, (ushort)c.V0);  // Offset 0x56
					a.WriteU16(c.S1 + 0x2E, (ushort)c.V1);  // Offset 0x2E
				}
			}
			else
			{
				a.WriteU16(c.S1 + 0x2E, (ushort)0);  // Offset 0x2E
			}
			// Common tail: the signed 0x56 indexes a byte table, and that byte times 4 selects a
			// four-byte entry in a second table. The entry's first two bytes are sign-extended
			// into halfwords 0x10 and 0x12 (a byte 0xF8 becomes -8), and the other two are copied
			// into bytes 0x46 and 0x47. func_801B37D0 then runs.
			L68:
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x56);  // Offset 0x56
			c.At = 2149056512u;  // Lui
			c.At = c.At + c.V0;
			c.V0 = a.ReadU8(c.At + 6648);
			c.V1 = 2149056512u;  // Lui
			c.V1 = c.V1 + 6488u;
			c.V0 = c.V0 << 2;
			c.V1 = c.V0 + c.V1;
			c.V0 = a.ReadU8(c.V1);
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)c.V0 >> 24);
			a.WriteU16(c.S1 + 0x10, (ushort)c.V0);  // Offset 0x10
			c.V0 = a.ReadU8(c.V1);
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)c.V0 >> 24);
			a.WriteU16(c.S1 + 0x12, (ushort)c.V0);  // Offset 0x12
			c.V0 = a.ReadU8(c.V1);
			a.WriteU8(c.S1 + 0x46, (byte)c.V0);  // Offset 0x46
			c.V0 = a.ReadU8(c.V1 + 1u);
			a.WriteU8(c.S1 + 0x47, (byte)c.V0);  // Offset 0x47
			c.RA = 2149273408u;
			func_801B37D0(c, m);
			// Restores S0 to S2 and RA from the frame and releases the 48 bytes.
			L69:
			c.RA = a.ReadU32(c.SP + 44);
			c.S2 = a.ReadU32(c.SP + 40);
			c.S1 = a.ReadU32(c.SP + 36);
			c.S0 = a.ReadU32(c.SP + 32);
			c.SP = c.SP + 48;
			return;
		}
	}
}
