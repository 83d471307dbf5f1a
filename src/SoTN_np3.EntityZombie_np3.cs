using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_np3 {
#if false // Left out of the build (see README): needs func_801C53AC_np3, which nothing defines
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityZombie_np3(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// The frame holds S0 at +16, S1 at +20 and RA at +24. label0, label17 and both tail
			// entries below restore from these offsets, so all of them must change together.
			c.SP = c.SP - 32;
			a.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 24, c.RA);
			a.WriteU32(c.SP + 20, c.S1);
			// With bit 256 of +52 set and step below 4, the entity spawns a kind-77 child and
			// destroys itself. It is destroyed even when allocation fails.
			c.V0 = a.ReadU32(c.S0 + 52);
			c.V0 = c.V0 & 256;
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S0 + 44);
				c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
				if (c.V0 != 0) {
					c.A0 = 1630;
					c.RA = 0x801C9C0C;
					PlaySfxPositional_np3(c, m);
					a.WriteU16(c.S0 + 60, 0);
					c.A0 = 0x80080000;
					c.A0 = c.A0 - 10152;
					c.A1 = c.A0 + 6016;
					c.RA = 0x801C9C20;
					AllocEntity_np3(c, m);
					c.S1 = c.V0;
					if (c.S1 == 0) {
						c.A0 = 77;
						goto label1;
					}
					c.A0 = 77;
					c.A1 = c.S0;
					c.A2 = c.S1;
					c.RA = 0x801C9C38;
					CreateEntityFromEntity_np3(c, m);
					// The child gets the parent's +36 plus one, +48 set to 3, and +6 raised by 12.
					c.V0 = a.ReadU16(c.S0 + 36);
					c.V1 = 3;
					a.WriteU16(c.S1 + 48, (ushort)(c.V1));
					c.V1 = a.ReadU16(c.S1 + 6);
					c.V0 = c.V0 + 1;
					c.V1 = c.V1 + 12;
					a.WriteU16(c.S1 + 36, (ushort)(c.V0));
					a.WriteU16(c.S1 + 6, (ushort)(c.V1));
					goto label1;
				}
			}
			// Steps 0 to 4 use the table. Step 5 or more returns with no update.
			c.V1 = a.ReadU16(c.S0 + 44);
			c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = c.V1 << 2;
				goto label0;
			}
			// Each table entry is 4 bytes, so step 3 reads offset 8352 + 12.
			c.V0 = c.V1 << 2;
			c.At = 0x801B0000;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32(c.At + 8352);
			switch (c.V0) {
				case 0x801C9C88: goto label2;
				case 0x801C9D04: goto label3;
				case 0x801C9D44: goto label4;
				case 0x801C9D90: goto label5;
				case 0x801C9DF0: goto label6;
				case 0x801CA720: goto label7;
				case 0x801CA750: goto label8;
				case 0x801CA774: goto label9;
				case 0x801CA8B4: goto label10;
				case 0x801CA9A4: goto label11;
				case 0x801CA9F4: goto label12;
				case 0x801CAA80: goto label13;
				case 0x801CAD30: goto label14;
				case 0x801CADA4: goto label20;
				default: break;
			}
			// A table address not listed above goes to the runtime dispatcher, and this call ends.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			return;
			label2:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 2824;
			c.RA = 0x801C9C98;
			InitializeEntity_np3(c, m);
			// Starts with +18 at 16 and +71 at 0. Step 2 moves 2 from the first to the second each
			// frame, so their sum stays 16.
			c.V0 = 8;
			a.WriteU8(c.S0 + 70, (byte)(c.V0));
			c.V0 = 16;
			a.WriteU16(c.S0 + 18, (ushort)(c.V0));
			c.V0 = a.ReadU16(c.S0 + 36);
			a.WriteU8(c.S0 + 71, 0);
			c.V1 = 0x80040000;
			// +22 gains one when the low bit of this global word is set, and one more on an odd
			// result from the call below. It ends 0, 1 or 2 higher.
			c.V1 = a.ReadU32(c.V1 - 13928);
			c.V0 = c.V0 + 4;
			c.V1 = c.V1 & 1;
			if (c.V1 == 0) {
				a.WriteU16(c.S0 + 36, (ushort)(c.V0));
			} else {
				a.WriteU16(c.S0 + 36, (ushort)(c.V0));
				c.V0 = a.ReadU16(c.S0 + 22);
				c.V0 = c.V0 + 1;
				a.WriteU16(c.S0 + 22, (ushort)(c.V0));
			}
			c.RA = 0x801C9CE0;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B90BC);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S0 + 22);
				c.V0 = c.V0 + 1;
				a.WriteU16(c.S0 + 22, (ushort)(c.V0));
			}
			a.WriteU16(c.S0 + 86, 0);
			goto label0;
			label3:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9660;
			c.RA = 0x801C9D14;
			UnkCollisionFunc3_np3(c, m);
			// The step stays at 1 until this bit is set. Then +20 is set opposite to the side bit
			// and the step advances.
			c.V0 = c.V0 & 1;
			if (c.V0 == 0) {
				goto label0;
			}
			c.RA = 0x801C9D28;
			GetSideToPlayer_np3(c, m);
			c.V0 = c.V0 & 1;
			c.V1 = a.ReadU16(c.S0 + 44);
			c.V0 = c.V0 ^ 1;
			a.WriteU16(c.S0 + 20, (ushort)(c.V0));
			c.V1 = c.V1 + 1;
			a.WriteU16(c.S0 + 44, (ushort)(c.V1));
			goto label0;
			label4:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9620;
			c.A1 = c.S0;
			c.RA = 0x801C9D54;
			AnimateEntity_np3(c, m);
			// A zero result sets step 3, but the +18/+71 shift below still runs this frame.
			if (c.V0 == 0) {
				c.A0 = 3;
				c.RA = 0x801C9D64;
				SetStep_np3(c, m);
			}
			// The shift pauses while signed +82 is nonzero. Starting from 16 and 0, eight unpaused
			// frames give 0 and 16.
			c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
			if (c.V0 != 0) {
				goto label0;
			}
			c.V0 = a.ReadU16(c.S0 + 18);
			c.V1 = a.ReadU8(c.S0 + 71);
			c.V0 = c.V0 - 2;
			c.V1 = c.V1 + 2;
			a.WriteU16(c.S0 + 18, (ushort)(c.V0));
			a.WriteU8(c.S0 + 71, (byte)(c.V1));
			goto label0;
			label5:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9612;
			c.A1 = c.S0;
			c.RA = 0x801C9DA0;
			AnimateEntity_np3(c, m);
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9676;
			c.RA = 0x801C9DB0;
			UnkCollisionFunc2_np3(c, m);
			c.V1 = a.ReadU16(c.S0 + 20);
			if (c.V1 == 0) {
				c.A0 = c.V0;
				goto label18;
			}
			c.A0 = c.V0;
			c.V0 = 0x8000;
			goto label19;
			label18:
			c.V0 = 0xFFFF8000;
			label19:
			a.WriteU32(c.S0 + 8, c.V0);
			// Either bit 64 or bit 128 of the collision result clears +60 and sets step 4.
			c.V0 = c.A0 & 192;
			if (c.V0 == 0) {
				goto label0;
			}
			a.WriteU16(c.S0 + 60, 0);
			c.A0 = 4;
			c.RA = 0x801C9DE8;
			SetStep_np3(c, m);
			goto label0;
			label6:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9640;
			c.A1 = c.S0;
			c.RA = 0x801C9E00;
			AnimateEntity_np3(c, m);
			if (c.V0 != 0) {
				goto label0;
			}
			label1:
			c.A0 = c.S0;
			c.RA = 0x801C9E10;
			DestroyEntity_np3(c, m);
			label0:
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
			return;
			label7:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 2872;
			c.RA = 0x801CA730;
			InitializeEntity_np3(c, m);
			c.A0 = 2;
			c.V0 = 1;
			a.WriteU16(c.S1 + 16, (ushort)(c.V0));
			c.V0 = 4;
			a.WriteU16(c.S1 + 18, (ushort)(c.V0));
			c.RA = 0x801CA748;
			SetStep_np3(c, m);
			goto label20;
			label8:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9684;
			c.RA = 0x801CA760;
			UnkCollisionFunc3_np3(c, m);
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				goto label21;
			}
			goto label20;
			label9:
			c.V0 = a.ReadU16(c.S1 + 46);
			if (c.V0 != 0) {
				c.V1 = 128;
				goto label22;
			}
			c.V1 = 128;
			c.V0 = a.ReadU16(c.S1 + 46);
			a.WriteU16(c.S1 + 128, (ushort)(c.V1));
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 46, (ushort)(c.V0));
			label22:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9708;
			c.A1 = c.S1;
			c.RA = 0x801CA7A4;
			AnimateEntity_np3(c, m);
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9700;
			c.RA = 0x801CA7B4;
			UnkCollisionFunc2_np3(c, m);
			c.V0 = a.ReadU16(c.S1 + 20);
			if (c.V0 != 0) {
				c.V0 = 24576;
				goto label23;
			}
			c.V0 = 24576;
			c.V0 = 0xFFFFA000;
			label23:
			a.WriteU32(c.S1 + 8, c.V0);
			// At zero, +128 reloads 128 and +20 flips, so facing reverses every 128 frames.
			c.V0 = a.ReadU16(c.S1 + 128);
			c.V0 = c.V0 - 1;
			a.WriteU16(c.S1 + 128, (ushort)(c.V0));
			c.V0 = c.V0 << 16;
			if (c.V0 != 0) {
				c.V1 = 128;
				goto label24;
			}
			c.V1 = 128;
			c.V0 = a.ReadU16(c.S1 + 20);
			a.WriteU16(c.S1 + 128, (ushort)(c.V1));
			c.V0 = c.V0 ^ 1;
			a.WriteU16(c.S1 + 20, (ushort)(c.V0));
			label24:
			c.RA = 0x801CA800;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B90BC);
			// About one frame in 64 (low six bits of the result zero), a kind-73 child spawns with
			// +2 moved 16 toward the facing flag's side and +6 raised by 12.
			c.V0 = c.V0 & 63;
			if (c.V0 == 0) {
				c.A0 = 0x80080000;
				c.A0 = c.A0 - 10152;
				c.A1 = c.A0 + 6016;
				c.RA = 0x801CA81C;
				AllocEntity_np3(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 73;
					goto label25;
				}
				c.A0 = 73;
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801CA834;
				CreateEntityFromEntity_np3(c, m);
				c.V0 = a.ReadU16(c.S1 + 20);
				if (c.V0 != 0) {
					c.V0 = a.ReadU16(c.S0 + 2);
					c.V0 = c.V0 + 16;
					goto label26;
				}
				c.V0 = a.ReadU16(c.S0 + 2);
				c.V0 = c.V0 - 16;
				label26:
				a.WriteU16(c.S0 + 2, (ushort)(c.V0));
				c.V0 = a.ReadU16(c.S0 + 6);
				c.V0 = c.V0 + 12;
				a.WriteU16(c.S0 + 6, (ushort)(c.V0));
				label25:
				;
			}
			c.RA = 0x801CA878;
			GetSideToPlayer_np3(c, m);
			c.V1 = 0x80070000;
			c.V1 = a.ReadU16(c.V1 + 13292);
			c.S0 = c.V0 & 1;
			// The entity faces opposite the side bit and moves to step 3 only when that bit equals
			// this global halfword and X distance is under 128.
			if (c.V1 != c.S0) {
				goto label20;
			}
			c.RA = 0x801CA894;
			GetDistanceToPlayerX_np3(c, m);
			c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = c.S0 ^ 1;
				goto label20;
			}
			c.V0 = c.S0 ^ 1;
			a.WriteU16(c.S1 + 20, (ushort)(c.V0));
			c.A0 = 3;
			c.RA = 0x801CA8AC;
			SetStep_np3(c, m);
			goto label20;
			label10:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9852;
			c.A1 = c.S1;
			c.RA = 0x801CA8C4;
			AnimateEntity_np3(c, m);
			if (c.V0 == 0) {
				c.RA = 0x801CA8D4;
				GetSideToPlayer_np3(c, m);
				c.V0 = c.V0 & 1;
				c.V0 = c.V0 ^ 1;
				a.WriteU16(c.S1 + 20, (ushort)(c.V0));
			}
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9700;
			c.RA = 0x801CA8F0;
			UnkCollisionFunc2_np3(c, m);
			c.V0 = a.ReadU16(c.S1 + 20);
			if (c.V0 != 0) {
				c.V0 = 49152;
				goto label27;
			}
			c.V0 = 49152;
			// 0xFFFF0000 | 16384 is 0xFFFF4000, which is -49152 and mirrors +49152.
			c.V0 = 0xFFFF0000;
			c.V0 = c.V0 | 16384;
			label27:
			a.WriteU32(c.S1 + 8, c.V0);
			c.RA = 0x801CA910;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B90BC);
			c.V0 = c.V0 & 63;
			if (c.V0 == 0) {
				c.A0 = 0x80080000;
				c.A0 = c.A0 - 10152;
				c.A1 = c.A0 + 6016;
				c.RA = 0x801CA92C;
				AllocEntity_np3(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 73;
					goto label28;
				}
				c.A0 = 73;
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801CA944;
				CreateEntityFromEntity_np3(c, m);
				c.V0 = a.ReadU16(c.S1 + 20);
				if (c.V0 != 0) {
					c.V0 = a.ReadU16(c.S0 + 2);
					c.V0 = c.V0 + 18;
					goto label29;
				}
				c.V0 = a.ReadU16(c.S0 + 2);
				c.V0 = c.V0 - 18;
				label29:
				a.WriteU16(c.S0 + 2, (ushort)(c.V0));
				c.V0 = a.ReadU16(c.S0 + 6);
				c.V0 = c.V0 + 12;
				a.WriteU16(c.S0 + 6, (ushort)(c.V0));
				label28:
				;
			}
			c.RA = 0x801CA988;
			GetDistanceToPlayerX_np3(c, m);
			c.V0 = (uint)((int)c.V0 < 40 ? 1 : 0);
			if (c.V0 == 0) {
				goto label20;
			}
			c.A0 = 4;
			c.RA = 0x801CA99C;
			SetStep_np3(c, m);
			goto label20;
			label11:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9724;
			c.A1 = c.S1;
			c.RA = 0x801CA9B4;
			AnimateEntity_np3(c, m);
			c.S0 = c.V0;
			// Bit 128 of the result together with +80 equal to 10 plays sound 1547. A zero result
			// returns to step 1.
			c.V0 = c.S0 & 128;
			if (c.V0 == 0) {
				c.V0 = 10;
				goto label30;
			}
			c.V0 = 10;
			c.V1 = a.ReadU16(c.S1 + 80);
			if (c.V1 != c.V0) {
				goto label31;
			}
			c.A0 = 1547;
			c.RA = 0x801CA9DC;
			PlaySfxPositional_np3(c, m);
			label31:
			;
			label30:
			if (c.S0 != 0) {
				goto label20;
			}
			label21:
			c.A0 = 1;
			c.RA = 0x801CA9EC;
			SetStep_np3(c, m);
			goto label20;
			label12:
			c.V0 = a.ReadU16(c.S1 + 46);
			if (c.V0 != 0) {
				goto label32;
			}
			c.A0 = 0x80080000;
			c.A0 = c.A0 - 10152;
			c.A1 = c.A0 + 6016;
			c.RA = 0x801CAA14;
			AllocEntity_np3(c, m);
			c.S0 = c.V0;
			if (c.S0 == 0) {
				c.A0 = 74;
				goto label33;
			}
			c.A0 = 74;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 0x801CAA2C;
			CreateEntityFromEntity_np3(c, m);
			c.RA = 0x801CAA34;
			GetSideToPlayer_np3(c, m);
			c.V0 = c.V0 & 1;
			a.WriteU16(c.S0 + 20, (ushort)(c.V0));
			label33:
			c.V0 = a.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 46, (ushort)(c.V0));
			label32:
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9760;
			c.A1 = c.S1;
			c.RA = 0x801CAA5C;
			AnimateEntity_np3(c, m);
			if (c.V0 != 0) {
				goto label20;
			}
			c.A0 = 1;
			c.RA = 0x801CAA6C;
			SetStep_np3(c, m);
			c.V0 = a.ReadU16(c.S1 + 46);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 46, (ushort)(c.V0));
			goto label20;
			label13:
			c.V0 = a.ReadU16(c.S1 + 46);
			if (c.V0 != 0) {
				c.A0 = 4;
				goto label34;
			}
			c.A0 = 4;
			c.V0 = 0x80040000;
			c.V0 = a.ReadU32(c.V0 - 14408);
			c.A1 = 20;
			c.RA = 0x801CAAA4;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			// The call result is taken as a signed 16-bit index. A value of -1 destroys the entity
			// and jumps to label17, skipping the +70/+71/+16/+18 writes at label20.
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = 0xFFFFFFFF;
			if (c.A1 != c.V0) {
				c.V0 = c.A1 << 1;
				goto label35;
			}
			c.V0 = c.A1 << 1;
			c.A0 = c.S1;
			c.RA = 0x801CAAC0;
			DestroyEntity_np3(c, m);
			goto label17;
			label35:
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80080000;
			c.V1 = c.V1 + 28652;
			c.S0 = c.V0 + c.V1;
			c.A0 = a.ReadU16(c.S1 + 46);
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V1 = 0x800000;
			a.WriteU32(c.S1 + 100, c.A1);
			a.WriteU32(c.S1 + 124, c.S0);
			c.A0 = c.A0 + 1;
			// Bit 0x800000 in +52 marks +124 as holding a list head for the walks below.
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S1 + 52, c.V0);
			a.WriteU16(c.S1 + 46, (ushort)(c.A0));
			label34:
			c.V0 = a.ReadU16(c.S1 + 80);
			// While +80 is under 13, every eighth frame plays sound 1865 and tries a kind-74
			// child. +132 toggles on each of those frames even when allocation fails.
			c.V0 = (uint)(c.V0 < 13 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = 0x80040000;
				c.V0 = a.ReadU32(c.V0 - 13928);
				c.V0 = c.V0 & 7;
				if (c.V0 == 0) {
					c.A0 = 1865;
					c.RA = 0x801CAB3C;
					PlaySfxPositional_np3(c, m);
					c.A0 = 0x80080000;
					c.A0 = c.A0 - 10152;
					c.A1 = c.A0 + 6016;
					c.RA = 0x801CAB4C;
					AllocEntity_np3(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0) {
						c.A0 = 74;
						goto label37;
					}
					c.A0 = 74;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801CAB64;
					CreateEntityFromEntity_np3(c, m);
					c.V0 = a.ReadU8(c.S1 + 132);
					a.WriteU16(c.S0 + 20, (ushort)(c.V0));
					c.V0 = a.ReadU16(c.S1 + 20);
					if (c.V0 != 0) {
						c.V0 = a.ReadU16(c.S0 + 2);
						c.V0 = c.V0 - 4;
						goto label38;
					}
					c.V0 = a.ReadU16(c.S0 + 2);
					c.V0 = c.V0 + 4;
					label38:
					a.WriteU16(c.S0 + 2, (ushort)(c.V0));
					c.V0 = a.ReadU16(c.S0 + 6);
					c.V0 = c.V0 + 4;
					a.WriteU16(c.S0 + 6, (ushort)(c.V0));
					label37:
					c.V0 = a.ReadU8(c.S1 + 132);
					c.V0 = c.V0 ^ 1;
					a.WriteU8(c.S1 + 132, (byte)(c.V0));
				}
				a.WriteU16(c.S1 + 128, 0);
			} else {
				c.V0 = a.ReadU16(c.S1 + 128);
				if ((short)c.V0 != 0) {
					goto label39;
				}
				c.A0 = 1865;
				c.RA = 0x801CABDC;
				PlaySfxPositional_np3(c, m);
				label39:
				c.V0 = a.ReadU16(c.S1 + 128);
				c.V1 = 0x80040000;
				c.V1 = a.ReadU32(c.V1 - 13928);
				c.V0 = c.V0 + 1;
				c.V1 = c.V1 & 3;
				if (c.V1 != 0) {
					a.WriteU16(c.S1 + 128, (ushort)(c.V0));
				} else {
					a.WriteU16(c.S1 + 128, (ushort)(c.V0));
					c.A0 = a.ReadU32(c.S1 + 124);
					c.A1 = 2;
					c.RA = 0x801CAC04;
					FindFirstUnkPrim2_np3(c, m);
					c.S0 = c.V0;
					if (c.S0 != 0) {
						c.A0 = c.S0;
						c.RA = 0x801CAC18;
						UnkPolyFunc2_np3(c, m);
						c.V1 = a.ReadU32(c.S0);
						c.V0 = a.ReadU8(c.S1 + 132);
						a.WriteU8(c.V1 + 40, (byte)(c.V0));
					}
					c.V0 = a.ReadU8(c.S1 + 132);
					c.V0 = c.V0 ^ 1;
					a.WriteU8(c.S1 + 132, (byte)(c.V0));
				}
			}
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V1 = 0x800000;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
				c.S0 = a.ReadU32(c.S1 + 124);
				if (c.S0 != 0) {
					// Follows each node's first word until null, calling func_801C53AC for nodes
					// with bit 8 in byte +43. Poll keeps runtime interrupts serviced inside the
					// loop.
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = a.ReadU8(c.S0 + 43);
						c.V0 = c.V0 & 8;
						if (c.V0 != 0) {
							c.A0 = c.S0;
							c.RA = 0x801CAC78;
							func_801C53AC_np3(c, m);
						}
						c.S0 = a.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
			}
			c.A0 = 0x80180000;
			c.A0 = c.A0 + 9780;
			c.A1 = c.S1;
			c.RA = 0x801CAC98;
			AnimateEntity_np3(c, m);
			if (c.V0 != 0) {
				goto label20;
			}
			c.A0 = 0x80080000;
			c.A0 = c.A0 - 10152;
			c.A1 = c.A0 + 6016;
			c.RA = 0x801CACB0;
			AllocEntity_np3(c, m);
			c.S0 = c.V0;
			if (c.S0 == 0) {
				c.A0 = 2;
				goto label41;
			}
			c.A0 = 2;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 0x801CACC8;
			CreateEntityFromEntity_np3(c, m);
			// The kind-2 child gets +48 set to 2, +6 raised by 16, and +2 moved 8 against the
			// facing flag.
			c.V0 = a.ReadU16(c.S0 + 6);
			c.V1 = 2;
			a.WriteU16(c.S0 + 48, (ushort)(c.V1));
			c.V0 = c.V0 + 16;
			a.WriteU16(c.S0 + 6, (ushort)(c.V0));
			c.V0 = a.ReadU16(c.S1 + 20);
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S0 + 2);
				c.V0 = c.V0 - 8;
				goto label42;
			}
			c.V0 = a.ReadU16(c.S0 + 2);
			c.V0 = c.V0 + 8;
			label42:
			a.WriteU16(c.S0 + 2, (ushort)(c.V0));
			label41:
			c.A0 = 1683;
			c.V0 = 64;
			// 64 frames for the countdown in the next step.
			a.WriteU16(c.S1 + 128, (ushort)(c.V0));
			a.WriteU16(c.S1 + 86, 0);
			c.RA = 0x801CAD1C;
			PlaySfxPositional_np3(c, m);
			c.V0 = a.ReadU16(c.S1 + 44);
			c.V0 = c.V0 + 1;
			a.WriteU16(c.S1 + 44, (ushort)(c.V0));
			goto label20;
			label14:
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V1 = 0x800000;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
				c.S0 = a.ReadU32(c.S1 + 124);
				if (c.S0 != 0) {
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = a.ReadU8(c.S0 + 43);
						c.V0 = c.V0 & 8;
						if (c.V0 != 0) {
							c.A0 = c.S0;
							c.RA = 0x801CAD70;
							func_801C53AC_np3(c, m);
						}
						c.S0 = a.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
			}
			// The entity destroys itself when this reaches zero, 64 frames after being set.
			c.V0 = a.ReadU16(c.S1 + 128);
			c.V0 = c.V0 - 1;
			a.WriteU16(c.S1 + 128, (ushort)(c.V0));
			c.V0 = c.V0 << 16;
			if (c.V0 == 0) {
				c.A0 = c.S1;
				c.RA = 0x801CADA4;
				DestroyEntity_np3(c, m);
			}
			label20:
			c.V0 = a.ReadU16(c.S1 + 86);
			c.V0 = c.V0 - 11;
			c.V0 = (uint)((ushort)c.V0 < 2 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = 18;
				goto label51;
			}
			c.V0 = 18;
			a.WriteU8(c.S1 + 70, (byte)(c.V0));
			c.V0 = 12;
			a.WriteU8(c.S1 + 71, (byte)(c.V0));
			c.V0 = 4294967284;
			a.WriteU16(c.S1 + 16, (ushort)(c.V0));
			goto label52;
			label51:
			c.V0 = 4;
			a.WriteU8(c.S1 + 70, (byte)(c.V0));
			c.V0 = 22;
			a.WriteU8(c.S1 + 71, (byte)(c.V0));
			c.V0 = 1;
			a.WriteU16(c.S1 + 16, (ushort)(c.V0));
			c.V0 = 4;
			label52:
			a.WriteU16(c.S1 + 18, (ushort)(c.V0));
			label17:
			;
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
#endif

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C9E08(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.A0 = c.S0;
			c.RA = 0x801C9E10;
			DestroyEntity_np3(c, m);
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801C9E10(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.RA = a.ReadU32(c.SP + 24);
			c.S1 = a.ReadU32(c.SP + 20);
			c.S0 = a.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}
	}
}
