/*
 * Runs two per-frame entity routines that follow one pattern: save S0–S3 and RA into a frame on
 * the emulated stack, do setup only while the halfword at entity offset 44 (0x2C) is zero, then
 * animate. LIB_EntityBreakable takes a type from the top four bits of the halfword at offset 48
 * and uses it to pick per-type table data and an animation. Once the halfword at 0x44 is nonzero,
 * it spawns follow-up entities through a per-type jump table and then either replaces itself with
 * an item drop or destroys itself. EntityBreakableHelper picks one of two animations by whether
 * offset 48 is zero and sets offset 0x56.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
	public static partial class SoTN_lib {

		// LibEntity.LIB_EntityBreakable
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void LIB_EntityBreakable(CpuContext c, IMemory m) {
			var ram = (PSMemory)m;
			// S1 holds the entity pointer from A0 for the whole routine, and every call below
			// receives it again in A0 or A1.
			c.SP -= 40;
			ram.WriteU32(c.SP + 20, c.S1);
			c.S1 = c.A0;
			ram.WriteU32(c.SP + 32, c.RA);
			ram.WriteU32(c.SP + 28, c.S3);
			ram.WriteU32(c.SP + 24, c.S2);
			ram.WriteU32(c.SP + 16, c.S0);
			c.V0 = ram.ReadU16(c.S1 + 48);
			c.V1 = ram.ReadU16(c.S1 + 44);
			if (c.V1 != 0) {
				// The type is params >> 12, so it is 0..15; for example params 0x3005 gives type
				// 3.
				c.S2 = c.V0 >> 12;
			}
			else {
				c.S2 = c.V0 >> 12;
				c.A0 = 0x8018_0000;
				c.A0 += 0x0800;
				c.S0 = c.S2 & 0xFFFF;
				c.RA = 0x801A_E4FC;
				InitializeEntity_lib(c, m);
				c.V0 = 0x8009_0000;
				c.V0 = ram.ReadU16(c.V0 + 0x7408);
				// Offset 36 gets the halfword at 0x80097408 minus 0x14, so a value of 0x80 becomes
				// 0x6C.
				c.V0 -= 0x14;
				ram.WriteU16(c.S1 + 36, (ushort)(c.V0));
				// Only types 0–4 create a companion, passing 0x3F as the first argument, into the
				// record 0xBC bytes past this one. Offsets 0xEC and 0xE0 are that record's offsets
				// 48 and 36, so the companion gets the same type and the same offset-36 value.
				c.V0 = c.S0 < 5 ? 1u : 0;
				if (c.V0 == 0) {
					c.A0 = 0x3F;
				}
				else {
					c.A0 = 0x3F;
					c.A1 = c.S1;
					c.A2 = c.S1 + 0xBC;
					c.RA = 0x801A_E528;
					CreateEntityFromEntity_lib(c, m);
					c.V0 = ram.ReadU16(c.S1 + 36);
					ram.WriteU16(c.S1 + 0xEC, (ushort)(c.S2));
					ram.WriteU16(c.S1 + 0xE0, (ushort)(c.V0));
				}
				// Byte tables are indexed by the type and halfword tables by type*2 (V1); for type
				// 3 the bytes come from 0x80180C13 and 0x80180BD3 and the first halfword from
				// 0x80180C02.
				c.At = c.S0 + 0x8018_0000;
				c.V0 = ram.ReadU8(c.At + 0x0C10);
				c.V1 = c.S0 << 1;
				ram.WriteU8(c.S1 + 0x18, (byte)(c.V0));
				c.At = c.S0 + 0x8018_0000;
				c.V0 = ram.ReadU8(c.At + 0xBD0);

				ram.WriteU8(c.S1 + 0x47, (byte)(c.V0));
				c.At = c.V1 + 0x8018_0000;
				c.V0 = ram.ReadU16(c.At + 0x0BFC);
				ram.WriteU16(c.S1 + 0x54, (ushort)(c.V0));
				c.At = c.V1 + 0x8018_0000;
				c.V0 = ram.ReadU16(c.At + 0xC1C);
				ram.WriteU16(c.S1 + 0x5A, (ushort)(c.V0));
				c.At = c.V1 + 0x8018_0000;
				c.V0 = ram.ReadU16(c.At + 0xBE8);
				ram.WriteU16(c.S1 + 0x16, (ushort)(c.V0));
				c.At = c.V1 + 0x8018_0000;
				c.V0 = ram.ReadU16(c.At + 0xC30);
				ram.WriteU16(c.S1 + 0x12, (ushort)(c.V0));
			}
			// This runs every frame: the animation pointer comes from the word table at 0x80180BA8
			// indexed by type*4, and S3 keeps that scaled index for the jump table below.
			c.S2 &= 0xFFFF;
			c.S3 = c.S2 << 2;
			c.At = c.S3 + 0x8018_0000;
			c.A0 = ram.ReadU32(c.At + 0xBA8);
			c.A1 = c.S1;
			c.RA = 0x801A_E5C8;
			AnimateEntity_lib(c, m);
			c.V0 = ram.ReadU16(c.S1 + 0x44);
			// A nonzero 0x44 starts the break sequence; AllocEntity_lib searches A0 to A0+0x1780
			// starting at 0x8007D858, and a null result skips the first spawn.
			if (c.V0 != 0) {
				c.A0 = 0x8008_0000;
				c.A0 -= 0x27A8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801A_E5E8;
				AllocEntity_lib(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 2;
				}
				else {
					c.A0 = 2;
					c.A1 = c.S0;
					c.RA = 0x801A_E5FC;
					CreateEntityFromCurrentEntity_lib(c, m);
					c.At = c.S2 + 0x8018_0000;
					c.V0 = ram.ReadU8(c.At + 0xBDC);
					// The new entity's offset 48 gets the byte at 0x80180BDC indexed by type.
					ram.WriteU16(c.S0 + 48, (ushort)(c.V0));
				}
				// Types 0–9 read a code address from the word table at 0x801AB938 + type*4, and
				// each listed address maps to a label. Any other address is handed to
				// Dispatcher.Call and the method returns right after. Types 10–15 take the 0x634
				// sound path.
				c.V0 = c.S2 < 10 ? 1u : 0;
				if (c.V0 != 0) {
					c.At = c.S3 + 0x801B_0000;
					c.V0 = ram.ReadU32(c.At - 0x46C8);
					switch (c.V0) {
						case 0x801A_E634: goto lab_80B8_8E4C;
						case 0x801A_E644: goto lab_80B8_8E54;
						case 0x801A_E654: goto lab_80B8_8E5C;
						case 0x801A_E6CC: goto lab_80B8_8E6C;
						case 0x801A_E714: goto lab_80B8_8EA4;
						case 0x801A_E770: goto lab_80B8_8F10;
						default:
							Dispatcher.Call(c, m, c.V0);
							return;
					}
				}
				goto lab_80B8_8F10;
			// The first two cases only play positional sound 0x61C or 0x61D and then take the
			// item-drop tail.
			lab_80B8_8E4C:
				c.A0 = 0x61C;
				c.RA = 0x801A_E63C;
				PlaySfxPositional_lib(c, m);
				goto lab_80B8_8F14;
			lab_80B8_8E54:
				c.A0 = 0x61D;
				c.RA = 0x801A_E64C;
				PlaySfxPositional_lib(c, m);
				goto lab_80B8_8F14;
			lab_80B8_8E5C:
				c.S2 = 0x8008_0000;
				c.S2 -= 0x56A8;
				c.A0 = c.S2;
				c.S3 = c.S2 + 0x1780;
				c.A1 = c.S3;
				c.RA = 0x801A_E66C;
				AllocEntity_lib(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 0x47;
				}
				else {
					c.A0 = 0x47;
					c.A1 = c.S0;
					c.RA = 0x801A_E680;
					CreateEntityFromCurrentEntity_lib(c, m);
					c.V0 = 0x100;
					ram.WriteU16(c.S0 + 48, (ushort)(c.V0));
				}
				c.V0 = 0x8004_0000;
				// The sound is played through the function pointer stored at 0x8003C7DC, with A0 =
				// 0x61D.
				c.V0 = ram.ReadU32(c.V0 - 0x3824);
				c.A0 = 0x61D;
				c.RA = 0x801A_E69C;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = c.S2;
				c.A1 = c.S3;
				c.RA = 0x801A_E6A8;
				AllocEntity_lib(c, m);
				c.S0 = c.V0;
				// A failed allocation jumps past the params write but still marks the entity not
				// to respawn and destroys it.
				if (c.S0 == 0) {
					c.A0 = 0xC;
					goto lab_80B8_8F0C;
				}
				else {
					c.A0 = 0xC;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801A_E6C0;
					CreateEntityFromEntity_lib(c, m);
					c.V0 = ram.ReadU16(c.S1 + 48);
					// The spawn inherits the low 9 bits of this entity's params, so 0x3123 gives
					// 0x123.
					c.V0 &= 0x1FF;
				}
				goto lab_80B8_8F08;
			lab_80B8_8E6C:
				c.V0 = 0x8004_0000;
				c.V0 = ram.ReadU32(c.V0 - 0x3824);
				c.A0 = 0x61D;
				c.RA = 0x801A_E6E0;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 0x8008_0000;
				c.A0 -= 0x56A8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801A_E6F0;
				AllocEntity_lib(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 0xC;
					goto lab_80B8_8F0C;
				}
				else {
					c.A0 = 0xC;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801A_E708;
					CreateEntityFromEntity_lib(c, m);
					c.V0 = ram.ReadU16(c.S1 + 48);
					c.V0 &= 0x1FF;
				}
				goto lab_80B8_8F08;
			lab_80B8_8EA4:
				c.V0 = 0x8004_0000;
				c.V0 = ram.ReadU32(c.V0 - 0x3824);
				c.A0 = 0x61D;
				c.RA = 0x801A_E728;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 0x8008_0000;
				c.A0 -= 0x56A8;
				c.A1 = c.A0 + 0x1780;
				c.RA = 0x801A_E738;
				AllocEntity_lib(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 0xC;
					goto lab_80B8_8F0C;
				}
				else {
					c.A0 = 0xC;
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801A_E750;
					CreateEntityFromEntity_lib(c, m);
					c.V0 = 3;
				}
			// The 8F08 tail writes V0 as the spawn's params. The 8F0C tail then prevents respawn
			// and destroys this entity, so these cases never create an item drop.
			lab_80B8_8F08:
				ram.WriteU16(c.S0 + 48, (ushort)(c.V0));
			lab_80B8_8F0C:
				c.A0 = c.S1;
				c.RA = 0x801A_E760;
				PreventEntityFromRespawning_lib(c, m);
				c.A0 = c.S1;
				c.RA = 0x801A_E768;
				DestroyEntity_lib(c, m);
				goto lab_80B8_8F17;
			lab_80B8_8F10:
				c.V0 = 0x8004_0000;
				c.V0 = ram.ReadU32(c.V0 - 0x3824);
				c.A0 = 0x634;
				c.RA = 0x801A_E784;
				Dispatcher.Call(c, m, c.V0);
			lab_80B8_8F14:
				c.A0 = c.S1;
				c.RA = 0x801A_E78C;
				ReplaceBreakableWithItemDrop_lib(c, m);
			}
		lab_80B8_8F17:
			c.RA = ram.ReadU32(c.SP + 32);
			c.S3 = ram.ReadU32(c.SP + 28);
			c.S2 = ram.ReadU32(c.SP + 24);
			c.S1 = ram.ReadU32(c.SP + 20);
			c.S0 = ram.ReadU32(c.SP + 16);
			c.SP += 40;
			return;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityBreakableHelper(CpuContext c, IMemory m) {
			var ram = (PSMemory)m;
			c.SP -= 24;
			ram.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			ram.WriteU32(c.SP + 20, c.RA);
			// Setup runs once: it uses initializer 0x80180830, sets byte 0x18 to 0x30, and stores
			// 0x8001 (the low half of 0xFFFF8001) at 0x54.
			c.V0 = ram.ReadU16(c.S0 + 44);
			if (c.V0 == 0) {
				c.A0 = 0x8018_0000;
				c.A0 = c.A0 + 0x830;
				c.RA = 0x801A_E7DC;
				InitializeEntity_lib(c, m);
				c.V0 = 0x30;
				ram.WriteU8(c.S0 + 0x18, (byte)(c.V0));
				c.V0 = 0xFFFF_8001;
				ram.WriteU16(c.S0 + 0x54, (ushort)(c.V0));
			}
			// The animation is 0x80180B58 when params is zero and 0x80180B60 otherwise.
			c.V0 = ram.ReadU16(c.S0 + 48);
			c.A0 = 0x8018_0000;
			c.A0 = c.A0 + 0xB60;
			if (c.V0 == 0) {
				c.A0 = 0x8018_0000;
				c.A0 = c.A0 + 0xB58;
			}
			c.A1 = c.S0;
			c.RA = 0x801A_E810;
			AnimateEntity_lib(c, m);
			// This reads the halfword 0x96 bytes before the entity, which is offset 0x26 of a
			// record 0xBC bytes earlier (the spacing LIB_EntityBreakable uses for its companion).
			// When it equals 1, offset 0x56 is left alone; otherwise it gets 0xD for zero params
			// or 0xE.
			c.V1 = ram.ReadU16(c.S0 - 0x96);
			c.V0 = 1;
			if (c.V1 != c.V0) {
				c.V0 = ram.ReadU16(c.S0 + 48);
				if (c.V0 != 0) {
					c.V0 = 0xE;
				}
				else {
					c.V0 = 0xE;
					c.V0 = 0xD;
				}
				ram.WriteU16(c.S0 + 0x56, (ushort)(c.V0));
			}
			c.RA = ram.ReadU32(c.SP + 20);
			c.S0 = ram.ReadU32(c.SP + 16);
			c.SP += 24;
			return;
		}
	}
}
