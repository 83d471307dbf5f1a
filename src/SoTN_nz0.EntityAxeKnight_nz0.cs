/*
 * Runs one update of the entity whose record address arrives in A0. It picks a handler for the
 * step halfword at offset 44 through a jump table. Handlers call AnimateEntity_nz0 with per-step
 * data, set velocity at offset 8 from the facing halfword at offset 20, compare distance and side
 * to the player, spawn child entities, and change step through SetStep_nz0. The handlers fall into
 * two groups with separate init data, speeds and spawn types. The first group ends by copying a
 * four-byte record chosen through offset 86 into the entity. The second group passes control on
 * through Dispatcher.Call at its shared exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_nz0 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityAxeKnight_nz0(CpuContext c, IMemory m) {
			// Every read and write below goes through this cast view, so m must be a PSMemory or
			// the cast throws.
			var ps = (PSMemory)m;
			// Builds a 40-byte frame holding S0, S1, S2 and RA. S1 takes the entity pointer
			// because A0 is reused as the argument register for every callee. The frame is undone
			// at _L22.
			c.SP -= 40;
			ps.WriteU32((uint)(c.SP + 28), c.S1);
			c.S1 = c.A0;
			ps.WriteU32((uint)(c.SP + 36), c.RA);
			ps.WriteU32((uint)(c.SP + 32), c.S2);
			ps.WriteU32((uint)(c.SP + 24), c.S0);
			// When bit 256 of the flags word at offset 52 is set and the step is not already 8,
			// the entity is moved into step 8 once. The sequence plays a positional sound, makes a
			// puff, clears offset 60, loads the countdown at offset 128 with 65, lowers offset 36
			// by 16 and calls SetStep(8).
			c.V0 = ps.ReadU32((uint)(c.S1 + 52));
			c.V0 = c.V0 & 256;
			if ((int)(c.V0) == 0) {
				c.V0 = 8;
			} else {
				c.V0 = 8;
				c.V1 = ps.ReadU16((uint)(c.S1 + 44));
				// When the step is already 8, V0 is set to the "step < 9" test here and the jump
				// to _L0 skips the re-read of the step at offset 44.
				if (c.V1 == c.V0) {
					c.V0 = (c.V1 < 9) ? 1u : 0u;
					goto _L0;
				}
				c.V0 = (c.V1 < 9) ? 1u : 0u;
				c.A0 = 1895;
				c.RA = 0x801C4600;
				PlaySfxPositional_nz0(c, m);
				c.RA = 0x801C4608;
				CreateExplosionPuff_nz0(c, m);
				c.A0 = 8;
				c.V0 = ps.ReadU16((uint)(c.S1 + 36));
				c.V1 = 65;
				ps.WriteU16((uint)(c.S1 + 60), (ushort)(0));
				// 65 is chosen so the step-8 countdown at _L20 reaches multiples of 8 from 64 down
				// to 0.
				ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V1));
				c.V0 -= 16;
				ps.WriteU16((uint)(c.S1 + 36), (ushort)(c.V0));
				c.RA = 0x801C4628;
				SetStep_nz0(c, m);
			}
			c.V1 = ps.ReadU16((uint)(c.S1 + 44));
			// Steps of 9 or more select no handler and go straight to the frame-record copy at
			// _L21.
			c.V0 = (c.V1 < 9) ? 1u : 0u;
			_L0:
			if ((int)(c.V0) == 0) {
				c.V0 = (uint)(c.V1 << 2);
			} else {
				// Table entries are four-byte addresses at 0x801B0000+2100. For example, step 3
				// reads the word at 0x801B0000+2112.
				c.V0 = (uint)(c.V1 << 2);
				c.At = 0x801B0000;
				c.At = (uint)((int)(c.At) + (int)(c.V0));
				c.V0 = ps.ReadU32((uint)(c.At + 2100));
				// The switch maps every handler address the table may return to a label. An
				// address not listed is sent to Dispatcher.Call, and the method returns right
				// after.
				switch (c.V0) {
					case 0x801C4654: goto _L1;
					case 0x801C468C: goto _L2;
					case 0x801C46CC: goto _L3;
					case 0x801C47D8: goto _L6;
					case 0x801C4920: goto _L10;
					case 0x801C49C8: goto _L13;
					case 0x801C4A78: goto _L16;
					case 0x801C4B60: goto _L20;
					case 0x801C4C44: goto _L21;
					case 0x801C5634: goto _L23;
					case 0x801C5664: goto _L24;
					case 0x801C5688: goto _L25;
					case 0x801C57C8: goto _L26;
					case 0x801C58B8: goto _L27;
					case 0x801C5908: goto _L29;
					case 0x801C5994: goto _L30;
					case 0x801C5C44: goto _L31;
					case 0x801C5CB8: goto _L32;
				}
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				return;
				_L1:
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 3172);
				c.RA = 0x801C4664;
				InitializeEntity_nz0(c, m);
				c.RA = 0x801C466C;
				GetSideToPlayer_nz0(c, m);
				// The side bit is inverted before it is stored as facing. For example, if
				// GetSideToPlayer returns 1 in bit 0, facing becomes 0.
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				ps.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
				c.V0 = 10;
				ps.WriteU16((uint)(c.S1 + 18), (ushort)(c.V0));
				c.V0 = 512;
				ps.WriteU8((uint)(c.S1 + 125), (byte)(0));
				ps.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
				_L2:
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8584);
				c.RA = 0x801C469C;
				// Only when bit 0 of the UnkCollisionFunc3 result is set does the entity turn to
				// the player and go to step 2. Otherwise it stays here.
				UnkCollisionFunc3_nz0(c, m);
				c.V0 = c.V0 & 1;
				if ((c.V0) == 0) {
					goto _L21;
				}
				c.RA = 0x801C46B0;
				GetSideToPlayer_nz0(c, m);
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				ps.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
				c.A0 = 2;
				c.RA = 0x801C46C4;
				SetStep_nz0(c, m);
				goto _L21;
				_L3:
				c.V0 = ps.ReadU16((uint)(c.S1 + 46));
				if ((c.V0) == 0) {
					c.V0 = ps.ReadU16((uint)(c.S1 + 20));
					if ((c.V0) != 0) {
						c.V0 = 12288;
					} else {
						c.V0 = 12288;
						c.V0 = 4294955008;
					}
					ps.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
					c.V0 = ps.ReadU16((uint)(c.S1 + 46));
					c.V0++;
					ps.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
				}
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8720);
				c.A1 = c.S1;
				c.RA = 0x801C4714;
				AnimateEntity_nz0(c, m);
				// While the signed halfword at offset 82 is zero, the entity re-faces the player
				// on every update. S0 keeps the AnimateEntity result across that call.
				c.V1 = (uint)(short)(ps.ReadU16((uint)(c.S1 + 82)));
				if ((int)(c.V1) != 0) {
					c.S0 = c.V0;
				} else {
					c.S0 = c.V0;
					c.RA = 0x801C472C;
					GetSideToPlayer_nz0(c, m);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					ps.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
				}
				// A zero low byte from AnimateEntity reseeds velocity. If the player is then
				// closer than 96, the entity switches to step 3 and sets byte 124 to 1.
				c.V0 = c.S0 & 255;
				if ((int)(c.V0) == 0) {
					c.V0 = ps.ReadU16((uint)(c.S1 + 20));
					if ((c.V0) != 0) {
						c.V0 = 12288;
					} else {
						c.V0 = 12288;
						c.V0 = 4294955008;
					}
					ps.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
					c.RA = 0x801C4760;
					GetDistanceToPlayerX_nz0(c, m);
					c.V0 = ((int)(c.V0) < 96) ? 1u : 0u;
					if ((int)(c.V0) != 0) {
						c.A0 = 3;
						c.RA = 0x801C4774;
						SetStep_nz0(c, m);
						c.V0 = 1;
						ps.WriteU8((uint)(c.S1 + 124), (byte)(c.V0));
					}
				}
				// Velocity changes by 768 on each update. When the halfword at offset 80 is 1 or
				// 4, velocity moves toward the facing side; on any other value it moves against
				// it. For example, facing 1 with offset 80 equal to 1 turns +0x3000 into +0x3300.
				c.V1 = ps.ReadU16((uint)(c.S1 + 80));
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = 4;
				} else {
					c.V0 = 4;
					if (c.V1 != c.V0) {
						goto _L4;
					}
				}
				c.V0 = ps.ReadU16((uint)(c.S1 + 20));
				if ((int)(c.V0) != 0) {
					goto _L5;
				}
				c.V0 = ps.ReadU32((uint)(c.S1 + 8));
				c.V0 -= 768;
				goto _L9;
				_L4:
				c.V0 = ps.ReadU16((uint)(c.S1 + 20));
				if ((int)(c.V0) != 0) {
					c.V0 = ps.ReadU32((uint)(c.S1 + 8));
					c.V0 -= 768;
					goto _L9;
				}
				_L5:
				c.V0 = ps.ReadU32((uint)(c.S1 + 8));
				c.V0 += 768;
				goto _L9;
				_L6:
				c.V0 = ps.ReadU16((uint)(c.S1 + 46));
				if ((c.V0) == 0) {
					c.V0 = ps.ReadU16((uint)(c.S1 + 20));
					if ((c.V0) != 0) {
						c.V0 = 4294955008;
					} else {
						c.V0 = 4294955008;
						c.V0 = 12288;
					}
					ps.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
					c.V0 = ps.ReadU16((uint)(c.S1 + 46));
					c.V0++;
					ps.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
				}
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8720);
				c.A1 = c.S1;
				c.RA = 0x801C4820;
				AnimateEntity_nz0(c, m);
				c.V1 = (uint)(short)(ps.ReadU16((uint)(c.S1 + 82)));
				if ((int)(c.V1) != 0) {
					c.S0 = c.V0;
				} else {
					c.S0 = c.V0;
					c.RA = 0x801C4838;
					GetSideToPlayer_nz0(c, m);
					c.V0 = c.V0 & 1;
					c.V0 = c.V0 ^ 1;
					ps.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
				}
				c.V0 = c.S0 & 255;
				if ((int)(c.V0) == 0) {
					c.V0 = ps.ReadU16((uint)(c.S1 + 20));
					if ((int)(c.V0) != 0) {
						c.V0 = 4294955008;
					} else {
						c.V0 = 4294955008;
						c.V0 = 12288;
					}
					ps.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
					c.RA = 0x801C486C;
					GetDistanceToPlayerX_nz0(c, m);
					c.V0 = ((int)(c.V0) < 81) ? 1u : 0u;
					if ((c.V0) == 0) {
						c.A0 = 2;
						c.RA = 0x801C4880;
						SetStep_nz0(c, m);
						ps.WriteU8((uint)(c.S1 + 124), (byte)(0));
					}
				}
				// Same frame test as before with a step of 512 and the signs swapped. When offset
				// 80 is 1 or 4, facing nonzero subtracts 512 and facing zero adds 512; other
				// values do the reverse.
				c.V1 = ps.ReadU16((uint)(c.S1 + 80));
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.V0 = 4;
				} else {
					c.V0 = 4;
					if (c.V1 != c.V0) {
						goto _L7;
					}
				}
				c.V0 = ps.ReadU16((uint)(c.S1 + 20));
				if ((int)(c.V0) != 0) {
					goto _L8;
				}
				c.V0 = ps.ReadU32((uint)(c.S1 + 8));
				c.V0 += 512;
				goto _L9;
				_L7:
				c.V0 = ps.ReadU16((uint)(c.S1 + 20));
				if ((int)(c.V0) != 0) {
					c.V0 = ps.ReadU32((uint)(c.S1 + 8));
					c.V0 += 512;
					goto _L9;
				}
				_L8:
				c.V0 = ps.ReadU32((uint)(c.S1 + 8));
				c.V0 -= 512;
				// Shared tail for both walking handlers. It stores the adjusted velocity and runs
				// UnkCollisionFunc2 with the data at 0x80180000+8576.
				_L9:
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8576);
				ps.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
				c.RA = 0x801C48F0;
				UnkCollisionFunc2_nz0(c, m);
				c.V0 = c.V0 & 96;
				// When bits 32 or 64 come back from the collision call, the last velocity is
				// subtracted from the word at offset 0 and velocity is zeroed. This undoes that
				// update's movement.
				if ((int)(c.V0) != 0) {
					c.V0 = ps.ReadU32((uint)(c.S1));
					c.V1 = ps.ReadU32((uint)(c.S1 + 8));
					ps.WriteU32((uint)(c.S1 + 8), (uint)(0));
					c.V0 = (uint)((int)c.V0 - (int)c.V1);
					ps.WriteU32((uint)(c.S1), (uint)(c.V0));
				}
				c.RA = 0x801C4918;
				func_801C4550_nz0(c, m);
				goto _L21;
				_L10:
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8772);
				c.A1 = c.S1;
				c.RA = 0x801C4930;
				AnimateEntity_nz0(c, m);
				c.V1 = c.V0;
				c.V0 = c.V1 & 255;
				if ((int)(c.V0) != 0) {
					c.V0 = c.V1 & 128;
					goto _L12;
				}
				c.V0 = c.V1 & 128;
				_L11:
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.RA = 0x801C4948;
				GetDistanceToPlayerX_nz0(c, m);
				c.V0 = ((int)(c.V0) < 89) ? 1u : 0u;
				if ((c.V0) != 0) {
					goto _L18;
				}
				goto _L17;
				_L12:
				if ((int)(c.V0) == 0) {
					c.V0 = 7;
					goto _L21;
				}
				c.V0 = 7;
				c.V1 = ps.ReadU16((uint)(c.S1 + 80));
				if (c.V1 != c.V0) {
					goto _L21;
				}
				c.A0 = 1894;
				c.RA = 0x801C497C;
				PlaySfxPositional_nz0(c, m);
				// AllocEntity_nz0 takes a range start in A0 and an end 6016 bytes later in A1. A
				// zero result means no slot was free, and the spawn is skipped.
				c.A0 = 0x80080000;
				c.A0 = (uint)((int)(c.A0) - 22184);
				c.A1 = (uint)((int)(c.A0) + 6016);
				c.RA = 0x801C498C;
				AllocEntity_nz0(c, m);
				c.S0 = c.V0;
				if ((int)(c.S0) == 0) {
					c.A0 = 42;
					goto _L21;
				}
				c.A0 = 42;
				c.A1 = c.S0;
				c.RA = 0x801C49A0;
				CreateEntityFromCurrentEntity_nz0(c, m);
				c.V0 = ps.ReadU16((uint)(c.S1 + 20));
				// The child copies the parent's facing and moves up by 12 at offset 6. Its offset
				// 2 then moves 8 toward the facing side at _L14 or _L15.
				ps.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
				c.V0 = ps.ReadU16((uint)(c.S0 + 6));
				c.V1 = ps.ReadU16((uint)(c.S0 + 20));
				c.V0 -= 12;
				if ((int)(c.V1) != 0) {
					ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
					goto _L14;
				}
				ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
				goto _L15;
				_L13:
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8736);
				c.A1 = c.S1;
				c.RA = 0x801C49D8;
				AnimateEntity_nz0(c, m);
				c.V1 = c.V0;
				c.V0 = c.V1 & 255;
				if ((int)(c.V0) == 0) {
					c.V0 = c.V1 & 128;
					goto _L11;
				}
				c.V0 = c.V1 & 128;
				if ((c.V0) == 0) {
					c.V0 = 6;
					goto _L21;
				}
				c.V0 = 6;
				c.V1 = ps.ReadU16((uint)(c.S1 + 80));
				if (c.V1 != c.V0) {
					goto _L21;
				}
				c.A0 = 1894;
				c.RA = 0x801C4A08;
				PlaySfxPositional_nz0(c, m);
				c.A0 = 0x80080000;
				c.A0 = (uint)((int)(c.A0) - 22184);
				c.A1 = (uint)((int)(c.A0) + 6016);
				c.RA = 0x801C4A18;
				AllocEntity_nz0(c, m);
				c.S0 = c.V0;
				if ((int)(c.S0) == 0) {
					c.A0 = 42;
					goto _L21;
				}
				c.A0 = 42;
				c.A1 = c.S0;
				c.RA = 0x801C4A2C;
				CreateEntityFromCurrentEntity_nz0(c, m);
				c.V1 = ps.ReadU16((uint)(c.S1 + 20));
				c.V0 = 1;
				ps.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
				c.V0 = ps.ReadU16((uint)(c.S0 + 6));
				ps.WriteU16((uint)(c.S0 + 20), (ushort)(c.V1));
				c.V1 = ps.ReadU16((uint)(c.S0 + 20));
				c.V0 += 12;
				if ((c.V1) == 0) {
					ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
					goto _L15;
				}
				ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
				_L14:
				c.V0 = ps.ReadU16((uint)(c.S0 + 2));
				c.V0 += 8;
				ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
				goto _L21;
				_L15:
				c.V0 = ps.ReadU16((uint)(c.S0 + 2));
				c.V0 -= 8;
				ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
				goto _L21;
				_L16:
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8772);
				c.A1 = c.S1;
				c.RA = 0x801C4A88;
				AnimateEntity_nz0(c, m);
				c.V1 = c.V0;
				c.V0 = c.V1 & 255;
				if ((int)(c.V0) != 0) {
					c.V0 = c.V1 & 128;
					goto _L19;
				}
				c.V0 = c.V1 & 128;
				c.RA = 0x801C4AA0;
				GetDistanceToPlayerX_nz0(c, m);
				c.V0 = ((int)(c.V0) < 89) ? 1u : 0u;
				if ((int)(c.V0) != 0) {
					goto _L18;
				}
				_L17:
				c.A0 = 2;
				c.RA = 0x801C4AB4;
				SetStep_nz0(c, m);
				ps.WriteU8((uint)(c.S1 + 124), (byte)(0));
				goto _L21;
				_L18:
				c.A0 = 3;
				c.RA = 0x801C4AC4;
				SetStep_nz0(c, m);
				c.V0 = 1;
				ps.WriteU8((uint)(c.S1 + 124), (byte)(c.V0));
				goto _L21;
				_L19:
				if (c.V0 == 0) {
					c.V0 = 7;
					goto _L21;
				}
				c.V0 = 7;
				c.V1 = ps.ReadU16((uint)(c.S1 + 80));
				if (c.V1 != c.V0) {
					goto _L21;
				}
				c.A0 = 1894;
				c.RA = 0x801C4AF0;
				PlaySfxPositional_nz0(c, m);
				c.A0 = 0x80080000;
				c.A0 = (uint)((int)(c.A0) - 22184);
				c.A1 = (uint)((int)(c.A0) + 6016);
				c.RA = 0x801C4B00;
				AllocEntity_nz0(c, m);
				c.S0 = c.V0;
				if ((int)(c.S0) == 0) {
					c.A0 = 42;
					goto _L21;
				}
				c.A0 = 42;
				c.A1 = c.S0;
				c.RA = 0x801C4B14;
				CreateEntityFromCurrentEntity_nz0(c, m);
				c.V1 = ps.ReadU16((uint)(c.S1 + 20));
				c.V0 = 2;
				ps.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
				c.V0 = ps.ReadU16((uint)(c.S0 + 6));
				ps.WriteU16((uint)(c.S0 + 20), (ushort)(c.V1));
				c.V1 = ps.ReadU16((uint)(c.S0 + 20));
				c.V0 -= 40;
				if ((int)(c.V1) == 0) {
					ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
				} else {
					ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
					c.V0 = ps.ReadU16((uint)(c.S0 + 2));
					c.V0 += 16;
					ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
					goto _L21;
				}
				c.V0 = ps.ReadU16((uint)(c.S0 + 2));
				c.V0 -= 16;
				ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
				goto _L21;
				_L20:
				c.V0 = (uint)(short)(ps.ReadU16((uint)(c.S1 + 128)));
				if ((int)(c.V0) == 0) {
					c.A0 = c.V0;
				} else {
					c.A0 = c.V0;
					c.S2 = c.A0 - 1;
					c.V0 = c.S2 & 7;
					if ((int)(c.V0) != 0) {
						ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.S2));
					} else {
						ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.S2));
						c.A0 = 0x80080000;
						c.A0 = (uint)((int)(c.A0) - 10152);
						c.A1 = (uint)((int)(c.A0) + 6016);
						c.RA = 0x801C4B90;
						AllocEntity_nz0(c, m);
						c.S0 = c.V0;
						if ((int)(c.S0) == 0) {
							c.A0 = 2;
						} else {
							c.A0 = 2;
							c.A1 = c.S1;
							c.A2 = c.S0;
							c.RA = 0x801C4BA8;
							ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBBC0);
							c.V0 = 2;
							// Sign-extends the 16-bit count, divides it by 8 and scales it by 4 to
							// index pairs of halfword offsets at 8600 and 8602. For example, a
							// count of 64 gives 64>>3=8 and 8*4=32, which reads 8632 and 8634.
							c.A0 = c.S2 << 16;
							c.A0 = (uint)((int)(c.A0) >> 19);
							c.A0 = (uint)(c.A0 << 2);
							ps.WriteU16((uint)(c.S0 + 48), (ushort)(c.V0));
							c.V0 = ps.ReadU16((uint)(c.S0 + 2));
							c.At = 0x80180000;
							c.At = (uint)((int)(c.At) + (int)(c.A0));
							c.V1 = ps.ReadU16((uint)(c.At + 8600));
							c.V0 = (uint)(c.V0 + c.V1);
							ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
							c.V0 = ps.ReadU16((uint)(c.S0 + 6));
							c.At = 0x80180000;
							c.At = (uint)((int)(c.At) + (int)(c.A0));
							c.V1 = ps.ReadU16((uint)(c.At + 8602));
							c.V0 = (uint)(c.V0 + c.V1);
							ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
						}
					}
				}
				c.A0 = 0x80180000;
				c.A0 = (uint)((int)(c.A0) + 8808);
				c.A1 = c.S1;
				c.RA = 0x801C4C04;
				AnimateEntity_nz0(c, m);
				// Once the animation returns 0, func_801C4198 decides removal. If it is nonzero,
				// the entity is destroyed and the frame-record copy is skipped by jumping to _L22.
				if ((int)(c.V0) == 0) {
					c.A0 = c.S1;
					c.RA = 0x801C4C14;
					func_801C4198_nz0(c, m);
					if ((int)(c.V0) != 0) {
						c.A0 = c.S1;
						c.RA = 0x801C4C24;
						DestroyEntity_nz0(c, m);
						goto _L22;
					}
					c.V0 = ps.ReadU16((uint)(c.S1 + 46));
					c.V0 = (c.V0 < 16) ? 1u : 0u;
					// When the substate at offset 46 is below 16, offset 86 is zeroed, which
					// selects the first frame record at _L21.
					if ((int)(c.V0) != 0) {
						ps.WriteU16((uint)(c.S1 + 86), (ushort)(0));
					}
				}
			}
			_L21:
			c.V0 = (uint)(short)(ps.ReadU16((uint)(c.S1 + 86)));
			c.At = 0x80180000;
			c.At = (uint)((int)(c.At) + (int)(c.V0));
			c.V0 = ps.ReadU8((uint)(c.At + 8836));
			c.V1 = 0x80180000;
			c.V1 = (uint)((int)(c.V1) + 8820);
			c.V0 = c.V0 << 2;
			c.V1 = (uint)((int)(c.V0) + (int)(c.V1));
			c.V0 = ps.ReadU8((uint)(c.V1));
			c.V1++;
			// Shifting left 24 and arithmetically right 24 sign-extends the byte, so 0xF8 is
			// stored as -8 at offsets 16 and 18. The last two record bytes are copied unchanged to
			// bytes 70 and 71.
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)(c.V0) >> 24);
			ps.WriteU16((uint)(c.S1 + 16), (ushort)(c.V0));
			c.V0 = ps.ReadU8((uint)(c.V1));
			c.V1++;
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)(c.V0) >> 24);
			ps.WriteU16((uint)(c.S1 + 18), (ushort)(c.V0));
			c.V0 = ps.ReadU8((uint)(c.V1));
			ps.WriteU8((uint)(c.S1 + 70), (byte)(c.V0));
			c.V0 = ps.ReadU8((uint)(c.V1 + 1));
			ps.WriteU8((uint)(c.S1 + 71), (byte)(c.V0));
			_L22:
			c.RA = ps.ReadU32((uint)(c.SP + 36));
			c.S2 = ps.ReadU32((uint)(c.SP + 32));
			c.S1 = ps.ReadU32((uint)(c.SP + 28));
			c.S0 = ps.ReadU32((uint)(c.SP + 24));
			c.SP += 40;
			return;
			_L23:
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 3196);
			c.RA = 0x801C5644;
			InitializeEntity_nz0(c, m);
			c.A0 = 2;
			c.V0 = 1;
			ps.WriteU16((uint)(c.S1 + 16), (ushort)(c.V0));
			c.V0 = 4;
			ps.WriteU16((uint)(c.S1 + 18), (ushort)(c.V0));
			c.RA = 0x801C565C;
			SetStep_nz0(c, m);
			goto _L32;
			_L24:
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 8916);
			c.RA = 0x801C5674;
			// When bit 0 of UnkCollisionFunc3 with the data at 8916 is set, the step becomes 1
			// through _L28.
			UnkCollisionFunc3_nz0(c, m);
			c.V0 = c.V0 & 1;
			if ((int)(c.V0) != 0) {
				goto _L28;
			}
			goto _L32;
			_L25:
			c.V0 = ps.ReadU16((uint)(c.S1 + 46));
			if ((int)(c.V0) != 0) {
				c.V1 = 128;
			} else {
				c.V1 = 128;
				c.V0 = ps.ReadU16((uint)(c.S1 + 46));
				ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V1));
				c.V0++;
				ps.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
			}
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 8940);
			c.A1 = c.S1;
			c.RA = 0x801C56B8;
			AnimateEntity_nz0(c, m);
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 8932);
			c.RA = 0x801C56C8;
			UnkCollisionFunc2_nz0(c, m);
			c.V0 = ps.ReadU16((uint)(c.S1 + 20));
			if ((c.V0) != 0) {
				c.V0 = 24576;
			} else {
				c.V0 = 24576;
				c.V0 = 4294942720;
			}
			ps.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
			c.V0 = ps.ReadU16((uint)(c.S1 + 128));
			c.V0--;
			ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
			// Only the low 16 bits of the decremented timer are tested. When it reaches zero, the
			// timer reloads to 128 and facing flips, so the entity turns every 128 updates.
			c.V0 = (uint)(c.V0 << 16);
			if ((c.V0) != 0) {
				c.V1 = 128;
			} else {
				c.V1 = 128;
				c.V0 = ps.ReadU16((uint)(c.S1 + 20));
				ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V1));
				c.V0 = c.V0 ^ 1;
				ps.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
			}
			c.RA = 0x801C5714;
			Random_nz0(c, m);
			// A child of type 44 is spawned only when the low six bits of Random_nz0 are zero. It
			// is placed 16 toward the facing side and 12 lower at offset 6.
			c.V0 = c.V0 & 63;
			if ((int)(c.V0) == 0) {
				c.A0 = 0x80080000;
				c.A0 = (uint)((int)(c.A0) - 10152);
				c.A1 = (uint)((int)(c.A0) + 6016);
				c.RA = 0x801C5730;
				AllocEntity_nz0(c, m);
				c.S0 = c.V0;
				if ((int)(c.S0) == 0) {
					c.A0 = 44;
				} else {
					c.A0 = 44;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801C5748;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBBC0);
					c.V0 = ps.ReadU16((uint)(c.S1 + 20));
					if ((c.V0) != 0) {
						c.V0 = ps.ReadU16((uint)(c.S0 + 2));
						c.V0 += 16;
					} else {
						c.V0 = ps.ReadU16((uint)(c.S0 + 2));
						c.V0 -= 16;
					}
					ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
					c.V0 = ps.ReadU16((uint)(c.S0 + 6));
					c.V0 += 12;
					ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
				}
			}
			c.RA = 0x801C578C;
			GetSideToPlayer_nz0(c, m);
			c.V1 = 0x80070000;
			// The side bit is compared with the halfword at 0x80070000+13292. Only on a match, and
			// with the player closer than 128, does the entity face the player and go to step 3.
			c.V1 = ps.ReadU16((uint)(c.V1 + 13292));
			c.S0 = c.V0 & 1;
			if (c.V1 != c.S0) {
				goto _L32;
			}
			c.RA = 0x801C57A8;
			GetDistanceToPlayerX_nz0(c, m);
			c.V0 = ((int)(c.V0) < 128) ? 1u : 0u;
			if ((c.V0) == 0) {
				c.V0 = c.S0 ^ 1;
				goto _L32;
			}
			c.V0 = c.S0 ^ 1;
			ps.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
			c.A0 = 3;
			c.RA = 0x801C57C0;
			SetStep_nz0(c, m);
			goto _L32;
			_L26:
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 9084);
			c.A1 = c.S1;
			c.RA = 0x801C57D8;
			AnimateEntity_nz0(c, m);
			if ((int)(c.V0) == 0) {
				c.RA = 0x801C57E8;
				GetSideToPlayer_nz0(c, m);
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				ps.WriteU16((uint)(c.S1 + 20), (ushort)(c.V0));
			}
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 8932);
			c.RA = 0x801C5804;
			UnkCollisionFunc2_nz0(c, m);
			c.V0 = ps.ReadU16((uint)(c.S1 + 20));
			// Velocity here is ±0xC000. The negative value is built as 0xFFFF0000 | 0x4000 =
			// 0xFFFF4000, which is -49152.
			if ((c.V0) != 0) {
				c.V0 = 49152;
			} else {
				c.V0 = 49152;
				c.V0 = 4294901760;
				c.V0 = c.V0 | 16384;
			}
			ps.WriteU32((uint)(c.S1 + 8), (uint)(c.V0));
			c.RA = 0x801C5824;
			Random_nz0(c, m);
			c.V0 = c.V0 & 63;
			if ((c.V0) == 0) {
				c.A0 = 0x80080000;
				c.A0 = (uint)((int)(c.A0) - 10152);
				c.A1 = (uint)((int)(c.A0) + 6016);
				c.RA = 0x801C5840;
				AllocEntity_nz0(c, m);
				c.S0 = c.V0;
				if ((int)(c.S0) == 0) {
					c.A0 = 44;
				} else {
					c.A0 = 44;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801C5858;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBBC0);
					c.V0 = ps.ReadU16((uint)(c.S1 + 20));
					if ((c.V0) != 0) {
						c.V0 = ps.ReadU16((uint)(c.S0 + 2));
						c.V0 += 18;
					} else {
						c.V0 = ps.ReadU16((uint)(c.S0 + 2));
						c.V0 -= 18;
					}
					ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
					c.V0 = ps.ReadU16((uint)(c.S0 + 6));
					c.V0 += 12;
					ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
				}
			}
			c.RA = 0x801C589C;
			GetDistanceToPlayerX_nz0(c, m);
			// When the player is closer than 40, the step becomes 4.
			c.V0 = ((int)(c.V0) < 40) ? 1u : 0u;
			if ((c.V0) == 0) {
				goto _L32;
			}
			c.A0 = 4;
			c.RA = 0x801C58B0;
			SetStep_nz0(c, m);
			goto _L32;
			_L27:
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 8956);
			c.A1 = c.S1;
			c.RA = 0x801C58C8;
			AnimateEntity_nz0(c, m);
			c.S0 = c.V0;
			c.V0 = c.S0 & 128;
			// Sound 1547 plays only when bit 128 of the animation result is set and offset 80
			// equals 10. A zero result means the animation finished, and the step becomes 1.
			if ((int)(c.V0) == 0) {
				c.V0 = 10;
			} else {
				c.V0 = 10;
				c.V1 = ps.ReadU16((uint)(c.S1 + 80));
				if (c.V1 == c.V0) {
					c.A0 = 1547;
					c.RA = 0x801C58F0;
					PlaySfxPositional_nz0(c, m);
				}
			}
			if ((int)(c.S0) != 0) {
				goto _L32;
			}
			_L28:
			c.A0 = 1;
			c.RA = 0x801C5900;
			SetStep_nz0(c, m);
			goto _L32;
			_L29:
			c.V0 = ps.ReadU16((uint)(c.S1 + 46));
			if ((int)(c.V0) == 0) {
				c.A0 = 0x80080000;
				c.A0 = (uint)((int)(c.A0) - 10152);
				c.A1 = (uint)((int)(c.A0) + 6016);
				c.RA = 0x801C5928;
				AllocEntity_nz0(c, m);
				c.S0 = c.V0;
				if ((int)(c.S0) == 0) {
					c.A0 = 45;
				} else {
					c.A0 = 45;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801C5940;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBBC0);
					c.RA = 0x801C5948;
					GetSideToPlayer_nz0(c, m);
					c.V0 = c.V0 & 1;
					ps.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
				}
				c.V0 = ps.ReadU16((uint)(c.S1 + 46));
				c.V0++;
				ps.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
			}
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 8992);
			c.A1 = c.S1;
			c.RA = 0x801C5970;
			AnimateEntity_nz0(c, m);
			if ((int)(c.V0) != 0) {
				goto _L32;
			}
			c.A0 = 1;
			c.RA = 0x801C5980;
			SetStep_nz0(c, m);
			c.V0 = ps.ReadU16((uint)(c.S1 + 46));
			c.V0++;
			ps.WriteU16((uint)(c.S1 + 46), (ushort)(c.V0));
			goto _L32;
			_L30:
			c.V0 = ps.ReadU16((uint)(c.S1 + 46));
			if ((int)(c.V0) != 0) {
				c.A0 = 4;
			} else {
				c.A0 = 4;
				// The call goes through a function pointer read from 0x80040000-14408, with A0=4
				// and A1=20. Its result is sign-extended to 16 bits, and -1 ends the entity
				// through DestroyEntity_nz0 and func_801C5D08.
				c.V0 = 0x80040000;
				c.V0 = ps.ReadU32((uint)(c.V0 - 14408));
				c.A1 = 20;
				c.RA = 0x801C59B8;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((int)(c.V0) >> 16);
				c.V0 = uint.MaxValue;
				if (c.A1 != c.V0) {
					c.V0 = c.A1 << 1;
				} else {
					c.V0 = c.A1 << 1;
					c.A0 = c.S1;
					c.RA = 0x801C59D4;
					DestroyEntity_nz0(c, m);
					func_801C5D08(c, m);
					return;
				}
				// Computes A1*52 by shifts and adds: A1*2, plus A1, times 4, plus A1, times 4. For
				// example, A1=3 gives 156, added to 0x80080000+28652.
				c.V0 = (uint)(c.V0 + c.A1);
				c.V0 = c.V0 << 2;
				c.V0 = (uint)(c.V0 + c.A1);
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = (uint)((int)(c.V1) + 28652);
				c.S0 = (uint)(c.V0 + c.V1);
				c.A0 = ps.ReadU16((uint)(c.S1 + 46));
				c.V0 = ps.ReadU32((uint)(c.S1 + 52));
				c.V1 = 8388608;
				// Keeps the returned index at offset 100 and the derived address at offset 124. It
				// also sets bit 0x800000 in the flags word, which turns on the list walk below.
				ps.WriteU32((uint)(c.S1 + 100), c.A1);
				ps.WriteU32((uint)(c.S1 + 124), c.S0);
				c.A0++;
				c.V0 = c.V0 | c.V1;
				ps.WriteU32((uint)(c.S1 + 52), c.V0);
				ps.WriteU16((uint)(c.S1 + 46), (ushort)(c.A0));
			}
			c.V0 = ps.ReadU16((uint)(c.S1 + 80));
			c.V0 = (c.V0 < 13) ? 1u : 0u;
			if ((int)(c.V0) != 0) {
				c.V0 = 0x80040000;
				// While offset 80 is below 13, a type-45 child is spawned whenever the low three
				// bits of the global word at 0x80040000-13928 are zero. The child faces by byte
				// 132, which toggles after every spawn attempt. Offset 128 is held at zero in this
				// phase.
				c.V0 = ps.ReadU32((uint)(c.V0 - 13928));
				c.V0 = c.V0 & 7;
				if ((int)(c.V0) == 0) {
					c.A0 = 1865;
					c.RA = 0x801C5A50;
					PlaySfxPositional_nz0(c, m);
					c.A0 = 0x80080000;
					c.A0 = (uint)((int)(c.A0) - 10152);
					c.A1 = (uint)((int)(c.A0) + 6016);
					c.RA = 0x801C5A60;
					AllocEntity_nz0(c, m);
					c.S0 = c.V0;
					if ((int)(c.S0) == 0) {
						c.A0 = 45;
					} else {
						c.A0 = 45;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801C5A78;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBBC0);
						c.V0 = ps.ReadU8((uint)(c.S1 + 132));
						ps.WriteU16((uint)(c.S0 + 20), (ushort)(c.V0));
						c.V0 = ps.ReadU16((uint)(c.S1 + 20));
						if ((c.V0) != 0) {
							c.V0 = ps.ReadU16((uint)(c.S0 + 2));
							c.V0 -= 4;
						} else {
							c.V0 = ps.ReadU16((uint)(c.S0 + 2));
							c.V0 += 4;
						}
						ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
						c.V0 = ps.ReadU16((uint)(c.S0 + 6));
						c.V0 += 4;
						ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
					}
					c.V0 = ps.ReadU8((uint)(c.S1 + 132));
					c.V0 = c.V0 ^ 1;
					ps.WriteU8((uint)(c.S1 + 132), (byte)(c.V0));
				}
				ps.WriteU16((uint)(c.S1 + 128), (ushort)(0));
			} else {
				// From offset 80 = 13 on, sound 1865 plays once while the counter at offset 128 is
				// still zero. The counter then increases on every update.
				c.V0 = (uint)(short)(ps.ReadU16((uint)(c.S1 + 128)));
				if ((int)(c.V0) == 0) {
					c.A0 = 1865;
					c.RA = 0x801C5AF0;
					PlaySfxPositional_nz0(c, m);
				}
				c.V0 = ps.ReadU16((uint)(c.S1 + 128));
				c.V1 = 0x80040000;
				c.V1 = ps.ReadU32((uint)(c.V1 - 13928));
				c.V0++;
				c.V1 = c.V1 & 3;
				if ((int)(c.V1) != 0) {
					ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
				} else {
					ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
					// Whenever the low two bits of the global word are zero, FindFirstUnkPrim2
					// searches from the address at offset 124 with A1=2. A found entry gets byte
					// 132 written at offset 40 of the address stored in its first word.
					c.A0 = ps.ReadU32((uint)(c.S1 + 124));
					c.A1 = 2;
					c.RA = 0x801C5B18;
					FindFirstUnkPrim2_nz0(c, m);
					c.S0 = c.V0;
					if ((int)(c.S0) != 0) {
						c.A0 = c.S0;
						c.RA = 0x801C5B2C;
						UnkPolyFunc2_nz0(c, m);
						c.V1 = ps.ReadU32((uint)(c.S0));
						c.V0 = ps.ReadU8((uint)(c.S1 + 132));
						ps.WriteU8((uint)(c.V1 + 40), (byte)(c.V0));
					}
					c.V0 = ps.ReadU8((uint)(c.S1 + 132));
					c.V0 = c.V0 ^ 1;
					ps.WriteU8((uint)(c.S1 + 132), (byte)(c.V0));
				}
			}
			c.V0 = ps.ReadU32((uint)(c.S1 + 52));
			c.V1 = 8388608;
			c.V0 = c.V0 & c.V1;
			if ((int)(c.V0) != 0) {
				// Follows the chain from offset 124 through the next-pointer in each node's first
				// word until it reaches zero. Nodes with bit 8 set in byte 43 go to func_801C53AC.
				c.S0 = ps.ReadU32((uint)(c.S1 + 124));
				if ((c.S0) != 0) {
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = ps.ReadU8((uint)(c.S0 + 43));
						c.V0 = c.V0 & 8;
						if ((int)(c.V0) != 0) {
							c.A0 = c.S0;
							c.RA = 0x801C5B8C;
							func_801C53AC_nz0(c, m);
						}
						c.S0 = ps.ReadU32((uint)(c.S0));
					} while (c.S0 != 0);
				}
			}
			c.A0 = 0x80180000;
			c.A0 = (uint)((int)(c.A0) + 9012);
			c.A1 = c.S1;
			c.RA = 0x801C5BAC;
			AnimateEntity_nz0(c, m);
			if ((int)(c.V0) != 0) {
				goto _L32;
			}
			// When this animation finishes, a type-2 child is placed 16 lower and 8 away from the
			// facing side. Then offset 128 is set to 64 and offset 86 to 0, sound 1683 plays, and
			// the step at offset 44 is advanced directly without SetStep.
			c.A0 = 0x80080000;
			c.A0 = (uint)((int)(c.A0) - 10152);
			c.A1 = (uint)((int)(c.A0) + 6016);
			c.RA = 0x801C5BC4;
			AllocEntity_nz0(c, m);
			c.S0 = c.V0;
			if ((int)(c.S0) == 0) {
				c.A0 = 2;
			} else {
				c.A0 = 2;
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801C5BDC;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BBBC0);
				c.V0 = ps.ReadU16((uint)(c.S0 + 6));
				c.V1 = 2;
				ps.WriteU16((uint)(c.S0 + 48), (ushort)(c.V1));
				c.V0 += 16;
				ps.WriteU16((uint)(c.S0 + 6), (ushort)(c.V0));
				c.V0 = ps.ReadU16((uint)(c.S1 + 20));
				if ((c.V0) != 0) {
					c.V0 = ps.ReadU16((uint)(c.S0 + 2));
					c.V0 -= 8;
				} else {
					c.V0 = ps.ReadU16((uint)(c.S0 + 2));
					c.V0 += 8;
				}
				ps.WriteU16((uint)(c.S0 + 2), (ushort)(c.V0));
			}
			c.A0 = 1683;
			c.V0 = 64;
			ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
			ps.WriteU16((uint)(c.S1 + 86), (ushort)(0));
			c.RA = 0x801C5C30;
			PlaySfxPositional_nz0(c, m);
			c.V0 = ps.ReadU16((uint)(c.S1 + 44));
			c.V0++;
			ps.WriteU16((uint)(c.S1 + 44), (ushort)(c.V0));
			goto _L32;
			_L31:
			c.V0 = ps.ReadU32((uint)(c.S1 + 52));
			c.V1 = 8388608;
			c.V0 = c.V0 & c.V1;
			if ((int)(c.V0) != 0) {
				c.S0 = ps.ReadU32((uint)(c.S1 + 124));
				if ((c.S0) != 0) {
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = ps.ReadU8((uint)(c.S0 + 43));
						c.V0 = c.V0 & 8;
						if ((int)(c.V0) != 0) {
							c.A0 = c.S0;
							c.RA = 0x801C5C84;
							func_801C53AC_nz0(c, m);
						}
						c.S0 = ps.ReadU32((uint)(c.S0));
					} while (c.S0 != 0);
				}
			}
			c.V0 = ps.ReadU16((uint)(c.S1 + 128));
			c.V0--;
			ps.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
			c.V0 = (uint)(c.V0 << 16);
			if (c.V0 == 0) {
				c.A0 = c.S1;
				c.RA = 0x801C5CB8;
				DestroyEntity_nz0(c, m);
			}
			_L32:
			c.V0 = ps.ReadU16((uint)(c.S1 + 86));
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C5CC0);
		}
	}

}
