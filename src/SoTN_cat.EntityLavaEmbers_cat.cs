/*
 * Two per-frame entity routines, each driven by the 16-bit step at entity offset 44. On the first
 * step, each runs InitializeEntity_cat and then asks the routine whose pointer sits at 2147745792
 * − 14368 for a block of nodes. The returned index becomes an address in an array of 52-byte
 * entries, and the entity keeps the index at +100 and the chain head at +124; nodes are linked
 * through their first word. EntityLavaEmbers_cat then sets up and fades nodes on the counter word
 * at 2147745792 − 13928, which both routines read. EntityCavernBackgroundLossoth_cat projects
 * eight columns of points through the SoTN_main geometry calls and writes their screen coordinates
 * into 21 nodes as three bands of four-vertex shapes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled
{
	public static partial class SoTN_cat
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityLavaEmbers_cat(CpuContext c, IMemory m)
		{
			PSMemory p = (PSMemory)m;
			c.SP = c.SP - 32u;
			p.WriteU32(c.SP + 20u, c.S1);
			c.S1 = c.A0;
			p.WriteU32(c.SP + 24u, c.RA);
			p.WriteU32(c.SP + 16u, c.S0);
			// Step 0 runs setup and then falls straight into the per-frame code below in this same
			// call. Step 1 runs only the per-frame code, and any other step returns at once. V0 is
			// preloaded with the high half of the divide-by-7 constant used at L1.
			c.V1 = p.ReadU16(c.S1 + 44u);
			if (c.V1 == 0u)
			{
				c.V0 = 1u;
			}
			else
			{
				c.V0 = 1u;
				if (c.V1 == c.V0)
				{
					c.V0 = 613548032u;
					goto L1;
				}
				else { c.V0 = 613548032u; goto L2; }
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 4428u;
			c.RA = 2149340900u;
			InitializeEntity_cat(c, m);
			// A0 = 17 and A1 = 20 go to the routine read from 2147745792 − 14368. Its result is
			// sign-extended from 16 bits, and −1 sends the entity to DestroyEntity_cat.
			c.A0 = 17u;
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 14368u);
			c.A1 = 20u;
			c.RA = 2149340924u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = unchecked((uint)((int)-1));
			if (c.A0 == c.V0)
			{
				c.V0 = c.A0 << 1;
			}
			else
			{
				// Computes index × 52 with shifts and adds: 2a, 3a, 12a, 13a, 52a. Index 3 gives
				// 156 bytes past the base 2148007936 + 28652.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.S0 = c.V0 + c.V1;
				c.V0 = p.ReadU32(c.S1 + 52u);
				c.V1 = 8388608u;
				// Offset 100 keeps the index and 124 the chain head, and bit 8388608 (bit 23) is
				// ORed into the flags word at 52.
				p.WriteU32(c.S1 + 100u, c.A0);
				p.WriteU32(c.S1 + 124u, c.S0);
				c.V0 = c.V0 | c.V1;
				if (c.S0 == 0u)
				{
					p.WriteU32(c.S1 + 52u, c.V0);
					goto L0;
				}
				p.WriteU32(c.S1 + 52u, c.V0);
				// Walks the chain so that offset 144 ends up holding its last node, which the
				// per-frame code reshapes every frame.
				do
				{
					Interrupts.Poll(c, m);
					p.WriteU32(c.S1 + 144u, c.S0);
					c.S0 = p.ReadU32(c.S0);
				}
				while (c.S0 != 0u);
				c.V0 = 613548032u;
				goto L1;
			}
			// Reached only when the allocator returned −1; the entity is destroyed and the
			// per-frame code is skipped.
			c.A0 = c.S1;
			c.RA = 2149341036u;
			DestroyEntity_cat(c, m);
			goto L2;
			L0:
			c.V0 = 613548032u;
			L1:
			c.A0 = 2147745792u;
			c.A0 = p.ReadU32(c.A0 - 13928u);
			c.V0 = c.V0 | 18725u;
			{ ulong r = (ulong)c.A0 * (ulong)c.V0; c.LO = (uint)r; c.HI = (uint)(r >> 32); }
			c.V0 = c.HI;
			c.V1 = c.A0 - c.V0;
			c.V1 = c.V1 >> 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 >> 2;
			c.V1 = c.V0 << 3;
			c.V1 = c.V1 - c.V0;
			if (c.A0 == c.V1)
			{
				// On every seventh counter value, FindFirstUnkPrim_cat takes the chain head and
				// returns a node in V0. Writing 2 to its byte 43 makes the fade loop below pick it
				// up.
				c.A0 = p.ReadU32(c.S1 + 124u);
				c.RA = 2149341112u;
				FindFirstUnkPrim_cat(c, m);
				c.S0 = c.V0;
				c.V0 = 2u;
				p.WriteU8(c.S0 + 43u, (byte)c.V0);
				c.RA = 2149341128u;
				Random_cat(c, m);
				// Halfword 8 gets a random 0..255; the following fields get fixed starting values,
				// with bytes 4–6 set to 240, 192, 128.
				c.V0 = c.V0 & 255u;
				p.WriteU16(c.S0 + 8u, (ushort)c.V0);
				c.V0 = 256u;
				p.WriteU16(c.S0 + 10u, (ushort)c.V0);
				c.V0 = 1u;
				p.WriteU8(c.S0 + 13u, (byte)c.V0);
				p.WriteU8(c.S0 + 12u, (byte)c.V0);
				c.V0 = 169u;
				p.WriteU16(c.S0 + 38u, (ushort)c.V0);
				c.V0 = 49u;
				p.WriteU16(c.S0 + 50u, (ushort)c.V0);
				c.V0 = 240u;
				p.WriteU8(c.S0 + 4u, (byte)c.V0);
				c.V0 = 192u;
				p.WriteU8(c.S0 + 5u, (byte)c.V0);
				c.V0 = 128u;
				p.WriteU8(c.S0 + 6u, (byte)c.V0);
				c.RA = 2149341200u;
				Random_cat(c, m);
				// Byte 36 becomes 16..47 (random & 31, plus 16) and byte 48 becomes 2..5 (random &
				// 3, plus 2).
				c.V0 = c.V0 & 31u;
				c.V0 = c.V0 + 16u;
				p.WriteU8(c.S0 + 36u, (byte)c.V0);
				c.RA = 2149341216u;
				Random_cat(c, m);
				c.V0 = c.V0 & 3u;
				c.V0 = c.V0 + 2u;
				p.WriteU8(c.S0 + 48u, (byte)c.V0);
			}
			c.S0 = p.ReadU32(c.S1 + 124u);
			if (c.S0 != 0u)
			{
				// Every node in the chain with a nonzero byte 43 is passed to FadeOutEmber_cat;
				// nodes holding 0 there are left alone.
				do
				{
					Interrupts.Poll(c, m);
					c.V0 = p.ReadU8(c.S0 + 43u);
					if (c.V0 != 0u)
					{
						c.A0 = c.S0;
						c.RA = 2149341268u;
						FadeOutEmber_cat(c, m);
					}
					c.S0 = p.ReadU32(c.S0);
				}
				while (c.S0 != 0u);
			}
			// The last chain node, stored at 144 during setup, is reset every frame: 16 at
			// halfwords 8 and 10, bytes 12 and 13 cleared, 49 at halfword 50.
			c.S0 = p.ReadU32(c.S1 + 144u);
			c.V0 = 16u;
			p.WriteU16(c.S0 + 8u, (ushort)c.V0);
			p.WriteU16(c.S0 + 10u, (ushort)c.V0);
			c.V0 = 49u;
			p.WriteU8(c.S0 + 12u, (byte)0);
			p.WriteU8(c.S0 + 13u, (byte)0);
			p.WriteU16(c.S0 + 50u, (ushort)c.V0);
			// Common exit: restores RA, S1 and S0 and releases the 32-byte frame.
			L2:
			c.RA = p.ReadU32(c.SP + 24u);
			c.S1 = p.ReadU32(c.SP + 20u);
			c.S0 = p.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityCavernBackgroundLossoth_cat(CpuContext c, IMemory m)
		{
			PSMemory p = (PSMemory)m;
			c.SP = c.SP - 120u;
			p.WriteU32(c.SP + 108u, c.S7);
			c.S7 = c.A0;
			p.WriteU32(c.SP + 116u, c.RA);
			p.WriteU32(c.SP + 112u, c.FP);
			p.WriteU32(c.SP + 104u, c.S6);
			p.WriteU32(c.SP + 100u, c.S5);
			p.WriteU32(c.SP + 96u, c.S4);
			p.WriteU32(c.SP + 92u, c.S3);
			p.WriteU32(c.SP + 88u, c.S2);
			p.WriteU32(c.SP + 84u, c.S1);
			p.WriteU32(c.SP + 80u, c.S0);
			// Step 1 goes straight to the node request at 220, and step 0 runs setup first. Step 2
			// jumps to the drawing at L0, and any other step returns.
			c.V1 = p.ReadU16(c.S7 + 44u);
			c.V0 = 1u;
			if (c.V1 == c.V0)
			{
				c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
			}
			else
			{
				c.V0 = ((int)c.V1 < 2 ? 1u : 0u);
				if (c.V0 != 0u)
				{
					if (c.V1 != 0u)
					{
						goto L1;
					}
				}
				else
				{
					c.V0 = 2u;
					if (c.V1 != c.V0)
					{
						goto L1;
					}
					goto L0;
				}
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 4428u;
				c.RA = 2149341464u;
				InitializeEntity_cat(c, m);
				c.V0 = 2147745792u;
				c.V0 = p.ReadU32(c.V0 - 14380u);
				// Uses the same init data as the embers, then calls the routine at 2147745792 −
				// 14380 with A0 = 49153.
				c.A0 = 49153u;
				c.RA = 2149341484u;
				Dispatcher.Call(c, m, c.V0);
			}
			// Steps 0 and 1 both request nodes with A0 = 4 and A1 = 21. A −1 result skips all node
			// setup but still advances the step at 341.
			c.A0 = 4u;
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 14368u);
			c.A1 = 21u;
			c.RA = 2149341508u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = unchecked((uint)((int)-1));
			if (c.A0 == c.V0)
			{
				c.V0 = c.A0 << 1;
			}
			else
			{
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				// Uses the same 52-byte entry addressing and entity fields as
				// EntityLavaEmbers_cat.
				c.A3 = c.V0 + c.V1;
				c.V0 = p.ReadU32(c.S7 + 52u);
				c.V1 = 8388608u;
				p.WriteU32(c.S7 + 100u, c.A0);
				p.WriteU32(c.S7 + 124u, c.A3);
				c.V0 = c.V0 | c.V1;
				if (c.A3 == 0u)
				{
					p.WriteU32(c.S7 + 52u, c.V0);
				}
				else
				{
					p.WriteU32(c.S7 + 52u, c.V0);
					c.T2 = 15u;
					c.T1 = 532u;
					c.T0 = 133u;
					c.A2 = 195u;
					c.A1 = 31u;
					c.A0 = 1030u;
					do
					{
						Interrupts.Poll(c, m);
						// Gives each node fixed values. Bytes 36 and 48 get copies of what was
						// just written to 12 and 24 (133 and 195), read back from those bytes.
						p.WriteU8(c.A3 + 12u, (byte)c.T0);
						c.V0 = p.ReadU8(c.A3 + 12u);
						p.WriteU8(c.A3 + 24u, (byte)c.A2);
						c.V1 = p.ReadU8(c.A3 + 24u);
						p.WriteU16(c.A3 + 26u, (ushort)c.T2);
						p.WriteU16(c.A3 + 14u, (ushort)c.T1);
						p.WriteU16(c.A3 + 38u, (ushort)c.A1);
						p.WriteU16(c.A3 + 50u, (ushort)c.A0);
						p.WriteU8(c.A3 + 36u, (byte)c.V0);
						p.WriteU8(c.A3 + 48u, (byte)c.V1);
						c.A3 = p.ReadU32(c.A3);
					}
					while (c.A3 != 0u);
				}
				// Runs seven passes of three nodes each, 21 in all, matching A1 above. The chain
				// is followed with no null checks, so it must hold at least 21 nodes. Per pass,
				// bytes 4–6 and 28–30 of the three nodes get 64/16, 16/32 and 32/48, and the words
				// at 4 and 28 are copied to 16 and 40.
				c.A3 = p.ReadU32(c.S7 + 124u);
				c.S3 = 0u;
				c.T0 = 192u;
				c.A2 = 255u;
				c.T2 = 64u;
				c.A1 = 16u;
				c.T4 = 129u;
				c.T3 = 191u;
				c.A0 = 32u;
				c.T1 = 48u;
				do
				{
					Interrupts.Poll(c, m);
					p.WriteU8(c.A3 + 6u, (byte)c.T2);
					p.WriteU8(c.A3 + 5u, (byte)c.T2);
					p.WriteU8(c.A3 + 4u, (byte)c.T2);
					c.V0 = p.ReadU32(c.A3 + 4u);
					p.WriteU8(c.A3 + 30u, (byte)c.A1);
					p.WriteU8(c.A3 + 29u, (byte)c.A1);
					p.WriteU8(c.A3 + 28u, (byte)c.A1);
					c.V1 = p.ReadU32(c.A3 + 28u);
					p.WriteU8(c.A3 + 13u, (byte)c.T0);
					p.WriteU8(c.A3 + 25u, (byte)c.T0);
					p.WriteU8(c.A3 + 37u, (byte)c.A2);
					p.WriteU8(c.A3 + 49u, (byte)c.A2);
					p.WriteU32(c.A3 + 16u, c.V0);
					p.WriteU32(c.A3 + 40u, c.V1);
					c.A3 = p.ReadU32(c.A3);
					p.WriteU8(c.A3 + 6u, (byte)c.A1);
					p.WriteU8(c.A3 + 5u, (byte)c.A1);
					p.WriteU8(c.A3 + 4u, (byte)c.A1);
					c.V0 = p.ReadU32(c.A3 + 4u);
					p.WriteU8(c.A3 + 30u, (byte)c.A0);
					p.WriteU8(c.A3 + 29u, (byte)c.A0);
					p.WriteU8(c.A3 + 28u, (byte)c.A0);
					c.V1 = p.ReadU32(c.A3 + 28u);
					p.WriteU8(c.A3 + 13u, (byte)c.T4);
					p.WriteU8(c.A3 + 25u, (byte)c.T4);
					p.WriteU8(c.A3 + 37u, (byte)c.T3);
					p.WriteU8(c.A3 + 49u, (byte)c.T3);
					p.WriteU32(c.A3 + 16u, c.V0);
					p.WriteU32(c.A3 + 40u, c.V1);
					c.A3 = p.ReadU32(c.A3);
					p.WriteU8(c.A3 + 13u, (byte)c.T0);
					p.WriteU8(c.A3 + 25u, (byte)c.T0);
					p.WriteU8(c.A3 + 37u, (byte)c.A2);
					p.WriteU8(c.A3 + 49u, (byte)c.A2);
					p.WriteU8(c.A3 + 6u, (byte)c.A0);
					p.WriteU8(c.A3 + 5u, (byte)c.A0);
					p.WriteU8(c.A3 + 4u, (byte)c.A0);
					c.V0 = p.ReadU32(c.A3 + 4u);
					p.WriteU8(c.A3 + 30u, (byte)c.T1);
					p.WriteU8(c.A3 + 29u, (byte)c.T1);
					p.WriteU8(c.A3 + 28u, (byte)c.T1);
					c.V1 = p.ReadU32(c.A3 + 28u);
					c.S3 = c.S3 + 1u;
					p.WriteU32(c.A3 + 16u, c.V0);
					c.V0 = ((int)c.S3 < 7 ? 1u : 0u);
					p.WriteU32(c.A3 + 40u, c.V1);
					c.A3 = p.ReadU32(c.A3);
				}
				while (c.V0 != 0u);
			}
			// Advances the step (0→1, 1→2) and sets the toggle at 46 to 1, then drops into the
			// drawing at L0 in this same call.
			c.V0 = p.ReadU16(c.S7 + 44u);
			c.V1 = 1u;
			p.WriteU16(c.S7 + 46u, (ushort)c.V1);
			c.V0 = c.V0 + 1u;
			p.WriteU16(c.S7 + 44u, (ushort)c.V0);
			L0:
			c.A0 = 192u;
			c.RA = 2149341936u;
			SoTN_main.SetGeomScreen(c, m);
			c.A0 = 128u;
			c.A1 = 128u;
			c.RA = 2149341948u;
			SoTN_main.SetGeomOffset(c, m);
			// Reduces byte 2 of the entity to 0..63: it starts from that byte minus 256 and adds
			// 64 until the low 16 bits are non-negative. 100 gives −156, −92, −28, 36; 64 gives 0.
			// Subtracting 128 at 377 then yields −128..−65.
			c.V0 = p.ReadU8(c.S7 + 2u);
			c.V0 = c.V0 - 256u;
			if ((int)c.V0 >= 0)
			{
				c.S6 = c.V0;
			}
			else
			{
				c.S6 = c.V0;
				c.V0 = c.S6 + 64u;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.S6 = c.V0;
					c.V0 = c.V0 << 16;
					if ((int)c.V0 >= 0)
					{
						break;
					}
					else { c.V0 = c.S6 + 64u; }
				}
				c.V0 = c.S6 + 64u;
			}
			c.S6 = c.S6 - 128u;
			c.S3 = 0u;
			c.S2 = c.SP + 40u;
			c.FP = c.SP + 24u;
			c.S5 = c.SP + 72u;
			c.S4 = c.SP + 76u;
			// Handles eight columns, i = 0..7. Each builds two transforms and projects four points
			// into 16 bytes at 528482304 + 16·i: offsets 0 and 4 from the first transform, 8 and
			// 12 from the second.
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8708u;
				c.A1 = c.S2;
				c.RA = 2149342028u;
				SoTN_main.RotMatrix(c, m);
				c.A0 = 682u;
				c.A1 = c.S2;
				c.RA = 2149342040u;
				SoTN_main.RotMatrixX(c, m);
				c.A0 = c.S2;
				c.A1 = c.FP;
				// Translation X = 64·i + S6 − 128; for i = 2 and S6 = −92 this gives −92. The
				// upper transform rotates by 682 about X and uses Y = −120 (4294967176) and Z =
				// 200.
				c.S0 = c.S3 << 6;
				c.V0 = c.S6 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.S0 = c.S0 + c.V0;
				c.S0 = c.S0 - 128u;
				c.V0 = 4294967176u;
				c.T5 = 200u;
				p.WriteU32(c.SP + 24u, c.S0);
				p.WriteU32(c.SP + 28u, c.V0);
				p.WriteU32(c.SP + 32u, c.T5);
				c.RA = 2149342092u;
				SoTN_main.TransMatrix(c, m);
				c.A0 = c.S2;
				c.RA = 2149342100u;
				SoTN_main.SetRotMatrix(c, m);
				c.A0 = c.S2;
				c.RA = 2149342108u;
				SoTN_main.SetTransMatrix(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8676u;
				c.S1 = c.S3 << 4;
				c.A1 = 528482304u;
				c.A1 = c.S1 + c.A1;
				c.A2 = c.S5;
				c.A3 = c.S4;
				c.RA = 2149342140u;
				SoTN_main.RotTransPers(c, m);
				c.A1 = 528482304u;
				c.A1 = c.A1 | 4u;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8684u;
				c.A1 = c.S1 + c.A1;
				c.A2 = c.S5;
				c.A3 = c.S4;
				c.RA = 2149342172u;
				SoTN_main.RotTransPers(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8708u;
				c.A1 = c.S2;
				c.RA = 2149342188u;
				SoTN_main.RotMatrix(c, m);
				// The lower transform rotates by −682 about X and uses Y = 48, with the same X and
				// Z.
				c.A0 = 4294966614u;
				c.A1 = c.S2;
				c.RA = 2149342200u;
				SoTN_main.RotMatrixX(c, m);
				c.A0 = c.S2;
				c.A1 = c.FP;
				c.V0 = 48u;
				c.T5 = 200u;
				p.WriteU32(c.SP + 24u, c.S0);
				p.WriteU32(c.SP + 28u, c.V0);
				p.WriteU32(c.SP + 32u, c.T5);
				c.RA = 2149342232u;
				SoTN_main.TransMatrix(c, m);
				c.A0 = c.S2;
				c.RA = 2149342240u;
				SoTN_main.SetRotMatrix(c, m);
				c.A0 = c.S2;
				c.RA = 2149342248u;
				SoTN_main.SetTransMatrix(c, m);
				c.A1 = 528482304u;
				c.A1 = c.A1 | 8u;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8692u;
				c.A1 = c.S1 + c.A1;
				c.A2 = c.S5;
				c.A3 = c.S4;
				c.RA = 2149342280u;
				SoTN_main.RotTransPers(c, m);
				c.A1 = 528482304u;
				c.A1 = c.A1 | 12u;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 8700u;
				c.A1 = c.S1 + c.A1;
				c.A2 = c.S5;
				c.A3 = c.S4;
				c.RA = 2149342312u;
				SoTN_main.RotTransPers(c, m);
				c.S3 = c.S3 + 1u;
				c.V0 = ((int)c.S3 < 8 ? 1u : 0u);
				if (c.V0 == 0u)
				{
					break;
				}
				c.T1 = 528482304u;
			}
			c.T1 = 528482304u;
			// Builds seven bands, i = 0..6, each joining column i with column i+1 (the word 16
			// bytes on), so all eight projected columns are used. The three nodes per band take
			// their vertex words 8, 20, 32, 44 from point pairs 0/1, 1/2 and 2/3 of the two
			// columns.
			c.A3 = p.ReadU32(c.S7 + 124u);
			c.S3 = 0u;
			c.T1 = c.T1 | 16u;
			c.T0 = 528482304u;
			while (true)
			{
				Interrupts.Poll(c, m);
				c.A0 = 528482304u;
				c.A0 = c.A0 | 4u;
				c.V1 = 528482304u;
				c.A2 = c.S3 << 4;
				c.A0 = c.A2 + c.A0;
				c.V0 = p.ReadU32(c.T0);
				c.V1 = c.V1 | 20u;
				p.WriteU32(c.A3 + 8u, c.V0);
				c.V0 = p.ReadU32(c.T1);
				c.V1 = c.A2 + c.V1;
				p.WriteU32(c.A3 + 20u, c.V0);
				c.V0 = p.ReadU32(c.A0);
				c.A1 = 528482304u;
				p.WriteU32(c.A3 + 32u, c.V0);
				c.V0 = p.ReadU32(c.V1);
				c.A1 = c.A1 | 8u;
				p.WriteU32(c.A3 + 44u, c.V0);
				c.A3 = p.ReadU32(c.A3);
				c.V0 = p.ReadU32(c.A0);
				c.A1 = c.A2 + c.A1;
				p.WriteU32(c.A3 + 8u, c.V0);
				c.V0 = p.ReadU32(c.V1);
				c.V1 = 528482304u;
				c.V1 = c.V1 | 24u;
				p.WriteU32(c.A3 + 20u, c.V0);
				c.V0 = p.ReadU32(c.A1);
				c.V1 = c.A2 + c.V1;
				p.WriteU32(c.A3 + 32u, c.V0);
				c.V0 = p.ReadU32(c.V1);
				p.WriteU32(c.A3 + 44u, c.V0);
				c.A3 = p.ReadU32(c.A3);
				c.V0 = p.ReadU32(c.A1);
				p.WriteU32(c.A3 + 8u, c.V0);
				c.V0 = p.ReadU32(c.V1);
				c.T0 = c.T0 + 16u;
				p.WriteU32(c.A3 + 20u, c.V0);
				c.At = 528482304u;
				c.At = c.A2 + c.At;
				c.V0 = p.ReadU32(c.At + 12u);
				c.S3 = c.S3 + 1u;
				p.WriteU32(c.A3 + 32u, c.V0);
				c.At = 528482304u;
				c.At = c.A2 + c.At;
				c.V0 = p.ReadU32(c.At + 28u);
				p.WriteU32(c.A3 + 44u, c.V0);
				c.V0 = ((int)c.S3 < 7 ? 1u : 0u);
				c.A3 = p.ReadU32(c.A3);
				if (c.V0 == 0u)
				{
					break;
				}
				c.T1 = c.T1 + 16u;
			}
			c.T1 = c.T1 + 16u;
			// Every fourth value of the shared counter (low two bits zero) flips the toggle at 46.
			c.V0 = 2147745792u;
			c.V0 = p.ReadU32(c.V0 - 13928u);
			c.V0 = c.V0 & 3u;
			if (c.V0 == 0u)
			{
				c.V0 = p.ReadU16(c.S7 + 46u);
				c.V0 = c.V0 ^ 1u;
				p.WriteU16(c.S7 + 46u, (ushort)c.V0);
			}
			// Each node's halfword 14 becomes 532 while the toggle is set and 533 while it is
			// clear, so it alternates every four counts.
			c.A3 = p.ReadU32(c.S7 + 124u);
			if (c.A3 == 0u)
			{
				c.A0 = 532u;
			}
			else
			{
				c.A0 = 532u;
				c.V1 = 533u;
				do
				{
					Interrupts.Poll(c, m);
					c.V0 = p.ReadU16(c.S7 + 46u);
					if (c.V0 != 0u)
					{
						p.WriteU16(c.A3 + 14u, (ushort)c.A0);
					}
					else
					{
						p.WriteU16(c.A3 + 14u, (ushort)c.V1);
					}
					c.A3 = p.ReadU32(c.A3);
				}
				while (c.A3 != 0u);
			}
			// Common exit: restores all saved registers and releases the 120-byte frame.
			L1:
			c.RA = p.ReadU32(c.SP + 116u);
			c.FP = p.ReadU32(c.SP + 112u);
			c.S7 = p.ReadU32(c.SP + 108u);
			c.S6 = p.ReadU32(c.SP + 104u);
			c.S5 = p.ReadU32(c.SP + 100u);
			c.S4 = p.ReadU32(c.SP + 96u);
			c.S3 = p.ReadU32(c.SP + 92u);
			c.S2 = p.ReadU32(c.SP + 88u);
			c.S1 = p.ReadU32(c.SP + 84u);
			c.S0 = p.ReadU32(c.SP + 80u);
			c.SP = c.SP + 120u;
		}
	}
}
