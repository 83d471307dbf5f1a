/*
 * Clears and draws fixed-size 188-byte records in a table of 256 slots, working directly on
 * emulated CPU registers and memory. DestroyEntity_dra runs a pre-hook and, unless it returns
 * false, the implementation frees an attached resource when a flag bit is set and then zeroes the
 * whole record. DestroyEntitiesFromIndex_dra turns a 16-bit index into a slot address and destroys
 * every slot from there to the table end. DrawEntitiesHitbox walks the same table, appends one
 * 16-byte primitive per active slot while a shared counter stays below 256, and then adds one
 * draw-mode primitive. Each method saves the callee-saved registers and RA in its own stack frame
 * and restores them before returning.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
	public static partial class SoTN_dra
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DestroyEntity_dra(CpuContext c, IMemory m)
		{
			// When PreHook.Run returns false the implementation is skipped, so nothing is freed or
			// cleared.
			if (!PreHook.Run(WidescreenPatch.PreDestroyPlayerEntity, c, m))
				return;
			DestroyEntity_dra_Impl(c, m);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DestroyEntity_dra_Impl(CpuContext c, IMemory m)
		{
			var a = (PSMemory)m;
			
			// S0 and RA are saved at offsets 16 and 20 because S0 must keep the record pointer
			// across the FreePrimitives call.
			c.SP -= 24;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 20, c.RA);
			// Bit 23 (0x800000) of the word at offset 52 gates FreePrimitives, which gets the word
			// at offset 100; this must run before the clear below, which zeroes both fields.
			c.V0 = a.ReadU32(c.S0 + 52);
			c.V1 = 8388608;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0)
			{
				c.A0 = a.ReadU32(c.S0 + 100);
				c.RA = 0x801065C0;
				FreePrimitives(c, m);
			}
			// V1 counts 0 to 46 with one write each, so 47 × 4 = 188 bytes are zeroed, the same
			// stride the other methods step by.
			c.A0 = c.S0;
			c.A1 = 47;
			c.V1 = 0;
			while (true) {
				Interrupts.Poll(c, m);
				a.WriteU32(c.A0, 0);
				c.V1 = c.V1 + 1;
				c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
				if (c.V0 == 0)
					break;
				c.A0 = c.A0 + 4;
			}
			// After the loop A0 points at the last cleared word; this leaves it at record + 188.
			c.A0 = c.A0 + 4;
			c.RA = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DestroyEntitiesFromIndex_dra(CpuContext c, IMemory m)
		{
			var a = (PSMemory)m;
			
			c.SP = c.SP - 32;
			// The shift pair sign-extends the low 16 bits of the index, so 0xFFFF becomes -1.
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			// Multiplies by 188 without a multiply: ((3i << 4) - i) << 2; for index 2, ((6 << 4) -
			// 2) << 2 = 94 × 4 = 376.
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 4;
			c.V0 = c.V0 - c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80070000;
			c.V1 = c.V1 + 13272;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.V0 + c.V1;
			c.V1 = 0x80080000;
			// The end bound lies 48128 bytes past the base, exactly 256 slots of 188 bytes.
			c.V1 = c.V1 - 4136;
			// The comparison is unsigned; if the start is not below the end nothing is destroyed,
			// otherwise the do-while runs at least once.
			c.V0 = (c.S0 < c.V1) ? 1u : 0u;
			a.WriteU32(c.SP + 24, c.RA);
			if (c.V0 == 0)
			{
				a.WriteU32(c.SP + 20, c.S1);
			}
			else
			{
				a.WriteU32(c.SP + 20, c.S1);
				c.S1 = c.V1;
				do {
					Interrupts.Poll(c, m);
					c.A0 = c.S0;
					c.RA = 0x80106648;
					// Goes through the hooked entry point, so the pre-hook runs once per slot.
					DestroyEntity_dra(c, m);
					c.S0 = c.S0 + 188;
					c.V0 = (c.S0 < c.S1) ? 1u : 0u;
				} while (c.V0 != 0);
			}
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void DrawEntitiesHitbox(CpuContext c, IMemory m)
		{
			var a = (PSMemory)m;
			
			c.SP = c.SP - 80;
			// V1 = 0x13FF4 (81908), the offset of an array of 16-byte primitives inside the block
			// whose address is loaded below.
			c.V1 = 65536;
			c.V1 = c.V1 | 16372;
			a.WriteU32(c.SP + 72, c.FP);
			// FP stays 496, so every AddPrim call links into word 496 of the table at block + 1140
			// held in S7.
			c.FP = 496;
			a.WriteU32(c.SP + 56, c.S4);
			c.S4 = 0;
			a.WriteU32(c.SP + 60, c.S5);
			c.S5 = 0x80070000;
			c.S5 = c.S5 + 13272;
			a.WriteU32(c.SP + 52, c.S3);
			c.S3 = 255;
			a.WriteU32(c.SP + 24, c.A0);
			c.A0 = 2147942400;
			c.A0 = a.ReadU32(c.A0 - 15492);
			c.V0 = 2148073472;
			c.V0 = c.V0 + 31044;
			a.WriteU32(c.SP + 64, c.S6);
			c.S6 = c.V0;
			a.WriteU32(c.SP + 44, c.S1);
			// S1 is slot + 71, so fields are read at negative offsets: S1 - 11 is offset 60, S1 -
			// 1 and S1 are offsets 70 and 71.
			c.S1 = c.S5 + 71;
			a.WriteU32(c.SP + 76, c.RA);
			a.WriteU32(c.SP + 68, c.S7);
			a.WriteU32(c.SP + 48, c.S2);
			a.WriteU32(c.SP + 40, c.S0);
			c.V0 = a.ReadU32(c.S6);
			c.S7 = c.A0 + 1140;
			c.V0 = c.V0 << 4;
			c.V0 = c.V0 + c.V1;
			// The next free primitive is at block + 81908 + count × 16; S0 = S2 + 14 puts its
			// offsets 4 to 14 at S0 - 10 to S0.
			c.S2 = c.V0 + c.A0;
			c.V1 = 2148073472;
			c.V1 = a.ReadU32(c.V1 + 31020);
			c.S0 = c.S2 + 14;
			c.V0 = c.V1 << 1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 2;
			// A second counter selects a 12-byte record at block + 3188 + count × 12 for the
			// draw-mode primitive; its address waits at SP + 32.
			c.V0 = c.V0 + 3188;
			c.V0 = c.V0 + c.A0;
			a.WriteU32(c.SP + 32, c.V0);
			bool primsFull = false;
			while (true)
			{
				Interrupts.Poll(c, m);
				// A zero halfword at offset 60 skips the slot.
				c.V0 = a.ReadU16(c.S1 - 11);
				if (c.V0 != 0)
				{
					c.V0 = 2148073472;
					c.V0 = a.ReadU32(c.V0 + 31044);
					c.V0 = (c.V0 < 256u) ? 1u : 0u;
					// V0 becomes 1 here because S4 is below 64, so the second pass still starts at
					// this same slot, meets the limit again and exits at once.
					if (c.V0 == 0u)
					{
						c.V0 = ((int)c.S4 < 256) ? 1u : 0u;
						primsFull = true;
						break;
					}
					c.V0 = ((int)c.S4 < 256) ? 1u : 0u;
					// The first coordinate is the halfword at +2 plus a global, then plus or minus
					// the one at +16 as the halfword at +20 is zero or not; example 100 + 0 + 5 =
					// 105.
					c.V0 = a.ReadU16(c.S1 - 65);
					c.V1 = 0x80070000;
					c.V1 = a.ReadU16(c.V1 - 15456);
					c.A0 = a.ReadU16(c.S1 - 69);
					c.V0 = c.V0 + c.V1;
					c.A1 = c.V0;
					c.V0 = 0x80070000;
					c.V0 = a.ReadU16(c.V0 - 15460);
					c.V1 = a.ReadU16(c.S1 - 51);
					if (c.V1 == 0)
					{
						c.A0 = c.A0 + c.V0;
						c.V0 = a.ReadU16(c.S1 - 55);
						c.A0 = c.V0 + c.A0;
					}
					else
					{
						c.A0 = c.A0 + c.V0;
						c.V0 = a.ReadU16(c.S1 - 55);
						c.A0 = c.A0 - c.V0;
					}
					c.V0 = a.ReadU16(c.S1 - 53);
					a.WriteU8(c.S0 - 10, (byte)(c.S3 & 0xFF));
					a.WriteU8(c.S0 - 9, (byte)(c.S3 & 0xFF));
					a.WriteU8(c.S0 - 8, (byte)(c.S3 & 0xFF));
					c.V1 = a.ReadU16(c.S1 - 11);
					c.A1 = c.A1 + c.V0;
					c.V0 = 2;
					// In this pass value 2 sets the bytes to 0, 255, 0; other values keep 255,
					// 255, 255.
					if (c.V1 == c.V0)
					{
						a.WriteU8(c.S0 - 10, 0);
						a.WriteU8(c.S0 - 9, (byte)(c.S3 & 0xFF));
						a.WriteU8(c.S0 - 8, 0);
					}
					// Bytes +70 and +71 are half-sizes: half-size 8 around 105 gives start 97 and
					// size 16, each kept to 16 bits.
					c.V0 = a.ReadU8(c.S1 - 1);
					c.V0 = c.A0 - c.V0;
					a.WriteU16(c.S0 - 6, (ushort)(c.V0 & 0xFFFF));
					c.V0 = a.ReadU8(c.S1);
					c.V0 = c.A1 - c.V0;
					a.WriteU16(c.S0 - 4, (ushort)(c.V0 & 0xFFFF));
					c.V0 = a.ReadU8(c.S1 - 1);
					c.A0 = c.S2;
					c.V0 = c.V0 << 1;
					a.WriteU16(c.S0 - 2, (ushort)(c.V0 & 0xFFFF));
					c.V0 = a.ReadU8(c.S1);
					c.A1 = 1;
					c.V0 = c.V0 << 1;
					a.WriteU16(c.S0, (ushort)(c.V0 & 0xFFFF));
					c.RA = 2148558832;
					// SetSemiTrans with 1 marks the primitive semi-transparent before AddPrim
					// links it; the counter increment moves to the next buffer slot.
					SoTN_main.SetSemiTrans(c, m);
					c.A0 = c.FP << 2;
					c.A0 = c.S7 + c.A0;
					c.A1 = c.S2;
					c.RA = 2148558848;
					SoTN_main.AddPrim(c, m);
					c.S0 = c.S0 + 16;
					c.V0 = a.ReadU32(c.S6);
					c.S2 = c.S2 + 16;
					c.V0 = c.V0 + 1;
					a.WriteU32(c.S6, c.V0);
				}
				c.S4 = c.S4 + 1;
				c.S1 = c.S1 + 188;
				c.V0 = ((int)c.S4 < 64) ? 1u : 0u;
				if (c.V0 == 0u)
					break;
				c.S5 = c.S5 + 188;
			}
			if (!primsFull)
			{
				// On a normal exit S5 moves to slot 64 and V0 = 1, so the second pass covers slots
				// 64 to 255.
				c.S5 = c.S5 + 188;
				c.V0 = ((int)c.S4 < 256) ? 1u : 0u;
			}
			
			if (c.V0 == 0)
			{
				c.S0 = c.S2 + 14;
			}
			else
			{
				c.S0 = c.S2 + 14;
				c.S3 = 255;
				c.S1 = c.S5 + 71;
				while (true)
				{
					Interrupts.Poll(c, m);
					c.V0 = a.ReadU16(c.S1 - 11);
					if (c.V0 != 0)
					{
						c.V0 = 2148073472;
						c.V0 = a.ReadU32(c.V0 + 31044);
						c.V0 = (c.V0 < 256u) ? 1u : 0u;
						if (c.V0 == 0)
							break;
						c.V0 = a.ReadU16(c.S1 - 65);
						c.V1 = 0x80070000;
						c.V1 = a.ReadU16(c.V1 - 15456);
						c.A0 = a.ReadU16(c.S1 - 69);
						c.V0 = c.V0 + c.V1;
						c.A1 = c.V0;
						c.V0 = 0x80070000;
						c.V0 = a.ReadU16(c.V0 - 15460);
						c.V1 = a.ReadU16(c.S1 - 51);
						if (c.V1 == 0)
						{
							c.A0 = c.A0 + c.V0;
							c.V0 = a.ReadU16(c.S1 - 55);
							c.A0 = c.V0 + c.A0;
						}
						else
						{
							c.A0 = c.A0 + c.V0;
							c.V0 = a.ReadU16(c.S1 - 55);
							c.A0 = c.A0 - c.V0;
						}
						c.V0 = a.ReadU16(c.S1 - 53);
						a.WriteU8(c.S0 - 10, (byte)(c.S3 & 0xFF));
						a.WriteU8(c.S0 - 9, (byte)(c.S3 & 0xFF));
						a.WriteU8(c.S0 - 8, (byte)(c.S3 & 0xFF));
						c.V1 = a.ReadU16(c.S1 - 11);
						c.A1 = c.A1 + c.V0;
						c.V0 = 1;
						// This pass colours by offset 60: 1 gives 255, 0, 0; 2 gives 0, 0, 255; 3
						// gives 255, 0, 255; others keep white.
						if (c.V1 != c.V0)
						{
							c.V0 = 2;
						}
						else
						{
							c.V0 = 2;
							a.WriteU8(c.S0 - 10, (byte)(c.S3 & 0xFF));
							a.WriteU8(c.S0 - 9, 0);
							a.WriteU8(c.S0 - 8, 0);
							c.V1 = a.ReadU16(c.S1 - 11);
						}
						if (c.V1 == c.V0)
						{
							a.WriteU8(c.S0 - 10, 0);
							a.WriteU8(c.S0 - 9, 0);
							a.WriteU8(c.S0 - 8, (byte)(c.S3 & 0xFF));
						}
						c.V1 = a.ReadU16(c.S1 - 11);
						c.V0 = 3;
						if (c.V1 == c.V0)
						{
							a.WriteU8(c.S0 - 10, (byte)(c.S3 & 0xFF));
							a.WriteU8(c.S0 - 9, 0);
							a.WriteU8(c.S0 - 8, (byte)(c.S3 & 0xFF));
						}
						c.V0 = a.ReadU8(c.S1 - 1);
						c.V0 = c.A0 - c.V0;
						a.WriteU16(c.S0 - 6, (ushort)(c.V0 & 0xFFFF));
						c.V0 = a.ReadU8(c.S1);
						c.V0 = c.A1 - c.V0;
						a.WriteU16(c.S0 - 4, (ushort)(c.V0 & 0xFFFF));
						c.V0 = a.ReadU8(c.S1 - 1);
						c.A0 = c.S2;
						c.V0 = c.V0 << 1;
						a.WriteU16(c.S0 - 2, (ushort)(c.V0 & 0xFFFF));
						c.V0 = a.ReadU8(c.S1);
						c.A1 = 1;
						c.V0 = c.V0 << 1;
						a.WriteU16(c.S0, (ushort)(c.V0 & 0xFFFF));
						c.RA = 2148559192;
						SoTN_main.SetSemiTrans(c, m);
						c.A0 = c.FP << 2;
						c.A0 = c.S7 + c.A0;
						c.A1 = c.S2;
						c.RA = 2148559208;
						SoTN_main.AddPrim(c, m);
						c.S0 = c.S0 + 16;
						c.V1 = 2148073472;
						c.V1 = c.V1 + 31044;
						c.V0 = a.ReadU32(c.V1);
						c.S2 = c.S2 + 16;
						c.V0 = c.V0 + 1;
						a.WriteU32(c.V1, c.V0);
					}
					c.S4 = c.S4 + 1;
					c.V0 = ((int)c.S4 < 256) ? 1u : 0u;
					if (c.V0 == 0)
						break;
					c.S1 = c.S1 + 188;
				}
				c.S1 = c.S1 + 188;
			}
			
			c.S0 = 2148073472;
			c.S0 = c.S0 + 31020;
			c.V0 = a.ReadU32(c.S0);
			// Added only while its counter is below 1024; SetDrawMode gets (argument - 1) << 5 as
			// the texture-page value, argument 2 giving 32.
			c.V0 = (c.V0 < 1024u) ? 1u : 0u;
			if (c.V0 == 0)
			{
				c.A1 = 0;
			}
			else
			{
				c.A1 = 0;
				c.V0 = 0x800B0000;
				c.V0 = c.V0 - 12928;
				c.A0 = a.ReadU32(c.SP + 32);
				c.T0 = a.ReadU32(c.SP + 24);
				c.A2 = 0;
				a.WriteU32(c.SP + 16, c.V0);
				c.A3 = c.T0 - 1;
				c.A3 = c.A3 << 5;
				c.RA = 2148559316;
				SoTN_main.SetDrawMode(c, m);
				c.A0 = c.FP << 2;
				c.A1 = a.ReadU32(c.SP + 32);
				c.A0 = c.S7 + c.A0;
				c.RA = 2148559332;
				SoTN_main.AddPrim(c, m);
				c.V0 = a.ReadU32(c.S0);
				c.V0 = c.V0 + 1;
				a.WriteU32(c.S0, c.V0);
			}
			c.RA = a.ReadU32(c.SP + 76);
			c.FP = a.ReadU32(c.SP + 72);
			c.S7 = a.ReadU32(c.SP + 68);
			c.S6 = a.ReadU32(c.SP + 64);
			c.S5 = a.ReadU32(c.SP + 60);
			c.S4 = a.ReadU32(c.SP + 56);
			c.S3 = a.ReadU32(c.SP + 52);
			c.S2 = a.ReadU32(c.SP + 48);
			c.S1 = a.ReadU32(c.SP + 44);
			c.S0 = a.ReadU32(c.SP + 40);
			c.SP = c.SP + 80;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_80106A28(CpuContext c, IMemory m)
		{
			// When the pre-hook returns false, func_80106A28_Impl is not run.
			if (!PreHook.Run(Recompiled.Translation.FontPatches.PrepareBiosFallback, c, m))
				return;
			func_80106A28_Impl(c, m);
		}	
	}
}
