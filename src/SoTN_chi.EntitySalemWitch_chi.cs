/*
 * Runs one update of an entity state machine for the record whose address arrives in A0. It saves
 * S0, S1 and RA in an 80-byte stack frame and keeps the record pointer in S1. It forces step 10 or
 * 16 on certain flag bits, then dispatches on the halfword step at offset 44, with a substep at
 * offset 46 and a countdown at offset 128. Most steps move the entity through MoveEntity_chi,
 * steer X and Y velocities at offsets 8 and 12, run animations through AnimateEntity_chi and
 * change state through SetStep_chi or SetSubStep_chi. Unless the entity is destroyed or fading, X
 * at offset 2 is clamped against two global limits before the saved registers are restored.
 */
#pragma warning disable CA1050
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi {

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void EntitySalemWitch_chi(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		PSMemory mem = (PSMemory)m;
		// S1, RA and S0 are saved at 68, 72 and 64 and reloaded from the same slots at the exit
		// label, so paths that end there hand the caller its registers back unchanged.
		c.SP = c.SP - 80;
		mem.WriteU32(c.SP + 68, c.S1);
		// S1 holds the entity record for the rest of the method, and every field offset below is
		// relative to it.
		c.S1 = c.A0;
		mem.WriteU32(c.SP + 72, c.RA);
		mem.WriteU32(c.SP + 64, c.S0);
		// Only odd step numbers are tested here: step 10 is forced when bit 0 of the step is set
		// and either low bit of byte 72 is set. For example, step 5 qualifies and step 4 does not.
		c.V0 = (uint)mem.ReadU16(c.S1 + 44);
		c.V0 = c.V0 & 1u;
		if (c.V0 != 0) {
			c.V0 = (uint)mem.ReadU8(c.S1 + 72);
			c.V0 = c.V0 & 3u;
			if (c.V0 != 0) {
				c.A0 = 10;
				c.RA = 2149220736u;
				SetStep_chi(c, m);
			}
		}
		// Bit 0x100 of the word at 52 forces step 16, but only from steps below 16, so steps 16,
		// 32, 33 and 255 are not interrupted by it.
		c.V0 = mem.ReadU32(c.S1 + 52);
		c.V0 = c.V0 & 256u;
		if (c.V0 != 0) {
			c.V0 = (uint)mem.ReadU16(c.S1 + 44);
			c.V0 = (uint)(c.V0 < 16u ? 1 : 0);
			if (c.V0 != 0) {
				c.A0 = 16;
				c.RA = 2149220784u;
				SetStep_chi(c, m);
			}
		}
		// The step is read again after the two checks above. Values with no case go straight to
		// the X clamp.
		c.V1 = (uint)mem.ReadU16(c.S1 + 44);
		switch (c.V1) {
			case 0:
				goto L_8014BC18;
			case 3:
				goto L_8014BC30;
			case 4:
				goto L_8014BD24;
			case 5:
				goto L_8014BCF0;
			case 6:
				c.S0 = 5;
				goto L_attack;
			case 7:
				goto L_8014BD7C;
			case 8:
				goto L_8014BDEC;
			case 10:
				goto L_8014C0B0;
			case 16:
				goto L_8014C0C4;
			case 32:
				goto L_8014C354;
			case 33:
				goto L_8014C2C8;
			case 255:
				goto L_debug;
			default:
				goto L_8014C360;
		}
	L_8014BC18:
		c.A0 = 2149056512 + 1672;
		c.RA = 2149220988;
		InitializeEntity_chi(c, m);
		c.A0 = 34;
		c.A1 = c.S1 + 188;
		c.V0 = 10;
		mem.WriteU16(c.S1 + 18, (ushort)c.V0);
		c.RA = 2149221008;
		CreateEntityFromCurrentEntity_chi(c, m);
		c.V0 = (uint)mem.ReadU16(c.S1 + 36);
		c.A0 = 3;
		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S1 + 224, (ushort)c.V0);
		c.RA = 2149221028;
		SetStep_chi(c, m);
		goto L_8014C360;
	L_8014BC30:
		c.RA = 2149221044;
		// Step 3 waits until the player is closer than 160 horizontally and 112 vertically. Both
		// comparisons are signed, and only then is step 5 set.
		GetDistanceToPlayerX_chi(c, m);
		c.V0 = (uint)((int)c.V0 < 160 ? 1 : 0);
		if (c.V0 == 0) {
			goto L_8014C360;
		}
		c.RA = 2149221064;
		GetDistanceToPlayerY_chi(c, m);
		c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
		if (c.V0 != 0) {
			goto L_8014BFB4;
		}
		goto L_8014C360;
	L_8014BCF0:
		c.V0 = (uint)mem.ReadU16(c.S1 + 46);
		if (c.V0 != 0) {
			c.V1 = 1;
		} else {
			c.V1 = 1;
			c.V0 = (uint)mem.ReadU16(c.S1 + 46);
			mem.WriteU32(c.S1 + 8,  0);
			mem.WriteU32(c.S1 + 12,  0);
			mem.WriteU8(c.S1 + 135, (byte)0);
			mem.WriteU16(c.S1 + 86, (ushort)c.V1);
			c.V0 = c.V0 + 1;
			mem.WriteU16(c.S1 + 46, (ushort)c.V0);
		}
		c.RA = 2149221136;
		MoveEntity_chi(c, m);
		c.RA = 2149221144;
		SalemWitchTrySpawnShadow_chi(c, m);
		// Each call advances the angle at 130 by 32. rcos and rsin receive the angle masked to 0
		// to 4095, and their results are shifted left by 3 to become X and Y velocities. Starting
		// from 0, the angle returns to a multiple of 4096 every 128 calls.
		c.V0 = (uint)mem.ReadU16(c.S1 + 130);
		c.V0 = c.V0 + 32;
		c.S0 = c.V0 & 4095;
		c.A0 = c.S0;
		mem.WriteU16(c.S1 + 130, (ushort)c.V0);
		c.RA = 2149221172;
		SoTN_main.rcos(c, m);
		c.A0 = c.S0;
		c.V0 = c.V0 << 3;
		mem.WriteU32(c.S1 + 8,  c.V0);
		c.RA = 2149221188;
		SoTN_main.rsin(c, m);
		c.V1 = (uint)mem.ReadU8(c.S1 + 135);
		c.V0 = c.V0 << 3;
		// Byte 135 picks the vertical drift: 8192 is subtracted from the sine velocity when it is
		// zero and added when it is set, so the circle slides up or down.
		if (c.V1 == 0) {
			mem.WriteU32(c.S1 + 12,  c.V0);
		} else {
			mem.WriteU32(c.S1 + 12,  c.V0);
			c.V0 = c.V0 + 8192;
			goto L_8014BD14;
		}
		c.V0 = c.V0 - 8192;
	L_8014BD14:
		mem.WriteU32(c.S1 + 12,  c.V0);
		// Every 1024 angle units, which is 32 calls, the distance to the player is tested. A
		// distance below 104 while facing away from the halfword at global 13292 sets byte 132 to
		// 1. A distance of 89 or more while facing the same way clears it. Either case enters step
		// 7.
		c.V0 = (uint)mem.ReadU16(c.S1 + 130);
		c.V0 = c.V0 & 1023;
		if (c.V0 == 0) {
			// S0 plus 20 addresses the same global halfword that is read at 13292 above.
			c.S0 = 2147942400;
			c.S0 = c.S0 + 13272;
			c.RA = 2149221256;
			GetDistanceToPlayerX_chi(c, m);
			c.V0 = (uint)((int)c.V0 < 104 ? 1 : 0);
			if (c.V0 != 0) {
				c.V1 = 2147942400;
				c.V1 = mem.ReadU16(c.V1 + 13292);
				c.V0 = (uint)mem.ReadU16(c.S1 + 20);
				if (c.V1 == c.V0) {
					c.V0 = 1;
				} else {
					c.V0 = 1;
					mem.WriteU8(c.S1 + 132, (byte)c.V0);
					c.A0 = 7;
					c.RA = 2149221304;
					SetStep_chi(c, m);
				}
			}
			c.RA = 2149221312;
			GetDistanceToPlayerX_chi(c, m);
			c.V0 = (uint)((int)c.V0 < 89 ? 1 : 0);
			if (c.V0 == 0) {
				c.V1 = (uint)mem.ReadU16(c.S0 + 20);
				c.V0 = (uint)mem.ReadU16(c.S1 + 20);
				if (c.V1 == c.V0) {
					mem.WriteU8(c.S1 + 132, (byte)0);
					c.A0 = 7;
					c.RA = 2149221356;
					SetStep_chi(c, m);
				}
			}
		}
		// After a full 4096-unit turn, byte 135 is set when the signed Y at 6 is below 96 and
		// cleared otherwise, which picks the drift for the next turn.
		c.V0 = (uint)mem.ReadU16(c.S1 + 130);
		c.V0 = c.V0 & 4095;
		if (c.V0 != 0) {
			goto L_8014BE00;
		}
		c.V0 = (uint)((int)(short)mem.ReadU16(c.S1 + 6));
		c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = 1;
		} else {
			c.V0 = 1;
			mem.WriteU8(c.S1 + 135, (byte)c.V0);
			goto L_8014BE00;
		}
		mem.WriteU8(c.S1 + 135, (byte)0);
		goto L_8014BE00;
	L_8014BD24:
		c.V0 = (uint)mem.ReadU16(c.S1 + 46);
		if (c.V0 == 0) {
			c.V1 = (uint)mem.ReadU16(c.S1 + 46);
			c.V0 = (uint)mem.ReadU16(c.S1 + 20);
			c.V1 = c.V1 + 1;
			c.V0 = c.V0 ^ 1;
			mem.WriteU16(c.S1 + 20, (ushort)c.V0);
			mem.WriteU16(c.S1 + 46, (ushort)c.V1);
		}
		c.RA = 2149221460;
		MoveEntity_chi(c, m);
		c.RA = 2149221468;
		SalemWitchTrySpawnShadow_chi(c, m);
		// Each velocity loses a sixteenth per call. The +15 bias makes the shift round toward zero
		// for negative values. For example, 32768 becomes 30720, and -100 becomes -94 because
		// (-100+15)>>4 is -6.
		c.V1 = mem.ReadU32(c.S1 + 8);
		if ((int)c.V1 >= 0) {
			c.V0 = c.V1;
		} else {
			c.V0 = c.V1;
			c.V0 = c.V1 + 15;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		c.A0 = mem.ReadU32(c.S1 + 12);
		c.V0 = c.V1 - c.V0;
		mem.WriteU32(c.S1 + 8,  c.V0);
		if ((int)c.A0 >= 0) {
			c.V0 = c.A0;
		} else {
			c.V0 = c.A0;
			c.V0 = c.A0 + 15;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		c.V0 = c.A0 - c.V0;
		mem.WriteU32(c.S1 + 12,  c.V0);
		c.A0 = 2149056512 + 5432;
		c.A1 = c.S1;
		c.RA = 2149221544;
		// When the turn animation reports 0, the entity returns to step 5.
		AnimateEntity_chi(c, m);
		if (c.V0 != 0) {
			goto L_8014C360;
		}
		goto L_8014BFB4;
	L_8014BD7C:
		c.V1 = (uint)mem.ReadU16(c.S1 + 46);
		c.V0 = 1;
		if (c.V1 == c.V0) {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0) {
				if (c.V1 != 0) {
					goto L_8014C360;
				}
			} else {
				c.V0 = 2;
				if (c.V1 == c.V0) {
					goto L_8014BD94;
				}
				c.V0 = 3;
				if (c.V1 != c.V0) {
					goto L_8014C360;
				}
				goto L_8014BD74;
			}
			mem.WriteU32(c.S1 + 12,  0);
			c.RA = 2149221640;
			// The countdown at 128 is seeded with 16 plus a random value from 0 to 31, giving 16
			// to 47 calls of travel.
			Random_chi(c, m);
			c.V0 = c.V0 & 31;
			c.V1 = (uint)mem.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 16;
			mem.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.V1 = c.V1 + 1;
			mem.WriteU16(c.S1 + 46, (ushort)c.V1);
		}
		c.RA = 2149221672;
		MoveEntity_chi(c, m);
		c.RA = 2149221680;
		SalemWitchTrySpawnShadow_chi(c, m);
		// With byte 133 set, the vertical target at 140 comes from a global halfword and the
		// distance threshold S0 is 96. Otherwise the target is 80 and the threshold is 64.
		c.V0 = (uint)mem.ReadU8(c.S1 + 133);
		if (c.V0 == 0) {
			c.S0 = 96;
		} else {
			c.S0 = 96;
			c.V0 = 2147942400;
			c.V0 = (uint)((int)(short)mem.ReadU16(c.V0 + 13278));
			mem.WriteU32(c.S1 + 140,  c.V0);
			goto L_8014BC90;
		}
		c.V0 = 80;
		mem.WriteU32(c.S1 + 140,  c.V0);
		c.S0 = 64;
	L_8014BC90:
		c.V1 = (uint)((int)(short)mem.ReadU16(c.S1 + 6));
		c.V0 = mem.ReadU32(c.S1 + 140);
		c.A1 = c.V1 - c.V0;
		// The Y velocity is -32768 while Y is above the target value and +32768 otherwise, so the
		// entity homes on the target height.
		if ((int)c.A1 > 0) {
			c.V0 = 4294934528;
		} else {
			c.V0 = 4294934528;
			c.V0 = 32768;
		}
		mem.WriteU32(c.S1 + 12,  c.V0);
		c.V0 = (uint)mem.ReadU8(c.S1 + 132);
		if (c.V0 != 0) {
			c.V0 = 5;
		} else {
			c.V0 = 5;
			c.V0 = 3;
		}
		mem.WriteU16(c.S1 + 86, (ushort)c.V0);
		// When the facing at 20 equals byte 132, X speeds up by 3072 per call and is capped at
		// 81920. Otherwise it slows by 3072 and is floored at -81920.
		c.V1 = (uint)mem.ReadU16(c.S1 + 20);
		c.V0 = (uint)mem.ReadU8(c.S1 + 132);
		if (c.V1 == c.V0) {
			c.V1 = 4294836224;
		} else {
			c.V1 = 4294836224;
			c.V0 = mem.ReadU32(c.S1 + 8);
			c.V1 = c.V1 | 49152;
			c.V0 = c.V0 - 3072;
			mem.WriteU32(c.S1 + 8,  c.V0);
			c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
			if (c.V0 != 0) {
				goto L_8014BD8C;
			}
			mem.WriteU32(c.S1 + 8,  c.V1);
			goto L_8014BD8C;
		}
		c.V1 = 65536;
		c.V0 = mem.ReadU32(c.S1 + 8);
		c.V1 = c.V1 | 16383;
		c.V0 = c.V0 + 3072;
		c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
		if (c.V1 == 0) {
			mem.WriteU32(c.S1 + 8,  c.V0);
		} else {
			mem.WriteU32(c.S1 + 8,  c.V0);
			c.V0 = 65536;
			c.V0 = c.V0 | 16384;
			mem.WriteU32(c.S1 + 8,  c.V0);
		}
	L_8014BD8C:
		c.V0 = (uint)mem.ReadU8(c.S1 + 132);
		if (c.V0 == 0) {
			c.RA = 2149221900;
			GetDistanceToPlayerX_chi(c, m);
			c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
			if (c.V0 != 0) {
				c.A0 = 2;
				c.RA = 2149221920;
				SetSubStep_chi(c, m);
			}
			c.V0 = (uint)mem.ReadU8(c.S1 + 132);
			if (c.V0 == 0) {
				goto L_8014BDE0;
			}
		}
		c.RA = 2149221944;
		GetDistanceToPlayerX_chi(c, m);
		c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
		if (c.V0 != 0) {
			c.A0 = 2;
			c.RA = 2149221964;
			SetSubStep_chi(c, m);
		}
	L_8014BDE0:
		c.S0 = (uint)((int)(short)mem.ReadU16(c.S1 + 2));
		c.V0 = mem.ReadU32(c.S1 + 8);
		c.A1 = (uint)((int)(short)mem.ReadU16(c.S1 + 6));
		if ((int)c.V0 > 0) {
			c.S0 = c.S0 + 24;
		}
		if ((int)c.V0 >= 0) {
			c.A2 = c.SP + 16;
		} else {
			c.A2 = c.SP + 16;
			c.S0 = c.S0 - 24;
		}
		c.A0 = c.S0;
		c.V0 = 2147745792;
		c.V0 = mem.ReadU32(c.V0 - 14404);
		c.A3 = 0;
		c.RA = 2149222024;
		// A routine whose address is read from a global word is called with the probe point, a
		// result buffer at SP+16 and 0 in A3.
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)c.V0);
		c.V0 = mem.ReadU32(c.SP + 16);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0) {
			c.V0 = 1;
		} else {
			c.V0 = 1;
			// Bit 0 of the probe result sets the countdown to 1, so the decrement below reaches
			// zero at once and substep 3 starts.
			mem.WriteU16(c.S1 + 128, (ushort)c.V0);
		}
		// Only the low 16 bits are tested, which matches the halfword store. For example, a
		// countdown of 20 lasts 20 calls.
		c.V0 = (uint)mem.ReadU16(c.S1 + 128);
		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S1 + 128, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 == 0) {
			c.A0 = 3;
			c.RA = 2149222084;
			SetSubStep_chi(c, m);
		}
	L_8014BE00:
		c.RA = 2149222092;
		// Whenever the side reported for the player differs from bit 0 of the facing, step 4 turns
		// the entity around.
		GetSideToPlayer_chi(c, m);
		c.V1 = (uint)mem.ReadU16(c.S1 + 20);
		c.V0 = c.V0 & 1u;
		if (c.V1 == c.V0) {
			goto L_8014C360;
		}
		c.A0 = 4;
		c.RA = 2149222116;
		SetStep_chi(c, m);
		goto L_8014C360;
	L_8014BD94:
		c.RA = 2149222132;
		MoveEntity_chi(c, m);
		c.RA = 2149222140;
		SalemWitchTrySpawnShadow_chi(c, m);
		c.V1 = mem.ReadU32(c.S1 + 8);
		if ((int)c.V1 >= 0) {
			c.V0 = c.V1;
		} else {
			c.V0 = c.V1;
			c.V0 = c.V1 + 15;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		c.V0 = c.V1 - c.V0;
		mem.WriteU32(c.S1 + 8,  c.V0);
		c.V0 = mem.ReadU32(c.S1 + 8);
		c.V1 = 4;
		if ((int)c.V0 < 0) {
			c.V0 = 0 - c.V0;
		}
		c.V0 = (uint)((int)c.V0 < 8192 ? 1 : 0);
		if (c.V0 == 0) {
			mem.WriteU16(c.S1 + 86, (ushort)c.V1);
			goto L_8014C360;
		}
		mem.WriteU16(c.S1 + 86, (ushort)c.V1);
		c.V0 = (uint)mem.ReadU8(c.S1 + 132);
		c.A0 = 1;
		c.V0 = c.V0 ^ 1;
		mem.WriteU8(c.S1 + 132, (byte)c.V0);
		c.RA = 2149222224;
		SetSubStep_chi(c, m);
		goto L_8014C360;
	L_8014BD74:
		c.RA = 2149222240;
		MoveEntity_chi(c, m);
		c.RA = 2149222248;
		SalemWitchTrySpawnShadow_chi(c, m);
		c.V1 = mem.ReadU32(c.S1 + 8);
		if ((int)c.V1 >= 0) {
			c.V0 = c.V1;
		} else {
			c.V0 = c.V1;
			c.V0 = c.V1 + 15;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		c.V0 = c.V1 - c.V0;
		mem.WriteU32(c.S1 + 8,  c.V0);
		c.V0 = mem.ReadU32(c.S1 + 8);
		c.V1 = 4;
		if ((int)c.V0 < 0) {
			c.V0 = 0 - c.V0;
		}
		c.V0 = (uint)((int)c.V0 < 8192 ? 1 : 0);
		if (c.V0 == 0) {
			mem.WriteU16(c.S1 + 86, (ushort)c.V1);
			goto L_8014C360;
		}
		mem.WriteU16(c.S1 + 86, (ushort)c.V1);
		c.V0 = (uint)mem.ReadU8(c.S1 + 133);
		// Byte 133 alternates the exit: step 6 when it is set and step 8 when it is clear. The
		// byte is flipped after each exit.
		if (c.V0 == 0) {
			c.A0 = 8;
		} else {
			c.A0 = 8;
			c.A0 = 6;
		}
		c.RA = 2149222340;
		SetStep_chi(c, m);
		c.V0 = (uint)mem.ReadU8(c.S1 + 133);
		c.V0 = c.V0 ^ 1;
		mem.WriteU8(c.S1 + 133, (byte)c.V0);
		goto L_8014C360;
	L_attack:
		c.V0 = (uint)mem.ReadU16(c.S1 + 128);
		c.V1 = (uint)mem.ReadU16(c.S1 + 46);
		c.A0 = c.V0 + 1;
		c.V0 = 1;
		if (c.V1 == c.V0) {
			mem.WriteU16(c.S1 + 128, (ushort)c.A0);
		} else {
			mem.WriteU16(c.S1 + 128, (ushort)c.A0);
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0) {
				if (c.V1 != 0) {
					goto L_8014C360;
				}
			} else {
				c.V0 = 2;
				if (c.V1 == c.V0) {
					c.V0 = 3;
					goto L_8014BDA4;
				}
				c.V0 = 3;
				if (c.V1 != c.V0) {
					goto L_8014C360;
				}
				goto L_8014BDE8;
			}
			c.A0 = 1846;
			c.RA = 2149222448;
			PlaySfxPositional_chi(c, m);
			c.V0 = (uint)mem.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			mem.WriteU16(c.S1 + 46, (ushort)c.V0);
		}
		// Sound 1572 plays whenever the counter's low four bits are 0, that is every 16 calls.
		c.V0 = (uint)mem.ReadU16(c.S1 + 128);
		c.V0 = c.V0 & 15;
		if (c.V0 == 0) {
			c.A0 = 1572;
			c.RA = 2149222492;
			PlaySfxPositional_chi(c, m);
		}
		c.A0 = 2149056512 + 5464;
		goto L_8014BE44;
	L_8014BDA4:
		c.V0 = c.A0 & 15;
		if (c.V0 == 0) {
			c.A0 = 1556;
			c.RA = 2149222528;
			PlaySfxPositional_chi(c, m);
		}
		c.A0 = 2149056512 + 5532;
		c.A1 = c.S1;
		c.RA = 2149222544;
		AnimateEntity_chi(c, m);
		if (c.V0 != 0) {
			goto L_8014C360;
		}
		c.A0 = 3;
		c.RA = 2149222560;
		SetSubStep_chi(c, m);
		goto L_8014C360;
	L_8014BDE8:
		c.A0 = 2149056512 + 5584;
		c.A1 = c.S1;
		c.RA = 2149222584;
		AnimateEntity_chi(c, m);
		if (c.V0 == 0) {
			c.A0 = 5;
			c.RA = 2149222600;
			SetStep_chi(c, m);
		}
		// When the word at 80 equals 5, a sound plays and a kind-35 entity is allocated from a
		// slot range ending 6016 bytes past its start. An empty slot range skips the spawn.
		c.V0 = mem.ReadU32(c.S1 + 80);
		if (c.V0 != c.S0) {
			goto L_8014C360;
		}
		c.A0 = 1635;
		c.RA = 2149222624;
		PlaySfxPositional_chi(c, m);
		c.A0 = 2148007936 - 22184;
		c.A1 = c.A0 + 6016;
		c.RA = 2149222640;
		AllocEntity_chi(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0) {
			c.A0 = 35;
			goto L_8014C360;
		}
		c.A0 = 35;
		c.A1 = c.S1;
		c.A2 = c.S0;
		c.RA = 2149222664;
		CreateEntityFromEntity_chi(c, m);
		// The child is shifted 24 toward the facing direction: -24 when the facing is nonzero and
		// +24 when it is zero. It inherits the facing.
		c.V0 = (uint)mem.ReadU16(c.S1 + 20);
		if (c.V0 != 0) {
			c.V0 = (uint)mem.ReadU16(c.S0 + 2);
			c.V0 = c.V0 - 24;
		} else {
			c.V0 = (uint)mem.ReadU16(c.S0 + 2);
			c.V0 = c.V0 + 24;
		}
		mem.WriteU16(c.S0 + 2, (ushort)c.V0);
		c.V0 = (uint)mem.ReadU16(c.S1 + 20);
		mem.WriteU16(c.S0 + 20, (ushort)c.V0);
		goto L_8014C360;
	L_8014BDEC:
		c.V1 = (uint)mem.ReadU16(c.S1 + 46);
		c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
			goto L_8014C360;
		} else {
			c.V0 = c.V1 << 2;
			c.At = 2149187584;
			c.At = c.At + c.V0;
			c.V0 = mem.ReadU32(c.At - 19824);
			switch ((uint)c.V0) {
				case 2149222764:
					goto L_8014BE2C;
				case 2149222788:
					goto L_8014BE40;
				case 2149222828:
					goto L_8014BE80;
				case 2149222912:
					goto L_8014BF14;
				case 2149222948:
					goto L_8014BF40;
				default:
					// A table word with no matching label is called through the dispatcher, and
					// the method returns immediately.
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (uint)c.V0);
					return;
			}
		}
	L_8014BE2C:
		c.A0 = 1846;
		c.RA = 2149222772;
		PlaySfxPositional_chi(c, m);
		c.V0 = (uint)mem.ReadU16(c.S1 + 46);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S1 + 46, (ushort)c.V0);
	L_8014BE40:
		c.A0 = 2149056512 + 5604;
	L_8014BE44:
		c.A1 = c.S1;
		c.RA = 2149222804;
		AnimateEntity_chi(c, m);
		if (c.V0 != 0) {
			goto L_8014C360;
		}
		c.A0 = 2;
		c.RA = 2149222820;
		SetSubStep_chi(c, m);
		goto L_8014C360;
	L_8014BE80:
		c.A0 = 2148007936 - 22184;
		c.A1 = c.A0 + 6016;
		c.RA = 2149222844;
		AllocEntity_chi(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0) {
			c.A0 = 36;
		} else {
			c.A0 = 36;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149222868;
			CreateEntityFromEntity_chi(c, m);
			c.V0 = (uint)mem.ReadU16(c.S1 + 36);
			c.V1 = (uint)mem.ReadU16(c.S0 + 6);
			c.V0 = c.V0 + 1;
			c.V1 = c.V1 - 32;
			mem.WriteU16(c.S0 + 36, (ushort)c.V0);
			mem.WriteU16(c.S0 + 6, (ushort)c.V1);
		}
		c.V0 = (uint)mem.ReadU16(c.S1 + 46);
		c.V1 = 64;
		mem.WriteU16(c.S1 + 128, (ushort)c.V1);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S1 + 46, (ushort)c.V0);
	L_8014BF14:
		c.V0 = (uint)mem.ReadU16(c.S1 + 128);
		c.V0 = c.V0 - 1;
		mem.WriteU16(c.S1 + 128, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		if (c.V0 != 0) {
			goto L_8014C360;
		}
		goto L_8014C258;
	L_8014BF40:
		c.A0 = 2149056512 + 5632;
		c.A1 = c.S1;
		c.RA = 2149222964;
		AnimateEntity_chi(c, m);
		if (c.V0 != 0) {
			goto L_8014C360;
		}
		goto L_8014BFB4;
	L_8014C0B0:
		c.V1 = (uint)mem.ReadU16(c.S1 + 46);
		if (c.V1 == 0) {
			c.V0 = 1;
		} else {
			c.V0 = 1;
			if (c.V1 != c.V0) {
				goto L_8014C360;
			}
			goto L_8014BF78;
		}
		c.V0 = (uint)mem.ReadU16(c.S1 + 20);
		if (c.V0 != 0) {
			c.V0 = 65536;
		} else {
			c.V0 = 4294901760;
		}
		mem.WriteU32(c.S1 + 8,  c.V0);
		c.A0 = 1847;
		c.V0 = 24;
		mem.WriteU16(c.S1 + 128, (ushort)c.V0);
		c.V0 = 6;
		mem.WriteU32(c.S1 + 12,  0);
		mem.WriteU16(c.S1 + 86, (ushort)c.V0);
		c.RA = 2149223072;
		PlaySfxPositional_chi(c, m);
		c.V0 = (uint)mem.ReadU16(c.S1 + 46);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S1 + 46, (ushort)c.V0);
	L_8014BF78:
		c.RA = 2149223096;
		MoveEntity_chi(c, m);
		c.RA = 2149223104;
		SalemWitchTrySpawnShadow_chi(c, m);
		// Both velocities lose a thirty-second per call, rounded toward zero. For example, 65536
		// becomes 63488. When the 24 calls end, step 5 resumes.
		c.V1 = mem.ReadU32(c.S1 + 8);
		if ((int)c.V1 >= 0) {
			c.V0 = c.V1;
		} else {
			c.V0 = c.V1;
			c.V0 = c.V1 + 31;
		}
		c.V0 = (uint)((int)c.V0 >> 5);
		c.A0 = mem.ReadU32(c.S1 + 12);
		c.V0 = c.V1 - c.V0;
		mem.WriteU32(c.S1 + 8,  c.V0);
		if ((int)c.A0 >= 0) {
			c.V0 = c.A0;
		} else {
			c.V0 = c.A0;
			c.V0 = c.A0 + 31;
		}
		c.V0 = (uint)((int)c.V0 >> 5);
		c.V1 = (uint)mem.ReadU16(c.S1 + 128);
		c.V0 = c.A0 - c.V0;
		mem.WriteU32(c.S1 + 12,  c.V0);
		c.V1 = c.V1 - 1;
		mem.WriteU16(c.S1 + 128, (ushort)c.V1);
		c.V1 = c.V1 << 16;
		if (c.V1 != 0) {
			goto L_8014C360;
		}
	L_8014BFB4:
		c.A0 = 5;
		c.RA = 2149223196;
		SetStep_chi(c, m);
		goto L_8014C360;
	L_8014C0C4:
		c.V1 = (uint)mem.ReadU16(c.S1 + 46);
		c.V0 = 1;
		if (c.V1 != c.V0) {
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0) {
				if (c.V1 == 0) {
					c.V0 = 16;
					goto L_8014C0D4;
				}
				c.V0 = 16;
				goto L_8014C360;
			}
			c.V0 = 2;
			if (c.V1 != c.V0) {
				goto L_8014C360;
			}
			goto L_spawnDeathEffect;
		L_8014C0D4:
			c.V1 = (uint)mem.ReadU16(c.S1 + 20);
			mem.WriteU16(c.S1 + 232, (ushort)c.V0);
			if (c.V1 == 0) {
				mem.WriteU16(c.S1 + 60, (ushort)0);
			} else {
				mem.WriteU16(c.S1 + 60, (ushort)0);
				c.V0 = 65536;
				goto L_8014C174;
			}
			c.V0 = 4294901760;
		L_8014C174:
			mem.WriteU32(c.S1 + 8,  c.V0);
			c.A0 = 1848;
			c.V0 = 16;
			mem.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.V0 = 6;
			mem.WriteU32(c.S1 + 12,  0);
			mem.WriteU16(c.S1 + 86, (ushort)c.V0);
			c.RA = 2149223328;
			PlaySfxPositional_chi(c, m);
			c.V0 = (uint)mem.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			mem.WriteU16(c.S1 + 46, (ushort)c.V0);
		}
		c.RA = 2149223352;
		MoveEntity_chi(c, m);
		// Only X is braked here, by a thirty-second per call, and no shadow is spawned. When the
		// countdown ends, the substep advances.
		c.A0 = mem.ReadU32(c.S1 + 8);
		if ((int)c.A0 >= 0) {
			c.V0 = c.A0;
		} else {
			c.V0 = c.A0;
			c.V0 = c.A0 + 31;
		}
		c.V0 = (uint)((int)c.V0 >> 5);
		c.V1 = (uint)mem.ReadU16(c.S1 + 128);
		c.V0 = c.A0 - c.V0;
		mem.WriteU32(c.S1 + 8,  c.V0);
		c.V1 = c.V1 - 1;
		mem.WriteU16(c.S1 + 128, (ushort)c.V1);
		c.V1 = c.V1 << 16;
		if (c.V1 != 0) {
			goto L_8014C360;
		}
	L_8014C258:
		c.V0 = (uint)mem.ReadU16(c.S1 + 46);
		c.V0 = c.V0 + 1;
		mem.WriteU16(c.S1 + 46, (ushort)c.V0);
		goto L_8014C360;
	L_spawnDeathEffect:
		c.A0 = 1627;
		c.RA = 2149223436;
		PlaySfxPositional_chi(c, m);
		c.A0 = 2148007936 - 10152;
		c.A1 = c.A0 + 6016;
		c.RA = 2149223452;
		AllocEntity_chi(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0) {
			c.A0 = 2;
			goto L_destroy;
		}
		c.A0 = 2;
		c.A1 = c.S1;
		c.A2 = c.S0;
		c.RA = 2149223476;
		CreateEntityFromEntity_chi(c, m);
		c.V0 = 2;
		mem.WriteU16(c.S0 + 48, (ushort)c.V0);
		goto L_destroy;
	L_8014C354:
		c.A0 = 2149056512 + 1672;
		c.RA = 2149223504;
		InitializeEntity_chi(c, m);
		c.V0 = 48;
		mem.WriteU8(c.S1 + 24, (byte)c.V0);
		c.V0 = 8;
		mem.WriteU8(c.S1 + 25, (byte)c.V0);
		c.V0 = 96;
		mem.WriteU8(c.S1 + 108, (byte)c.V0);
		c.V0 = mem.ReadU32(c.S1 + 52);
		c.V1 = (uint)mem.ReadU16(c.S1 + 48);
		mem.WriteU16(c.S1 + 60, (ushort)0);
		c.V0 = c.V0 | 8192;
		mem.WriteU32(c.S1 + 52,  c.V0);
		mem.WriteU16(c.S1 + 86, (ushort)c.V1);
	L_8014C2C8:
		c.V0 = (uint)mem.ReadU8(c.S1 + 108);
		c.V0 = c.V0 + 252;
		mem.WriteU8(c.S1 + 108, (byte)c.V0);
		c.V0 = (uint)mem.ReadU8(c.S1 + 108);
		c.V0 = (uint)(c.V0 < 32u ? 1 : 0);
		if (c.V0 == 0) {
			goto L_8014C3E0;
		}
	L_destroy:
		c.A0 = c.S1;
		c.RA = 2149223596;
		DestroyEntity_chi(c, m);
		goto L_8014C3E0;
	L_debug:
		c.A1 = (uint)((int)(short)mem.ReadU16(c.S1 + 86));
		c.A0 = 2149187584 - 19840;
		c.RA = 2149223624;
		SoTN_main.FntPrint(c, m);
		c.V0 = 2148073472;
		c.V0 = (uint)mem.ReadU16(c.V0 + 29848);
		c.V0 = c.V0 & 128u;
		// Bit 0x80 of a global halfword raises 86 by one. Bit 0x20 lowers it. Offsets 48 and 46
		// act as latches, so holding a bit changes the value once until that bit is clear on a
		// later call.
		if (c.V0 != 0) {
			c.V0 = (uint)mem.ReadU16(c.S1 + 48);
			if (c.V0 != 0) {
				goto L_8014C360;
			}
			c.V0 = (uint)mem.ReadU16(c.S1 + 86);
			c.V1 = (uint)mem.ReadU16(c.S1 + 48);
			c.V0 = c.V0 + 1;
			c.V1 = c.V1 | 1;
			mem.WriteU16(c.S1 + 86, (ushort)c.V0);
			mem.WriteU16(c.S1 + 48, (ushort)c.V1);
		} else {
			mem.WriteU16(c.S1 + 48, (ushort)0);
		}
		c.V0 = 2148073472;
		c.V0 = (uint)mem.ReadU16(c.V0 + 29848);
		c.V0 = c.V0 & 32u;
		if (c.V0 != 0) {
			c.V0 = (uint)mem.ReadU16(c.S1 + 46);
			if (c.V0 == 0) {
				c.V0 = (uint)mem.ReadU16(c.S1 + 86);
				c.V1 = (uint)mem.ReadU16(c.S1 + 46);
				c.V0 = c.V0 - 1;
				c.V1 = c.V1 | 1;
				mem.WriteU16(c.S1 + 86, (ushort)c.V0);
				mem.WriteU16(c.S1 + 46, (ushort)c.V1);
			}
		} else {
			mem.WriteU16(c.S1 + 46, (ushort)0);
		}
	L_8014C360:
		c.V0 = (uint)((int)(short)mem.ReadU16(c.S1 + 2));
		c.V1 = 2147942400;
		c.V1 = (uint)((int)(short)mem.ReadU16(c.V1 + 12430));
		c.S0 = c.V0 + c.V1;
		c.V0 = mem.ReadU32(c.S1 + 8);
		if ((int)c.V0 > 0) {
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 + 12488);
			c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
			if (c.V0 == 0) {
				goto L_8014C3E0;
			}
			c.V0 = 2147942400;
			c.V0 = (uint)mem.ReadU16(c.V0 + 12488);
			c.V0 = c.V0 - c.V1;
		} else {
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 + 12480);
			c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
			if (c.V0 == 0) {
				goto L_8014C3E0;
			}
			c.V0 = 2147942400;
			c.V0 = (uint)mem.ReadU16(c.V0 + 12480);
			c.V0 = c.V0 - c.V1;
		}
		mem.WriteU16(c.S1 + 2, (ushort)c.V0);
	L_8014C3E0:
		c.RA = mem.ReadU32(c.SP + 72);
		c.S1 = mem.ReadU32(c.SP + 68);
		c.S0 = mem.ReadU32(c.SP + 64);
		c.SP = c.SP + 80;
	}
}
