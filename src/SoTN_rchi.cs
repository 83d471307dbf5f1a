/*
 * Entity update routines that work on emulated CPU registers held in CpuContext and on guest
 * memory reached through PSMemory. The four larger routines take an entity pointer in A0 and save
 * the callee-saved registers they use in a frame cut from SP, restoring them before returning. In
 * each of them the halfword at entity+44 is a step counter: at zero they call
 * RCHI_InitializeEntity and set fields from per-variant values derived from the halfword at
 * entity+48; otherwise they run their ongoing behaviour. Other code is reached by direct C# calls
 * or through Dispatcher.Call, with arguments in A0 to A3.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using static System.Math;

namespace Recompiled;

public static partial class SoTN_rchi {
	/// <summary>
	/// Runs Bios.Break twice, then transfers control to the fixed guest address through the
	/// dispatcher, with registers left as they were on entry.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_80180854(CpuContext c, IMemory memory) {
		Bios.Break(c, memory);
		Bios.Break(c, memory);
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x8003FFE0);
	}

	/// <summary>
	/// Indirect call: the target address is whatever the caller placed in A0, and the remaining
	/// argument registers pass through unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_80181CFC(CpuContext c, IMemory memory) {
		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.A0);
	}

	/// <summary>
	/// Picks a 20-byte record from the table at 0x801806A0 by the variant at entity+48, sets the
	/// entity up from it on the first call, and on every call animates the entity with the record's
	/// word at +16.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RCHI_EntityBackgroundBlock(CpuContext c, IMemory memory) {
		PSMemory m = (PSMemory) memory;
		// Alloc stack space
		c.SP -= 0x20;

		m.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		m.WriteU32(c.SP + 24, c.RA);
		m.WriteU32(c.SP + 20, c.S1);
		// V0 becomes V1 * 20 in two shift-and-add steps: (V1 << 2) + V1 is 5 * V1, shifted left by
		// 2 again. For variant 3 the record is at 0x801806A0 + 60.
		c.V1 = m.ReadU16(c.S0 + 48);
		c.A0 = m.ReadU16(c.S0 + 44);
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 0X80180000;
		c.V1 += 0X06A0;
		// S1 is set in both branches because the record pointer is needed after the branch for the
		// animation call, whether or not setup runs.
		if (c.A0 != 0) {
			c.S1 = c.V0 + c.V1;
		} else {
			c.S1 = c.V0 + c.V1;
			c.A0 = 0X80180000;
			c.A0 += 0X05DC;
			// RA is loaded with the return address that the callee would see; the call itself is
			// an ordinary C# call.
			c.RA = 0X80199168;
			RCHI_InitializeEntity(c, memory);
			// Copies the record's four halfwords at +0, +2, +4 and +6 to entity offsets 84, 36, 90
			// and 22, and the bytes at +8 and +10 to offsets 25 and 24.
			c.V0 = m.ReadU16(c.S1 + 0);
			m.WriteU16(c.S0 + 84, (ushort) (c.V0 & 0xFFFF));
			c.V0 = m.ReadU16(c.S1 + 2);
			m.WriteU16(c.S0 + 36, (ushort) (c.V0 & 0xFFFF));
			c.V0 = m.ReadU16(c.S1 + 4);
			m.WriteU16(c.S0 + 90, (ushort) (c.V0 & 0xFFFF));
			c.V0 = m.ReadU16(c.S1 + 6);
			m.WriteU16(c.S0 + 22, (ushort) (c.V0 & 0xFFFF));
			c.V0 = m.ReadU8(c.S1 + 8);
			m.WriteU8(c.S0 + 25, (byte) (c.V0 & 0xFF));
			c.V0 = m.ReadU8(c.S1 + 10);
			m.WriteU8(c.S0 + 24, (byte) (c.V0 & 0xFF));
			// A zero word at record+12 leaves entity+52 as it was, so a record can opt out of
			// overriding that field.
			c.V0 = m.ReadU32(c.S1 + 12);
			if (c.V0 != 0) {
				m.WriteU32(c.S0 + 52, c.V0);
			}
			// Only variant 1 gets 0x200 written to both entity+28 and entity+26.
			c.V1 = m.ReadU16(c.S0 + 48);
			c.V0 = 0X1;
			if (c.V1 != c.V0) {
				c.V0 = 0X200;
			} else {
				c.V0 = 0X200;
				m.WriteU16(c.S0 + 28, (ushort) (c.V0 & 0xFFFF));
				m.WriteU16(c.S0 + 26, (ushort) (c.V0 & 0xFFFF));
			}
		}
		c.A0 = m.ReadU32(c.S1 + 16);
		c.A1 = c.S0;
		c.RA = 0X801991E8;
		RCHI_AnimateEntity(c, memory);
		c.RA = m.ReadU32(c.SP + 24);
		c.S1 = m.ReadU32(c.SP + 20);
		c.S0 = m.ReadU32(c.SP + 16);
		c.SP += 0X20;
		return;
	}

	/// <summary>
	/// On the first call, sets the entity's fields from byte tables indexed by the variant at
	/// entity+48. Later calls either change the words at 0x800730C0 to 0x800730CC or, for variants
	/// 4 to 6, leave them as they are, depending on global flags.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RCHI_EntityLockCamera(CpuContext c, IMemory memory) {
		PSMemory m = (PSMemory) memory;
		// Alloc stack space
		c.SP -= 0x20;

		m.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		m.WriteU32(c.SP + 24, c.RA);
		m.WriteU32(c.SP + 20, c.S1);
		c.S1 = m.ReadU16(c.S0 + 48);
		c.V0 = m.ReadU16(c.S0 + 44);
		if (c.V0 == 0) {
			// The byte at entity+109 is cleared on every call, in both the setup and the running
			// branch.
			m.WriteU8(c.S0 + 109, (byte) 0);
			c.A0 = 0X80180000;
			c.A0 += 0X05D0;
			c.RA = 0X80199350;
			RCHI_InitializeEntity(c, memory);
			// The byte at 0x80180700 + variant goes to entity+124; it also decides which of
			// entity+70 and entity+71 gets 0x10 and which gets the byte at 0x801806F8 + variant.
			c.V1 = c.S1 & 0xFFFF;
			c.At = 0X80180000;
			c.At += c.V1;
			c.V0 = m.ReadU8(c.At + 1792);
			if (c.V0 == 0) {
				m.WriteU16(c.S0 + 124, (ushort) (c.V0 & 0xFFFF));
				c.V0 = 0X10;
				m.WriteU8(c.S0 + 70, (byte) (c.V0 & 0xFF));
				c.At = 0X80180000;
				c.At += c.V1;
				c.V0 = m.ReadU8(c.At + 1784);
				m.WriteU8(c.S0 + 71, (byte) (c.V0 & 0xFF));
			} else {
				m.WriteU16(c.S0 + 124, (ushort) (c.V0 & 0xFFFF));
				c.At = 0X80180000;
				c.At += c.V1;
				c.V1 = m.ReadU8(c.At + 1784);
				c.V0 = 0X10;
				m.WriteU8(c.S0 + 71, (byte) (c.V0 & 0xFF));
				m.WriteU8(c.S0 + 70, (byte) (c.V1 & 0xFF));
			}
		} else {
			m.WriteU8(c.S0 + 109, (byte) 0);
			c.V1 = c.S1 & 0xFFFF;
			// followPlayer starts true, so only variants 4 to 6 can skip the table copy. Variants
			// 4 and 5 skip it when the word at 0x800730C0 is nonzero. Variant 6 skips it when bit
			// 0x10 of the halfword at 0x80097490 is set. Variants below 4 and above 6 always
			// continue.
			bool followPlayer = true;
			c.V0 = (uint) ((int) c.V1 < 4 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = (uint) ((int) c.V1 < 6 ? 1 : 0);
			} else {
				c.V0 = (uint) ((int) c.V1 < 6 ? 1 : 0);
				if (c.V0 != 0) {
					c.V0 = 0X6;
					c.V0 = 0X80070000;
					c.V0 = m.ReadU32(c.V0 + 0X30C0);
					if (c.V0 != 0) {
						followPlayer = false;
					}
				} else {
					c.V0 = 0X6;
					if (c.V1 == c.V0) {
						c.V0 = 0X80090000;
						c.V0 = m.ReadU16(c.V0 + 0X7490);
						c.V0 = c.V0 & 0X10;
						if (c.V0 == 0) {
							// The 0x500 in this branch is overwritten before it is used; only the
							// other branch stores it.
							c.V0 = 0X500;
						} else {
							// With the flag bit set, variant 6 zeroes the word at 0x800730C0,
							// stores 0x500 at 0x800730C8 and advances the step counter. It does
							// this on each call for as long as the bit stays set.
							c.V0 = 0X500;
							c.At = 0X80070000;
							m.WriteU32(c.At + 0X30C0, 0);
							c.At = 0X80070000;
							m.WriteU32(c.At + 0X30C8, c.V0);
							c.V0 = m.ReadU16(c.S0 + 44);
							c.V0 = c.V0 + 1;
							m.WriteU16(c.S0 + 44, (ushort) (c.V0 & 0xFFFF));
							followPlayer = false;
						}
					}
				}
			}
			if (followPlayer) {
				// The table copy also needs a nonzero halfword at entity+68.
				c.V0 = m.ReadU16(c.S0 + 68);
				if (c.V0 != 0) {
					c.RA = 0X801992C0;
					RCHI_GetSideToPlayer(c, memory);
					c.V1 = m.ReadU16(c.S0 + 124);
					// When entity+124 is nonzero, bit 1 of the side result selects the set;
					// otherwise bit 0 does. Either way V1 ends as 0 or 4, a halfword index into
					// the variant's two sets of four.
					if (c.V1 != 0) {
						c.V0 = c.V0 & 0x2;
						c.V1 = c.V0 << 1;
					} else {
						c.V0 = c.V0 & 0x1;
						c.V1 = c.V0 << 2;
					}
					// Index = variant * 8 + V1, then doubled for halfwords. Variant 2 with V1 = 4
					// gives index 20 and address 0x80180708 + 40 = 0x80180730.
					c.V0 = c.S1 << 3;
					c.S1 = c.V1 + c.V0;
					c.V0 = c.S1 & 0xFFFF;
					c.V0 = c.V0 << 1;
					c.V1 = 0X80180000;
					c.V1 += 0X0708;
					c.V0 = c.V0 + c.V1;
					// The four consecutive halfwords are zero-extended and stored as words at
					// 0x800730C0, 0x800730C4, 0x800730C8 and 0x800730CC, in that order.
					c.V1 = m.ReadU16(c.V0 + 0);
					c.V0 = c.V0 + 2;
					c.At = 0X80070000;
					m.WriteU32(c.At + 0X30C0, c.V1);
					c.V1 = m.ReadU16(c.V0 + 0);
					c.V0 = c.V0 + 2;
					c.At = 0X80070000;
					m.WriteU32(c.At + 0X30C4, c.V1);
					c.V1 = m.ReadU16(c.V0 + 0);
					c.At = 0X80070000;
					m.WriteU32(c.At + 0X30C8, c.V1);
					c.V0 = m.ReadU16(c.V0 + 2);
					c.At = 0X80070000;
					m.WriteU32(c.At + 0X30CC, c.V0);
				}
			}
		}
		c.RA = m.ReadU32(c.SP + 24);
		c.S1 = m.ReadU32(c.SP + 20);
		c.S0 = m.ReadU32(c.SP + 16);
		c.SP += 0X20;
		return;
	}

	/// <summary>
	/// Uses the top four bits of the variant as a size flag in S5 to set up the entity and the
	/// record 188 bytes past it. Once entity+68 becomes nonzero, it spawns fragment entities,
	/// destroys the record at +188 and calls RCHI_ReplaceBreakableWithItemDrop.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801993BC(CpuContext c, IMemory memory) {
		PSMemory m = (PSMemory) memory;
		// Alloc stack space
		c.SP -= 0x30;

		m.WriteU32(c.SP + 28, c.S3);
		c.S3 = c.A0;
		m.WriteU32(c.SP + 40, c.RA);
		m.WriteU32(c.SP + 36, c.S5);
		m.WriteU32(c.SP + 32, c.S4);
		m.WriteU32(c.SP + 24, c.S2);
		m.WriteU32(c.SP + 20, c.S1);
		m.WriteU32(c.SP + 16, c.S0);
		c.V0 = m.ReadU16(c.S3 + 48);
		c.V1 = m.ReadU16(c.S3 + 44);
		if (c.V1 != 0) {
			// S5 = variant >> 12, so 0x1003 gives 1 and any variant below 0x1000 gives 0. The
			// index reads assume that S5 fits the small tables at 0x801807A0 to 0x801807AC.
			c.S5 = c.V0 >> 12;
		} else {
			c.S5 = c.V0 >> 12;
			c.A0 = 0X80180000;
			c.A0 += 0X0588;
			c.S1 = c.S3 + 188;
			c.RA = 0X80199404;
			RCHI_InitializeEntity(c, memory);
			c.V0 = 0X70;
			c.S0 = c.S5 & 0xFFFF;
			m.WriteU16(c.S3 + 36, (ushort) (c.V0 & 0xFFFF));
			c.At = 0X80180000;
			c.At += c.S0;
			// Sets entity+24 from the byte at 0x801807AC + S5, entity+71 from the byte at
			// 0x801807A0 + S5, and entity+84 from the halfword at 0x801807A8 + 2 * S5.
			c.V0 = m.ReadU8(c.At + 1964);
			c.A0 = 0X11;
			m.WriteU8(c.S3 + 24, (byte) (c.V0 & 0xFF));
			c.At = 0X80180000;
			c.At += c.S0;
			c.V0 = m.ReadU8(c.At + 1952);
			c.A1 = c.S3;
			m.WriteU8(c.S3 + 71, (byte) (c.V0 & 0xFF));
			c.V0 = c.S0 << 1;
			c.At = 0X80180000;
			c.At = c.At + c.V0;
			c.V0 = m.ReadU16(c.At + 1960);
			c.A2 = c.S1;
			m.WriteU16(c.S3 + 84, (ushort) (c.V0 & 0xFFFF));
			c.RA = 0X80199454;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x8019D2E0);
			// This relies on S0 still holding the flag after the dispatched call. It raises the
			// halfword at entity+194, which is offset 6 of the record at +188, by 32 when the flag
			// is set and by 16 otherwise.
			if (c.S0 != 0) {
				c.V0 = m.ReadU16(c.S3 + 194);
				c.V0 = c.V0 + 32;
			} else {
				c.V0 = m.ReadU16(c.S3 + 194);
				c.V0 = c.V0 + 16;
			}
			m.WriteU16(c.S3 + 194, (ushort) (c.V0 & 0xFFFF));
			c.V0 = 0X1;
			m.WriteU16(c.S1 + 48, (ushort) (c.V0 & 0xFFFF));
		}
		// Runs on every call: animates with the word at 0x80180798 + 4 * S5 before checking the
		// trigger at entity+68.
		c.S0 = c.S5 & 0xFFFF;
		c.V0 = c.S0 << 2;
		c.At = 0X80180000;
		c.At = c.At + c.V0;
		c.A0 = m.ReadU32(c.At + 1944);
		c.A1 = c.S3;
		c.RA = 0X8019949C;
		RCHI_AnimateEntity(c, memory);
		c.V0 = m.ReadU16(c.S3 + 68);
		if (c.V0 != 0) {
			c.V0 = 0X80040000;
			// Calls through a function pointer stored at 0x8003C7DC with A0 = 0x62C.
			c.V0 = m.ReadU32(c.V0 - 0X3824);
			c.A0 = 0X62C;
			c.RA = 0X801994C0;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
			// S4 = 0x8007D858; RCHI_AllocEntity gets the range from S4 to S4 + 6016 in A0 and A1,
			// and a zero result means no entity was returned.
			c.S4 = 0X80080000;
			c.S4 -= 0X27A8;
			c.A0 = c.S4;
			c.A1 = c.S4 + 6016;
			c.RA = 0X801994D4;
			RCHI_AllocEntity(c, memory);
			c.S1 = c.V0;
			if (c.S1 == 0) {
				c.S2 = 0;
			} else {
				c.S2 = 0;
				c.A0 = 0X2;
				c.A1 = c.S1;
				c.RA = 0X801994EC;
				RCHI_CreateEntityFromCurrentEntity(c, memory);
				c.At = 0X80180000;
				c.At = c.At + c.S0;
				c.V0 = m.ReadU8(c.At + 1956);
				c.V0 = c.V0 | 0X10;
				// The first spawned entity's variant is the byte at 0x801807A4 + S5 with bit 0x10
				// set.
				m.WriteU16(c.S1 + 48, (ushort) (c.V0 & 0xFFFF));
			}
			// S0 walks a table of halfword pairs from 0x801807B0. It advances only when an
			// allocation succeeds, so the pairs go to the children that were actually created, in
			// order.
			c.S0 = 0X80180000;
			c.S0 += 0X07B0;
			c.A0 = c.S4;
			while (true) {
				// Interrupts.Poll runs once per loop pass, including passes whose allocation
				// failed.
				ZalriVel.Runtime.Interrupts.Poll(c, memory);
				c.A1 = c.S4 + 6016;
				c.RA = 0X80199518;
				RCHI_AllocEntity(c, memory);
				c.S1 = c.V0;
				if (c.S1 == 0) {
					c.A0 = 0X1D;
				} else {
					c.A0 = 0X1D;
					c.A1 = c.S3;
					c.A2 = c.S1;
					c.RA = 0X80199530;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x8019D2E0);
					c.V0 = m.ReadU16(c.S1 + 2);
					c.V1 = m.ReadU16(c.S0 + 0);
					c.V0 = c.V0 - c.V1;
					c.V1 = m.ReadU16(c.S1 + 6);
					c.S0 = c.S0 + 2;
					// Each child's halfwords at +2 and +6 are reduced by the pair's first and
					// second values. When the size flag is set, +6 then gets 20 added back.
					m.WriteU16(c.S1 + 2, (ushort) (c.V0 & 0xFFFF));
					c.V0 = m.ReadU16(c.S0 + 0);
					c.S0 = c.S0 + 2;
					c.V0 = c.V1 - c.V0;
					if (c.S5 == 0) {
						m.WriteU16(c.S1 + 6, (ushort) (c.V0 & 0xFFFF));
					} else {
						m.WriteU16(c.S1 + 6, (ushort) (c.V0 & 0xFFFF));
						c.V0 = c.V0 + 20;
						m.WriteU16(c.S1 + 6, (ushort) (c.V0 & 0xFFFF));
					}
					m.WriteU16(c.S1 + 48, (ushort) (c.S2 & 0xFFFF));
				}

				// S2 counts passes, not successes, so this loop makes exactly four attempts and
				// gives children the variants 0 to 3.
				c.S2 = c.S2 + 1;
				c.V0 = (uint) ((int) c.S2 < 4 ? 1 : 0);
				if (c.V0 == 0) {
					break;
				}
				c.A0 = c.S4;
			}
			c.A0 = c.S4;
			// Only the large size runs three more attempts. They continue reading pairs where the
			// first loop stopped and give variants 4 to 6, with no +20 adjustment.
			if (c.S5 != 0) {
				c.S2 = 0;
				c.S4 = 0X80080000;
				c.S4 -= 0X27A8;
				c.A0 = c.S4;
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, memory);
					c.A1 = c.S4 + 6016;
					c.RA = 0X8019959C;
					RCHI_AllocEntity(c, memory);
					c.S1 = c.V0;
					if (c.S1 == 0) {
						c.A0 = 0X1D;
					} else {
						c.A0 = 0X1D;
						c.A1 = c.S3;
						c.A2 = c.S1;
						c.RA = 0X801995B4;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x8019D2E0);
						c.V0 = m.ReadU16(c.S1 + 2);
						c.V1 = m.ReadU16(c.S0 + 0);
						c.S0 = c.S0 + 2;
						c.V0 = c.V0 - c.V1;
						m.WriteU16(c.S1 + 2, (ushort) (c.V0 & 0xFFFF));
						c.A0 = m.ReadU16(c.S0 + 0);
						c.S0 = c.S0 + 2;
						c.V1 = m.ReadU16(c.S1 + 6);
						c.V0 = c.S2 + 4;
						m.WriteU16(c.S1 + 48, (ushort) (c.V0 & 0xFFFF));
						c.V1 = c.V1 - c.A0;
						m.WriteU16(c.S1 + 6, (ushort) (c.V1 & 0xFFFF));
					}

					c.S2 = c.S2 + 1;
					c.V0 = (uint) ((int) c.S2 < 3 ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					c.A0 = c.S4;
				}
				c.A0 = c.S4;
			}
			// Teardown order: the record at +188 is destroyed before the entity itself is handed
			// to RCHI_ReplaceBreakableWithItemDrop.
			c.A0 = c.S3 + 188;
			c.RA = 0X801995FC;
			DestroyEntity_rchi(c, memory);
			c.A0 = c.S3;
			c.RA = 0X80199604;
			RCHI_ReplaceBreakableWithItemDrop(c, memory);
		}
		c.RA = m.ReadU32(c.SP + 40);
		c.S5 = m.ReadU32(c.SP + 36);
		c.S4 = m.ReadU32(c.SP + 32);
		c.S3 = m.ReadU32(c.SP + 28);
		c.S2 = m.ReadU32(c.SP + 24);
		c.S1 = m.ReadU32(c.SP + 20);
		c.S0 = m.ReadU32(c.SP + 16);
		c.SP += 0X30;
		return;
	}

	/// <summary>
	/// On step 0, sets velocities from the variant, the side facing the player and two random
	/// draws, and for variant 0 may claim a slot in the array at 0x80086FEC. On step 1, it moves
	/// through a dispatched routine, damps speed when bit 0 of the result is set, and ends with a
	/// spawned entity once vertical speed settles.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_8019962C(CpuContext c, IMemory memory) {
		PSMemory m = (PSMemory) memory;
		// Alloc stack space
		c.SP -= 0x48;

		m.WriteU32(c.SP + 60, c.S1);
		c.S1 = c.A0;
		m.WriteU32(c.SP + 64, c.RA);
		m.WriteU32(c.SP + 56, c.S0);
		c.V1 = m.ReadU16(c.S1 + 44);
		if (c.V1 == 0) {
			c.V0 = 0X1;
			c.A0 = 0X80180000;
			c.A0 += 0X0588;
			c.RA = 0X80199670;
			RCHI_InitializeEntity(c, memory);
			c.V0 = 0XFFFF8002;
			m.WriteU16(c.S1 + 84, (ushort) (c.V0 & 0xFFFF));
			c.V0 = 0X70;
			m.WriteU16(c.S1 + 36, (ushort) (c.V0 & 0xFFFF));
			c.V0 = m.ReadU16(c.S1 + 48);
			c.V1 = 0X4;
			m.WriteU16(c.S1 + 60, (ushort) 0);
			m.WriteU8(c.S1 + 25, (byte) (c.V1 & 0xFF));
			c.V0 = c.V0 + 28;
			m.WriteU16(c.S1 + 86, (ushort) (c.V0 & 0xFFFF));
			c.RA = 0X8019969C;
			RCHI_GetSideToPlayer(c, memory);
			c.S0 = c.V0 & 0X1;
			c.RA = 0X801996A4;
			Random_rchi(c, memory);
			// (Random & 0x1E) + 8 gives an even value from 8 to 38. It is negated when entity+20
			// is nonzero and negated again for variants 4 and above, so those two conditions
			// cancel.
			c.V0 = c.V0 & 0X1E;
			c.V1 = m.ReadU16(c.S1 + 20);
			c.V0 = c.V0 + 8;
			if (c.V1 == 0) {
				m.WriteU16(c.S1 + 128, (ushort) (c.V0 & 0xFFFF));
			} else {
				m.WriteU16(c.S1 + 128, (ushort) (c.V0 & 0xFFFF));
				c.V0 = 0X0 - c.V0;
				m.WriteU16(c.S1 + 128, (ushort) (c.V0 & 0xFFFF));
			}
			c.V0 = m.ReadU16(c.S1 + 48);
			c.V0 = c.V0 < 0X4 ? 1U : 0U;
			if (c.V0 == 0) {
				c.V0 = m.ReadU16(c.S1 + 128);
				c.V0 = 0X0 - c.V0;
				m.WriteU16(c.S1 + 128, (ushort) (c.V0 & 0xFFFF));
			}
			// Base horizontal speed at entity+8 is 0x10000 when bit 0 of the side result is set
			// and -0x10000 otherwise.
			if (c.S0 != 0) {
				c.V0 = 0X10000;
			} else {
				c.V0 = 0X10000;
				c.V0 = 0XFFFF0000;
			}
			m.WriteU32(c.S1 + 8, (uint) (c.V0 & 0xFFFFFFFF));
			c.RA = 0X801996F8;
			Random_rchi(c, memory);
			c.A1 = 0XFFFD0000;
			c.A1 = c.A1 | 0XC000;
			c.A0 = 0X8000;
			c.V1 = m.ReadU32(c.S1 + 8);
			// entity+8 becomes base + 0x8000 - (random << 8). entity+12 becomes -0x24000 +
			// (variant >> 1) * 0x6000, so variant 2 gives -0x1E000.
			c.V0 = c.V0 << 8;
			m.WriteU32(c.S1 + 12, (uint) (c.A1 & 0xFFFFFFFF));
			c.V1 = c.V1 + c.A0;
			c.A0 = m.ReadU16(c.S1 + 48);
			c.V1 = c.V1 - c.V0;
			m.WriteU32(c.S1 + 8, (uint) (c.V1 & 0xFFFFFFFF));
			c.V1 = m.ReadU16(c.S1 + 48);
			c.A0 = c.A0 >> 1;
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 13;
			c.V0 = c.V0 + c.A1;
			m.WriteU32(c.S1 + 12, (uint) (c.V0 & 0xFFFFFFFF));
			c.V0 = 0X6;
			// Variant 6 instead starts with zero speed and jumps straight to step 2. Step 2 has no
			// branch here, so such an entity does nothing afterwards.
			if (c.V1 != c.V0) {
				c.V0 = 0X2;
			} else {
				c.V0 = 0X2;
				m.WriteU32(c.S1 + 8, 0);
				m.WriteU32(c.S1 + 12, 0);
				m.WriteU16(c.S1 + 44, (ushort) (c.V0 & 0xFFFF));
			}
			c.V0 = m.ReadU16(c.S1 + 48);
			if (c.V0 != 0) {
				m.WriteU32(c.S1 + 100, 0);
			} else {
				m.WriteU32(c.S1 + 100, 0);
				c.A0 = 0X4;
				c.V0 = 0X80040000;
				// Variant 0 asks the routine pointed to at 0x8003C7B8 (A0 = 4, A1 = 2) for a slot.
				// The result is sign-extended from 16 bits, and -1 destroys the entity at once.
				c.V0 = m.ReadU32(c.V0 - 0X3848);
				c.A1 = 0X2;
				c.RA = 0X8019977C;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint) ((int) c.V0 >> 16);
				c.V0 = 0XFFFFFFFF;
				if (c.A1 == c.V0) {
					c.V0 = c.A1 << 1;
					c.A0 = c.S1;
					c.RA = 0X8019994C;
					DestroyEntity_rchi(c, memory);
				} else {
					// Slot address = 0x80086FEC + index * 52, built as ((index * 3) * 4 + index) *
					// 4. Index 2 gives 0x80087054.
					c.V0 = c.A1 << 1;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 2;
					c.V1 = 0X80080000;
					c.V1 += 0X6FEC;
					c.S0 = c.V0 + c.V1;
					c.A0 = c.S0;
					c.V0 = m.ReadU32(c.S1 + 52);
					c.V1 = 0X800000;
					// The slot index is kept at entity+100 and bit 0x800000 of entity+52 is set.
					// The step 1 code undoes both when it releases the slot.
					m.WriteU32(c.S1 + 100, c.A1);
					c.V0 = c.V0 | c.V1;
					m.WriteU32(c.S1 + 52, (uint) (c.V0 & 0xFFFFFFFF));
					c.RA = 0X801997C8;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x801A9D84);
					c.V0 = 0X1A;
					m.WriteU16(c.S0 + 26, (ushort) (c.V0 & 0xFFFF));
					c.V0 = 0X159;
					m.WriteU16(c.S0 + 14, (ushort) (c.V0 & 0xFFFF));
					c.V0 = 0X40;
					m.WriteU8(c.S0 + 36, (byte) (c.V0 & 0xFF));
					m.WriteU8(c.S0 + 12, (byte) (c.V0 & 0xFF));
					c.V0 = 0X60;
					m.WriteU8(c.S0 + 48, (byte) (c.V0 & 0xFF));
					m.WriteU8(c.S0 + 24, (byte) (c.V0 & 0xFF));
					c.V0 = 0X20;
					m.WriteU8(c.S0 + 25, (byte) 0);
					m.WriteU8(c.S0 + 13, (byte) 0);
					m.WriteU8(c.S0 + 49, (byte) (c.V0 & 0xFF));
					m.WriteU8(c.S0 + 37, (byte) (c.V0 & 0xFF));
					// The record pointed to by the slot's first word is placed from the entity's
					// +2 minus 4 and +6 plus 8, with 0x20 at +28 and +30 and 0x10 in byte +42.
					c.V0 = m.ReadU16(c.S1 + 2);
					c.V1 = m.ReadU32(c.S0 + 0);
					c.V0 = c.V0 - 4;
					m.WriteU16(c.V1 + 20, (ushort) (c.V0 & 0xFFFF));
					c.V0 = m.ReadU16(c.S1 + 6);
					c.V1 = m.ReadU32(c.S0 + 0);
					c.V0 = c.V0 + 8;
					m.WriteU16(c.V1 + 10, (ushort) (c.V0 & 0xFFFF));
					c.V0 = m.ReadU32(c.S0 + 0);
					c.V1 = 0X20;
					m.WriteU16(c.V0 + 28, (ushort) (c.V1 & 0xFFFF));
					c.V0 = m.ReadU32(c.S0 + 0);
					m.WriteU16(c.V0 + 30, (ushort) (c.V1 & 0xFFFF));
					c.V1 = m.ReadU32(c.S0 + 0);
					c.V0 = 0X10;
					m.WriteU8(c.V1 + 42, (byte) (c.V0 & 0xFF));
					c.V0 = 0X72;
					m.WriteU16(c.S0 + 38, (ushort) (c.V0 & 0xFFFF));
					c.V0 = 0X37;
					m.WriteU16(c.S0 + 50, (ushort) (c.V0 & 0xFFFF));
				}
			}
		} else {
			c.V0 = 0X1;
			if (c.V1 == c.V0) {
				bool destroyed = false;
				c.RA = 0X80199864;
				func_8019E3C0(c, memory);
				// The routine pointed to at 0x8003C7BC receives the entity's signed +2, signed +6
				// plus 6, a result buffer at SP+16 and A3 = 0. Beforehand, +30 is advanced by +128
				// and vertical speed at +12 by 0x4000.
				c.A2 = c.SP + 16;
				c.A1 = (uint) (short) m.ReadU16(c.S1 + 6);
				c.A0 = (uint) (short) m.ReadU16(c.S1 + 2);
				c.V0 = m.ReadU16(c.S1 + 30);
				c.A3 = m.ReadU16(c.S1 + 128);
				c.V1 = m.ReadU32(c.S1 + 12);
				c.A1 = c.A1 + 6;
				c.V0 = c.V0 + c.A3;
				c.V1 = c.V1 + 0X4000;
				m.WriteU16(c.S1 + 30, (ushort) (c.V0 & 0xFFFF));
				m.WriteU32(c.S1 + 12, (uint) (c.V1 & 0xFFFFFFFF));
				c.V0 = 0X80040000;
				c.V0 = m.ReadU32(c.V0 - 0X3844);
				c.A3 = 0X0;
				c.RA = 0X801998A4;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
				c.V0 = m.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 0X1;
				if (c.V0 == 0) {
					c.V0 = 0X55550000;
				} else {
					c.V0 = 0X55550000;
					c.V0 = c.V0 | 0X5556;
					c.A2 = 0XFFFF0000;
					c.A1 = m.ReadU32(c.S1 + 8);
					c.A2 = c.A2 | 0X6000;
					// When bit 0 of the result word is set, +6 moves by the halfword at SP+40, and
					// +12 becomes -(+12) / 2 rounded toward zero. +8 loses a third: multiplying by
					// 0x55555556, keeping HI and correcting for sign divides by 3, so 9 gives 3
					// and +8 = 9 becomes 6.
					long b = (long) (int) c.A1 * (long) (int) c.V0;
					c.LO = (uint) (b & 0xFFFFFFFF);
					c.HI = (uint) (b >> 32);
					c.V1 = m.ReadU16(c.S1 + 6);
					c.A0 = m.ReadU16(c.SP + 40);
					c.V0 = m.ReadU32(c.S1 + 12);
					c.V1 = c.V1 + c.A0;
					m.WriteU16(c.S1 + 6, (ushort) (c.V1 & 0xFFFF));
					c.V0 = 0X0 - c.V0;
					c.V1 = c.V0 >> 31;
					c.V0 = c.V0 + c.V1;
					c.V0 = (uint) ((int) c.V0 >> 1);
					c.V1 = (uint) ((int) c.A1 >> 31);
					m.WriteU32(c.S1 + 12, (uint) (c.V0 & 0xFFFFFFFF));
					c.V0 = c.HI;
					c.V0 = c.V0 - c.V1;
					c.V1 = m.ReadU32(c.S1 + 12);
					c.A1 = c.A1 - c.V0;
					// If the halved speed is above -0xA000, the entity spawns a child with variant
					// 0x10 and destroys itself. A prior +12 of 0x8000 gives -0x4000 and ends;
					// 0x14000 gives -0xA000 and continues.
					c.A2 = (uint) ((int) c.A2 < (int) c.V1 ? 1 : 0);
					if (c.A2 == 0) {
						m.WriteU32(c.S1 + 8, (uint) (c.A1 & 0xFFFFFFFF));
					} else {
						m.WriteU32(c.S1 + 8, (uint) (c.A1 & 0xFFFFFFFF));
						c.A0 = 0X80080000;
						c.A0 -= 0X27A8;
						c.A1 = c.A0 + 6016;
						c.RA = 0X80199924;
						RCHI_AllocEntity(c, memory);
						c.S0 = c.V0;
						if (c.S0 == 0) {
							c.A0 = 0X6;
						} else {
							c.A0 = 0X6;
							c.A1 = c.S1;
							c.A2 = c.S0;
							c.RA = 0X8019993C;
							ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, 0x8019D2E0);
							c.V0 = 0X10;
							m.WriteU16(c.S0 + 48, (ushort) (c.V0 & 0xFFFF));
						}
						c.A0 = c.S1;
						c.RA = 0X8019994C;
						DestroyEntity_rchi(c, memory);
						destroyed = true;
					}
				}
				// With no slot index at entity+100, nothing more happens this call.
				if (!destroyed) {
					c.V1 = m.ReadU32(c.S1 + 100);
					if (c.V1 == 0) {
						c.V0 = c.V1 << 1;
					} else {
						c.V0 = c.V1 << 1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 2;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 2;
						c.V1 = 0X80080000;
						c.V1 += 0X6FEC;
						c.S0 = c.V0 + c.V1;
						c.A0 = c.S0;
						c.RA = 0X80199988;
						RCHI_UnkPrimHelper(c, memory);
						c.V1 = m.ReadU32(c.S0 + 0);
						// +30 grows by 4 each call and is copied to +28. Starting at 0x20, it
						// first reaches 65 or more after nine calls, at 68.
						c.V0 = m.ReadU16(c.V1 + 30);
						c.V0 = c.V0 + 4;
						m.WriteU16(c.V1 + 30, (ushort) (c.V0 & 0xFFFF));
						m.WriteU16(c.V1 + 28, (ushort) (c.V0 & 0xFFFF));
						c.V1 = m.ReadU32(c.S0 + 0);
						c.V0 = (uint) (short) m.ReadU16(c.V1 + 28);
						c.V0 = (uint) ((int) c.V0 < 65 ? 1 : 0);
						if (c.V0 == 0) {
							c.V0 = m.ReadU8(c.V1 + 42);
							// Adding 252 to the byte subtracts 4 modulo 256, so the starting 0x10
							// reaches zero on the fourth large call. The slot is then released
							// through the pointer at 0x8003C7B4, entity+100 is cleared, and bit
							// 0x800000 of entity+52 is removed with the mask 0xFF7FFFFF.
							c.V0 = c.V0 + 252;
							m.WriteU8(c.V1 + 42, (byte) (c.V0 & 0xFF));
							c.V0 = m.ReadU32(c.S0 + 0);
							c.V0 = m.ReadU8(c.V0 + 42);
							if (c.V0 == 0) {
								c.A0 = m.ReadU32(c.S1 + 100);
								c.V0 = 0X80040000;
								c.V0 = m.ReadU32(c.V0 - 0X384C);
								c.RA = 0X80199A00;
								ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, memory, c.V0);
								c.V1 = 0XFF7F0000;
								c.V0 = m.ReadU32(c.S1 + 52);
								c.V1 = c.V1 | 0XFFFF;
								m.WriteU32(c.S1 + 100, 0);
								c.V0 = c.V0 & c.V1;
								m.WriteU32(c.S1 + 52, (uint) (c.V0 & 0xFFFFFFFF));
							}
						}
					}
				}
			}
		}
		c.RA = m.ReadU32(c.SP + 64);
		c.S1 = m.ReadU32(c.SP + 60);
		c.S0 = m.ReadU32(c.SP + 56);
		c.SP += 0X48;
		return;
	}
}
