/*
 * Runs one entity through a numbered state machine and moves a signed halfword toward a target.
 * func_801A1334 takes the entity pointer in A0 and keeps it in S1. It reads the state halfword at
 * offset 44 and, for states below 7, fetches a code address from a fixed table and branches to the
 * matching block. Most blocks raise the state, so the next call runs the following step. The
 * blocks share a global flag word at offset 3284, a tile buffer pointer and two global halfwords.
 * BO1_ApproachTarget is self-contained and reports arrival in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_bo1 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801A1334(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			// Reserves an 80-byte frame. S0–S3 and RA are saved at offsets 56–72 and restored at
			// L_801A17C0.
			c.SP = c.SP - 80u;
			p.WriteU32(c.SP + 60u, c.S1);
			c.S1 = c.A0;
			p.WriteU32(c.SP + 72u, c.RA);
			p.WriteU32(c.SP + 68u, c.S3);
			p.WriteU32(c.SP + 64u, c.S2);
			p.WriteU32(c.SP + 56u, c.S0);
			c.V1 = p.ReadU16(c.S1 + 44u);
			// States 7 and above skip the table and go straight to the epilogue, doing nothing
			// this call.
			c.V0 = (c.V1 < 7u) ? 1u : 0u;
			if (c.V0 == 0u) {
				c.V0 = c.V1 * 4u;
			} else {
				c.V0 = c.V1 * 4u;
				c.At = 2149187584u;
				c.At = c.At + c.V0;
				// Table entries are 4 bytes, so state 2 reads the word 8 bytes past the table
				// start. The loaded address is then matched against the block starts below.
				c.V0 = p.ReadU32(c.At + 2720u);
				uint d = c.V0;
				if (d <= 2149192844u) {
					if (d == 2149192572u) {
						goto L_801A13C4;
					}
					if (d == 2149192816u) {
						goto L_801A156C;
					}
					if (d == 2149192844u) {
						goto L_801A15BC;
					}
				} else if (d <= 2149193528u) {
					if (d == 2149193436u) {
						goto L_801A1660;
					}
					if (d == 2149193528u) {
						goto L_801A172C;
					}
				} else {
					if (d == 2149193556u) {
						goto L_801A174C;
					}
					if (d == 2149193660u) {
						goto L_801A17A4;
					}
				}
				// A table entry that matches no block is invoked through the dispatcher instead.
				Dispatcher.Call(c, m, c.V0);
				return;
			L_801A13C4:
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 2808u;
				c.RA = 2149192588u;
				BO1_InitializeEntity(c, m);
				// Offset 48 acts as a selector. Offset 86 becomes the selector plus 16, and the
				// selector picks which fixed coordinates are used.
				c.V0 = p.ReadU16(c.S1 + 48u);
				c.V1 = p.ReadU16(c.S1 + 48u);
				c.V0 = c.V0 + 16u;
				if (c.V1 == 0u) {
					p.WriteU16(c.S1 + 86u, (ushort)(c.V0));
				} else {
					p.WriteU16(c.S1 + 86u, (ushort)(c.V0));
					c.V1 = 2147942400u;
					c.V1 = p.ReadU16(c.V1 + 12430u);
					c.V0 = 7u;
					c.V0 = c.V0 - c.V1;
					p.WriteU16(c.S1 + 2u, (ushort)(c.V0));
					c.V1 = 2147942400u;
					c.V1 = p.ReadU16(c.V1 + 12434u);
					c.V0 = 321u;
					goto L_801A14C4;
				}
				c.V1 = 2147942400u;
				c.V1 = p.ReadU16(c.V1 + 12430u);
				// With selector 0, offset 2 becomes 503 minus one global halfword and offset 6
				// becomes 65 minus the other. Nonzero selectors use 7 and 321 instead.
				c.V0 = 503u;
				c.V0 = c.V0 - c.V1;
				p.WriteU16(c.S1 + 2u, (ushort)(c.V0));
				c.V1 = 2147942400u;
				c.V1 = p.ReadU16(c.V1 + 12434u);
				c.V0 = 65u;
			L_801A14C4:
				c.V0 = c.V0 - c.V1;
				p.WriteU16(c.S1 + 6u, (ushort)(c.V0));
				c.A1 = 0u;
				c.A3 = 2149056512u;
				c.A3 = c.A3 + 3252u;
				c.A2 = 2149056512u;
				c.A2 = c.A2 + 3276u;
				// Copies four halfwords from the source table at 3276 into the buffer whose
				// pointer is at global 12420. Destination index i comes from the table at 3252, at
				// selector*8 + i*2, so each selector owns a row of four indices. For example,
				// selector 1 with i = 2 reads 3252+8+4.
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = p.ReadU16(c.A2);
					c.V1 = c.A1 * 2u;
					c.V0 = p.ReadU16(c.S1 + 48u);
					c.A1 = c.A1 + 1u;
					c.V0 = c.V0 * 8u;
					c.V0 = c.V0 + c.A3;
					c.V1 = c.V1 + c.V0;
					c.V0 = p.ReadU16(c.V1);
					c.V1 = 2147942400u;
					c.V1 = p.ReadU32(c.V1 + 12420u);
					c.V0 = c.V0 * 2u;
					c.V0 = c.V0 + c.V1;
					p.WriteU16(c.V0, (ushort)(c.A0));
					c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
					if (c.V0 == 0u) {
						break;
					}
					c.A2 = c.A2 + 2u;
				}
				c.A2 = c.A2 + 2u;
				c.V0 = 2149253120u;
				c.V0 = p.ReadU32(c.V0 + 9080u);
				// A nonzero global word at 9080 destroys the entity right after the copy.
				// Otherwise the shared flag is cleared, offset 36 is set to 95, and control falls
				// into the wait below.
				if (c.V0 == 0u) {
					c.V0 = 95u;
				} else {
					c.V0 = 95u;
					c.A0 = c.S1;
					c.RA = 2149192796u;
					DestroyEntity_bo1(c, m);
					goto L_801A17C0;
				}
				c.At = 2149056512u;
				p.WriteU32(c.At + 3284u, 0u);
				p.WriteU16(c.S1 + 36u, (ushort)(c.V0));
			L_801A156C:
				c.V0 = 2149056512u;
				c.V0 = p.ReadU32(c.V0 + 3284u);
				// Stays in this state while the shared flag word is zero and advances once it
				// becomes nonzero.
				if (c.V0 != 0u) {
					goto L_801A17B0;
				}
				goto L_801A17C0;
			L_801A15BC:
				c.A2 = c.SP + 16u;
				c.A3 = 0u;
				// Adds the velocity at offset 12 to the 32-bit value at offset 4, then grows the
				// velocity by 32768 on every call.
				c.V0 = p.ReadU32(c.S1 + 4u);
				c.V1 = p.ReadU32(c.S1 + 12u);
				c.A0 = (uint)(short)p.ReadU16(c.S1 + 2u);
				c.V0 = c.V0 + c.V1;
				c.V1 = 32768u;
				p.WriteU32(c.S1 + 4u, c.V0);
				c.V0 = p.ReadU32(c.S1 + 12u);
				c.A1 = p.ReadU16(c.S1 + 6u);
				c.V0 = c.V0 + c.V1;
				c.A1 = c.A1 + 32u;
				c.A1 = c.A1 << 16;
				p.WriteU32(c.S1 + 12u, c.V0);
				c.V0 = 2147745792u;
				// Calls a routine whose address is stored in a global. It passes the signed
				// offset-2 coordinate, the offset-6 coordinate plus 32 sign-extended, and a result
				// buffer at SP+16.
				c.V0 = p.ReadU32(c.V0 - 14404u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2149192920u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = p.ReadU32(c.SP + 16u);
				// A nonzero first result word means contact. The halfword at SP+40 is then added
				// to offset 6.
				if (c.V0 != 0u) {
					c.V0 = p.ReadU32(c.S1 + 12u);
					c.V1 = p.ReadU16(c.S1 + 6u);
					c.A0 = p.ReadU16(c.SP + 40u);
					// Negates the velocity and divides it by 4, rounding toward zero. The +3 bias
					// is applied only to negative values before the arithmetic shift. For example,
					// 131072 becomes -131072 and then -32768.
					c.V0 = 0u - c.V0;
					c.A1 = c.V0;
					c.V1 = c.V1 + c.A0;
					p.WriteU16(c.S1 + 6u, (ushort)(c.V1));
					if ((int)c.A1 >= 0) {
						p.WriteU32(c.S1 + 12u, c.A1);
					} else {
						p.WriteU32(c.S1 + 12u, c.A1);
						c.A1 = c.A1 + 3u;
					}
					c.V0 = 2149056512u;
					c.V0 = p.ReadU32(c.V0 + 3284u);
					c.V1 = (uint)((int)c.A1 >> 2);
					c.V0 = c.V0 & 16u;
					// Bit 16 of the shared flag makes sound 1621 play only on the first contact;
					// later contacts skip it.
					if (c.V0 != 0u) {
						p.WriteU32(c.S1 + 12u, c.V1);
					} else {
						p.WriteU32(c.S1 + 12u, c.V1);
						c.A0 = 1621u;
						c.RA = 2149193008u;
						BO1_PlaySfxPositional(c, m);
						c.V0 = 2149056512u;
						c.V0 = p.ReadU32(c.V0 + 3284u);
						c.V0 = c.V0 | 16u;
						c.At = 2149056512u;
						p.WriteU32(c.At + 3284u, c.V0);
					}
					// Both spawns search the entity range from S2 to S2+6016. A zero result just
					// skips that spawn's setup.
					c.S2 = 2148007936u;
					c.S2 = c.S2 - 10152u;
					c.A0 = c.S2;
					c.S3 = c.S2 + 6016u;
					c.A1 = c.S3;
					c.RA = 2149193056u;
					BO1_AllocEntity(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0u) {
						c.A0 = 6u;
					} else {
						c.A0 = 6u;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149193080u;
						Dispatcher.Call(c, m, 2149219468u);
						c.RA = 2149193088u;
						Random_bo1(c, m);
						c.V1 = 16u;
						// Masking the random value to 0..7 and doubling it, then subtracting 8,
						// shifts offset 2 by -8 to +6.
						c.V0 = c.V0 & 7u;
						c.A0 = p.ReadU16(c.S0 + 2u);
						c.V0 = c.V0 * 2u;
						p.WriteU16(c.S0 + 48u, (ushort)(c.V1));
						c.V1 = p.ReadU16(c.S0 + 6u);
						c.A0 = c.A0 - 8u;
						c.A0 = c.A0 + c.V0;
						c.V1 = c.V1 + 32u;
						p.WriteU16(c.S0 + 2u, (ushort)(c.A0));
						p.WriteU16(c.S0 + 6u, (ushort)(c.V1));
					}
					c.A0 = c.S2;
					c.A1 = c.S3;
					c.RA = 2149193144u;
					BO1_AllocEntity(c, m);
					c.S0 = c.V0;
					if (c.S0 == 0u) {
						c.A0 = 23u;
					} else {
						// Kind 23 gets offset 6 raised by 32 and offset 2 moved by +8 for a
						// nonzero selector, or -8 otherwise. It also copies the parent's selector.
						c.A0 = 23u;
						c.A1 = c.S1;
						c.A2 = c.S0;
						c.RA = 2149193168u;
						Dispatcher.Call(c, m, 2149219468u);
						c.V0 = p.ReadU16(c.S0 + 6u);
						c.V0 = c.V0 + 32u;
						p.WriteU16(c.S0 + 6u, (ushort)(c.V0));
						c.V0 = p.ReadU16(c.S1 + 48u);
						if (c.V0 != 0u) {
							c.V0 = p.ReadU16(c.S0 + 2u);
							c.V0 = c.V0 + 8u;
						} else {
							c.V0 = p.ReadU16(c.S0 + 2u);
							c.V0 = c.V0 - 8u;
						}
						p.WriteU16(c.S0 + 2u, (ushort)(c.V0));
						c.V0 = p.ReadU16(c.S1 + 48u);
						p.WriteU16(c.S0 + 48u, (ushort)(c.V0));
					}
					c.V0 = p.ReadU32(c.S1 + 12u);
					// Advances once the rebound velocity is -8191 or closer to zero. A rebound of
					// -32768 stays in this state.
					c.V0 = ((int)c.V0 < -8191) ? 1u : 0u;
					if (c.V0 == 0u) {
						c.V0 = p.ReadU16(c.S1 + 44u);
						c.V0 = c.V0 + 1u;
						p.WriteU16(c.S1 + 44u, (ushort)(c.V0));
					}
				}
				// Byte 132 latches a one-time spawn, checked on every call of this state whether
				// or not contact occurred. The first call with velocity above 262144 creates a
				// kind-23 entity whose selector is the parent's plus 16.
				c.V0 = p.ReadU8(c.S1 + 132u);
				if (c.V0 != 0u) {
					c.V0 = 262144u;
					goto L_801A17C0;
				}
				c.V0 = 262144u;
				c.V1 = p.ReadU32(c.S1 + 12u);
				c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
				if (c.V0 == 0u) {
					c.V0 = 1u;
					goto L_801A17C0;
				}
				c.V0 = 1u;
				p.WriteU8(c.S1 + 132u, (byte)(c.V0));
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 10152u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149193332u;
				BO1_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u) {
					c.A0 = 23u;
					goto L_801A17C0;
				}
				c.A0 = 23u;
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 2149193356u;
				Dispatcher.Call(c, m, 2149219468u);
				c.V0 = p.ReadU16(c.S0 + 6u);
				c.V0 = c.V0 + 16u;
				p.WriteU16(c.S0 + 6u, (ushort)(c.V0));
				c.V0 = p.ReadU16(c.S1 + 48u);
				if (c.V0 != 0u) {
					c.V0 = p.ReadU16(c.S0 + 2u);
					c.V0 = c.V0 + 8u;
				} else {
					c.V0 = p.ReadU16(c.S0 + 2u);
					c.V0 = c.V0 - 8u;
				}
				p.WriteU16(c.S0 + 2u, (ushort)(c.V0));
				c.V0 = p.ReadU16(c.S1 + 48u);
				c.V0 = c.V0 + 16u;
				p.WriteU16(c.S0 + 48u, (ushort)(c.V0));
				goto L_801A17C0;
			L_801A1660:
				c.A1 = 0u;
				c.A3 = 2149056512u;
				c.A3 = c.A3 + 3252u;
				c.A2 = 2149056512u;
				c.A2 = c.A2 + 3268u;
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = p.ReadU16(c.A2);
					c.V1 = c.A1 * 2u;
					c.V0 = p.ReadU16(c.S1 + 48u);
					c.A1 = c.A1 + 1u;
					c.V0 = c.V0 * 8u;
					c.V0 = c.V0 + c.A3;
					c.V1 = c.V1 + c.V0;
					c.V0 = p.ReadU16(c.V1);
					c.V1 = 2147942400u;
					c.V1 = p.ReadU32(c.V1 + 12420u);
					c.V0 = c.V0 * 2u;
					c.V0 = c.V0 + c.V1;
					p.WriteU16(c.V0, (ushort)(c.A0));
					c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
					if (c.V0 == 0u) {
						break;
					}
					c.A2 = c.A2 + 2u;
				}
				c.A2 = c.A2 + 2u;
				goto L_801A17B0;
			L_801A172C:
				c.V0 = 2149056512u;
				// Advances only while the shared flag is zero, the reverse of the earlier wait.
				c.V0 = p.ReadU32(c.V0 + 3284u);
				if (c.V0 != 0u) {
					goto L_801A17C0;
				}
				goto L_801A17B0;
			L_801A174C:
				c.A1 = 0u;
				// Repeats the copy using source table 3276, then advances.
				c.A3 = 2149056512u;
				c.A3 = c.A3 + 3252u;
				c.A2 = 2149056512u;
				c.A2 = c.A2 + 3276u;
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = p.ReadU16(c.A2);
					c.V1 = c.A1 * 2u;
					c.V0 = p.ReadU16(c.S1 + 48u);
					c.A1 = c.A1 + 1u;
					c.V0 = c.V0 * 8u;
					c.V0 = c.V0 + c.A3;
					c.V1 = c.V1 + c.V0;
					c.V0 = p.ReadU16(c.V1);
					c.V1 = 2147942400u;
					c.V1 = p.ReadU32(c.V1 + 12420u);
					c.V0 = c.V0 * 2u;
					c.V0 = c.V0 + c.V1;
					p.WriteU16(c.V0, (ushort)(c.A0));
					c.V0 = ((int)c.A1 < 4) ? 1u : 0u;
					if (c.V0 == 0u) {
						break;
					}
					c.A2 = c.A2 + 2u;
				}
				c.A2 = c.A2 + 2u;
			L_801A17B0:
				c.V0 = p.ReadU16(c.S1 + 44u);
				c.V0 = c.V0 + 1u;
				p.WriteU16(c.S1 + 44u, (ushort)(c.V0));
				goto L_801A17C0;
			L_801A17A4:
				c.V0 = 2147483648u;
				c.V1 = p.ReadU32(c.S1 + 52u);
				c.A0 = p.ReadU16(c.S1 + 6u);
				c.V1 = c.V1 | c.V0;
				c.A0 = c.A0 - 1u;
				p.WriteU32(c.S1 + 52u, c.V1);
				p.WriteU16(c.S1 + 6u, (ushort)(c.A0));
			}
		L_801A17C0:
			c.RA = p.ReadU32(c.SP + 72u);
			c.S3 = p.ReadU32(c.SP + 68u);
			c.S2 = p.ReadU32(c.SP + 64u);
			c.S1 = p.ReadU32(c.SP + 60u);
			c.S0 = p.ReadU32(c.SP + 56u);
			c.SP = c.SP + 80u;
		}
		/// <summary>
		/// Moves the signed halfword at A0 toward target A1 by step A2. Returns 1 in V0 when it
		/// snaps onto the target, and 0 otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO1_ApproachTarget(CpuContext c, IMemory m) {
			PSMemory p = (PSMemory)m;
			c.SP = c.SP - 16u;
			c.A3 = (uint)(short)p.ReadU16(c.A0);
			c.T1 = c.A1;
			c.A1 = c.A1 << 16;
			c.A1 = (uint)((int)c.A1 >> 16);
			c.V0 = c.A2 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V1 = c.A3 - c.A1;
			// When the distance to the target is below the step, the target is stored directly.
			// Example: current 10, target 3, step 4 gives distance 7, so the value becomes 6. On
			// the next call the distance is 3, so 3 is stored and V0 is 1.
			if ((int)c.V1 < 0) {
				c.V1 = 0u - c.V1;
			}
			c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
			if (c.V1 == 0u) {
				c.T0 = c.A3;
			} else {
				c.T0 = c.A3;
				p.WriteU16(c.A0, (ushort)(c.T1));
				c.V0 = 1u;
				goto L_801A24DC;
			}
			c.V0 = ((int)c.A1 < (int)c.A3) ? 1u : 0u;
			if (c.V0 == 0u) {
				c.V0 = c.T0 - c.A2;
			} else {
				c.V0 = c.T0 - c.A2;
				p.WriteU16(c.A0, (ushort)(c.V0));
			}
			// With a positive step only one adjustment fires. Subtracting cannot pass below the
			// target, because that case was already handled by the snap.
			c.V0 = (uint)(short)p.ReadU16(c.A0);
			c.V1 = c.V0;
			c.V0 = ((int)c.V0 < (int)c.A1) ? 1u : 0u;
			if (c.V0 == 0u) {
				c.V0 = c.A2 + c.V1;
			} else {
				c.V0 = c.A2 + c.V1;
				p.WriteU16(c.A0, (ushort)(c.V0));
			}
			c.V0 = 0u;
		L_801A24DC:
			c.SP = c.SP + 16u;
		}
	}
}
