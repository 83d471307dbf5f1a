/*
 * Both methods take an entity pointer in A0 and set it up on the first call, when the halfword at
 * offset 44 is zero. Setup obtains a list index from a routine whose address is stored in a fixed
 * word, and keeps the matching 52-byte-strided record at offset 124; a -1 result destroys the
 * entity instead. On every call the method reads a table of 8-byte entries selected by the
 * entity's halfword at offset 48, tests each against a window around the signed halfwords at
 * offsets 12430 and 12434, and writes the clipped pieces into successive nodes of the list, whose
 * next pointer is each node's first word. func_8019D51C_Impl cuts wide pieces into spans of at
 * most 255, while func_8019D768 fills four-corner nodes whose byte coordinates wrap at 126 and 70.
 * Nodes left over after the table get 8 at offset 50.
 */
namespace Recompiled
{
	using ZalriVel.Runtime;
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Dispatch;
	using ZalriVel.Runtime.Memory;
	public static partial class SoTN_bo3 {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_8019D51C_Impl(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// Reserves 24 bytes of stack for S0 and RA; the exit at L4 restores both, so every
			// path, including the destroy path, must end there.
			c.SP = c.SP - 24u;
			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 20u, c.RA);
			c.V0 = a.ReadU16(c.S0 + 44u);
			// Zero at offset 44 marks the first call; this block runs once, and everything after
			// it runs on every call.
			if(c.V0 == 0u) {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 1380u;
				c.RA = 2149176652u;
				BO3_InitializeEntity(c, m);
				c.A0 = 1u;
				c.V0 = 4u;
				a.WriteU16(c.S0 + 84u, (ushort)(0u));
				a.WriteU16(c.S0 + 128u, (ushort)c.V0);
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14408u);
				c.A1 = 16u;
				c.RA = 2149176688u;
				// Calls the routine whose address is stored at the fixed word, with A0 = 1 and A1
				// = 16; its result comes back in V0.
				Dispatcher.Call(c, m, c.V0);
				// Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1, which the next
				// test treats as failure.
				c.V0 = (c.V0 << 16);
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = uint.MaxValue;
				if(c.A0 != c.V0) {
					c.V0 = (c.A0 << 1);
				} else {
					c.V0 = (c.A0 << 1);
					c.A0 = c.S0;
					c.RA = 2149176716u;
					// On failure the entity is destroyed and the per-call drawing work is skipped.
					DestroyEntity_bo3(c, m);
					goto L4;
				}
				// Multiplies the index by 52 in steps: 2i+i = 3i, times 4 = 12i, plus i = 13i,
				// times 4 = 52i; index 3 lands 156 bytes past the base.
				c.V0 = c.V0 + c.A0;
				c.V0 = (c.V0 << 2);
				c.V0 = c.V0 + c.A0;
				c.V0 = (c.V0 << 2);
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.A2 = c.V0 + c.V1;
				c.V0 = a.ReadU32(c.S0 + 52u);
				c.V1 = 8388608u;
				// The per-call code below reads the list head back from offset 124.
				a.WriteU32(c.S0 + 100u, c.A0);
				a.WriteU32(c.S0 + 124u, c.A2);
				c.V0 = c.V0 | c.V1;
				if(c.A2 == 0u) {
					a.WriteU32(c.S0 + 52u, c.V0);
				} else {
					a.WriteU32(c.S0 + 52u, c.V0);
					c.A0 = 16u;
					c.V1 = 32u;
					c.V0 = 155u;
					// Presets every node, following the next pointer in its first word until it is
					// null.
					do {
						Interrupts.Poll(c, m);
						a.WriteU8(c.A2 + 4u, (byte)(0u));
						a.WriteU8(c.A2 + 5u, (byte)c.A0);
						a.WriteU8(c.A2 + 6u, (byte)c.V1);
						a.WriteU16(c.A2 + 38u, (ushort)c.V0);
						c.A2 = a.ReadU32(c.A2);
					} while(c.A2 != 0u);
				}
			}
			c.V1 = 2149056512u;
			c.V1 = c.V1 + 2348u;
			// The low byte of offset 48 times 8 picks the first entry; the high byte in A0 is the
			// entry count, so a count of zero skips the loop.
			c.V0 = a.ReadU8(c.S0 + 48u);
			c.A2 = a.ReadU32(c.S0 + 124u);
			c.A0 = a.ReadU16(c.S0 + 48u);
			c.V0 = (c.V0 << 3);
			c.T2 = c.V0 + c.V1;
			c.A0 = (uint)(ushort)c.A0 >> 8;
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)(ushort)a.ReadU16(c.V0 + 12430u);
			c.V1 = 2147942400u;
			c.V1 = (uint)(short)(ushort)a.ReadU16(c.V1 + 12434u);
			// Window is X-16 to X+272 and Y-16 to Y+240, where X and Y are the sign-extended
			// halfwords just read.
			c.T5 = c.V0 - 16u;
			c.T4 = c.V1 - 16u;
			c.T6 = c.V0 + 272u;
			if((int)c.A0 <= 0) {
				c.V1 = c.V1 + 240u;
			} else {
				c.V1 = c.V1 + 240u;
				c.T7 = 19u;
				do {
					Interrupts.Poll(c, m);
					// Each entry holds four signed halfwords: start X, a width added to give end X
					// in A3, start Y and end Y. Every path advances T2 by exactly 8.
					c.T0 = (uint)(short)(ushort)a.ReadU16(c.T2);
					c.T2 = c.T2 + 2u;
					c.V0 = (uint)(short)(ushort)a.ReadU16(c.T2);
					c.A3 = c.T0 + c.V0;
					// An entry is skipped unless its end X passes the left limit and its start X
					// does not pass the right limit.
					c.V0 = (uint)((int)c.T5 < (int)c.A3 ? 1u : 0u);
					if(c.V0 == 0u) {
						c.T2 = c.T2 + 2u;
					} else {
						c.T2 = c.T2 + 2u;
						c.V0 = (uint)((int)c.T6 < (int)c.T0 ? 1u : 0u);
						if(c.V0 == 0u) {
							goto loc_8019D720;
						}
					}
					c.T2 = c.T2 + 4u;
					goto loc_8019D974;
					loc_8019D720:
					c.T3 = (uint)(short)(ushort)a.ReadU16(c.T2);
					c.T2 = c.T2 + 2u;
					c.T1 = (uint)(short)(ushort)a.ReadU16(c.T2);
					// Same test vertically, with the fourth halfword used directly as the end Y.
					c.V0 = (uint)((int)c.T4 < (int)c.T1 ? 1u : 0u);
					if(c.V0 == 0u) {
						c.T2 = c.T2 + 2u;
					} else {
						c.T2 = c.T2 + 2u;
						c.V0 = (uint)((int)c.V1 < (int)c.T3 ? 1u : 0u);
						if(c.V0 != 0u) {
							// Clamps start X up to the left limit and end X down to the right
							// limit, leaving the visible width in A3.
							c.V0 = (uint)((int)c.T0 < (int)c.T5 ? 1u : 0u);
						} else {
							c.V0 = (uint)((int)c.T0 < (int)c.T5 ? 1u : 0u);
							if(c.V0 == 0u) {
								c.V0 = (uint)((int)c.T6 < (int)c.A3 ? 1u : 0u);
							} else {
								c.V0 = (uint)((int)c.T6 < (int)c.A3 ? 1u : 0u);
								c.T0 = c.T5;
							}
							if(c.V0 == 0u) {
								c.A3 = c.A3 - c.T0;
							} else {
								c.A3 = c.A3 - c.T0;
								c.A3 = c.T6;
								c.A3 = c.A3 - c.T0;
							}
							// T0 - 16 - (X - 16) equals T0 - X, so the stored X is relative to the
							// reference halfword; the same holds for Y below.
							c.V0 = c.T0 - 16u;
							c.T0 = c.V0 - c.T5;
							c.V0 = (uint)((int)c.T3 < (int)c.T4 ? 1u : 0u);
							if(c.V0 == 0u) {
								c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1u : 0u);
							} else {
								c.V0 = (uint)((int)c.V1 < (int)c.T1 ? 1u : 0u);
								c.T3 = c.T4;
							}
							if(c.V0 == 0u) {
								c.T1 = c.T1 - c.T3;
							} else {
								c.T1 = c.T1 - c.T3;
								c.T1 = c.V1;
								c.T1 = c.T1 - c.T3;
							}
							c.V0 = c.T3 - 16u;
							c.T3 = c.V0 - c.T4;
							// A height of 256 or more is clamped once to 255, since it is stored
							// in a single byte.
							c.V0 = (uint)((int)c.T1 < 256 ? 1u : 0u);
							if(c.V0 != 0u) {
								c.V0 = (uint)((int)c.A3 < 256 ? 1u : 0u);
								goto loc_8019DAA8;
							}
							c.V0 = (uint)((int)c.A3 < 256 ? 1u : 0u);
							c.T1 = 255u;
							// Each pass fills one node with a span of at most 255 and advances X
							// by it; a visible width of 600 gives spans of 255, 255 and 90 at X,
							// X+255 and X+510.
							loc_8019DA70:
							Interrupts.Poll(c, m);
							c.V0 = (uint)((int)c.A3 < 256 ? 1u : 0u);
							loc_8019DAA8:
							if(c.V0 != 0u) {
								c.A1 = c.A3;
							} else {
								c.A1 = c.A3;
								c.A1 = 255u;
							}
							a.WriteU16(c.A2 + 8u, (ushort)c.T0);
							c.A3 = c.A3 - c.A1;
							a.WriteU8(c.A2 + 12u, (byte)c.A1);
							a.WriteU8(c.A2 + 13u, (byte)c.T1);
							a.WriteU16(c.A2 + 10u, (ushort)c.T3);
							// Filled nodes get 19 at offset 50.
							a.WriteU16(c.A2 + 50u, (ushort)c.T7);
							c.A2 = a.ReadU32(c.A2);
							if(c.A3 != 0u) {
								c.T0 = c.T0 + c.A1;
								goto loc_8019DA70;
							}
							c.T0 = c.T0 + c.A1;
						}
					}
					loc_8019D974:
					c.A0 = c.A0 - 1u;
				} while((int)c.A0 > 0);
			}
			// Nodes after the last filled one get 8 at offset 50.
			if(c.A2 == 0u) {
				c.V0 = 8u;
			} else {
				c.V0 = 8u;
				do {
					Interrupts.Poll(c, m);
					a.WriteU16(c.A2 + 50u, (ushort)c.V0);
					c.A2 = a.ReadU32(c.A2);
				} while(c.A2 != 0u);
			}
			L4:
			c.RA = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void func_8019D768(CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// A 40-byte frame holds S0-S3 and RA, restored at L3; S0 is reused inside the loop as
			// a Y value once the entity pointer is no longer needed.
			c.SP = c.SP - 40u;
			a.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			a.WriteU32(c.SP + 32u, c.RA);
			a.WriteU32(c.SP + 28u, c.S3);
			a.WriteU32(c.SP + 24u, c.S2);
			a.WriteU32(c.SP + 20u, c.S1);
			c.V0 = a.ReadU16(c.S0 + 44u);
			if(c.V0 != 0u) {
				c.V0 = 8u;
			} else {
				c.V0 = 8u;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 1380u;
				c.RA = 2149177252u;
				BO3_InitializeEntity(c, m);
				c.A0 = 4u;
				c.V0 = 4u;
				a.WriteU16(c.S0 + 84u, (ushort)(0u));
				a.WriteU16(c.S0 + 128u, (ushort)c.V0);
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14408u);
				c.A1 = 16u;
				c.RA = 2149177288u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = (c.V0 << 16);
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = uint.MaxValue;
				if(c.A0 != c.V0) {
					c.V0 = (c.A0 << 1);
				} else {
					c.V0 = (c.A0 << 1);
					c.A0 = c.S0;
					c.RA = 2149177316u;
					DestroyEntity_bo3(c, m);
					goto L3;
				}
				c.V0 = c.V0 + c.A0;
				c.V0 = (c.V0 << 2);
				c.V0 = c.V0 + c.A0;
				c.V0 = (c.V0 << 2);
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.A1 = c.V0 + c.V1;
				c.V0 = a.ReadU32(c.S0 + 52u);
				c.V1 = 8388608u;
				a.WriteU32(c.S0 + 100u, c.A0);
				a.WriteU32(c.S0 + 124u, c.A1);
				c.V0 = c.V0 | c.V1;
				if(c.A1 == 0u) {
					a.WriteU32(c.S0 + 52u, c.V0);
				} else {
					a.WriteU32(c.S0 + 52u, c.V0);
					// Presets offsets 26, 14, 38 and 50 of each node to 15, 133, 24 and 8.
					c.A2 = 15u;
					c.A0 = 133u;
					c.V1 = 24u;
					c.V0 = 8u;
					do {
						Interrupts.Poll(c, m);
						a.WriteU16(c.A1 + 26u, (ushort)c.A2);
						a.WriteU16(c.A1 + 14u, (ushort)c.A0);
						a.WriteU16(c.A1 + 38u, (ushort)c.V1);
						a.WriteU16(c.A1 + 50u, (ushort)c.V0);
						c.A1 = a.ReadU32(c.A1);
					} while(c.A1 != 0u);
				}
				c.V0 = 8u;
			}
			c.V1 = 16u;
			c.S1 = 2149056512u;
			// S1 points at two bytes used in the loop as base offsets for the two wrapping
			// coordinates.
			c.S1 = c.S1 + 2080u;
			c.At = 2147745792u;
			// Every call writes 8, 8 and 16 into three consecutive bytes at each of two fixed
			// addresses.
			a.WriteU8(c.At - 13531u, (byte)c.V0);
			c.At = 2147745792u;
			a.WriteU8(c.At - 13530u, (byte)c.V0);
			c.At = 2147745792u;
			a.WriteU8(c.At - 13529u, (byte)c.V1);
			c.At = 2147811328u;
			a.WriteU8(c.At + 17177u, (byte)c.V0);
			c.At = 2147811328u;
			a.WriteU8(c.At + 17178u, (byte)c.V0);
			c.At = 2147811328u;
			a.WriteU8(c.At + 17179u, (byte)c.V1);
			c.A1 = a.ReadU32(c.S0 + 124u);
			c.V1 = a.ReadU16(c.S0 + 48u);
			c.V0 = a.ReadU8(c.S0 + 48u);
			c.T5 = 2147942400u;
			c.T5 = (uint)(short)(ushort)a.ReadU16(c.T5 + 12434u);
			// Here the window is X-16 to X+272 and Y to Y+224; entries start at table+2588 plus
			// eight times the low byte, counted by the high byte.
			c.T9 = (uint)(ushort)c.V1 >> 8;
			c.V0 = (c.V0 << 3);
			c.V1 = 2149056512u;
			c.V1 = c.V1 + 2588u;
			c.T4 = c.V0 + c.V1;
			c.V0 = 2147942400u;
			c.V0 = (uint)(short)(ushort)a.ReadU16(c.V0 + 12430u);
			c.T6 = c.T5 + 224u;
			c.T8 = c.V0 - 16u;
			if((int)c.T9 <= 0) {
				c.S3 = c.V0 + 272u;
			} else {
				c.S3 = c.V0 + 272u;
				c.S2 = 128u;
				do {
					Interrupts.Poll(c, m);
					// Entries are start X, end X, start Y, end Y; unlike the other method, the
					// second halfword is an end, not a width.
					c.T2 = (uint)(short)(ushort)a.ReadU16(c.T4);
					c.T4 = c.T4 + 2u;
					c.T3 = (uint)(short)(ushort)a.ReadU16(c.T4);
					c.V0 = (uint)((int)c.T8 < (int)c.T3 ? 1u : 0u);
					if(c.V0 == 0u) {
						c.T4 = c.T4 + 2u;
					} else {
						c.T4 = c.T4 + 2u;
						c.V0 = (uint)((int)c.S3 < (int)c.T2 ? 1u : 0u);
						if(c.V0 == 0u) {
							goto loc_8019D94C;
						}
					}
					c.T4 = c.T4 + 4u;
					goto loc_8019DBB8;
					loc_8019D94C:
					c.T1 = (uint)(short)(ushort)a.ReadU16(c.T4);
					c.T4 = c.T4 + 2u;
					c.T0 = (uint)(short)(ushort)a.ReadU16(c.T4);
					c.V0 = (uint)((int)c.T5 < (int)c.T0 ? 1u : 0u);
					if(c.V0 == 0u) {
						c.T4 = c.T4 + 2u;
					} else {
						c.T4 = c.T4 + 2u;
						c.V0 = (uint)((int)c.T6 < (int)c.T1 ? 1u : 0u);
						if(c.V0 != 0u) {
							c.V0 = (uint)((int)c.T2 < (int)c.T8 ? 1u : 0u);
						} else {
							c.V0 = (uint)((int)c.T2 < (int)c.T8 ? 1u : 0u);
							if(c.V0 == 0u) {
								c.V0 = (uint)((int)c.S3 < (int)c.T3 ? 1u : 0u);
							} else {
								c.V0 = (uint)((int)c.S3 < (int)c.T3 ? 1u : 0u);
								c.T2 = c.T8;
							}
							if(c.V0 == 0u) {
								c.A0 = c.T8;
							} else {
								c.A0 = c.T8;
								c.T3 = c.S3;
							}
							c.T3 = c.T3 - c.T2;
							c.V0 = c.T2 - 16u;
							// Adding 3 before the arithmetic shift by 2 makes a negative value
							// divide by 4 rounding toward zero, as is done for Y below.
							if((int)c.A0 >= 0) {
								c.T2 = c.V0 - c.T8;
							} else {
								c.T2 = c.V0 - c.T8;
								c.A0 = c.A0 + 3u;
							}
							c.V0 = 2181562368u;
							c.V0 = c.V0 | 8323u;
							c.A0 = (uint)((int)c.A0 >> 2);
							c.A0 = c.A0 + c.T2;
							// Multiply-high with sign correction yields the quotient by 126,
							// because the following lines subtract 126 times it. A3 is the
							// remainder of (X-16)/4 plus the relative start X: a sum of 100 stays
							// 100, and 300 gives 48.
							unchecked { long b = (long)(int)c.A0 * (long)(int)c.V0; c.LO = (uint)b; c.HI = (uint)(b >> 32); }
							c.V1 = (uint)((int)c.A0 >> 31);
							c.V0 = c.HI;
							c.V0 = c.V0 + c.A0;
							c.V0 = (uint)((int)c.V0 >> 6);
							c.A3 = c.V0 - c.V1;
							c.V0 = (c.A3 << 6);
							c.V0 = c.V0 - c.A3;
							c.V0 = (c.V0 << 1);
							c.A3 = c.A0 - c.V0;
							c.V0 = (uint)((int)c.T1 < (int)c.T5 ? 1u : 0u);
							if(c.V0 == 0u) {
								c.V0 = (uint)((int)c.T6 < (int)c.T0 ? 1u : 0u);
							} else {
								c.V0 = (uint)((int)c.T6 < (int)c.T0 ? 1u : 0u);
								c.T1 = c.T5;
							}
							if(c.V0 == 0u) {
								c.A0 = c.T5;
							} else {
								c.A0 = c.T5;
								c.T0 = c.T6;
							}
							// Vertical start is 88 minus Y/4 in A2; T6 is raised by 70, and both
							// ends of the entry are made relative to Y for the next test.
							if((int)c.T5 >= 0) {
								c.V0 = 88u;
							} else {
								c.V0 = 88u;
								c.A0 = c.T5 + 3u;
							}
							c.A0 = (uint)((int)c.A0 >> 2);
							c.A2 = c.V0 - c.A0;
							c.T6 = c.T6 + 70u;
							c.T0 = c.T0 - c.T5;
							c.V0 = (uint)((int)c.A2 < (int)c.T0 ? 1u : 0u);
							if(c.V0 == 0u) {
								c.T1 = c.T1 - c.T5;
							} else {
								c.T1 = c.T1 - c.T5;
								c.V0 = (uint)((int)c.T6 < (int)c.T1 ? 1u : 0u);
								if(c.V0 != 0u) {
									c.V0 = (uint)((int)c.T1 < (int)c.A2 ? 1u : 0u);
								} else {
									c.V0 = (uint)((int)c.T1 < (int)c.A2 ? 1u : 0u);
									if(c.V0 == 0u) {
										c.V0 = (uint)((int)c.T6 < (int)c.T0 ? 1u : 0u);
									} else {
										c.V0 = (uint)((int)c.T6 < (int)c.T0 ? 1u : 0u);
										c.T1 = c.A2;
									}
									if(c.V0 == 0u) {
										c.A0 = c.A0 - 88u;
									} else {
										c.A0 = c.A0 - 88u;
										c.T0 = c.T6;
									}
									c.T0 = c.T0 - c.T1;
									// Same remainder step with 70: the lines below subtract 70
									// times the quotient, so A2 is (Y/4 - 88 + top) mod 70 plus
									// the byte at S1+1.
									c.V0 = 3926786048u;
									c.V0 = c.V0 | 41195u;
									c.A0 = c.A0 + c.T1;
									unchecked { long e = (long)(int)c.A0 * (long)(int)c.V0; c.LO = (uint)e; c.HI = (uint)(e >> 32); }
									c.S0 = c.T1;
									c.V0 = a.ReadU8(c.S1);
									c.V1 = (uint)((int)c.A0 >> 31);
									c.A3 = c.A3 + c.V0;
									c.V0 = c.HI;
									c.V0 = c.V0 + c.A0;
									c.V0 = (uint)((int)c.V0 >> 6);
									c.A2 = c.V0 - c.V1;
									c.V0 = (c.A2 << 3);
									c.V0 = c.V0 + c.A2;
									c.V0 = (c.V0 << 2);
									c.V0 = c.V0 - c.A2;
									c.V0 = (c.V0 << 1);
									c.V1 = a.ReadU8(c.S1 + 1u);
									c.A2 = c.A0 - c.V0;
									c.A2 = c.A2 + c.V1;
									c.T7 = c.A2;
									c.V0 = c.A3;
									// Each pass fills one node's four 12-byte corner groups: X and
									// Y halfwords at 8/10, 20/22, 32/34 and 44/46, and byte
									// coordinates at 12/13, 24/25, 36/37 and 48/49.
									do {
									Interrupts.Poll(c, m);
									a.WriteU8(c.A1 + 36u, (byte)c.V0);
									a.WriteU8(c.A1 + 12u, (byte)c.V0);
									c.V0 = a.ReadU8(c.S1);
									c.V1 = 126u;
									c.V0 = c.A3 - c.V0;
									// Span width is capped by the distance left before the first
									// coordinate reaches 126 above its base byte, and after the
									// first span it restarts at the base. With base 0, start 100
									// and width 200, the spans are 26, 126 and 48 wide.
									c.A0 = c.V1 - c.V0;
									c.V0 = (uint)((int)c.T3 < (int)c.A0 ? 1u : 0u);
									if(c.V0 == 0u) {
										c.V1 = c.T2;
									} else {
										c.V1 = c.T2;
										c.A0 = c.T3;
									}
									c.V0 = c.A3 + c.A0;
									c.T2 = c.T2 + c.A0;
									a.WriteU8(c.A1 + 48u, (byte)c.V0);
									a.WriteU8(c.A1 + 24u, (byte)c.V0);
									c.V0 = c.T2;
									a.WriteU16(c.A1 + 32u, (ushort)c.V1);
									a.WriteU16(c.A1 + 8u, (ushort)c.V1);
									a.WriteU16(c.A1 + 44u, (ushort)c.V0);
									a.WriteU16(c.A1 + 20u, (ushort)c.V0);
									c.A3 = a.ReadU8(c.S1);
									c.T3 = c.T3 - c.A0;
									a.WriteU8(c.A1 + 25u, (byte)c.T7);
									a.WriteU8(c.A1 + 13u, (byte)c.T7);
									c.V1 = a.ReadU8(c.S1 + 1u);
									// Height is capped the same way at 70 past the base byte, but
									// it is never split, so one row of nodes covers each entry.
									c.V0 = 70u;
									c.V1 = c.A2 - c.V1;
									c.A0 = c.V0 - c.V1;
									c.V0 = (uint)((int)c.T0 < (int)c.A0 ? 1u : 0u);
									if(c.V0 == 0u) {
										c.V0 = c.A2 + c.A0;
									} else {
										c.V0 = c.A2 + c.A0;
										c.A0 = c.T0;
										c.V0 = c.A2 + c.A0;
									}
									c.V1 = c.T1 + c.A0;
									a.WriteU8(c.A1 + 49u, (byte)c.V0);
									a.WriteU8(c.A1 + 37u, (byte)c.V0);
									a.WriteU16(c.A1 + 46u, (ushort)c.V1);
									a.WriteU16(c.A1 + 34u, (ushort)c.V1);
									c.V1 = 2147745792u;
									c.V1 = a.ReadU32(c.V1 - 13928u);
									c.V0 = 4u;
									a.WriteU16(c.A1 + 22u, (ushort)c.S0);
									a.WriteU16(c.A1 + 10u, (ushort)c.S0);
									// Filled nodes here get 4 at offset 50.
									a.WriteU16(c.A1 + 50u, (ushort)c.V0);
									// The byte stored at offsets 4 and 6 of each corner comes from
									// a fixed word. Bit 128 clear gives 0; bit 128 with 64 clear
									// gives the low six bits; both set gives 63 minus them. Then
									// 128 is subtracted, so a word of 0xC5 gives 58-128, stored as
									// 186.
									c.V0 = c.V1 & 128u;
									if(c.V0 == 0u) {
										c.V0 = c.V1 & 64u;
									} else {
										c.V0 = c.V1 & 64u;
										if(c.V0 == 0u) {
											c.V0 = 63u;
										} else {
											c.V0 = 63u;
											c.V1 = c.V1 & 63u;
											c.V0 = c.V0 - c.V1;
											goto loc_8019DB94;
										}
										c.V0 = c.V1 & 63u;
										goto loc_8019DB94;
									}
									c.V0 = 0u;
									loc_8019DB94:
									c.V0 = c.V0 - 128u;
									a.WriteU8(c.A1 + 42u, (byte)c.V0);
									a.WriteU8(c.A1 + 30u, (byte)c.V0);
									a.WriteU8(c.A1 + 18u, (byte)c.V0);
									a.WriteU8(c.A1 + 6u, (byte)c.V0);
									a.WriteU8(c.A1 + 40u, (byte)c.V0);
									a.WriteU8(c.A1 + 28u, (byte)c.V0);
									a.WriteU8(c.A1 + 16u, (byte)c.V0);
									a.WriteU8(c.A1 + 4u, (byte)c.V0);
									a.WriteU8(c.A1 + 41u, (byte)c.S2);
									a.WriteU8(c.A1 + 29u, (byte)c.S2);
									a.WriteU8(c.A1 + 17u, (byte)c.S2);
									a.WriteU8(c.A1 + 5u, (byte)c.S2);
									c.A1 = a.ReadU32(c.A1);
									// The inner loop ends only when the remaining width in T3
									// reaches zero.
									if(c.T3 == 0u) {
										break;
									}
									c.V0 = c.A3;
								} while(true);
								}
								c.V0 = c.A3;
							}
						}
					}
					loc_8019DBB8:
					c.T9 = c.T9 - 1u;
				} while((int)c.T9 > 0);
			}
			// Nodes left after the last filled one return to 8 at offset 50.
			if(c.A1 == 0u) {
				c.V0 = 8u;
			} else {
				c.V0 = 8u;
				do {
					Interrupts.Poll(c, m);
					a.WriteU16(c.A1 + 50u, (ushort)c.V0);
					c.A1 = a.ReadU32(c.A1);
				} while(c.A1 != 0u);
			}
			L3:
			c.RA = a.ReadU32(c.SP + 32u);
			c.S3 = a.ReadU32(c.SP + 28u);
			c.S2 = a.ReadU32(c.SP + 24u);
			c.S1 = a.ReadU32(c.SP + 20u);
			c.S0 = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 40u;
		}
		
	}
}
