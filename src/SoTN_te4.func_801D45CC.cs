/*
 * Runs one frame of an entity's behaviour, choosing the step from the state halfword at offset 44
 * of the record passed in A0. Two part records, at 0x801D9484 and 0x801D94B8, are rewritten into a
 * two-slot table at 0x801D94EC on every call, and the helpers walk that table. For each part they
 * store the pointer in the current-part slot at 0x801D94F4 before calling per-part code.
 * Jump-table targets are handled here, passed to RunSpawnerState (which works on the record in
 * S1), or sent through Dispatcher.Call. After the switch the entity is either destroyed or its
 * parts and linked node lists are updated. The helpers share state through CpuContext registers,
 * so values left in S1, S2 and A2 matter across calls.
 */
using System;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_te4 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D45CC(CpuContext c, IMemory m) {
			// The saved registers (S0–S4 and RA) sit in a 40-byte frame, and S2 holds the entity
			// for the rest of the call. The helpers rely on S2, except UpdatePartEntities, which
			// overwrites it near its end.
			PSMemory a = (PSMemory)m;
			c.SP -= 40;
			a.WriteU32(c.SP + 24u, c.S2);
			c.S2 = c.A0;
			c.A0 = 0x801D94EC;
			c.V0 = 0x801D9484;
			a.WriteU32(c.SP + 36u, c.RA);
			a.WriteU32(c.SP + 32u, c.S4);
			a.WriteU32(c.SP + 28u, c.S3);
			a.WriteU32(c.SP + 20u, c.S1);
			a.WriteU32(c.SP + 16u, c.S0);
			// Refills both slots of the part table each frame: slot 0 at 0x801D94EC and slot 1 at
			// 0x801E0000-27408 = 0x801D94F0. The two part records are 52 bytes apart.
			a.WriteU32(c.A0, c.V0);
			c.V0 = 0x801D94B8;
			c.At = 0x801E0000;
			a.WriteU32(c.At - 27408, c.V0);
			// S2-136 is word +52 of the record 188 bytes below S2. When its bit 0x100 is set and
			// this entity's state is not already 5, both parts' flag bytes are cleared and
			// func_801C3650 is called with 5.
			c.V0 = a.ReadU32(c.S2 - 136);
			c.V0 = c.V0 & 256;
			bool parentFlagged = c.V0 != 0u;
			c.V0 = 5;
			if (parentFlagged) {
				c.V1 = a.ReadU16(c.S2 + 44);
				bool alreadyDying = c.V1 == c.V0;
				c.V1 = c.A0;
				if (!alreadyDying) {
					ClearPartEntityFlags(c, m, a);
					c.A0 = 5;
					c.RA = 0x801D466C;
					func_801C3650(c, m);
				}
			}
			bool destroy = false;
			c.V1 = a.ReadU16(c.S2 + 44);
			// V0 becomes state*4 before the range test so the jump-table index is ready. States 6
			// and above skip the switch and go straight to the destroy/update tail with destroy
			// false.
			c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
			bool inTable = c.V0 != 0u;
			c.V0 = c.V1 << 2;
			if (inTable) {
				c.At = 0x801C0000;
				c.At = c.At + c.V0;
				// The table word is at 0x801C0000 + state*4 - 8496, which is 0x801BDED0 + state*4.
				// For example, state 3 reads 0x801BDEDC.
				c.V0 = a.ReadU32(c.At - 8496);
				switch (c.V0) {
					case 0x801D4698:
						// SetupPartEntities returns true only when the slot lookup yields -1. In
						// that case the reset is skipped and the entity is destroyed below.
						destroy = SetupPartEntities(c, m, a);
						if (!destroy) {
							ResetPartEntities(c, m, a);
						}
						break;
					case 0x801D4890:
						ResetPartEntities(c, m, a);
						break;
					case 0x801D4908:
						ForEachPartEntity(c, m, a, 0x801D492C, func_801D3F68);
						// S2-55 is byte +133 of the record 188 bytes below. While it is zero the
						// state stays put; otherwise the parts' flags are cleared and
						// func_801C3650 is called with 3.
						c.V0 = a.ReadU8(c.S2 - 55);
						if (c.V0 == 0u) {
							c.S1 = 0u;
							break;
						}
						ClearPartEntityFlags(c, m, a);
						c.A0 = 3;
						c.RA = 0x801D4B20;
						func_801C3650(c, m);
						break;
					case 0x801D4984:
						// Substate at +46. Substate 0 reloads the countdown at +156 to 80 every
						// frame, and advances to 1 only once byte S2-55 is zero. Any substate
						// other than 0 or 1 skips the part loop.
						c.V1 = a.ReadU16(c.S2 + 46);
						c.V0 = 1;
						if (c.V1 != 0u) {
							c.S1 = 0u;
							if (c.V1 != c.V0) {
								break;
							}
						} else {
							c.V1 = a.ReadU8(c.S2 - 55);
							c.V0 = 80;
							a.WriteU16(c.S2 + 156, (ushort)c.V0);
							if (c.V1 == 0u) {
								c.V0 = a.ReadU16(c.S2 + 46);
								c.V0 = c.V0 + 1u;
								a.WriteU16(c.S2 + 46, (ushort)c.V0);
							}
						}
						ForEachPartEntity(c, m, a, 0x801D49E8, func_801D4220);
						// The countdown is tested after decrementing, so the frame that enters
						// substate 1 already leaves 79. Zero is then reached 79 frames later, and
						// func_801C3650 is called with 2.
						c.V0 = a.ReadU16(c.S2 + 156);
						c.V0 = c.V0 - 1u;
						a.WriteU16(c.S2 + 156, (ushort)c.V0);
						c.V0 = c.V0 << 16;
						if (c.V0 == 0u) {
							ClearPartEntityFlags(c, m, a);
							c.A0 = 2;
							c.RA = 0x801D4A50;
							func_801C3650(c, m);
						}
						// S2-54 is byte +134 of the record 188 bytes below. When it is nonzero,
						// func_801C3650 is called with 4 after any call made with 2 this frame.
						c.V0 = a.ReadU8(c.S2 - 54);
						if (c.V0 == 0u) {
							c.S1 = 0u;
							break;
						}
						ClearPartEntityFlags(c, m, a);
						c.A0 = 4;
						c.RA = 0x801D4A9C;
						func_801C3650(c, m);
						break;
					case 0x801D4AA4:
						ForEachPartEntity(c, m, a, 0x801D4AC8, (cc, mm) => Dispatcher.Call(cc, mm, 0x801D4340));
						// The test is the reverse of the previous state: a nonzero byte at S2-54
						// keeps this state, and zero clears flags and calls func_801C3650 with 3.
						c.V0 = a.ReadU8(c.S2 - 54);
						if (c.V0 != 0u) {
							c.S1 = 0u;
							break;
						}
						ClearPartEntityFlags(c, m, a);
						c.A0 = 3;
						c.RA = 0x801D4B20;
						func_801C3650(c, m);
						break;
					case 0x801D4B28:
						c.V1 = a.ReadU16(c.S2 + 46);
						c.V0 = 1;
						bool settling = c.V1 == c.V0;
						// The signed compare splits substate 1 (part loop only), 2 (settle check,
						// no part loop), anything above 2 (nothing), and 0 (stop motion, then
						// continue to the part loop in the same frame).
						c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
						if (!settling) {
							if (c.V0 == 0u) {
								c.V0 = 2;
								bool finishing = c.V1 == c.V0;
								// A2 is preset to 1 because SettlePartEntities only ever clears
								// it. Its result is therefore true only if every test it makes
								// passes.
								c.A2 = 1;
								if (finishing) {
									destroy = SettlePartEntities(c, m, a);
								}
								break;
							}
							if (c.V1 != 0u) {
								break;
							}
							a.WriteU16(c.S2 + 132, (ushort)0);
							StopPartMotion(c, a);
							c.V0 = a.ReadU16(c.S2 + 46);
							c.V0 = c.V0 + 1u;
							a.WriteU16(c.S2 + 46, (ushort)c.V0);
						}
						ForEachPartEntity(c, m, a, 0x801D4BBC, func_801D45B0);
						// S2-182 is halfword +6 of the record 188 bytes below, read as signed.
						// When it reaches 177 or more, part motion stops and the substate advances
						// to 2.
						c.V0 = (uint)(short)a.ReadU16(c.S2 - 182);
						c.V0 = (uint)((int)c.V0 < 177 ? 1 : 0);
						if (c.V0 != 0u) {
							break;
						}
						StopPartMotion(c, a);
						c.V0 = a.ReadU16(c.S2 + 46);
						c.V0 = c.V0 + 1u;
						a.WriteU16(c.S2 + 46, (ushort)c.V0);
						break;
					case 0x801D50AC:
					case 0x801D50F4:
					case 0x801D534C:
					case 0x801D5384:
					case 0x801D5580:
						// These targets operate on the record in S1 rather than S2, and restore
						// registers themselves. The tail and epilogue below are skipped by
						// returning.
						RunSpawnerState(c, m, a, c.V0);
						return;
					default:
						Dispatcher.Call(c, m, c.V0);
						return;
				}
			}
			if (destroy) {
				c.A0 = c.S2;
				c.RA = 0x801D4CA8;
				// Passes this entity in A0 for destruction; UpdatePartEntities is not run that
				// frame.
				TE4_DestroyEntity(c, m);
			} else {
				UpdatePartEntities(c, m, a);
			}
			// Restores the registers from the 40-byte frame, including S2, which
			// UpdatePartEntities overwrites with a node pointer.
			c.RA = a.ReadU32(c.SP + 36u);
			c.S4 = a.ReadU32(c.SP + 32u);
			c.S3 = a.ReadU32(c.SP + 28u);
			c.S2 = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP += 40;
		}

		/// <summary>
		/// Zeroes bytes +45 and +46 of both part records. Each pointer is stored in the
		/// current-part slot first and re-read from there between the two writes. S1 ends at 2.
		/// </summary>
		private static void ClearPartEntityFlags(CpuContext c, IMemory m, PSMemory a) {
			c.S1 = 0u;
			c.V1 = 0x801D94EC;
			bool more;
			do {
				Interrupts.Poll(c, m);
				c.V0 = a.ReadU32(c.V1);
				c.At = 0x801E0000;
				a.WriteU32(c.At - 27404, c.V0);
				a.WriteU8(c.V0 + 45, (byte)0);
				c.V0 = 0x801E0000;
				c.V0 = a.ReadU32(c.V0 - 27404);
				c.S1 = c.S1 + 1u;
				a.WriteU8(c.V0 + 46, (byte)0);
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
				more = c.V0 != 0u;
				c.V1 = c.V1 + 4u;
			} while (more);
		}

		/// <summary>
		/// Calls step once per part with the part pointer in A0 and in the current-part slot, and
		/// RA set to returnAddress. The loop keeps its cursor in S0 and its count in S1 across each
		/// step call, and stops after exactly two parts.
		/// </summary>
		private static void ForEachPartEntity(CpuContext c, IMemory m, PSMemory a, uint returnAddress, Action<CpuContext, IMemory> step) {
			c.S1 = 0u;
			c.S0 = 0x801D94EC;
			do {
				Interrupts.Poll(c, m);
				c.A0 = a.ReadU32(c.S0);
				c.S0 = c.S0 + 4u;
				c.At = 0x801E0000;
				a.WriteU32(c.At - 27404, c.A0);
				c.S1 = c.S1 + 1u;
				c.RA = returnAddress;
				step(c, m);
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
			} while (c.V0 != 0u);
		}

		/// <summary>
		/// Zeroes words +0 and +20 of both part records. The four addresses are 0x801D9484,
		/// 0x801D9498, 0x801D94B8 and 0x801D94CC, each part base and base+20. These are the same
		/// words SettlePartEntities advances by 64.
		/// </summary>
		private static void StopPartMotion(CpuContext c, PSMemory a) {
			c.At = 0x801E0000;
			a.WriteU32(c.At - 27516, 0u);
			c.At = 0x801E0000;
			a.WriteU32(c.At - 27496, 0u);
			c.At = 0x801E0000;
			a.WriteU32(c.At - 27464, 0u);
			c.At = 0x801E0000;
			a.WriteU32(c.At - 27444, 0u);
		}

		/// <summary>
		/// Initialises the entity, then fetches a slot index by calling the function pointer stored
		/// at 0x80040000-14668 with A0=4 and A1=10. Its 16-bit signed result of -1 makes this
		/// return true.
		/// </summary>
		private static bool SetupPartEntities(CpuContext c, IMemory m, PSMemory a) {
			c.A0 = 0x80180A70;
			c.RA = 0x801D46A8;
			TE4_InitializeEntity(c, m);
			c.A0 = 4;
			c.V0 = 0x80040000;
			c.V0 = a.ReadU32(c.V0 - 14668);
			c.A1 = 10;
			c.RA = 0x801D46C0;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = uint.MaxValue;
			bool missing = c.A0 == c.V0;
			// The shifts compute index*52: ((2i + i)*4 + i)*4. For example, index 2 gives 104, so
			// the list starts at 0x80086A9C + 104.
			c.V0 = c.A0 << 1;
			if (missing) {
				return true;
			}
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 0x80086A9C;
			c.S0 = c.V0 + c.V1;
			c.S1 = 0u;
			c.T3 = 19;
			c.A1 = 128;
			c.A2 = 240;
			c.T2 = 72;
			c.T1 = 32;
			c.T0 = 16;
			c.A3 = 4;
			c.V0 = a.ReadU32(c.S2 + 52);
			c.V1 = 0x800000;
			// Stores the index at +100 and the first list's head at +124, and sets bit 0x800000 in
			// word +52. UpdatePartEntities later rebuilds the head from +100 the same way.
			a.WriteU32(c.S2 + 100, c.A0);
			a.WriteU32(c.S2 + 124, c.S0);
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.S2 + 52, c.V0);
			// V0 is reused for the node's parity inside the loop, so 570 is reloaded at the end of
			// every iteration for the next node's +14 write.
			c.V0 = 570;
			bool more;
			// Fills four nodes reached through the next pointer at offset 0, without checking for
			// null. Even and odd nodes get different byte pairs at +13, +25, +37 and +49.
			do {
				Interrupts.Poll(c, m);
				a.WriteU16(c.S0 + 14, (ushort)c.V0);
				c.V0 = c.S1 & 1u;
				a.WriteU16(c.S0 + 26, (ushort)c.T3);
				a.WriteU8(c.S0 + 12, (byte)c.A1);
				a.WriteU8(c.S0 + 24, (byte)c.A1);
				a.WriteU8(c.S0 + 36, (byte)c.A2);
				a.WriteU8(c.S0 + 48, (byte)c.A2);
				if (c.V0 == 0u) {
					a.WriteU8(c.S0 + 25, (byte)c.T1);
					a.WriteU8(c.S0 + 49, (byte)c.T0);
					a.WriteU8(c.S0 + 13, (byte)c.A3);
					a.WriteU8(c.S0 + 37, (byte)c.A3);
				} else {
					a.WriteU8(c.S0 + 25, (byte)c.T2);
					a.WriteU8(c.S0 + 49, (byte)c.T2);
					a.WriteU8(c.S0 + 13, (byte)c.T1);
					a.WriteU8(c.S0 + 37, (byte)c.T0);
				}
				a.WriteU8(c.S0 + 6, (byte)c.A1);
				a.WriteU8(c.S0 + 5, (byte)c.A1);
				a.WriteU8(c.S0 + 4, (byte)c.A1);
				// Bytes +4 to +6 are set to the same value, and the resulting word at +4 is copied
				// into +16, +28 and +40 so all four entries share it.
				c.V0 = a.ReadU32(c.S0 + 4);
				c.V1 = a.ReadU32(c.S0 + 4);
				c.A0 = a.ReadU32(c.S0 + 4);
				c.S1 = c.S1 + 1u;
				a.WriteU32(c.S0 + 16, c.V0);
				a.WriteU32(c.S0 + 28, c.V1);
				a.WriteU32(c.S0 + 40, c.A0);
				c.V1 = a.ReadU16(c.S2 + 36);
				c.V0 = 2;
				a.WriteU16(c.S0 + 50, (ushort)c.V0);
				c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
				a.WriteU16(c.S0 + 38, (ushort)c.V1);
				c.S0 = a.ReadU32(c.S0);
				more = c.V0 != 0u;
				c.V0 = 570;
			} while (more);
			// After four steps S0 points at the fifth node. That node starts the second list,
			// whose head is kept at +128 and which is filled the same way with different
			// constants.
			a.WriteU32(c.S2 + 128, c.S0);
			c.S1 = 0u;
			c.T3 = 18;
			c.A2 = 128;
			c.A1 = 240;
			c.T2 = 36;
			c.T1 = 52;
			c.T0 = 68;
			c.A3 = 64;
			do {
				Interrupts.Poll(c, m);
				a.WriteU16(c.S0 + 14, (ushort)c.V0);
				c.V0 = c.S1 & 1u;
				a.WriteU16(c.S0 + 26, (ushort)c.T3);
				a.WriteU8(c.S0 + 12, (byte)c.A2);
				a.WriteU8(c.S0 + 24, (byte)c.A2);
				a.WriteU8(c.S0 + 36, (byte)c.A1);
				a.WriteU8(c.S0 + 48, (byte)c.A1);
				if (c.V0 == 0u) {
					a.WriteU8(c.S0 + 25, (byte)c.T2);
					a.WriteU8(c.S0 + 49, (byte)c.T1);
					a.WriteU8(c.S0 + 13, (byte)c.T0);
					a.WriteU8(c.S0 + 37, (byte)c.T0);
				} else {
					a.WriteU8(c.S0 + 25, (byte)0);
					a.WriteU8(c.S0 + 49, (byte)0);
					a.WriteU8(c.S0 + 13, (byte)c.T2);
					a.WriteU8(c.S0 + 37, (byte)c.T1);
				}
				a.WriteU8(c.S0 + 6, (byte)c.A3);
				a.WriteU8(c.S0 + 5, (byte)c.A3);
				a.WriteU8(c.S0 + 4, (byte)c.A3);
				c.V0 = a.ReadU32(c.S0 + 4);
				c.V1 = a.ReadU32(c.S0 + 4);
				c.A0 = a.ReadU32(c.S0 + 4);
				c.S1 = c.S1 + 1u;
				a.WriteU32(c.S0 + 16, c.V0);
				a.WriteU32(c.S0 + 28, c.V1);
				a.WriteU32(c.S0 + 40, c.A0);
				c.V1 = a.ReadU16(c.S2 + 36);
				c.V0 = 2;
				a.WriteU16(c.S0 + 50, (ushort)c.V0);
				c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
				a.WriteU16(c.S0 + 38, (ushort)c.V1);
				c.S0 = a.ReadU32(c.S0);
				more = c.V0 != 0u;
				c.V0 = 570;
			} while (more);
			a.WriteU16(c.S2 + 80, (ushort)0);
			a.WriteU16(c.S2 + 82, (ushort)0);
			return false;
		}

		/// <summary>
		/// Sets halfwords +132 to +140 on the entity, runs func_801D3948 on each part, then gives
		/// each part its slot number at byte +44 and 0xFFFFFF80 at word +36. Finally it moves the
		/// entity to state 3, substate 0.
		/// </summary>
		private static void ResetPartEntities(CpuContext c, IMemory m, PSMemory a) {
			c.S1 = 0u;
			c.S3 = 0xFFFFFF80;
			c.S0 = 0x801D94EC;
			c.V0 = 0xFFFFFF00;
			a.WriteU16(c.S2 + 132, (ushort)c.V0);
			c.V0 = 1024;
			a.WriteU16(c.S2 + 134, (ushort)c.V0);
			c.V0 = 608;
			a.WriteU16(c.S2 + 136, (ushort)0);
			a.WriteU16(c.S2 + 138, (ushort)c.V0);
			bool more;
			do {
				Interrupts.Poll(c, m);
				c.A0 = a.ReadU32(c.S0);
				c.At = 0x801E0000;
				a.WriteU32(c.At - 27404, c.A0);
				c.S0 = c.S0 + 4u;
				c.RA = 0x801D48D0;
				func_801D3948(c, m);
				c.V0 = 0x801E0000;
				c.V0 = a.ReadU32(c.V0 - 27404);
				a.WriteU8(c.V0 + 44, (byte)c.S1);
				c.S1 = c.S1 + 1u;
				a.WriteU32(c.V0 + 36, c.S3);
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
				more = c.V0 != 0u;
				// V0 is loaded with 512 inside the loop only so the write to +140 after the loop
				// has its value.
				c.V0 = 512;
			} while (more);
			a.WriteU16(c.S2 + 140, (ushort)c.V0);
			c.V0 = 3;
			a.WriteU16(c.S2 + 46, (ushort)0);
			a.WriteU16(c.S2 + 44, (ushort)c.V0);
		}

		/// <summary>
		/// Per part, adds 64 to words +0 and +20. A positive word +16 zeroes +16 and +0, and a
		/// positive word +40 zeroes +40 and +20. Any non-positive value clears A2, so the result is
		/// true only when all four tests were positive.
		/// </summary>
		private static bool SettlePartEntities(CpuContext c, IMemory m, PSMemory a) {
			c.S1 = 0u;
			c.A1 = 0x801D94EC;
			bool more;
			do {
				Interrupts.Poll(c, m);
				c.A0 = a.ReadU32(c.A1);
				c.V0 = a.ReadU32(c.A0);
				// Word +16 is read before +0 is rewritten; only +0 and +20 get the 64 step.
				c.V1 = a.ReadU32(c.A0 + 16);
				c.V0 = c.V0 + 64u;
				a.WriteU32(c.A0, c.V0);
				c.V0 = a.ReadU32(c.A0 + 20);
				c.At = 0x801E0000;
				a.WriteU32(c.At - 27404, c.A0);
				c.V0 = c.V0 + 64u;
				a.WriteU32(c.A0 + 20, c.V0);
				if ((int)c.V1 <= 0) {
					c.A2 = 0u;
				} else {
					a.WriteU32(c.A0 + 16, 0u);
					a.WriteU32(c.A0, 0u);
				}
				c.V1 = 0x801E0000;
				c.V1 = a.ReadU32(c.V1 - 27404);
				c.V0 = a.ReadU32(c.V1 + 40);
				if ((int)c.V0 > 0) {
					a.WriteU32(c.V1 + 40, 0u);
					a.WriteU32(c.V1 + 20, 0u);
				} else {
					c.A2 = 0u;
				}
				c.S1 = c.S1 + 1u;
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
				more = c.V0 != 0u;
				c.A1 = c.A1 + 4u;
			} while (more);
			return c.A2 != 0u;
		}

		/// <summary>
		/// Copies halfwords +20, +2 and +6 of the record 188 bytes below (S2-168, S2-186, S2-182)
		/// into the same offsets of this entity. S0 then points at that record for the tests below.
		/// </summary>
		private static void UpdatePartEntities(CpuContext c, IMemory m, PSMemory a) {
			c.V0 = a.ReadU16(c.S2 - 168);
			c.V1 = a.ReadU16(c.S2 - 186);
			c.A0 = a.ReadU16(c.S2 - 182);
			a.WriteU16(c.S2 + 20, (ushort)c.V0);
			c.V0 = a.ReadU8(c.S2 - 53);
			c.S0 = c.S2 - 188;
			a.WriteU16(c.S2 + 2, (ushort)c.V1);
			a.WriteU16(c.S2 + 6, (ushort)c.A0);
			if (c.V0 == 0u) {
				a.WriteU16(c.S2 + 86, (ushort)0);
			} else {
				c.A0 = 0x8018226C;
				c.A1 = c.S2;
				c.RA = 0x801D4CE4;
				TE4_AnimateEntity(c, m);
			}
			// When byte +132 of that record is zero, every node of the first list gets 8 at +50
			// and the function returns early. This walk stops at a null next pointer rather than
			// after four nodes.
			c.V0 = a.ReadU8(c.S0 + 132);
			if (c.V0 == 0u) {
				c.V0 = a.ReadU32(c.S2 + 100);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 2;
				c.V0 = 0x80086A9C;
				c.S0 = c.V1 + c.V0;
				c.V0 = 8;
				while (c.S0 != 0u) {
					a.WriteU16(c.S0 + 50, (ushort)c.V0);
					Interrupts.Poll(c, m);
					c.S0 = a.ReadU32(c.S0);
				}
				return;
			}
			c.V0 = a.ReadU16(c.S0 + 30);
			a.WriteU16(c.S2 + 136, (ushort)c.V0);
			// Halfword +30 of that record is used as an angle. Each trig result is scaled by 24
			// and shifted right 12. For example, a result of 4096 gives exactly 24, the fixed step
			// the zero-angle branch uses.
			c.A0 = (uint)(short)a.ReadU16(c.S0 + 30);
			if (c.A0 != 0u) {
				c.V0 = a.ReadU16(c.S0 + 20);
				if (c.V0 != 0u) {
					c.RA = 0x801D4D80;
					// The sign of the step on +2 follows halfword +20 of the record below: nonzero
					// adds, zero subtracts.
					SoTN_main.rcos(c, m);
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 3;
					c.V0 = a.ReadU16(c.S2 + 2);
					c.V1 = (uint)((int)c.V1 >> 12);
					c.V0 = c.V0 + c.V1;
				} else {
					c.RA = 0x801D4DA4;
					SoTN_main.rcos(c, m);
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 3;
					c.V0 = a.ReadU16(c.S2 + 2);
					c.V1 = (uint)((int)c.V1 >> 12);
					c.V0 = c.V0 - c.V1;
				}
				a.WriteU16(c.S2 + 2, (ushort)c.V0);
				c.A0 = (uint)(short)a.ReadU16(c.S0 + 30);
				c.S1 = 0u;
				c.RA = 0x801D4DCC;
				SoTN_main.rsin(c, m);
				c.V1 = c.V0 << 1;
				c.V1 = c.V1 + c.V0;
				c.V1 = c.V1 << 3;
				c.V0 = a.ReadU16(c.S2 + 6);
				c.V1 = (uint)((int)c.V1 >> 12);
				c.V0 = c.V0 - c.V1;
				a.WriteU16(c.S2 + 6, (ushort)c.V0);
			} else {
				c.V0 = a.ReadU16(c.S0 + 20);
				if (c.V0 != 0u) {
					c.V0 = a.ReadU16(c.S2 + 2);
					c.V0 = c.V0 + 24u;
				} else {
					c.V0 = a.ReadU16(c.S2 + 2);
					c.V0 = c.V0 - 24u;
				}
				a.WriteU16(c.S2 + 2, (ushort)c.V0);
				c.S1 = 0u;
			}
			// Copies this entity's +2 and +6 into each part's +48 and +50 and runs func_801D3998
			// on it. S4 is set to 8 here for the node loop below.
			c.S0 = 0x801D94EC;
			bool more;
			do {
				Interrupts.Poll(c, m);
				c.A0 = a.ReadU32(c.S0);
				c.V0 = a.ReadU16(c.S2 + 2);
				c.S0 = c.S0 + 4u;
				a.WriteU16(c.A0 + 48, (ushort)c.V0);
				c.V0 = a.ReadU16(c.S2 + 6);
				c.S1 = c.S1 + 1u;
				c.At = 0x801E0000;
				a.WriteU32(c.At - 27404, c.A0);
				a.WriteU16(c.A0 + 50, (ushort)c.V0);
				c.RA = 0x801D4E4C;
				func_801D3998(c, m);
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
				more = c.V0 != 0u;
				c.S4 = 8;
			} while (more);
			c.A2 = 0x801821D4;
			c.S1 = 0u;
			c.S3 = 2;
			// func_801D3B80 is called for part 0 with the first list head, then for part 1 with
			// the V0 it returned. The second call therefore continues from where the first left
			// off.
			c.S0 = a.ReadU32(c.S2 + 124);
			c.A0 = 0x801E0000;
			c.A0 = a.ReadU32(c.A0 - 27412);
			c.At = 0x801E0000;
			a.WriteU32(c.At - 27404, c.A0);
			c.A1 = c.S0;
			c.RA = 0x801D4E84;
			func_801D3B80(c, m);
			c.A0 = 0x801E0000;
			c.A0 = a.ReadU32(c.A0 - 27408);
			c.A2 = 0x8018222C;
			c.At = 0x801E0000;
			a.WriteU32(c.At - 27404, c.A0);
			c.A1 = c.V0;
			c.RA = 0x801D4EA4;
			func_801D3B80(c, m);
			c.S0 = a.ReadU32(c.S2 + 124);
			// S2 is overwritten with the second list's head. Nothing after this may treat S2 as
			// the entity; the caller's epilogue restores it.
			c.S2 = a.ReadU32(c.S2 + 128);
			c.V0 = c.S1 & 1u;
			// Walks both lists in step for four nodes. NormalClip gets the node words +8, +20, and
			// +32 on even steps or +44 on odd steps.
			do {
				Interrupts.Poll(c, m);
				c.A0 = a.ReadU32(c.S0 + 8);
				c.A1 = a.ReadU32(c.S0 + 20);
				if (c.V0 == 0u) {
					c.A2 = a.ReadU32(c.S0 + 32);
				} else {
					c.A2 = a.ReadU32(c.S0 + 44);
				}
				c.RA = 0x801D4EE0;
				SoTN_main.NormalClip(c, m);
				c.V1 = c.V0;
				c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
				// For the last two nodes the sign is flipped, so a positive value selects the same
				// branch from opposite orientation.
				if (c.V0 == 0u) {
					c.V1 = 0u - c.V1;
				}
				// A positive result gives the first-list node 8 and the second-list node 2 at +50,
				// and copies the first node's four words and +38 into the second. Otherwise the
				// +50 values are swapped.
				if ((int)c.V1 > 0) {
					a.WriteU16(c.S0 + 50, (ushort)c.S4);
					a.WriteU16(c.S2 + 50, (ushort)c.S3);
					c.V0 = a.ReadU32(c.S0 + 8);
					a.WriteU32(c.S2 + 8, c.V0);
					c.V0 = a.ReadU32(c.S0 + 20);
					a.WriteU32(c.S2 + 20, c.V0);
					c.V0 = a.ReadU32(c.S0 + 32);
					a.WriteU32(c.S2 + 32, c.V0);
					c.V0 = a.ReadU32(c.S0 + 44);
					a.WriteU32(c.S2 + 44, c.V0);
					c.V0 = a.ReadU16(c.S0 + 38);
					a.WriteU16(c.S2 + 38, (ushort)c.V0);
				} else {
					a.WriteU16(c.S0 + 50, (ushort)c.S3);
					a.WriteU16(c.S2 + 50, (ushort)c.S4);
				}
				c.S1 = c.S1 + 1u;
				c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
				c.S0 = a.ReadU32(c.S0);
				c.S2 = a.ReadU32(c.S2);
				more = c.V0 != 0u;
				c.V0 = c.S1 & 1u;
			} while (more);
		}

		/// <summary>
		/// Each case acts on the record in S1. The last case destroys that record inside
		/// BurstSpawner, so it skips FinishSpawnerFrame and only restores registers.
		/// </summary>
		private static void RunSpawnerState(CpuContext c, IMemory m, PSMemory a, uint state) {
			switch (state) {
				case 0x801D50AC:
					InitSpawner(c, m, a);
					UpdateSpawner(c, m, a);
					break;
				case 0x801D50F4:
					UpdateSpawner(c, m, a);
					break;
				case 0x801D534C:
					c.A0 = 0x801822DC;
					c.A1 = c.S1;
					c.RA = 0x801D535C;
					// When TE4_AnimateEntity returns 0, +86 is set to 2, bit 0 of +20 is toggled
					// and func_801C3650 is called with 2.
					TE4_AnimateEntity(c, m);
					c.A0 = 2;
					if (c.V0 == 0u) {
						c.V0 = a.ReadU16(c.S1 + 20);
						c.V1 = 2;
						a.WriteU16(c.S1 + 86, (ushort)c.V1);
						c.V0 = c.V0 ^ 1u;
						a.WriteU16(c.S1 + 20, (ushort)c.V0);
						c.RA = 0x801D537C;
						func_801C3650(c, m);
					}
					break;
				case 0x801D5384:
					FireSpawner(c, m, a);
					break;
				case 0x801D5580:
					BurstSpawner(c, m, a);
					RestoreSpawnerFrame(c, a);
					return;
			}
			FinishSpawnerFrame(c, m, a);
			RestoreSpawnerFrame(c, a);
		}

		/// <summary>
		/// Initialises from 0x80180A7C, sets +86 to 1 and adds 5 to +22. Byte +134 is set only when
		/// bit 0 of +48 is clear. Byte +132 starts at a random index from 0 to 7.
		/// </summary>
		private static void InitSpawner(CpuContext c, IMemory m, PSMemory a) {
			c.A0 = 0x80180A7C;
			c.RA = 0x801D50BC;
			TE4_InitializeEntity(c, m);
			c.V0 = 1;
			a.WriteU16(c.S1 + 86, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 22);
			c.V1 = a.ReadU16(c.S1 + 48);
			c.V0 = c.V0 + 5u;
			c.V1 = c.V1 & 1u;
			a.WriteU16(c.S1 + 22, (ushort)c.V0);
			if (c.V1 == 0u) {
				c.V0 = 1;
				a.WriteU8(c.S1 + 134, (byte)c.V0);
			}
			c.RA = 0x801D50EC;
			Random_te4(c, m);
			c.V0 = c.V0 & 7u;
			a.WriteU8(c.S1 + 132, (byte)c.V0);
		}

		/// <summary>
		/// Substate at +46. Substate 0 loads a countdown and falls through to substate 1's work in
		/// the same frame; 2 runs AimSpawner; higher values do nothing.
		/// </summary>
		private static void UpdateSpawner(CpuContext c, IMemory m, PSMemory a) {
			c.V1 = a.ReadU16(c.S1 + 46);
			c.V0 = 1;
			bool charging = c.V1 == c.V0;
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (!charging) {
				if (c.V0 == 0u) {
					c.V0 = 2;
					if (c.V1 == c.V0) {
						AimSpawner(c, m, a);
					}
					return;
				}
				if (c.V1 != 0u) {
					return;
				}
				// Reads the halfword table at 0x80180000 + 9040 + index*2 into +128, then advances
				// the index with wraparound. For example, 7 becomes 0.
				c.A0 = a.ReadU16(c.S1 + 46);
				c.V1 = a.ReadU8(c.S1 + 132);
				c.V0 = a.ReadU8(c.S1 + 132);
				c.A0 = c.A0 + 1u;
				c.V1 = c.V1 << 1;
				c.V0 = c.V0 + 1u;
				c.At = 0x80180000;
				c.At = c.At + c.V1;
				c.V1 = a.ReadU16(c.At + 9040);
				c.V0 = c.V0 & 7u;
				a.WriteU8(c.S1 + 132, (byte)c.V0);
				a.WriteU16(c.S1 + 46, (ushort)c.A0);
				a.WriteU16(c.S1 + 128, (ushort)c.V1);
			}
			c.A0 = 0x80182278;
			c.A1 = c.S1;
			c.RA = 0x801D5174;
			TE4_AnimateEntity(c, m);
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V0 = c.V0 & 15u;
			// When the low four bits of word +52 are zero, +130 steps by 16. Once it would reach
			// 2689 or more it is negated, so it swings between -2704 and 2688. +22 becomes the
			// halfword at 0x80180A82 plus 5 plus |+130|>>8, an extra 0 to 10.
			if (c.V0 == 0u) {
				c.V0 = a.ReadU16(c.S1 + 130);
				c.V1 = c.V0 + 16u;
				c.V0 = c.V1 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = (uint)((int)c.V0 < 2689 ? 1 : 0);
				a.WriteU16(c.S1 + 130, (ushort)c.V1);
				if (c.V0 == 0u) {
					c.V0 = 0u - c.V1;
					a.WriteU16(c.S1 + 130, (ushort)c.V0);
				}
				c.V0 = (uint)(short)a.ReadU16(c.S1 + 130);
				if ((int)c.V0 < 0) {
					c.V0 = 0u - c.V0;
				}
				c.S0 = (uint)((int)c.V0 >> 8);
				c.V0 = 0x80180000;
				c.V0 = a.ReadU16(c.V0 + 2690);
				c.V1 = c.S0 + 5u;
				c.V0 = c.V0 + c.V1;
				a.WriteU16(c.S1 + 22, (ushort)c.V0);
			}
			c.V0 = a.ReadU16(c.S1 + 128);
			c.V0 = c.V0 & 15u;
			// Spawns only when +128 is a multiple of 16. A table value of 48 spawns at 48, 32, 16
			// and 0 before the substate advances. Each of five attempts allocates in the range
			// starting at 0x8007A408 and 6016 bytes above it.
			if (c.V0 == 0u) {
				c.S2 = 0u;
				c.S3 = 0x8007A408;
				c.A0 = c.S3;
				bool more;
				do {
					Interrupts.Poll(c, m);
					c.A1 = c.S3 + 6016u;
					c.RA = 0x801D5208;
					TE4_AllocEntity(c, m);
					c.S0 = c.V0;
					// A0 holds 70 for TE4_CreateEntityFromEntity and is reset to the range start
					// at the end of each pass.
					c.A0 = 70;
					if (c.S0 != 0u) {
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 0x801D5220;
						TE4_CreateEntityFromEntity(c, m);
						c.V0 = a.ReadU16(c.S1 + 36);
						c.V0 = c.V0 + 1u;
						a.WriteU16(c.S0 + 36, (ushort)c.V0);
						c.V0 = a.ReadU16(c.S1 + 20);
						// Net offset on +2 is ±18 by facing +20, then -4 plus 0 to 7. On +6 it is
						// -4 minus 0 to 7.
						if (c.V0 != 0u) {
							c.V0 = a.ReadU16(c.S0 + 2);
							c.V0 = c.V0 + 18u;
						} else {
							c.V0 = a.ReadU16(c.S0 + 2);
							c.V0 = c.V0 - 18u;
						}
						a.WriteU16(c.S0 + 2, (ushort)c.V0);
						c.V0 = a.ReadU16(c.S0 + 6);
						c.V0 = c.V0 - 4u;
						a.WriteU16(c.S0 + 6, (ushort)c.V0);
						c.RA = 0x801D5270;
						Random_te4(c, m);
						c.V1 = a.ReadU16(c.S0 + 6);
						c.V0 = c.V0 & 7u;
						c.V1 = c.V1 - c.V0;
						a.WriteU16(c.S0 + 6, (ushort)c.V1);
						c.RA = 0x801D5284;
						Random_te4(c, m);
						c.V1 = a.ReadU16(c.S0 + 2);
						c.V0 = c.V0 & 7u;
						a.WriteU16(c.S0 + 48, (ushort)0);
						c.V1 = c.V1 - 4u;
						c.V1 = c.V1 + c.V0;
						a.WriteU16(c.S0 + 2, (ushort)c.V1);
					}
					c.S2 = c.S2 + 1u;
					c.V0 = (uint)((int)c.S2 < 5 ? 1 : 0);
					more = c.V0 != 0u;
					c.A0 = c.S3;
				} while (more);
			}
			// The countdown is tested before decrementing. At zero it is left at zero and the
			// substate advances.
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 128);
			c.V1 = c.V0;
			if (c.V0 != 0u) {
				c.V0 = c.V1 - 1u;
				a.WriteU16(c.S1 + 128, (ushort)c.V0);
			} else {
				c.V0 = a.ReadU16(c.S1 + 46);
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
		}

		/// <summary>
		/// Resets +22 to the base halfword and takes S0 from the low bit of the 0x801C2B2C call,
		/// inverted. It sets byte +133 to 1 only when TE4_GetDistanceToPlayerX is under 72.
		/// </summary>
		private static void AimSpawner(CpuContext c, IMemory m, PSMemory a) {
			c.V0 = 0x80180000;
			c.V0 = a.ReadU16(c.V0 + 2690);
			a.WriteU16(c.S1 + 22, (ushort)c.V0);
			c.RA = 0x801D52EC;
			Dispatcher.Call(c, m, 0x801C2B2C);
			c.V0 = c.V0 & 1u;
			c.S0 = c.V0 ^ 1u;
			c.RA = 0x801D52F8;
			TE4_GetDistanceToPlayerX(c, m);
			c.V0 = (uint)((int)c.V0 < 72 ? 1 : 0);
			bool close = c.V0 != 0u;
			c.V0 = 1;
			if (close) {
				a.WriteU8(c.S1 + 133, (byte)c.V0);
			} else {
				a.WriteU8(c.S1 + 133, (byte)0);
			}
			// func_801C3650 is always called with 4. A second call with 3 follows only if +20
			// differs from S0 and bit 0x100 of +48 is clear.
			c.A0 = 4;
			c.RA = 0x801D5318;
			func_801C3650(c, m);
			c.V0 = a.ReadU16(c.S1 + 20);
			if (c.V0 == c.S0) {
				return;
			}
			c.V0 = a.ReadU16(c.S1 + 48);
			c.V0 = c.V0 & 256u;
			if (c.V0 != 0u) {
				return;
			}
			c.A0 = 3;
			c.RA = 0x801D5344;
			func_801C3650(c, m);
		}

		private static void FireSpawner(CpuContext c, IMemory m, PSMemory a) {
			c.V0 = a.ReadU32(c.S1 + 52);
			c.V0 = c.V0 & 15u;
			// When the low four bits of word +52 are zero, +22 is the base value if bit 1 of the
			// word at 0x80040000-14252 is set, and base+2 otherwise.
			if (c.V0 == 0u) {
				c.V0 = 0x80040000;
				c.V0 = a.ReadU32(c.V0 - 14252);
				c.V0 = c.V0 & 2u;
				if (c.V0 != 0u) {
					c.V0 = 0x80180000;
					c.V0 = a.ReadU16(c.V0 + 2690);
					a.WriteU16(c.S1 + 22, (ushort)c.V0);
				} else {
					c.V0 = 0x80180000;
					c.V0 = a.ReadU16(c.V0 + 2690);
					c.V0 = c.V0 + 2u;
					a.WriteU16(c.S1 + 22, (ushort)c.V0);
				}
			}
			c.V1 = a.ReadU16(c.S1 + 46);
			c.V0 = 1;
			bool firing = c.V1 == c.V0;
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (!firing) {
				// Substate 0 animates with 0x80182280, and when that returns 0 calls func_801C3670
				// with 1. Substates above 2 return at once.
				if (c.V0 != 0u) {
					if (c.V1 != 0u) {
						return;
					}
					c.A0 = 0x80182280;
					c.A1 = c.S1;
					c.RA = 0x801D5420;
					TE4_AnimateEntity(c, m);
					if (c.V0 != 0u) {
						return;
					}
					c.A0 = 1;
					c.RA = 0x801D5430;
					func_801C3670(c, m);
					return;
				}
				c.V0 = 2;
				if (c.V1 != c.V0) {
					return;
				}
			} else {
				// Substate 1 makes two children in one frame and then advances to 2. Both
				// substates 1 and 2 then share the animation check below.
				c.A0 = 0x8007A408;
				c.A1 = c.A0 + 6016u;
				c.RA = 0x801D5448;
				TE4_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 != 0u) {
					c.V0 = a.ReadU8(c.S1 + 133);
					// The first child's type is 69, or 72 when byte +133 was set by AimSpawner. It
					// keeps this record's pointer at +156 and copies the facing at +20.
					c.A0 = 69;
					if (c.V0 != 0u) {
						c.A0 = 72;
					}
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801D5474;
					TE4_CreateEntityFromEntity(c, m);
					a.WriteU32(c.S0 + 156, c.S1);
					c.V0 = a.ReadU16(c.S1 + 20);
					a.WriteU16(c.S0 + 20, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 36);
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S0 + 36, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 20);
					if (c.V0 != 0u) {
						c.V0 = a.ReadU16(c.S0 + 2);
						c.V0 = c.V0 + 14u;
					} else {
						c.V0 = a.ReadU16(c.S0 + 2);
						c.V0 = c.V0 - 14u;
					}
					a.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S0 + 6);
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S0 + 6, (ushort)c.V0);
				}
				c.A0 = 0x8007A408;
				c.A1 = c.A0 + 6016u;
				c.RA = 0x801D54E0;
				TE4_AllocEntity(c, m);
				c.S0 = c.V0;
				c.A0 = 70;
				// The second child is type 70 with +48 = 1. It sits 18 units ahead by facing on +2
				// and 4 units lower on +6.
				if (c.S0 != 0u) {
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801D54F8;
					TE4_CreateEntityFromEntity(c, m);
					c.V0 = a.ReadU16(c.S1 + 36);
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S0 + 36, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 20);
					if (c.V0 != 0u) {
						c.V0 = a.ReadU16(c.S0 + 2);
						c.V0 = c.V0 + 18u;
					} else {
						c.V0 = a.ReadU16(c.S0 + 2);
						c.V0 = c.V0 - 18u;
					}
					a.WriteU16(c.S0 + 2, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S0 + 6);
					c.V1 = 1;
					a.WriteU16(c.S0 + 48, (ushort)c.V1);
					c.V0 = c.V0 - 4u;
					a.WriteU16(c.S0 + 6, (ushort)c.V0);
				}
				c.V0 = a.ReadU16(c.S1 + 46);
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.S1 + 46, (ushort)c.V0);
			}
			c.A0 = 0x801822C4;
			c.A1 = c.S1;
			c.RA = 0x801D5568;
			TE4_AnimateEntity(c, m);
			if (c.V0 != 0u) {
				return;
			}
			c.A0 = 2;
			c.RA = 0x801D5578;
			func_801C3650(c, m);
		}

		/// <summary>
		/// Creates three type-71 children numbered 0 to 2 at +48 and one type-2 child with +48 = 2.
		/// It then plays a sound and destroys this record.
		/// </summary>
		private static void BurstSpawner(CpuContext c, IMemory m, PSMemory a) {
			c.V0 = 1;
			a.WriteU8(c.S1 + 134, (byte)c.V0);
			c.S2 = 0u;
			c.S3 = 0x8007D308;
			c.S4 = 0xFFFC;
			c.A0 = c.S3;
			bool more;
			do {
				Interrupts.Poll(c, m);
				c.A1 = c.S3 + 6016u;
				c.RA = 0x801D55A4;
				TE4_AllocEntity(c, m);
				c.S0 = c.V0;
				c.A0 = 71;
				if (c.S0 != 0u) {
					c.A1 = c.S1;
					c.A2 = c.S0;
					c.RA = 0x801D55BC;
					TE4_CreateEntityFromEntity(c, m);
					a.WriteU16(c.S0 + 48, (ushort)c.S2);
					c.V0 = a.ReadU16(c.S1 + 20);
					a.WriteU16(c.S0 + 20, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 36);
					// Written as 16 bits, parent - (i + 0xFFFC) equals parent + 4 - i. So children
					// 0, 1 and 2 get +4, +3 and +2 over the parent's +36.
					c.V1 = c.S2 + c.S4;
					c.V0 = c.V0 - c.V1;
					a.WriteU16(c.S0 + 36, (ushort)c.V0);
				}
				c.S2 = c.S2 + 1u;
				c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
				more = c.V0 != 0u;
				c.A0 = c.S3;
			} while (more);
			// A0 still holds the range start from the last loop pass, so the fourth allocation
			// uses the same range.
			c.A1 = c.A0 + 6016u;
			c.RA = 0x801D55F4;
			TE4_AllocEntity(c, m);
			c.S0 = c.V0;
			c.A0 = 2;
			if (c.S0 != 0u) {
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 0x801D560C;
				TE4_CreateEntityFromEntity(c, m);
				c.V0 = 2;
				a.WriteU16(c.S0 + 48, (ushort)c.V0);
			}
			c.A0 = 1617;
			c.RA = 0x801D561C;
			TE4_PlaySfxPositional(c, m);
			c.A0 = c.S1;
			c.RA = 0x801D5624;
			TE4_DestroyEntity(c, m);
		}

		private static void FinishSpawnerFrame(CpuContext c, IMemory m, PSMemory a) {
			// While byte +134 is zero, +6 is incremented unless the record 188 bytes below has bit
			// 0x100 clear and halfword +38 equal to 67. Once +6 is no longer below the signed
			// halfword at S1-370, byte +134 is set, and this check stops.
			c.V0 = a.ReadU8(c.S1 + 134);
			if (c.V0 == 0u) {
				c.V0 = a.ReadU32(c.S1 - 136);
				c.V0 = c.V0 & 256u;
				bool parentFlagged = c.V0 != 0u;
				c.V0 = 67;
				if (!parentFlagged) {
					c.V1 = a.ReadU16(c.S1 - 150);
				}
				if (parentFlagged || c.V1 != c.V0) {
					c.V0 = a.ReadU16(c.S1 + 6);
					c.V1 = (uint)(short)a.ReadU16(c.S1 - 370);
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S1 + 6, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
					bool above = c.V0 != 0u;
					c.V0 = 1;
					if (!above) {
						a.WriteU8(c.S1 + 134, (byte)c.V0);
					}
				}
			}
			// Byte +86 indexes a byte table at 0x80180000 + 9020. That byte times 4 selects a
			// four-byte entry at 0x8018232C: two signed bytes go to +16 and +18, and two unsigned
			// bytes to +70 and +71.
			c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
			c.At = 0x80180000;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU8(c.At + 9020);
			c.V1 = 0x8018232C;
			c.V0 = c.V0 << 2;
			c.V1 = c.V0 + c.V1;
			c.V0 = a.ReadU8(c.V1);
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)c.V0 >> 24);
			a.WriteU16(c.S1 + 16, (ushort)c.V0);
			c.V0 = a.ReadU8(c.V1);
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 << 24;
			c.V0 = (uint)((int)c.V0 >> 24);
			a.WriteU16(c.S1 + 18, (ushort)c.V0);
			c.V0 = a.ReadU8(c.V1);
			c.A0 = c.S1;
			a.WriteU8(c.A0 + 70, (byte)c.V0);
			c.A1 = a.ReadU8(c.A0 + 70);
			c.V0 = a.ReadU8(c.V1 + 1);
			c.A3 = 4;
			a.WriteU8(c.A0 + 71, (byte)c.V0);
			c.A2 = a.ReadU8(c.A0 + 71);
			// The collision query gets the record in A0, byte +70 minus 4 in A1, byte +71 in A2
			// and 4 in A3.
			c.A1 = c.A1 - 4u;
			c.RA = 0x801D56F8;
			TE4_GetPlayerCollisionWith(c, m);
		}

		/// <summary>
		/// Reloads RA and S0–S4 from offsets 24 to 44 and releases 48 bytes of stack. It stands in
		/// for the caller's epilogue on the spawner paths.
		/// </summary>
		private static void RestoreSpawnerFrame(CpuContext c, PSMemory a) {
			c.RA = a.ReadU32(c.SP + 44u);
			c.S4 = a.ReadU32(c.SP + 40u);
			c.S3 = a.ReadU32(c.SP + 36u);
			c.S2 = a.ReadU32(c.SP + 32u);
			c.S1 = a.ReadU32(c.SP + 28u);
			c.S0 = a.ReadU32(c.SP + 24u);
			c.SP += 48;
		}
	}
}
