/*
 * Runs a per-frame state machine for an entity that shows a number as a row of digit primitives,
 * and provides helpers that spawn entities from layout records. In setup, the entity splits the
 * low 14 bits of its parameter halfword at +48 into four decimal digits. It then requests a linked
 * list of 52-byte records through an indirect call and lays out one record per digit. A countdown
 * at +132 then drives a grow, hold and shrink animation of those records, and the entity is
 * destroyed when the countdown runs out. The layout helpers copy fields from a record into an
 * entity slot, offsetting its position by two global halfwords, and spawn only when the record's Y
 * lies inside a window around one of those halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
	public static partial class SoTN_rbo5 {
		/// <summary>
		/// The entity address arrives in A0 and is kept in S0. Step +44 picks the phase: 0 sets up,
		/// 1 animates, and any other value returns at once. While the step is 0, substep +46 counts
		/// allocation attempts, and a substep of 9 destroys the entity.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityDamageDisplay_rbo5(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// Builds a 32-byte stack frame holding S0–S2 and RA. Every exit path reaches L13,
			// which restores them in reverse.
			c.SP = (uint)(c.SP - 32u);
			mem.WriteU32((uint)((c.SP + 16u)), c.S0);
			c.S0 = c.A0;
			mem.WriteU32((uint)((c.SP + 28u)), c.RA);
			mem.WriteU32((uint)((c.SP + 24u)), c.S2);
			mem.WriteU32((uint)((c.SP + 20u)), c.S1);
			// A nonzero +136 re-pins the position words +0 and +4 to two global words on every
			// frame, whatever the step.
			c.V0 = mem.ReadU16((uint)(c.S0 + 136u));
			if ((c.V0 != (uint)(0u))) {
				c.V1 = (uint)(4293918720u);
				c.V0 = (uint)(2147942400u);
				c.V0 = mem.ReadU32((uint)((c.V0 + 13272u)));
				mem.WriteU32((uint)(c.S0), c.V0);
				c.V0 = (uint)(2147942400u);
				c.V0 = mem.ReadU32((uint)((c.V0 + 13276u)));
				// Adding 0xFFF00000 wraps to subtracting 16 << 16, so only the upper halfword of
				// the copied word drops by 16.
				c.V0 = (uint)(c.V0 + c.V1);
				mem.WriteU32((uint)((c.S0 + 4u)), c.V0);
			} else {
				c.V1 = (uint)(4293918720u);
			}
			// Step 1 jumps to the countdown at L7 with V0 = 0xFFFF, so that V0 acts as −1. Steps
			// other than 0 and 1 return without any change.
			c.V1 = mem.ReadU16((uint)((c.S0 + 44u)));
			if ((c.V1 != (uint)(0u))) {
				c.V0 = (uint)(1u);
				if ((c.V1 != c.V0)) {
					c.V0 = (uint)(65535u);
					goto L13;
				} else {
					c.V0 = (uint)(65535u);
					goto L7;
				}
			} else {
				c.V0 = (uint)(1u);
			}
			// A substep of 9 means nine failed allocation frames, so the entity is destroyed
			// instead of retrying.
			c.V1 = mem.ReadU16((uint)((c.S0 + 46u)));
			c.V0 = (uint)(9u);
			if ((c.V1 != c.V0)) {
			} else {
				goto L8;
			}
			c.S1 = mem.ReadU16((uint)((c.S0 + 48u)));
			// A nonzero substep skips digit setup and only retries the allocation at L2, using the
			// counters already stored at +124 and +126.
			if ((c.V1 != (uint)(0u))) {
				c.S2 = (uint)(c.S0 + 126u);
			} else {
				c.S2 = (uint)(c.S0 + 126u);
				c.A0 = (uint)(2149056512u);
				c.A0 = (uint)(c.A0 + 1048u);
				c.RA = (uint)(2149281492u);
				// The digit counters at +124 and +126 are read only after this initialisation
				// call, so their starting values come from whatever it leaves there.
				InitializeEntity_rbo5(c, (IMemory)(mem)); // InitializeEntity_rbo5
				c.V1 = (uint)(c.S1 & 65535u);
				c.V0 = (uint)(49152u);
				if ((c.V1 != c.V0)) {
					mem.WriteU16((uint)((c.S0 + 44u)), (ushort)(0u));
					c.V0 = (uint)(274857984u);
					c.V0 = (uint)(c.V0 | 19923u);
					c.A2 = (uint)(c.S1 & 16383u);
					{ulong _m=(ulong)c.A2*(ulong)c.V0;c.LO=(uint)_m;c.HI=(uint)(_m>>32);}
					c.V0 = c.HI;
					c.A0 = (uint)(c.V0 >> 6);
					c.A1 = (uint)(c.A0 & 65535u);
					// A nonzero thousands digit counts one slot in both +124 and +126.
					if ((c.A1 != (uint)(0u))) {
						c.V0 = (uint)(c.A1 << 5);
						c.V0 = mem.ReadU16((uint)((c.S0 + 124u)));
						c.V1 = mem.ReadU16((uint)((c.S0 + 126u)));
						c.V0 = (uint)(c.V0 + 1u);
						c.V1 = (uint)(c.V1 + 1u);
						mem.WriteU16((uint)((c.S0 + 124u)), (ushort)(c.V0));
						mem.WriteU16((uint)((c.S0 + 126u)), (ushort)(c.V1));
						c.V0 = (uint)(c.A1 << 5);
					} else {
						c.V0 = (uint)(c.A1 << 5);
					}
					// The shift-and-add chain builds ((A1·32 − A1)·4 + A1)·8 = A1·1000, so T0
					// becomes the remainder. For example, 1234 − 1000 = 234.
					c.V0 = (uint)(c.V0 - c.A1);
					c.V0 = (uint)(c.V0 << 2);
					c.V0 = (uint)(c.V0 + c.A1);
					c.V0 = (uint)(c.V0 << 3);
					c.T0 = (uint)(c.A2 - c.V0);
					c.V1 = (uint)(1374355456u);
					c.V1 = (uint)(c.V1 | 34079u);
					c.V0 = (uint)(c.T0 & 65535u);
					{ulong _m=(ulong)c.V0*(ulong)c.V1;c.LO=(uint)_m;c.HI=(uint)(_m>>32);}
					// The thousands digit is stored at +128. The hundreds, tens and ones digits
					// follow at +129, +130 and +131.
					mem.WriteU8((uint)((c.S0 + 128u)), (byte)(uint)(c.A0));
					c.V0 = c.HI;
					c.A0 = (uint)(c.V0 >> 5);
					c.V0 = (uint)(c.A0 & 65535u);
					// A zero digit is skipped only while +126 is still zero, which suppresses
					// leading zeros. Once a digit has been counted, later zeros count too.
					if ((c.V0 == (uint)(0u))) {
						c.V0 = mem.ReadU16((uint)((c.S0 + 126u)));
						if ((c.V0 == (uint)(0u))) {
							c.V1 = (uint)(c.A0 & 65535u);
							goto L0;
						}
						c.V1 = (uint)(c.A0 & 65535u);
					}
					c.V0 = mem.ReadU16((uint)((c.S0 + 124u)));
					c.V1 = mem.ReadU16((uint)((c.S0 + 126u)));
					c.V0 = (uint)(c.V0 + 1u);
					c.V1 = (uint)(c.V1 + 1u);
					mem.WriteU16((uint)((c.S0 + 124u)), (ushort)(c.V0));
					mem.WriteU16((uint)((c.S0 + 126u)), (ushort)(c.V1));
					c.V1 = (uint)(c.A0 & 65535u);
					L0: ;
					// ((v·2 + v)·8 + v)·4 = v·100 is taken off the remainder, so 234 − 200 = 34.
					c.V0 = (uint)(c.V1 << 1);
					c.V0 = (uint)(c.V0 + c.V1);
					c.V0 = (uint)(c.V0 << 3);
					c.V0 = (uint)(c.V0 + c.V1);
					c.V0 = (uint)(c.V0 << 2);
					c.T0 = (uint)(c.T0 - c.V0);
					c.V1 = (uint)(3435921408u);
					c.V1 = (uint)(c.V1 | 52429u);
					c.V0 = (uint)(c.T0 & 65535u);
					{ulong _m=(ulong)c.V0*(ulong)c.V1;c.LO=(uint)_m;c.HI=(uint)(_m>>32);}
					mem.WriteU8((uint)((c.S0 + 129u)), (byte)(uint)(c.A0));
					c.V0 = c.HI;
					c.A0 = (uint)(c.V0 >> 3);
					c.V0 = (uint)(c.A0 & 65535u);
					if ((c.V0 != (uint)(0u))) {
					} else {
						c.V0 = mem.ReadU16((uint)((c.S2)));
						if ((c.V0 != (uint)(0u))) {
						} else {
							goto L1;
						}
					}
					c.V0 = mem.ReadU16((uint)((c.S0 + 124u)));
					c.V0 = (uint)(c.V0 + 1u);
					mem.WriteU16((uint)((c.S0 + 124u)), (ushort)(c.V0));
					c.V0 = mem.ReadU16((uint)((c.S2)));
					c.V0 = (uint)(c.V0 + 1u);
					mem.WriteU16((uint)((c.S2)), (ushort)(c.V0));
					L1: ;
					// The ones digit is always counted. For example, 205 skips its thousands digit
					// and adds 3 to both counters.
					c.V0 = mem.ReadU16((uint)((c.S0 + 124u)));
					c.V1 = (uint)(c.A0 & 65535u);
					mem.WriteU8((uint)((c.S0 + 130u)), (byte)(uint)(c.A0));
					c.V0 = (uint)(c.V0 + 1u);
					mem.WriteU16((uint)((c.S0 + 124u)), (ushort)(c.V0));
					// ((v·4 + v)·2) = v·10 leaves the ones digit in T0, so 34 − 30 = 4.
					c.V0 = (uint)(c.V1 << 2);
					c.V0 = (uint)(c.V0 + c.V1);
					c.V0 = (uint)(c.V0 << 1);
					c.T0 = (uint)(c.T0 - c.V0);
					c.V1 = mem.ReadU16((uint)((c.S2)));
					c.V0 = (uint)(c.S1 & 16384u);
					c.V1 = (uint)(c.V1 + 1u);
					mem.WriteU16((uint)((c.S2)), (ushort)(c.V1));
					if ((c.V0 != (uint)(0u))) {
						mem.WriteU8((uint)((c.S0 + 131u)), (byte)(uint)(c.T0));
					} else {
						mem.WriteU8((uint)((c.S0 + 131u)), (byte)(uint)(c.T0));
						goto L2;
					}
				} else {
					mem.WriteU16((uint)((c.S0 + 44u)), (ushort)(0u));
				}
				c.V0 = mem.ReadU16((uint)((c.S0 + 124u)));
				c.V0 = (uint)(c.V0 + 1u);
				mem.WriteU16((uint)((c.S0 + 124u)), (ushort)(c.V0));
			}
			L2: ;
			// The called routine is a function pointer loaded from a global word. It receives A0 =
			// 4 and A1 = the slot count at +124, and it returns a 16-bit index in V0.
			c.V0 = (uint)(2147745792u);
			c.V0 = mem.ReadU32((uint)((c.V0 - 14408u)));
			c.A1 = mem.ReadU16((uint)((c.S0 + 124u)));
			c.A0 = (uint)(4u);
			c.RA = (uint)(2149281884u);
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (ulong)(uint)(c.V0));
			// The result is sign-extended from 16 bits. A zero result counts as a failed
			// allocation and leaves only the substep increment.
			c.V0 = (uint)(c.V0 << 16);
			c.A0 = (uint)(((int)(c.V0) >> 16));
			if ((c.A0 != (uint)(0u))) {
				// ((i·2 + i)·4 + i)·4 = i·52, so A3 points to record i in a table of 52-byte
				// records.
				c.V0 = (uint)(c.A0 << 1);
				c.V0 = (uint)(c.V0 + c.A0);
				c.V0 = (uint)(c.V0 << 2);
				c.V0 = (uint)(c.V0 + c.A0);
				c.V0 = (uint)(c.V0 << 2);
				c.V1 = (uint)(2148007936u);
				c.V1 = (uint)(c.V1 + 28652u);
				c.A3 = (uint)(c.V0 + c.V1);
				c.T2 = (uint)(0u);
				c.V0 = mem.ReadU32((uint)((c.S0 + 52u)));
				c.V1 = (uint)(8388608u);
				// The index is saved at +100 so the animation step can find the list again. Bit
				// 0x00800000 is then set in the flags word at +52.
				mem.WriteU32((uint)((c.S0 + 100u)), c.A0);
				c.A0 = (uint)(4u);
				c.V0 = (uint)(c.V0 | c.V1);
				mem.WriteU32((uint)((c.S0 + 52u)), c.V0);
				c.V1 = mem.ReadU16((uint)((c.S2)));
				c.V0 = mem.ReadU16((uint)((c.S2)));
				// A0 starts at 4 minus the digit count, so it indexes the first counted digit at
				// +128 + A0. T0 starts at −2 per digit and later steps by 4, which centres the
				// row. For example, three digits give offsets −6, −2 and 2.
				c.A0 = (uint)(c.A0 - c.V1);
				c.V0 = (uint)(c.V0 << 1);
				if ((c.A3 != (uint)(0u))) {
					c.T0 = (uint)(0u - c.V0);
					c.T5 = (uint)(c.S1 & 49152u);
					c.T1 = (uint)(74u);
					c.A2 = (uint)(82u);
					c.T3 = (uint)(5u);
					c.T4 = (uint)(4294967280u);
					c.V1 = (uint)(c.S1 & 16384u);
					c.V0 = (uint)(c.T2 & 65535u);
					// Walks the list through the next-record word at +0 of each record. T2 counts
					// how often the first-record case has run.
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						// The first pass, when T2 is 0, gets special handling.
						if ((c.V0 != (uint)(0u))) {
							c.V0 = (uint)(49152u);
						} else {
							c.V0 = (uint)(49152u);
							// In the 0xC000 case, the first record gets fixed bytes, a width of 11
							// at +28 and a height of 5 at +30.
							if ((c.T5 != c.V0)) {
								c.T2 = (uint)(c.T2 + 1u);
							} else {
								c.T2 = (uint)(c.T2 + 1u);
								c.V0 = (uint)(67u);
								mem.WriteU8((uint)((c.A3 + 36u)), (byte)(uint)(c.V0));
								mem.WriteU8((uint)((c.A3 + 12u)), (byte)(uint)(c.V0));
								c.V0 = (uint)(89u);
								mem.WriteU8((uint)((c.A3 + 48u)), (byte)(uint)(c.V0));
								mem.WriteU8((uint)((c.A3 + 24u)), (byte)(uint)(c.V0));
								c.V0 = (uint)(11u);
								mem.WriteU8((uint)((c.A3 + 25u)), (byte)(uint)(c.T1));
								mem.WriteU8((uint)((c.A3 + 13u)), (byte)(uint)(c.T1));
								mem.WriteU8((uint)((c.A3 + 49u)), (byte)(uint)(c.A2));
								mem.WriteU8((uint)((c.A3 + 37u)), (byte)(uint)(c.A2));
								mem.WriteU16((uint)((c.A3 + 28u)), (ushort)(c.V0));
								mem.WriteU16((uint)((c.A3 + 30u)), (ushort)(c.T3));
								mem.WriteU16((uint)((c.A3 + 16u)), (ushort)(0u));
								mem.WriteU16((uint)((c.A3 + 18u)), (ushort)(c.T4));
								goto L5;
							}
							// With bit 14 clear, the jump to L6 skips the step to the next record.
							// The same first record is therefore reused as the first digit on the
							// next pass, when T2 is 1.
							if ((c.V1 == (uint)(0u))) {
								c.V0 = (uint)(32u);
								goto L6;
							}
							c.V0 = (uint)(32u);
							mem.WriteU8((uint)((c.A3 + 36u)), (byte)(uint)(c.V0));
							mem.WriteU8((uint)((c.A3 + 12u)), (byte)(uint)(c.V0));
							c.V0 = (uint)(66u);
							mem.WriteU8((uint)((c.A3 + 48u)), (byte)(uint)(c.V0));
							mem.WriteU8((uint)((c.A3 + 24u)), (byte)(uint)(c.V0));
							c.V0 = (uint)(17u);
							mem.WriteU16((uint)((c.A3 + 28u)), (ushort)(c.V0));
							c.V0 = (uint)(4294967272u);
							mem.WriteU8((uint)((c.A3 + 25u)), (byte)(uint)(c.T1));
							mem.WriteU8((uint)((c.A3 + 13u)), (byte)(uint)(c.T1));
							mem.WriteU8((uint)((c.A3 + 49u)), (byte)(uint)(c.A2));
							mem.WriteU8((uint)((c.A3 + 37u)), (byte)(uint)(c.A2));
							mem.WriteU16((uint)((c.A3 + 30u)), (ushort)(c.T3));
							mem.WriteU16((uint)((c.A3 + 16u)), (ushort)(0u));
							mem.WriteU16((uint)((c.A3 + 18u)), (ushort)(c.V0));
							goto L5;
						}
						// T0 becomes the record's X offset at +16, and −16 its Y offset at +18.
						// The sizes at +28 and +30 are 3 and 5 when bit 14 is set, or 23 and 0
						// otherwise.
						mem.WriteU16((uint)((c.A3 + 16u)), (ushort)(c.T0));
						if ((c.V1 != (uint)(0u))) {
							mem.WriteU16((uint)((c.A3 + 18u)), (ushort)(c.T4));
							c.V0 = (uint)(3u);
							mem.WriteU16((uint)((c.A3 + 28u)), (ushort)(c.V0));
							mem.WriteU16((uint)((c.A3 + 30u)), (ushort)(c.T3));
						} else {
							mem.WriteU16((uint)((c.A3 + 18u)), (ushort)(c.T4));
							c.V0 = (uint)(23u);
							mem.WriteU16((uint)((c.A3 + 28u)), (ushort)(c.V0));
							mem.WriteU16((uint)((c.A3 + 30u)), (ushort)(0u));
						}
						// A digit d other than zero maps to byte pair d·8 + 24 and d·8 + 30. For
						// example, 3 gives 48 and 54. A zero digit uses the pair 104 and 110.
						c.V0 = (uint)(c.A0 & 65535u);
						c.V0 = (uint)(c.S0 + c.V0);
						c.V0 = mem.ReadU8((uint)((c.V0 + 128u)));
						if ((c.V0 != (uint)(0u))) {
							c.V0 = (uint)(c.V0 << 3);
							c.A1 = (uint)(c.V0 + 24u);
							c.V0 = (uint)(c.V0 + 30u);
							mem.WriteU8((uint)((c.A3 + 36u)), (byte)(uint)(c.A1));
							mem.WriteU8((uint)((c.A3 + 12u)), (byte)(uint)(c.A1));
						} else {
							c.V0 = (uint)(104u);
							mem.WriteU8((uint)((c.A3 + 36u)), (byte)(uint)(c.V0));
							mem.WriteU8((uint)((c.A3 + 12u)), (byte)(uint)(c.V0));
							c.V0 = (uint)(110u);
						}
						mem.WriteU8((uint)((c.A3 + 48u)), (byte)(uint)(c.V0));
						mem.WriteU8((uint)((c.A3 + 24u)), (byte)(uint)(c.V0));
						c.T0 = (uint)(c.T0 + 4u);
						c.A0 = (uint)(c.A0 + 1u);
						c.V0 = (uint)(64u);
						mem.WriteU8((uint)((c.A3 + 25u)), (byte)(uint)(c.V0));
						mem.WriteU8((uint)((c.A3 + 13u)), (byte)(uint)(c.V0));
						c.V0 = (uint)(73u);
						mem.WriteU8((uint)((c.A3 + 49u)), (byte)(uint)(c.V0));
						mem.WriteU8((uint)((c.A3 + 37u)), (byte)(uint)(c.V0));
						// Every record, digit or not, gets the same three halfwords before the
						// walk moves to the next record.
						L5: ;
						c.V0 = (uint)(26u);
						mem.WriteU16((uint)((c.A3 + 26u)), (ushort)(c.V0));
						c.V0 = (uint)(504u);
						mem.WriteU16((uint)((c.A3 + 38u)), (ushort)(c.V0));
						c.V0 = (uint)(8u);
						mem.WriteU16((uint)((c.A3 + 50u)), (ushort)(c.V0));
						c.A3 = mem.ReadU32((uint)((c.A3)));
						L6: ;
						if ((c.A3 == (uint)(0u))) {
							break;
						}
						c.V0 = (uint)(c.T2 & 65535u);
					}
					c.V0 = (uint)(c.T2 & 65535u);
				} else {
					c.T0 = (uint)(0u - c.V0);
				}
				// A successful allocation clears the substep and loads the countdown with 64. It
				// also advances +44, and the substep increment that follows leaves +46 at 1.
				c.V0 = mem.ReadU16((uint)((c.S0 + 44u)));
				c.V1 = (uint)(64u);
				mem.WriteU16((uint)((c.S0 + 46u)), (ushort)(0u));
				mem.WriteU16((uint)((c.S0 + 132u)), (ushort)(c.V1));
				c.V0 = (uint)(c.V0 + 1u);
				mem.WriteU16((uint)((c.S0 + 44u)), (ushort)(c.V0));
			} else {
				c.V0 = (uint)(c.A0 << 1);
			}
			// This increment runs on both success and failure, so failures build up toward the
			// destroy at substep 9.
			c.V0 = mem.ReadU16((uint)((c.S0 + 46u)));
			c.V0 = (uint)(c.V0 + 1u);
			mem.WriteU16((uint)((c.S0 + 46u)), (ushort)(c.V0));
			goto L13;
			// Adding 0xFFFF to the countdown is a 16-bit decrement. When it reaches zero, the
			// entity is destroyed at L8.
			L7: ;
			c.V1 = mem.ReadU16((uint)((c.S0 + 132u)));
			c.A0 = (uint)(c.V1 + c.V0);
			c.V0 = (uint)(c.A0);
			mem.WriteU16((uint)((c.S0 + 132u)), (ushort)(uint)(c.V0));
			c.V0 = (uint)(c.V0 & 65535u);
			if ((c.V0 != (uint)(0u))) {
				goto L9;
			}
			L8: ;
			c.A0 = (uint)(c.S0);
			c.RA = (uint)(2149282424u);
			DestroyEntity_rbo5(c, (IMemory)(mem)); // DestroyEntity_rbo5
			goto L13;
			L9: ;
			// The list is rebuilt from the index saved at +100, with the same 52-byte stride as at
			// setup.
			c.V1 = mem.ReadU32((uint)((c.S0 + 100u)));
			c.V0 = (uint)(c.V1 << 1);
			c.V0 = (uint)(c.V0 + c.V1);
			c.V0 = (uint)(c.V0 << 2);
			c.V0 = (uint)(c.V0 + c.V1);
			c.V0 = (uint)(c.V0 << 2);
			c.V1 = (uint)(2148007936u);
			c.V1 = (uint)(c.V1 + 28652u);
			c.A3 = (uint)(c.V0 + c.V1);
			// Bits 14–15 of +48 become 0, 2, 4 or 6. The countdown's low bit is combined with
			// that, so the halfword chosen from the table changes every frame. The result is
			// stored at +14 of every record.
			c.V1 = mem.ReadU16((uint)((c.S0 + 48u)));
			c.V0 = (uint)(c.A0 & 1u);
			c.V1 = (uint)(c.V1 >> 13);
			c.V1 = (uint)(c.V1 & 6u);
			c.V0 = (uint)(c.V1 | c.V0);
			c.V0 = (uint)(c.V0 << 1);
			c.At = (uint)(2149056512u);
			c.At = (uint)(c.At + c.V0);
			c.T0 = mem.ReadU16((uint)((c.At + 2840u)));
			if ((c.V1 == (uint)(0u))) {
				c.V0 = (uint)(4u);
			} else {
				c.V0 = (uint)(4u);
				if ((c.V1 != c.V0)) {
					if ((c.A3 != (uint)(0u))) {
						c.T1 = (uint)(65535u);
						do {
							ZalriVel.Runtime.Interrupts.Poll(c, m);
							c.V1 = mem.ReadU16((uint)((c.S0 + 132u)));
							// Counts of 60–63 grow both sizes by 1, and 56–59 hold them. Below 56,
							// both sizes shrink by 1 each frame, since adding 0xFFFF truncates to
							// −1.
							c.V0 = (uint)((c.V1 < 60u) ? 1 : 0);
							if ((c.V0 != (uint)(0u))) {
								c.V0 = (uint)((c.V1 < 56u) ? 1 : 0);
							} else {
								c.V0 = (uint)((c.V1 < 56u) ? 1 : 0);
								c.V0 = mem.ReadU16((uint)((c.A3 + 28u)));
								c.V1 = mem.ReadU16((uint)((c.A3 + 30u)));
								c.V0 = (uint)(c.V0 + 1u);
								c.V1 = (uint)(c.V1 + 1u);
								goto L10;
							}
							if ((c.V0 != (uint)(0u))) {
								goto L11;
							}
							c.V0 = mem.ReadU16((uint)((c.A3 + 28u)));
							c.V1 = mem.ReadU16((uint)((c.A3 + 30u)));
							c.V0 = (uint)(c.V0 + c.T1);
							c.V1 = (uint)(c.V1 + c.T1);
							L10: ;
							mem.WriteU16((uint)((c.A3 + 28u)), (ushort)(c.V0));
							mem.WriteU16((uint)((c.A3 + 30u)), (ushort)(c.V1));
							L11: ;
							// The record's corners are the entity's +2/+6 position plus the
							// record's offset, plus or minus its sizes. X uses width +28 and Y
							// uses height +30.
							c.V1 = mem.ReadU16((uint)((c.S0 + 2u)));
							c.A2 = mem.ReadU16((uint)((c.S0 + 6u)));
							c.V0 = mem.ReadU16((uint)((c.A3 + 16u)));
							c.A1 = mem.ReadU16((uint)((c.A3 + 28u)));
							c.A0 = mem.ReadU16((uint)((c.A3 + 28u)));
							c.V1 = (uint)(c.V1 + c.V0);
							c.A1 = (uint)(c.V1 - c.A1);
							c.A0 = (uint)(c.A0 + c.V1);
							c.V0 = mem.ReadU16((uint)((c.A3 + 18u)));
							c.V1 = mem.ReadU16((uint)((c.A3 + 30u)));
							mem.WriteU16((uint)((c.A3 + 14u)), (ushort)(c.T0));
							mem.WriteU16((uint)((c.A3 + 32u)), (ushort)(c.A1));
							mem.WriteU16((uint)((c.A3 + 8u)), (ushort)(c.A1));
							mem.WriteU16((uint)((c.A3 + 44u)), (ushort)(c.A0));
							mem.WriteU16((uint)((c.A3 + 20u)), (ushort)(c.A0));
							c.A2 = (uint)(c.A2 + c.V0);
							c.V0 = mem.ReadU16((uint)((c.A3 + 30u)));
							c.V1 = (uint)(c.V1 + c.A2);
							mem.WriteU16((uint)((c.A3 + 46u)), (ushort)(c.V1));
							mem.WriteU16((uint)((c.A3 + 34u)), (ushort)(c.V1));
							c.V0 = (uint)(c.A2 - c.V0);
							mem.WriteU16((uint)((c.A3 + 22u)), (ushort)(c.V0));
							mem.WriteU16((uint)((c.A3 + 10u)), (ushort)(c.V0));
							c.V0 = mem.ReadU16((uint)((c.S0 + 132u)));
							// The final 5 frames of the count write 19 to +50 instead of 2.
							c.V0 = (uint)((c.V0 < 6u) ? 1 : 0);
							if ((c.V0 != (uint)(0u))) {
								c.V0 = (uint)(19u);
							} else {
								c.V0 = (uint)(19u);
								c.V0 = (uint)(2u);
							}
							mem.WriteU16((uint)((c.A3 + 50u)), (ushort)(c.V0));
							c.A3 = mem.ReadU32((uint)((c.A3)));
						} while ((c.A3 != (uint)(0u)));
					}
					c.V0 = mem.ReadU16((uint)((c.S0 + 136u)));
					if ((c.V0 != (uint)(0u))) {
						goto L13;
					}
					goto L12;
				}
			}
			if ((c.A3 != (uint)(0u))) {
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					// The width at +28 shrinks to a minimum of 3, and the height at +30 grows to a
					// maximum of 10. Each moves by one step per frame.
					c.V0 = mem.ReadU16((uint)((c.A3 + 28u)));
					c.V0 = (uint)((c.V0 < 4u) ? 1 : 0);
					if ((c.V0 == (uint)(0u))) {
						c.V0 = mem.ReadU16((uint)((c.A3 + 28u)));
						c.V0 = (uint)(c.V0 - 1u);
						mem.WriteU16((uint)((c.A3 + 28u)), (ushort)(c.V0));
					}
					c.V0 = mem.ReadU16((uint)((c.A3 + 30u)));
					c.V0 = (uint)((c.V0 < 10u) ? 1 : 0);
					if ((c.V0 != (uint)(0u))) {
						c.V0 = mem.ReadU16((uint)((c.A3 + 30u)));
						c.V0 = (uint)(c.V0 + 1u);
						mem.WriteU16((uint)((c.A3 + 30u)), (ushort)(c.V0));
					}
					// The bottom edge stays at Y + 5 while the top rises as the height grows. The
					// top corners use ±width, and the bottom corners use a fixed ±3.
					c.A1 = mem.ReadU16((uint)((c.S0 + 2u)));
					c.A0 = mem.ReadU16((uint)((c.S0 + 6u)));
					c.V1 = mem.ReadU16((uint)((c.A3 + 18u)));
					c.V0 = mem.ReadU16((uint)((c.A3 + 30u)));
					c.A2 = mem.ReadU16((uint)((c.A3 + 30u)));
					mem.WriteU16((uint)((c.A3 + 14u)), (ushort)(c.T0));
					c.A0 = (uint)(c.A0 + c.V1);
					c.V0 = (uint)(c.V0 - 5u);
					c.A0 = (uint)(c.A0 - c.V0);
					c.A2 = (uint)(c.A2 + c.A0);
					c.V0 = mem.ReadU16((uint)((c.A3 + 16u)));
					c.V1 = mem.ReadU16((uint)((c.A3 + 28u)));
					mem.WriteU16((uint)((c.A3 + 22u)), (ushort)(c.A0));
					mem.WriteU16((uint)((c.A3 + 10u)), (ushort)(c.A0));
					mem.WriteU16((uint)((c.A3 + 46u)), (ushort)(c.A2));
					mem.WriteU16((uint)((c.A3 + 34u)), (ushort)(c.A2));
					c.A1 = (uint)(c.A1 + c.V0);
					c.V0 = mem.ReadU16((uint)((c.A3 + 28u)));
					c.V1 = (uint)(c.A1 + c.V1);
					mem.WriteU16((uint)((c.A3 + 20u)), (ushort)(c.V1));
					c.V0 = (uint)(c.A1 - c.V0);
					mem.WriteU16((uint)((c.A3 + 8u)), (ushort)(c.V0));
					c.V0 = (uint)(c.A1 - 3u);
					c.A1 = (uint)(c.A1 + 3u);
					mem.WriteU16((uint)((c.A3 + 32u)), (ushort)(c.V0));
					mem.WriteU16((uint)((c.A3 + 44u)), (ushort)(c.A1));
					c.V0 = mem.ReadU16((uint)((c.S0 + 132u)));
					c.V0 = (uint)((c.V0 < 6u) ? 1 : 0);
					if ((c.V0 != (uint)(0u))) {
						c.V0 = (uint)(19u);
					} else {
						c.V0 = (uint)(19u);
						c.V0 = (uint)(2u);
					}
					mem.WriteU16((uint)((c.A3 + 50u)), (ushort)(c.V0));
					c.A3 = mem.ReadU32((uint)((c.A3)));
				} while ((c.A3 != (uint)(0u)));
			}
			L12: ;
			// Adding 0xFFFF8000 takes 0x8000 off the +4 word on each frame that reaches here.
			c.V0 = mem.ReadU32((uint)((c.S0 + 4u)));
			c.V1 = (uint)(4294934528u);
			c.V0 = (uint)(c.V0 + c.V1);
			mem.WriteU32((uint)((c.S0 + 4u)), c.V0);
			L13: ;
			c.RA = mem.ReadU32((uint)((c.SP + 28u)));
			c.S2 = mem.ReadU32((uint)((c.SP + 24u)));
			c.S1 = mem.ReadU32((uint)((c.SP + 20u)));
			c.S0 = mem.ReadU32((uint)((c.SP + 16u)));
			c.SP = (uint)(c.SP + 32u);
		}

		/// <summary>
		/// A0 is the entity slot and A1 is a layout record. The slot is refilled from halfwords of
		/// the record, and its position is made relative to two global halfwords.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntityFromLayout_rbo5(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = (uint)(c.SP - 32u);
			mem.WriteU32((uint)((c.SP + 16u)), c.S0);
			c.S0 = c.A0;
			mem.WriteU32((uint)((c.SP + 20u)), c.S1);
			mem.WriteU32((uint)((c.SP + 24u)), c.RA);
			c.S1 = c.A1;
			c.RA = (uint)(2149283068u);
			// The slot is destroyed before any field is written, so each field below is written
			// after that call.
			DestroyEntity_rbo5(c, (IMemory)(mem)); // DestroyEntity_rbo5
			c.V0 = mem.ReadU16((uint)((c.S1 + 4u)));
			c.V0 = (uint)(c.V0 & 1023u);
			mem.WriteU16((uint)((c.S0 + 38u)), (ushort)(c.V0));
			c.V0 = mem.ReadU16((uint)((c.S0 + 38u)));
			// The low 10 bits of record +4 are stored at +38. They also index a table of words,
			// and the chosen word goes to +40.
			c.V0 = (uint)(c.V0 << 2);
			c.At = (uint)(2149056512u);
			c.At = (uint)(c.At + c.V0);
			c.V0 = mem.ReadU32((uint)((c.At + 828u)));
			mem.WriteU32((uint)((c.S0 + 40u)), c.V0);
			// The record's X and Y have the two global halfwords subtracted. These are the same
			// halfwords read by the range check below.
			c.V0 = mem.ReadU16((uint)((c.S1 + 0u)));
			c.V1 = (uint)(2147942400u);
			c.V1 = mem.ReadU16((uint)((c.V1 + 12430u)));
			c.V0 = (uint)(c.V0 - c.V1);
			mem.WriteU16((uint)((c.S0 + 2u)), (ushort)(c.V0));
			c.V0 = mem.ReadU16((uint)((c.S1 + 2u)));
			c.V1 = (uint)(2147942400u);
			c.V1 = mem.ReadU16((uint)((c.V1 + 12434u)));
			c.V0 = (uint)(c.V0 - c.V1);
			mem.WriteU16((uint)((c.S0 + 6u)), (ushort)(c.V0));
			c.V0 = mem.ReadU16((uint)((c.S1 + 8u)));
			mem.WriteU16((uint)((c.S0 + 48u)), (ushort)(c.V0));
			c.V0 = mem.ReadU16((uint)((c.S1 + 6u)));
			// The high byte of record +6 goes to +50. Bits 10–12 of record +4 go to +104.
			c.V0 = (uint)(c.V0 >> 8);
			mem.WriteU16((uint)((c.S0 + 50u)), (ushort)(c.V0));
			c.V0 = mem.ReadU16((uint)((c.S1 + 4u)));
			c.V0 = (uint)(c.V0 >> 10);
			c.V0 = (uint)(c.V0 & 7u);
			mem.WriteU16((uint)((c.S0 + 104u)), (ushort)(c.V0));
			c.RA = mem.ReadU32((uint)((c.SP + 24u)));
			c.S1 = mem.ReadU32((uint)((c.SP + 20u)));
			c.S0 = mem.ReadU32((uint)((c.SP + 16u)));
			c.SP = (uint)(c.SP + 32u);
		}

		/// <summary>
		/// The hook runs first. If it reports false, the original body is not run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntityWhenInVerticalRange_rbo5(CpuContext c, IMemory m) {
			if (!PreHook.Run(static (_c, _m) => WidescreenPatch.CreateEntityWhenInVerticalRangeWide(_c, _m), c, m)) return;
			CreateEntityWhenInVerticalRange_rbo5_Impl(c, m);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntityWhenInVerticalRange_rbo5_Impl(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			c.SP = (uint)(c.SP - 24u);
			c.V1 = (uint)(2147942400u);
			c.V1 = mem.ReadU16((uint)((c.V1 + 12434u)));
			c.A1 = (uint)(c.A0);
			mem.WriteU32((uint)((c.SP + 16u)), c.RA);
			// The lower bound is tested as a signed 16-bit value and clamped to 0. For example, a
			// global value of 40 gives a lower bound of 0, not −24.
			c.V0 = (uint)(c.V1 - 64u);
			c.A0 = (uint)(c.V0);
			c.V0 = (uint)(c.V0 << 16);
			if (((int)(c.V0) >= 0)) {
				c.A2 = (uint)(c.V1 + 288u);
			} else {
				c.A2 = (uint)(c.V1 + 288u);
				c.A0 = (uint)(0u);
			}
			c.V1 = (uint)(short)mem.ReadU16((uint)((c.A1 + 2u)));
			c.V0 = (uint)(c.A0 << 16);
			c.V0 = (uint)(((int)(c.V0) >> 16));
			c.V0 = (uint)(((int)(c.V1) < ((int)(c.V0))) ? 1 : 0);
			if ((c.V0 != (uint)(0u))) {
				c.V0 = (uint)(c.A2 << 16);
			} else {
				c.V0 = (uint)(c.A2 << 16);
				c.V0 = (uint)(((int)(c.V0) >> 16));
				c.V0 = (uint)(((int)(c.V0) < ((int)(c.V1))) ? 1 : 0);
				if ((c.V0 == (uint)(0u))) {
					// Bits 13–15 of record +4 decide whether to spawn. 0 spawns only into a free
					// slot, 0xA000 always spawns, and every other value spawns nothing.
					c.V0 = mem.ReadU16((uint)((c.A1 + 4u)));
					c.V1 = (uint)(c.V0 & 57344u);
					c.V0 = (uint)(32768u);
					if ((c.V1 == c.V0)) {
						c.V0 = (uint)(((int)(c.V0) < ((int)(c.V1))) ? 1 : 0);
					} else {
						c.V0 = (uint)(((int)(c.V0) < ((int)(c.V1))) ? 1 : 0);
						if ((c.V0 == (uint)(0u))) {
							if ((c.V1 != (uint)(0u))) {
								goto L2;
							}
						} else {
							c.V0 = (uint)(40960u);
							if ((c.V1 != c.V0)) {
								goto L2;
							} else {
								goto L0;
							}
						}
						c.V1 = mem.ReadU8((uint)((c.A1 + 6u)));
						// ((b·2 + b)·16 − b)·4 = b·188, so the byte at record +6 selects a
						// 188-byte slot. For example, 2 selects offset 376.
						c.V0 = (uint)(c.V1 << 1);
						c.V0 = (uint)(c.V0 + c.V1);
						c.V0 = (uint)(c.V0 << 4);
						c.V0 = (uint)(c.V0 - c.V1);
						c.V0 = (uint)(c.V0 << 2);
						c.V1 = (uint)(2147942400u);
						c.V1 = (uint)(c.V1 + 25304u);
						c.A0 = (uint)(c.V0 + c.V1);
						c.V0 = mem.ReadU16((uint)((c.A0 + 38u)));
						// A nonzero +38 means the slot already holds an id, the field
						// CreateEntityFromLayout fills, so the 0 case skips it.
						if ((c.V0 != (uint)(0u))) {
							goto L2;
						} else {
							goto L1;
						}
					L0: ;
						c.V0 = mem.ReadU8((uint)((c.A1 + 6u)));
						c.A0 = (uint)(c.V0 << 1);
						c.A0 = (uint)(c.A0 + c.V0);
						c.A0 = (uint)(c.A0 << 4);
						c.A0 = (uint)(c.A0 - c.V0);
						c.A0 = (uint)(c.A0 << 2);
						c.V0 = (uint)(2147942400u);
						c.V0 = (uint)(c.V0 + 25304u);
						c.A0 = (uint)(c.A0 + c.V0);
					L1: ;
						c.RA = (uint)(2149283500u);
						CreateEntityFromLayout_rbo5(c, m);
					}
				}
			}
			L2: ;
			c.RA = mem.ReadU32((uint)((c.SP + 16u)));
			c.SP = (uint)(c.SP + 24u);
		}

		/// <summary>
		/// The hook runs first. If it reports false, the implementation is not called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CreateEntityWhenInHorizontalRange_rbo5(CpuContext c, IMemory m) {
			if (!PreHook.Run(static (_c, _m) => WidescreenPatch.CreateEntityWhenInHorizontalRangeWide(_c, _m), c, m)) return;
			CreateEntityWhenInHorizontalRange_rbo5_Impl(c, m);
		}
	}
}
