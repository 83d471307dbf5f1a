/*
 * Per-frame update routines for three entity kinds, run on a register context (CpuContext) over
 * byte-addressed memory (PSMemory). Each implemented routine takes the entity address in A0, keeps
 * it in a saved S register and branches on the 16-bit step value at entity+0x2C. Step 0 calls
 * InitializeEntity_no3, and later steps react to the byte at entity+0x48 or to a moving
 * coordinate. Results are written back into entity fields and into 16-bit arrays reached through
 * pointers stored at 0x80073084 and 0x800730D8, while flag bytes just below 0x80040000 carry state
 * between frames. Saved registers and RA are pushed below SP on entry and restored at one shared
 * epilogue, so any new exit must jump there.
 */
using Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
		public static partial class SoTN_no3
	{
		/// <summary>
		/// Step machine at entity+0x2C: 0 sets up the entity and a linked chain of nodes, 1 waits
		/// for the byte at 0x80040000-0x41E3, and 2 lowers the entity until its adjusted height
		/// reaches -16. Every path except destruction then runs UpdateWeightChains_no3 and redraws
		/// an eight-row column of halfwords.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityPathBlockTallWeight_no3(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			// Frame of 0x30 bytes: S0 at SP+0x28 and RA at SP+0x2C are reloaded at BB_17, which
			// every path reaches.
			c.SP -= 0x30u;
			a.WriteU32(c.SP + 40u, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 44u, c.RA);
			// The step is read unsigned, so the signed '< 2' test below holds only for 0 and 1.
			// Step 1 passes both branches and lands at the flag check after them.
			c.V1 = a.ReadU16(c.S0 + 44u);
			c.V0 = 1u;
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u)
				{
					// With step 1 handled above, this jump is never taken, and step 0 falls into
					// initialization.
					if (c.V1 != 0u) goto BB_1;
				}
				else
				{
					c.V0 = 2u;
					if (c.V1 == c.V0)
					{
						// Adding 0xFFFF8000 to the 32-bit field at +0x4 in BB_0 subtracts 0x8000
						// from it.
						c.V1 = 0xFFFF8000u;
						goto BB_0;
					}
					c.V1 = 0xFFFF8000u;
					goto BB_1;
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0xB18u;
				c.RA = 0x801BA0FCu;
				SoTN_no3.InitializeEntity_no3(c, m);
				c.A0 = 0x4u;
				c.V0 = 7u;
				a.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
				c.V0 = 0x5Eu;
				a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
				c.V0 = 0x80040000u;
				// Indirect call through a function pointer stored at 0x80040000-0x3848, with A0 =
				// 4 and A1 = 8. The low 16 bits of its result are sign-extended below.
				c.V0 = a.ReadU32(c.V0 - 0x3848u);
				c.A1 = 8u;
				c.RA = 0x801BA124u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFFu;
				// A result of -1 destroys the entity and skips the rest of the frame, including
				// the column redraw.
				if (c.A1 != c.V0)
				{
					c.V0 = c.A1 << 1;
				}
				else
				{
					c.V0 = c.A1 << 1;
					c.A0 = c.S0;
					c.RA = 0x801BA140u;
					SoTN_no3.DestroyEntity_no3(c, m);
					goto BB_17;
				}
				// The shifts and adds form A1 * 52 (2a, 3a, 12a, 13a, 52a), so index 2 gives
				// 0x80086FEC + 104 = 0x80087054.
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A1;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000u;
				c.V1 = c.V1 + 0x6FECu;
				c.A0 = c.V0 + c.V1;
				c.V0 = a.ReadU32(c.S0 + 0x34u);
				c.V1 = 8388608u;
				// The index goes to +0x64 and the node address to +0x7C, and bit 0x800000 is OR'ed
				// into the word at +0x34.
				a.WriteU32(c.S0 + 0x64u, c.A1);
				a.WriteU32(c.S0 + 0x7Cu, c.A0);
				c.V0 = c.V0 | c.V1;
				// A0 is both the cursor and the loop test: each node's first word is read as the
				// next node's address, and the walk stops at 0.
				if (c.A0 == 0u)
				{
					a.WriteU32(c.S0 + 0x34u, c.V0);
				}
				else
				{
					a.WriteU32(c.S0 + 0x34u, c.V0);
					c.T2 = 0xFu;
					c.T1 = 0x22u;
					c.A3 = 0xE0u;
					c.A2 = 0xF0u;
					c.A1 = 0x54u;
					c.V1 = 0x74u;
					c.T0 = 8u;
					do
					{
						Interrupts.Poll(c, m);
						// Every node gets the same constants: paired bytes at +0xC/+0xD,
						// +0x18/+0x19, +0x24/+0x25 and +0x30/+0x31, plus halfwords at +0xE, +0x1A
						// and +0x32.
						a.WriteU16(c.A0 + 0x1Au, (ushort)c.T2);
						a.WriteU16(c.A0 + 0xEu, (ushort)c.T1);
						a.WriteU8(c.A0 + 0x24u, (byte)c.A3);
						a.WriteU8(c.A0 + 0xCu, (byte)c.A3);
						a.WriteU8(c.A0 + 0x30u, (byte)c.A2);
						a.WriteU8(c.A0 + 0x18u, (byte)c.A2);
						a.WriteU8(c.A0 + 0x19u, (byte)c.A1);
						a.WriteU8(c.A0 + 0xDu, (byte)c.A1);
						a.WriteU8(c.A0 + 0x31u, (byte)c.V1);
						a.WriteU8(c.A0 + 0x25u, (byte)c.V1);
						// +0x26 gets the entity's +0x24 value plus one, which is 0x5F after the
						// 0x5E written above.
						c.V0 = a.ReadU16(c.S0 + 0x24u);
						a.WriteU16(c.A0 + 0x32u, (ushort)c.T0);
						c.V0 = c.V0 + 1u;
						a.WriteU16(c.A0 + 0x26u, (ushort)c.V0);
						c.A0 = a.ReadU32(c.A0);
					}
					while (c.A0 != 0u);
				}
				c.V0 = 0x80040000u;
				// If the byte at 0x80040000-0x41E3 is clear, no step is written here. If it is
				// set, the step becomes 3 and +0x6 drops by 0x80.
				c.V0 = a.ReadU8(c.V0 - 0x41E3u);
				if (c.V0 == 0u)
				{
					c.V1 = 3u;
					goto BB_1;
				}
				c.V1 = 3u;
				c.V0 = a.ReadU16(c.S0 + 0x6u);
				a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
				c.V0 = c.V0 - 0x80u;
				a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
				goto BB_1;
			}
			// Step 1 waits here until that same byte is non-zero, then moves to step 2.
			c.V0 = 0x80040000u;
			c.V0 = a.ReadU8(c.V0 - 0x41E3u);
			if (c.V0 == 0u) goto BB_1;
			c.V0 = a.ReadU16(c.S0 + 0x2Cu);
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
			goto BB_1;
			BB_0:
			c.V0 = a.ReadU32(c.S0 + 0x4u);
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.S0 + 0x4u, c.V0);
			c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x6u);
			c.V1 = 0x80070000u;
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092u);
			c.A0 = c.V0 + c.V1;
			// Once the sum is below -15, +0x6 is set to -16 minus the offset so the sum is exactly
			// -16, and the step advances. Example: an offset of 4 gives +0x6 = -20.
			c.V0 = (uint)((int)c.A0 < -15 ? 1 : 0);
			if (c.V0 == 0u)
			{
				c.A1 = c.V1;
			}
			else
			{
				c.A1 = c.V1;
				c.V0 = 0xFFFFFFF0u;
				c.V1 = a.ReadU16(c.S0 + 0x2Cu);
				c.V0 = c.V0 - c.A1;
				a.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
				c.V1 = c.V1 + 1u;
				a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
			}
			BB_1:
			c.A0 = 1u;
			c.RA = 0x801BA284u;
			// UpdateWeightChains_no3 is called with A0 = 1 before the column is redrawn.
			SoTN_no3.UpdateWeightChains_no3(c, m);
			c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x6u);
			c.V1 = 0x80070000u;
			c.V1 = (uint)(short)a.ReadU16(c.V1 + 0x3092u);
			c.A0 = c.V0 + c.V1;
			// Rows above the adjusted height are (0x70 - sum) / 16, rounded toward zero by adding
			// 15 to negatives before the arithmetic shift. Example: a sum of 0x30 gives 0x40 >> 4
			// = 4.
			c.V0 = 0x70u;
			c.V0 = c.V0 - c.A0;
			if ((int)c.V0 >= 0)
			{
				c.A1 = 0x157u;
			}
			else
			{
				c.A1 = 0x157u;
				c.V0 = c.V0 + 0xFu;
			}
			c.A2 = (uint)((int)c.V0 >> 4);
			// The first loop zeroes A2 pairs in the array whose address is stored at 0x80073084.
			// It starts at index 0x157, steps back 0x20 per pass, and each pass writes indices A1
			// and A1 + 1.
			if ((int)c.A2 <= 0)
			{
				c.A0 = 0u;
			}
			else
			{
				c.A0 = 0u;
				do
				{
					Interrupts.Poll(c, m);
					c.V1 = c.A1 << 1;
					c.V0 = 0x80070000u;
					c.V0 = a.ReadU32(c.V0 + 0x3084u);
					c.A1 = c.A1 - 0x20u;
					c.V0 = c.V1 + c.V0;
					a.WriteU16(c.V0, (ushort)0);
					c.V0 = 0x80070000u;
					c.V0 = a.ReadU32(c.V0 + 0x3084u);
					c.A0 = c.A0 + 1u;
					c.V1 = c.V1 + c.V0;
					c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
					// The loop exits before its +2 write, so the last pair's second halfword is
					// written after the loop.
					if (c.V0 == 0u) break;
					a.WriteU16(c.V1 + 0x2u, (ushort)0);
				}
				while (true);
				a.WriteU16(c.V1 + 0x2u, (ushort)0);
			}
			c.V0 = 8u;
			// The second loop continues from the same A1 and fills 8 - A2 pairs with 0x4FA. With a
			// count of 4 it fills 0xD7, 0xB7, 0x97 and 0x77, so the two loops cover eight rows
			// whenever A2 is between 0 and 8.
			c.A2 = c.V0 - c.A2;
			if ((int)c.A2 <= 0)
			{
				c.A0 = 0u;
			}
			else
			{
				c.A0 = 0u;
				c.A3 = 0x4FAu;
				do
				{
					Interrupts.Poll(c, m);
					c.V1 = c.A1 << 1;
					c.V0 = 0x80070000u;
					c.V0 = a.ReadU32(c.V0 + 0x3084u);
					c.A1 = c.A1 - 0x20u;
					c.V0 = c.V1 + c.V0;
					a.WriteU16(c.V0, (ushort)c.A3);
					c.V0 = 0x80070000u;
					c.V0 = a.ReadU32(c.V0 + 0x3084u);
					c.A0 = c.A0 + 1u;
					c.V1 = c.V1 + c.V0;
					c.V0 = (uint)((int)c.A0 < (int)c.A2 ? 1 : 0);
					if (c.V0 == 0u) break;
					a.WriteU16(c.V1 + 0x2u, (ushort)c.A3);
				}
				while (true);
				a.WriteU16(c.V1 + 0x2u, (ushort)c.A3);
			}
			BB_17:
			c.RA = a.ReadU32(c.SP + 0x2Cu);
			c.S0 = a.ReadU32(c.SP + 0x28u);
			c.SP = c.SP + 0x30u;
		}
		


		/// <summary>
		/// Entity trap door followed by the second castle start patch
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityTrapDoor_no3(CpuContext c, IMemory m)
		{
			// The patch runs after the entity body on each call, including frames in which the
			// body destroyed the entity.
			EntityTrapDoor_no3_Impl(c, m);
			RandoPatch.SecondCastleStart(c, m);
		}

		/// <summary>
		/// Step machine at entity+0x2C: 0 initializes and writes one of two halfword pairs at
		/// offsets 0xA8E and 0xA90 of the array at 0x80073084. Step 1 waits for the byte at
		/// entity+0x48, step 2 passes the entity to the routine at 0x801C4D94 with A0 = 0x80181240,
		/// and other steps do nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityTrapDoor_no3_Impl(CpuContext c, IMemory m)
		{
			PSMemory a = (PSMemory)m;
			c.SP -= 0x18u;
			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 20u, c.RA);
			c.V1 = a.ReadU16(c.S0 + 44u);
			c.V0 = 1u;
			if (c.V1 == c.V0)
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			}
			else
			{
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u)
				{
					if (c.V1 != 0u) goto BB_0;
				}
				else
				{
					c.V0 = 2u;
					if (c.V1 != c.V0) goto BB_0;
					goto Block_7;
				}
				c.A0 = 0x80180000u;
				c.A0 = c.A0 + 0xB18u;
				c.RA = 0x801BA3A4u;
				InitializeEntity_no3(c, m);
				c.V0 = 0x1Bu;
				a.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
				c.V0 = 0x6Au;
				a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
				c.V0 = 0x10u;
				a.WriteU8(c.S0 + 0x46u, (byte)c.V0);
				c.V0 = 4u;
				a.WriteU8(c.S0 + 0x47u, (byte)c.V0);
				c.V1 = 0x80180000u;
				// A non-zero word at 0x8018123C selects 0x1E at +0x56, the pair 0x6C8/0x6C9 and
				// step 0x80. No branch handles step 0x80 on later frames, but this frame still
				// runs the +0x48 check below.
				c.V1 = a.ReadU32(c.V1 + 0x123Cu);
				c.V0 = 1u;
				if (c.V1 != 0u)
				{
					a.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);
				}
				else
				{
					a.WriteU16(c.S0 + 0x3Cu, (ushort)c.V0);
					c.V0 = 0x80070000u;
					c.V0 = a.ReadU32(c.V0 + 0x33DCu);
					c.V1 = a.ReadU32(c.S0 + 0x4u);
					// When the word is zero, the signed value at 0x800733DC is compared with
					// entity+0x4. If it is smaller, the pair 0x129/0x132 is written and the entity
					// destroyed; otherwise 0x6C8/0x6C9 is written and no step is set.
					c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
					if (c.V0 == 0u)
					{
						c.A0 = c.S0;
					}
					else
					{
						c.A0 = c.S0;
						c.V1 = 0x80070000u;
						c.V1 = a.ReadU32(c.V1 + 0x3084u);
						c.V0 = 0x129u;
						a.WriteU16(c.V1 + 0xA8Eu, (ushort)c.V0);
						c.V1 = 0x80070000u;
						c.V1 = a.ReadU32(c.V1 + 0x3084u);
						c.V0 = 0x132u;
						a.WriteU16(c.V1 + 0xA90u, (ushort)c.V0);
						c.RA = 0x801BA418u;
						DestroyEntity_no3(c, m);
						goto BB_0;
					}
					c.V1 = 0x80070000u;
					c.V1 = a.ReadU32(c.V1 + 0x3084u);
					c.V0 = 0x6C8u;
					a.WriteU16(c.V1 + 0xA8Eu, (ushort)c.V0);
					c.V1 = 0x80070000u;
					c.V1 = a.ReadU32(c.V1 + 0x3084u);
					c.V0 = 0x6C9u;
					a.WriteU16(c.V1 + 0xA90u, (ushort)c.V0);
					goto BB_1;
				}
				c.V0 = 0x1Eu;
				a.WriteU16(c.S0 + 0x56u, (ushort)c.V0);
				c.V1 = 0x80070000u;
				c.V1 = a.ReadU32(c.V1 + 0x3084u);
				c.V0 = 0x6C8u;
				a.WriteU16(c.V1 + 0xA8Eu, (ushort)c.V0);
				c.V1 = 0x80070000u;
				c.V1 = a.ReadU32(c.V1 + 0x3084u);
				c.V0 = 0x6C9u;
				a.WriteU16(c.V1 + 0xA90u, (ushort)c.V0);
				c.V0 = 0x80u;
				a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
			}
			BB_1:
			c.V0 = a.ReadU8(c.S0 + 0x48u);
			if (c.V0 == 0u)
			{
				c.V1 = 1u;
				goto BB_0;
			}
			c.V1 = 1u;
			c.V0 = a.ReadU16(c.S0 + 0x2Cu);
			c.At = 0x80180000u;
			a.WriteU32(c.At + 0x123Cu, c.V1);
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
			goto BB_0;
			Block_7:
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0x1240u;
			c.A1 = c.S0;
			c.RA = 0x801BA4ACu;
			Dispatcher.Call(c, m, 0x801C4D94u);
			BB_0:
			c.RA = a.ReadU32(c.SP + 0x14u);
			c.S0 = a.ReadU32(c.SP + 0x10u);
			c.SP = c.SP + 0x18u;
		}

	/// <summary>
		/// Merman rock, left side, handled by the randomizer patch
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityMermanRockLeftSide_no3(CpuContext c, IMemory m)
	{
		RandoPatch.EntityMermanRockLeftSide_no3(c, m);
	}

	/// <summary>
		/// Merman rock, right side
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityMermanRockRightSide_no3(CpuContext c, IMemory m)
	{
		// Step 0 copies a block into the array at 0x800730D8. If bit 2 of the byte at
		// 0x80040000-0x41E1 is set, it also copies a second block into the array at 0x80073084 and
		// goes to step 2. Step 1 counts +0x48 events in +0x84, and step 2 sets bit 8 of that byte.
		PSMemory a = (PSMemory)m;
		// Frame of 0x28 bytes holding S0 to S4 and RA; S2 keeps the entity address across the
		// calls below.
		c.SP -= 0x28u;
		a.WriteU32(c.SP + 24u, c.S2);
		c.S2 = c.A0;
		a.WriteU32(c.SP + 36u, c.RA);
		a.WriteU32(c.SP + 32u, c.S4);
		a.WriteU32(c.SP + 28u, c.S3);
		a.WriteU32(c.SP + 20u, c.S1);
		a.WriteU32(c.SP + 16u, c.S0);
		c.V1 = a.ReadU16(c.S2 + 44u);
		c.V0 = 1u;
		if (c.V1 == c.V0)
		{
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		}
		else
		{
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0u)
			{
				if (c.V1 != 0u) goto BB_1;
			}
			else
			{
				c.V0 = 2u;
				if (c.V1 != c.V0) goto BB_1;
				goto BB_0;
			}
			c.A0 = 0x80180000u;
			c.A0 = c.A0 + 0xADCu;
			c.S1 = 0u;
			c.RA = 0x801BA8D4u;
			InitializeEntity_no3(c, m);
			c.A1 = 0x80180000u;
			c.A1 = c.A1 + 0x12B8u;
			c.A2 = 0x1FDu;
			c.V0 = 2u;
			a.WriteU16(c.S2 + 0x3Cu, (ushort)c.V0);
			c.V0 = 0x10u;
			a.WriteU8(c.S2 + 0x46u, (byte)c.V0);
			c.V0 = 0x18u;
			a.WriteU8(c.S2 + 0x47u, (byte)c.V0);
			// Each pass copies halfwords at A1 and A1 + 6 to indices A2 and A2 + 1, then moves the
			// source 2 bytes and the destination 0x30 entries. Three passes fill 0x1FD, 0x22D and
			// 0x25D with their neighbours, and the source 0x801812B8 is the row the step-1 formula
			// gives for counter 3.
			do
			{
				Interrupts.Poll(c, m);
				c.A0 = c.A2 << 1;
				c.A2 = c.A2 + 0x30u;
				c.S1 = c.S1 + 1u;
				c.V0 = 0x80070000u;
				c.V0 = a.ReadU32(c.V0 + 0x30D8u);
				c.V1 = a.ReadU16(c.A1);
				c.V0 = c.A0 + c.V0;
				a.WriteU16(c.V0, (ushort)c.V1);
				c.V0 = 0x80070000u;
				c.V0 = a.ReadU32(c.V0 + 0x30D8u);
				c.V1 = a.ReadU16(c.A1 + 0x6u);
				c.A1 = c.A1 + 0x2u;
				c.A0 = c.A0 + c.V0;
				c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
				if (c.V0 == 0u) break;
				a.WriteU16(c.A0 + 0x2u, (ushort)c.V1);
			}
			while (true);
			a.WriteU16(c.A0 + 0x2u, (ushort)c.V1);
			c.V0 = 0x80040000u;
			c.V0 = a.ReadU8(c.V0 - 0x41E1u);
			// Bit 2 is set at the end of step 1 once +0x84 reaches 2, so a later initialization
			// copies the counter-1 row and goes straight to step 2.
			c.V0 = c.V0 & 2u;
			if (c.V0 == 0u)
			{
				c.A2 = 0x1FDu;
				goto BB_1;
			}
			c.A2 = 0x1FDu;
			c.A1 = 0x80180000u;
			c.A1 = c.A1 + 0x12A0u;
			c.S1 = 0u;
			do
			{
				Interrupts.Poll(c, m);
				c.A0 = c.A2 << 1;
				c.A2 = c.A2 + 0x30u;
				c.S1 = c.S1 + 1u;
				c.V0 = 0x80070000u;
				c.V0 = a.ReadU32(c.V0 + 0x3084u);
				c.V1 = a.ReadU16(c.A1);
				c.V0 = c.A0 + c.V0;
				a.WriteU16(c.V0, (ushort)c.V1);
				c.V0 = 0x80070000u;
				c.V0 = a.ReadU32(c.V0 + 0x3084u);
				c.V1 = a.ReadU16(c.A1 + 0x6u);
				c.A1 = c.A1 + 0x2u;
				c.A0 = c.A0 + c.V0;
				c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
				if (c.V0 == 0u) break;
				a.WriteU16(c.A0 + 0x2u, (ushort)c.V1);
			}
			while (true);
			a.WriteU16(c.A0 + 0x2u, (ushort)c.V1);
			c.V0 = 1u;
			a.WriteU16(c.S2 + 0x3Cu, (ushort)c.V0);
			c.V0 = 2u;
			a.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
			goto BB_1;
		}
		c.V0 = a.ReadU8(c.S2 + 0x48u);
		if (c.V0 == 0u)
		{
			c.A2 = 0x1FDu;
		}
		else
		{
			c.A2 = 0x1FDu;
			// The source row is 0x80181294 + 12 * counter (v*3, then << 2): counter 0 uses
			// 0x80181294 and counter 1 uses 0x801812A0.
			c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x84u);
			c.S1 = 0u;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x80180000u;
			c.V0 = c.V0 + 0x1294u;
			c.A1 = c.V1 + c.V0;
			do
			{
				Interrupts.Poll(c, m);
				c.A0 = c.A2 << 1;
				c.A2 = c.A2 + 0x30u;
				c.S1 = c.S1 + 1u;
				c.V0 = 0x80070000u;
				c.V0 = a.ReadU32(c.V0 + 0x3084u);
				c.V1 = a.ReadU16(c.A1);
				c.V0 = c.A0 + c.V0;
				a.WriteU16(c.V0, (ushort)c.V1);
				c.V0 = 0x80070000u;
				c.V0 = a.ReadU32(c.V0 + 0x3084u);
				c.V1 = a.ReadU16(c.A1 + 0x6u);
				c.A1 = c.A1 + 0x2u;
				c.A0 = c.A0 + c.V0;
				c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
				if (c.V0 == 0u) break;
				a.WriteU16(c.A0 + 0x2u, (ushort)c.V1);
			}
			while (true);
			a.WriteU16(c.A0 + 0x2u, (ushort)c.V1);
			c.V0 = 0x80040000u;
			c.V0 = a.ReadU32(c.V0 - 0x3824u);
			c.A0 = 0x644u;
			c.RA = 0x801BAA34u;
			Dispatcher.Call(c, m, c.V0);
			c.S3 = 0x80080000u;
			c.S3 = c.S3 - 0x27A8u;
			c.A0 = c.S3;
			c.A1 = c.S3 + 0x1780u;
			c.RA = 0x801BAA48u;
			// The routine at 0x801C54D4 is given the range 0x8007D858 to 0x8007D858 + 0x1780. A
			// zero result skips the spawn; otherwise the result is used as the new entity's
			// address.
			Dispatcher.Call(c, m, 0x801C54D4u);
			c.S0 = c.V0;
			if (c.S0 == 0u)
			{
				c.S1 = 0u;
			}
			else
			{
				c.S1 = 0u;
				c.A0 = 2u;
				c.A1 = c.S2;
				c.A2 = c.S0;
				c.RA = 0x801BAA64u;
				// The entity built with A0 = 2 is shifted by counter * 16 at its halfword +0x2 and
				// by 0x10 at +0x6.
				CreateEntityFromEntity_no3(c, m);
				c.V0 = 0x13u;
				a.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
				c.V0 = 0xA9u;
				a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
				c.V1 = (uint)(short)a.ReadU16(c.S2 + 0x84u);
				c.V0 = a.ReadU16(c.S0 + 0x2u);
				c.A0 = a.ReadU16(c.S0 + 0x6u);
				c.V1 = c.V1 << 4;
				c.V0 = c.V0 - c.V1;
				c.A0 = c.A0 + 0x10u;
				a.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
				a.WriteU16(c.S0 + 0x6u, (ushort)c.A0);
			}
			// S3 walks a byte table at 0x80181344 + 3 * counter, one byte per spawned entity, and
			// advances only when a spawn succeeds.
			c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x84u);
			c.S4 = c.S3;
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V0 = 0x80180000u;
			c.V0 = c.V0 + 0x1344u;
			c.S3 = c.V1 + c.V0;
			c.A0 = c.S4;
			do
			{
				Interrupts.Poll(c, m);
				c.A1 = c.S4 + 0x1780u;
				c.RA = 0x801BAABCu;
				Dispatcher.Call(c, m, 0x801C54D4u);
				c.S0 = c.V0;
				if (c.S0 == 0u)
				{
					c.A0 = 0x27u;
				}
				else
				{
					c.A0 = 0x27u;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 0x801BAAD4u;
					CreateEntityFromEntity_no3(c, m);
					c.V0 = a.ReadU8(c.S3);
					c.S3 = c.S3 + 1u;
					a.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
					c.RA = 0x801BAAE4u;
					// +0x8 = (random << 8) + 0x8000 and +0xC = -(random << 8). For example, a
					// random value of 0x40 gives 0xC000 and 0xFFFFC000.
					Random_no3(c, m);
					c.V0 = c.V0 << 8;
					c.V1 = 0x8000u;
					c.V0 = c.V0 + c.V1;
					a.WriteU32(c.S0 + 0x8u, c.V0);
					c.RA = 0x801BAAF8u;
					Random_no3(c, m);
					c.V0 = 0u - c.V0;
					c.V1 = a.ReadU16(c.S0 + 0x6u);
					c.V0 = c.V0 << 8;
					a.WriteU32(c.S0 + 0xCu, c.V0);
					c.V0 = 1u;
					a.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
					// The offset is -0x10 + pass * 0x10, giving -16, 0 and +16 for passes 0, 1 and
					// 2.
					c.V0 = c.S1 << 4;
					c.V1 = c.V1 - 0x10u;
					c.V1 = c.V1 + c.V0;
					a.WriteU16(c.S0 + 0x6u, (ushort)c.V1);
				}
				c.S1 = c.S1 + 1u;
				c.V0 = (uint)((int)c.S1 < 3 ? 1 : 0);
				if (c.V0 == 0u) break;
				c.A0 = c.S4;
			}
			while (true);
			c.A0 = c.S4;
			// The counter rises once per frame in which +0x48 was non-zero, however many of the
			// three spawns succeeded.
			c.V0 = a.ReadU16(c.S2 + 0x84u);
			c.V0 = c.V0 + 1u;
			a.WriteU16(c.S2 + 0x84u, (ushort)c.V0);
		}
		// Reached from step 1 whether or not +0x48 fired. Once the counter is at least 2, bit 2 is
		// set, +0x3C becomes 1 and the step advances.
		c.V0 = (uint)(short)a.ReadU16(c.S2 + 0x84u);
		c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
		if (c.V0 != 0u) goto BB_1;
		c.V1 = 0x80040000u;
		c.V1 = c.V1 - 0x41E1u;
		c.V0 = a.ReadU8(c.V1);
		c.V0 = c.V0 | 2u;
		a.WriteU8(c.V1, (byte)c.V0);
		c.V0 = a.ReadU16(c.S2 + 0x2Cu);
		c.V1 = 1u;
		a.WriteU16(c.S2 + 0x3Cu, (ushort)c.V1);
		c.V0 = c.V0 + 1u;
		a.WriteU16(c.S2 + 0x2Cu, (ushort)c.V0);
		goto BB_1;
		BB_0:
		c.V0 = a.ReadU8(c.S2 + 0x48u);
		if (c.V0 != 0u)
		{
			c.V0 = 0x80070000u;
			c.V0 = a.ReadU32(c.V0 + 0x2F2Cu);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u)
			{
				c.V1 = 0x80040000u;
				c.V1 = c.V1 - 0x41E1u;
				c.V0 = a.ReadU8(c.V1);
				c.V0 = c.V0 | 8u;
				a.WriteU8(c.V1, (byte)c.V0);
			}
		}
		BB_1:
		c.RA = a.ReadU32(c.SP + 0x24u);
		c.S4 = a.ReadU32(c.SP + 0x20u);
		c.S3 = a.ReadU32(c.SP + 0x1Cu);
		c.S2 = a.ReadU32(c.SP + 0x18u);
		c.S1 = a.ReadU32(c.SP + 0x14u);
		c.S0 = a.ReadU32(c.SP + 0x10u);
		c.SP = c.SP + 0x28u;
	}

	}
}
