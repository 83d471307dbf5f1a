namespace Recompiled;

using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

public static partial class SoTN_dra
{
	// func_8010183C — returns 1 on most paths, writes 51 at 0x80137990 if it holds 21
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_8010183C(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		// A0 selects the mode. 0 sets the word at 0x80137990 to 1 only if it is zero, 1 changes 21
		// to 51, and any other value just returns 1.
		if (c.A0 == 0)
		{
			c.V0 = 1; /* ori */
			c.V1 = 2148728832; /* lui 0x8013 */
			c.V1 = c.V1 + 31120;
			c.V0 = mem.ReadU32(c.V1);
			// A nonzero word is left as it is and the call returns 0.
			if (c.V0 != 0) { c.V0 = 0; return; }
			c.V0 = 0; /* ori */
			c.V0 = 1; /* ori */
			mem.WriteU32(c.V1, c.V0);
			return;
		}
		c.V0 = 1; /* ori */
		if (c.A0 != c.V0) { c.V0 = 1; return; }
		c.V0 = 1; /* ori */
		c.A0 = 2148728832; /* lui 0x8013 */
		c.A0 = c.A0 + 31120;
		c.V1 = mem.ReadU32(c.A0);
		c.V0 = 21; /* ori */
		// Any value other than 21 is left unchanged and the call returns 0.
		if (c.V1 != c.V0) { c.V0 = 0; return; }
		c.V0 = 0; /* ori */
		c.V0 = 51; /* ori */
		mem.WriteU32(c.A0, c.V0);
		c.V0 = 1;
	}

	// DrawHud — draws the HUD, then lets WidescreenPatch.PostDrawHud adjust it
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void DrawHud(CpuContext c, IMemory m)
	{
		DrawHud_Impl(c, m);
		// This runs second so it sees the primitives DrawHud_Impl has just written.
		WidescreenPatch.PostDrawHud(c, m);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void DrawHud_Impl(CpuContext c, IMemory m)
	{
		PSMemory mem = (PSMemory)m;
		c.V0 = 2148073472; /* lui 0x8009 */
		c.V0 = mem.ReadU32(c.V0 + 31648);
		c.V1 = 2148073472; /* lui 0x8009 */
		c.V1 = mem.ReadU32(c.V1 + 29856);
		// The 48-byte frame saves RA, S1 and S0 at 40, 36 and 32. Offsets 16 to 24 carry the stack
		// arguments of the rectangle setters.
		c.SP = c.SP - 48;
		mem.WriteU32(c.SP + 40, c.RA);
		mem.WriteU32(c.SP + 36, c.S1);
		mem.WriteU32(c.SP + 32, c.S0);
		c.At = 2148794368; /* lui 0x8014 */
		mem.WriteU32(c.At - 18968, 0);
		c.At = 2148728832; /* lui 0x8013 */
		mem.WriteU32(c.At + 31128, 0);
		c.At = 2148728832; /* lui 0x8013 */
		mem.WriteU32(c.At + 31084, c.V0);
		// Richter's HUD is drawn when V1 holds 31, or else when the word at 0x8003C9A0 is nonzero.
		// Only when both fail is the alternative display built.
		bool drawRichterHud = true;
		c.V0 = 31; /* ori */
		if (c.V1 != c.V0)
		{
			c.V0 = 2147745792; /* lui 0x8004 */
			c.V0 = mem.ReadU32(c.V0 - 13920);
			if (c.V0 == 0) { drawRichterHud = false; }
			c.A0 = 4; /* ori */
		}
		if (drawRichterHud)
		{
			c.RA = 2148538620; // return address
			DrawRichterHud(c, m);
		}
		else
		{
			c.A1 = 14; /* ori */
			c.RA = 2148538636; // return address
			AllocPrimitivesReverse(c, m);
			c.At = 2148728832; /* lui 0x8013 */
			mem.WriteU32(c.At + 31088, c.V0);
			// V1 = ((3·V0)·4 + V0)·4 = V0·52, one primitive per 52 bytes. Index 3 gives S0 =
			// 0x80086FEC + 156.
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 2148007936; /* lui 0x8008 */
			c.V0 = c.V0 + 28652;
			c.S0 = c.V1 + c.V0;
			if (c.S0 == 0)
			{
				c.S1 = 0;
			}
			else
			{
				c.S1 = 0; /* or */
				// This follows the chain through the next pointer at offset 0 until it is zero. S1
				// indexes byte tables spaced 16 bytes apart.
				while (true)
				{
					Interrupts.Poll(c, m);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.S1;
					c.V0 = mem.ReadU8(c.At + 12088);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.S1;
					c.A1 = mem.ReadU8(c.At + 12008);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.S1;
					c.A2 = mem.ReadU8(c.At + 12024);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.S1;
					c.A3 = mem.ReadU8(c.At + 12072);
					mem.WriteU32(c.SP + 16, c.V0);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.S1;
					c.V0 = mem.ReadU8(c.At + 12040);
					mem.WriteU32(c.SP + 20, c.V0);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.S1;
					c.V0 = mem.ReadU8(c.At + 12056);
					c.A0 = c.S0; /* or */
					mem.WriteU32(c.SP + 24, c.V0);
					c.RA = 2148538780; // return address
					SetTexturedPrimRect_dra(c, m);
					// The halfword tables at 12104 and 12132 are indexed by S1·2.
					c.V0 = 31; /* ori */
					c.A0 = c.S1 << 1;
					mem.WriteU16(c.S0 + 26, (ushort)c.V0);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.A0;
					c.V1 = mem.ReadU16(c.At + 12104);
					c.V0 = 496; /* ori */
					mem.WriteU16(c.S0 + 38, (ushort)c.V0);
					mem.WriteU16(c.S0 + 14, (ushort)c.V1);
					c.At = 2148139008; /* lui 0x800A */
					c.At = c.At + c.A0;
					c.V0 = mem.ReadU16(c.At + 12132);
					mem.WriteU16(c.S0 + 50, (ushort)c.V0);
					c.V0 = 5; /* ori */
					// Only index 5 also gets a plain rectangle from entry 5 of the byte tables,
					// then copies four halfwords between its own fields.
					if (c.S1 != c.V0)
					{
						c.V0 = 1; /* ori */
					}
					else
					{
						c.V0 = 1; /* ori */
						c.A1 = 2148139008; /* lui 0x800A */
						c.A1 = mem.ReadU8(c.A1 + 12013);
						c.A2 = 2148139008; /* lui 0x800A */
						c.A2 = mem.ReadU8(c.A2 + 12029);
						c.A3 = 2148139008; /* lui 0x800A */
						c.A3 = mem.ReadU8(c.A3 + 12093);
						c.V0 = 2148139008; /* lui 0x800A */
						c.V0 = mem.ReadU8(c.V0 + 12077);
						c.A0 = c.S0; /* or */
						mem.WriteU32(c.SP + 16, c.V0);
						c.RA = 2148538892; // return address
						SetPrimRect_dra(c, m);
						c.V0 = mem.ReadU16(c.S0 + 34);
						c.V1 = mem.ReadU16(c.S0 + 8);
						c.A0 = mem.ReadU16(c.S0 + 44);
						c.A1 = mem.ReadU16(c.S0 + 22);
						mem.WriteU16(c.S0 + 10, (ushort)c.V0);
						mem.WriteU16(c.S0 + 20, (ushort)c.V1);
						mem.WriteU16(c.S0 + 32, (ushort)c.A0);
						mem.WriteU16(c.S0 + 46, (ushort)c.A1);
						c.V0 = 1; /* ori */
					}
					// V0 is 1 on both branches, so only index 1 gets random bytes: rand()+8
					// truncated, and (rand()&7)+1, in 1 to 8.
					if (c.S1 == c.V0)
					{
						mem.WriteU8(c.S0 + 19, (byte)0);
						c.RA = 2148538944; // return address
						SoTN_main.rand(c, m);
						c.V0 = c.V0 + 8;
						mem.WriteU8(c.S0 + 31, (byte)c.V0);
						c.RA = 2148538956; // return address
						SoTN_main.rand(c, m);
						c.V0 = c.V0 & 7;
						c.V0 = c.V0 + 1;
						mem.WriteU8(c.S0 + 43, (byte)c.V0);
					}
					c.S0 = mem.ReadU32(c.S0);
					if (c.S0 == 0) break;
					c.S1 = c.S1 + 1;
				}
				c.S1 = c.S1 + 1;
			}
		}
		c.RA = mem.ReadU32(c.SP + 40);
		c.S1 = mem.ReadU32(c.SP + 36);
		c.S0 = mem.ReadU32(c.SP + 32);
		c.SP = c.SP + 48;
	}

#if false // Left out of the build (see README): needs DrawHudSubweapon_Impl, which nothing defines
	// DrawHudSubweapon — draws the subweapon HUD, then lets WidescreenPatch.PostDrawHudSubweapon adjust it
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void DrawHudSubweapon(CpuContext c, IMemory m)
	{
		DrawHudSubweapon_Impl(c, m);
		WidescreenPatch.PostDrawHudSubweapon(c, m);
	}
#endif
}
