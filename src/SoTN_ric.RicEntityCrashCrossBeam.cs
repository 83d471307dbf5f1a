/*
 * Runs one frame of the entity whose address arrives in A0, using the emulated CPU registers in c
 * and memory in m. While the step value at +0x2c is zero it does set-up: it gets an index from a
 * function pointer, marks 46 linked 0x34-byte entries, fills their texture bytes from a
 * 5-byte-per-record table, sets position, velocity and angles, and moves +0x2c on by one. On later
 * frames it moves Y by its 16.16 velocity, advances two angles, loads a rotation and translation
 * matrix into the GTE, and projects a 46-row table of vertex quads into the entries. It skips
 * quads whose NCLIP result is negative. The entity is removed when the index is -1 or its Y drops
 * below -0x40.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_ric
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RicEntityCrashCrossBeam(CpuContext c, IMemory m)
    {
	var ps = (PSMemory)m;
	// Set by either branch when the entity must be removed; removal waits until after both
	// branches so the shared register-restore tail still runs.
	bool destroy = false;
	// Opens a 0x70-byte frame: MATRIX at SP+0x10, angle vector at SP+0x30, translation at SP+0x38,
	// the copied vectors at SP+0x48, depth at SP+0x58 and NCLIP result at SP+0x5c, with S0, S1 and
	// RA saved at 0x60..0x68.
	c.SP -= 0x70;
	ps.WriteU32(c.SP + (uint)0x60, c.S0);
	c.S0 = c.A0;
	ps.WriteU32(c.SP + (uint)0x68, c.RA);
	ps.WriteU32(c.SP + (uint)0x64, c.S1);
	// Copies 8 bytes from 0x80156C50 to SP+0x48 with left/right word pairs, which work on
	// unaligned addresses; SP+0x48 is later projected as the origin vertex (XY word, Z word).
	c.A1 = (uint)0x80150000;
	c.A1 = unchecked(c.A1 + (uint)0x6c50);
	c.V0 = (uint)ps.ReadWordLeft(c.V0, c.A1 + (uint)0x3);
	c.V0 = (uint)ps.ReadWordRight(c.V0, c.A1);
	c.V1 = (uint)ps.ReadWordLeft(c.V1, c.A1 + (uint)0x7);
	c.V1 = (uint)ps.ReadWordRight(c.V1, c.A1 + (uint)0x4);
	ps.WriteWordLeft(c.SP + (uint)0x4b, c.V0);
	ps.WriteWordRight(c.SP + (uint)0x48, c.V0);
	ps.WriteWordLeft(c.SP + (uint)0x4f, c.V1);
	ps.WriteWordRight(c.SP + (uint)0x4c, c.V1);
	// The next 8 bytes, from 0x80156C58, go to SP+0x50 the same way.
	c.A1 = (uint)0x80150000;
	c.A1 = unchecked(c.A1 + (uint)0x6c58);
	c.V0 = (uint)ps.ReadWordLeft(c.V0, c.A1 + (uint)0x3);
	c.V0 = (uint)ps.ReadWordRight(c.V0, c.A1);
	c.V1 = (uint)ps.ReadWordLeft(c.V1, c.A1 + (uint)0x7);
	c.V1 = (uint)ps.ReadWordRight(c.V1, c.A1 + (uint)0x4);
	ps.WriteWordLeft(c.SP + (uint)0x53, c.V0);
	ps.WriteWordRight(c.SP + (uint)0x50, c.V0);
	ps.WriteWordLeft(c.SP + (uint)0x57, c.V1);
	ps.WriteWordRight(c.SP + (uint)0x54, c.V1);
	// Zero selects the set-up branch, which writes this value plus one; any other value runs the
	// per-frame update.
	c.V0 = (uint)ps.ReadU16(c.S0 + (uint)0x2c);
	if (c.V0 != 0)
	{
	    c.S1 = unchecked(c.SP + (uint)0x48);
	    // Signed integer Y from +0x6; at -0x41 or lower the entity is removed and nothing is
	    // projected this frame.
	    c.V1 = (uint)(short)ps.ReadU16(c.S0 + (uint)0x6);
	    c.V0 = (uint)((int)c.V1 < (int)-0x40 ? 1 : 0);
	    if (c.V0 != 0)
	    {
		destroy = true;
	    }
	    else
	    {
		// Both paths load 0xFFFF8000, but only a negative Y adds it to the 16.16 velocity at +0xc,
		// changing it by -0.5: the starting 0xFFFA0000 (-6.0) becomes -6.5 after one such frame.
		if ((int)c.V1 >= 0)
		{
		    c.V1 = (uint)0xffff8000;
		}
		else
		{
		    c.V1 = (uint)0xffff8000;
		    c.V0 = (uint)ps.ReadU32(c.S0 + (uint)0xc);
		    c.V0 = unchecked(c.V0 + c.V1);
		    ps.WriteU32(c.S0 + (uint)0xc, c.V0);
		}
		// Both angles at +0x7c and +0x7e grow by 0x60 per frame and wrap as 16-bit values; A0
		// takes the new +0x7c, sign-extended, for rcos.
		c.V0 = (uint)ps.ReadU16(c.S0 + (uint)0x7c);
		c.A1 = (uint)ps.ReadU32(c.S0 + (uint)0xc);
		c.V1 = (uint)ps.ReadU16(c.S0 + (uint)0x7e);
		c.V0 = unchecked(c.V0 + (uint)0x60);
		ps.WriteU16(c.S0 + (uint)0x7c, (ushort)c.V0);
		c.A0 = (uint)(short)ps.ReadU16(c.S0 + (uint)0x7c);
		// The word at +0x4 holds the integer Y at +0x6 as its upper half, so adding the 16.16
		// velocity moves Y; the velocity is read after the adjustment above, so this frame already
		// uses it.
		c.V0 = (uint)ps.ReadU32(c.S0 + (uint)0x4);
		c.V1 = unchecked(c.V1 + (uint)0x60);
		ps.WriteU16(c.S0 + (uint)0x7e, (ushort)c.V1);
		c.V0 = unchecked(c.V0 + c.A1);
		ps.WriteU32(c.S0 + (uint)0x4, c.V0);
		c.RA = 0x80173908u;
		SoTN_main.rcos(c, m);
		// Builds 96v as ((v*2+v)<<5) and negates it before >>12: at angle 0 rcos gives 4096, so X
		// translation is -96; at angle 1024 it is 0.
		c.V1 = unchecked((uint)(c.V0 << (int)0x1));
		c.V1 = unchecked(c.V1 + c.V0);
		c.V1 = unchecked((uint)(c.V1 << (int)0x5));
		c.V1 = unchecked(0u - c.V1);
		c.V1 = (uint)((int)c.V1 >> (int)0xc);
		ps.WriteU32(c.SP + (uint)0x38, c.V1);
		// Translation Y is the entity's updated integer Y minus 0x80.
		c.V0 = (uint)(short)ps.ReadU16(c.S0 + (uint)0x6);
		c.V0 = unchecked(c.V0 - (uint)0x80);
		ps.WriteU32(c.SP + (uint)0x3c, c.V0);
		c.A0 = (uint)(short)ps.ReadU16(c.S0 + (uint)0x7c);
		c.RA = 0x8017393cu;
		SoTN_main.rsin(c, m);
		// Translation Z is (sin*96)>>12 + 0x180, so X and Z trace a circle of radius 96 around
		// depth 384: angle 0 gives Z 384, angle 1024 gives 480.
		c.V1 = unchecked((uint)(c.V0 << (int)0x1));
		c.V1 = unchecked(c.V1 + c.V0);
		c.V1 = unchecked((uint)(c.V1 << (int)0x5));
		c.V1 = (uint)((int)c.V1 >> (int)0xc);
		c.V1 = unchecked(c.V1 + (uint)0x180);
		ps.WriteU32(c.SP + (uint)0x40, c.V1);
		// Angle vector at SP+0x30: X 0, Y the just-advanced +0x7e, Z fixed at 0x40.
		c.V1 = (uint)ps.ReadU16(c.S0 + (uint)0x7e);
		c.V0 = (uint)0x40;
		ps.WriteU16(c.SP + (uint)0x34, (ushort)c.V0);
		ps.WriteU16(c.SP + (uint)0x30, (ushort)0);
		ps.WriteU16(c.SP + (uint)0x32, (ushort)c.V1);
		// Screen offset is the entity's signed X at +0x2 and a fixed 0x78; GTE control 26
		// (projection distance H) is set to 0x140 before any RTPS or RTPT below.
		c.A0 = (uint)(short)ps.ReadU16(c.S0 + (uint)0x2);
		c.A1 = (uint)0x78;
		c.RA = 0x80173974u;
		SoTN_main.SetGeomOffset(c, m);
		c.T8 = (uint)0x140;
		Gte.WriteControl(26, c.T8);
		// RotMatrix fills SP+0x10 from the angles, then TransMatrix puts the SP+0x38 vector into
		// its translation; both must finish before the words are copied into the GTE.
		c.A0 = unchecked(c.SP + (uint)0x30);
		c.A1 = unchecked(c.SP + (uint)0x10);
		c.RA = 0x80173988u;
		SoTN_main.RotMatrix(c, m);
		c.A0 = unchecked(c.SP + (uint)0x10);
		c.A1 = unchecked(c.SP + (uint)0x38);
		c.RA = 0x80173994u;
		SoTN_main.TransMatrix(c, m);
		// Words 0..4 (nine 16-bit elements plus padding) load GTE rotation controls 0..4; words at
		// 0x14..0x1c load translation controls 5..7.
		c.V0 = unchecked(c.SP + (uint)0x10);
		c.T4 = (uint)ps.ReadU32(c.V0);
		c.T5 = (uint)ps.ReadU32(c.V0 + (uint)0x4);
		Gte.WriteControl(0, c.T4, 0x801739a0u);
		Gte.WriteControl(1, c.T5, 0x801739a4u);
		c.T4 = (uint)ps.ReadU32(c.V0 + (uint)0x8);
		c.T5 = (uint)ps.ReadU32(c.V0 + (uint)0xc);
		c.T6 = (uint)ps.ReadU32(c.V0 + (uint)0x10);
		Gte.WriteControl(2, c.T4, 0x801739b4u);
		Gte.WriteControl(3, c.T5, 0x801739b8u);
		Gte.WriteControl(4, c.T6, 0x801739bcu);
		c.T4 = (uint)ps.ReadU32(c.V0 + (uint)0x14);
		c.T5 = (uint)ps.ReadU32(c.V0 + (uint)0x18);
		Gte.WriteControl(5, c.T4, 0x801739c8u);
		c.T6 = (uint)ps.ReadU32(c.V0 + (uint)0x1c);
		Gte.WriteControl(6, c.T5, 0x801739d0u);
		Gte.WriteControl(7, c.T6, 0x801739d4u);
		// Projects the SP+0x48 vertex alone; RTPS leaves its screen XY in SXY2 (data 14) and its
		// depth in SZ3 (data 19).
		uint originXy = ps.ReadU32(c.S1);
		Gte.Write(0, originXy);
		uint originZ = ps.ReadU32(c.S1 + (uint)0x4);
		Gte.Write(1, originZ);
		Gte.Rtps(12, false);
		// Entry address is 0x80086FEC + index*0x34 with the index stored at +0x64 during set-up;
		// the shifts form 52v, so index 2 gives 0x80086FEC + 0x68 = 0x80087054.
		c.V1 = (uint)ps.ReadU32(c.S0 + (uint)0x64);
		c.T0 = (uint)0x80150000;
		c.T0 = unchecked(c.T0 + (uint)0x607c);
		c.V0 = unchecked((uint)(c.V1 << (int)0x1));
		c.V0 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked((uint)(c.V0 << (int)0x2));
		c.V0 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked((uint)(c.V0 << (int)0x2));
		c.V1 = (uint)0x80080000;
		c.V1 = unchecked(c.V1 + (uint)0x6fec);
		c.A1 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked(c.A1 + (uint)0x8);
		// The origin's screen XY becomes the first entry's XY at +0x8, and SZ3>>2 is kept at
		// SP+0x58 as the one depth used for every quad below.
		uint originScreenXy = Gte.Read(14);
		ps.WriteU32(c.V0, originScreenXy);
		c.V0 = unchecked(c.SP + (uint)0x58);
		c.T4 = Gte.Read(19);
		c.T4 = (uint)((int)c.T4 >> 2);
		ps.WriteU32(c.V0, c.T4);
		// T1 counts rows, T4 and T3 are constants stored into each entry, T0 walks the
		// vertex-pointer table at 0x8015607C in 16-byte rows and A2 stays at row+8.
		c.T1 = (uint)0x0;
		c.T4 = (uint)0x4;
		c.T3 = (uint)0x8;
		// +0x10 and +0x12 receive the projected origin minus the entity's X (+0x2) and updated Y
		// (+0x6), truncated to 16 bits.
		c.V0 = (uint)ps.ReadU16(c.A1 + (uint)0x8);
		c.V1 = (uint)ps.ReadU16(c.S0 + (uint)0x2);
		c.T2 = unchecked(c.SP + (uint)0x5c);
		c.V0 = unchecked(c.V0 - c.V1);
		ps.WriteU16(c.S0 + (uint)0x10, (ushort)c.V0);
		c.V0 = (uint)ps.ReadU16(c.A1 + (uint)0xa);
		c.V1 = (uint)ps.ReadU16(c.S0 + (uint)0x6);
		c.A2 = unchecked(c.T0 + (uint)0x8);
		c.V0 = unchecked(c.V0 - c.V1);
		ps.WriteU16(c.S0 + (uint)0x12, (ushort)c.V0);
		// Runs 46 times (T1 from 0 to 45), moving A1 along the link at +0x0 of each entry, so the
		// chain must hold at least 46 entries.
		do
		{
		    Interrupts.Poll(c, m);
		    // Each row holds four vertex pointers; row words 0, 1 and 3 are projected together and
		    // word 2 separately, each vertex being an XY word then a Z word.
		    c.T9 = (uint)ps.ReadU32(c.T0);
		    c.T7 = (uint)ps.ReadU32(c.A2 - (uint)0x4);
		    c.T8 = (uint)ps.ReadU32(c.A2 + (uint)0x4);
		    uint firstXy = ps.ReadU32(c.T9);
		    Gte.Write(0, firstXy);
		    uint firstZ = ps.ReadU32(c.T9 + (uint)0x4);
		    Gte.Write(1, firstZ);
		    uint secondXy = ps.ReadU32(c.T7);
		    Gte.Write(2, secondXy);
		    uint secondZ = ps.ReadU32(c.T7 + (uint)0x4);
		    Gte.Write(3, secondZ);
		    uint thirdXy = ps.ReadU32(c.T8);
		    Gte.Write(4, thirdXy);
		    uint thirdZ = ps.ReadU32(c.T8 + (uint)0x4);
		    Gte.Write(5, thirdZ);
		    Gte.Rtpt(12, false);
		    c.A3 = (uint)ps.ReadU32(c.A2);
		    // Every entry gets byte +0x7 = 4 and +0x32 = 8 before the facing test, so a skipped
		    // quad keeps +0x32 at 8 while a drawn one has it set to 0.
		    ps.WriteU8(c.A1 + (uint)0x7, (byte)c.T4);
		    Gte.Nclip();
		    ps.WriteU16(c.A1 + (uint)0x32, (ushort)c.T3);
		    // NCLIP's MAC0 (data 24) passes through SP+0x5c; a negative value skips the entry and
		    // leaves its screen coordinates untouched.
		    uint winding = Gte.Read(24);
		    ps.WriteU32(c.T2, winding);
		    c.V0 = (uint)ps.ReadU32(c.SP + (uint)0x5c);
		    if ((int)c.V0 < 0)
		    {
			c.A0 = unchecked(c.A1 + (uint)0x8);
		    }
		    else
		    {
			c.A0 = unchecked(c.A1 + (uint)0x8);
			c.V1 = unchecked(c.A1 + (uint)0x14);
			c.V0 = unchecked(c.A1 + (uint)0x20);
			// The three RTPT results SXY0..2 fill the XY slots at +0x8, +0x14 and +0x20, in row
			// order 0, 1, 3.
			uint screenXy0 = Gte.Read(12);
			ps.WriteU32(c.A0, screenXy0);
			uint screenXy1 = Gte.Read(13);
			ps.WriteU32(c.V1, screenXy1);
			uint screenXy2 = Gte.Read(14);
			ps.WriteU32(c.V0, screenXy2);
			// Projects row word 2 as the fourth corner; this replaces SXY2, which is why it runs
			// only after the three stores above.
			uint fourthXy = ps.ReadU32(c.A3);
			Gte.Write(0, fourthXy);
			uint fourthZ = ps.ReadU32(c.A3 + (uint)0x4);
			Gte.Write(1, fourthZ);
			Gte.Rtps(12, false);
			// Value for +0x26 from the origin depth d: below 0x10 gives 0x1F6; from 0x10 to 0x3E6
			// gives 0x120 - d (d = 100 gives 188); 0x3E7 and up gives 0x10.
			c.V1 = (uint)ps.ReadU32(c.SP + (uint)0x58);
			c.V0 = (uint)((int)c.V1 < (int)0x10 ? 1 : 0);
			if (c.V0 == 0)
			{
			    ps.WriteU16(c.A1 + (uint)0x32, (ushort)0);
			    c.V0 = (uint)((int)c.V1 < (int)0x3e7 ? 1 : 0);
			    if (c.V0 != 0)
			    {
				c.V0 = (uint)0x120;
				c.V1 = (uint)ps.ReadU16(c.SP + (uint)0x58);
				c.V0 = unchecked(c.V0 - c.V1);
			    }
			    else
			    {
				c.V0 = (uint)0x10;
			    }
			}
			else
			{
			    ps.WriteU16(c.A1 + (uint)0x32, (ushort)0);
			    c.V0 = (uint)0x1f6;
			}
			ps.WriteU16(c.A1 + (uint)0x26, (ushort)c.V0);
			c.V0 = unchecked(c.A1 + (uint)0x2c);
			// The fourth corner's screen XY goes to +0x2c.
			uint screenXy3 = Gte.Read(14);
			ps.WriteU32(c.V0, screenXy3);
		    }
		    // Both T0 and A2 step 16 bytes to the next row, and A1 follows the entry's link at
		    // +0x0.
		    c.T1 = unchecked(c.T1 + (uint)0x1);
		    c.A1 = (uint)ps.ReadU32(c.A1);
		    c.A2 = unchecked(c.A2 + (uint)0x10);
		    c.V0 = (uint)((int)c.T1 < (int)0x2e ? 1 : 0);
		    c.T0 = unchecked(c.T0 + (uint)0x10);
		} while (c.V0 != 0);
	    }
	}
	else
	{
	    // Calls the function whose address is stored at 0x8003C7E0 with A0 = 4 and A1 = 0x2E (46,
	    // the count both loops use); its low 16 bits, sign-extended, are the index kept at +0x64.
	    c.S1 = unchecked(c.SP + (uint)0x48);
	    c.A0 = (uint)0x4;
	    c.V0 = (uint)0x80040000;
	    c.V0 = (uint)ps.ReadU32(c.V0 - (uint)0x3820);
	    c.A1 = (uint)0x2e;
	    c.RA = 0x80173318u;
	    Dispatcher.Call(c, m, c.V0);
	    c.V0 = unchecked((uint)(c.V0 << (int)0x10));
	    c.V1 = (uint)((int)c.V0 >> (int)0x10);
	    c.V0 = (uint)0xffffffff;
	    // A result of -1 is still stored at +0x64 before the entity is marked for removal.
	    if (c.V1 == c.V0)
	    {
		ps.WriteU32(c.S0 + (uint)0x64, c.V1);
		destroy = true;
	    }
	    else
	    {
		ps.WriteU32(c.S0 + (uint)0x64, c.V1);
		c.V0 = unchecked((uint)(c.V1 << (int)0x1));
		c.V0 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked((uint)(c.V0 << (int)0x2));
		c.V0 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked((uint)(c.V0 << (int)0x2));
		c.V1 = (uint)0x80080000;
		c.V1 = unchecked(c.V1 + (uint)0x6fec);
		c.A1 = unchecked(c.V0 + c.V1);
		// Writes +0x1a = 0x1C and +0x32 = 0x108 into each entry along the chain until a null link;
		// the walk is skipped only when the computed address itself is zero.
		if (c.A1 == 0)
		{
		    c.V1 = (uint)0x1c;
		}
		else
		{
		    c.V1 = (uint)0x1c;
		    c.V0 = (uint)0x108;
		    do
		    {
			Interrupts.Poll(c, m);
			ps.WriteU16(c.A1 + (uint)0x1a, (ushort)c.V1);
			ps.WriteU16(c.A1 + (uint)0x32, (ushort)c.V0);
			c.A1 = (uint)ps.ReadU32(c.A1);
		    } while (c.A1 != 0);
		}
		// +0xb0 = 0xD is written before the entity is passed to RicSetSubweaponParams; the fields
		// below are written after it returns.
		c.A0 = c.S0;
		c.V0 = (uint)0xd;
		ps.WriteU16(c.S0 + (uint)0xb0, (ushort)c.V0);
		c.RA = 0x80173380u;
		RicSetSubweaponParams(c, m);
		// Start state: Y 0x160, velocity 0xFFFA0000 (-6.0 in 16.16), word 0x04820000 at +0x34,
		// +0x14 and angle +0x7c at 0, angle +0x7e at 0x400.
		c.V0 = (uint)0x50;
		ps.WriteU8(c.S0 + (uint)0x47, (byte)c.V0);
		c.V0 = (uint)0xc;
		ps.WriteU8(c.S0 + (uint)0x46, (byte)c.V0);
		c.V0 = (uint)0x160;
		ps.WriteU16(c.S0 + (uint)0x6, (ushort)c.V0);
		c.V0 = (uint)0xfffa0000;
		ps.WriteU32(c.S0 + (uint)0xc, c.V0);
		c.V0 = (uint)0x4820000;
		ps.WriteU32(c.S0 + (uint)0x34, c.V0);
		c.V0 = (uint)0x400;
		ps.WriteU16(c.S0 + (uint)0x14, (ushort)0);
		ps.WriteU16(c.S0 + (uint)0x7c, (ushort)0);
		ps.WriteU16(c.S0 + (uint)0x7e, (ushort)c.V0);
		// Calls through the pointer stored at 0x8003C7DC with A0 = 0x661; its result is not used.
		c.V0 = (uint)0x80040000;
		c.V0 = (uint)ps.ReadU32(c.V0 - (uint)0x3824);
		c.A0 = (uint)0x661;
		c.RA = 0x801733ccu;
		Dispatcher.Call(c, m, c.V0);
		// A3 walks 5-byte records b0..b4 at 0x8015635C and A2 sits 3 bytes in, so A2-2, A2-1, A2
		// and A2+1 read b1..b4; A1 starts again at the chain head.
		c.A3 = (uint)0x80150000;
		c.A3 = unchecked(c.A3 + (uint)0x635c);
		c.T1 = (uint)0x0;
		c.A2 = unchecked(c.A3 + (uint)0x3);
		c.A0 = (uint)ps.ReadU16(c.S0 + (uint)0x2c);
		c.V1 = (uint)ps.ReadU32(c.S0 + (uint)0x64);
		c.A0 = unchecked(c.A0 + (uint)0x1);
		c.V0 = unchecked((uint)(c.V1 << (int)0x1));
		c.V0 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked((uint)(c.V0 << (int)0x2));
		c.V0 = unchecked(c.V0 + c.V1);
		c.V0 = unchecked((uint)(c.V0 << (int)0x2));
		c.V1 = (uint)0x80080000;
		c.V1 = unchecked(c.V1 + (uint)0x6fec);
		c.A1 = unchecked(c.V0 + c.V1);
		ps.WriteU16(c.S0 + (uint)0x2c, (ushort)c.A0);
		do
		{
		    Interrupts.Poll(c, m);
		    // The low nibble of b4 ORed with 0x1A0 goes to +0xe; b4 = 0x23 gives 0x1A3.
		    c.V0 = (uint)ps.ReadU8(c.A2 + (uint)0x1);
		    c.V0 = unchecked(c.V0 & (uint)0xf);
		    c.V0 = c.V0 | (uint)0x1a0;
		    ps.WriteU16(c.A1 + (uint)0xe, (ushort)c.V0);
		    // The high nibble of b4 picks how b0, b1 and the sums b0+b2, b1+b3 fill the byte pairs
		    // at +0xc, +0x18, +0x24 and +0x30; sums wrap at 8 bits.
		    c.V0 = (uint)ps.ReadU8(c.A2 + (uint)0x1);
		    c.V1 = unchecked(c.V0 & (uint)0xf0);
		    switch (c.V1)
		    {
			// 0x10: (b0+b2,b1), (b0,b1), (b0+b2,b1+b3), (b0,b1+b3), the default order mirrored
			// across X.
			case 0x10:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    break;
			// 0x20: (b0,b1+b3), (b0+b2,b1+b3), (b0,b1), (b0+b2,b1), the default order mirrored
			// across Y.
			case 0x20:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    break;
			// 0x30: (b0+b2,b1+b3), (b0,b1+b3), (b0+b2,b1), (b0,b1), mirrored across both.
			case 0x30:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    break;
			// 0x40: (b0+b2,b1+b3), (b0+b2,b1), (b0,b1+b3), (b0,b1).
			case 0x40:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    break;
			// 0x50: (b0,b1+b3), (b0,b1), (b0+b2,b1+b3), (b0+b2,b1).
			case 0x50:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    break;
			// 0x60: (b0+b2,b1), (b0+b2,b1+b3), (b0,b1), (b0,b1+b3).
			case 0x60:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    break;
			// 0x70: (b0,b1), (b0,b1+b3), (b0+b2,b1), (b0+b2,b1+b3).
			case 0x70:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    break;
			// High nibble 0x00 or 0x80..0xF0: (b0,b1), (b0+b2,b1), (b0,b1+b3), (b0+b2,b1+b3).
			default:
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0xc, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0xd, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x18, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    ps.WriteU8(c.A1 + (uint)0x19, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    ps.WriteU8(c.A1 + (uint)0x24, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x25, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A3);
			    c.V1 = (uint)ps.ReadU8(c.A2 - (uint)0x1);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x30, (byte)c.V0);
			    c.V0 = (uint)ps.ReadU8(c.A2 - (uint)0x2);
			    c.V1 = (uint)ps.ReadU8(c.A2);
			    c.V0 = unchecked(c.V0 + c.V1);
			    ps.WriteU8(c.A1 + (uint)0x31, (byte)c.V0);
			    break;
		    }
		    // A2 and A3 step 5 bytes per record while A1 follows the link; 46 records span 230
		    // bytes from 0x8015635C.
		    c.T1 = unchecked(c.T1 + (uint)0x1);
		    c.A1 = (uint)ps.ReadU32(c.A1);
		    c.A2 = unchecked(c.A2 + (uint)0x5);
		    c.V0 = (uint)((int)c.T1 < (int)0x2e ? 1 : 0);
		    c.A3 = unchecked(c.A3 + (uint)0x5);
		} while (c.V0 != 0);
	    }
	}
	// Removal runs after either branch; then the saved RA, S1 and S0 are reloaded and the
	// 0x70-byte frame is released.
	if (destroy)
	{
	    c.A0 = c.S0;
	    c.RA = 0x801738b8u;
	    DestroyEntity_ric(c, m);
	}
	c.RA = (uint)ps.ReadU32(c.SP + (uint)0x68);
	c.S1 = (uint)ps.ReadU32(c.SP + (uint)0x64);
	c.S0 = (uint)ps.ReadU32(c.SP + (uint)0x60);
	c.SP = unchecked(c.SP + (uint)0x70);
    }
}
