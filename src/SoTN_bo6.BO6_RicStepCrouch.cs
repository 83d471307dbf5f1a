/*
 * Implements a multi-step character state held in shared memory. BO6_RicStepCrouch first calls
 * BO6_RicCheckInput, and only if that returns zero does it call DecelerateX_bo6 and branch on the
 * halfword at 2147942400+25350 through a jump table stored in memory. Each branch tests flag words
 * near 2149384192, writes new step values, pointers and counters, and calls helpers such as
 * BO6_RicSetAnimation, BO6_RicSetStand, BO6_RicSetCrouch, or routines reached through
 * Dispatcher.Call. A second group of labels, entered only through table targets, picks outcomes
 * from S0, S1 and S2 as left in the context. BO6_RicResetPose clears counters for that group, and
 * func_us_801B77D8 sets a 0/1 flag from a signed halfword difference.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo6
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void BO6_RicStepCrouch(CpuContext c, IMemory m)
	{
		// The cast lets the code use the typed memory accessors. Every call below receives the
		// original m.
		var mem = (PSMemory)m;
		// Opens a 64-byte frame and saves RA at offset 56. The epilogue at Label_2149283724 reads
		// RA back from the same slot.
		c.SP = c.SP - 64;
		mem.WriteU32(c.SP + 56, c.RA);
		// The mask passed to BO6_RicCheckInput is 262144|4188. A nonzero V0 result skips every
		// step and goes straight to the epilogue.
		c.A0 = (0 | 262144);
		c.A0 = (c.A0 | 4188);
		// Each RA assignment before a call mirrors the return point that the called code sees in
		// the context.
		c.RA = 2149283056;
		BO6_RicCheckInput(c, m);
		uint jmp;
		if (c.V0 == 0)
		{
			c.A0 = 8192;
			c.RA = 2149283072;
			DecelerateX_bo6(c, m);
			// The step value at base+25350 is read as an unsigned halfword, so it can never be
			// negative.
			c.V1 = 2147942400;
			c.V1 = mem.ReadU16(c.V1 + 25350);
			// Only step values below 66 use the table. Values of 66 and up fall through to the
			// epilogue with no further action.
			c.V0 = (uint)(c.V1 < 66 ? 1 : 0);
			if (c.V0 == 0)
			{
				c.V0 = (c.V1 << 2);
			}
			else
			{
				// The table entry is at 2149187584 + 27332 + step*4. For example, a step of 3
				// reads the word at offset 27344.
				c.V0 = (c.V1 << 2);
				c.At = 2149187584;
				c.At = (c.At + c.V0);
				c.V0 = mem.ReadU32(c.At + 27332);
				jmp = c.V0;
				// The nested comparisons form a binary search over the known target values. They
				// resolve each table word to a local label.
				if (jmp <= 2149283656)
				{
					if (jmp <= 2149283292)
					{
						if (jmp == 2149283120) goto Label_2149283120;
						if (jmp == 2149283180) goto Label_2149283180;
						if (jmp == 2149283292) goto Label_2149283292;
					}
					else if (jmp <= 2149283388)
					{
						if (jmp == 2149283320) goto Label_2149283320;
						if (jmp == 2149283388) goto Label_2149283388;
					}
					else
					{
						if (jmp == 2149283440) goto Label_2149283440;
						if (jmp == 2149283656) goto Label_2149283656;
					}
				}
				else if (jmp <= 2149284344)
				{
					if (jmp <= 2149283940)
					{
						if (jmp == 2149283724) goto Label_2149283724;
						if (jmp == 2149283940) goto Label_2149283940;
					}
					else
					{
						if (jmp == 2149284252) goto Label_2149284252;
						if (jmp == 2149284344) goto Label_2149284344;
					}
				}
				else if (jmp <= 2149285136)
				{
					if (jmp == 2149284428) goto Label_2149284428;
					if (jmp == 2149285136) goto Label_2149285136;
				}
				else
				{
					if (jmp == 2149285212) goto Label_2149285212;
					if (jmp == 2149285340) goto Label_2149285340;
				}
				// A table word with no matching label is handed to Dispatcher.Call, and the method
				// returns at once without running the epilogue.
				Dispatcher.Call(c, m, c.V0);
				return;
			Label_2149283120:;
				// If bit 16384 of the word at 2149384192+5600 is set, this case does nothing.
				// Otherwise it sets the animation at 2149056512+8296 and moves the step to 2.
				c.V0 = 2149384192;
				c.V0 = mem.ReadU32(c.V0 + 5600);
				c.V0 = (c.V0 & 16384);
				if (c.V0 != 0) goto Label_2149283724;
				c.A0 = 2149056512;
				c.A0 = c.A0 + 8296;
				c.RA = 2149283160;
				BO6_RicSetAnimation(c, m);
				c.V0 = 2;
				c.At = 2147942400;
				mem.WriteU16(c.At + 25350, (ushort) c.V0);
				goto Label_2149283724;
			Label_2149283180:;
				c.V0 = 2149384192;
				c.V0 = mem.ReadU32(c.V0 + 5600);
				c.V0 = (c.V0 & 16384);
				// When bit 16384 is clear and BO6_RicCheckFacing returns zero, several fields are
				// set together: the pointer at +25380, the step (2), and +25386 (1).
				if (c.V0 == 0)
				{
					c.RA = 2149283212;
					BO6_RicCheckFacing(c, m);
					if (c.V0 != 0) goto Label_2149283336;
					c.V1 = 2147942400;
					c.V1 = mem.ReadU16(c.V1 + 25384);
					c.V0 = 2149056512;
					c.V0 = c.V0 + 8296;
					c.At = 2147942400;
					mem.WriteU32(c.At + 25380, (uint) c.V0);
					c.V0 = 2;
					c.At = 2147942400;
					mem.WriteU16(c.At + 25350, (ushort) c.V0);
					c.V0 = 1;
					c.At = 2147942400;
					mem.WriteU16(c.At + 25386, (ushort) c.V0);
					c.V0 = 2;
					// Stores 2 minus the old halfword at +25384. A stored 0 becomes 2 and a stored
					// 2 becomes 0, so the value flips between the two on each pass.
					c.V0 = c.V0 - c.V1;
					c.At = 2147942400;
					mem.WriteU16(c.At + 25384, (ushort) c.V0);
					goto Label_2149283724;
				}
			// Also reached by falling through when bit 16384 is set. It returns to the neutral
			// step only when the signed halfword at +25386 equals -1.
			Label_2149283292:;
				c.V1 = 2147942400;
				c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25386);
				c.V0 = 4294967295U;
				if (c.V1 != c.V0) goto Label_2149283724;
				goto Label_2149283408;
			Label_2149283320:;
				// BO6_RicCheckFacing picks the path. If it returns nonzero, func_us_801B9DE4 is
				// called with 0. If it returns zero, BO6_RicSetStand(0) runs, but only once +25386
				// reads -1.
				c.RA = 2149283328;
				BO6_RicCheckFacing(c, m);
				if (c.V0 == 0)
				{
					c.V0 = 4294967295U;
					goto Label_2149283352;
				}
				c.V0 = 4294967295U;
			Label_2149283336:;
				c.A0 = 0;
				c.RA = 2149283344;
				func_us_801B9DE4(c, m);
				goto Label_2149283724;
			Label_2149283352:;
				c.V1 = 2147942400;
				c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25386);
				if (c.V1 != c.V0) goto Label_2149283724;
				c.A0 = 0;
				c.RA = 2149283380;
				BO6_RicSetStand(c, m);
				goto Label_2149283724;
			Label_2149283388:;
				// Proceeds only when +25386, read as signed, is negative.
				c.V0 = 2147942400;
				c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386);
				if ((int)c.V0 >= 0) goto Label_2149283724;
			Label_2149283408:;
				// Sets the animation at base+8264 and clears the step. Both Label_2149283292 and
				// Label_2149283388 end here.
				c.A0 = 2149056512;
				c.A0 = c.A0 + 8264;
				c.RA = 2149283424;
				BO6_RicSetAnimation(c, m);
				c.At = 2147942400;
				mem.WriteU16(c.At + 25350, (ushort) 0);
				goto Label_2149283724;
			Label_2149283440:;
				// BO6_DisableAfterImage is called with both arguments set to 1 before the branch
				// is chosen.
				c.A0 = 1;
				c.A1 = 1;
				c.RA = 2149283452;
				BO6_DisableAfterImage(c, m);
				c.V0 = 2147942400;
				c.V0 = mem.ReadU16(c.V0 + 25384);
				// The unsigned check treats only 0, 1 and 2 as in range. When in range and bit
				// 16384 is clear, the case writes 1 to +25348, stores the pointer base+8464, and
				// stops.
				c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
				if (c.V0 != 0)
				{
					c.RA = 2149283484;
					BO6_RicCheckFacing(c, m);
					c.V0 = 2149384192;
					c.V0 = mem.ReadU32(c.V0 + 5600);
					c.V0 = (c.V0 & 16384);
					if (c.V0 != 0)
					{
						c.V0 = 1;
					}
					else
					{
						c.V0 = 1;
						c.At = 2147942400;
						mem.WriteU16(c.At + 25348, (ushort) c.V0);
						c.V0 = 2149056512;
						c.V0 = c.V0 + 8464;
						c.At = 2147942400;
						mem.WriteU32(c.At + 25380, (uint) c.V0);
						goto Label_2149283724;
					}
				}
				c.V0 = 2147942400;
				c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386);
				// The remaining path waits until +25386 is negative. It then tests bit 128 of the
				// flag word to choose between advancing and resetting.
				if ((int)c.V0 >= 0) goto Label_2149283724;
				c.V0 = 2149384192;
				c.V0 = mem.ReadU32(c.V0 + 5600);
				c.V0 = (c.V0 & 128);
				if (c.V0 == 0)
				{
					c.V1 = 2;
					goto Label_2149283688;
				}
				// With bit 128 set, this writes 2 to 2149384192+5726, adds 1 to the current step,
				// and sets animation base+8896. It then calls 2149301696 with the word at
				// 2147942400-15432, 17 and 0.
				c.V1 = 2;
				c.A0 = 2149056512;
				c.A0 = c.A0 + 8896;
				c.V0 = 2147942400;
				c.V0 = mem.ReadU16(c.V0 + 25350);
				c.At = 2149384192;
				mem.WriteU16(c.At + 5726, (ushort) c.V1);
				c.V0 = c.V0 + 1;
				c.At = 2147942400;
				mem.WriteU16(c.At + 25350, (ushort) c.V0);
				c.RA = 2149283628;
				BO6_RicSetAnimation(c, m);
				c.A1 = 17;
				c.A0 = 2147942400;
				c.A0 = mem.ReadU32(c.A0 - 15432);
				c.A2 = 0;
				c.RA = 2149283648;
				Dispatcher.Call(c, m, 2149301696);
				goto Label_2149283724;
			Label_2149283656:;
				// With bit 128 set, this case leaves everything unchanged. Otherwise it falls into
				// the shared reset below.
				c.A0 = 1;
				c.A1 = 1;
				c.RA = 2149283668;
				BO6_DisableAfterImage(c, m);
				c.V0 = 2149384192;
				c.V0 = mem.ReadU32(c.V0 + 5600);
				c.V0 = (c.V0 & 128);
				if (c.V0 != 0) goto Label_2149283724;
			Label_2149283688:;
				// The shared reset clears 5726 and the step and sets animation base+8264. Both
				// Label_2149283440 and Label_2149283656 can end here.
				c.A0 = 2149056512;
				c.A0 = c.A0 + 8264;
				c.At = 2149384192;
				mem.WriteU16(c.At + 5726, (ushort) 0);
				c.At = 2147942400;
				mem.WriteU16(c.At + 25350, (ushort) 0);
				c.RA = 2149283724;
				BO6_RicSetAnimation(c, m);
			}
		}
	Label_2149283724:;
		// This is the common exit for every step handled above. It undoes the 64-byte frame.
		c.RA = mem.ReadU32(c.SP + 56);
		c.SP = c.SP + 64;
		return;
	// Reached only as a table target. From here the code reads S0, S1 and S2 as the context holds
	// them, and this method does not set them first.
	Label_2149283940:;
		c.RA = 2149283948;
		BO6_RicResetPose(c, m);
		// When S0 is below 16 (unsigned), func_us_801B77D8 sets +25354. Otherwise the halfword at
		// +25324 is copied there.
		c.V0 = (uint)(c.S0 < 16 ? 1 : 0);
		if (c.V0 != 0)
		{
			c.RA = 2149283968;
			func_us_801B77D8(c, m);
			c.V0 = (c.S1 & 16384);
		}
		else
		{
			c.V0 = 2147942400;
			c.V0 = mem.ReadU16(c.V0 + 25324);
			c.At = 2147942400;
			mem.WriteU16(c.At + 25354, (ushort) c.V0);
			c.V0 = (c.S1 & 16384);
		}
		// If bit 16384 of S1 is set, this branch sets the step to 1, pointer base+8780, 5720 and
		// 5628. It makes three calls to 2149301696 and one indirect call with 2107, then exits.
		if (c.V0 == 0)
		{
			c.A1 = 48;
		}
		else
		{
			c.A1 = 48;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284020;
			Dispatcher.Call(c, m, 2149301696);
			c.A0 = 4294836224;
			c.V0 = 4294705152;
			c.At = 2147942400;
			mem.WriteU32(c.At + 25316, (uint) c.V0);
			c.A0 = (c.A0 | 49152);
			c.RA = 2149284044;
			func_us_801B9ACC(c, m);
			c.A1 = 48;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.V0 = 1;
			c.At = 2147942400;
			mem.WriteU16(c.At + 25350, (ushort) c.V0);
			c.V0 = 2149056512;
			c.V0 = c.V0 + 8780;
			c.At = 2147942400;
			mem.WriteU32(c.At + 25380, (uint) c.V0);
			c.V0 = 33312;
			c.At = 2149384192;
			mem.WriteU16(c.At + 5720, (ushort) c.V0);
			c.A2 = 0;
			c.RA = 2149284104;
			Dispatcher.Call(c, m, 2149301696);
			c.A1 = 4587520;
			c.A1 = (c.A1 | 33);
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284128;
			Dispatcher.Call(c, m, 2149301696);
			c.V1 = 2147745792;
			// The word at 2147745792-14372 is loaded as a routine address and called through
			// Dispatcher.Call, taking A0 as its argument.
			c.V1 = mem.ReadU32(c.V1 - 14372);
			c.V0 = 6;
			c.At = 2149384192;
			mem.WriteU16(c.At + 5628, (ushort) c.V0);
			c.A0 = 2107;
			c.RA = 2149284156;
			Dispatcher.Call(c, m, c.V1);
			goto Label_2149285476;
		}
		// Bit 8192 of S1 forces S0 to 3. That sends the code to the second table, just like any S0
		// of 3 or more.
		c.V0 = (c.S1 & 8192);
		if (c.V0 == 0)
		{
			c.V0 = (uint)(c.S0 < 5 ? 1 : 0);
		}
		else
		{
			c.V0 = (uint)(c.S0 < 5 ? 1 : 0);
			c.S0 = 3;
			c.V0 = (uint)(c.S0 < 5 ? 1 : 0);
		}
		if (c.V0 == 0)
		{
			c.V0 = (uint)(c.S0 < 3 ? 1 : 0);
			goto Label_2149284464;
		}
		c.V0 = (uint)(c.S0 < 3 ? 1 : 0);
		if (c.V0 == 0)
		{
			c.V0 = 2;
			goto Label_2149284464;
		}
		// Only S0 equal to 2 uses the first table. S0 of 0 or 1 joins the second table with S2-1
		// already computed.
		c.V0 = 2;
		if (c.S0 != c.V0)
		{
			c.V0 = c.S2 - 1;
			goto Label_2149284468;
		}
		// The index is S2-1 sign-extended from 16 bits. S2=3 gives 2, so the entry is read at
		// offset 27636. S2=0 gives -1, which fails the unsigned check and skips to
		// Label_2149284760.
		c.V0 = c.S2 - 1;
		c.V0 = c.V0 << 16;
		c.V1 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
		if (c.V0 == 0)
		{
			c.V0 = (c.V1 << 2);
			goto Label_2149284760;
		}
		c.V0 = (c.V1 << 2);
		c.At = 2149187584;
		c.At = (c.At + c.V0);
		c.V0 = mem.ReadU32(c.At + 27628);
		jmp = c.V0;
		if (jmp != 2149284252)
		{
			if (jmp == 2149284344) goto Label_2149284344;
			if (jmp == 2149284428) goto Label_2149284428;
			Dispatcher.Call(c, m, c.V0);
			return;
		}
	Label_2149284252:;
		// Clears the word at +25316 and calls func_us_801B9ACC with 4294836224|49152. It then sets
		// step 6 and pointer base+8740 and makes an indirect call with 2103.
		c.A0 = 4294836224;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25316, 0);
		c.A0 = (c.A0 | 49152);
		c.RA = 2149284272;
		func_us_801B9ACC(c, m);
		c.V1 = 2147745792;
		c.V1 = mem.ReadU32(c.V1 - 14372);
		c.V0 = 6;
		c.At = 2147942400;
		mem.WriteU16(c.At + 25350, (ushort) c.V0);
		c.V0 = 2149056512;
		c.V0 = c.V0 + 8740;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25380, (uint) c.V0);
		c.A0 = 2103;
		c.RA = 2149284316;
		Dispatcher.Call(c, m, c.V1);
		c.A1 = 0;
		c.A0 = 2147942400;
		c.A0 = mem.ReadU32(c.A0 - 15432);
		c.A2 = 0;
		c.RA = 2149284336;
		Dispatcher.Call(c, m, 2149301696);
		goto Label_2149284760;
	Label_2149284344:;
		// Clears +25316 and sets step 7 and pointer base+8844. The indirect call with 2102 goes
		// through the shared call at Label_2149284752.
		c.A0 = 4294836224;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25316, 0);
		c.A0 = (c.A0 | 49152);
		c.RA = 2149284364;
		func_us_801B9ACC(c, m);
		c.A1 = 0;
		c.A0 = 2147942400;
		c.A0 = mem.ReadU32(c.A0 - 15432);
		c.V0 = 7;
		c.At = 2147942400;
		mem.WriteU16(c.At + 25350, (ushort) c.V0);
		c.V0 = 2149056512;
		c.V0 = c.V0 + 8844;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25380, (uint) c.V0);
		c.A2 = 0;
		c.RA = 2149284412;
		Dispatcher.Call(c, m, 2149301696);
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32(c.V0 - 14372);
		c.A0 = 2102;
		goto Label_2149284752;
	Label_2149284428:;
		// Stores 4294770688 in +25316. It then joins Label_2149284536 with 2104 as the argument
		// for the indirect call.
		c.A0 = 4294836224;
		c.V0 = 4294770688;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25316, (uint) c.V0);
		c.A0 = (c.A0 | 49152);
		c.RA = 2149284452;
		func_us_801B9ACC(c, m);
		c.A0 = 2104;
		goto Label_2149284536;
	Label_2149284464:;
		c.V0 = c.S2 - 1;
	Label_2149284468:;
		c.V0 = c.V0 << 16;
		c.V1 = (uint)((int)c.V0 >> 16);
		// The second table is at 2149187584+27652. Any index of 5 or more, or a match on
		// 2149284508, runs the block below, which stores 4294705152 and uses 2105.
		c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
		if (c.V0 == 0)
		{
			c.V0 = (c.V1 << 2);
		}
		else
		{
			c.V0 = (c.V1 << 2);
			c.At = 2149187584;
			c.At = (c.At + c.V0);
			c.V0 = mem.ReadU32(c.At + 27652);
			jmp = c.V0;
			if (jmp != 2149284508)
			{
				if (jmp == 2149284588) goto Label_2149284588;
				if (jmp == 2149284672) goto Label_2149284672;
				Dispatcher.Call(c, m, c.V0);
				return;
			}
		}
		c.A0 = 4294836224;
		c.V0 = 4294705152;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25316, (uint) c.V0);
		c.A0 = (c.A0 | 49152);
		c.RA = 2149284532;
		func_us_801B9ACC(c, m);
		c.A0 = 2105;
	Label_2149284536:;
		// Shared tail: sets step 1 and pointer base+8732, then calls the routine stored at
		// 2147745792-14372 with the A0 chosen by the caller.
		c.V1 = 2147745792;
		c.V1 = mem.ReadU32(c.V1 - 14372);
		c.V0 = 1;
		c.At = 2147942400;
		mem.WriteU16(c.At + 25350, (ushort) c.V0);
		c.V0 = 2149056512;
		c.V0 = c.V0 + 8732;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25380, (uint) c.V0);
		c.RA = 2149284580;
		Dispatcher.Call(c, m, c.V1);
		goto Label_2149284760;
	Label_2149284588:;
		// Matches Label_2149284344 except that the argument for the indirect call is 2106.
		c.A0 = 4294836224;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25316, 0);
		c.A0 = (c.A0 | 49152);
		c.RA = 2149284608;
		func_us_801B9ACC(c, m);
		c.A1 = 0;
		c.A0 = 2147942400;
		c.A0 = mem.ReadU32(c.A0 - 15432);
		c.V0 = 7;
		c.At = 2147942400;
		mem.WriteU16(c.At + 25350, (ushort) c.V0);
		c.V0 = 2149056512;
		c.V0 = c.V0 + 8844;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25380, (uint) c.V0);
		c.A2 = 0;
		c.RA = 2149284656;
		Dispatcher.Call(c, m, 2149301696);
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32(c.V0 - 14372);
		c.A0 = 2106;
		goto Label_2149284752;
	Label_2149284672:;
		c.A0 = 4294836224;
		c.V0 = 4294770688;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25316, (uint) c.V0);
		c.A0 = (c.A0 | 49152);
		c.RA = 2149284696;
		func_us_801B9ACC(c, m);
		c.V0 = 1;
		// S0 keeps the pointer slot address, so the routine word is read again after the first
		// indirect call (with 1794). The second call then uses 2106.
		c.S0 = 2147745792;
		c.S0 = c.S0 - 14372;
		c.At = 2147942400;
		mem.WriteU16(c.At + 25350, (ushort) c.V0);
		c.V1 = mem.ReadU32(c.S0);
		c.V0 = 2149056512;
		c.V0 = c.V0 + 8732;
		c.At = 2147942400;
		mem.WriteU32(c.At + 25380, (uint) c.V0);
		c.A0 = 1794;
		c.RA = 2149284744;
		Dispatcher.Call(c, m, c.V1);
		c.V0 = mem.ReadU32(c.S0);
		c.A0 = 2106;
	Label_2149284752:;
		c.RA = 2149284760;
		Dispatcher.Call(c, m, c.V0);
	Label_2149284760:;
		// S0 now holds the address 2149384192+5720. Defaults of 33126 there and 6 at 5628 are
		// written first, and the S1 branches below may overwrite them.
		c.S0 = 2149384192;
		c.S0 = c.S0 + 5720;
		c.V0 = 33126;
		mem.WriteU16(c.S0, (ushort) c.V0);
		c.V0 = 6;
		c.At = 2149384192;
		mem.WriteU16(c.At + 5628, (ushort) c.V0);
		// The S1 bits are tested in priority order: 32768, 8192, 2048, then 4096. The first one
		// set makes its own calls to 2149301696, sets 5720 and 5628, and exits.
		c.V0 = (c.S1 & 32768);
		if (c.V0 == 0)
		{
			c.A1 = 65536;
		}
		else
		{
			c.A1 = 65536;
			c.A1 = (c.A1 | 8);
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284820;
			Dispatcher.Call(c, m, 2149301696);
			c.A1 = 9;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284840;
			Dispatcher.Call(c, m, 2149301696);
			c.A1 = 4390912;
			c.A1 = (c.A1 | 33);
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284864;
			Dispatcher.Call(c, m, 2149301696);
			c.V0 = 33120;
			mem.WriteU16(c.S0, (ushort) c.V0);
			c.V0 = 16;
			c.At = 2149384192;
			mem.WriteU16(c.At + 5628, (ushort) c.V0);
			goto Label_2149285476;
		}
		c.V0 = (c.S1 & 8192);
		if (c.V0 == 0)
		{
			c.A1 = 47;
		}
		else
		{
			c.A1 = 47;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284920;
			Dispatcher.Call(c, m, 2149301696);
			c.V0 = 12;
			c.At = 2149384192;
			mem.WriteU16(c.At + 5628, (ushort) c.V0);
			c.V0 = 33129;
			mem.WriteU16(c.S0, (ushort) c.V0);
			goto Label_2149285476;
		}
		c.V0 = (c.S1 & 2048);
		if (c.V0 == 0)
		{
			c.A1 = 70;
		}
		else
		{
			c.A1 = 70;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284972;
			Dispatcher.Call(c, m, 2149301696);
			c.A1 = 5636096;
			c.A1 = (c.A1 | 33);
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149284996;
			Dispatcher.Call(c, m, 2149301696);
			c.V0 = 16;
			c.At = 2149384192;
			mem.WriteU16(c.At + 5628, (ushort) c.V0);
			c.V0 = 33124;
			mem.WriteU16(c.S0, (ushort) c.V0);
			goto Label_2149285476;
		}
		c.V0 = (c.S1 & 4096);
		if (c.V0 == 0)
		{
			c.A1 = 71;
		}
		else
		{
			c.A1 = 71;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149285048;
			Dispatcher.Call(c, m, 2149301696);
			c.A1 = 5701632;
			c.A1 = (c.A1 | 33);
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.A2 = 0;
			c.RA = 2149285072;
			Dispatcher.Call(c, m, 2149301696);
			c.V0 = 8;
			c.At = 2149384192;
			mem.WriteU16(c.At + 5628, (ushort) c.V0);
			c.V0 = 33128;
			mem.WriteU16(c.S0, (ushort) c.V0);
			goto Label_2149285476;
		}
		// By here the bits 32768, 8192, 2048 and 4096 are known clear, so within the mask 63552
		// only 16384 and 64 can still be set. If neither is set, one more call is made with
		// 5439488|33.
		c.V0 = (c.S1 & 63552);
		if (c.V0 != 0)
		{
			c.A1 = 5439488;
			goto Label_2149285476;
		}
		c.A1 = 5439488;
		c.A0 = 2147942400;
		c.A0 = mem.ReadU32(c.A0 - 15432);
		c.A1 = (c.A1 | 33);
		c.A2 = 0;
		c.RA = 2149285128;
		Dispatcher.Call(c, m, 2149301696);
		goto Label_2149285476;
	Label_2149285136:;
		// When bit 2 of the word at 2149384192+5656 is set, the signed word at +25316 is raised to
		// at least -65536. Any larger value is left as it is.
		c.V0 = 2149384192;
		c.V0 = mem.ReadU32(c.V0 + 5656);
		c.V0 = (c.V0 & 2);
		if (c.V0 == 0)
		{
			c.V1 = 4294901760;
		}
		else
		{
			c.V1 = 4294901760;
			c.A0 = 2147942400;
			c.A0 = (c.A0 + 25316);
			c.V0 = mem.ReadU32(c.A0);
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if (c.V0 != 0)
			{
				mem.WriteU32(c.A0, (uint) c.V1);
			}
		}
		// The check is then repeated with BO6_RicCheckInput using the mask 131072|640.
		c.A0 = (0 | 131072);
		c.A0 = (c.A0 | 640);
		c.RA = 2149285204;
		BO6_RicCheckInput(c, m);
		goto Label_2149285476;
	Label_2149285212:;
		c.A0 = 8192;
		c.RA = 2149285220;
		DecelerateX_bo6(c, m);
		// If bit 1 of the word at 5656 is clear, BO6_RicSetFall is called. The steps after it
		// still run either way.
		c.V0 = 2149384192;
		c.V0 = mem.ReadU32(c.V0 + 5656);
		c.V0 = (c.V0 & 1);
		if (c.V0 == 0)
		{
			c.RA = 2149285252;
			BO6_RicSetFall(c, m);
		}
		c.V0 = 2147942400;
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386);
		if ((int)c.V0 >= 0) goto Label_2149285476;
		// Once +25386 is negative, a nonzero halfword at 5748 together with a signed word at
		// 2148073472+31648 below 20 calls 2149296256. Otherwise BO6_RicSetStand receives the word
		// at +25312.
		c.V0 = 2149384192;
		c.V0 = mem.ReadU16(c.V0 + 5748);
		if (c.V0 != 0)
		{
			c.V0 = 2148073472;
			c.V0 = mem.ReadU32(c.V0 + 31648);
			c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
			if (c.V0 != 0) goto Label_2149285444;
		}
		c.A0 = 2147942400;
		c.A0 = mem.ReadU32(c.A0 + 25312);
		c.RA = 2149285332;
		BO6_RicSetStand(c, m);
		goto Label_2149285476;
	Label_2149285340:;
		c.A0 = 8192;
		c.RA = 2149285348;
		DecelerateX_bo6(c, m);
		c.V0 = 2149384192;
		c.V0 = mem.ReadU32(c.V0 + 5656);
		c.V0 = (c.V0 & 1);
		if (c.V0 == 0)
		{
			c.RA = 2149285380;
			BO6_RicSetFall(c, m);
		}
		c.V0 = 2147942400;
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386);
		if ((int)c.V0 >= 0) goto Label_2149285476;
		// Same test as above, but the fallback is BO6_RicSetCrouch with A0=0 and A1 taken from
		// +25312.
		c.V0 = 2149384192;
		c.V0 = mem.ReadU16(c.V0 + 5748);
		if (c.V0 == 0)
		{
			goto Label_2149285460;
		}
		c.V0 = 2148073472;
		c.V0 = mem.ReadU32(c.V0 + 31648);
		c.V0 = (uint)((int)c.V0 < 20 ? 1 : 0);
		if (c.V0 == 0)
		{
			goto Label_2149285460;
		}
	Label_2149285444:;
		c.RA = 2149285452;
		Dispatcher.Call(c, m, 2149296256);
		goto Label_2149285476;
	Label_2149285460:;
		c.A1 = 2147942400;
		c.A1 = mem.ReadU32(c.A1 + 25312);
		c.A0 = 0;
		c.RA = 2149285476;
		BO6_RicSetCrouch(c, m);
	Label_2149285476:;
		// This exit restores RA and S0 to S2 from the offsets shown and pops 32 bytes. Every path
		// after Label_2149283940 ends here.
		c.RA = mem.ReadU32(c.SP + 28);
		c.S2 = mem.ReadU32(c.SP + 24);
		c.S1 = mem.ReadU32(c.SP + 20);
		c.S0 = mem.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void BO6_RicResetPose(CpuContext c, IMemory m)
	{
		var mem = (PSMemory)m;
		// The flag byte at +25329 is read before the clears and written back last, with bit 4
		// removed by the mask 251.
		c.V0 = 2147942400;
		c.V0 = mem.ReadU8(c.V0 + 25329);
		c.At = 2147942400;
		mem.WriteU16(c.At + 25386, (ushort) 0);
		c.At = 2147942400;
		mem.WriteU16(c.At + 25384, (ushort) 0);
		c.At = 2149384192;
		mem.WriteU16(c.At + 5724, (ushort) 0);
		c.At = 2149384192;
		mem.WriteU16(c.At + 5726, (ushort) 0);
		c.V0 = (c.V0 & 251);
		c.At = 2147942400;
		mem.WriteU8(c.At + 25329, (byte) c.V0);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_us_801B77D8(CpuContext c, IMemory m)
	{
		var mem = (PSMemory)m;
		c.V0 = 2147942400;
		// Both halfwords are sign-extended before subtracting, so the result can be negative. For
		// example, 40 minus 100 gives -60, which stores 0 at +25354, while 100 minus 40 gives 60,
		// which stores 1. V0 is 1 on return either way.
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25306);
		c.V1 = 2147942400;
		c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274);
		c.V0 = c.V0 - c.V1;
		if ((int)c.V0 > 0)
		{
			c.V0 = 1;
		}
		else
		{
			c.V0 = 1;
			c.At = 2147942400;
			mem.WriteU16(c.At + 25354, (ushort) 0);
			return;
		}
		c.At = 2147942400;
		mem.WriteU16(c.At + 25354, (ushort) c.V0);
	}
}
