/*
 * Runs the per-frame update for three kinds of entity on a CpuContext register file and PSMemory.
 * Each routine takes the entity's address in A0, saves callee-saved registers and RA in a stack
 * frame below SP, branches on the 16-bit step field at +44, and restores the frame before
 * returning. The tendril picks its handler from a table in memory, while the dart and the spike
 * use explicit comparisons. All three share the helpers TE1_InitializeEntity, TE1_AnimateEntity
 * and TE1_DestroyEntity, and a routine at 0x801C4578 that is reached through Dispatcher.Call with
 * a small code in A0. The tendril and the dart can spawn a follow-up entity through
 * TE1_AllocEntity and TE1_CreateEntityFromEntity before destroying themselves.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using M = ZalriVel.Runtime.Memory.PSMemory;
namespace Recompiled
{
	using static SoTN_te1;
	public static partial class SoTN_te1
	{
        /// <summary>
        /// Keeps the entity address in S1 for the whole call. The 40-byte frame holds S0 at +24, S1
        /// at +28 and RA at +32, and the epilogue at L_801D85A8 must read them back from the same
        /// slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_EntityVenusWeedTendril(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.SP = c.SP - 40;
			mem.WriteU32(c.SP + 28, c.S1);
			c.S1 = c.A0;
			mem.WriteU32(c.SP + 32, c.RA);
			mem.WriteU32(c.SP + 24, c.S0);
			// When bit 0x100 of the word at +52 is set and the step is below 8, the routine at
			// 0x801C4578 is called with 8 first. The step is read again afterwards, so any change
			// that call makes is what the dispatch below uses.
			c.V0 = mem.ReadU32(c.S1 + 52);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0)
			{
				c.V0 = mem.ReadU16(c.S1 + 44);
				c.V0 = c.V0 < 8U ? 1U : 0U;
				if (c.V0 != 0)
				{
					c.A0 = 8;
					c.RA = 0x801D81D4;
					Dispatcher.Call(c, m, 0x801C4578);
				}
			}

			c.V1 = mem.ReadU16(c.S1 + 44);
			// Steps of 9 or more go straight to the shared tail. Steps 0 to 8 load a handler
			// address from a table with 4-byte entries: step 3 reads 0x801C0000 + 12 - 0x11FC =
			// 0x801BEE10.
			c.V0 = c.V1 < 9U ? 1U : 0U;
			if (c.V0 == 0)
			{
				c.V0 = c.V1 << 2;
				goto L_801D8554;
			}
			else
			{
				c.V0 = c.V1 << 2;
				c.At = 0x801C0000;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU32(c.At - 0x11FC);
				// Only six known addresses map to labels here. Any other table value is handed to
				// Dispatcher.Call, and this method returns right after that call.
				var jumptarget = c.V0 switch {
					0x801D8200 => 0x801D8200,
					0x801D8218 => 0x801D8218,
					0x801D8244 => 0x801D8244,
					0x801D8358 => 0x801D8358,
					0x801D84B8 => 0x801D84B8,
					0x801D8554 => 0x801D8554,
					_ => 0u
				};
				if (jumptarget == 0)
				{
					Dispatcher.Call(c, m, c.V0);
					return;
				}

				switch (jumptarget)
				{
					case 0x801D8200:
						goto L_801D8200;
					case 0x801D8218:
						goto L_801D8218;
					case 0x801D8244:
						goto L_801D8244;
					case 0x801D8358:
						goto L_801D8358;
					case 0x801D84B8:
						goto L_801D84B8;
					case 0x801D8554:
						goto L_801D8554;
				}
			}

			// Initialises the entity from the data at 0x80180C80 and clears the 16-bit field at
			// +86.
			L_801D8200:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0xC80;
			c.RA = 0x801D8210;
			TE1_InitializeEntity(c, m);
			mem.WriteU16(c.S1 + 86, 0);
			goto L_801D8554;
			// Calls 0x801C4578 with 2 only when bit 0 of the collision helper's result is set.
			L_801D8218:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2ABC;
			c.RA = 0x801D8228;
			TE1_UnkCollisionFunc3(c, m);
			c.V0 = c.V0 & 1;
			if (c.V0 == 0)
			{
				goto L_801D8554;
			}

			c.A0 = 0x2;
			c.RA = 0x801D823C;
			Dispatcher.Call(c, m, 0x801C4578);
			goto L_801D8554;
			// When the substep at +0x2E is 0, builds a target from the index i at +0x30. It
			// squares 2i-9, negates the square when i<5, and pushes the result 24 further from
			// zero. For i=7: 5*5=25, then 49; subtract 15 and add Random&0x1F, giving 34..65 in
			// +0x94. For i=2: -25, then -49. The substep then becomes 1.
			L_801D8244:
			c.V0 = mem.ReadU16(c.S1 + 0x2E);
			if (c.V0 == 0)
			{
				c.V1 = mem.ReadU16(c.S1 + 0x30);
				c.V0 = c.V1 << 0x1;
				c.S0 = c.V0 - 0x9;
				var hilo = (long)(int)c.S0 * (long)(int)c.S0; c.LO = (uint)hilo; c.HI = (uint)((ulong)(hilo) >> 32);
				c.V1 = c.V1 < 5U ? 1U : 0U;
				c.S0 = c.LO;
				if (c.V1 != 0)
				{
					c.S0 = 0 - c.S0;
				}

				if ((int)(c.S0) > 0)
				{
					c.S0 = c.S0 + 0x18;
				}
				else
				{
					c.S0 = c.S0 - 0x18;
				}

				c.RA = 0x801D8298;
				Random_te1(c, m);
				c.A0 = c.S0 - 15;
				c.V0 = c.V0 & 0x1F;
				c.V1 = mem.ReadU16(c.S1 + 0x2E);
				c.S0 = c.A0 + c.V0;
				mem.WriteU16(c.S1 + 0x94, (ushort)(c.S0));
				c.V1 = c.V1 + 1;
				mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
			}

			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2BB4;
			c.A1 = c.S1;
			c.RA = 0x801D82C4;
			TE1_AnimateEntity(c, m);
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2ACC;
			c.RA = 0x801D82D4;
			TE1_UnkCollisionFunc2(c, m);
			// The shifts compute 188*i. The value read at S0-186 is the signed 16-bit field at +2
			// of the address 188*(i+1) bytes below this entity.
			c.V1 = mem.ReadU16(c.S1 + 0x30);
			c.V0 = c.V1 << 0x1;
			c.V0 = c.V0 + c.V1;
			c.V0 = c.V0 << 0x4;
			c.V0 = c.V0 - c.V1;
			c.V0 = c.V0 << 0x2;
			c.S0 = c.S1 - c.V0;
			c.A0 = (uint)(short)mem.ReadU16(c.S0 - 186);
			c.V0 = (uint)(mem.ReadU16(c.S1 + 0x94) < 0x8000 ? (short)mem.ReadU16(c.S1 + 0x94) : (short)(mem.ReadU16(c.S1 + 0x94) - 0x10000));
			c.V1 = (uint)(mem.ReadU16(c.S1 + 2) < 0x8000 ? (short)mem.ReadU16(c.S1 + 2) : (short)(mem.ReadU16(c.S1 + 2) - 0x10000));
			// d = that field + target (+0x94) - this entity's own +2 field.
			c.S0 = c.A0 + c.V0;
			c.S0 = c.S0 - c.V1;
			if ((int)(c.S0) >= 0)
			{
				c.V1 = c.S0;
			}
			else
			{
				c.V1 = c.S0;
				c.V1 = 0 - c.V1;
			}

			// When |d| < 2 the substep drops by one, so from 1 it returns to 0 and a new random
			// target is drawn on the next frame.
			c.V0 = (int)(c.V1) < 2 ? 1U : 0U;
			if (c.V0 != 0)
			{
				c.V0 = mem.ReadU16(c.S1 + 0x2E);
				c.V0 = c.V0 - 1;
				mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
				goto L_801D8554;
			}

			// Stores d<<12 divided by 4 into +8. The +3 makes the arithmetic shift round toward
			// zero for negative values, and because d<<12 is a multiple of 4 the result is exactly
			// d*1024. For example, d=-10 gives -10240.
			if ((int)(c.S0) > 0)
			{
				c.V0 = c.V1 << 12;
			}
			else
			{
				c.V0 = c.V1 << 12;
				c.V0 = 0 - c.V0;
			}

			if ((int)(c.V0) < 0)
			{
				c.V0 = c.V0 + 3;
			}

			c.V0 = (uint)((int)(c.V0) >> 2);
			mem.WriteU32(c.S1 + 0x8, c.V0);
			goto L_801D8554;
			// Substep 1 goes to the countdown below. Substep 0 runs the block that follows, 2 goes
			// to L_801D840C and 3 goes to L_801D844C. Any other value goes only to the bit check
			// at L_801D846C.
			L_801D8358:
			c.V1 = mem.ReadU16(c.S1 + 0x2E);
			c.V0 = 1;
			if (c.V1 == c.V0)
			{
				c.V0 = (int)(c.V1) < 2 ? 1U : 0U;
			}
			else
			{
				c.V0 = (int)(c.V1) < 2 ? 1U : 0U;
				if (c.V0 != 0)
				{
					if (c.V1 != 0)
					{
						goto L_801D846C;
					}
				}
				else
				{
					c.V0 = 2;
					if (c.V1 == c.V0)
					{
						c.V0 = 3;
						goto L_801D840C;
					}

					c.V0 = 3;
					if (c.V1 != c.V0)
					{
						goto L_801D846C;
					}

					goto L_801D844C;
				}
				// Substep 0 animates with the data at 0x80182BB4. A nonzero byte b at +0x90
				// selects the 16-bit entry at 0x80182C0E + 2b, which becomes the countdown at
				// +0x8C. The byte is then cleared and func_801C4598 is called with 1.
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 0x2BB4;
				c.A1 = c.S1;
				c.RA = 0x801D83AC;
				TE1_AnimateEntity(c, m);
				c.V0 = mem.ReadU8(c.S1 + 0x90);
				if (c.V0 == 0)
				{
					c.V0 = c.V0 << 1;
					goto L_801D846C;
				}

				c.V0 = c.V0 << 1;
				c.At = 0x80180000;
				c.At = c.At + c.V0;
				c.V0 = mem.ReadU16(c.At + 0x2C0E);
				c.A0 = 0x1;
				mem.WriteU8(c.S1 + 0x90, 0);
				mem.WriteU16(c.S1 + 0x8C, (ushort)(c.V0));
				c.RA = 0x801D83D8;
				func_801C4598(c, m);
				goto L_801D846C;
			}

			// Substep 1 treats +0x8C as signed and decrements it once per frame. When it is
			// already zero, the substep is advanced and the substep-2 code runs in the same frame.
			c.V0 = (uint)(mem.ReadU16(c.S1 + 0x8C) < 0x8000 ? (short)mem.ReadU16(c.S1 + 0x8C) : (short)(mem.ReadU16(c.S1 + 0x8C) - 0x10000));
			if (c.V0 == 0)
			{
				c.V1 = c.V0;
			}
			else
			{
				c.V1 = c.V0;
				c.V0 = c.V1 - 0x1;
				mem.WriteU16(c.S1 + 0x8C, (ushort)(c.V0));
				goto L_801D846C;
			}

			c.V0 = mem.ReadU16(c.S1 + 0x2E);
			c.V0 = c.V0 + 0x1;
			mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V0));
			// Substep 2 calls func_801C4598 with 3 when the animation helper returns 0. Sound
			// 0x692 plays only on a frame where the word at +0x50 equals 10.
			L_801D840C:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2B50;
			c.A1 = c.S1;
			c.RA = 0x801D841C;
			TE1_AnimateEntity(c, m);
			if (c.V0 == 0)
			{
				c.A0 = 0x3;
				c.RA = 0x801D842C;
				func_801C4598(c, m);
			}

			c.V1 = mem.ReadU32(c.S1 + 0x50);
			c.V0 = 0xA;
			if (c.V1 != c.V0)
			{
				goto L_801D846C;
			}

			c.A0 = 0x692;
			c.RA = 0x801D8444;
			TE1_PlaySfxPositional(c, m);
			goto L_801D846C;
			// Substep 3 calls 0x801C4578 with 2 once its animation returns 0.
			L_801D844C:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0x2B94;
			c.A1 = c.S1;
			c.RA = 0x801D845C;
			TE1_AnimateEntity(c, m);
			if (c.V0 == 0)
			{
				c.A0 = 0x2;
				c.RA = 0x801D846C;
				Dispatcher.Call(c, m, 0x801C4578);
			}
			// Every substep ends here. When bit 0x80 of the byte at +0x48 is set, the byte at +145
			// of the address 188*(i+1) bytes below is incremented, wrapping at 256.
			L_801D846C:
			c.V0 = mem.ReadU8(c.S1 + 0x48);
			c.V0 = c.V0 & 0x80;
			if (c.V0 == 0)
			{
				goto L_801D8554;
			}

			c.V0 = mem.ReadU16(c.S1 + 0x30);
			c.V1 = c.V0 << 0x1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 0x4;
			c.V1 = c.V1 - c.V0;
			c.V1 = c.V1 << 0x2;
			c.V1 = c.V1 + 0xBC;
			c.S0 = c.S1 - c.V1;
			c.V0 = mem.ReadU8(c.S0 + 145);
			c.V0 = c.V0 + 1;
			mem.WriteU8(c.S0 + 145, (byte)(c.V0));
			goto L_801D8554;
			// On substep 0 this sets the countdown at +0x8C to 8i+8 (for i=3 that is 32 frames)
			// and moves the substep to 1. The <<16 test checks only the low 16 bits of the
			// decremented value.
			L_801D84B8:
			c.V0 = mem.ReadU16(c.S1 + 0x2E);
			if (c.V0 == 0)
			{
				c.V1 = mem.ReadU16(c.S1 + 0x2E);
				c.V0 = mem.ReadU16(c.S1 + 0x30);
				c.V1 = c.V1 + 0x1;
				c.V0 = c.V0 << 0x3;
				c.V0 = c.V0 + 0x8;
				mem.WriteU16(c.S1 + 0x8C, (ushort)(c.V0));
				mem.WriteU16(c.S1 + 0x2E, (ushort)(c.V1));
			}

			c.V0 = mem.ReadU16(c.S1 + 0x8C);
			c.V0 = c.V0 - 0x1;
			mem.WriteU16(c.S1 + 0x8C, (ushort)(c.V0));
			c.V0 = c.V0 << 0x10;
			if (c.V0 == 0)
			{
				// The allocation range runs from 0x8007D308 to 0x8007EA88. When a slot is found, a
				// kind-2 entity is created from this one, its +0x30 is set to 2 and 12 is
				// subtracted from its +6 field.
				c.A0 = 0x80080000;
				c.A0 = c.A0 - 0x2CF8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801D8510;
				TE1_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0)
				{
					c.A0 = 0x2;
				}
				else
				{
					c.A0 = 0x2;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801D8528;
					TE1_CreateEntityFromEntity(c, m);
					c.V0 = mem.ReadU16(c.S0 + 0x6);
					c.V1 = 0x2;
					mem.WriteU16(c.S0 + 0x30, (ushort)(c.V1));
					c.V0 = c.V0 - 0xC;
					mem.WriteU16(c.S0 + 0x6, (ushort)(c.V0));
				}

				// The sound and the self-destroy happen even when allocation fails. The jump skips
				// the shared tail because this entity has just been destroyed.
				c.A0 = 0x651;
				c.RA = 0x801D8544;
				TE1_PlaySfxPositional(c, m);
				c.A0 = c.S1;
				c.RA = 0x801D854C;
				TE1_DestroyEntity(c, m);
				goto L_801D85A8;
			}
			// The signed 16-bit value at +0x56 indexes a byte table at 0x80182BD6. That byte times
			// 4 selects a 4-byte record at 0x80182BE8. For example, byte 3 selects 0x80182BF4.
			L_801D8554:
			c.V0 = (uint)(mem.ReadU16(c.S1 + 0x56) < 0x8000 ? (short)mem.ReadU16(c.S1 + 0x56) : (short)(mem.ReadU16(c.S1 + 0x56) - 0x10000));
			c.At = 0x80180000;
			c.At = c.At + c.V0;
			c.V0 = mem.ReadU8(c.At + 0x2BD6);
			c.V1 = 0x80180000;
			c.V1 = c.V1 + 0x2BE8;
			c.V0 = c.V0 << 2;
			c.V1 = c.V0 + c.V1;
			c.V0 = mem.ReadU8(c.V1 + 0);
			c.V1 = c.V1 + 1;
			// The first two record bytes are sign-extended with <<24 then >>24, so 0xFC becomes -4
			// before it is stored in the 16-bit fields at +0x10 and +0x12. The last two bytes are
			// copied unchanged to +0x46 and +0x47.
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)(c.V0) >> 24);
			mem.WriteU16(c.S1 + 0x10, (ushort)(c.V0));
			c.V0 = mem.ReadU8(c.V1 + 0);
			c.V1 = c.V1 + 1;
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)(c.V0) >> 24);
			mem.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
			c.V0 = mem.ReadU8(c.V1 + 0);
			mem.WriteU8(c.S1 + 0x46, (byte)(c.V0));
			c.V0 = mem.ReadU8(c.V1 + 1);
			mem.WriteU8(c.S1 + 0x47, (byte)(c.V0));
			L_801D85A8:
			c.RA = mem.ReadU32(c.SP + 32);
			c.S1 = mem.ReadU32(c.SP + 28);
			c.S0 = mem.ReadU32(c.SP + 24);
			c.SP = c.SP + 40;
		}

        /// <summary>
        /// Keeps the entity address in S2. The 72-byte frame also provides the output buffer at
        /// SP+16 for the collision probe.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_EntityVenusWeedDart(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.SP = c.SP - 72;
			mem.WriteU32(c.SP + 64, c.S2);
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 68, c.RA);
			mem.WriteU32(c.SP + 60, c.S1);
			mem.WriteU32(c.SP + 56, c.S0);
			// Step 0 runs initialisation and then the step-1 flight code. Step 1 goes straight to
			// flight, 2 goes to L_801D882C and 3 goes to L_801D88D8. Any other value goes only to
			// the final flag check.
			c.V1 = mem.ReadU16(c.S2 + 44);
			c.V0 = 1;
			if (c.V1 == c.V0)
			{
				c.V0 = (int)(c.V1) < 2 ? 1U : 0U;
			}
			else
			{
				c.V0 = (int)(c.V1) < 2 ? 1U : 0U;
				if (c.V0 != 0)
				{
					if (c.V1 != 0)
					{
						goto L_801D88F8;
					}
				}
				else
				{
					c.V0 = 2;
					if (c.V1 == c.V0)
					{
						c.V0 = 3;
						goto L_801D882C;
					}

					c.V0 = 3;
					if (c.V1 != c.V0)
					{
						goto L_801D88F8;
					}

					goto L_801D88D8;
				}
				// Uses the signed angle at +0x1E, where rcos and rsin treat 4096 as 1.0. At angle
				// 0: +0x10 = 4096*3>>11 = 6 and +0x94 = 4096>>9 = 8, while +0x12 and +0x96 are 0.
				// The speed at +0x98 starts at 0x8000. The low 16 bits of the logical shift match
				// those of a signed shift.
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 0xC8C;
				c.RA = 0x801D8638;
				TE1_InitializeEntity(c, m);
				c.S0 = (uint)(mem.ReadU16(c.S2 + 0x1E) < 0x8000 ? (short)mem.ReadU16(c.S2 + 0x1E) : (short)(mem.ReadU16(c.S2 + 0x1E) - 0x10000));
				c.V0 = 0x37;
				mem.WriteU16(c.S2 + 0x56, (ushort)(c.V0));
				c.V0 = 0x4;
				mem.WriteU8(c.S2 + 0x19, (byte)(c.V0));
				c.A0 = c.S0;
				c.RA = 0x801D8654;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0;
				c.V1 = c.V0 << 0x1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 >> 0xB;
				mem.WriteU16(c.S2 + 0x10, (ushort)(c.V1));
				c.RA = 0x801D866C;
				SoTN_main.rsin(c, m);
				c.A0 = c.S0;
				c.V1 = c.V0 << 0x1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 >> 0xB;
				mem.WriteU16(c.S2 + 0x12, (ushort)(c.V1));
				c.RA = 0x801D8684;
				SoTN_main.rcos(c, m);
				c.A0 = c.S0;
				c.V0 = c.V0 >> 0x9;
				mem.WriteU16(c.S2 + 0x94, (ushort)(c.V0));
				c.RA = 0x801D8694;
				SoTN_main.rsin(c, m);
				c.V0 = c.V0 >> 0x9;
				mem.WriteU16(c.S2 + 0x96, (ushort)(c.V0));
				c.V0 = 0x8000;
				mem.WriteU32(c.S2 + 0x98, c.V0);
			}

			// Each frame sets +8 to speed*rcos>>12 and +0xC to speed*rsin>>12, using the low word
			// of the 64-bit product. For speed 0x8000 at angle 0, +8 becomes 0x8000.
			c.RA = 0x801D86AC;
			func_801C3A98(c, m);
			c.S0 = (uint)(mem.ReadU16(c.S2 + 0x1E) < 0x8000 ? (short)mem.ReadU16(c.S2 + 0x1E) : (short)(mem.ReadU16(c.S2 + 0x1E) - 0x10000));
			c.S1 = mem.ReadU32(c.S2 + 0x98);
			c.A0 = c.S0;
			c.RA = 0x801D86BC;
			SoTN_main.rcos(c, m);
			var hilo_1 = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)hilo_1; c.HI = (uint)((ulong)(hilo_1) >> 32);
			c.A0 = c.S0;
			c.V0 = c.LO;
			c.V0 = (uint)((int)(c.V0) >> 12);
			mem.WriteU32(c.S2 + 0x8, c.V0);
			c.RA = 0x801D86D4;
			SoTN_main.rsin(c, m);
			var hilo_2 = (long)(int)c.S1 * (long)(int)c.V0; c.LO = (uint)hilo_2; c.HI = (uint)((ulong)(hilo_2) >> 32);
			// The speed gains the old acceleration at +0x9C. The acceleration then grows by
			// (i+1)<<11, where i is +0x30, so i=0 adds 0x800. Acceleration is capped at 0x10000
			// and speed at 0x60000.
			c.V0 = mem.ReadU32(c.S2 + 0x98);
			c.A0 = mem.ReadU32(c.S2 + 0x9C);
			c.V1 = mem.ReadU16(c.S2 + 0x30);
			c.V0 = c.V0 + c.A0;
			c.V1 = c.V1 + 1;
			mem.WriteU32(c.S2 + 0x98, c.V0);
			c.V0 = mem.ReadU32(c.S2 + 0x9C);
			c.V1 = c.V1 << 11;
			c.V1 = c.V1 + c.V0;
			mem.WriteU32(c.S2 + 0x9C, c.V1);
			c.V0 = c.LO;
			c.V0 = (uint)((int)(c.V0) >> 12);
			mem.WriteU32(c.S2 + 0xC, c.V0);
			c.V0 = 0x10000;
			c.V1 = (int)(c.V0) < (int)(c.V1) ? 1U : 0U;
			if (c.V1 != 0)
			{
				mem.WriteU32(c.S2 + 0x9C, c.V0);
			}

			c.V0 = mem.ReadU32(c.S2 + 0x98);
			c.V1 = 0x60000;
			c.V0 = (int)(c.V1) < (int)(c.V0) ? 1U : 0U;
			if (c.V0 == 0)
			{
				c.A2 = c.SP + 16;
			}
			else
			{
				c.A2 = c.SP + 16;
				mem.WriteU32(c.S2 + 0x98, c.V1);
			}

			// The probe routine is called through the pointer stored at 0x8003C6B8. A0 is +2 plus
			// +0x94, A1 is +6 plus +0x96, A2 points at the buffer at SP+16 and A3 is 0. Bit 0 of
			// the buffer's first word signals a hit.
			c.A3 = 0;
			c.V1 = (uint)(mem.ReadU16(c.S2 + 0x2) < 0x8000 ? (short)mem.ReadU16(c.S2 + 0x2) : (short)(mem.ReadU16(c.S2 + 0x2) - 0x10000));
			c.V0 = (uint)(mem.ReadU16(c.S2 + 0x6) < 0x8000 ? (short)mem.ReadU16(c.S2 + 0x6) : (short)(mem.ReadU16(c.S2 + 0x6) - 0x10000));
			c.A1 = (uint)(mem.ReadU16(c.S2 + 0x96) < 0x8000 ? (short)mem.ReadU16(c.S2 + 0x96) : (short)(mem.ReadU16(c.S2 + 0x96) - 0x10000));
			c.A0 = (uint)(mem.ReadU16(c.S2 + 0x94) < 0x8000 ? (short)mem.ReadU16(c.S2 + 0x94) : (short)(mem.ReadU16(c.S2 + 0x94) - 0x10000));
			c.A1 = c.V0 + c.A1;
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 0x3948);
			c.A0 = c.V1 + c.A0;
			c.RA = 0x801D8764;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 0x1;
			// On a hit, the 16-bit value at SP+40 is added to +6 when +0xC is positive, and the
			// one at SP+48 when +0xC is negative. Zero adds nothing. Then +0x8C becomes 0x20 and
			// 0x801C4578 is called with 3.
			if (c.V0 != 0)
			{
				c.A0 = 0x645;
				c.RA = 0x801D8780;
				TE1_PlaySfxPositional(c, m);
				c.V0 = mem.ReadU32(c.S2 + 0xC);
				if ((int)(c.V0) > 0)
				{
					c.V0 = mem.ReadU16(c.S2 + 0x6);
					c.V1 = mem.ReadU16(c.SP + 40);
					c.V0 = c.V0 + c.V1;
					mem.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
					c.V0 = mem.ReadU32(c.S2 + 0xC);
				}

				if ((int)(c.V0) >= 0)
				{
					c.A0 = 0x3;
				}
				else
				{
					c.A0 = 0x3;
					c.V0 = mem.ReadU16(c.S2 + 0x6);
					c.V1 = mem.ReadU16(c.SP + 48);
					c.V0 = c.V0 + c.V1;
					mem.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
				}

				c.V0 = 0x20;
				mem.WriteU16(c.S2 + 0x3C, (ushort)(0));
				mem.WriteU16(c.S2 + 0x8C, (ushort)(c.V0));
				c.RA = 0x801D87D8;
				Dispatcher.Call(c, m, 0x801C4578);
			}

			// When bit 0x80 of the byte at +0x48 is set, the offsets from the 16-bit pair at
			// 0x80072E8A/0x80072E8E to this entity are stored in +0x94/+0x96. This can run on the
			// same frame as a hit.
			c.V0 = mem.ReadU8(c.S2 + 0x48);
			c.V0 = c.V0 & 0x80;
			if (c.V0 == 0)
			{
				c.A0 = 0x2;
				goto L_801D88F8;
			}

			c.A0 = 0x2;
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
			c.V1 = mem.ReadU16(c.S2 + 0x2);
			c.V0 = c.V0 - c.V1;
			mem.WriteU16(c.S2 + 0x94, (ushort)(c.V0));
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16(c.V0 + 0x2E8E);
			c.V1 = mem.ReadU16(c.S2 + 0x6);
			mem.WriteU16(c.S2 + 0x8C, (ushort)(0));
			mem.WriteU16(c.S2 + 0x3C, (ushort)(0));
			c.V0 = c.V0 - c.V1;
			mem.WriteU16(c.S2 + 0x96, (ushort)(c.V0));
			c.RA = 0x801D8824;
			Dispatcher.Call(c, m, 0x801C4578);
			goto L_801D88F8;
			// While bit 0x8000 of +0x16 is clear, +0x16 becomes +0x8C + 0x241 and +0x8C counts up.
			// A result of 0x250 or more is clamped to 0x24F, so a counter of 15 gives 0x24F.
			L_801D882C:
			c.V0 = mem.ReadU16(c.S2 + 0x16);
			c.V0 = c.V0 & 0x8000;
			if (c.V0 == 0)
			{
				c.V0 = mem.ReadU16(c.S2 + 0x8C);
				c.V1 = c.V0 + 0x241;
				mem.WriteU16(c.S2 + 0x16, (ushort)(c.V1));
				c.V1 = mem.ReadU16(c.S2 + 0x16);
				c.V0 = c.V0 + 0x1;
				c.V1 = (uint)(c.V1 < 0x250U ? 1 : 0);
				if (c.V1 != 0)
				{
					mem.WriteU16(c.S2 + 0x8C, (ushort)(c.V0));
				}
				else
				{
					mem.WriteU16(c.S2 + 0x8C, (ushort)(c.V0));
					c.V0 = 0x24F;
					mem.WriteU16(c.S2 + 0x16, (ushort)(c.V0));
				}
			}

			// Once the counter is 49 or more, bit 0x100 of +0x34 is set, and the check at
			// L_801D88F8 replaces the dart on the same frame.
			c.V0 = (uint)((short)(mem.ReadU16(c.S2 + 0x8C)) < 0x8000 ? (short)mem.ReadU16(c.S2 + 0x8C) : (short)(mem.ReadU16(c.S2 + 0x8C) - 0x10000));
			c.V0 = (int)(c.V0) < 0x31 ? 1U : 0U;
			if (c.V0 == 0)
			{
				c.V0 = mem.ReadU32(c.S2 + 0x34);
				c.V0 = c.V0 | 0x100;
				mem.WriteU32(c.S2 + 0x34, c.V0);
			}

			// Keeps the dart at the stored offset from the 16-bit pair at 0x80072E8A/0x80072E8E.
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16(c.V0 + 0x2E8A);
			c.V1 = mem.ReadU16(c.S2 + 0x94);
			c.V0 = c.V0 - c.V1;
			mem.WriteU16(c.S2 + 0x2, (ushort)(c.V0));
			c.V0 = 0x80070000;
			c.V0 = mem.ReadU16(c.V0 + 0x2E8E);
			c.V1 = mem.ReadU16(c.S2 + 0x96);
			c.V0 = c.V0 - c.V1;
			mem.WriteU16(c.S2 + 0x6, (ushort)(c.V0));
			goto L_801D88F8;
			// Counts down from the 0x20 set on a hit, so 32 frames pass before bit 0x100 is set.
			L_801D88D8:
			c.V0 = mem.ReadU16(c.S2 + 0x8C);
			c.V0 = c.V0 - 0x1;
			mem.WriteU16(c.S2 + 0x8C, (ushort)(c.V0));
			c.V0 = c.V0 << 0x10;
			if (c.V0 == 0)
			{
				c.V0 = mem.ReadU32(c.S2 + 0x34);
				c.V0 = c.V0 | 0x100;
				mem.WriteU32(c.S2 + 0x34, c.V0);
			}
			// Whichever path set bit 0x100 of +0x34, a kind-2 entity with +0x30 cleared is spawned
			// if a slot is free, and the dart is then destroyed.
			L_801D88F8:
			c.V0 = mem.ReadU32(c.S2 + 0x34);
			c.V0 = c.V0 & 0x100;
			if (c.V0 != 0)
			{
				c.A0 = 0x80080000;
				c.A0 = c.A0 - 0x2CF8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801D8914;
				TE1_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0)
				{
					c.A0 = 0x2;
				}
				else
				{
					c.A0 = 0x2;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 0x801D892C;
					TE1_CreateEntityFromEntity(c, m);
					mem.WriteU16(c.S0 + 0x30, (ushort)(0));
				}

				c.A0 = c.S2;
				c.RA = 0x801D8938;
				TE1_DestroyEntity(c, m);
			}

			c.RA = mem.ReadU32(c.SP + 68);
			c.S2 = mem.ReadU32(c.SP + 64);
			c.S1 = mem.ReadU32(c.SP + 60);
			c.S0 = mem.ReadU32(c.SP + 56);
			c.SP = c.SP + 72;
		}

        /// <summary>
        /// Keeps the entity address in S0. Step 0 initialises and falls into step 1, step 1
        /// updates, and any other step returns without doing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void TE1_EntityVenusWeedSpike(CpuContext c, IMemory m)
		{
			var mem = (PSMemory)m;
			c.SP = c.SP - 32;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 24, c.RA);
			mem.WriteU32(c.SP + 20, c.S1);
			c.V1 = mem.ReadU16(c.S0 + 44);
			if (c.V1 == 0)
			{
				c.V0 = 1;
			}
			else
			{
				c.V0 = 1;
				if (c.V1 != c.V0)
				{
					goto L_801D8B34;
				}

				goto L_801D8AB0;
			}
			// Sets +0x16 to 0x825A and ORs 0x202000 into +0x34. It then calls the pointer at
			// 0x8003C6B4 with A0=4 and A1=5.
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 0xC74;
			c.RA = 0x801D8998;
			TE1_InitializeEntity(c, m);
			c.A1 = 0x200000;
			c.A1 = c.A1 | 0x2000;
			c.A0 = 0x4;
			c.V0 = mem.ReadU32(c.S0 + 0x34);
			c.V1 = 0x825A;
			mem.WriteU16(c.S0 + 0x3C, (ushort)(0));
			mem.WriteU16(c.S0 + 0x16, (ushort)(c.V1));
			c.V0 = c.V0 | c.A1;
			mem.WriteU32(c.S0 + 0x34, c.V0);
			c.V0 = 0x80040000;
			c.V0 = mem.ReadU32(c.V0 - 0x394C);
			c.A1 = 0x5;
			c.RA = 0x801D89D0;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)(c.V0) >> 16);
			c.V0 = 0xFFFFFFFF;
			// A result of -1 after sign extension destroys the entity. Otherwise n selects the
			// 52-byte record at 0x80086A9C + 52n, so n=2 gives 0x80086B04.
			if (c.A0 == c.V0)
			{
				c.V0 = c.A0 << 1;
				goto L_801D8B2C;
			}
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 0x6A9C;
			c.T0 = c.V0 + c.V1;
			c.A1 = c.T0;
			// The address passed to the setup helper is the +0xA4 pointer minus 0xBC. Its return
			// value becomes the head of the destination list.
			c.S1 = mem.ReadU32(c.S0 + 0xA4);
			c.V0 = mem.ReadU32(c.S0 + 0x34);
			c.V1 = 0x800000;
			mem.WriteU32(c.S0 + 0x64, c.A0);
			mem.WriteU32(c.S0 + 0x7C, c.A1);
			c.S1 = c.S1 - 0xBC;
			c.A0 = c.S1;
			c.V0 = c.V0 | c.V1;
			mem.WriteU32(c.S0 + 0x34, c.V0);
			c.RA = 0x801D8A2C;
			TE1_SetupPrimsForEntitySpriteParts(c, m);
			c.T1 = mem.ReadU32(c.S1 + 0x7C);
			if (c.T1 == 0)
			{
				c.T0 = c.V0;
			}
			else
			{
				c.T0 = c.V0;
				// Walks the source list at +0x7C of that address together with the destination
				// list. Each step copies 52 bytes: three 16-byte chunks and then one word. The
				// destination's link word is saved in T3 and written back afterwards, so the
				// destination chain stays linked. The destination's +0x26 becomes the source's
				// value plus 1. The walk stops when the source link is 0.
				do
				{
					Interrupts.Poll(c, m);
					c.T3 = mem.ReadU32(c.T0 + 0);
					c.A3 = c.T0;
					c.A2 = c.T1;
					c.T2 = c.T1 + 0x30;
					do
					{
						Interrupts.Poll(c, m);
						c.V0 = mem.ReadU32(c.A2 + 0);
						c.V1 = mem.ReadU32(c.A2 + 4);
						c.A0 = mem.ReadU32(c.A2 + 8);
						c.A1 = mem.ReadU32(c.A2 + 12);
						mem.WriteU32(c.A3 + 0, c.V0);
						mem.WriteU32(c.A3 + 4, c.V1);
						mem.WriteU32(c.A3 + 8, c.A0);
						mem.WriteU32(c.A3 + 12, c.A1);
						c.A2 = c.A2 + 0x10;
						if (c.A2 == c.T2)
						{
							break;
						}
						c.A3 = c.A3 + 0x10;
					} while (true);
					c.A3 = c.A3 + 0x10;
					c.V0 = mem.ReadU32(c.A2 + 0);
					mem.WriteU32(c.A3 + 0, c.V0);
					mem.WriteU32(c.T0 + 0, c.T3);
					c.V0 = mem.ReadU16(c.T1 + 0x26);
					c.V0 = c.V0 + 0x1;
					mem.WriteU16(c.T0 + 0x26, (ushort)(c.V0));
					c.T1 = mem.ReadU32(c.T1 + 0);
					if (c.T1 == 0)
					{
						break;
					}
					c.T0 = c.T3;
				} while (true);
				c.T0 = c.T3;
			}

			// Restores S1 to the +0xA4 pointer, copies its +0x56 to this entity, and sets this
			// entity's +0x24 to its +0x24 plus 1.
			c.S1 = c.S1 + 0xBC;
			c.V0 = mem.ReadU16(c.S1 + 0x56);
			mem.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
			c.V0 = mem.ReadU16(c.S1 + 0x24);
			c.V0 = c.V0 + 0x1;
			mem.WriteU16(c.S0 + 0x24, (ushort)(c.V0));
			// Writes the low 12 bits of +0x16 to +0xE of every node in the list at +0x7C, and 2 to
			// each node's +0x32.
			L_801D8AB0:
			c.V0 = mem.ReadU16(c.S0 + 0x16);
			c.T0 = mem.ReadU32(c.S0 + 0x7C);
			if (c.T0 == 0)
			{
				c.V0 = c.V0 & 0xFFF;
			}
			else
			{
				c.V0 = c.V0 & 0xFFF;
				c.V1 = 0x2;
				do
				{
					Interrupts.Poll(c, m);
					mem.WriteU16(c.T0 + 0xE, (ushort)(c.V0));
					mem.WriteU16(c.T0 + 0x32, (ushort)(c.V1));
					c.T0 = mem.ReadU32(c.T0 + 0);
				} while (c.T0 != 0);
			}

			// Increments +0x16 and copies +0x56 from the +0xA4 record. The spike survives only
			// while the low 12 bits stay below 0x269 and that record's +0x26 equals 0x51. Starting
			// at 0x25A, it is destroyed on the 15th increment at the latest.
			c.S1 = mem.ReadU32(c.S0 + 0xA4);
			c.V0 = mem.ReadU16(c.S0 + 0x16);
			c.V1 = mem.ReadU16(c.S1 + 0x56);
			c.V0 = c.V0 + 0x1;
			mem.WriteU16(c.S0 + 0x16, (ushort)(c.V0));
			c.V0 = c.V0 & 0xFFF;
			c.V0 = (int)(c.V0) < 0x269 ? 1U : 0U;
			if (c.V0 == 0)
			{
				mem.WriteU16(c.S0 + 0x56, (ushort)(c.V1));
			}
			else
			{
				mem.WriteU16(c.S0 + 0x56, (ushort)(c.V1));
				c.V1 = mem.ReadU16(c.S1 + 0x26);
				c.V0 = 0x51;
				if (c.V1 == c.V0)
				{
					goto L_801D8B34;
				}
			}
			L_801D8B2C:
			c.A0 = c.S0;
			c.RA = 0x801D8B34;
			TE1_DestroyEntity(c, m);
			L_801D8B34:
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
	}
}
