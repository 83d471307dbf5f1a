namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_te2 {
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
	/// <summary>
	/// Per-frame update for one entity record, passed in A0 and kept in S1 for the whole call.
	/// S0–S3 and RA are saved in a 40-byte stack frame and reloaded at epilogue. Paths that jump
	/// straight to epilogue skip the hitbox and part update at commonTail.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801DA8EC(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		// Bit 0 of the word at this fixed address picks the draw order at +0x16. When the bit is
		// set, the base halfword is used as is; when it is clear, base + 3 is used.
		c.V0 = 2147745792u;
		c.V0 = mem.ReadU32(c.V0 - 14252u);
		c.SP = c.SP - 40u;
		mem.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		mem.WriteU32(c.SP + 32u, c.RA);
		mem.WriteU32(c.SP + 28u, c.S3);
		mem.WriteU32(c.SP + 24u, c.S2);
		c.V0 = c.V0 & 1u;
		if(c.V0 == 0) {
			mem.WriteU32(c.SP + 16u, c.S0);
		} else {
			mem.WriteU32(c.SP + 16u, c.S0);
			c.V0 = 2149056512u;
			c.V0 = mem.ReadU16(c.V0 + 2782u);
			mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
			goto orderSet;
		}
		c.V0 = 2149056512u;
		c.V0 = mem.ReadU16(c.V0 + 2782u);
		c.V0 = c.V0 + 3u;
		mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
		orderSet: ;
		c.V0 = mem.ReadU32(c.S1 + 52u);
		c.V0 = c.V0 & 256u;
		// The step compare is unsigned, so only steps 0–8 react to bit 0x100 at +0x34. Steps 9 and
		// up, including 17–19 and 255, skip the sound and the switch to step 9.
		if(c.V0 != 0) {
			c.V0 = mem.ReadU16(c.S1 + 44u);
			c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
			if(c.V0 != 0) {
				c.A0 = 1935u;
				c.RA = 2149427564u;
				TE2_PlaySfxPositional(c, m);
				c.A0 = 9u;
				c.RA = 2149427572u;
				func_801C6BEC(c, m);
			}
		}
		// Dispatch on the step stored at +0x2c.
		c.V1 = mem.ReadU16(c.S1 + 44u);
		// Binary search over the step values 0, 3, 4, 5, 6, 7, 8, 9, 17, 18, 19 and 255. Any other
		// value goes straight to commonTail. Step 7 leaves this block and runs the code after it.
		c.V0 = 7u;
		if(c.V1 == c.V0) {
			c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
			if(c.V0 == 0) {
				c.V0 = 4u;
			} else {
				c.V0 = 4u;
				if(c.V1 == c.V0) {
					c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
					goto state4;
				}
				c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
				if(c.V0 != 0) {
					if(c.V1 == 0) {
						c.V0 = 3u;
						goto stateInit;
					}
					c.V0 = 3u;
					if(c.V1 != c.V0) {
						goto commonTail;
					}
					goto state3;
				}
				c.V0 = 5u;
				if(c.V1 == c.V0) {
					c.V0 = 6u;
					goto state5;
				}
				c.V0 = 6u;
				if(c.V1 != c.V0) {
					goto commonTail;
				}
				goto state6;
			}
			c.V0 = 17u;
			if(c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 18 ? 1 : 0);
				goto state17;
			}
			c.V0 = (uint)((int)c.V1 < 18 ? 1 : 0);
			if(c.V0 == 0) {
				c.V0 = 8u;
			} else {
				c.V0 = 8u;
				if(c.V1 == c.V0) {
					c.V0 = 9u;
					goto state8;
				}
				c.V0 = 9u;
				if(c.V1 != c.V0) {
					goto commonTail;
				}
				goto state9;
			}
			c.V0 = 19u;
			if(c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 19 ? 1 : 0);
				goto state19;
			}
			c.V0 = (uint)((int)c.V1 < 19 ? 1 : 0);
			if(c.V0 != 0) {
				c.V0 = 255u;
				goto state18;
			}
			c.V0 = 255u;
			if(c.V1 != c.V0) {
				goto commonTail;
			}
			goto stateDebug;
			stateInit: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 2776u;
			c.RA = 2149427760u;
			TE2_InitializeEntity(c, m);
			// Bit 0x2000 at +0x34 is set for every instance. +0x30 zero marks the main body; a
			// nonzero value marks a part made by a body.
			c.V0 = mem.ReadU32(c.S1 + 52u);
			c.V1 = mem.ReadU16(c.S1 + 48u);
			c.V0 = c.V0 | 8192u;
			if(c.V1 != 0) {
				mem.WriteU32(c.S1 + 52u, c.V0);
			} else {
				mem.WriteU32(c.S1 + 52u, c.V0);
				c.A0 = 58u;
				// The two parts go into the next two 188-byte slots. Steps 17 and 18 read their
				// owner back at −188 and −376, so these slots must stay adjacent to the body.
				c.A1 = c.S1 + 188u;
				c.RA = 2149427792u;
				TE2_CreateEntityFromCurrentEntity(c, m);
				c.A0 = 58u;
				c.A1 = c.S1 + 376u;
				c.V0 = mem.ReadU16(c.S1 + 36u);
				c.V1 = 1u;
				// Part one gets +0x30 = 1 and depth +0x24 − 1. Part two gets +0x30 = 2 and depth
				// +0x24 + 2. Through the +16 below, these become steps 17 and 18.
				mem.WriteU16(c.S1 + 236u, (ushort)c.V1);
				c.V0 = c.V0 - 1u;
				mem.WriteU16(c.S1 + 224u, (ushort)c.V0);
				c.RA = 2149427824u;
				TE2_CreateEntityFromCurrentEntity(c, m);
				c.A0 = 4u;
				c.V0 = mem.ReadU16(c.S1 + 36u);
				c.V1 = 2u;
				mem.WriteU16(c.S1 + 424u, (ushort)c.V1);
				c.V0 = c.V0 + 2u;
				mem.WriteU16(c.S1 + 412u, (ushort)c.V0);
				c.V0 = 2147745792u;
				c.V0 = mem.ReadU32(c.V0 - 14668u);
				// Indirect call through the pointer at this fixed address, with A0 = 4 and A1 =
				// 12. It returns a 16-bit index.
				c.A1 = 12u;
				c.RA = 2149427868u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				// Sign-extend the 16-bit result so that 0xFFFF compares equal to −1.
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = uint.MaxValue;
				// No free slot: the entity removes itself.
				if(c.A0 == c.V0) {
					c.V0 = c.A0 << 1;
					goto destroy;
				}
				// A2 = base + index × 52, computed as ((i×2 + i)×4 + i)×4. Index 3 gives 156.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 27292u;
				c.A2 = c.V0 + c.V1;
				c.A1 = 0u;
				c.T1 = 240u;
				c.T0 = 255u;
				c.T3 = 65534u;
				c.T2 = 8u;
				c.V0 = mem.ReadU32(c.S1 + 52u);
				c.V1 = mem.ReadU16(c.S1 + 90u);
				c.A3 = 48u;
				// The index is kept at +0x64 and the record address at +0x7C. Bit 0x800000 at
				// +0x34 marks that both are held.
				mem.WriteU32(c.S1 + 100u, c.A0);
				c.A0 = 8388608u;
				mem.WriteU32(c.S1 + 124u, c.A2);
				c.V0 = c.V0 | c.A0;
				c.V1 = c.V1 >> 2;
				c.A0 = 40u;
				mem.WriteU32(c.S1 + 52u, c.V0);
				mem.WriteU16(c.A2 + 26u, (ushort)c.V1);
				c.V1 = mem.ReadU16(c.S1 + 22u);
				c.V0 = 56u;
				mem.WriteU8(c.A2 + 48u, (byte)c.V0);
				mem.WriteU8(c.A2 + 24u, (byte)c.V0);
				c.V0 = 200u;
				mem.WriteU8(c.A2 + 25u, (byte)c.V0);
				mem.WriteU8(c.A2 + 13u, (byte)c.V0);
				c.V0 = 255u;
				mem.WriteU8(c.A2 + 36u, (byte)0);
				mem.WriteU8(c.A2 + 12u, (byte)0);
				mem.WriteU8(c.A2 + 49u, (byte)c.V0);
				mem.WriteU8(c.A2 + 37u, (byte)c.V0);
				c.V1 = c.V1 + 1u;
				mem.WriteU16(c.A2 + 14u, (ushort)c.V1);
				c.V0 = mem.ReadU16(c.S1 + 36u);
				c.V1 = 8u;
				mem.WriteU16(c.A2 + 50u, (ushort)c.V1);
				c.V0 = c.V0 + 1u;
				mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
				// The first word of each record links to the next one. The loop fills the 11
				// records after the first, 12 in all. A0 and A3 grow by 8 per record, so the
				// second record gets 40/48 and the third gets 48/56.
				c.A2 = mem.ReadU32(c.A2);
				while(true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(c.S1 + 90u);
					c.V0 = c.V0 >> 2;
					mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
					c.V1 = mem.ReadU16(c.S1 + 22u);
					c.V0 = c.A0;
					mem.WriteU8(c.A2 + 25u, (byte)c.V0);
					mem.WriteU8(c.A2 + 13u, (byte)c.V0);
					c.V0 = c.A3;
					mem.WriteU8(c.A2 + 36u, (byte)c.T1);
					mem.WriteU8(c.A2 + 12u, (byte)c.T1);
					mem.WriteU8(c.A2 + 48u, (byte)c.T0);
					mem.WriteU8(c.A2 + 24u, (byte)c.T0);
					mem.WriteU8(c.A2 + 49u, (byte)c.V0);
					mem.WriteU8(c.A2 + 37u, (byte)c.V0);
					c.V1 = c.V1 + 2u;
					mem.WriteU16(c.A2 + 14u, (ushort)c.V1);
					c.V0 = mem.ReadU16(c.S1 + 2u);
					c.A1 = c.A1 + 1u;
					mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S1 + 6u);
					c.A3 = c.A3 + 8u;
					mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S1 + 36u);
					// T3 is 0xFFFE, so depth becomes +0x24 − 2 in 16 bits.
					mem.WriteU16(c.A2 + 50u, (ushort)c.T2);
					c.V0 = c.V0 + c.T3;
					mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
					c.V0 = (uint)((int)c.A1 < 11 ? 1 : 0);
					c.A2 = mem.ReadU32(c.A2);
					if(c.V0 == 0) {
						break;
					}
					c.A0 = c.A0 + 8u;
				}
				c.A0 = c.A0 + 8u;
				goto initParts;
			}
			// Part path. A nonzero high byte of +0x30 is moved to +0x56, and only the low byte is
			// kept in +0x30. Otherwise bit 31 of +0x34 is cleared.
			c.A0 = 2097152u;
			c.V1 = mem.ReadU32(c.S1 + 52u);
			c.V0 = mem.ReadU16(c.S1 + 48u);
			c.A0 = c.A0 | 8192u;
			mem.WriteU16(c.S1 + 60u, (ushort)0);
			c.V1 = c.V1 | c.A0;
			c.V0 = c.V0 & 65280u;
			if(c.V0 == 0) {
				mem.WriteU32(c.S1 + 52u, c.V1);
			} else {
				mem.WriteU32(c.S1 + 52u, c.V1);
				c.V0 = mem.ReadU16(c.S1 + 48u);
				c.V1 = mem.ReadU8(c.S1 + 48u);
				c.V0 = c.V0 >> 8;
				mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
				mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
				goto initSetStep;
			}
			c.V0 = 2147418112u;
			c.V0 = c.V0 | 65535u;
			c.V0 = c.V1 & c.V0;
			mem.WriteU32(c.S1 + 52u, c.V0);
			initSetStep: ;
			// Step = +0x30 + 16, so a part value of 1, 2 or 3 selects step 17, 18 or 19. For
			// example, 0x0503 sets +0x56 to 5 and runs step 19.
			c.A0 = mem.ReadU16(c.S1 + 48u);
			c.A0 = c.A0 + 16u;
			c.RA = 2149428304u;
			func_801C6BEC(c, m);
			goto commonTail;
			initParts: ;
			c.A0 = 3u;
			c.RA = 2149428320u;
			func_801C6BEC(c, m);
			goto commonTail;
			state3: ;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 12816u;
			c.A1 = c.S1;
			c.RA = 2149428344u;
			TE2_AnimateEntity(c, m);
			c.S0 = mem.ReadU16(c.S1 + 46u);
			c.V0 = 1u;
			if(c.S0 == c.V0) {
				c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.S0 < 2 ? 1 : 0);
				if(c.V0 != 0) {
					if(c.S0 == 0) {
						c.V0 = 256u;
						goto state3Sub0;
					}
					c.V0 = 256u;
					goto state3Done;
				}
				c.V0 = 2u;
				if(c.S0 == c.V0) {
					c.V0 = 3u;
					goto state3Sub2;
				}
				c.V0 = 3u;
				if(c.S0 != c.V0) {
					goto state3Done;
				}
				goto state3Sub3;
				// Sub-step 0 sets both scales +0x1A and +0x1C to 0x100 and +0x6C to 255. It also
				// sets bits 3, 8 and 4 in +0x19, writing each back before the next read.
				state3Sub0: ;
				mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
				mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
				c.V0 = mem.ReadU8(c.S1 + 25u);
				c.V1 = 255u;
				mem.WriteU8(c.S1 + 108u, (byte)c.V1);
				mem.WriteU16(c.S1 + 60u, (ushort)0);
				c.V0 = c.V0 | 3u;
				mem.WriteU8(c.S1 + 25u, (byte)c.V0);
				c.V1 = mem.ReadU8(c.S1 + 25u);
				c.V0 = 2048u;
				mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.S1 + 46u);
				c.V1 = c.V1 | 8u;
				mem.WriteU8(c.S1 + 25u, (byte)c.V1);
				c.V1 = mem.ReadU8(c.S1 + 25u);
				c.V0 = c.V0 + 1u;
				mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
				c.V1 = c.V1 | 4u;
				mem.WriteU8(c.S1 + 25u, (byte)c.V1);
			}
			// Sub-step 1 waits until the distance from TE2_GetDistanceToPlayerX is under 64. It
			// then faces by the inverted low bit of TE2_GetSideToPlayer, writes 0xFFE0 (−32) to y,
			// and sets +0x0C to 0xA0000, which is 10.0 in 16.16.
			mem.WriteU16(c.S1 + 86u, (ushort)0);
			c.RA = 2149428496u;
			TE2_GetDistanceToPlayerX(c, m);
			c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
			if(c.V0 == 0) {
				goto state3Done;
			}
			c.RA = 2149428516u;
			TE2_GetSideToPlayer(c, m);
			c.V0 = c.V0 & 1u;
			c.V0 = c.V0 ^ 1u;
			mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
			c.V0 = 4294967264u;
			mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
			c.V0 = 655360u;
			mem.WriteU32(c.S1 + 12u, c.V0);
			c.V0 = mem.ReadU16(c.S1 + 46u);
			c.V1 = 58u;
			mem.WriteU16(c.S1 + 80u, (ushort)0);
			mem.WriteU16(c.S1 + 82u, (ushort)0);
			mem.WriteU16(c.S1 + 86u, (ushort)c.V1);
			goto state3Advance;
			state3Sub2: ;
			c.RA = 2149428576u;
			func_801C610C(c, m);
			c.V0 = mem.ReadU32(c.S1 + 12u);
			c.V1 = 58u;
			mem.WriteU16(c.S1 + 86u, (ushort)c.V1);
			c.V1 = 4294770688u;
			mem.WriteU16(c.S1 + 80u, (ushort)0);
			mem.WriteU16(c.S1 + 82u, (ushort)0);
			// Y velocity falls by 0x4000 (0.25) per frame. Once it is below −3.0 it is set to
			// −1.0, and the scales become 8 and 384.
			c.V0 = c.V0 - 16384u;
			mem.WriteU32(c.S1 + 12u, c.V0);
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if(c.V0 == 0) {
				c.V0 = 4294901760u;
				goto state3Done;
			}
			c.V0 = 4294901760u;
			mem.WriteU32(c.S1 + 12u, c.V0);
			c.V0 = 8u;
			mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 46u);
			c.V1 = 384u;
			mem.WriteU16(c.S1 + 28u, (ushort)c.V1);
			state3Advance: ;
			c.V0 = c.V0 + 1u;
			mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
			goto state3Done;
			state3Sub3: ;
			c.RA = 2149428664u;
			func_801C610C(c, m);
			// Sub-step 3 grows +0x1A by 12 up to 256, shrinks +0x1C by 4 down to 256, and lowers
			// +0x6C by 2 down to 128. V1 counts how many limits were reached. S0 is 3 here, so the
			// step ends only on a frame where all three are at their limits.
			c.V0 = mem.ReadU16(c.S1 + 26u);
			mem.WriteU16(c.S1 + 30u, (ushort)0);
			c.V0 = c.V0 + 12u;
			mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
			if(c.V0 != 0) {
				c.V1 = 0u;
			} else {
				c.V1 = 0u;
				c.V0 = 256u;
				mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
				c.V1 = 1u;
			}
			c.V0 = mem.ReadU16(c.S1 + 28u);
			c.V0 = c.V0 - 4u;
			mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
			if(c.V0 == 0) {
				c.V0 = 256u;
			} else {
				c.V0 = 256u;
				mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
				c.V1 = c.V1 + 1u;
			}
			c.V0 = mem.ReadU8(c.S1 + 108u);
			c.V0 = c.V0 + 254u;
			mem.WriteU8(c.S1 + 108u, (byte)c.V0);
			c.V0 = mem.ReadU8(c.S1 + 108u);
			c.V0 = (uint)(c.V0 < 128u ? 1 : 0);
			if(c.V0 == 0) {
				c.V0 = 128u;
			} else {
				c.V0 = 128u;
				mem.WriteU8(c.S1 + 108u, (byte)c.V0);
				c.V1 = c.V1 + 1u;
			}
			if(c.V1 != c.S0) {
				c.A1 = 0u;
			} else {
				c.A1 = 0u;
				// Starts at the second record (the link of the first) and pins the 11 records to
				// this entity's position.
				c.A2 = mem.ReadU32(c.S1 + 124u);
				c.V1 = 2u;
				mem.WriteU8(c.S1 + 25u, (byte)0);
				c.A2 = mem.ReadU32(c.A2);
				while(true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(c.S1 + 2u);
					mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S1 + 6u);
					c.A1 = c.A1 + 1u;
					mem.WriteU16(c.A2 + 50u, (ushort)c.V1);
					mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
					mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
					c.V0 = (uint)((int)c.A1 < 11 ? 1 : 0);
					c.A2 = mem.ReadU32(c.A2);
					if(c.V0 == 0) {
						break;
					}
					c.A0 = 4u;
				}
				c.A0 = 4u;
				c.V0 = 3u;
				mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
				c.V0 = mem.ReadU32(c.S1 + 52u);
				// Clears bit 0x2000 of +0x34 and sets +0x3C to 3 before moving to step 4.
				c.V1 = 4294959103u;
				c.V0 = c.V0 & c.V1;
				mem.WriteU32(c.S1 + 52u, c.V0);
				c.RA = 2149428920u;
				func_801C6BEC(c, m);
			}
			state3Done: ;
			c.V0 = 2147745792u;
			c.V0 = mem.ReadU32(c.V0 - 14252u);
			c.V0 = c.V0 & 1u;
			if(c.V0 == 0) {
				goto commonTail;
			}
			mem.WriteU16(c.S1 + 86u, (ushort)0);
			goto commonTail;
			state4: ;
			c.RA = 2149428960u;
			func_801C610C(c, m);
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 12704u;
			c.A1 = c.S1;
			c.RA = 2149428976u;
			TE2_AnimateEntity(c, m);
			// Aims at a point 80 above and 80 to the side (chosen by facing +0x14) of the record
			// at this fixed address. That record's x is at +2 and its y at +6. S3 = dy and S2 =
			// dx.
			c.S0 = 2147942400u;
			c.S0 = c.S0 + 11912u;
			c.V0 = mem.ReadU16(c.S1 + 20u);
			c.S2 = 2147942400u;
			c.S2 = (uint)(short)mem.ReadU16(c.S2 + 11914u);
			if(c.V0 != 0) {
				c.S2 = c.S2 - 80u;
			} else {
				c.S2 = c.S2 + 80u;
			}
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 6u);
			c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6u);
			c.S3 = c.V0 - 80u;
			c.S3 = c.S3 - c.V1;
			c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
			c.A0 = c.S3;
			c.S2 = c.S2 - c.V0;
			c.A1 = c.S2;
			c.RA = 2149429052u;
			SoTN_main.ratan2(c, m);
			c.S0 = c.V0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			c.A0 = c.S0;
			c.RA = 2149429068u;
			SoTN_main.rcos(c, m);
			c.A0 = c.S0;
			// Velocity = trig result × 20, computed as (v×5)<<14 followed by an arithmetic >>12. A
			// full 4096 gives 0x14000, which is 1.25 in 16.16.
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 14;
			c.V1 = (uint)((int)c.V1 >> 12);
			mem.WriteU32(c.S1 + 8u, c.V1);
			c.RA = 2149429096u;
			SoTN_main.rsin(c, m);
			c.V1 = c.V0 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 14;
			c.V1 = (uint)((int)c.V1 >> 12);
			if((int)c.S2 >= 0) {
				c.V0 = c.S2;
			} else {
				c.V0 = c.S2;
				c.V0 = 0u - c.V0;
			}
			// Within 8 on both axes, the velocity is zeroed and +0x94 counts down. Otherwise +0x94
			// is reset to 64.
			c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
			if(c.V0 == 0) {
				mem.WriteU32(c.S1 + 12u, c.V1);
			} else {
				mem.WriteU32(c.S1 + 12u, c.V1);
				if((int)c.S3 >= 0) {
					c.V0 = c.S3;
				} else {
					c.V0 = c.S3;
					c.V0 = 0u - c.V0;
				}
				c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
				if(c.V0 != 0) {
					c.V0 = mem.ReadU32(c.S1 + 148u);
					mem.WriteU32(c.S1 + 8u, 0u);
					mem.WriteU32(c.S1 + 12u, 0u);
					c.V0 = c.V0 - 1u;
					goto state4SetTimer;
				}
			}
			c.V0 = 64u;
			state4SetTimer: ;
			mem.WriteU32(c.S1 + 148u, c.V0);
			c.RA = 2149429192u;
			TE2_GetDistanceToPlayerX(c, m);
			// +0x80 counts down only while the returned X distance is under 80. At zero, the step
			// is set to 7 directly with sub-step 0.
			c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
			if(c.V0 != 0) {
				c.V0 = mem.ReadU32(c.S1 + 128u);
				c.V0 = c.V0 - 1u;
			} else {
				c.V0 = 64u;
			}
			mem.WriteU32(c.S1 + 128u, c.V0);
			c.V0 = mem.ReadU32(c.S1 + 128u);
			if(c.V0 != 0) {
				c.V0 = 7u;
			} else {
				c.V0 = 7u;
				mem.WriteU16(c.S1 + 46u, (ushort)0);
				mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
			}
			c.V0 = mem.ReadU32(c.S1 + 148u);
			if(c.V0 != 0) {
				c.A0 = 5u;
				goto commonTail;
			}
			c.A0 = 5u;
			// +0x92 cycles through 0–3 each time +0x94 reaches zero. Step 5 is requested, and when
			// the cycle wraps to 0, step 6 is requested right after it.
			c.V0 = mem.ReadU8(c.S1 + 146u);
			c.V0 = c.V0 + 1u;
			c.V0 = c.V0 & 3u;
			mem.WriteU8(c.S1 + 146u, (byte)c.V0);
			c.RA = 2149429288u;
			func_801C6BEC(c, m);
			c.V0 = mem.ReadU8(c.S1 + 146u);
			if(c.V0 != 0) {
				goto commonTail;
			}
			c.A0 = 6u;
			c.RA = 2149429312u;
			func_801C6BEC(c, m);
			goto commonTail;
		}
		// Step 7.
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 12704u;
		c.A1 = c.S1;
		c.RA = 2149429336u;
		TE2_AnimateEntity(c, m);
		c.RA = 2149429344u;
		func_801C610C(c, m);
		c.V1 = mem.ReadU16(c.S1 + 46u);
		c.V0 = 1u;
		if(c.V1 == c.V0) {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if(c.V0 != 0) {
				if(c.V1 != 0) {
					goto commonTail;
				}
			} else {
				c.V0 = 2u;
				if(c.V1 == c.V0) {
					c.V0 = 3u;
					goto state7Sub2;
				}
				c.V0 = 3u;
				if(c.V1 != c.V0) {
					goto commonTail;
				}
				goto state7Sub3;
			}
			// Sets X velocity to ±3.0 by facing and clears Y velocity, +0x1E and +0x19 (set to 4).
			c.V0 = mem.ReadU16(c.S1 + 20u);
			if(c.V0 != 0) {
				c.V0 = 196608u;
			} else {
				c.V0 = 196608u;
				c.V0 = 4294770688u;
			}
			mem.WriteU32(c.S1 + 8u, c.V0);
			c.V1 = mem.ReadU16(c.S1 + 46u);
			c.V0 = 4u;
			mem.WriteU32(c.S1 + 12u, 0u);
			mem.WriteU8(c.S1 + 25u, (byte)c.V0);
			mem.WriteU16(c.S1 + 30u, (ushort)0);
			c.V1 = c.V1 + 1u;
			mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
		}
		c.V0 = mem.ReadU16(c.S1 + 20u);
		if(c.V0 != 0) {
			c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
			c.V1 = 2147942400u;
			c.V1 = (uint)(short)mem.ReadU16(c.V1 + 11914u);
			c.V0 = c.V0 - 64u;
			c.S2 = c.V1 - c.V0;
		} else {
			c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
			c.V1 = 2147942400u;
			c.V1 = (uint)(short)mem.ReadU16(c.V1 + 11914u);
			c.V0 = c.V0 + 64u;
			c.S2 = c.V0 - c.V1;
		}
		// S2 compares the fixed record's x with this x offset by 64 according to facing. Below 32,
		// the sub-step advances.
		c.V0 = (uint)((int)c.S2 < 32 ? 1 : 0);
		if(c.V0 == 0) {
			goto commonTail;
		}
		c.V0 = mem.ReadU16(c.S1 + 46u);
		c.V0 = c.V0 + 1u;
		goto storeSubStep;
		// +0x1E turns by 64 per frame and stops at exactly −512 (8 frames), after which the facing
		// flips. Sub-step 3 turns back by 64 until the low 16 bits are 0, then sets step 8
		// directly.
		state7Sub2: ;
		c.V0 = mem.ReadU16(c.S1 + 30u);
		c.V1 = 4294966784u;
		c.V0 = c.V0 - 64u;
		mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		if(c.V0 != c.V1) {
			goto commonTail;
		}
		c.V1 = mem.ReadU16(c.S1 + 46u);
		c.V0 = mem.ReadU16(c.S1 + 20u);
		c.V1 = c.V1 + 1u;
		c.V0 = c.V0 ^ 1u;
		mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
		mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
		goto commonTail;
		state7Sub3: ;
		c.V0 = mem.ReadU16(c.S1 + 30u);
		c.V0 = c.V0 + 64u;
		mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if(c.V0 != 0) {
			c.V0 = 8u;
			goto commonTail;
		}
		c.V0 = 8u;
		mem.WriteU8(c.S1 + 25u, (byte)0);
		mem.WriteU16(c.S1 + 46u, (ushort)0);
		mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
		goto commonTail;
		state8: ;
		c.V1 = mem.ReadU16(c.S1 + 46u);
		if(c.V1 == 0) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			if(c.V1 != c.V0) {
				goto commonTail;
			}
			goto state8Animate;
		}
		c.V0 = mem.ReadU16(c.S1 + 46u);
		mem.WriteU8(c.S1 + 144u, (byte)0);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
		state8Animate: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 12744u;
		c.A1 = c.S1;
		c.RA = 2149429716u;
		TE2_AnimateEntity(c, m);
		// The counter at +0x90 grows on each frame the animation call returns 0. On the second
		// such frame, step 4 is requested.
		if(c.V0 == 0) {
			c.V0 = mem.ReadU8(c.S1 + 144u);
			c.V0 = c.V0 + 1u;
			mem.WriteU8(c.S1 + 144u, (byte)c.V0);
		}
		c.V1 = mem.ReadU8(c.S1 + 144u);
		c.V0 = 2u;
		if(c.V1 != c.V0) {
			goto commonTail;
		}
		c.A0 = 4u;
		c.RA = 2149429764u;
		func_801C6BEC(c, m);
		goto commonTail;
		state5: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 12792u;
		c.A1 = c.S1;
		c.RA = 2149429788u;
		TE2_AnimateEntity(c, m);
		if(c.V0 == 0) {
			c.A0 = 8u;
			c.RA = 2149429804u;
			func_801C6BEC(c, m);
		}
		// This 32-bit read spans +0x50 and +0x52. It equals 2 only when +0x50 = 2 and +0x52 = 0.
		c.V1 = mem.ReadU32(c.S1 + 80u);
		c.V0 = 2u;
		if(c.V1 != c.V0) {
			goto commonTail;
		}
		// Searches 6016 bytes from A0, which is 32 slots at the 188-byte spacing. A zero result
		// means no slot was found, and nothing is spawned.
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 23544u;
		c.A1 = c.A0 + 6016u;
		c.RA = 2149429836u;
		TE2_AllocEntity(c, m);
		c.S0 = c.V0;
		if(c.S0 == 0) {
			c.A0 = 59u;
			goto commonTail;
		}
		c.A0 = 59u;
		c.A1 = c.S1;
		c.A2 = c.S0;
		c.RA = 2149429860u;
		TE2_CreateEntityFromEntity(c, m);
		c.V0 = mem.ReadU16(c.S1 + 20u);
		mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
		c.V0 = mem.ReadU16(c.S1 + 20u);
		if(c.V0 != 0) {
			c.V0 = mem.ReadU16(c.S0 + 2u);
			c.V0 = c.V0 + 40u;
		} else {
			c.V0 = mem.ReadU16(c.S0 + 2u);
			c.V0 = c.V0 - 40u;
		}
		mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
		c.V0 = mem.ReadU16(c.S0 + 6u);
		c.V0 = c.V0 + 16u;
		mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
		goto commonTail;
		state6: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 12928u;
		c.A1 = c.S1;
		c.RA = 2149429952u;
		TE2_AnimateEntity(c, m);
		c.V1 = mem.ReadU16(c.S1 + 46u);
		// The bound is unsigned, so sub-steps 6 and up do nothing. The handler addresses are read
		// from emulated memory, and each is matched to a label.
		c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
		if(c.V0 == 0) {
			c.V0 = c.V1 << 2;
			goto commonTail;
		}
		c.V0 = c.V1 << 2;
		c.At = 2149318656u;
		c.At = c.At + c.V0;
		c.V0 = mem.ReadU32(c.At + 5320u);
		// Jump table of the sub-steps.
		uint target = c.V0;
		if(target <= 2149430184u) {
			if(target == 2149429996u) {
				goto state6Sub0;
			}
			if(target == 2149430076u) {
				goto state6Sub1;
			}
			if(target == 2149430184u) {
				goto state6Sub2;
			}
		} else {
			if(target == 2149430196u) {
				goto state6Sub3;
			}
			if(target == 2149430232u) {
				goto state6Sub4;
			}
			if(target == 2149430348u) {
				goto state6Sub5;
			}
		}
		// An address that matches no label is handed to the dispatcher. The method then returns
		// without the hitbox update or the epilogue.
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
		return;
		state6Sub0: ;
		c.A2 = mem.ReadU32(c.S1 + 124u);
		c.V1 = mem.ReadU16(c.S1 + 2u);
		c.V0 = 1u;
		// 333 is 188 + 145, so this sets +0x91 in part one, which gates step 17. The 521 below
		// does the same for part two.
		mem.WriteU8(c.S1 + 333u, (byte)c.V0);
		mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 32u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 8u, (ushort)c.V1);
		c.V1 = mem.ReadU16(c.S1 + 6u);
		c.V0 = 2u;
		mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
		mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 22u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
		c.V0 = mem.ReadU16(c.S1 + 46u);
		c.V1 = 40u;
		mem.WriteU32(c.S1 + 128u, c.V1);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
		// Record one's corners move apart by one on each axis per frame, for the 40 frames set in
		// sub-step 0.
		state6Sub1: ;
		c.A2 = mem.ReadU32(c.S1 + 124u);
		c.V0 = mem.ReadU16(c.A2 + 32u);
		c.A0 = mem.ReadU16(c.A2 + 44u);
		c.V1 = mem.ReadU16(c.A2 + 22u);
		c.A1 = mem.ReadU16(c.A2 + 46u);
		c.V0 = c.V0 - 1u;
		c.A0 = c.A0 + 1u;
		c.V1 = c.V1 - 1u;
		c.A1 = c.A1 + 1u;
		mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
		mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
		mem.WriteU16(c.A2 + 44u, (ushort)c.A0);
		mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
		mem.WriteU16(c.A2 + 22u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
		mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
		c.V0 = mem.ReadU32(c.S1 + 128u);
		c.V0 = c.V0 - 1u;
		if(c.V0 != 0) {
			mem.WriteU32(c.S1 + 128u, c.V0);
			goto commonTail;
		}
		mem.WriteU32(c.S1 + 128u, c.V0);
		c.A0 = 2u;
		c.RA = 2149430176u;
		func_801C6C0C(c, m);
		goto commonTail;
		state6Sub2: ;
		c.V0 = 1u;
		mem.WriteU8(c.S1 + 521u, (byte)c.V0);
		goto state6Rearm;
		state6Sub3: ;
		c.V0 = mem.ReadU32(c.S1 + 128u);
		c.V1 = 32u;
		mem.WriteU16(c.S1 + 152u, (ushort)c.V1);
		c.V0 = c.V0 - 1u;
		if(c.V0 != 0) {
			mem.WriteU32(c.S1 + 128u, c.V0);
			goto commonTail;
		}
		mem.WriteU32(c.S1 + 128u, c.V0);
		c.V0 = mem.ReadU16(c.S1 + 46u);
		c.V0 = c.V0 + 1u;
		goto storeSubStep;
		// Spawns one child per frame for 32 frames. Each child gets the remaining count from +0x98
		// in its +0x30.
		state6Sub4: ;
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 23544u;
		c.A1 = c.A0 + 6016u;
		c.RA = 2149430248u;
		TE2_AllocEntity(c, m);
		c.S0 = c.V0;
		if(c.S0 == 0) {
			c.A0 = 59u;
		} else {
			c.A0 = 59u;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149430272u;
			TE2_CreateEntityFromEntity(c, m);
			c.V0 = mem.ReadU16(c.S1 + 152u);
			mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 20u);
			mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
		}
		c.V0 = mem.ReadU16(c.S1 + 152u);
		c.V0 = c.V0 - 1u;
		mem.WriteU16(c.S1 + 152u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if(c.V0 != 0) {
			goto commonTail;
		}
		state6Rearm: ;
		c.V0 = mem.ReadU16(c.S1 + 46u);
		c.V1 = 32u;
		mem.WriteU32(c.S1 + 128u, c.V1);
		c.V0 = c.V0 + 1u;
		storeSubStep: ;
		mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
		goto commonTail;
		// The corners move back together for 32 frames. Then both part flags are cleared and step
		// 8 is requested.
		state6Sub5: ;
		c.A2 = mem.ReadU32(c.S1 + 124u);
		c.V0 = mem.ReadU16(c.A2 + 32u);
		c.A0 = mem.ReadU16(c.A2 + 44u);
		c.V1 = mem.ReadU16(c.A2 + 22u);
		c.A1 = mem.ReadU16(c.A2 + 46u);
		c.V0 = c.V0 + 1u;
		c.A0 = c.A0 - 1u;
		c.V1 = c.V1 + 1u;
		c.A1 = c.A1 - 1u;
		mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
		mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
		mem.WriteU16(c.A2 + 44u, (ushort)c.A0);
		mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
		mem.WriteU16(c.A2 + 22u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
		mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
		mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
		c.V0 = mem.ReadU32(c.S1 + 128u);
		c.V0 = c.V0 - 1u;
		if(c.V0 != 0) {
			mem.WriteU32(c.S1 + 128u, c.V0);
			goto commonTail;
		}
		mem.WriteU32(c.S1 + 128u, c.V0);
		c.A0 = 8u;
		c.A2 = mem.ReadU32(c.S1 + 124u);
		c.V0 = 8u;
		mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
		mem.WriteU8(c.S1 + 333u, (byte)0);
		mem.WriteU8(c.S1 + 521u, (byte)0);
		c.RA = 2149430468u;
		func_801C6BEC(c, m);
		goto commonTail;
		state9: ;
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 12816u;
		c.A1 = c.S1;
		c.RA = 2149430492u;
		TE2_AnimateEntity(c, m);
		c.V1 = mem.ReadU16(c.S1 + 46u);
		if(c.V1 == 0) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			if(c.V1 != c.V0) {
				goto commonTail;
			}
			goto state9Sub1;
		}
		// Starts falling with Y velocity 0x18000 (1.5) and sets bit 31 of +0x34. Sub-step 1 adds
		// 0x1000 per frame.
		c.V0 = 65536u;
		c.A2 = mem.ReadU32(c.S1 + 124u);
		c.V0 = c.V0 | 32768u;
		mem.WriteU32(c.S1 + 12u, c.V0);
		c.V0 = 4u;
		mem.WriteU8(c.S1 + 25u, (byte)c.V0);
		c.V0 = mem.ReadU32(c.S1 + 52u);
		c.V1 = 2147483648u;
		mem.WriteU32(c.S1 + 8u, 0u);
		mem.WriteU16(c.S1 + 30u, (ushort)0);
		c.V0 = c.V0 | c.V1;
		mem.WriteU32(c.S1 + 52u, c.V0);
		c.V0 = 8u;
		mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
		c.V0 = mem.ReadU16(c.S1 + 46u);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
		state9Sub1: ;
		c.RA = 2149430604u;
		func_801C610C(c, m);
		c.V0 = mem.ReadU32(c.S1 + 12u);
		c.V1 = 2147745792u;
		c.V1 = mem.ReadU32(c.V1 - 14252u);
		c.V0 = c.V0 + 4096u;
		mem.WriteU32(c.S1 + 12u, c.V0);
		c.V0 = mem.ReadU16(c.S1 + 30u);
		c.V1 = c.V1 & 3u;
		c.V0 = c.V0 + 32u;
		// Every fourth frame (when the low two bits of the fixed word are zero), spawns child 2
		// offset by (rand & 63) − 31, which gives −31 to +32 on each axis.
		if(c.V1 != 0) {
			mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
			goto commonTail;
		}
		mem.WriteU16(c.S1 + 30u, (ushort)c.V0);
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 11512u;
		c.A1 = c.A0 + 6016u;
		c.RA = 2149430660u;
		TE2_AllocEntity(c, m);
		c.S0 = c.V0;
		if(c.S0 == 0) {
			c.A0 = 2u;
			goto commonTail;
		}
		c.A0 = 2u;
		c.A1 = c.S1;
		c.A2 = c.S0;
		c.RA = 2149430684u;
		TE2_CreateEntityFromEntity(c, m);
		c.V0 = 1u;
		mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
		c.V0 = mem.ReadU16(c.S1 + 36u);
		c.V0 = c.V0 + 1u;
		mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
		c.RA = 2149430712u;
		Random_te2(c, m);
		c.V1 = mem.ReadU16(c.S0 + 2u);
		c.V0 = c.V0 & 63u;
		c.V1 = c.V1 - 31u;
		c.V1 = c.V1 + c.V0;
		mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
		c.RA = 2149430736u;
		Random_te2(c, m);
		c.V1 = mem.ReadU16(c.S0 + 6u);
		c.V0 = c.V0 & 63u;
		c.V1 = c.V1 - 31u;
		c.V1 = c.V1 + c.V0;
		mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
		goto commonTail;
		state17: ;
		c.V0 = mem.ReadU8(c.S1 + 145u);
		// Until the body sets +0x91, this part only clears +0x50, +0x52 and +0x56.
		if(c.V0 == 0) {
			mem.WriteU16(c.S1 + 80u, (ushort)0);
			mem.WriteU16(c.S1 + 82u, (ushort)0);
			mem.WriteU16(c.S1 + 86u, (ushort)0);
			goto commonTail;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 12872u;
		c.A1 = c.S1;
		c.RA = 2149430808u;
		TE2_AnimateEntity(c, m);
		// Copies facing, x and y from the slot 188 bytes back, which holds the body.
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 11512u;
		c.V0 = mem.ReadU16(c.S1 - 168u);
		c.V1 = mem.ReadU16(c.S1 - 186u);
		c.A2 = mem.ReadU16(c.S1 - 182u);
		c.A1 = c.A0 + 6016u;
		mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
		mem.WriteU16(c.S1 + 2u, (ushort)c.V1);
		mem.WriteU16(c.S1 + 6u, (ushort)c.A2);
		c.RA = 2149430848u;
		TE2_AllocEntity(c, m);
		c.S0 = c.V0;
		if(c.S0 == 0) {
			c.A0 = 58u;
		} else {
			c.A0 = 58u;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149430872u;
			TE2_CreateEntityFromEntity(c, m);
			c.V0 = mem.ReadU16(c.S1 + 20u);
			mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 36u);
			c.V0 = c.V0 - 1u;
			mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 86u);
			// The child gets +0x30 = (+0x56 << 8) + 3. For example, a pose of 5 gives 0x0503,
			// which runs as step 19.
			c.V0 = c.V0 << 8;
			c.V0 = c.V0 + 3u;
			mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
		}
		// The part destroys itself when the body slot no longer holds 58 at +0x26, or when that
		// slot has bit 0x100 set at +0x34.
		c.V1 = mem.ReadU16(c.S1 - 150u);
		c.V0 = 58u;
		if(c.V1 != c.V0) {
			goto destroy;
		}
		c.V0 = mem.ReadU32(c.S1 - 136u);
		c.V0 = c.V0 & 256u;
		if(c.V0 != 0) {
			goto destroy;
		}
		// Step 17 skips commonTail, so no hitbox or part update runs.
		goto epilogue;
		state18: ;
		c.V0 = mem.ReadU8(c.S1 + 145u);
		if(c.V0 != 0) {
			c.V0 = 3u;
		} else {
			c.V0 = 3u;
			mem.WriteU16(c.S1 + 80u, (ushort)0);
			mem.WriteU16(c.S1 + 82u, (ushort)0);
			mem.WriteU16(c.S1 + 86u, (ushort)0);
			mem.WriteU8(c.S1 + 25u, (byte)c.V0);
			mem.WriteU16(c.S1 + 28u, (ushort)0);
			mem.WriteU16(c.S1 + 26u, (ushort)0);
			goto commonTail;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 12936u;
		c.A1 = c.S1;
		c.RA = 2149431024u;
		TE2_AnimateEntity(c, m);
		// +0x1C grows by 32 per frame, and once it passes 256, +0x19 is cleared. +0x1A mirrors
		// +0x1C.
		c.V0 = mem.ReadU16(c.S1 + 28u);
		c.V0 = c.V0 + 32u;
		mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
		if(c.V0 == 0) {
			mem.WriteU8(c.S1 + 25u, (byte)0);
		}
		// Follows the slot 376 bytes back (the body), with the same 58 and 0x100 checks as step
		// 17.
		c.V1 = mem.ReadU16(c.S1 - 356u);
		c.V0 = mem.ReadU16(c.S1 + 28u);
		c.A0 = mem.ReadU16(c.S1 - 374u);
		c.A1 = mem.ReadU16(c.S1 - 370u);
		mem.WriteU16(c.S1 + 20u, (ushort)c.V1);
		c.V1 = mem.ReadU16(c.S1 - 338u);
		mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
		c.V0 = 58u;
		mem.WriteU16(c.S1 + 2u, (ushort)c.A0);
		if(c.V1 != c.V0) {
			mem.WriteU16(c.S1 + 6u, (ushort)c.A1);
			goto destroy;
		}
		mem.WriteU16(c.S1 + 6u, (ushort)c.A1);
		c.V0 = mem.ReadU32(c.S1 - 324u);
		c.V0 = c.V0 & 256u;
		if(c.V0 != 0) {
			goto destroy;
		}
		goto commonTail;
		state19: ;
		c.V0 = mem.ReadU16(c.S1 + 46u);
		if(c.V0 != 0) {
			c.V0 = 8u;
		} else {
			c.V0 = 8u;
			mem.WriteU8(c.S1 + 25u, (byte)c.V0);
			c.V0 = mem.ReadU16(c.S1 + 46u);
			c.V1 = 96u;
			mem.WriteU8(c.S1 + 108u, (byte)c.V1);
			c.V0 = c.V0 + 1u;
			mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
		}
		c.V0 = mem.ReadU8(c.S1 + 108u);
		// +0x6C starts at 96 and falls by 8 per frame (248 is added as a byte), so the entity is
		// destroyed on the 12th frame.
		c.V0 = c.V0 + 248u;
		mem.WriteU8(c.S1 + 108u, (byte)c.V0);
		c.V0 = 2147745792u;
		c.V0 = mem.ReadU32(c.V0 - 14252u);
		c.V0 = c.V0 & 1u;
		if(c.V0 != 0) {
			mem.WriteU16(c.S1 + 84u, (ushort)0);
		} else {
			c.V0 = 2149056512u;
			c.V0 = mem.ReadU16(c.V0 + 2776u);
			mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
		}
		c.V0 = mem.ReadU8(c.S1 + 108u);
		if(c.V0 != 0) {
			goto epilogue;
		}
		destroy: ;
		c.A0 = c.S1;
		c.RA = 2149431264u;
		TE2_DestroyEntity(c, m);
		goto epilogue;
		stateDebug: ;
		// Prints +0x56 and adjusts it from bits 0x80 (up) and 0x20 (down) of the fixed halfword.
		// +0x30 and +0x2E latch each bit, so one set bit changes the value only once until it
		// clears.
		c.A1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
		c.A0 = 2149318656u;
		c.A0 = c.A0 + 5304u;
		c.RA = 2149431292u;
		SoTN_main.FntPrint(c, m);
		c.V0 = 2148073472u;
		c.V0 = mem.ReadU16(c.V0 + 28488u);
		c.V0 = c.V0 & 128u;
		if(c.V0 != 0) {
			c.V0 = mem.ReadU16(c.S1 + 48u);
			if(c.V0 != 0) {
				goto commonTail;
			}
			c.V0 = mem.ReadU16(c.S1 + 86u);
			c.V1 = mem.ReadU16(c.S1 + 48u);
			c.V0 = c.V0 + 1u;
			c.V1 = c.V1 | 1u;
			mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
			mem.WriteU16(c.S1 + 48u, (ushort)c.V1);
		} else {
			mem.WriteU16(c.S1 + 48u, (ushort)0);
		}
		c.V0 = 2148073472u;
		c.V0 = mem.ReadU16(c.V0 + 28488u);
		c.V0 = c.V0 & 32u;
		if(c.V0 != 0) {
			c.V0 = mem.ReadU16(c.S1 + 46u);
			if(c.V0 == 0) {
				c.V0 = mem.ReadU16(c.S1 + 86u);
				c.V1 = mem.ReadU16(c.S1 + 46u);
				c.V0 = c.V0 - 1u;
				c.V1 = c.V1 | 1u;
				mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
				mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
			}
		} else {
			mem.WriteU16(c.S1 + 46u, (ushort)0);
		}
		commonTail: ;
		// Hitbox by the pose value at +0x56.
		c.V1 = (uint)(short)mem.ReadU16(c.S1 + 86u);
		// The compare on +0x56 is signed. Values below 13, including negatives, use offsets (−6,
		// 9) and +0x46/+0x47 = 20/23. Values 13–16 use (−11, −2) with 20/23. Values 17 and up use
		// (0, −5) with 14/22.
		c.V0 = (uint)((int)c.V1 < 13 ? 1 : 0);
		if(c.V0 == 0) {
			c.V0 = 4294967290u;
		} else {
			c.V0 = 4294967290u;
			mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
			c.V0 = 9u;
			mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
			c.V0 = 20u;
			mem.WriteU8(c.S1 + 70u, (byte)c.V0);
			c.V0 = 23u;
			goto hitboxSet;
		}
		c.V0 = (uint)((int)c.V1 < 17 ? 1 : 0);
		if(c.V0 == 0) {
			c.V0 = 4294967285u;
		} else {
			c.V0 = 4294967285u;
			mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
			c.V0 = 4294967294u;
			mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
			c.V0 = 20u;
			mem.WriteU8(c.S1 + 70u, (byte)c.V0);
			c.V0 = 23u;
			goto hitboxSet;
		}
		c.V0 = 4294967291u;
		mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
		c.V0 = 14u;
		mem.WriteU8(c.S1 + 70u, (byte)c.V0);
		c.V0 = 22u;
		mem.WriteU16(c.S1 + 16u, (ushort)0);
		hitboxSet: ;
		mem.WriteU8(c.S1 + 71u, (byte)c.V0);
		// Only the body (+0x30 zero) walks its record chain until a null link. It sets depth +0x16
		// + 1 on the first record and +0x16 + 2 on the rest.
		c.V0 = mem.ReadU16(c.S1 + 48u);
		if(c.V0 == 0) {
			c.V0 = mem.ReadU16(c.S1 + 22u);
			c.A2 = mem.ReadU32(c.S1 + 124u);
			c.V0 = c.V0 + 1u;
			goto storePartOrder;
			nextPart: ;
			ZalriVel.Runtime.Interrupts.Poll(c, m);
			c.V0 = mem.ReadU16(c.S1 + 22u);
			c.V0 = c.V0 + 2u;
			storePartOrder: ;
			mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
			c.A2 = mem.ReadU32(c.A2);
			if(c.A2 != 0) {
				c.V0 = 3u;
				goto nextPart;
			}
			// The update call gets 0 in steps 3 and 6, and 1 in every other step.
			c.V0 = 3u;
			c.A0 = mem.ReadU16(c.S1 + 44u);
			if(c.A0 == c.V0) {
				c.V0 = 6u;
			} else {
				c.V0 = 6u;
				if(c.A0 != c.V0) {
					c.A0 = 1u;
					goto callUpdate;
				}
				c.A0 = 1u;
			}
			c.A0 = 0u;
			callUpdate: ;
			c.RA = 2149431652u;
			func_801DA6B8(c, m);
		}
		epilogue: ;
		c.RA = mem.ReadU32(c.SP + 32u);
		c.S3 = mem.ReadU32(c.SP + 28u);
		c.S2 = mem.ReadU32(c.SP + 24u);
		c.S1 = mem.ReadU32(c.SP + 20u);
		c.S0 = mem.ReadU32(c.SP + 16u);
		c.SP = c.SP + 40u;
	}
#endif
}
