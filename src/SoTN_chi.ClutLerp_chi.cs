/*
 * These routines work on MIPS-style registers held in a CpuContext and on PSMemory. Each one
 * reserves a stack frame, saves the callee-saved registers and RA it uses, and restores them
 * before returning; arguments arrive in A0–A3 and results come back in V0. ClutLerp_chi blends two
 * 16-entry 15-bit colour tables in 4.12 fixed point, uploads each blended step with LoadImage and
 * stores the GetClut result in a halfword table. PlaySfxPositional_chi turns a global object's
 * coordinates into pan and volume and calls a sound routine through a pointer.
 * EntitySoulStealOrb_chi runs a two-step state machine: it spawns an orb, steers it toward an
 * entity at a fixed address and fills a 52-byte record from a frame table.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_chi {
		/// <summary>
		/// A0 points at two halfwords used as the upload x and base y. A1 and A2 index the first
		/// and second 16-entry colour tables, A3 is the step count, and the fifth argument is the
		/// first output slot. A count of zero or less uploads nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClutLerp_chi(CpuContext c, IMemory m) {
			PSMemory r = (PSMemory)m;
			c.SP = c.SP - 0x60u;
			r.WriteU32(c.SP + 0x54u, c.S5);
			// The fifth argument sits at the caller's SP+0x10, which is SP+0x70 after this
			// 0x60-byte frame.
			c.S5 = r.ReadU16(c.SP + 0x70u);
			r.WriteU32(c.SP + 0x48u, c.S2);
			c.S2 = c.A0;
			r.WriteU32(c.SP + 0x40u, c.S0);
			c.S0 = 0u;
			r.WriteU32(c.SP + 0x5Cu, c.RA);
			r.WriteU32(c.SP + 0x58u, c.S6);
			r.WriteU32(c.SP + 0x50u, c.S4);
			r.WriteU32(c.SP + 0x4Cu, c.S3);
			r.WriteU32(c.SP + 0x44u, c.S1);
			c.V1 = r.ReadU16(c.S2);
			c.V0 = 0x10u;
			// The stack rectangle at SP+0x30 holds x, y, width 16 and height 1; the width matches
			// the 16 colours built per step.
			r.WriteU16(c.SP + 0x34u, (ushort)c.V0);
			c.V0 = 0x1u;
			c.S1 = c.A3;
			c.A1 = c.A1 & 0xFFFFu;
			c.A1 = c.A1 << 0x5;
			r.WriteU16(c.SP + 0x36u, (ushort)c.V0);
			c.V0 = 0x80070000u;
			c.V0 = c.V0 - 0x3434u;
			// Each table is 16 halfwords, so index << 5 gives its byte offset; index 2 starts 64
			// bytes past the base.
			c.S4 = c.A1 + c.V0;
			c.A2 = c.A2 & 0xFFFFu;
			c.A2 = c.A2 << 0x5;
			c.S3 = c.A2 + c.V0;
			if ((int)c.S1 <= 0) {
				r.WriteU16(c.SP + 0x30u, (ushort)c.V1);
			} else {
				r.WriteU16(c.SP + 0x30u, (ushort)c.V1);
				// S6 is 1.0 in 4.12 fixed point, and the second table's weight for a step is (step
				// << 12) / count.
				c.S6 = 0x1000u;
				c.V0 = c.S0 << 0xC;
				while (true) {
					Interrupts.Poll(c, m);
					// This is signed division with MIPS results. A zero divisor leaves LO and HI
					// unchanged and calls Break; 0x80000000 / -1 gives LO = 0x80000000 and HI = 0.
					if (c.S1 != 0u) {
						if (c.V0 == 0x80000000u && c.S1 == 0xFFFFFFFFu) {
							c.LO = 0x80000000u;
							c.HI = 0u;
						} else {
							c.LO = (uint)((int)c.V0 / (int)c.S1);
							c.HI = (uint)((int)c.V0 % (int)c.S1);
						}
					}
					if (c.S1 == 0u) {
						Bios.Break(c, m);
					}
					// A divisor of -1 with dividend 0x80000000 also calls Break; with a positive
					// count neither case can happen.
					c.At = 0xFFFFFFFFu;
					if (c.S1 != c.At) {
						c.At = 0x80000000u;
					} else {
						c.At = 0x80000000u;
						if (c.V0 == c.At) {
							Bios.Break(c, m);
						}
					}
					// Example with count 4: step 1 gives T5 = 0x1000/4 = 0x400 and T6 = 0xC00, so
					// 75% of the first table. The last step gives T5 = 0xC00, so the second table
					// is never reached exactly.
					c.T5 = c.LO;
					c.T4 = 0u;
					c.T3 = c.S3;
					c.T2 = c.S4;
					c.T6 = c.S6 - c.T5;
					// Each channel (bits 0–4, 5–9 and 10–14) becomes (a*T6 + b*T5) >> 12, and bit
					// 15 is set if either source has it. With a = 31, b = 0 and T5 = 0x400, the
					// result is (31*3072) >> 12 = 23.
					while (true) {
						Interrupts.Poll(c, m);
						c.A1 = r.ReadU16(c.T2);
						c.V0 = c.A1 & 0x1Fu;
						long mha = (long)(int)c.V0 * (long)(int)c.T6;
						c.LO = (uint)mha;
						c.HI = (uint)((ulong)mha >> 32);
						c.T0 = r.ReadU16(c.T3);
						c.A3 = c.LO;
						c.V0 = c.T0 & 0x1Fu;
						long mhb = (long)(int)c.V0 * (long)(int)c.T5;
						c.LO = (uint)mhb;
						c.HI = (uint)((ulong)mhb >> 32);
						c.A0 = r.ReadU16(c.T2);
						c.T1 = c.LO;
						c.V0 = c.A0 >> 0x5;
						c.V0 = c.V0 & 0x1Fu;
						long mhc = (long)(int)c.V0 * (long)(int)c.T6;
						c.LO = (uint)mhc;
						c.HI = (uint)((ulong)mhc >> 32);
						c.V1 = r.ReadU16(c.T3);
						c.A2 = c.LO;
						c.V0 = c.V1 >> 0x5;
						c.V0 = c.V0 & 0x1Fu;
						long mhd = (long)(int)c.V0 * (long)(int)c.T5;
						c.LO = (uint)mhd;
						c.HI = (uint)((ulong)mhd >> 32);
						c.V0 = c.LO;
						c.A0 = c.A0 >> 0xA;
						c.A0 = c.A0 & 0x1Fu;
						long mhe = (long)(int)c.A0 * (long)(int)c.T6;
						c.LO = (uint)mhe;
						c.HI = (uint)((ulong)mhe >> 32);
						c.T3 = c.T3 + 0x2u;
						c.T2 = c.T2 + 0x2u;
						c.A1 = c.A1 & 0x8000u;
						c.T0 = c.T0 & 0x8000u;
						c.A1 = c.A1 | c.T0;
						c.A0 = c.LO;
						c.V1 = c.V1 >> 0xA;
						c.V1 = c.V1 & 0x1Fu;
						long mhf = (long)(int)c.V1 * (long)(int)c.T5;
						c.LO = (uint)mhf;
						c.HI = (uint)((ulong)mhf >> 32);
						c.T0 = c.SP + 0x10u;
						c.A3 = c.A3 + c.T1;
						c.A3 = c.A3 >> 0xC;
						c.A1 = c.A1 | c.A3;
						c.A2 = c.A2 + c.V0;
						c.A2 = c.A2 >> 0xC;
						c.A2 = c.A2 << 0x5;
						c.A1 = c.A1 | c.A2;
						// V1 uses the index before the increment, so the stores fill SP+0x10
						// onward with entries 0 through 15.
						c.V1 = c.T4 << 0x1;
						c.T4 = c.T4 + 0x1u;
						c.V1 = c.V1 + c.T0;
						c.V0 = c.LO;
						c.A0 = c.A0 + c.V0;
						c.A0 = c.A0 >> 0xC;
						c.A0 = c.A0 << 0xA;
						c.A1 = c.A1 | c.A0;
						c.V0 = (int)c.T4 < 0x10 ? 1u : 0u;
						if (c.V0 == 0u) {
							break;
						}
						// Entries 0–14 are stored here; the break skips this store, so the store
						// after the loop writes entry 15.
						r.WriteU16(c.V1, (ushort)c.A1);
					}
					r.WriteU16(c.V1, (ushort)c.A1);
					c.A0 = c.SP + 0x30u;
					// The row is the base y plus the step, so each blend lands on its own
					// 1-pixel-high row.
					c.V0 = r.ReadU16(c.S2 + 0x2u);
					c.A1 = c.T0;
					c.V0 = c.V0 + c.S0;
					r.WriteU16(c.SP + 0x32u, (ushort)c.V0);
					c.RA = 0x801A72F0u;
					// Uploads the 16 blended colours at SP+0x10 into the rectangle at SP+0x30.
					SoTN_main.LoadImage(c, m);
					c.A0 = (uint)(short)r.ReadU16(c.SP + 0x30u);
					c.A1 = (uint)(short)r.ReadU16(c.SP + 0x32u);
					c.RA = 0x801A7300u;
					SoTN_main.GetClut(c, m);
					// The GetClut value goes to halfword slot S5 + step of a fixed table, so
					// successive steps fill consecutive slots starting at the fifth argument.
					c.V1 = c.S5 + c.S0;
					c.S0 = c.S0 + 0x1u;
					c.V1 = c.V1 << 0x1;
					c.At = 0x80040000u;
					c.At = c.At + c.V1;
					r.WriteU16(c.At - 0x3EFCu, (ushort)c.V0);
					c.V0 = (int)c.S0 < (int)c.S1 ? 1u : 0u;
					if (c.V0 == 0u) {
						break;
					}
					c.V0 = c.S0 << 0xC;
				}
				c.V0 = c.S0 << 0xC;
			}
			c.RA = r.ReadU32(c.SP + 0x5Cu);
			c.S6 = r.ReadU32(c.SP + 0x58u);
			c.S5 = r.ReadU32(c.SP + 0x54u);
			c.S4 = r.ReadU32(c.SP + 0x50u);
			c.S3 = r.ReadU32(c.SP + 0x4Cu);
			c.S2 = r.ReadU32(c.SP + 0x48u);
			c.S1 = r.ReadU32(c.SP + 0x44u);
			c.S0 = r.ReadU32(c.SP + 0x40u);
			c.SP = c.SP + 0x60u;
		}

		/// <summary>
		/// A0 is the sound id, sign-extended to 16 bits before the call. Pan and volume come from
		/// the halfwords at +2 and +6 of the object a global pointer refers to, each measured from
		/// 128.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PlaySfxPositional_chi(CpuContext c, IMemory m) {
			PSMemory r = (PSMemory)m;
			c.V0 = 0x80070000u;
			c.V0 = r.ReadU32(c.V0 - 0x3C48u);
			c.SP = c.SP - 0x18u;
			r.WriteU32(c.SP + 0x10u, c.RA);
			c.V0 = (uint)(short)r.ReadU16(c.V0 + 0x2u);
			// Pan is |x - 128| minus 32, shifted right by 5, clamped to 0..8, then given the sign
			// of x - 128. For x = 256: 96 >> 5 = 3, so pan is +3; x = 0 gives -3.
			c.A1 = c.V0 - 0x80u;
			if ((int)c.A1 >= 0) {
				c.V0 = c.A1;
			} else {
				c.V0 = c.A1;
				c.V0 = 0u - c.V0;
			}
			c.V0 = c.V0 - 0x20u;
			c.V0 = (uint)((int)c.V0 >> 5);
			c.A2 = c.V0;
			c.V0 = c.V0 << 0x10;
			c.V1 = (uint)((int)c.V0 >> 0x10);
			// The test uses the sign-extended low 16 bits: 9 or more clamps to 8, and a negative
			// value (x within 32 of 128) clamps to 0.
			c.V0 = (int)c.V1 < 9 ? 1u : 0u;
			if (c.V0 == 0u) {
				c.A2 = 0x8u;
			} else if ((int)c.V1 < 0) {
				c.A2 = 0u;
			}
			if ((int)c.A1 < 0) {
				c.A2 = 0u - c.A2;
			}
			if ((int)c.A1 >= 0) {
				c.V0 = c.A1;
			} else {
				c.V0 = c.A1;
				c.V0 = 0u - c.V0;
			}
			c.V1 = 0x80070000u;
			c.V1 = r.ReadU32(c.V1 - 0x3C48u);
			// The distance is |x - 128| - 96, plus any amount by which |y - 128| exceeds 112.
			c.A1 = c.V0 - 0x60u;
			c.V0 = (uint)(short)r.ReadU16(c.V1 + 0x6u);
			c.V0 = c.V0 - 0x80u;
			if ((int)c.V0 < 0) {
				c.V0 = 0u - c.V0;
			}
			c.V0 = c.V0 - 0x70u;
			if ((int)c.V0 <= 0) {
				c.V1 = c.A1;
			} else {
				c.V1 = c.A1;
				c.V1 = c.A1 + c.V0;
			}
			// Sign-extends the low 16 bits and halves with an arithmetic shift; a negative
			// distance becomes 0.
			c.V0 = c.V1 << 0x10;
			if ((int)c.V0 >= 0) {
				c.V0 = (uint)((int)c.V0 >> 0x11);
			} else {
				c.V0 = (uint)((int)c.V0 >> 0x11);
				c.V1 = 0u;
				c.V0 = c.V1 << 0x10;
				c.V0 = (uint)((int)c.V0 >> 0x11);
			}
			c.V1 = 0x7Fu;
			// Volume is 127 minus the halved distance. For x = 256 and y = 128: 32 halves to 16,
			// giving 111. A volume of 0 or less skips the call.
			c.A1 = c.V1 - c.V0;
			if ((int)c.A1 <= 0) {
				c.A0 = c.A0 << 0x10;
			} else {
				c.A0 = c.A0 << 0x10;
				c.A2 = c.A2 << 0x10;
				c.V0 = 0x80040000u;
				c.V0 = r.ReadU32(c.V0 - 0x37A8u);
				c.A0 = (uint)((int)c.A0 >> 0x10);
				c.A2 = (uint)((int)c.A2 >> 0x10);
				c.RA = 0x801A7438u;
				Dispatcher.Call(c, m, c.V0);
			}
			c.RA = r.ReadU32(c.SP + 0x10u);
			c.SP = c.SP + 0x18u;
		}

		/// <summary>
		/// A0 is the entity, and its halfword at +0x2C selects the step. Step 0 sets up the orb,
		/// step 1 moves and draws it, and any other value does nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntitySoulStealOrb_chi(CpuContext c, IMemory m) {
			PSMemory r = (PSMemory)m;
			c.SP = c.SP - 0x20u;
			r.WriteU32(c.SP + 0x14u, c.S1);
			c.S1 = c.A0;
			r.WriteU32(c.SP + 0x18u, c.RA);
			r.WriteU32(c.SP + 0x10u, c.S0);
			c.V1 = r.ReadU16(c.S1 + 0x2Cu);
			if (c.V1 == 0u) {
				c.V0 = 0x1u;
				// Calls the routine stored in a global pointer with 4 and 1 to get a record index;
				// a result of -1 destroys the entity at once.
				c.A0 = 0x4u;
				c.V0 = 0x80040000u;
				c.V0 = r.ReadU32(c.V0 - 0x3848u);
				c.A1 = 0x1u;
				c.RA = 0x801A7494u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 0x10;
				c.S0 = (uint)((int)c.V0 >> 0x10);
				c.V0 = 0xFFFFFFFFu;
				if (c.S0 == c.V0) {
					c.A0 = c.S1;
					c.RA = 0x801A7600u;
					DestroyEntity_chi(c, m);
				} else {
					c.A0 = 0x80180000u;
					c.A0 = c.A0 + 0x61Cu;
					c.RA = 0x801A74B8u;
					InitializeEntity_chi(c, m);
					c.A0 = c.S1;
					c.A1 = 0x80070000u;
					c.A1 = c.A1 + 0x33D8u;
					// S0*13*4 = S0*52, so the index selects a 52-byte record; index 2 starts 104
					// bytes in.
					c.V0 = c.S0 << 0x1;
					c.V0 = c.V0 + c.S0;
					c.V0 = c.V0 << 0x2;
					c.V0 = c.V0 + c.S0;
					c.V0 = c.V0 << 0x2;
					c.V1 = 0x8u;
					c.At = 0x80080000u;
					c.At = c.At + c.V0;
					r.WriteU16(c.At + 0x701Eu, (ushort)c.V1);
					c.V0 = r.ReadU32(c.S1 + 0x34u);
					c.V1 = 0x800000u;
					// Keeps the record index at +0x64 for step 1.
					r.WriteU32(c.S1 + 0x64u, c.S0);
					r.WriteU16(c.S1 + 0x54u, (ushort)0);
					c.V0 = c.V0 | c.V1;
					r.WriteU32(c.S1 + 0x34u, c.V0);
					c.RA = 0x801A7504u;
					GetAngleBetweenEntities_chi(c, m);
					c.S0 = c.V0;
					c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x6u);
					c.A0 = 0x80070000u;
					c.A0 = (uint)(short)r.ReadU16(c.A0 + 0x33DAu);
					// The turn flag is (y < 113) when this x is below the other entity's x at
					// 0x800733DA, and its inverse otherwise. A true flag subtracts a random entry
					// of an 8-halfword table from the angle; a false flag adds it.
					c.A2 = (int)c.V1 < 113 ? 1u : 0u;
					c.V1 = (uint)(short)r.ReadU16(c.S1 + 0x2u);
					c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
					if (c.V1 == 0u) {
						c.A1 = c.A2 ^ 1u;
					} else {
						c.A1 = c.A2 ^ 1u;
						c.A1 = c.A2;
					}
					c.V0 = c.A1 & 0xFFFFu;
					if (c.V0 != 0u) {
						c.RA = 0x801A7544u;
						Random_chi(c, m);
						c.V0 = c.V0 & 0x7u;
						c.V0 = c.V0 << 0x1;
						c.At = 0x80180000u;
						c.At = c.At + c.V0;
						c.V0 = r.ReadU16(c.At + 0x142Cu);
						c.V0 = c.S0 - c.V0;
					} else {
						c.RA = 0x801A7568u;
						Random_chi(c, m);
						c.V0 = c.V0 & 0x7u;
						c.V0 = c.V0 << 0x1;
						c.At = 0x80180000u;
						c.At = c.At + c.V0;
						c.V0 = r.ReadU16(c.At + 0x142Cu);
						c.V0 = c.V0 + c.S0;
					}
					// +0x7C holds the heading. +0x80 starts at 0x400 and +0x7E at 0; both grow in
					// step 1.
					r.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
					c.V0 = 0x400u;
					r.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
					r.WriteU16(c.S1 + 0x7Eu, (ushort)0);
					r.WriteU16(c.S1 + 0x3Cu, (ushort)0);
				}
			} else {
				c.V0 = 0x1u;
				if (c.V1 == c.V0) {
					c.V1 = 0x10u;
					// The counter at +0x82 sets +0x3C to 1 only on the frame it reaches exactly
					// 16.
					c.V0 = r.ReadU16(c.S1 + 0x82u);
					c.V0 = c.V0 + 0x1u;
					r.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
					c.V0 = c.V0 << 0x10;
					c.V0 = (uint)((int)c.V0 >> 0x10);
					if (c.V0 != c.V1) {
						c.V0 = 0x1u;
					} else {
						c.V0 = 0x1u;
						r.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
					}
					// If the byte at +0x48 is nonzero and the halfword at 0x80072F76 is still
					// zero, that halfword becomes 1 and the one at 0x80072F78 becomes 8. The
					// entity is destroyed either way.
					c.V0 = r.ReadU8(c.S1 + 0x48u);
					if (c.V0 != 0u) {
						c.V1 = 0x80070000u;
						c.V1 = c.V1 + 0x2F76u;
						c.V0 = r.ReadU16(c.V1);
						if (c.V0 != 0u) {
							c.V0 = 0x1u;
						} else {
							c.V0 = 0x1u;
							r.WriteU16(c.V1, (ushort)c.V0);
							c.V0 = 0x8u;
							c.At = 0x80070000u;
							r.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
						}
						c.A0 = c.S1;
						c.RA = 0x801A7600u;
						DestroyEntity_chi(c, m);
					} else {
						// While +0x1A is below 256, +0x1C grows by 16 and both fields take the new
						// value.
						c.V0 = (uint)(short)r.ReadU16(c.S1 + 0x1Au);
						c.V0 = (int)c.V0 < 256 ? 1u : 0u;
						if (c.V0 != 0u) {
							c.V0 = r.ReadU16(c.S1 + 0x1Cu);
							c.V0 = c.V0 + 0x10u;
							r.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
							r.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
						}
						c.V0 = r.ReadU16(c.S1 + 0x7Eu);
						// Starting from 0 and stepping by 2, +0x7E stops at exactly 0x200; +0x80
						// rises from 0x400 by 4 and stops at 0x800.
						c.V0 = (c.V0 < 0x200u) ? 1u : 0u;
						if (c.V0 != 0u) {
							c.V0 = r.ReadU16(c.S1 + 0x7Eu);
							c.V0 = c.V0 + 0x2u;
							r.WriteU16(c.S1 + 0x7Eu, (ushort)c.V0);
						}
						c.V0 = r.ReadU16(c.S1 + 0x80u);
						c.V0 = (c.V0 < 0x800u) ? 1u : 0u;
						if (c.V0 != 0u) {
							c.V0 = r.ReadU16(c.S1 + 0x80u);
							c.V0 = c.V0 + 0x4u;
							r.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
						}
						c.A1 = 0x80070000u;
						c.A1 = c.A1 + 0x33D8u;
						c.A0 = c.S1;
						c.RA = 0x801A7688u;
						GetAngleBetweenEntities_chi(c, m);
						c.A0 = r.ReadU16(c.S1 + 0x7Eu);
						c.A1 = r.ReadU16(c.S1 + 0x7Cu);
						c.A2 = c.V0 & 0xFFFFu;
						c.RA = 0x801A7698u;
						// This routine gets +0x7E, the current heading and the target angle, and
						// its result becomes the new heading; the next call receives that heading
						// together with +0x80.
						Dispatcher.Call(c, m, 0x801A1E6Cu);
						c.A1 = r.ReadU16(c.S1 + 0x80u);
						c.A0 = c.V0 & 0xFFFFu;
						r.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
						c.RA = 0x801A76A8u;
						Dispatcher.Call(c, m, 0x801A1D30u);
						c.A0 = c.S1;
						c.RA = 0x801A76B0u;
						MoveEntity_chi(c, m);
						c.A0 = 0x80180000u;
						c.A0 = c.A0 + 0x149Cu;
						c.V1 = r.ReadU32(c.S1 + 0x64u);
						c.A1 = c.S1;
						c.V0 = c.V1 << 0x1;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 0x2;
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 0x2;
						c.V1 = 0x80080000u;
						c.V1 = c.V1 + 0x6FECu;
						// S0 is the record at 0x80086FEC + index*52, using the index chosen in
						// step 0.
						c.S0 = c.V0 + c.V1;
						c.RA = 0x801A76E4u;
						AnimateEntity_chi(c, m);
						c.V0 = 0x18u;
						r.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
						c.V0 = 0x194u;
						r.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
						c.V0 = r.ReadU16(c.S1 + 0x56u);
						c.V1 = 0x80180000u;
						c.V1 = c.V1 + 0x143Cu;
						// The frame number at +0x56 picks an 8-halfword row: (n*8 - 8)*2 bytes
						// into the table, so frame 1 is row 0 and frame 2 starts 16 bytes in.
						c.V0 = c.V0 << 0x3;
						c.V0 = c.V0 - 0x8u;
						c.V0 = c.V0 & 0xFFFFu;
						c.V0 = c.V0 << 0x1;
						c.V0 = c.V0 + c.V1;
						// The first two entries offset the entity's x (+2) and y (+6), and the
						// next two offset those results again; each sum goes to two record fields.
						c.V1 = r.ReadU16(c.S1 + 0x2u);
						c.A0 = r.ReadU16(c.V0);
						c.V0 = c.V0 + 0x2u;
						c.V1 = c.V1 + c.A0;
						r.WriteU16(c.S0 + 0x20u, (ushort)c.V1);
						r.WriteU16(c.S0 + 0x8u, (ushort)c.V1);
						c.V1 = r.ReadU16(c.S1 + 0x6u);
						c.A0 = r.ReadU16(c.V0);
						c.V0 = c.V0 + 0x2u;
						c.V1 = c.V1 + c.A0;
						r.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
						r.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
						c.V1 = r.ReadU16(c.S0 + 0x8u);
						c.A0 = r.ReadU16(c.V0);
						c.V0 = c.V0 + 0x2u;
						c.V1 = c.V1 + c.A0;
						r.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
						r.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
						c.V1 = r.ReadU16(c.S0 + 0xAu);
						c.A0 = r.ReadU16(c.V0);
						c.V0 = c.V0 + 0x2u;
						c.V1 = c.V1 + c.A0;
						r.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
						r.WriteU16(c.S0 + 0x22u, (ushort)c.V1);
						// Only the low byte of each of the last four entries is used, and each
						// byte is copied to two record fields.
						c.V1 = r.ReadU8(c.V0);
						c.V0 = c.V0 + 0x2u;
						r.WriteU8(c.S0 + 0x24u, (byte)c.V1);
						r.WriteU8(c.S0 + 0xCu, (byte)c.V1);
						c.V1 = r.ReadU8(c.V0);
						c.V0 = c.V0 + 0x2u;
						r.WriteU8(c.S0 + 0x19u, (byte)c.V1);
						r.WriteU8(c.S0 + 0xDu, (byte)c.V1);
						c.V1 = r.ReadU8(c.V0);
						r.WriteU8(c.S0 + 0x30u, (byte)c.V1);
						r.WriteU8(c.S0 + 0x18u, (byte)c.V1);
						c.V0 = r.ReadU8(c.V0 + 0x2u);
						r.WriteU8(c.S0 + 0x31u, (byte)c.V0);
						r.WriteU8(c.S0 + 0x25u, (byte)c.V0);
						c.V0 = r.ReadU16(c.S1 + 0x24u);
						r.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
						r.WriteU16(c.S0 + 0x32u, (ushort)0);
					}
				} else {
					c.V1 = 0x10u;
				}
			}
			c.RA = r.ReadU32(c.SP + 0x18u);
			c.S1 = r.ReadU32(c.SP + 0x14u);
			c.S0 = r.ReadU32(c.SP + 0x10u);
			c.SP = c.SP + 0x20u;
		}
	}
}
