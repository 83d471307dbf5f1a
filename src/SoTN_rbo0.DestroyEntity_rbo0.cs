/*
 * Entity helpers that work on 188-byte entity records through the CpuContext registers and
 * PSMemory. They clear one record or a range of them, set a respawn bitmap bit, and step
 * frame-duration animation scripts. They also measure offsets to the record at the entity table
 * base, apply velocity and gravity, and probe collision through a function pointer kept in a fixed
 * global slot. Arguments arrive in A0–A2 and results come back in V0; callee-saved S registers and
 * RA are spilled to a frame carved from SP and restored before returning. Most helpers read the
 * entity to act on from one fixed global pointer rather than from an argument.
 */
namespace Recompiled {
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Memory;
	using ZalriVel.Runtime.Dispatch;
	using ZalriVel.Runtime;
	
	public static unsafe partial class SoTN_rbo0 {
		/// <summary>
		/// Clears the 188-byte entity record at A0. If bit 0x800000 of its flag word at +52 is set,
		/// it first calls the function whose pointer sits in a fixed global slot, passing the
		/// record's word at +100.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DestroyEntity_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24u;
			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 20u, c.RA);
			// The flags must be tested here, because the clearing loop below wipes them.
			c.V0 = a.ReadU32(c.S0 + 52u);
			c.V1 = 8388608u;
			c.V0 = c.V0 & c.V1;
			if (c.V0 != 0u) {
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14412u);
				c.A0 = a.ReadU32(c.S0 + 100u);
				c.RA = 0x8019D4B4;
				Dispatcher.Call(c, m, c.V0);
			}
			// S0 kept the record across the call. The loop writes words at +0, +4 … +184 while V1
			// counts 1 to 47, so it clears 47 × 4 = 188 bytes, the same stride
			// DestroyEntitiesFromIndex steps by.
			c.A0 = c.S0;
			c.A1 = 47u;
			c.V1 = 0u;
			while (true) {
				Interrupts.Poll(c, m);
				a.WriteU32(c.A0 + 0u, 0u);
				c.V1 = c.V1 + 1u;
				c.V0 = (uint)((int)(c.V1) < (int)(c.A1) ? 1 : 0);
				if (c.V0 == 0u) {
					break;
				}
				c.A0 = c.A0 + 4u;
			}
			c.A0 = c.A0 + 4u;
			c.RA = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
		
		/// <summary>
		/// Destroys every record from a signed 16-bit index up to a fixed end address, calling
		/// DestroyEntity on each in turn.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void DestroyEntitiesFromIndex_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 32u;
			// Sign-extends the index, then forms index × 188 with shifts: ((3i << 4) − i) << 2 =
			// 47i × 4. Index 2 gives 376 bytes past the table base.
			c.A0 = c.A0 << 16;
			c.A0 = (uint)((int)(c.A0) >> 16);
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 4;
			c.V0 = c.V0 - c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2147942400u;
			c.V1 = c.V1 + 13272u;
			a.WriteU32(c.SP + 16u, c.S0);
			// S0 is the first record to clear. The end bound is compared unsigned, so an index
			// whose record starts at or past the end destroys nothing.
			c.S0 = c.V0 + c.V1;
			c.V1 = 2148007936u;
			c.V1 = c.V1 - 4324u;
			c.V0 = (uint)(c.S0 < c.V1 ? 1 : 0);
			a.WriteU32(c.SP + 24u, c.RA);
			if (c.V0 != 0u) {
				// S1 is callee-saved and holds the end bound across the DestroyEntity calls, so it
				// is spilled on both paths before the shared restore reloads it.
				a.WriteU32(c.SP + 20u, c.S1);
				c.S1 = c.V1;
				do {
					Interrupts.Poll(c, m);
					c.A0 = c.S0;
					c.RA = 0x8019D53C;
					DestroyEntity_rbo0(c, m);
					c.S0 = c.S0 + 188u;
					c.V0 = (uint)(c.S0 < c.S1 ? 1 : 0);
				} while (c.V0 != 0u);
			} else {
				a.WriteU32(c.SP + 20u, c.S1);
			}
			c.RA = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		
		/// <summary>
		/// Sets a bit in a fixed bitmap keyed by the halfword at +50 of the entity at A0; a value
		/// of 0 leaves the bitmap untouched. A value n sets bit (n−1)&amp;31 of word
		/// (n−1)&gt;&gt;5, so n = 40 sets bit 7 of the word at byte offset 4.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void PreventEntityFromRespawning_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.A0 = a.ReadU16(c.A0 + 50u);
			if (c.A0 == 0u) {
				c.A0 = c.A0 - 1u;
				return;
			}
			c.A0 = c.A0 - 1u;
			c.V1 = c.A0 >> 5;
			c.V1 = c.V1 & 65535u;
			c.V0 = 2148073472u;
			c.V0 = c.V0 + 29736u;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.A0 = c.A0 & 31u;
			c.V0 = 1u;
			c.A1 = a.ReadU32(c.V1 + 0u);
			c.V0 = c.V0 << (int)((c.A0) & 31);
			c.V0 = c.V0 | c.A1;
			a.WriteU32(c.V1 + 0u, c.V0);
		}
		
		/// <summary>
		/// Steps a frame script at A0 for the entity at A1. The script is byte pairs (duration,
		/// frame); halfword +80 is the next pair index, signed +82 the remaining ticks, and +86 the
		/// current frame. Returns 1 while a frame lasts, 129 when a new pair starts, and 0 either
		/// when a zero duration rewinds to pair 0 or when a 255 duration stops without writing
		/// anything.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void AnimateEntity_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.A3 = 0u;
			// The index is doubled and masked to 16 bits to give the byte offset of the next pair.
			c.V0 = a.ReadU16(c.A1 + 80u);
			c.V1 = (uint)(short)(a.ReadU16(c.A1 + 82u));
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 & 65535u;
			if (c.V1 != 0u) {
				c.A2 = c.A0 + c.V0;
			} else {
				c.A2 = c.A0 + c.V0;
				c.V1 = a.ReadU8(c.A2 + 0u);
				c.V0 = 255u;
				// A zero duration ends the script: index and timer reset, pair 0 loads, and the
				// index moves to 1. This path returns without counting down, whereas the new-pair
				// path spends one tick at once.
				if (c.V1 == 0u) {
					c.A2 = c.A0;
					a.WriteU16(c.A1 + 80u, (ushort)(0));
					a.WriteU16(c.A1 + 82u, (ushort)(0));
					c.V1 = a.ReadU8(c.A2 + 0u);
					c.V0 = 0u;
					a.WriteU16(c.A1 + 82u, (ushort)(c.V1));
					c.V1 = a.ReadU16(c.A1 + 80u);
					c.A0 = a.ReadU8(c.A2 + 1u);
					c.V1 = c.V1 + 1u;
					a.WriteU16(c.A1 + 80u, (ushort)(c.V1));
					a.WriteU16(c.A1 + 86u, (ushort)(c.A0));
					return;
				}
				c.A3 = 128u;
				if (c.V1 == c.V0) {
					c.V0 = 0u;
					return;
				}
				// Loads the next pair, advances the index, and falls into the countdown with A3 =
				// 128, so the result becomes 129.
				c.V0 = a.ReadU8(c.A2 + 0u);
				c.A2 = c.A2 + 1u;
				a.WriteU16(c.A1 + 82u, (ushort)(c.V0));
				c.V1 = a.ReadU8(c.A2 + 0u);
				c.V0 = a.ReadU16(c.A1 + 80u);
				c.A2 = c.A2 + 1u;
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.A1 + 80u, (ushort)(c.V0));
				a.WriteU16(c.A1 + 86u, (ushort)(c.V1));
			}
			// Countdown shared by the running and new-pair cases; the byte before A2 is the frame
			// of the pair just consumed. With script {3,10, 2,11, 0} and a zeroed entity, the
			// calls return 129, 1, 1 showing frame 10, then 129, 1 showing 11, then 0 after
			// rewinding with a timer of 3.
			c.V1 = a.ReadU16(c.A1 + 82u);
			c.V0 = c.A3 | 1u;
			c.V1 = c.V1 - 1u;
			a.WriteU16(c.A1 + 82u, (ushort)(c.V1));
			c.V1 = a.ReadU8(c.A2 - 1u);
			c.V0 = c.V0 & 255u;
			a.WriteU16(c.A1 + 86u, (ushort)(c.V1));
		}
		
		/// <summary>
		/// Same frame-script stepping as AnimateEntity, but each rewind calls Random_rbo0 and
		/// stores (V0 × (A2 &amp; 255)) &gt;&gt; 8 in byte +187. That extra is added to every
		/// duration until the next rewind. Return codes match AnimateEntity: 1, 129, or 0 on rewind
		/// or a 255 duration.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkAnimFunc_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 32u;
			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A1;
			a.WriteU32(c.SP + 28u, c.RA);
			a.WriteU32(c.SP + 24u, c.S2);
			a.WriteU32(c.SP + 20u, c.S1);
			c.V0 = a.ReadU16(c.S0 + 80u);
			c.A1 = 0u;
			c.V0 = c.V0 << 1;
			c.V0 = c.V0 & 65535u;
			c.S1 = c.A0 + c.V0;
			c.V0 = (uint)(short)(a.ReadU16(c.S0 + 82u));
			if (c.V0 != 0u) {
				c.S2 = c.A2;
			} else {
				// S2 keeps the range from A2 across the Random_rbo0 call on the rewind path.
				c.S2 = c.A2;
				c.V1 = a.ReadU8(c.S1 + 0u);
				if (c.V1 == 0u) {
					c.V0 = 255u;
				} else {
					c.V0 = 255u;
					if (c.V1 != c.V0) {
						c.A1 = 128u;
					} else {
						c.A1 = 128u;
						c.V0 = 0u;
						goto L_restore;
					}
					// A new pair's duration gets the stored random extra added before the shared
					// countdown.
					c.V0 = a.ReadU8(c.S1 + 0u);
					c.S1 = c.S1 + 1u;
					c.V1 = a.ReadU8(c.S0 + 187u);
					c.V0 = c.V0 + c.V1;
					a.WriteU16(c.S0 + 82u, (ushort)(c.V0));
					c.V1 = a.ReadU8(c.S1 + 0u);
					c.V0 = a.ReadU16(c.S0 + 80u);
					c.S1 = c.S1 + 1u;
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.S0 + 80u, (ushort)(c.V0));
					a.WriteU16(c.S0 + 86u, (ushort)(c.V1));
					goto L_countdown;
				}
				// Rewind: index and timer are zeroed and the script pointer goes back to its start
				// before a fresh extra is drawn.
				c.S1 = c.A0;
				a.WriteU16(c.S0 + 80u, (ushort)(0));
				a.WriteU16(c.S0 + 82u, (ushort)(0));
				c.RA = 0x8019D704;
				Random_rbo0(c, m);
				// With V0 = 128 from Random_rbo0 and A2 = 64, the extra is 8192 >> 8 = 32, so
				// every duration this cycle grows by 32. The product is signed and only its low
				// byte is stored.
				c.V1 = c.S2 & 255u;
				{ long p = (long)((int)(c.V1)) * (long)((int)(c.V0)); c.LO = (uint)p; c.HI = (uint)(p >> 32); }
				c.V0 = c.LO;
				c.V0 = (uint)((int)(c.V0) >> 8);
				a.WriteU8(c.S0 + 187u, (byte)(c.V0));
				c.V1 = a.ReadU8(c.S1 + 0u);
				c.A0 = a.ReadU8(c.S0 + 187u);
				c.V0 = 0u;
				c.V1 = c.V1 + c.A0;
				a.WriteU16(c.S0 + 82u, (ushort)(c.V1));
				c.V1 = a.ReadU16(c.S0 + 80u);
				c.A0 = a.ReadU8(c.S1 + 1u);
				c.V1 = c.V1 + 1u;
				a.WriteU16(c.S0 + 80u, (ushort)(c.V1));
				a.WriteU16(c.S0 + 86u, (ushort)(c.A0));
				// The rewind path skips the countdown, as in AnimateEntity.
				goto L_restore;
			}
			L_countdown:
			c.V1 = a.ReadU16(c.S0 + 82u);
			c.V0 = c.A1 | 1u;
			c.V1 = c.V1 - 1u;
			a.WriteU16(c.S0 + 82u, (ushort)(c.V1));
			c.V1 = a.ReadU8(c.S1 - 1u);
			c.V0 = c.V0 & 255u;
			a.WriteU16(c.S0 + 86u, (ushort)(c.V1));
			L_restore:
			c.RA = a.ReadU32(c.SP + 28u);
			c.S2 = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 32u;
		}
		
		/// <summary>
		/// Returns the absolute X distance between the current entity and the record at the entity
		/// table base, using their halfwords at +2. Subtraction and the sign test happen in 16 bits
		/// and the result is sign-extended: entity 100 and other 130 give −30, negated to 30.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDistanceToPlayerX_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 15432u);
			c.V1 = a.ReadU16(c.V0 + 2u);
			c.V0 = 2147942400u;
			// 13274 is 2 bytes into the record that DestroyEntitiesFromIndex treats as index 0.
			c.V0 = a.ReadU16(c.V0 + 13274u);
			c.V1 = c.V1 - c.V0;
			// The sign comes from bit 15 of the difference, so it wraps like a 16-bit number; a
			// difference of 32768 comes out as −32768.
			c.V0 = c.V1 << 16;
			if ((int)(c.V0) >= 0) {
				c.A0 = c.V1;
			} else {
				c.A0 = 0u - c.V1;
			}
			c.V0 = c.A0 << 16;
			c.V0 = (uint)((int)(c.V0) >> 16);
		}
		
		/// <summary>
		/// Absolute Y distance between the current entity and the table-base record, from their
		/// signed halfwords at +6. Unlike the X version the difference stays in 32 bits and does
		/// not wrap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetDistanceToPlayerY_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 15432u);
			c.V1 = (uint)(short)(a.ReadU16(c.V0 + 6u));
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)(a.ReadU16(c.V0 + 13278u));
			c.V0 = c.V1 - c.V0;
			if ((int)(c.V0) < 0) {
				c.V0 = 0u - c.V0;
			}
		}
		
		/// <summary>
		/// Returns a 2-bit side code: bit 0 is set when the current entity's X halfword exceeds the
		/// table-base record's, and bit 1 when its Y does (signed compares). Larger X with smaller
		/// Y gives 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void GetSideToPlayer_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)(a.ReadU16(c.V0 + 13274u));
			c.V1 = (uint)(short)(a.ReadU16(c.A0 + 2u));
			c.A1 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)(a.ReadU16(c.V0 + 13278u));
			c.V1 = (uint)(short)(a.ReadU16(c.A0 + 6u));
			c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
			if (c.V0 == 0u) {
				c.A0 = c.A1;
			} else {
				c.A0 = c.A1;
				c.A0 = c.A1 | 2u;
			}
			c.V0 = c.A0;
		}
		
		/// <summary>
		/// Adds the 32-bit velocities at +8 and +12 to the 32-bit positions at +0 and +4 of the
		/// current entity. The +2 and +6 halfwords the other helpers read lie inside these words.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void MoveEntity_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 15432u);
			c.V1 = a.ReadU32(c.V0 + 0u);
			c.A1 = a.ReadU32(c.V0 + 8u);
			c.A0 = a.ReadU32(c.V0 + 4u);
			c.A2 = a.ReadU32(c.V0 + 12u);
			c.V1 = c.V1 + c.A1;
			c.A0 = c.A0 + c.A2;
			a.WriteU32(c.V0 + 0u, c.V1);
			a.WriteU32(c.V0 + 4u, c.A0);
		}
		
		/// <summary>
		/// Adds 16384 to the current entity's Y velocity at +12 unless it already exceeds 393215
		/// (327680 | 65535, signed). For example, 376832 becomes 393216 and then stops growing, so
		/// this call never pushes the velocity past 409599.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void FallEntity_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 - 15432u);
			c.V0 = 327680u;
			c.V1 = a.ReadU32(c.A0 + 12u);
			c.V0 = c.V0 | 65535u;
			c.V0 = (uint)((int)(c.V0) < (int)(c.V1) ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = c.V1 + 16384u;
				return;
			}
			c.V0 = c.V1 + 16384u;
			a.WriteU32(c.A0 + 12u, c.V0);
		}
		
		/// <summary>
		/// Applies velocity and gravity to the current entity. Unless its Y velocity is negative,
		/// it then probes up to four points offset from its position by the halfword pairs at A0.
		/// Returns 1 after snapping Y and zeroing both velocities, 4 when a probe reports bit 4, or
		/// 0 after setting flag 0x10000000 at +52 when no point matches; both non-zero results
		/// clear that flag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc3_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 136u;
			a.WriteU32(c.SP + 104u, c.S2);
			c.S2 = c.A0;
			a.WriteU32(c.SP + 128u, c.RA);
			a.WriteU32(c.SP + 124u, c.S7);
			a.WriteU32(c.SP + 120u, c.S6);
			a.WriteU32(c.SP + 116u, c.S5);
			a.WriteU32(c.SP + 112u, c.S4);
			a.WriteU32(c.SP + 108u, c.S3);
			a.WriteU32(c.SP + 100u, c.S1);
			a.WriteU32(c.SP + 96u, c.S0);
			c.RA = 0x8019D8BC;
			MoveEntity_rbo0(c, m);
			c.RA = 0x8019D8C4;
			FallEntity_rbo0(c, m);
			c.A1 = 2147942400u;
			c.A1 = a.ReadU32(c.A1 - 15432u);
			c.V0 = a.ReadU32(c.A1 + 12u);
			if ((int)(c.V0) >= 0) {
				c.S3 = 0u;
				// S7 holds the slot address so the probe pointer is reread before each call. S6 =
				// 0xEFFFFFFF masks out the 0x10000000 flag.
				c.S7 = 2147745792u;
				c.S7 = c.S7 - 14404u;
				c.S6 = 4026466304u;
				c.S6 = c.S6 | 65535u;
				// S4/S5 start at the entity's X/Y halfwords and accumulate each pair, so offsets
				// are relative to the previous probe: pairs (0,8),(4,0) probe (x, y+8) and then
				// (x+4, y+8).
				c.S4 = a.ReadU16(c.A1 + 2u);
				c.S5 = a.ReadU16(c.A1 + 6u);
				do {
					Interrupts.Poll(c, m);
					c.V1 = a.ReadU16(c.S2 + 0u);
					c.S2 = c.S2 + 2u;
					// Each probe fills a buffer at SP+16. Its first word is tested with masks
					// 0x8000, 5, 4 and 1, and its halfword at SP+40 is the Y adjustment applied on
					// a snap.
					c.A2 = c.SP + 16u;
					c.A3 = 0u;
					c.V0 = a.ReadU16(c.S2 + 0u);
					c.V1 = c.S4 + c.V1;
					c.S4 = c.V1;
					c.V0 = c.S5 + c.V0;
					c.S5 = c.V0;
					c.V1 = c.V1 << 16;
					c.S1 = (uint)((int)(c.V1) >> 16);
					c.A0 = c.S1;
					c.V0 = c.V0 << 16;
					c.S0 = (uint)((int)(c.V0) >> 16);
					c.V0 = a.ReadU32(c.S7 + 0u);
					c.A1 = c.S0;
					c.RA = 0x8019D944;
					Dispatcher.Call(c, m, c.V0);
					c.A0 = a.ReadU32(c.SP + 16u);
					c.V0 = c.A0 & 32768u;
					if (c.V0 == 0u) {
						c.S2 = c.S2 + 2u;
					} else {
						c.S2 = c.S2 + 2u;
						// Only the second point (S3 == 1) acts on a 0x8000 result, and only when
						// bit 0 is also set; the other points go to the side check.
						c.V0 = c.S3 << 16;
						c.V0 = (uint)((int)(c.V0) >> 16);
						c.V1 = 1u;
						if (c.V0 != c.V1) {
							c.V0 = c.A0 & 5u;
							goto L_sideCheck;
						}
						c.V0 = c.A0 & 5u;
						c.V0 = c.A0 & 1u;
						if (c.V0 == 0u) {
							c.V0 = c.S3 + 1u;
							goto L_next;
						}
						// Probes again at Y − 8. If that also reports bit 0 the loop continues;
						// otherwise Y moves by 4 plus the adjustment and the entity stops.
						c.V0 = c.S3 + 1u;
						c.A0 = c.S1;
						c.A1 = c.S0 - 8u;
						c.A2 = c.SP + 56u;
						c.V0 = a.ReadU32(c.S7 + 0u);
						c.A3 = 0u;
						c.RA = 0x8019D994;
						Dispatcher.Call(c, m, c.V0);
						c.V0 = a.ReadU32(c.SP + 56u);
						c.V0 = c.V0 & 1u;
						if (c.V0 != 0u) {
							c.V0 = c.S3 + 1u;
							goto L_next;
						}
						c.V0 = c.S3 + 1u;
						c.A1 = 2147942400u;
						c.A1 = a.ReadU32(c.A1 - 15432u);
						c.A2 = a.ReadU16(c.SP + 40u);
						c.A0 = a.ReadU16(c.A1 + 6u);
						c.V1 = a.ReadU32(c.A1 + 52u);
						c.V0 = 1u;
						a.WriteU32(c.A1 + 8u, 0u);
						a.WriteU32(c.A1 + 12u, 0u);
						c.A0 = c.A0 + 4u;
						c.A0 = c.A0 + c.A2;
						c.V1 = c.V1 & c.S6;
						a.WriteU16(c.A1 + 6u, (ushort)(c.A0));
						a.WriteU32(c.A1 + 52u, c.V1);
						goto L_restore;
					}
					c.V0 = c.A0 & 5u;
					// Side check for points other than the second: with bit 4 set it clears the
					// flag and returns 4. With only bit 0 set it repeats the Y − 8 probe and snaps
					// by the adjustment without the extra 4.
					L_sideCheck:
					if (c.V0 == 0u) {
						c.V0 = c.S3 + 1u;
					} else {
						c.V0 = c.S3 + 1u;
						c.V0 = c.S3 << 16;
						c.V0 = (uint)((int)(c.V0) >> 16);
						c.V1 = 1u;
						if (c.V0 == c.V1) {
							c.V0 = c.S3 + 1u;
						} else {
							c.V0 = c.S3 + 1u;
							c.V0 = c.A0 & 4u;
							if (c.V0 == 0u) {
								c.V0 = 4u;
							} else {
								c.V0 = 4u;
								c.A0 = 2147942400u;
								c.A0 = a.ReadU32(c.A0 - 15432u);
								c.V1 = a.ReadU32(c.A0 + 52u);
								c.V1 = c.V1 & c.S6;
								a.WriteU32(c.A0 + 52u, c.V1);
								goto L_restore;
							}
							c.A0 = c.S4 << 16;
							c.A0 = (uint)((int)(c.A0) >> 16);
							c.A1 = c.S5 << 16;
							c.A1 = (uint)((int)(c.A1) >> 16);
							c.A1 = c.A1 - 8u;
							c.A2 = c.SP + 56u;
							c.V0 = 2147745792u;
							c.V0 = a.ReadU32(c.V0 - 14404u);
							c.A3 = 0u;
							c.RA = 0x8019DA58;
							Dispatcher.Call(c, m, c.V0);
							c.V0 = a.ReadU32(c.SP + 56u);
							c.V0 = c.V0 & 1u;
							if (c.V0 != 0u) {
								c.V0 = c.S3 + 1u;
							} else {
								c.V0 = c.S3 + 1u;
								c.A1 = 2147942400u;
								c.A1 = a.ReadU32(c.A1 - 15432u);
								c.A2 = a.ReadU16(c.SP + 40u);
								c.V1 = a.ReadU16(c.A1 + 6u);
								c.A0 = a.ReadU32(c.A1 + 52u);
								c.V0 = 1u;
								a.WriteU32(c.A1 + 8u, 0u);
								a.WriteU32(c.A1 + 12u, 0u);
								c.V1 = c.V1 + c.A2;
								c.A0 = c.A0 & c.S6;
								a.WriteU16(c.A1 + 6u, (ushort)(c.V1));
								a.WriteU32(c.A1 + 52u, c.A0);
								goto L_restore;
							}
						}
					}
					// S3 counts 0 to 3, and the table pointer has moved 4 bytes per point.
					L_next:
					c.S3 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)(c.V0) >> 16);
					c.V0 = (uint)((int)(c.V0) < 4 ? 1 : 0);
				} while (c.V0 != 0u);
			}
			// Reached when the Y velocity was negative or no point matched.
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 - 15432u);
			c.V0 = 0u;
			c.A0 = a.ReadU32(c.V1 + 52u);
			c.A1 = 268435456u;
			c.A0 = c.A0 | c.A1;
			a.WriteU32(c.V1 + 52u, c.A0);
			L_restore:
			c.RA = a.ReadU32(c.SP + 128u);
			c.S7 = a.ReadU32(c.SP + 124u);
			c.S6 = a.ReadU32(c.SP + 120u);
			c.S5 = a.ReadU32(c.SP + 116u);
			c.S4 = a.ReadU32(c.SP + 112u);
			c.S3 = a.ReadU32(c.SP + 108u);
			c.S2 = a.ReadU32(c.SP + 104u);
			c.S1 = a.ReadU32(c.SP + 100u);
			c.S0 = a.ReadU32(c.SP + 96u);
			c.SP = c.SP + 136u;
		}
		
		/// <summary>
		/// Moves the current entity by its X velocity, adds 3 to its Y halfword, and probes one
		/// point from the table at A0, returning 0 if the probe reports no bit 0. Otherwise it
		/// applies the probe's Y adjustment and, when X velocity is non-zero, probes sideways in
		/// the direction of motion.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc2_rbo0(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 72u;
			a.WriteU32(c.SP + 56u, c.S0);
			c.S0 = c.A0;
			c.A2 = c.SP + 16u;
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 - 15432u);
			c.A3 = 0u;
			a.WriteU32(c.SP + 68u, c.RA);
			a.WriteU32(c.SP + 64u, c.S2);
			a.WriteU32(c.SP + 60u, c.S1);
			c.V0 = a.ReadU32(c.V1 + 0u);
			c.A0 = a.ReadU32(c.V1 + 8u);
			c.T0 = a.ReadU16(c.V1 + 6u);
			c.V0 = c.V0 + c.A0;
			c.T0 = c.T0 + 3u;
			a.WriteU32(c.V1 + 0u, c.V0);
			a.WriteU16(c.V1 + 6u, (ushort)(c.T0));
			c.V1 = a.ReadU16(c.V1 + 2u);
			// The table holds four halfwords dx0, dy0, dx1, dy1. The first probe is at (X + dx0, Y
			// + 3 + dy0), and S2 keeps that Y for the second pair.
			c.V0 = a.ReadU16(c.S0 + 0u);
			c.S0 = c.S0 + 2u;
			c.S1 = c.V1 + c.V0;
			c.A0 = c.S1 << 16;
			c.V0 = a.ReadU16(c.S0 + 0u);
			c.A0 = (uint)((int)(c.A0) >> 16);
			c.T0 = c.T0 + c.V0;
			c.A1 = c.T0 << 16;
			c.A1 = (uint)((int)(c.A1) >> 16);
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 - 14404u);
			c.S2 = c.T0;
			c.RA = 0x8019DB84;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = a.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u) {
				c.S0 = c.S0 + 2u;
			} else {
				c.S0 = c.S0 + 2u;
				c.V0 = 0u;
				goto L_restore;
			}
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 - 15432u);
			// The Y halfword at +6 gets the adjustment from the buffer halfword at SP+40. Zero X
			// velocity returns 1 with no sideways probe.
			c.A0 = a.ReadU16(c.SP + 40u);
			c.V1 = a.ReadU16(c.V0 + 6u);
			c.A1 = a.ReadU32(c.V0 + 8u);
			c.V1 = c.V1 + c.A0;
			if (c.A1 == 0u) {
				a.WriteU16(c.V0 + 6u, (ushort)(c.V1));
			} else {
				a.WriteU16(c.V0 + 6u, (ushort)(c.V1));
				// dx1 is subtracted when X velocity is negative and added otherwise, so the side
				// probe leads the motion; its Y is S2 + dy1 − 7.
				if ((int)(c.A1) < 0) {
					c.V0 = a.ReadU16(c.S0 + 0u);
					c.S0 = c.S0 + 2u;
					c.V0 = c.S1 - c.V0;
				} else {
					c.V0 = a.ReadU16(c.S0 + 0u);
					c.S0 = c.S0 + 2u;
					c.V0 = c.V0 + c.S1;
				}
				c.V0 = c.V0 << 16;
				c.S1 = (uint)((int)(c.V0) >> 16);
				c.A0 = c.S1;
				c.A2 = c.SP + 16u;
				c.V0 = a.ReadU16(c.S0 + 0u);
				c.A3 = 0u;
				c.S0 = c.S2 + c.V0;
				c.A1 = c.S0 - 7u;
				c.S2 = 2147745792u;
				c.S2 = c.S2 - 14404u;
				c.A1 = c.A1 << 16;
				c.V0 = a.ReadU32(c.S2 + 0u);
				c.A1 = (uint)((int)(c.A1) >> 16);
				c.RA = 0x8019DC20;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = a.ReadU32(c.SP + 16u);
				c.V0 = c.V1 & 1u;
				// On a hit at Y − 7, if mask 0x8002 gives exactly 2 the horizontal step is undone
				// and 255 is returned; otherwise the result is 97.
				if (c.V0 == 0u) {
					c.V1 = c.V1 & 32770u;
				} else {
					c.V1 = c.V1 & 32770u;
					c.V0 = 2u;
					if (c.V1 != c.V0) {
						c.V0 = 97u;
						goto L_restore;
					}
					c.V0 = 97u;
					c.V1 = 2147942400u;
					c.V1 = a.ReadU32(c.V1 - 15432u);
					c.A0 = a.ReadU32(c.V1 + 0u);
					c.A1 = a.ReadU32(c.V1 + 8u);
					c.V0 = 255u;
					goto L_stop;
				}
				// With no hit at Y − 7 it probes at Y + 8. A hit returns 1, or 97 when bit 0x8000
				// is set; a miss undoes the horizontal step and returns 128.
				c.A0 = c.S1;
				c.A1 = c.S0 + 8u;
				c.A1 = c.A1 << 16;
				c.A1 = (uint)((int)(c.A1) >> 16);
				c.A2 = c.SP + 16u;
				c.V0 = a.ReadU32(c.S2 + 0u);
				c.A3 = 0u;
				c.RA = 0x8019DC80;
				Dispatcher.Call(c, m, c.V0);
				c.V1 = a.ReadU32(c.SP + 16u);
				c.V0 = c.V1 & 1u;
				if (c.V0 == 0u) {
					c.V1 = c.V1 & 32768u;
				} else {
					c.V1 = c.V1 & 32768u;
					if (c.V1 == 0u) {
						c.V0 = 1u;
						goto L_restore;
					}
					c.V0 = 1u;
					c.V0 = 97u;
					goto L_restore;
				}
				c.V1 = 2147942400u;
				c.V1 = a.ReadU32(c.V1 - 15432u);
				c.A0 = a.ReadU32(c.V1 + 0u);
				c.A1 = a.ReadU32(c.V1 + 8u);
				c.V0 = 128u;
				// Subtracts the velocity that was read before being zeroed, cancelling the X move
				// applied at the start.
				L_stop:
				a.WriteU32(c.V1 + 8u, 0u);
				c.A0 = c.A0 - c.A1;
				a.WriteU32(c.V1 + 0u, c.A0);
				goto L_restore;
			}
			c.V0 = 1u;
			L_restore:
			c.RA = a.ReadU32(c.SP + 68u);
			c.S2 = a.ReadU32(c.SP + 64u);
			c.S1 = a.ReadU32(c.SP + 60u);
			c.S0 = a.ReadU32(c.SP + 56u);
			c.SP = c.SP + 72u;
		}
	}
}
