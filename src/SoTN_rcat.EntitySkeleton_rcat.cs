/*
 * Per-update handlers for entity records whose address arrives in A0, working in the emulated
 * memory. Each saves the callee-saved registers it uses and RA on a stack frame in that memory and
 * restores them before a normal return. EntitySkeleton_rcat advances a state kept in halfword +44
 * and calls shared helpers for animation, collision and player distance. In two cases it allocates
 * new records through AllocEntity and CreateEntityFromCurrentEntity, and its six-record burst
 * writes the +48 index and +136 countdown that EntitySkeletonPieces_rcat reads.
 * EntitySkeletonThrownBone_rcat drives a single launched record, RCAT_Unused801C28A0 copies fields
 * from the record 188 bytes below it, and constant tables at fixed addresses supply per-case
 * parameters.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled;

public static partial class SoTN_rcat
{
	/// <summary>
	/// Runs one update of the main record, whose address is held in S1 throughout. The halfword at
	/// +44 selects one of seven cases through a 32-bit table read at a fixed base plus 4 per index.
	/// A set bit 0x100 in the word at +52 first forces that halfword to 6. Values of 7 or more skip
	/// straight to the shared epilogue.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySkeleton_rcat(CpuContext c, IMemory m)
	{
		var ram = (PSMemory)m;
		// The 40-byte frame holds S0 at +16 up through RA at +32, and cases that end at
		// loc_801C260C give the caller back its registers from these slots.
		c.SP = c.SP - 40u;
		ram.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A0;
		ram.WriteU32(c.SP + 32, c.RA);
		ram.WriteU32(c.SP + 28, c.S3);
		ram.WriteU32(c.SP + 24, c.S2);
		ram.WriteU32(c.SP + 16, c.S0);
		c.V0 = ram.ReadU32(c.S1 + 52);
		c.V0 = c.V0 & 256u;
		if (c.V0 == 0) goto loc_801C1EB0; else goto loc_801C1EB8;
	loc_801C1EB0:
		c.V0 = 6u;
		goto loc_801C1EC0;
	loc_801C1EB8:
		c.V0 = 6u;
		ram.WriteU16(c.S1 + 44, (ushort)c.V0);
	loc_801C1EC0:
		c.V1 = ram.ReadU16(c.S1 + 44);
		c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
		if (c.V0 == 0) goto loc_801C1EE0; else goto loc_801C1EF4;
	loc_801C1EE0:
		c.V0 = c.V1 << 2;
		goto loc_801C260C;
	loc_801C1EF4:
		c.V0 = c.V1 << 2;
		// The table address is base + index*4 - 1980, so index 3 reads the word 1968 bytes below
		// the base.
		c.At = 2149253120u;
		c.At = c.At + c.V0;
		c.V0 = ram.ReadU32(c.At - 1980);
		uint _switch_value_0 = c.V0;
		// The loaded word is matched against the seven case labels. Any other value is passed to
		// Dispatcher.Call as a call target, and the method returns at once.
		if (_switch_value_0 <= 2149327516u) { if (_switch_value_0 == 2149327436u) goto loc_801C1FDC; if (_switch_value_0 == 2149327472u) goto loc_801C2088; if (_switch_value_0 == 2149327516u) goto loc_801C1FF8; } else if (_switch_value_0 <= 2149327716u) { if (_switch_value_0 == 2149327608u) goto loc_801C20BC; if (_switch_value_0 == 2149327716u) goto loc_801C2188; } else { if (_switch_value_0 == 2149328004u) goto loc_801C22EC; if (_switch_value_0 == 2149328284u) goto loc_801C245C; }
		Dispatcher.Call(c, m, c.V0);
		return;
		// cases 801C1FDC, 801C2088, 801C1FF8, 801C20BC, 801C2188, 801C22EC, 801C245C
	loc_801C1FDC:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 4288;
		c.RA = 2149327452;
		InitializeEntity_rcat(c, m);
		c.V0 = 80u;
		ram.WriteU8(c.S1 + 124, (byte)c.V0);
		ram.WriteU8(c.S1 + 128, (byte)0u);
		ram.WriteU8(c.S1 + 132, (byte)0u);
		goto loc_801C260C;
	loc_801C2088:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9312;
		c.RA = 2149327488;
		UnkCollisionFunc3_rcat(c, m);
		// Advances +44 by one only when UnkCollisionFunc3 returns nonzero; otherwise the record
		// stays in this case for the next update.
		if (c.V0 == 0) goto loc_801C260C; else goto loc_801C209C;
	loc_801C209C:
		c.V0 = ram.ReadU16(c.S1 + 44);
		c.V0 = c.V0 + 1u;
		ram.WriteU16(c.S1 + 44, (ushort)c.V0);
		goto loc_801C260C;
	loc_801C1FF8:
		c.RA = 2149327524;
		// The fixed call's result is reduced to bit 0 and inverted, stored as halfword +20, and
		// copied to byte +128, so here +128 equals +20. The word at +8 becomes 32768 when +128 is
		// 1 and -32768 (4294934528) when it is 0.
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149283544);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9108;
		c.V0 = c.V0 & 1u;
		c.V0 = c.V0 ^ 1u;
		ram.WriteU16(c.S1 + 20, (ushort)c.V0);
		c.V0 = ram.ReadU8(c.S1 + 20);
		c.A1 = c.S1;
		ram.WriteU8(c.S1 + 128, (byte)c.V0);
		c.RA = 2149327560;
		AnimateEntity_rcat(c, m);
		c.V0 = ram.ReadU8(c.S1 + 128);
		if (c.V0 != 0) goto loc_801C2050; else goto loc_801C2048;
	loc_801C2048:
		c.V0 = 32768u;
		c.V0 = 4294934528u;
		goto loc_801C2058;
	loc_801C2050:
		c.V0 = 32768u;
	loc_801C2058:
		ram.WriteU32(c.S1 + 8, c.V0);
		c.RA = 2149327588;
		GetDistanceToPlayerX_rcat(c, m);
		// Signed test: a distance of 60 sets +44 to 3, while 80 leaves it unchanged. Either way
		// control joins loc_801C2168.
		c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
		if (c.V0 == 0) goto loc_801C2068; else goto loc_801C2070;
	loc_801C2068:
		c.V0 = 3u;
		goto loc_801C2168;
	loc_801C2070:
		c.V0 = 3u;
		ram.WriteU16(c.S1 + 44, (ushort)c.V0);
		goto loc_801C2168;
	loc_801C20BC:
		c.RA = 2149327616;
		// Matches the previous case except that the extra XOR gives +128 the opposite bit of +20,
		// so the sign of +8 is reversed relative to +20.
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149283544);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9124;
		c.V0 = c.V0 & 1u;
		c.V0 = c.V0 ^ 1u;
		ram.WriteU16(c.S1 + 20, (ushort)c.V0);
		c.V0 = ram.ReadU8(c.S1 + 20);
		c.A1 = c.S1;
		c.V0 = c.V0 ^ 1u;
		ram.WriteU8(c.S1 + 128, (byte)c.V0);
		c.RA = 2149327656;
		AnimateEntity_rcat(c, m);
		c.V0 = ram.ReadU8(c.S1 + 128);
		if (c.V0 != 0) goto loc_801C213C; else goto loc_801C2134;
	loc_801C2134:
		c.V0 = 32768u;
		c.V0 = 4294934528u;
		goto loc_801C2144;
	loc_801C213C:
		c.V0 = 32768u;
	loc_801C2144:
		ram.WriteU32(c.S1 + 8, c.V0);
		c.RA = 2149327684;
		GetDistanceToPlayerX_rcat(c, m);
		// The test is reversed from the 76 case: a distance of 100 sets +44 to 2, while 80 keeps
		// the current case.
		c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
		if (c.V0 != 0) goto loc_801C215C; else goto loc_801C2160;
	loc_801C215C:
		c.V0 = 2u;
		goto loc_801C2168;
	loc_801C2160:
		c.V0 = 2u;
		ram.WriteU16(c.S1 + 44, (ushort)c.V0);
	loc_801C2168:
		c.A0 = c.S1;
		c.RA = 2149327708;
		SkeletonAttackCheck_rcat(c, m);
		goto loc_801C260C;
	loc_801C2188:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9140;
		c.A1 = c.S1;
		c.RA = 2149327732;
		AnimateEntity_rcat(c, m);
		// The animation result is kept in V1 so that both its low byte and bit 0x80 can be tested.
		c.V1 = c.V0;
		c.V0 = c.V1 & 255u;
		if (c.V0 != 0) goto loc_801C21E4; else goto loc_801C21AC;
	loc_801C21AC:
		c.V0 = c.V1 & 128u;
		c.A0 = 3u;
		c.RA = 2149327756;
		// When the low byte is zero, SetStep is called with 3 and byte +124 is refilled from an
		// 8-byte table. The row comes from bit 0 of halfword +48 and the column from the
		// incremented counter at +132 masked to 2 bits. Example: +48 odd and +132 at 5 give
		// counter 6 and index 4 + 2 = 6.
		SetStep_rcat(c, m);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9272;
		c.V1 = ram.ReadU8(c.S1 + 132);
		c.V0 = ram.ReadU16(c.S1 + 48);
		c.V1 = c.V1 + 1u;
		c.V0 = c.V0 & 1u;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		ram.WriteU8(c.S1 + 132, (byte)c.V1);
		c.V1 = c.V1 & 3u;
		c.V0 = c.V0 + c.V1;
		c.V0 = ram.ReadU8(c.V0);
		ram.WriteU8(c.S1 + 124, (byte)c.V0);
		goto loc_801C260C;
	loc_801C21E4:
		c.V0 = c.V1 & 128u;
		if (c.V0 != 0) goto loc_801C21F8; else goto loc_801C21F0;
	loc_801C21F0:
		c.V0 = 10u;
		goto loc_801C260C;
	loc_801C21F8:
		c.V0 = 10u;
		c.V1 = (uint)(short)ram.ReadU16(c.S1 + 86);
		// Spawning requires bit 0x80 of the animation result, signed +86 equal to 10, and both
		// position tests below.
		if (c.V1 == c.V0) goto loc_801C2210; else goto loc_801C260C;
	loc_801C2210:
		c.V0 = ram.ReadU16(c.S1 + 2);
		// Adding 16 and masking to 16 bits accepts +2 values from -16 (65520) through 272 in one
		// unsigned test; 273 gives 289 and fails.
		c.V0 = c.V0 + 16u;
		c.V0 = c.V0 & 65535u;
		c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
		if (c.V0 == 0) goto loc_801C260C; else goto loc_801C222C;
	loc_801C222C:
		c.V0 = ram.ReadU16(c.S1 + 6);
		// This is an unsigned test, so +6 must lie in the range 0 to 240.
		c.V0 = (uint)(c.V0 < 241 ? 1 : 0);
		if (c.V0 == 0) goto loc_801C260C; else goto loc_801C2244;
	loc_801C2244:
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 22184;
		c.A1 = c.A0 + 6016;
		c.RA = 2149327900;
		// AllocEntity receives two addresses 6016 bytes apart. A zero result skips the spawn,
		// along with its sound.
		AllocEntity_rcat(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0) goto loc_801C260C; else goto loc_801C226C;
	loc_801C226C:
		c.A0 = 1736u;
		c.RA = 2149327920;
		PlaySfxPositional_rcat(c, m);
		c.A0 = 51u;
		c.A1 = c.S0;
		c.RA = 2149327932;
		CreateEntityFromCurrentEntity_rcat(c, m);
		// Shifts the new record by 8 on +2, adding when the spawner's +20 is 0 and subtracting
		// otherwise. It then takes 16 from its +6 and copies the spawner's +20.
		c.V0 = ram.ReadU16(c.S1 + 20);
		if (c.V0 != 0) goto loc_801C22C8; else goto loc_801C22B0;
	loc_801C22B0:
		c.V0 = ram.ReadU16(c.S0 + 2);
		c.V0 = c.V0 + 8u;
		goto loc_801C22E0;
	loc_801C22C8:
		c.V0 = ram.ReadU16(c.S0 + 2);
		c.V0 = c.V0 - 8u;
	loc_801C22E0:
		ram.WriteU16(c.S0 + 2, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S0 + 6);
		c.V0 = c.V0 - 16u;
		ram.WriteU16(c.S0 + 6, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 20);
		ram.WriteU16(c.S0 + 20, (ushort)c.V0);
		goto loc_801C260C;
	loc_801C22EC:
		c.V1 = ram.ReadU16(c.S1 + 46);
		c.V0 = 1u;
		if (c.V1 == c.V0) goto loc_801C22FC; else goto loc_801C2300;
	loc_801C22FC:
		c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		goto loc_801C2344;
	loc_801C2300:
		c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
		if (c.V0 != 0) goto loc_801C2310; else goto loc_801C2308;
	loc_801C2308:
		c.V0 = 2u;
		if (c.V1 != c.V0) goto loc_801C260C; else goto loc_801C2418;
	loc_801C2310:
		if (c.V1 != 0) goto loc_801C260C; else goto loc_801C231C;
	loc_801C231C:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9156;
		c.A1 = c.S1;
		c.RA = 2149328080;
		AnimateEntity_rcat(c, m);
		c.V0 = c.V0 & 1u;
		// A set bit 0 in the animation result keeps this sub-state waiting; only when it is clear
		// are +8 and +12 written.
		if (c.V0 != 0) goto loc_801C260C; else goto loc_801C234C;
	loc_801C234C:
		c.S0 = ram.ReadU8(c.S1 + 128);
		c.RA = 2149328104;
		Random_rcat(c, m);
		// Random & 3 is zero one time in four, and only then is the byte taken from +128 flipped.
		// So +8 is ±131072, with its sign usually following +128.
		c.V0 = c.V0 & 3u;
		if (c.V0 != 0) goto loc_801C2380; else goto loc_801C2378;
	loc_801C2378:
		c.S0 = c.S0 ^ 1u;
		goto loc_801C2380;
	loc_801C2380:
		c.V0 = c.S0 & 255u;
		if (c.V0 != 0) goto loc_801C2398; else goto loc_801C2390;
	loc_801C2390:
		c.V0 = 131072u;
		c.V0 = 4294836224u;
		goto loc_801C23A0;
	loc_801C2398:
		c.V0 = 131072u;
	loc_801C23A0:
		ram.WriteU32(c.S1 + 8, c.V0);
		c.V1 = ram.ReadU16(c.S1 + 46);
		// Sets +12 to -196608 and clears the halfwords at +80 and +82 before +46 moves on to 1.
		c.V0 = 4294770688u;
		ram.WriteU32(c.S1 + 12, c.V0);
		ram.WriteU16(c.S1 + 80, (ushort)0u);
		ram.WriteU16(c.S1 + 82, (ushort)0u);
		c.V1 = c.V1 + 1u;
		ram.WriteU16(c.S1 + 46, (ushort)c.V1);
		goto loc_801C260C;
	loc_801C2344:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9312;
		c.RA = 2149328188;
		UnkCollisionFunc3_rcat(c, m);
		if (c.V0 == 0) goto loc_801C23E0; else goto loc_801C23CC;
	loc_801C23CC:
		c.V0 = ram.ReadU16(c.S1 + 46);
		c.V0 = c.V0 + 1u;
		ram.WriteU16(c.S1 + 46, (ushort)c.V0);
	loc_801C23E0:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9336;
		c.A1 = 2u;
		c.RA = 2149328228;
		// CheckFieldCollision runs on every update of sub-state 1, whether or not +46 advanced.
		CheckFieldCollision_rcat(c, m);
		goto loc_801C260C;
	loc_801C2418:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 9168;
		c.A1 = c.S1;
		c.RA = 2149328252;
		AnimateEntity_rcat(c, m);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0) goto loc_801C260C; else goto loc_801C2438;
	loc_801C2438:
		ram.WriteU16(c.S1 + 46, (ushort)0u);
		c.A0 = 3u;
		c.RA = 2149328276;
		SetStep_rcat(c, m);
		goto loc_801C260C;
	loc_801C245C:
		c.A0 = 1579u;
		c.RA = 2149328292;
		PlaySfxPositional_rcat(c, m);
		c.S2 = 0u;
		c.S3 = 2149056512u;
		c.S3 = c.S3 + 9248;
	loc_801C2490:
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 10152;
		c.A1 = c.A0 + 6016;
		c.RA = 2149328320;
		AllocEntity_rcat(c, m);
		c.S0 = c.V0;
		// If allocation fails, the loop stops early, but the spawner is still destroyed at
		// loc_801C25E8.
		if (c.S0 == 0) goto loc_801C25E4; else goto loc_801C24C0;
	loc_801C24C0:
		c.A0 = 52u;
		c.A1 = c.S0;
		c.RA = 2149328340;
		CreateEntityFromCurrentEntity_rcat(c, m);
		c.V1 = ram.ReadU16(c.S1 + 20);
		c.V0 = c.S2 & 255u;
		// Each piece gets its index in +48, the spawner's +20, and a byte at +136 from a per-index
		// table. Per-index halfword and word tables then set its +2, +6, +8 and +12. Example:
		// index 2 reads the byte at 9192+2, halfwords at offset 4 and words at offset 8.
		ram.WriteU16(c.S0 + 48, (ushort)c.V0);
		ram.WriteU16(c.S0 + 20, (ushort)c.V1);
		c.V1 = c.S2 & 255u;
		c.At = 2149056512u;
		c.At = c.At + c.V1;
		c.V0 = ram.ReadU8(c.At + 9192);
		ram.WriteU8(c.S0 + 136, (byte)c.V0);
		c.V0 = ram.ReadU16(c.S1 + 20);
		// The table offset is subtracted from the piece's +2 when the spawner's +20 is nonzero and
		// added when it is zero.
		if (c.V0 == 0) goto loc_801C2564; else goto loc_801C2550;
	loc_801C2550:
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.S3;
		c.V1 = ram.ReadU16(c.S0 + 2);
		c.V0 = ram.ReadU16(c.V0);
		c.V1 = c.V1 - c.V0;
		goto loc_801C2578;
	loc_801C2564:
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.S3;
		c.V1 = ram.ReadU16(c.S0 + 2);
		c.V0 = ram.ReadU16(c.V0);
		c.V1 = c.V1 + c.V0;
	loc_801C2578:
		ram.WriteU16(c.S0 + 2, (ushort)c.V1);
		c.A0 = c.S2 & 255u;
		c.V1 = c.A0 << 1;
		c.V0 = ram.ReadU16(c.S0 + 6);
		c.At = 2149056512u;
		c.At = c.At + c.V1;
		c.V1 = ram.ReadU16(c.At + 9260);
		c.A0 = c.A0 << 2;
		c.V0 = c.V0 + c.V1;
		ram.WriteU16(c.S0 + 6, (ushort)c.V0);
		c.At = 2149056512u;
		c.At = c.At + c.A0;
		c.V0 = ram.ReadU32(c.At + 9200);
		ram.WriteU32(c.S0 + 8, c.V0);
		c.At = 2149056512u;
		c.At = c.At + c.A0;
		c.V0 = ram.ReadU32(c.At + 9224);
		c.S2 = c.S2 + 1u;
		ram.WriteU32(c.S0 + 12, c.V0);
		c.V0 = c.S2 & 255u;
		// The loop repeats while the incremented index is below 6, so indices 0 through 5 are
		// spawned.
		c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
		if (c.V0 != 0) goto loc_801C2490; else goto loc_801C25E8;
	loc_801C25E4:
		c.A0 = 52u;
	loc_801C25E8:
		c.A0 = c.S1;
		c.RA = 2149328540;
		// The spawner destroys itself after the burst, on both the complete and the early-exit
		// paths.
		DestroyEntity_rcat(c, m);
	loc_801C260C:
		c.RA = ram.ReadU32(c.SP + 32);
		c.S3 = ram.ReadU32(c.SP + 28);
		c.S2 = ram.ReadU32(c.SP + 24);
		c.S1 = ram.ReadU32(c.SP + 20);
		c.S0 = ram.ReadU32(c.SP + 16);
		c.SP = c.SP + 40u;
		return;
	}

	/// <summary>
	/// While +44 is 0 it initializes. Otherwise it counts down byte +136 on each update; when the
	/// count reaches 0 it sets +38 to 2, stores a fixed word at +40, and clears +48 and +44. Until
	/// then it adds a per-index halfword to +30 and calls FallEntity, then MoveEntity.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySkeletonPieces_rcat(CpuContext c, IMemory m)
	{
		var ram = (PSMemory)m;
		c.SP = c.SP - 24u;
		ram.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		ram.WriteU32(c.SP + 20, c.RA);
		c.V0 = ram.ReadU16(c.S0 + 44);
		if (c.V0 == 0) goto zero_go; else goto nonzero;
	nonzero:
		c.V0 = ram.ReadU8(c.S0 + 136);
		// The count is kept in 8 bits: a value of 3 expires on the third update, while a value of
		// 0 wraps to 255 instead of expiring.
		c.V0 = c.V0 - 1u;
		ram.WriteU8(c.S0 + 136, (byte)c.V0);
		c.V0 = c.V0 & 255u;
		if (c.V0 == 0) goto set_dead; else goto no_death;
	set_dead:
		c.V0 = 2u;
		ram.WriteU16(c.S0 + 38, (ushort)c.V0);
		c.V0 = 2149318656u;
		c.V0 = c.V0 - 27140u;
		ram.WriteU32(c.S0 + 40, c.V0);
		ram.WriteU16(c.S0 + 48, (ushort)0u);
		// With +44 cleared, a later run of this method takes the initialization branch again.
		ram.WriteU16(c.S0 + 44, (ushort)0u);
		goto ret;
	no_death:
		c.V0 = 2u;
		c.V0 = ram.ReadU16(c.S0 + 48);
		c.V1 = ram.ReadU16(c.S0 + 30);
		// +48 is doubled to index a halfword table, so index 5 reads 10 bytes past its start.
		c.V0 = c.V0 << 1;
		c.At = 2149056512u;
		c.At = c.At + c.V0;
		c.V0 = ram.ReadU16(c.At + 9180);
		c.V1 = c.V1 + c.V0;
		ram.WriteU16(c.S0 + 30, (ushort)c.V1);
		c.RA = 2149328672;
		FallEntity_rcat(c, m);
		c.RA = 2149328680;
		MoveEntity_rcat(c, m);
		goto ret;
	zero_go:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 4300;
		c.RA = 2149328732;
		InitializeEntity_rcat(c, m);
		c.V0 = 4u;
		// +86 becomes the index plus 15, which is 15 to 20 for indices 0–5. When +20 is nonzero,
		// the word at +8 is also negated.
		ram.WriteU8(c.S0 + 25, (byte)c.V0);
		c.V0 = ram.ReadU16(c.S0 + 48);
		c.V1 = ram.ReadU16(c.S0 + 20);
		c.V0 = c.V0 + 15u;
		if (c.V1 == 0) goto left; else goto right;
	left:
		ram.WriteU16(c.S0 + 86, (ushort)c.V0);
		goto ret;
	right:
		ram.WriteU16(c.S0 + 86, (ushort)c.V0);
		c.V0 = ram.ReadU32(c.S0 + 8);
		c.V0 = 0u - c.V0;
		ram.WriteU32(c.S0 + 8, c.V0);
		goto ret;
	ret:
		c.RA = ram.ReadU32(c.SP + 20);
		c.S0 = ram.ReadU32(c.SP + 16);
		c.SP = c.SP + 24u;
		return;
	}

	/// <summary>
	/// The first run, with +44 at 0, initializes, lowers word +4 by 4096 and picks +8 from an
	/// 8-entry table by GetDistanceToPlayerX. Later runs call EntityExplosionSpawn when bit 0x100
	/// of +52 is set. Otherwise they advance +30 and +12, move the record, and destroy it once
	/// signed +6 reaches 241.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySkeletonThrownBone_rcat(CpuContext c, IMemory m)
	{
		var ram = (PSMemory)m;
		c.SP = c.SP - 24u;
		ram.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		ram.WriteU32(c.SP + 20, c.RA);
		c.V0 = ram.ReadU16(c.S0 + 44);
		if (c.V0 != 0) goto unknown_val; else goto unknown_val_done;
	unknown_val:
		c.V0 = ram.ReadU32(c.S0 + 52);
		c.V0 = c.V0 & 256u;
		if (c.V0 == 0) goto no_bit; else goto set_bit;
	set_bit:
		c.A0 = 0u;
		c.A1 = 0u;
		c.RA = 2149328856;
		EntityExplosionSpawn_rcat(c, m);
		goto ret;
	no_bit:
		c.A0 = 0u;
		c.V0 = ram.ReadU16(c.S0 + 30);
		c.V1 = ram.ReadU32(c.S0 + 12);
		c.V0 = c.V0 + 128u;
		// +12 starts at -294912 and gains 9216 per update, so it crosses zero after 32 updates.
		c.V1 = c.V1 + 9216u;
		ram.WriteU16(c.S0 + 30, (ushort)c.V0);
		ram.WriteU32(c.S0 + 12, c.V1);
		c.RA = 2149328892;
		MoveEntity_rcat(c, m);
		c.V0 = (uint)(short)ram.ReadU16(c.S0 + 6);
		c.V0 = (uint)((int)c.V0 < 241 ? 1 : 0);
		if (c.V0 == 0) goto destroy; else goto ret;
	destroy:
		c.A0 = c.S0;
		c.RA = 2149328920;
		DestroyEntity_rcat(c, m);
		goto ret;
	unknown_val_done:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 4312;
		c.RA = 2149328944;
		InitializeEntity_rcat(c, m);
		c.V0 = ram.ReadU32(c.S0 + 4);
		c.V0 = c.V0 - 4096u;
		ram.WriteU32(c.S0 + 4, c.V0);
		c.RA = 2149328964;
		GetDistanceToPlayerX_rcat(c, m);
		// The distance is divided by 32 and clamped to 7 by an unsigned test. 100 gives index 3,
		// 300 gives 9 and is clamped to 7, and a negative result also lands on 7.
		c.V1 = c.V0 >> 5;
		c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
		if (c.V0 != 0) goto store_one; else goto store_last;
	store_one:
		c.V0 = c.V1 << 2;
		goto store_mid;
	store_last:
		c.V0 = c.V1 << 2;
		c.V1 = 7u;
		c.V0 = c.V1 << 2;
	store_mid:
		c.V1 = ram.ReadU16(c.S0 + 20);
		c.At = 2149056512u;
		c.At = c.At + c.V0;
		c.A0 = ram.ReadU32(c.At + 9280);
		if (c.V1 == 0) goto left; else goto right;
	left:
		c.V0 = 4294639616u;
		c.V0 = c.V0 | 32768u;
		goto set_collision;
	right:
		c.V0 = 4294639616u;
		c.V0 = c.V0 | 32768u;
		// Only the table word in A0 is negated for a nonzero +20. +12 gets -294912 (4294639616 |
		// 32768) on both paths.
		c.A0 = 0u - c.A0;
		goto set_collision;
	set_collision:
		ram.WriteU32(c.S0 + 12, c.V0);
		c.V0 = 4u;
		ram.WriteU32(c.S0 + 8, c.A0);
		ram.WriteU8(c.S0 + 25, (byte)4u);
		goto ret;
	ret:
		c.RA = ram.ReadU32(c.SP + 20);
		c.S0 = ram.ReadU32(c.SP + 16);
		c.SP = c.SP + 24u;
		return;
	}

	/// <summary>
	/// While +44 is 0 it initializes, sets +26 to 288 and +28 to 512, clears byte +108 and halfword
	/// +60, and ORs 11 into byte +25. Otherwise it copies fields from the record 188 bytes below it
	/// at matching offsets, and destroys itself unless that record's +38 equals 50.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RCAT_Unused801C28A0(CpuContext c, IMemory m)
	{
		var ram = (PSMemory)m;
		c.SP = c.SP - 24u;
		ram.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		ram.WriteU32(c.SP + 20, c.RA);
		c.V0 = ram.ReadU16(c.S0 + 44);
		if (c.V0 == 0) goto zero_go; else goto nonzero;
	zero_go:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 4288;
		c.RA = 2149329104;
		InitializeEntity_rcat(c, m);
		c.V1 = ram.ReadU8(c.S0 + 25);
		c.V0 = 288u;
		ram.WriteU16(c.S0 + 26, (ushort)c.V0);
		c.V0 = 512u;
		ram.WriteU16(c.S0 + 28, (ushort)c.V0);
		ram.WriteU8(c.S0 + 108, (byte)0u);
		ram.WriteU16(c.S0 + 60, (ushort)0u);
		c.V1 = c.V1 | 11u;
		ram.WriteU8(c.S0 + 25, (byte)c.V1);
		goto ret;
	nonzero:
		c.V0 = ram.ReadU16(c.S0 - 168);
		c.A0 = ram.ReadU16(c.S0 - 102);
		c.A1 = ram.ReadU16(c.S0 - 186);
		c.V1 = ram.ReadU16(c.S0 - 182);
		ram.WriteU16(c.S0 + 20, (ushort)c.V0);
		c.V0 = ram.ReadU16(c.S0 - 152);
		c.V1 = c.V1 - 20u;
		// +6 is set 20 below the source's +6, and +36 one below the source's +36.
		ram.WriteU16(c.S0 + 6, (ushort)c.V1);
		c.V1 = ram.ReadU16(c.S0 - 150);
		ram.WriteU16(c.S0 + 86, (ushort)c.A0);
		ram.WriteU16(c.S0 + 2, (ushort)c.A1);
		c.V0 = c.V0 - 1u;
		ram.WriteU16(c.S0 + 36, (ushort)c.V0);
		c.V0 = 50u;
		if (c.V1 != c.V0) goto veg_check; else goto ret;
	veg_check:
		c.A0 = c.S0;
		c.RA = 2149329216;
		DestroyEntity_rcat(c, m);
	ret:
		c.RA = ram.ReadU32(c.SP + 20);
		c.S0 = ram.ReadU32(c.SP + 16);
		c.SP = c.SP + 24u;
		return;
	}

}
