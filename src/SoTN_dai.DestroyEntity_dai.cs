/*
 * Entity helpers that run on a CpuContext register set and PSMemory. Arguments arrive in A0–A3 and
 * results leave in V0, and any S registers and RA a method uses are saved on the stack at SP and
 * restored before it returns. Entities are 188-byte records kept in a global array that the
 * teardown routines clear and sweep. Most other helpers act on the entity whose address sits in
 * one fixed global word: they integrate its velocity, compare it with the array's first slot, step
 * its animation tables, or probe terrain through a function pointer read from another global.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_dai {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DestroyEntity_dai(CpuContext c, IMemory m) {
			// DestroyEntity_dai_Impl runs only when the pre-hook returns true; a false result
			// skips the teardown and leaves the record untouched.
			if (!PreHook.Run(WidescreenPatch.PreDestroyFadingActor, c, m)) {
				return;
			}
			DestroyEntity_dai_Impl(c, m);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DestroyEntity_dai_Impl(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			// The 24-byte frame holds S0 at SP+16 and RA at SP+20, which are restored at the end
			// so callers see them unchanged.
			c.SP = c.SP - 24;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A0;
			mem.WriteU32(c.SP + 20, c.RA);
			// Bit 23 (8388608) of the flags word at +52 decides whether a function pointer read
			// from a global slot is called first, with the word at +100 as its argument.
			c.V0 = mem.ReadU32(c.S0 + 52);
			c.V1 = 8388608;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0) {
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14412);
				c.A0 = mem.ReadU32(c.S0 + 100);
				// RA is set as a real call would set it, then Dispatcher.Call jumps to the address
				// in V0.
				c.RA = 0x801C93D8;
				Dispatcher.Call(c, m, c.V0);
			}
			c.A0 = c.S0;
			c.A1 = 47;
			c.V1 = 0;
			// Zeroes 47 consecutive words (188 bytes), the same stride DestroyEntitiesFromIndex
			// steps by. The counter is tested after each store, so exactly 47 stores happen.
			while (true) {
				Interrupts.Poll(c, m);
				mem.WriteU32(c.A0, 0);
				c.V1 = c.V1 + 1;
				c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
				if (c.V0 == 0) break;
				c.A0 = c.A0 + 4;
			}
			// Leaves A0 one word past the cleared record, at entity+188.
			c.A0 = c.A0 + 4;
			c.RA = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 24;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DestroyEntitiesFromIndex_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.SP = c.SP - 32;
			// The index is sign-extended from its low 16 bits, then multiplied by 188 through 3x,
			// 48x, 47x and 188x. For index 2 these are 6, 96, 94 and 376 bytes.
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)c.A0 >> 16);
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 4;
			c.V0 = c.V0 - c.A0;
			c.V0 = c.V0 << 2;
			// S0 becomes base + 188*index. The bound in V1 is a second global address, and the
			// comparison is unsigned, so a start at or past the bound makes no calls.
			c.V1 = 2147942400;
			c.V1 = c.V1 + 13272;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.V0 + c.V1;
			c.V1 = 2148007936;
			c.V1 = c.V1 - 4324;
			c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
			mem.WriteU32(c.SP + 24, c.RA);
			if (c.V0 == 0) {
				mem.WriteU32(c.SP + 20, c.S1);
			} else {
				mem.WriteU32(c.SP + 20, c.S1);
				c.S1 = c.V1;
				// Calls the routine at 0x801C93A0 once per record with its address in A0, stepping
				// 188 bytes until S0 is no longer below the bound. S1 carries the bound across the
				// calls.
				do {
					Interrupts.Poll(c, m);
					c.A0 = c.S0;
					c.RA = 0x801C9460;
					Dispatcher.Call(c, m, 0x801C93A0);
					c.S0 = c.S0 + 188;
					c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
				} while (c.V0 != 0);
			}
			c.RA = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PreventEntityFromRespawning_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			// The halfword at +50 is 1-based, and zero returns without writing anything (A0 wraps
			// to 0xFFFFFFFF).
			c.A0 = mem.ReadU16(c.A0 + 50);
			if (c.A0 == 0) {
				c.A0 = c.A0 - 1;
				return;
			}
			// For n = value-1, bit n&31 is set in word n>>5 of the global bit array. A value of 40
			// gives n = 39, so bit 7 of the word at offset 4.
			c.A0 = c.A0 - 1;
			c.V1 = c.A0 >> 5;
			c.V1 = c.V1 & 0xFFFF;
			c.V0 = 2148073472;
			c.V0 = c.V0 + 29736;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.A0 = c.A0 & 31;
			c.V0 = 1;
			c.A1 = mem.ReadU32(c.V1);
			c.V0 = c.V0 << (int)(c.A0 & 31);
			c.V0 = c.V0 | c.A1;
			mem.WriteU32(c.V1, c.V0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AnimateEntity_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A3 = 0;
			c.V0 = mem.ReadU16(c.A1 + 80);
			c.V1 = (uint)(short)mem.ReadU16(c.A1 + 82);
			// The index is doubled because each pair is two bytes, so A2 points at the next pair
			// to load.
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 & 0xFFFF;
			if (c.V1 != 0) {
				c.A2 = c.A0 + c.V0;
			} else {
				c.A2 = c.A0 + c.V0;
				c.V1 = mem.ReadU8(c.A2);
				// A zero duration restarts the table: the first pair is loaded, the index becomes
				// 1, and the call returns 0 without counting down, so the pair's full duration is
				// kept.
				if (c.V1 == 0) {
					c.V0 = 0xFF;
					c.A2 = c.A0;
					mem.WriteU16(c.A1 + 80, 0);
					mem.WriteU16(c.A1 + 82, 0);
					c.V1 = mem.ReadU8(c.A2);
					c.V0 = 0;
					mem.WriteU16(c.A1 + 82, (ushort)c.V1);
					c.V1 = mem.ReadU16(c.A1 + 80);
					c.A0 = mem.ReadU8(c.A2 + 1);
					c.V1 = c.V1 + 1;
					mem.WriteU16(c.A1 + 80, (ushort)c.V1);
					mem.WriteU16(c.A1 + 86, (ushort)c.A0);
					return;
				}
				c.V0 = 0xFF;
				// An 0xFF duration writes nothing, so every later call reads the same marker and
				// returns 0 again.
				if (c.V1 == c.V0) {
					c.A3 = 0x80;
					c.V0 = 0;
					return;
				}
				// Loading a pair sets A3 to 0x80, which the countdown ORs into V0. With table {3,
				// 10, 0xFF} from index 0, the first call loads counter 3 and frame 10, counts down
				// to 2 and returns 0x81. The next two calls return 1 with counters 1 and 0, and
				// the fourth reads 0xFF and returns 0.
				c.A3 = 0x80;
				c.V0 = mem.ReadU8(c.A2);
				c.A2 = c.A2 + 1;
				mem.WriteU16(c.A1 + 82, (ushort)c.V0);
				c.V1 = mem.ReadU8(c.A2);
				c.V0 = mem.ReadU16(c.A1 + 80);
				c.A2 = c.A2 + 1;
				c.V0 = c.V0 + 1;
				mem.WriteU16(c.A1 + 80, (ushort)c.V0);
				mem.WriteU16(c.A1 + 86, (ushort)c.V1);
			}
			c.V1 = mem.ReadU16(c.A1 + 82);
			c.V0 = c.A3 | 1;
			c.V1 = c.V1 - 1;
			mem.WriteU16(c.A1 + 82, (ushort)c.V1);
			// A2 has moved past the current pair, so A2-1 is its frame byte, which is stored again
			// on every tick.
			c.V1 = mem.ReadU8(c.A2 - 1);
			c.V0 = c.V0 & 0xFF;
			mem.WriteU16(c.A1 + 86, (ushort)c.V1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkAnimFunc_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.SP = c.SP - 32;
			mem.WriteU32(c.SP + 16, c.S0);
			c.S0 = c.A1;
			mem.WriteU32(c.SP + 28, c.RA);
			mem.WriteU32(c.SP + 24, c.S2);
			mem.WriteU32(c.SP + 20, c.S1);
			c.V0 = mem.ReadU16(c.S0 + 80);
			c.A1 = 0;
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 & 0xFFFF;
			c.S1 = c.A0 + c.V0;
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
			// countDown is cleared on the restart and end-marker paths, so only the counting and
			// new-pair paths run the decrement, as AnimateEntity's early returns do.
			bool countDown = true;
			if (c.V0 != 0) {
				c.S2 = c.A2;
			} else {
				c.S2 = c.A2;
				c.V1 = mem.ReadU8(c.S1);
				if (c.V1 == 0) {
					c.V0 = 0xFF;
					c.S1 = c.A0;
					mem.WriteU16(c.S0 + 80, 0);
					mem.WriteU16(c.S0 + 82, 0);
					c.RA = 0x801C9628;
					Random_dai(c, m);
					c.V1 = c.S2 & 0xFF;
					// The product is signed 64-bit and split into LO/HI; only LO is used.
					long prod = (long)(int)c.V1 * (long)(int)c.V0;
					c.LO = (uint)prod;
					c.HI = (uint)(prod >> 32);
					c.V0 = c.LO;
					c.V0 = (uint)((int)c.V0 >> 8);
					// Stored as a byte, so only the low 8 bits of the shifted product survive.
					mem.WriteU8(c.S0 + 187, (byte)c.V0);
					c.V1 = mem.ReadU8(c.S1);
					c.A0 = mem.ReadU8(c.S0 + 187);
					c.V0 = 0;
					c.V1 = c.V1 + c.A0;
					// The duration is written as a 16-bit sum, so a table byte plus the extra byte
					// can exceed 255.
					mem.WriteU16(c.S0 + 82, (ushort)c.V1);
					c.V1 = mem.ReadU16(c.S0 + 80);
					c.A0 = mem.ReadU8(c.S1 + 1);
					c.V1 = c.V1 + 1;
					mem.WriteU16(c.S0 + 80, (ushort)c.V1);
					mem.WriteU16(c.S0 + 86, (ushort)c.A0);
					countDown = false;
				} else {
					c.V0 = 0xFF;
					if (c.V1 == c.V0) {
						c.A1 = 0x80;
						c.V0 = 0;
						countDown = false;
					} else {
						c.A1 = 0x80;
						c.V0 = mem.ReadU8(c.S1);
						c.S1 = c.S1 + 1;
						c.V1 = mem.ReadU8(c.S0 + 187);
						c.V0 = c.V0 + c.V1;
						mem.WriteU16(c.S0 + 82, (ushort)c.V0);
						c.V1 = mem.ReadU8(c.S1);
						c.V0 = mem.ReadU16(c.S0 + 80);
						c.S1 = c.S1 + 1;
						c.V0 = c.V0 + 1;
						mem.WriteU16(c.S0 + 80, (ushort)c.V0);
						mem.WriteU16(c.S0 + 86, (ushort)c.V1);
					}
				}
			}
			if (countDown) {
				c.V1 = mem.ReadU16(c.S0 + 82);
				c.V0 = c.A1 | 1;
				c.V1 = c.V1 - 1;
				mem.WriteU16(c.S0 + 82, (ushort)c.V1);
				c.V1 = mem.ReadU8(c.S1 - 1);
				c.V0 = c.V0 & 0xFF;
				mem.WriteU16(c.S0 + 86, (ushort)c.V1);
			}
			c.RA = mem.ReadU32(c.SP + 28);
			c.S2 = mem.ReadU32(c.SP + 24);
			c.S1 = mem.ReadU32(c.SP + 20);
			c.S0 = mem.ReadU32(c.SP + 16);
			c.SP = c.SP + 32;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDistanceToPlayerX_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			// Computes the absolute X distance between the entity held at the global word and the
			// halfword at global+13274. That halfword is the +2 field of the first 188-byte slot
			// DestroyEntitiesFromIndex walks, whose base is the same page plus 13272.
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			c.V1 = mem.ReadU16(c.V0 + 2);
			c.V0 = 2147942400;
			c.V0 = mem.ReadU16(c.V0 + 13274);
			// The halfwords are zero-extended and the sign is tested on the low 16 bits only, so
			// the difference wraps at 16 bits. Entity X 10 and slot X 30 give 0xFFFFFFEC, which is
			// negative after the shift, so the result is 20.
			c.V1 = c.V1 - c.V0;
			c.V0 = c.V1 << 16;
			if ((int)c.V0 >= 0) {
				c.A0 = c.V1;
			} else {
				c.A0 = c.V1;
				c.A0 = 0 - c.V1;
			}
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDistanceToPlayerY_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			// Here both halfwords are sign-extended and the absolute value is taken on the full
			// 32-bit difference, so unlike the X version no 16-bit wrap occurs.
			c.V1 = (uint)(short)mem.ReadU16(c.V0 + 6);
			c.V0 = 2147942400;
			c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
			c.V0 = c.V1 - c.V0;
			if ((int)c.V0 < 0) {
				c.V0 = 0 - c.V0;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetSideToPlayer_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			c.V0 = 2147942400;
			c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
			c.V1 = (uint)(short)mem.ReadU16(c.A0 + 2);
			// Bit 0 is set when slot 0's X is less than the entity's X, compared as signed 16-bit
			// values.
			c.A1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			c.V1 = (uint)(short)mem.ReadU16(c.A0 + 6);
			c.V0 = 2147942400;
			c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13278);
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			// Bit 1 is added when slot 0's Y is less than the entity's Y, so V0 is 0 to 3. Equal
			// coordinates leave the bit clear.
			if (c.V0 == 0) {
				c.A0 = c.A1;
			} else {
				c.A0 = c.A1;
				c.A0 = c.A1 | 2;
			}
			c.V0 = c.A0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void MoveEntity_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.V0 = 2147942400;
			c.V0 = mem.ReadU32(c.V0 - 15432);
			// Adds the velocity words at +8 and +12 to the position words at +0 and +4 in full 32
			// bits. The +2 and +6 halfwords the other helpers read lie inside these words.
			c.V1 = mem.ReadU32(c.V0 + 0);
			c.A1 = mem.ReadU32(c.V0 + 8);
			c.A0 = mem.ReadU32(c.V0 + 4);
			c.A2 = mem.ReadU32(c.V0 + 12);
			c.V1 = c.V1 + c.A1;
			c.A0 = c.A0 + c.A2;
			mem.WriteU32(c.V0 + 0, c.V1);
			mem.WriteU32(c.V0 + 4, c.A0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void FallEntity_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.A0 = 2147942400;
			c.A0 = mem.ReadU32(c.A0 - 15432);
			// The limit is 0x5FFFF (393215): the Y velocity at +12 grows by 16384 only while it is
			// at or below that value, compared signed. From 376832 one call reaches 393216 and the
			// next leaves it, so the result can exceed the limit by up to 16384.
			c.V0 = 327680;
			c.V1 = mem.ReadU32(c.A0 + 12);
			c.V0 = c.V0 | 0xFFFF;
			c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
			if (c.V0 != 0) {
				c.V0 = c.V1 + 16384;
				return;
			}
			c.V0 = c.V1 + 16384;
			mem.WriteU32(c.A0 + 12, c.V0);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc3_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			// The 136-byte frame holds RA and S0–S7 at SP+96..128, plus probe result buffers at
			// SP+16 and SP+56.
			c.SP = c.SP - 136;
			mem.WriteU32(c.SP + 104, c.S2);
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 128, c.RA);
			mem.WriteU32(c.SP + 124, c.S7);
			mem.WriteU32(c.SP + 120, c.S6);
			mem.WriteU32(c.SP + 116, c.S5);
			mem.WriteU32(c.SP + 112, c.S4);
			mem.WriteU32(c.SP + 108, c.S3);
			mem.WriteU32(c.SP + 100, c.S1);
			mem.WriteU32(c.SP + 96, c.S0);
			c.RA = 0x801C97E0;
			// Position and gravity are applied before any probe, so the probes test where the
			// entity has already moved.
			MoveEntity_dai(c, m);
			c.RA = 0x801C97E8;
			FallEntity_dai(c, m);
			c.A1 = 2147942400;
			c.A1 = mem.ReadU32(c.A1 - 15432);
			c.V0 = mem.ReadU32(c.A1 + 12);
			bool stopped = false;
			// Probing runs only while the Y velocity is zero or positive; a negative velocity goes
			// straight to the flag set at the end.
			if ((int)c.V0 >= 0) {
				c.S3 = 0;
				c.S7 = 2147745792;
				c.S7 = c.S7 - 14404;
				// S6 is 0xEFFFFFFF, the complement of the 0x10000000 bit set at the end, so every
				// stop clears that bit in +52 instead of setting it.
				c.S6 = 4026466304;
				c.S6 = c.S6 | 0xFFFF;
				c.S4 = mem.ReadU16(c.A1 + 2);
				c.S5 = mem.ReadU16(c.A1 + 6);
				// Makes up to four probes. The (dx, dy) halfword pairs at A0 add cumulatively to
				// S4/S5, starting from the entity's +2/+6. Each probe calls the global function
				// pointer with x, y, the buffer at SP+16 and A3 = 0.
				do {
					Interrupts.Poll(c, m);
					c.V1 = mem.ReadU16(c.S2);
					c.S2 = c.S2 + 2;
					c.A2 = c.SP + 16;
					c.A3 = 0;
					c.V0 = mem.ReadU16(c.S2);
					c.V1 = c.S4 + c.V1;
					c.S4 = c.V1;
					c.V0 = c.S5 + c.V0;
					c.S5 = c.V0;
					c.V1 = c.V1 << 16;
					c.S1 = (uint)((int)c.V1 >> 16);
					c.A0 = c.S1;
					c.V0 = c.V0 << 16;
					c.S0 = (uint)((int)c.V0 >> 16);
					c.V0 = mem.ReadU32(c.S7);
					c.A1 = c.S0;
					c.RA = 0x801C9868;
					Dispatcher.Call(c, m, c.V0);
					c.A0 = mem.ReadU32(c.SP + 16);
					c.V0 = c.A0 & 0x8000;
					bool checkSides = true;
					// Bit 0x8000 of the result gets special handling only on the second probe (S3
					// == 1); otherwise bits 0x5 decide.
					if (c.V0 == 0) {
						c.S2 = c.S2 + 2;
						c.V0 = c.A0 & 0x5;
					} else {
						c.S2 = c.S2 + 2;
						c.V0 = c.S3 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V1 = 1;
						if (c.V0 != c.V1) {
							c.V0 = c.A0 & 0x5;
						} else {
							c.V0 = c.A0 & 0x5;
							c.V0 = c.A0 & 0x1;
							checkSides = false;
							// If bit 0 is set, a probe at Y-8 fills SP+56. If that probe's bit 0
							// is clear, the entity lands: velocities are zeroed, Y gains 4 plus
							// the halfword 24 bytes into the first result, and V0 is 1.
							if (c.V0 == 0) {
								c.V0 = c.S3 + 1;
							} else {
								c.V0 = c.S3 + 1;
								c.A0 = c.S1;
								c.A1 = c.S0 - 8;
								c.A2 = c.SP + 56;
								c.V0 = mem.ReadU32(c.S7);
								c.A3 = 0;
								c.RA = 0x801C98B8;
								Dispatcher.Call(c, m, c.V0);
								c.V0 = mem.ReadU32(c.SP + 56);
								c.V0 = c.V0 & 0x1;
								if (c.V0 != 0) {
									c.V0 = c.S3 + 1;
								} else {
									c.V0 = c.S3 + 1;
									c.A1 = 2147942400;
									c.A1 = mem.ReadU32(c.A1 - 15432);
									c.A2 = mem.ReadU16(c.SP + 40);
									c.A0 = mem.ReadU16(c.A1 + 6);
									c.V1 = mem.ReadU32(c.A1 + 52);
									c.V0 = 1;
									mem.WriteU32(c.A1 + 8, 0);
									mem.WriteU32(c.A1 + 12, 0);
									c.A0 = c.A0 + 4;
									c.A0 = c.A0 + c.A2;
									c.V1 = c.V1 & c.S6;
									mem.WriteU16(c.A1 + 6, (ushort)c.A0);
									mem.WriteU32(c.A1 + 52, c.V1);
									stopped = true;
									break;
								}
							}
						}
					}
					if (checkSides) {
						if (c.V0 == 0) {
							c.V0 = c.S3 + 1;
						} else {
							c.V0 = c.S3 + 1;
							c.V0 = c.S3 << 16;
							c.V0 = (uint)((int)c.V0 >> 16);
							c.V1 = 1;
							// The second probe never takes the side path; it only advances.
							if (c.V0 == c.V1) {
								c.V0 = c.S3 + 1;
							} else {
								c.V0 = c.S3 + 1;
								c.V0 = c.A0 & 0x4;
								// Flag 0x4 stops the loop without touching position or velocity
								// and returns V0 = 4.
								if (c.V0 != 0) {
									c.V0 = 4;
									c.A0 = 2147942400;
									c.A0 = mem.ReadU32(c.A0 - 15432);
									c.V1 = mem.ReadU32(c.A0 + 52);
									c.V1 = c.V1 & c.S6;
									mem.WriteU32(c.A0 + 52, c.V1);
									stopped = true;
									break;
								}
								// Otherwise the code probes at Y-8; a clear bit 0 lands the entity
								// as above but without the extra 4.
								c.V0 = 4;
								c.A0 = c.S4 << 16;
								c.A0 = (uint)((int)c.A0 >> 16);
								c.A1 = c.S5 << 16;
								c.A1 = (uint)((int)c.A1 >> 16);
								c.A1 = c.A1 - 8;
								c.A2 = c.SP + 56;
								c.V0 = 2147745792;
								c.V0 = mem.ReadU32(c.V0 - 14404);
								c.A3 = 0;
								c.RA = 0x801C997C;
								Dispatcher.Call(c, m, c.V0);
								c.V0 = mem.ReadU32(c.SP + 56);
								c.V0 = c.V0 & 0x1;
								if (c.V0 != 0) {
									c.V0 = c.S3 + 1;
								} else {
									c.V0 = c.S3 + 1;
									c.A1 = 2147942400;
									c.A1 = mem.ReadU32(c.A1 - 15432);
									c.A2 = mem.ReadU16(c.SP + 40);
									c.V1 = mem.ReadU16(c.A1 + 6);
									c.A0 = mem.ReadU32(c.A1 + 52);
									c.V0 = 1;
									mem.WriteU32(c.A1 + 8, 0);
									mem.WriteU32(c.A1 + 12, 0);
									c.V1 = c.V1 + c.A2;
									c.A0 = c.A0 & c.S6;
									mem.WriteU16(c.A1 + 6, (ushort)c.V1);
									mem.WriteU32(c.A1 + 52, c.A0);
									stopped = true;
									break;
								}
							}
						}
					}
					// S3 counts probes; the loop ends after index 3.
					c.S3 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 4 ? 1 : 0);
				} while (c.V0 != 0);
			}
			// Reached when the velocity was negative or all four probes passed without a stop:
			// sets 0x10000000 in +52 and returns V0 = 0.
			if (!stopped) {
				c.V1 = 2147942400;
				c.V1 = mem.ReadU32(c.V1 - 15432);
				c.V0 = 0;
				c.A0 = mem.ReadU32(c.V1 + 52);
				c.A1 = 268435456;
				c.A0 = c.A0 | c.A1;
				mem.WriteU32(c.V1 + 52, c.A0);
			}
			c.RA = mem.ReadU32(c.SP + 128);
			c.S7 = mem.ReadU32(c.SP + 124);
			c.S6 = mem.ReadU32(c.SP + 120);
			c.S5 = mem.ReadU32(c.SP + 116);
			c.S4 = mem.ReadU32(c.SP + 112);
			c.S3 = mem.ReadU32(c.SP + 108);
			c.S2 = mem.ReadU32(c.SP + 104);
			c.S1 = mem.ReadU32(c.SP + 100);
			c.S0 = mem.ReadU32(c.SP + 96);
			c.SP = c.SP + 136;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc2_dai(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory) m;
			c.SP = c.SP - 72;
			mem.WriteU32(c.SP + 56, c.S0);
			c.S0 = c.A0;
			c.A2 = c.SP + 16;
			c.V1 = 2147942400;
			c.V1 = mem.ReadU32(c.V1 - 15432);
			c.A3 = 0;
			mem.WriteU32(c.SP + 68, c.RA);
			mem.WriteU32(c.SP + 64, c.S2);
			mem.WriteU32(c.SP + 60, c.S1);
			c.V0 = mem.ReadU32(c.V1 + 0);
			c.A0 = mem.ReadU32(c.V1 + 8);
			c.T0 = mem.ReadU16(c.V1 + 6);
			c.V0 = c.V0 + c.A0;
			c.T0 = c.T0 + 3;
			mem.WriteU32(c.V1, c.V0);
			mem.WriteU16(c.V1 + 6, (ushort)c.T0);
			c.V1 = mem.ReadU16(c.V1 + 2);
			c.V0 = mem.ReadU16(c.S0);
			c.S0 = c.S0 + 2;
			c.S1 = c.V1 + c.V0;
			c.A0 = c.S1 << 16;
			c.V0 = mem.ReadU16(c.S0);
			c.A0 = (uint)((int)c.A0 >> 16);
			c.T0 = c.T0 + c.V0;
			c.A1 = c.T0 << 16;
			c.A1 = (uint)((int)c.A1 >> 16);
			c.V0 = 2147745792;
			c.V0 = mem.ReadU32(c.V0 - 14404);
			c.S2 = c.T0;
			c.RA = 0x801C9AA8;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16);
			c.V0 = c.V0 & 0x1;
			if (c.V0 == 0) {
				c.S0 = c.S0 + 2;
				c.V0 = 0;
			} else {
				c.S0 = c.S0 + 2;
				c.V0 = 2147942400;
				c.V0 = mem.ReadU32(c.V0 - 15432);
				// Y is adjusted by the halfword 24 bytes into the result buffer, the same field
				// UnkCollisionFunc3 uses.
				c.A0 = mem.ReadU16(c.SP + 40);
				c.V1 = mem.ReadU16(c.V0 + 6);
				c.A1 = mem.ReadU32(c.V0 + 8);
				c.V1 = c.V1 + c.A0;
				if (c.A1 == 0) {
					mem.WriteU16(c.V0 + 6, (ushort)c.V1);
					c.V0 = 1;
				} else {
					mem.WriteU16(c.V0 + 6, (ushort)c.V1);
					// The side probe X is x + t[0], minus t[2] for negative velocity and plus t[2]
					// otherwise. Its Y is y + 3 + t[1] + t[3] - 7, and the follow-up probe uses +8
					// instead.
					if ((int)c.A1 < 0) {
						c.V0 = mem.ReadU16(c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.S1 - c.V0;
					} else {
						c.V0 = mem.ReadU16(c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.V0 + c.S1;
					}
					c.V0 = c.V0 << 16;
					c.S1 = (uint)((int)c.V0 >> 16);
					c.A0 = c.S1;
					c.A2 = c.SP + 16;
					c.V0 = mem.ReadU16(c.S0);
					c.A3 = 0;
					c.S0 = c.S2 + c.V0;
					c.A1 = c.S0 - 7;
					c.S2 = 2147745792;
					c.S2 = c.S2 - 14404;
					c.A1 = c.A1 << 16;
					c.V0 = mem.ReadU32(c.S2);
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801C9B44;
					Dispatcher.Call(c, m, c.V0);
					c.V1 = mem.ReadU32(c.SP + 16);
					c.V0 = c.V1 & 0x1;
					bool pushBack = false;
					// If both side probes find bit 0 clear, the X step is undone and V0 is 128. If
					// only the second finds it set, V0 is 97 when 0x8000 is also set and 1
					// otherwise.
					if (c.V0 == 0) {
						c.V1 = c.V1 & 0x8002;
						c.A0 = c.S1;
						c.A1 = c.S0 + 8;
						c.A1 = c.A1 << 16;
						c.A1 = (uint)((int)c.A1 >> 16);
						c.A2 = c.SP + 16;
						c.V0 = mem.ReadU32(c.S2);
						c.A3 = 0;
						c.RA = 0x801C9BA4;
						Dispatcher.Call(c, m, c.V0);
						c.V1 = mem.ReadU32(c.SP + 16);
						c.V0 = c.V1 & 0x1;
						if (c.V0 == 0) {
							c.V1 = c.V1 & 0x8000;
							c.V1 = 2147942400;
							c.V1 = mem.ReadU32(c.V1 - 15432);
							c.A0 = mem.ReadU32(c.V1 + 0);
							c.A1 = mem.ReadU32(c.V1 + 8);
							c.V0 = 128;
							pushBack = true;
						} else {
							c.V1 = c.V1 & 0x8000;
							if (c.V1 == 0) {
								c.V0 = 1;
							} else {
								c.V0 = 1;
								c.V0 = 97;
							}
						}
					} else {
						c.V1 = c.V1 & 0x8002;
						c.V0 = 2;
						// A first side probe with flags & 0x8002 exactly 2 undoes the X step and
						// returns 255; any other hit returns 97.
						if (c.V1 != c.V0) {
							c.V0 = 97;
						} else {
							c.V0 = 97;
							c.V1 = 2147942400;
							c.V1 = mem.ReadU32(c.V1 - 15432);
							c.A0 = mem.ReadU32(c.V1 + 0);
							c.A1 = mem.ReadU32(c.V1 + 8);
							c.V0 = 255;
							pushBack = true;
						}
					}
					// Subtracts the velocity added at the start, restoring the X word as it was
					// before the call.
					if (pushBack) {
						mem.WriteU32(c.V1 + 8, 0);
						c.A0 = c.A0 - c.A1;
						mem.WriteU32(c.V1 + 0, c.A0);
					}
				}
			}
			c.RA = mem.ReadU32(c.SP + 68);
			c.S2 = mem.ReadU32(c.SP + 64);
			c.S1 = mem.ReadU32(c.SP + 60);
			c.S0 = mem.ReadU32(c.SP + 56);
			c.SP = c.SP + 72;
		}
	}
}
