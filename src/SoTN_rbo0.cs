/*
 * Per-entity update routines for the rbo0 class, each called with an entity address in A0 that is
 * then kept in a saved register across calls. Each one first stores the registers it uses into a
 * frame carved from SP, and every exit path funnels through an epilogue that restores them and SP.
 * The halfword at entity offset 44 acts as a step: zero selects a first-call path that runs
 * InitializeEntity_rbo0 on a fixed descriptor and fills fields from tables indexed by the halfword
 * at offset 48, while later steps animate or react to state. Some methods also read and write
 * globals used by other code, such as the four words starting at 0x800730c0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rbo0 {
		/// <summary>
		/// Picks a 20-byte record at 0x80180570 by the parameter at offset 48 and animates the
		/// entity with the word at record offset 16 on every call; on step 0 it first copies the
		/// record's leading fields into the entity.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RBO0_EntityBackgroundBlock(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP -= 32u;
			mem.WriteU32((c.SP + 20u), c.S1);
			c.S1 = c.A0;
			mem.WriteU32((c.SP + 24u), c.RA);
			mem.WriteU32((c.SP + 16u), c.S0);
			c.V1 = mem.ReadU16(c.S1 + 48u);
			c.A0 = mem.ReadU16(c.S1 + 44u);
			// Shift-add-shift computes param*20, the record size; for param 3 this gives 60, so S0
			// becomes 0x801805AC.
			c.V0 = (c.V1 << 2);
			c.V0 = (c.V0 + c.V1);
			c.V0 = (c.V0 << 2);
			c.V1 = 0x80180000u;
			c.V1 += 0x570u;
			// S0 is set in both branches because the shared animation call at the end reads the
			// record through it, and since S0 is saved in the frame it survives
			// InitializeEntity_rbo0.
			if (c.A0 != 0) {
				c.S0 = (c.V0 + c.V1);
			} else {
				c.S0 = (c.V0 + c.V1);
				c.A0 = 0x80180000u;
				c.A0 += 0x47cu;
				c.RA = 0x80193850u;
				InitializeEntity_rbo0(c, m);
				c.V0 = mem.ReadU16(c.S0);
				mem.WriteU16((c.S1 + 84u), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S0 + 2u));
				mem.WriteU16((c.S1 + 36u), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S0 + 4u));
				mem.WriteU16((c.S1 + 90u), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S0 + 6u));
				mem.WriteU16((c.S1 + 22u), (ushort)(c.V0));
				c.V0 = mem.ReadU8((c.S0 + 8u));
				mem.WriteU8((c.S1 + 25u), (byte)(c.V0));
				c.V0 = mem.ReadU8((c.S0 + 10u));
				mem.WriteU8((c.S1 + 24u), (byte)(c.V0));
				// A zero word at record offset 12 leaves entity offset 52 as it was after
				// initialization instead of overwriting it with zero.
				c.V0 = mem.ReadU32((c.S0 + 12u));
				if  (c.V0 != 0) {
					mem.WriteU32((c.S1 + 52u), c.V0);
				}
			}
			c.A0 = mem.ReadU32((c.S0 + 16u));
			c.A1 = c.S1;
			c.RA = 0x801938b8u;
			AnimateEntity_rbo0(c, m);
			c.RA = mem.ReadU32((c.SP + 24u));
			c.S1 = mem.ReadU32((c.SP + 20u));
			c.S0 = mem.ReadU32((c.SP + 16u));
			c.SP += 32u;
		}
		/// <summary>
		/// Clears the byte at offset 109 on every call. On step 0 it initializes and fills offsets
		/// 124, 70 and 71 from byte tables indexed by the parameter; on later steps, while the
		/// halfword at offset 68 is nonzero, it copies four halfwords from a table at 0x801805C8
		/// into the words 0x800730c0 to 0x800730cc.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RBO0_EntityLockCamera(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP -= 32u;
			mem.WriteU32((c.SP + 16u), c.S0);
			c.S0 = c.A0;
			mem.WriteU32((c.SP + 24u), c.RA);
			mem.WriteU32((c.SP + 20u), c.S1);
			c.S1 = mem.ReadU16((c.S0 + 48u));
			c.V0 = mem.ReadU16((c.S0 + 44u));
			if (c.V0 == 0) {
				mem.WriteU8((c.S0 + 109u), (byte)(c.Zero));
			} else {
				mem.WriteU8((c.S0 + 109u), (byte)(c.Zero));
				// Parameter routing: below 4 goes straight to L1; 4 and 5 reach L1 only while the
				// word at 0x800730c0 is zero and otherwise return; exactly 6 goes to L0; above 6
				// goes to L1.
				c.V1 = (c.S1 & 0xffffu);
				c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
				if (c.V0 != 0) {
					c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
				} else { 
					c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
					if (c.V0 != 0) {
						c.V0 = 0x6;
					}
					else {
						c.V0 = 0x6;
						if (c.V1 != c.V0) {	
							goto L1;
						}
						goto L0;
					}
					c.V0 = 0x80070000u;
					c.V0 = mem.ReadU32(c.V0 + 0x30c0);
					if (c.V0 != 0) {
						goto L3;
					}
					goto L1;
				// With bit 0x10 of the halfword at 0x80097490 set, the word at 0x800730c0 is
				// zeroed, 0x500 is stored at 0x800730c8 and the step advances so this path runs
				// once; with the bit clear it falls through to L1.
				L0:
					c.V0 = 0x80090000u;
					c.V0 = mem.ReadU16(c.V0 + 0x7490);
					c.V0 = (c.V0 & 0x10);
					if (c.V0 == 0) {
						c.V0 = 0x500;
					}
					else {
						c.V0 = 0x500;
						c.At = 0x80070000u;
						mem.WriteU32((c.At + 0x30c0), (ushort)(c.Zero));
						c.At = 0x80070000u;
						mem.WriteU32((c.At + 0x30c8), (ushort)(c.V0));
						c.V0 = mem.ReadU16((c.S0 + 44u));
						c.V0 = (c.V0 + 0x1u);
						mem.WriteU16((c.S0 + 44u), (ushort)(c.V0));
						goto L3;
					}
				}
			L1:
				c.V0 = mem.ReadU16((c.S0 + 68u));
				if (c.V0 == 0) {
					goto L3;
				}
				c.RA = 0x80193990u;
				// Only bit 1 (when offset 124 is nonzero) or bit 0 (otherwise) of the returned
				// value is used, and either becomes 0 or 4, selecting the first or second group of
				// four halfwords.
				GetSideToPlayer_rbo0(c, m);
				c.V1 = mem.ReadU16((c.S0 + 124u));
				if (c.V1 != 0) {
					c.V0 = (c.V0 & 0x2);
					c.V1 = (c.V0 << 1);
				} else {
					c.V0 = (c.V0 & 0x1);
					c.V1 = (c.V0 << 2);
				}
				// Each parameter owns eight halfwords; for param 2 with group offset 4, S1 = 4 +
				// 16 = 20, so the copy starts at 0x801805C8 + 40 = 0x801805F0.
				c.V0 = (c.S1 << 3);
				c.S1 = (c.V1 + c.V0);
				c.V0 = (c.S1 & 0xffffu);
				c.V0 = (c.V0 << 1);
				c.V1 = 0x80180000u;
				c.V1 += 0x5c8u;
				c.V0 = (c.V0 + c.V1);
				c.V1 = mem.ReadU16(c.V0);
				c.V0 = (c.V0 + 0x2u);
				c.At = 0x80070000u;
				mem.WriteU32((c.At + 0x30c0), c.V1);
				c.V1 = mem.ReadU16(c.V0);
				c.V0 = (c.V0 + 0x2u);
				c.At = 0x80070000u;
				mem.WriteU32((c.At + 0x30c4), c.V1);
				c.V1 = mem.ReadU16(c.V0);
				c.At = 0x80070000u;
				mem.WriteU32((c.At + 0x30c8), c.V1);
				c.V0 = mem.ReadU16((c.V0 + 0x2u));
				c.At = 0x80070000u;
				mem.WriteU32((c.At + 0x30cc), c.V0);
				goto L3;
			}
			// Step 0 runs only this block and then returns, so the table copy above first happens
			// on a later call.
			c.A0 = 0x80180000u;
			c.A0 += 0x470u;
			c.RA = 0x80193a20u;
			InitializeEntity_rbo0(c, m);
			c.V1 = (c.S1 & 0xffffu);
			c.At = 0x80180000u;
			c.At = (c.At + c.V1);
			c.V0 = mem.ReadU8((c.At + 0x5c0u));
			// The byte at 0x801805C0+param, stored at offset 124, decides which of bytes 70 and 71
			// gets 0x10 and which gets the byte from 0x801805B8+param; a nonzero value puts 0x10
			// in byte 71.
			if (c.V0 == 0) {
				mem.WriteU16((c.S0 + 124u), (ushort)(c.V0));
			} else {
				mem.WriteU16((c.S0 + 124u), (ushort)(c.V0));
				c.At = 0x80180000u;
				c.At = (c.At + c.V1);
				c.V1 = mem.ReadU8((c.At + 0x5b8u));
				c.V0 = 0x10u;
				mem.WriteU8((c.S0 + 71u), (byte)(c.V0));
				mem.WriteU8((c.S0 + 70u), (byte)(c.V1));
				goto L3;
			}
			c.V0 = 0x10u;
			mem.WriteU8((c.S0 + 70u), (byte)(c.V0));
			c.At = 0x80180000u;
			c.At = (c.At + c.V1);
			c.V0 = mem.ReadU8((c.At + 0x5b8u));
			mem.WriteU8((c.S0 + 71u), (byte)(c.V0));
		L3:
			c.RA = mem.ReadU32((c.SP + 24u));
			c.S1 = mem.ReadU32((c.SP + 20u));
			c.S0 = mem.ReadU32((c.SP + 16u));
			c.SP += 32u;
		}
		/// <summary>
		/// Uses the top four bits of the parameter at offset 48 as an index into several small
		/// tables, so 0x3005 selects entry 3. Step 0 fills offsets 36, 24, 71 and 84; later steps
		/// animate and, once offset 68 is nonzero, spawn a follow-up entity and replace this one
		/// with an item drop.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityBreakable_rbo0(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP -= 32u;
			mem.WriteU32((c.SP + 20u), c.S1);
			c.S1 = c.A0;
			mem.WriteU32((c.SP + 28u), c.RA);
			mem.WriteU32((c.SP + 24u), c.S2);
			mem.WriteU32((c.SP + 16u), c.S0);
			c.V0 = mem.ReadU16(c.S1 + 48u);
			c.V1 = mem.ReadU16(c.S1 + 44u);
			if (c.V1 == 0) {
				c.S0 = (c.V0 >> 12);
			} else {
				// A 16-bit value shifted right by 12 gives 0 to 15; the index is kept in S2 so it
				// survives the calls below.
				c.S0 = (c.V0 >> 12);
				c.S2 = (c.S0 & 0xffffu);
				c.V0 = (c.S2 << 2);
				c.At = 0x80180000u;
				c.At = (c.At + c.V0);
				c.A0 = mem.ReadU32((c.At + 0x648u));
				c.A1 = c.S1;
				c.RA = 0x80193ad4u;
				AnimateEntity_rbo0(c, m);
				c.V0 = mem.ReadU16((c.S1 + 68u));
				if (c.V0 == 0) {
					goto L0;
				}
				// Calls through the function pointer stored at 0x8003C7DC, with 0x634 in A0, via
				// Dispatcher.Call.
				c.V0 = 0x80040000u;
				c.V0 = mem.ReadU32((c.V0 - 0x3824u));
				c.A0 = 0x634u;
				c.RA = 0x80193af8u;
				Dispatcher.Call(c, m, c.V0);
				c.A0 = 0x80080000u;
				c.A0 -= 0x27a8u;
				c.A1 = (c.A0 + 0x1780u);
				c.RA = 0x80193b08u;
				// AllocEntity_rbo0 gets two addresses 0x1780 apart starting at 0x8007D858; a zero
				// result skips the spawn, but ReplaceBreakableWithItemDrop_rbo0 still runs.
				AllocEntity_rbo0(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0) {
					c.A0 = 0x2u;
				} else {
					c.A0 = 0x2u;
					c.A1 = c.S0;
					c.RA = 0x80193b1cu;
					CreateEntityFromCurrentEntity_rbo0(c, m);
					c.At = 0x80180000u;
					c.At = (c.At + c.S2);
					c.V0 = mem.ReadU8((c.At + 0x670u));
					// The new entity's parameter comes from a byte table at 0x80180670 indexed by
					// the same four-bit value.
					mem.WriteU16((c.S0 + 48u), (ushort)(c.V0));
				}
				c.A0 = c.S1;
				c.RA = 0x80193b38u;
				ReplaceBreakableWithItemDrop_rbo0(c, m);
				goto L0;
			}
			c.A0 = 0x80180000u;
			c.A0 += 0x428u;
			c.RA = 0x80193b50u;
			InitializeEntity_rbo0(c, m);
			c.V0 = 0x80090000u;
			// Offset 36 becomes the halfword at 0x80097408 minus 0x14, truncated to 16 bits, so a
			// value below 0x14 wraps around.
			c.V0 = mem.ReadU16((c.V0 + 0x7408u));
			c.V0 = (c.V0 - 0x14u);
			mem.WriteU16((c.S1 + 36u), (ushort)(c.V0));
			c.V0 = (c.S0 & 0xffffu);
			c.At = 0x80180000u;
			c.At = (c.At + c.V0);
			c.V1 = mem.ReadU8((c.At + 0x688u));
			mem.WriteU8((c.S1 + 24u), (byte)(c.V1));
			c.At = 0x80180000u;
			c.At = (c.At + c.V0);
			c.V1 = mem.ReadU8((c.At + 0x668u));
			// The index is doubled here because the table at 0x80180678 holds halfwords, while the
			// two tables read before it hold bytes.
			c.V0 = (c.V0 << 1);
			mem.WriteU8((c.S1 + 71u), (byte)(c.V1));
			c.At = 0x80180000u;
			c.At = (c.At + c.V0);
			c.V0 = mem.ReadU16((c.At + 0x678u));
			mem.WriteU16((c.S1 + 84u), (ushort)(c.V0));
		L0:
			c.RA = mem.ReadU32((c.SP + 28u));
			c.S2 = mem.ReadU32((c.SP + 24u));
			c.S1 = mem.ReadU32((c.SP + 20u));
			c.S0 = mem.ReadU32((c.SP + 16u));
			c.SP += 32u;
		}
		/// <summary>
		/// Step 1 only animates and sets offset 22; step 0 initializes first and then does the
		/// same; step 0xff prints the signed halfword at offset 86 through FntPrint and adjusts it
		/// from two bits of the halfword at 0x80097498; any other step returns at once.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityBossTorch_rbo0(CpuContext c, IMemory m) {
			var mem = (PSMemory)m;
			c.SP -= 24u;
			mem.WriteU32((c.SP + 16u), c.S0);
			c.S0 = c.A0;
			mem.WriteU32((c.SP + 20u), c.RA);
			c.V1 = mem.ReadU16((c.S0 + 44u));
			c.V0 = 0x1u;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L1;
					}
				} else {
					c.V0 = 0xffu;
					if (c.V1 != c.V0) {
						goto L1;
					}
					goto L0;
				}
				c.A0 = 0x80180000u;
				c.A0 += 0x4a0u;
				c.RA = 0x80193c1cu;
				InitializeEntity_rbo0(c, m);
				c.V0 = 0x6au;
				mem.WriteU16((c.S0 + 36u), (ushort)(c.V0));
				c.V0 = mem.ReadU16((c.S0 + 48u));
				c.V1 = 0x3u;
				mem.WriteU8((c.S0 + 25u), (byte)(c.V1));
				c.V0 = (c.V0 << 1);
				c.At = 0x80180000u;
				c.At = (c.At + c.V0);
				c.V0 = mem.ReadU16((c.At + 0x6a4u));
				mem.WriteU16((c.S0 + 28u), (ushort)(c.V0));
				mem.WriteU16((c.S0 + 26u), (ushort)(c.V0));
			}
			c.A0 = 0x80180000u;
			c.A0 += 0x698u;
			c.A1 = c.S0;
			c.RA = 0x80193c5cu;
			AnimateEntity_rbo0(c, m);
			c.V0 = 0x80040000u;
			c.V0 = mem.ReadU32((c.V0 - 0x3668u));
			// Bit 4 of the word at 0x8003C998 picks between two adjacent values: for param 1 the
			// halfword becomes 2 - 0x7fa6 = 0x805C with the bit set, and 0x805D with it clear.
			c.V0 = (c.V0 & 0x4);
			if (c.V0 != 0) {
				c.V0 = mem.ReadU16((c.S0 + 48u));
				c.V0 = (c.V0 << 1);
				c.V0 = c.V0 - 0x7fa6u;
				mem.WriteU16((c.S0 + 22u), (ushort)(c.V0));
				goto L1;
			}
			c.V0 = mem.ReadU16((c.S0 + 48u));
			c.V0 = (c.V0 << 1);
			c.V0 = c.V0 - 0x7fa5u;
			mem.WriteU16((c.S0 + 22u), (ushort)(c.V0));
			goto L1;
		L0:
			c.A1 = (uint)(short)(mem.ReadU16((c.S0 + 86u)));
			c.A0 = 0x80190000u;
			c.A0 += 0x3598u;
			c.RA = 0x80193cb8u;
			SoTN_main.FntPrint(c, m);
			c.V0 = 0x80090000u;
			c.V0 = mem.ReadU16((c.V0 + 0x7498u));
			c.V0 = (c.V0 & 0x80);
			// Offset 48 acts as a latch here: the counter at 86 rises once when bit 0x80 becomes
			// set, and the latch clears only when the bit reads clear, so holding the bit does not
			// repeat the increment.
			if (c.V0 != 0) {
				c.V0 = mem.ReadU16((c.S0 + 48u));
				if (c.V0 != 0) {
					goto L1;
				}
				c.V0 = mem.ReadU16((c.S0 + 86u));
				c.V1 = mem.ReadU16((c.S0 + 48u));
				c.V0 = (c.V0 + 0x1u);
				c.V1 = (c.V1 | 0x1u);
				mem.WriteU16((c.S0 + 86u), (ushort)(c.V0));
				mem.WriteU16((c.S0 + 48u), (ushort)(c.V1));
			} else {
				mem.WriteU16((c.S0 + 48u), (ushort)(c.Zero));
			}
			c.V0 = 0x80090000u;
			c.V0 = mem.ReadU16((c.V0 + 0x7498u));
			c.V0 = (c.V0 & 0x20);
			// Offset 46 latches bit 0x20 the same way, lowering offset 86 by one each time the bit
			// newly becomes set.
			if (c.V0 != 0) {
				c.V0 = mem.ReadU16((c.S0 + 46u));
				if (c.V0 == 0) {
					c.V0 = mem.ReadU16((c.S0 + 86u));
					c.V1 = mem.ReadU16((c.S0 + 46u));
					c.V0 = (c.V0 - 0x1u);
					c.V1 = (c.V1 | 0x1u);
					mem.WriteU16((c.S0 + 86u), (ushort)(c.V0));
					mem.WriteU16((c.S0 + 46u), (ushort)(c.V1));
				}
			} else {
				mem.WriteU16((c.S0 + 46u), (ushort)(c.Zero));
			}
		L1:
			c.RA = mem.ReadU32((c.SP + 20u));
			c.S0 = mem.ReadU32((c.SP + 16u));
			c.SP += 24u;
		}

	}
}
