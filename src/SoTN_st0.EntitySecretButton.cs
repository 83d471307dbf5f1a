namespace Recompiled;
using global::ZalriVel.Runtime.Memory;
using global::ZalriVel.Runtime.Dispatch;
using global::ZalriVel.Runtime.Context;
using System.Runtime.CompilerServices;

public unsafe static partial class SoTN_st0 {
	/// <summary>
	/// Per-frame handler for the wall switch. The entity pointer arrives in A0 and is kept in S0.
	/// The step at +44 selects the case, and the substep at +46 drives the final fall.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySecretButton(CpuContext c, IMemory m) {
		PSMemory r = (PSMemory)m;
		// This is a 32-byte frame with S0 at +16, S1 at +20 and RA at +24. Every handled case
		// leaves through L_801B9608 so that all three are reloaded.
		c.SP = c.SP - 32;
		r.WriteU32((uint)(c.SP + 16), c.S0); //sw         $s0, 0x10($sp)
		c.S0 = c.A0; //or         $s0, $a0, $zero
		r.WriteU32((uint)(c.SP + 24), c.RA); //sw         $ra, 0x18($sp)
		r.WriteU32((uint)(c.SP + 20), c.S1); //sw         $s1, 0x14($sp)
		c.V1 = r.ReadU16((uint)(c.S0 + 44)); //lhu        $v1, 0x2c($s0)
		c.V0 = (c.V1 < 5) ? 1U : 0U; //sltiu      $v0, $v1, 0x5
		// Steps 5 and above skip the table and only unwind the frame.
		if (c.V0 == 0U) { //beql       $v0, $zero, .L801B94EC
			c.V0 = c.V1 << 2; //sll        $v0, $v1, 2
		} else {
			c.V0 = c.V1 << 2; //sll        $v0, $v1, 2
			c.At = 2149187584U; //lui        $at, %hi(jtbl_80181B08)
			c.At = c.At + c.V0;
			// Each table entry is 4 bytes, so step 3 reads the word 12 bytes past the table base.
			c.V0 = r.ReadU32((uint)(c.At + 31412)); //lw         $v0, %lo(jtbl_80181B08)($at)
			uint jumpA = c.V0;
			if (jumpA <= 2149231040) {
				if (jumpA == 2149230876) {
					goto L_80181B18;
				} else if (jumpA == 2149231040) {
					goto L_801B94E4;
				}
			} else {
				if (jumpA == 2149231168) {
					goto L_801B9448;
				} else if (jumpA == 2149231248) {
					goto L_801B93D8;
				} else if (jumpA == 2149231500) {
					goto L_801B9608;
				}
			}
			Dispatcher.Call(c, m, c.V0);
			return;
			L_80181B18:
			c.A0 = 2149056512U; //lui        $a0, %hi(D_8007C508)
			c.A0 = c.A0 + 1576;
			c.RA = 2149230892U; //jal        InitializeEntity
			InitializeEntity_st0(c, m);
			c.V1 = r.ReadU16((uint)(c.S0 + 48)); //lhu        $v1, 0x30($s0)
			c.V0 = 5; //addiu      $v0, $zero, 0x5
			r.WriteU16((uint)(c.S0 + 86), (ushort)c.V0); //sh         $v0, 0x56($s0)
			c.V0 = 6; //addiu      $v0, $zero, 0x6
			r.WriteU8((uint)(c.S0 + 70), (byte)c.V0); //sb         $v0, 0x46($s0)
			r.WriteU8((uint)(c.S0 + 71), (byte)c.V0); //sb         $v0, 0x47($s0)
			c.V0 = 2; //addiu      $v0, $zero, 0x2
			// A nonzero value at +48 goes straight to step 4 and raises +36 by 2. Only a zero
			// value consults the flag.
			if (c.V1 == 0) { //bnel       $v1, $zero, .L80181C8C
				r.WriteU16((uint)(c.S0 + 60), (ushort)c.V0); //sh         $v0, 0x3c($s0)
			} else {
				r.WriteU16((uint)(c.S0 + 60), (ushort)c.V0); //sh         $v0, 0x3c($s0)
				c.V0 = r.ReadU16((uint)(c.S0 + 36)); //lhu        $v0, 0x24($s0)
				c.V1 = 4; //addiu      $v1, $zero, 0x4
				r.WriteU16((uint)(c.S0 + 44), (ushort)c.V1); //sh         $v1, 0x2c($s0)
				c.V0 = c.V0 + 2; //addiu      $v0, $v0, 0x2
				r.WriteU16((uint)(c.S0 + 36), (ushort)c.V0); //sh         $v0, 0x24($s0)
				goto L_801B9608;
			}
			c.V0 = 2149056512U; //lui        $v0, %hi(flags)
			c.V0 = r.ReadU32((uint)(c.V0 + 2204)); //lw         $v0, %lo(flags)($v0)
			// If the flag is already set, the switch starts at step 3 with +86 at 4 and +22 raised
			// by one, bypassing the hit sequence.
			if (c.V0 == 0) { //beql       $v0, $zero, .L801B9418
				c.V0 = 4; //addiu      $v0, $zero, 0x4
			} else {
				c.V0 = 4; //addiu      $v0, $zero, 0x4
				c.V1 = r.ReadU16((uint)(c.S0 + 22)); //lhu        $v1, 0x16($s0)
				r.WriteU16((uint)(c.S0 + 86), (ushort)c.V0); //sh         $v0, 0x56($s0)
				r.WriteU16((uint)(c.S0 + 60), (ushort)0); //sh         $zero, 0x3c($s0)
				c.V1 = c.V1 + 1; //addiu      $v1, $v1, 0x1
				r.WriteU16((uint)(c.S0 + 22), (ushort)c.V1); //sh         $v1, 0x16($s0)
				c.V0 = 2147942400U; //lui        $v0, %hi(g_Player)
				c.V0 = r.ReadU32((uint)(c.V0 + 12420)); //lw         $v0, %lo(g_Player)($v0)
				r.WriteU16((uint)(c.V0 + 904), (ushort)0); //sh         $zero, 0x388($v0)
				c.V0 = 3; //addiu      $v0, $zero, 0x3
				r.WriteU16((uint)(c.S0 + 44), (ushort)c.V0); //sh         $v0, 0x2c($s0)
				goto L_801B9608;
			}
			// Fallthrough
			c.V1 = 2147942400U; //lui        $v1, %hi(g_Player)
			c.V1 = r.ReadU32((uint)(c.V1 + 12420)); //lw         $v1, %lo(g_Player)($v1)
			c.V0 = 815; //addiu      $v0, $zero, 0x32F
			// If the flag is not set, the player word at +904 gets 815. Both hit and restore paths
			// put it back to 0.
			r.WriteU16((uint)(c.V1 + 904), (ushort)c.V0); //sh         $v0, 0x388($v1)
			goto L_801B9608;
			L_801B94E4:
			c.V0 = r.ReadU8((uint)(c.S0 + 72)); //lbu        $v0, 0x48($s0)
			// The step holds, doing nothing, until the byte at +72 is nonzero.
			if (c.V0 == 0U) { //beq        $v0, $zero, .L801B9404
				goto L_801B9608;
			}
			c.V0 = 2147942400U; //lui        $v0, %hi(g_Player)
			c.V0 = r.ReadU32((uint)(c.V0 + 12420)); //lw         $v0, %lo(g_Player)($v0)
			r.WriteU16((uint)(c.V0 + 904), (ushort)0); //sh         $zero, 0x388($v0)
			c.V0 = 4; //addiu      $v0, $zero, 0x4
			r.WriteU16((uint)(c.S0 + 86), (ushort)c.V0); //sh         $v0, 0x56($s0)
			c.V0 = 2147745792U; //lui        $v0, %hi(g_api_func_8011E61C)
			c.V0 = r.ReadU32((uint)(c.V0 - 14372)); //lw         $v0, %lo(g_api_func_8011E61C)($v0)
			c.A0 = 1604; //addiu      $a0, $zero, 0x644
			c.RA = 2149231100U; //jal        g_api_func
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.A0 = 2148007936U; //lui        $a0, %hi(D_80169AF0)
			c.A0 = c.A0 - 10152;
			// AllocEntity searches from D_80169AF0 minus 10152 up to 6016 bytes beyond that start.
			c.A1 = c.A0 + 6016;
			c.RA = 2149231116U; //jal        AllocEntity
			AllocEntity_st0(c, m);
			c.S1 = c.V0; //or         $s1, $v0, $zero
			if (c.S1 == 0U) { //beq        $s1, $zero, .L801B9608
				c.A0 = 40; //addiu      $a0, $zero, 0x28
				goto L_801B9608;
			} else {
				c.A0 = 40; //addiu      $a0, $zero, 0x28
				c.A1 = c.S0; //or         $a1, $s0, $zero
				c.A2 = c.S1; //or         $a2, $s1, $zero
				c.RA = 2149231140U; //jal        CreateEntityFromEntity
				CreateEntityFromEntity_st0(c, m);
				c.V0 = 1; //addiu      $v0, $zero, 0x1
				r.WriteU16((uint)(c.S1 + 48), (ushort)c.V0); //sh         $v0, 0x30($s1)
			}
			// Only a successful allocation advances the step. A failed one retries next frame.
			c.V0 = r.ReadU16((uint)(c.S0 + 44)); //lhu        $v0, 0x2c($s0)
			c.V0 = c.V0 + 1; //addiu      $v0, $v0, 0x1
			r.WriteU16((uint)(c.S0 + 44), (ushort)c.V0); //sh         $v0, 0x2c($s0)
			goto L_801B9608;
			L_801B9448:
			c.V0 = r.ReadU8((uint)(c.S0 + 72)); //lbu        $v0, 0x48($s0)
			if (c.V0 == 0U) { //beq        $v0, $zero, .L801B9404
				goto L_801B9608;
			}
			c.V0 = 2147745792U; //lui        $v0, %hi(g_api_func_8011E61C)
			c.V0 = r.ReadU32((uint)(c.V0 - 14372)); //lw         $v0, %lo(g_api_func_8011E61C)($v0)
			c.A0 = 1600; //addiu      $a0, $zero, 0x640
			c.RA = 2149231204U; //jal        g_api_func
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.V1 = r.ReadU16((uint)(c.S0 + 44)); //lhu        $v1, 0x2c($s0)
			c.V0 = 1; //addiu      $v0, $zero, 0x1
			c.At = 2149056512U; //lui        $at, %hi(flags)
			// This word is the only record that the passage was opened. Both entities read it on
			// init to jump to their final steps, and the ceiling's step 1 waits for it.
			r.WriteU32((uint)(c.At + 2204), c.V0); //sw         $v0, %lo(flags)($at)
			c.V0 = r.ReadU16((uint)(c.S0 + 22)); //lhu        $v0, 0x16($s0)
			r.WriteU16((uint)(c.S0 + 60), (ushort)0); //sh         $zero, 0x3c($s0)
			c.V1 = c.V1 + 1; //addiu      $v1, $v1, 0x1
			c.V0 = c.V0 + 1; //addiu      $v0, $v0, 0x1
			r.WriteU16((uint)(c.S0 + 22), (ushort)c.V0); //sh         $v0, 0x16($s0)
			r.WriteU16((uint)(c.S0 + 44), (ushort)c.V1); //sh         $v1, 0x2c($s0)
			goto L_801B9608;
			L_801B93D8:
			c.V1 = r.ReadU16((uint)(c.S0 + 46)); //lhu        $v1, 0x2e($s0)
			c.V0 = 1; //addiu      $v0, $zero, 0x1
			// Substep 1 goes straight to the move path. Substep 0 first sets up, then falls into
			// the same path in the same frame.
			if (c.V1 == c.V0) { //beql       $v1, $v0, .L801B9448
				c.V0 = (c.V1 < 2) ? 1U : 0U; //sltiu      $v0, $v1, 0x2
			} else {
				c.V0 = (c.V1 < 2) ? 1U : 0U; //sltiu      $v0, $v1, 0x2
				if (c.V0 != 0U) {
					if (c.V1 == 0U) { //beq        $v1, $zero, .L801B9430
						c.V0 = 12; //addiu      $v0, $zero, 0xC
						goto L_801B9430;
					}
					c.V0 = 12; //addiu      $v0, $zero, 0xC
					goto L_801B9608;
				}
				c.V0 = 2; //addiu      $v0, $zero, 0x2
				if (c.V1 != c.V0) {
					goto L_801B9608;
				}
				goto L_Case2;
				L_801B9430:
				c.V1 = r.ReadU16((uint)(c.S0 + 46)); //lhu        $v1, 0x2e($s0)
				// V0 still holds 12 from the branch above.
				r.WriteU8((uint)(c.S0 + 25), (byte)c.V0); //sb         $v0, 0x19($s0)
				c.V0 = 96; //addiu      $v0, $zero, 0x60
				r.WriteU8((uint)(c.S0 + 108), (byte)c.V0); //sb         $v0, 0x6c($s0)
				r.WriteU32((uint)(c.S0 + 8), 0U); //sw         $zero, 0x8($s0)
				r.WriteU32((uint)(c.S0 + 12), 0U); //sw         $zero, 0xc($s0)
				c.V1 = c.V1 + 1; //addiu      $v1, $v1, 0x1
				r.WriteU16((uint)(c.S0 + 46), (ushort)c.V1); //sh         $v1, 0x2e($s0)
			}
			c.RA = 2149231348U; //jal        MoveEntity
			MoveEntity_st0(c, m);
			c.V0 = r.ReadU16((uint)(c.S0 + 30)); //lhu        $v0, 0x1e($s0)
			c.A0 = 2149056512U; //lui        $a0, %hi(D_8007CAE8)
			c.A0 = c.A0 + 2296;
			// This is a 16-bit counter, so adding 64 a frame wraps it after 1024 frames.
			c.V0 = c.V0 + 64; //addiu      $v0, $v0, 0x40
			r.WriteU16((uint)(c.S0 + 30), (ushort)c.V0); //sh         $v0, 0x1e($s0)
			c.RA = 2149231372U; //jal        UnkCollisionFunc3
			UnkCollisionFunc3_st0(c, m);
			c.V0 = c.V0 & 1U; //andi       $v0, $v0, 0x1
			if (c.V0 != 0U) {
				c.V0 = r.ReadU16((uint)(c.S0 + 46)); //lhu        $v0, 0x2e($s0)
				c.V0 = c.V0 + 1; //addiu      $v0, $v0, 0x1
				r.WriteU16((uint)(c.S0 + 46), (ushort)c.V0); //sh         $v0, 0x2e($s0)
				goto L_801B9608;
			}
			c.V0 = r.ReadU32((uint)(c.S0 + 12)); //lw         $v0, 0xc($s0)
			// This word is lowered by 0x2000 every frame until bit 0 of the collision result is
			// set. From the zero written in substep 0, four frames give 0xFFFF8000.
			c.V0 = c.V0 - 8192; //addiu      $v0, $v0, -0x2000
			r.WriteU32((uint)(c.S0 + 12), c.V0); //sw         $v0, 0xc($s0)
			goto L_801B9608;
			L_Case2:
			c.V0 = 2147745792U; //lui        $v0, %hi(g_api_func_8011E61C)
			c.V0 = r.ReadU32((uint)(c.V0 - 14372)); //lw         $v0, %lo(g_api_func_8011E61C)($v0)
			c.A0 = 1618; //addiu      $a0, $zero, 0x652
			c.RA = 2149231444U; //jal        g_api_func
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			c.A0 = 2148007936U; //lui        $a0, %hi(D_80169AF0)
			c.A0 = c.A0 - 10152;
			c.A1 = c.A0 + 6016;
			c.RA = 2149231460U; //jal        AllocEntity
			AllocEntity_st0(c, m);
			c.S1 = c.V0; //or         $s1, $v0, $zero
			if (c.S1 == 0U) { //beq        $s1, $zero, .L801B9598
				c.A0 = 2; //addiu      $a0, $zero, 0x2
			} else {
				c.A0 = 2; //addiu      $a0, $zero, 0x2
				c.A1 = c.S0; //or         $a1, $s0, $zero
				c.A2 = c.S1; //or         $a2, $s1, $zero
				c.RA = 2149231484U; //jal        CreateEntityFromEntity
				CreateEntityFromEntity_st0(c, m);
				c.V0 = 17; //addiu      $v0, $zero, 0x11
				r.WriteU16((uint)(c.S1 + 48), (ushort)c.V0); //sh         $v0, 0x30($s1)
			}
			// The switch removes itself whether or not the child was created.
			c.A0 = c.S0; //or         $a0, $s0, $zero
			c.RA = 2149231500U; //jal        DestroyEntity
			DestroyEntity_st0(c, m);
		}
		L_801B9608:
		c.RA = r.ReadU32((uint)(c.SP + 24)); //lw         $ra, 0x18($sp)
		c.S1 = r.ReadU32((uint)(c.SP + 20)); //lw         $s1, 0x14($sp)
		c.S0 = r.ReadU32((uint)(c.SP + 16)); //lw         $s0, 0x10($sp)
		c.SP = c.SP + 32; //addiu      $sp, $sp, 0x20
		return;
	}

	/// <summary>
	/// Per-frame handler for the ceiling, keyed on the step at +44. Step 0 sets up, step 1 waits
	/// for the flag, step 2 lowers the word at +4, and step 3 rests.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySecretStairsCeiling(CpuContext c, IMemory m) {
		PSMemory r = (PSMemory)m;
		c.SP = c.SP - 24;
		r.WriteU32((uint)(c.SP + 16), c.S0); //sw         $s0, 0x10($sp)
		c.S0 = c.A0; //or         $s0, $a0, $zero
		r.WriteU32((uint)(c.SP + 20), c.RA); //sw         $ra, 0x14($sp)
		c.V1 = r.ReadU16((uint)(c.S0 + 44)); //lhu        $v1, 0x2c($s0)
		c.V0 = 1; //addiu      $v0, $zero, 0x1
		if (c.V1 == c.V0) { //beql       $v1, $v0, .L801B97D0
			c.V0 = (c.V1 < 2) ? 1U : 0U; //sltiu      $v0, $v1, 0x2
		} else {
			c.V0 = (c.V1 < 2) ? 1U : 0U; //sltiu      $v0, $v1, 0x2
			if (c.V0 != 0U) {
				if (c.V1 != 0U) { //bne        $v1, $zero, .L801B98E0
					goto L_801B98E0;
				}
			} else {
				c.V0 = 2; //addiu      $v0, $zero, 0x2
				if (c.V1 == c.V0) { //beq        $v1, $v0, .L801B983C
					c.V0 = 3; //addiu      $v0, $zero, 0x3
					goto L_801B983C;
				}
				c.V0 = 3; //addiu      $v0, $zero, 0x3
				if (c.V1 != c.V0) { //bne        $v1, $v0, .L801B98E0
					goto L_801B98E0;
				}
				// Step 3 only clears +86 each frame and never advances, so it is the ceiling's
				// resting state.
				r.WriteU16((uint)(c.S0 + 86), (ushort)0); //sh         $zero, 0x56($s0)
				goto L_801B98E0;
			}
			c.A0 = 2149056512U; //lui        $a0, %hi(D_8007C508)
			c.A0 = c.A0 + 1576;
			c.RA = 2149231624U; //jal        InitializeEntity
			InitializeEntity_st0(c, m);
			c.V0 = r.ReadU16((uint)(c.S0 + 36)); //lhu        $v0, 0x24($s0)
			c.V1 = 2149056512U; //lui        $v1, %hi(flags)
			c.V1 = r.ReadU32((uint)(c.V1 + 2204)); //lw         $v1, %lo(flags)($v1)
			c.A0 = 3; //addiu      $a0, $zero, 0x3
			r.WriteU16((uint)(c.S0 + 86), (ushort)c.A0); //sh         $a0, 0x56($s0)
			c.V0 = c.V0 + 2; //addiu      $v0, $v0, 0x2
			if (c.V1 == 0U) { //beq        $v1, $zero, .L801B98E0
				r.WriteU16((uint)(c.S0 + 36), (ushort)c.V0); //sh         $v0, 0x24($s0)
				goto L_801B98E0;
			}
			r.WriteU16((uint)(c.S0 + 36), (ushort)c.V0); //sh         $v0, 0x24($s0)
			r.WriteU16((uint)(c.S0 + 86), (ushort)0); //sh         $zero, 0x56($s0)
			// A0 still holds 3 from the load before the flag test. So with the flag already set,
			// the ceiling goes straight to step 3 and skips step 2.
			r.WriteU16((uint)(c.S0 + 44), (ushort)c.A0); //sh         $a0, 0x2c($s0)
			goto L_801B98E0;
		}
		c.V0 = 2149056512U; //lui        $v0, %hi(flags)
		c.V0 = r.ReadU32((uint)(c.V0 + 2204)); //lw         $v0, %lo(flags)($v0)
		// Step 1 waits, with the step unchanged, until the switch has set the shared flag.
		if (c.V0 == 0U) { //beq        $v0, $zero, .L801B98E0
			goto L_801B98E0;
		}
		c.V0 = 2147745792U; //lui        $v0, %hi(g_api_func_8011E61C)
		c.V0 = r.ReadU32((uint)(c.V0 - 14372)); //lw         $v0, %lo(g_api_func_8011E61C)($v0)
		c.A0 = 1604; //addiu      $a0, $zero, 0x644
		c.RA = 2149231708U; //jal        g_api_func
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		goto L_801B98BC;
		L_801B983C:
		c.V0 = r.ReadU32((uint)(c.S0 + 4)); //lw         $v0, 0x4($s0)
		c.V0 = c.V0 - 16384; //addiu      $v0, $v0, -0x4000
		r.WriteU32((uint)(c.S0 + 4), c.V0); //sw         $v0, 0x4($s0)
		// The halfword at +6 is the upper half of the word at +4 in little-endian layout.
		// Subtracting 0x4000 therefore lowers it by one every 4 frames. The step ends once it is
		// below -16: starting from 0, that takes 68 frames (17 × 4).
		c.V0 = (uint)(short)r.ReadU16((uint)(c.S0 + 6)); //lh         $v0, 0x6($s0)
		c.V0 = ((int)c.V0 < -16) ? 1U : 0U; //slti       $v0, $v0, -0x10
		if (c.V0 == 0U) { //beq        $v0, $zero, .L801B98E0
			goto L_801B98E0;
		}
		L_801B98BC:
		c.V0 = r.ReadU16((uint)(c.S0 + 44)); //lhu        $v0, 0x2c($s0)
		c.V0 = c.V0 + 1; //addiu      $v0, $v0, 0x1
		r.WriteU16((uint)(c.S0 + 44), (ushort)c.V0); //sh         $v0, 0x2c($s0)
		L_801B98E0:
		c.RA = r.ReadU32((uint)(c.SP + 20)); //lw         $ra, 0x14($sp)
		c.S0 = r.ReadU32((uint)(c.SP + 16)); //lw         $s0, 0x10($sp)
		c.SP = c.SP + 24; //addiu      $sp, $sp, 0x18
		return;
	}
}
