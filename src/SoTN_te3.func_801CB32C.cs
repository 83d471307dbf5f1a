using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te3 {
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_801CB32C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)m;
		// The 96-byte frame keeps S0–S4 and RA at +72..+92. SP+16..+24 carry extra call arguments,
		// and SP+32 receives a probe result.
		c.SP = c.SP - 96U;
		a.WriteU32((c.SP + 84U), c.S3);
		// S3 holds the entity pointer for the whole routine.
		c.S3 = c.A0;
		a.WriteU32((c.SP + 92U), c.RA);
		a.WriteU32((c.SP + 88U), c.S4);
		a.WriteU32((c.SP + 80U), c.S2);
		a.WriteU32((c.SP + 76U), c.S1);
		a.WriteU32((c.SP + 72U), c.S0);
		c.V0 = a.ReadU32((c.S3 + 52U));
		c.V0 = c.V0 & 256U;
		// Flag bit 0x100 forces step 6, but only from steps below 6. A later frame with the flag
		// still set does not repeat the reset or decrement +36 again.
		if (c.V0 != 0U) {
			c.V0 = a.ReadU16((c.S3 + 44U));
			c.V0 = c.V0 < 6U ? 1U : 0U;
			if (c.V0 == 0U) {
				c.A0 = 4U;
			} else {
				c.A0 = 4U;
				
				c.V1 = a.ReadU16((c.S3 + 36U));
				c.V0 = 6U;
				a.WriteU16((c.S3 + 60U), (ushort)0);
				a.WriteU16((c.S3 + 248U), (ushort)0);
				a.WriteU16((c.S3 + 80U), (ushort)0);
				a.WriteU16((c.S3 + 82U), (ushort)0);
				a.WriteU16((c.S3 + 46U), (ushort)0);
				a.WriteU16((c.S3 + 44U), (ushort)c.V0);
				a.WriteU8((c.S3 + 132U), (byte)0);
				c.V1 = c.V1 - 1U;
				a.WriteU16((c.S3 + 36U), (ushort)c.V1);
				c.V0 = 2147745792U;
				c.V0 = a.ReadU32(c.V0 - 14668U);
				c.A1 = 2U;
				c.RA = 2149364660U;
				// Calls through a pointer read from memory with A0=4 and A1=2. The result is
				// treated as a signed 16-bit index, and -1 means there is no entry.
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A1 = (uint)((int)c.V0 >> 16);
				c.V0 = 4294967295U;
				if (c.A1 != c.V0) {
					// The index is scaled by 52 through shifts and adds (3x, 12x, 13x, 52x), so
					// each table entry is 52 bytes. Index 3 gives offset 156 from the table base.
					c.V0 = c.A1 << 1;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A1;
					c.V0 = c.V0 << 2;
					c.V1 = 2148007936U;
					c.V1 = c.V1 + 27292U;
					c.A0 = c.V0 + c.V1;
					c.V0 = a.ReadU32((c.S3 + 52U));
					c.V1 = 8388608U;
					a.WriteU32((c.S3 + 100U), c.A1);
					a.WriteU32((c.S3 + 136U), c.A0);
					c.V0 = c.V0 | c.V1;
					// When the entry pointer is nonzero, its +50 is set to 8, and so is +50 of
					// every node reached through each node's first word, until that word is zero.
					if (c.A0 != 0) {
						a.WriteU32((c.S3 + 52U), c.V0);
						c.V0 = 8U;
						a.WriteU16((c.A0 + 50U), (ushort)c.V0);
					} else {
						a.WriteU32((c.S3 + 52U), c.V0);
						goto L0;
					}
					
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.A0 = a.ReadU32((c.A0));
						if (c.A0 == 0) {
							break;
						}
						a.WriteU16((c.A0 + 50U), (ushort)c.V0);
					}
				} else {
					c.V0 = c.A1 << 1;
					// With no entry, +136 is cleared so the shared tail at L17 skips its call.
					a.WriteU32((c.S3 + 136U), 0U);
				}
			}
		}
		L0: ;
		c.V1 = a.ReadU16((c.S3 + 44U));
		// Steps 17 and above fall straight through to the restore. Lower steps jump through a
		// table of 4-byte entries indexed by step.
		c.V0 = c.V1 < 17U ? 1U : 0U;
		if (c.V0 == 0U) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			
			c.At = 2149318656U;
			
			c.At = c.At + c.V0;
			c.V0 = a.ReadU32((c.At - 28000U));
			uint jt = c.V0;
			if (jt <= 2149365668U) {
				if (jt <= 2149364916U) {
					if (jt == 2149364816U) {
						goto L1;
					} else if (jt == 2149364880U) {
						goto L2;
					} else if (jt == 2149364916U) {
						goto L3;
					}
				} else {
					if (jt == 2149365036U) {
						goto L4;
					} else if (jt == 2149365292U) {
						goto L5;
					} else if (jt == 2149365668U) {
						goto L8;
					}
				}
			} else if (jt <= 2149367000U) {
				if (jt == 2149366144U) {
					goto L13;
				} else if (jt == 2149366900U) {
					goto L18;
				} else if (jt == 2149367000U) {
					goto L19;
				}
			} else {
				if (jt == 2149367308U) {
					goto L21;
				} else if (jt == 2149367548U) {
					goto L23;
				} else if (jt == 2149367712U) {
					goto L24;
				}
			}
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			return;
			
			L1: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 2396U;
			
			// The slot 188 bytes past this entity is destroyed before a type-41 entity is created
			// in it.
			c.S0 = c.S3 + 188U;
			
			c.RA = 2149364832U;
			
			TE3_InitializeEntity(c, m);
			
			c.RA = 2149364840U;
			
			TE3_GetSideToPlayer(c, m);
			
			// Only bit 0 of the side result is kept as the facing at +20.
			c.V0 = c.V0 & 1U;
			
			a.WriteU16((c.S3 + 20U), (ushort)c.V0);
			
			c.A0 = c.S0;
			
			c.RA = 2149364856U;
			
			TE3_DestroyEntity(c, m);
			
			c.A0 = 41U;
			
			c.A1 = c.S3;
			
			c.A2 = c.S0;
			
			c.RA = 2149364872U;
			
			TE3_CreateEntityFromEntity(c, m);
			goto L24;
			
			L2: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7844U;
			
			c.RA = 2149364896U;
			
			TE3_UnkCollisionFunc3(c, m);
			
			c.V0 = c.V0 & 1U;
			// Step 2 is taken only when bit 0 of the collision result is set. Otherwise the check
			// repeats next frame.
			if (c.V0 == 0) {
				
				c.V0 = 2U;
			} else {
				c.V0 = 2U;
				
				a.WriteU16((c.S3 + 44U), (ushort)c.V0);
			}
			goto L24;
			
			L3: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7992U;
			
			c.A1 = c.S3;
			
			c.RA = 2149364932U;
			
			TE3_AnimateEntity(c, m);
			
			c.RA = 2149364940U;
			
			TE3_GetSideToPlayer(c, m);
			
			c.V0 = c.V0 & 1U;
			
			a.WriteU16((c.S3 + 20U), (ushort)c.V0);
			
			c.RA = 2149364952U;
			
			TE3_GetDistanceToPlayerX(c, m);
			
			// Within 96 units, the entity starts walking with a fresh random limit.
			c.V0 = ((int)c.V0 < 96) ? 1U : 0U;
			if (c.V0 == 0) {
				goto L24;
			}
			
			a.WriteU16((c.S3 + 82U), (ushort)0);
			
			a.WriteU16((c.S3 + 80U), (ushort)0);
			
			c.RA = 2149364976U;
			
			// The walk limit is one of four bytes chosen by the low two random bits.
			Random_te3(c, m);
			
			c.V0 = c.V0 & 3U;
			
			c.At = 2149056512U;
			
			c.At = c.At + c.V0;
			
			c.V1 = a.ReadU8((c.At + 7860U));
			
			c.A0 = a.ReadU16((c.S3 + 20U));
			
			c.V0 = 3U;
			
			a.WriteU16((c.S3 + 44U), (ushort)c.V0);
			if (c.A0 == 0) {
				
				a.WriteU8((c.S3 + 125U), (byte)c.V1);
			} else {
				a.WriteU8((c.S3 + 125U), (byte)c.V1);
				
				// Velocity is 32-bit with the whole part in the upper halfword, so 65536 is one
				// unit per frame and 4294901760 is minus one. The sign follows the facing bit at
				// +20.
				c.V0 = 65536U;
				a.WriteU32((c.S3 + 8U), c.V0);
				goto L24;
			}
			
			c.V0 = 4294901760U;
			
			a.WriteU32((c.S3 + 8U), c.V0);
			goto L24;
			
			L4: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7864U;
			
			c.A1 = c.S3;
			
			c.RA = 2149365052U;
			
			TE3_AnimateEntity(c, m);
			
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7836U;
			
			c.RA = 2149365068U;
			
			TE3_UnkCollisionFunc2(c, m);
			
			// Collision bits 0x60 undo this frame's move by subtracting the velocity from the
			// position, then reverse the velocity.
			c.V0 = c.V0 & 96U;
			if (c.V0 != 0U) {
				c.V0 = a.ReadU32((c.S3));
				c.A0 = a.ReadU32((c.S3 + 8U));
				c.V1 = a.ReadU32((c.S3 + 8U));
				c.V0 = c.V0 - c.A0;
				c.V1 = 0U - c.V1;
				a.WriteU32((c.S3), c.V0);
				a.WriteU32((c.S3 + 8U), c.V1);
			}
			
			c.RA = 2149365116U;
			
			TE3_GetDistanceToPlayerX(c, m);
			
			c.V1 = c.V0;
			
			c.V0 = c.V0 << 16;
			
			c.V0 = (uint)((int)c.V0 >> 16);
			
			// Distance is sign-extended from 16 bits. At 97 or more the velocity takes one sign,
			// and below 64 the other. From 64 to 96 the current velocity is kept.
			c.V0 = ((int)c.V0 < 97) ? 1U : 0U;
			if (c.V0 != 0U) {
				
				c.V0 = c.V1 << 16;
			} else {
				c.V0 = c.V1 << 16;
				
				c.V0 = a.ReadU16((c.S3 + 20U));
				if (c.V0 != 0) {
					
					c.V0 = 4294901760U;
				} else {
					c.V0 = 4294901760U;
					
					c.V0 = 65536U;
				}
				a.WriteU32((c.S3 + 8U), c.V0);
				
				c.V0 = c.V1 << 16;
			}
			
			c.V0 = (uint)((int)c.V0 >> 16);
			
			c.V0 = ((int)c.V0 < 64) ? 1U : 0U;
			if (c.V0 != 0U) {
				
				c.V0 = a.ReadU16((c.S3 + 20U));
				if (c.V0 != 0) {
					
					c.V0 = 65536U;
				} else {
					c.V0 = 65536U;
					
					c.V0 = 4294901760U;
				}
				
				a.WriteU32((c.S3 + 8U), c.V0);
			}
			
			c.V0 = a.ReadU8((c.S3 + 124U));
			
			c.V1 = a.ReadU8((c.S3 + 125U));
			
			c.A0 = c.V0 + 1U;
			
			// The limit at +125 is compared with the counter value from before the increment. With
			// limit 20, the counter runs 0..21 and the branch fires on the 22nd frame.
			c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
			if (c.V1 == 0) {
				
				a.WriteU8((c.S3 + 124U), (byte)c.A0);
				goto L24;
			}
			
			a.WriteU8((c.S3 + 124U), (byte)c.A0);
			
			a.WriteU16((c.S3 + 80U), (ushort)0);
			
			a.WriteU16((c.S3 + 82U), (ushort)0);
			
			a.WriteU8((c.S3 + 124U), (byte)0);
			
			a.WriteU32((c.S3 + 8U), 0U);
			
			c.RA = 2149365252U;
			
			Random_te3(c, m);
			
			c.V0 = c.V0 & 1U;
			if (c.V0 == 0) {
				
				c.V0 = 4U;
			} else {
				c.V0 = 4U;
				
				a.WriteU16((c.S3 + 44U), (ushort)c.V0);
				goto L24;
			}
			
			// In the branch to step 5, +126 is preset to 1, which suppresses the first burst
			// guarded by +126.
			c.V0 = 1U;
			
			a.WriteU8((c.S3 + 126U), (byte)c.V0);
			
			c.V0 = 5U;
			
			a.WriteU16((c.S3 + 44U), (ushort)c.V0);
			goto L24;
			
			L5: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7836U;
			
			c.RA = 2149365308U;
			
			TE3_UnkCollisionFunc2(c, m);
			
			c.V0 = c.V0 & 96U;
			if (c.V0 != 0U) {
				c.V0 = a.ReadU32((c.S3));
				c.V1 = a.ReadU32((c.S3 + 8U));
				
				a.WriteU32((c.S3 + 8U), 0U);
				c.V0 = c.V0 - c.V1;
				
				a.WriteU32((c.S3), c.V0);
			}
			
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7880U;
			
			c.A1 = c.S3;
			
			c.RA = 2149365356U;
			
			TE3_AnimateEntity(c, m);
			// A zero result ends the animation and restarts the walk at step 3 with new limit,
			// velocity and latches.
			if (c.V0 == 0) {
				
				
				a.WriteU16((c.S3 + 80U), (ushort)0);
				
				a.WriteU16((c.S3 + 82U), (ushort)0);
				
				c.RA = 2149365376U;
				
				Random_te3(c, m);
				
				c.V0 = c.V0 & 3U;
				
				c.At = 2149056512U;
				
				c.At = c.At + c.V0;
				
				c.V0 = a.ReadU8((c.At + 7860U));
				
				c.V1 = a.ReadU16((c.S3 + 20U));
				if (c.V1 != 0) {
					
					a.WriteU8((c.S3 + 125U), (byte)c.V0);
					
					c.V0 = 65536U;
				} else {
					a.WriteU8((c.S3 + 125U), (byte)c.V0);
					
					c.V0 = 4294901760U;
				}
				a.WriteU32((c.S3 + 8U), c.V0);
				
				c.V0 = 3U;
				
				a.WriteU8((c.S3 + 126U), (byte)0);
				
				a.WriteU16((c.S3 + 46U), (ushort)0);
				
				a.WriteU16((c.S3 + 44U), (ushort)c.V0);
			}
			
			c.V1 = (uint)(short)a.ReadU16((c.S3 + 86U));
			
			c.V0 = 9U;
			if (c.V1 != c.V0) {
				
				c.V0 = 13U;
			} else {
				c.V0 = 13U;
				
				c.V0 = a.ReadU16((c.S3 + 46U));
				// +46 latches the frame-9 lunge so it fires once per animation pass. It is cleared
				// when the animation restarts.
				if (c.V0 != 0) {
					
					c.V0 = 13U;
				} else {
					c.V0 = 13U;
					
					c.A0 = 1546U;
					
					c.RA = 2149365480U;
					
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508U);
					
					c.V0 = a.ReadU16((c.S3 + 20U));
					if (c.V0 != 0) {
						
						// 4294705152 is minus four units per frame and 262144 is plus four.
						c.V0 = 4294705152U;
					} else {
						c.V0 = 4294705152U;
						
						c.V0 = 262144U;
					}
					a.WriteU32((c.S3 + 8U), c.V0);
					
					c.V0 = 1U;
					
					a.WriteU16((c.S3 + 46U), (ushort)c.V0);
					
					c.V1 = (uint)(short)a.ReadU16((c.S3 + 86U));
					
					c.V0 = 13U;
				}
			}
			if (c.V1 != c.V0) {
				goto L24;
			}
			
			// +126 keeps a burst from repeating while the frame index stays on the same value.
			c.V0 = a.ReadU8((c.S3 + 126U));
			if (c.V0 != 0) {
				
				a.WriteU32((c.S3 + 8U), 0U);
				goto L24;
			}
			
			a.WriteU32((c.S3 + 8U), 0U);
			
			c.V0 = a.ReadU16((c.S3 + 20U));
			if (c.V0 == 0) {
				c.A0 = c.S3;
				
				c.A1 = 4U;
				
				c.A2 = 1U;
				
				// A3 is the horizontal offset, -16 then +16. Stack slots 16, 20 and 24 carry the
				// extra arguments, and the last one is -4 or +4 by facing.
				c.A3 = 4294967280U;
				
				c.S2 = 30U;
				
				c.S1 = 1U;
				
				c.S0 = 4294967292U;
			} else {
				c.A0 = c.S3;
				
				c.A1 = 4U;
				
				c.A2 = 1U;
				
				c.A3 = 4294967280U;
				
				c.S2 = 30U;
				
				c.S1 = 1U;
				
				c.S0 = 4U;
			}
			
			a.WriteU32((c.SP + 16U), c.S2);
			
			a.WriteU32((c.SP + 20U), c.S1);
			
			a.WriteU32((c.SP + 24U), c.S0);
			
			c.RA = 2149365628U;
			
			TE3_EntityExplosionVariantsSpawner(c, m);
			
			c.A0 = c.S3;
			
			c.A1 = 4U;
			
			c.A2 = 1U;
			
			c.A3 = 16U;
			
			a.WriteU32((c.SP + 16U), c.S2);
			
			a.WriteU32((c.SP + 20U), c.S1);
			
			a.WriteU32((c.SP + 24U), c.S0);
			
			c.RA = 2149365660U;
			
			TE3_EntityExplosionVariantsSpawner(c, m);
			
			c.V0 = 1U;
			goto L12;
			
			L8: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7836U;
			
			c.RA = 2149365684U;
			
			TE3_UnkCollisionFunc2(c, m);
			
			c.V0 = c.V0 & 96U;
			if (c.V0 == 0) {
				
				c.A1 = c.S3;
			} else {
				c.A1 = c.S3;
				c.V0 = a.ReadU32((c.S3));
				c.V1 = a.ReadU32((c.S3 + 8U));
				
				a.WriteU32((c.S3 + 8U), 0U);
				c.V0 = c.V0 - c.V1;
				
				a.WriteU32((c.S3), c.V0);
			}
			
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7920U;
			
			c.V0 = a.ReadU16((c.S3 + 46U));
			
			// +46 flips every frame, so the frame-19 burst fires only on frames where the flip
			// leaves it at 1.
			c.V0 = c.V0 ^ 1U;
			
			a.WriteU16((c.S3 + 46U), (ushort)c.V0);
			
			c.RA = 2149365744U;
			
			TE3_AnimateEntity(c, m);
			if (c.V0 == 0) {
				
				
				a.WriteU16((c.S3 + 80U), (ushort)0);
				
				a.WriteU16((c.S3 + 82U), (ushort)0);
				
				c.RA = 2149365764U;
				
				Random_te3(c, m);
				
				c.V0 = c.V0 & 3U;
				
				c.At = 2149056512U;
				
				c.At = c.At + c.V0;
				
				c.V0 = a.ReadU8((c.At + 7860U));
				
				c.V1 = a.ReadU16((c.S3 + 20U));
				if (c.V1 != 0) {
					
					a.WriteU8((c.S3 + 125U), (byte)c.V0);
					
					c.V0 = 65536U;
				} else {
					a.WriteU8((c.S3 + 125U), (byte)c.V0);
					
					c.V0 = 4294901760U;
				}
				a.WriteU32((c.S3 + 8U), c.V0);
				
				c.V0 = 3U;
				
				a.WriteU8((c.S3 + 126U), (byte)0);
				
				a.WriteU16((c.S3 + 46U), (ushort)0);
				
				a.WriteU16((c.S3 + 44U), (ushort)c.V0);
			}
			
			c.V1 = (uint)(short)a.ReadU16((c.S3 + 86U));
			
			c.V0 = 19U;
			if (c.V1 != c.V0) {
				
				c.V0 = 18U;
			} else {
				c.V0 = 18U;
				
				c.V0 = a.ReadU16((c.S3 + 46U));
				if (c.V0 == 0) {
					
					c.V0 = 18U;
				} else {
					c.V0 = 18U;
					
					c.V0 = a.ReadU16((c.S3 + 20U));
					if (c.V0 == 0) {
						c.A0 = c.S3;
						
						c.A1 = 2U;
						
						c.A2 = 1U;
						
						c.A3 = 4294967288U;
						
						c.V0 = 30U;
						
						a.WriteU32((c.SP + 16U), c.V0);
						
						c.V0 = 4294967292U;
					} else {
						c.A0 = c.S3;
						
						c.A1 = 2U;
						
						c.A2 = 1U;
						
						c.A3 = 8U;
						
						c.V0 = 30U;
						
						a.WriteU32((c.SP + 16U), c.V0);
						
						c.V0 = 4U;
					}
					
					a.WriteU32((c.SP + 20U), 0U);
					
					a.WriteU32((c.SP + 24U), c.V0);
					
					c.RA = 2149365940U;
					
					TE3_EntityExplosionVariantsSpawner(c, m);
					
					c.V1 = (uint)(short)a.ReadU16((c.S3 + 86U));
					
					c.V0 = 18U;
				}
			}
			// The frame-18 lunge also clears +126, which arms the frame-17 double burst.
			if (c.V1 == c.V0) {
				
				c.V0 = a.ReadU16((c.S3 + 20U));
				if (c.V0 != 0) {
					
					c.V0 = 4294705152U;
				} else {
					c.V0 = 4294705152U;
					
					c.V0 = 262144U;
				}
				a.WriteU32((c.S3 + 8U), c.V0);
				
				a.WriteU8((c.S3 + 126U), (byte)0);
			}
			
			c.V1 = (uint)(short)a.ReadU16((c.S3 + 86U));
			
			c.V0 = 17U;
			if (c.V1 != c.V0) {
				goto L24;
			}
			
			c.V0 = a.ReadU8((c.S3 + 126U));
			if (c.V0 != 0) {
				
				a.WriteU32((c.S3 + 8U), 0U);
				goto L24;
			}
			
			a.WriteU32((c.S3 + 8U), 0U);
			
			c.V0 = a.ReadU16((c.S3 + 20U));
			if (c.V0 == 0) {
				c.A0 = c.S3;
				
				c.A1 = 5U;
				
				c.A2 = 3U;
				
				c.A3 = 4294967280U;
				
				c.S1 = 30U;
				
				c.S0 = 4294967292U;
			} else {
				c.A0 = c.S3;
				
				c.A1 = 5U;
				
				c.A2 = 3U;
				
				c.A3 = 4294967280U;
				
				c.S1 = 30U;
				
				c.S0 = 4U;
			}
			
			a.WriteU32((c.SP + 16U), c.S1);
			
			a.WriteU32((c.SP + 20U), 0U);
			
			a.WriteU32((c.SP + 24U), c.S0);
			
			c.RA = 2149366092U;
			
			TE3_EntityExplosionVariantsSpawner(c, m);
			
			c.A0 = c.S3;
			
			c.A1 = 5U;
			
			c.A2 = 3U;
			
			c.A3 = 16U;
			
			a.WriteU32((c.SP + 16U), c.S1);
			
			a.WriteU32((c.SP + 20U), 0U);
			
			a.WriteU32((c.SP + 24U), c.S0);
			
			c.RA = 2149366124U;
			
			TE3_EntityExplosionVariantsSpawner(c, m);
			
			c.A0 = 1547U;
			
			c.RA = 2149366132U;
			
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508U);
			
			c.V0 = 1U;
			L12: ;
			
			a.WriteU8((c.S3 + 126U), (byte)c.V0);
			goto L24;
			
			L13: ;
			c.V1 = a.ReadU16((c.S3 + 46U));
			
			c.V0 = 1U;
			// Death sub-steps in +46: 0 runs the shake animation, 1 waits for frame 29 and then
			// falls into L14, 2 enters L14 directly, 3 runs the timer, and anything else only
			// reaches L17.
			if (c.V1 == c.V0) {
				
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			} else {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0) {
					if (c.V1 != 0) {
						goto L17;
					}
				} else {
					c.V0 = 2U;
					if (c.V1 == c.V0) {
						
						c.V0 = 3U;
						goto L14;
					} else {
						c.V0 = 3U;
						if (c.V1 != c.V0) {
							goto L17;
						}
						goto L16;
					}
				}
				
				c.RA = 2149366220U;
				
				Random_te3(c, m);
				
				c.V0 = c.V0 & 7U;
				// A debris piece is spawned on one frame in eight on average.
				if (c.V0 == 0U) {
					
					c.A0 = 2148007936U;
					
					c.A0 = c.A0 - 11512U;
					
					c.A1 = c.A0 + 6016U;
					
					c.RA = 2149366248U;
					
					// Asks for a free slot between A0 and A1. A zero result skips the spawn and
					// its setup.
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360U);
					
					c.S0 = c.V0;
					if (c.S0 == 0) {
						
						c.A0 = 6U;
					} else {
						c.A0 = 6U;
						
						c.A1 = c.S3;
						
						c.A2 = c.S0;
						
						c.RA = 2149366272U;
						
						TE3_CreateEntityFromEntity(c, m);
						
						c.RA = 2149366280U;
						
						Random_te3(c, m);
						
						c.V1 = a.ReadU16((c.S0 + 2U));
						
						// Offsets are 32 minus a masked random value: x moves by -15..32 and y by
						// -31..32.
						c.V0 = c.V0 & 47U;
						
						c.V1 = c.V1 + 32U;
						
						c.V1 = c.V1 - c.V0;
						
						a.WriteU16((c.S0 + 2U), (ushort)c.V1);
						
						c.RA = 2149366304U;
						
						Random_te3(c, m);
						
						c.V1 = a.ReadU16((c.S0 + 6U));
						
						c.V0 = c.V0 & 63U;
						
						c.V1 = c.V1 + 32U;
						
						c.V1 = c.V1 - c.V0;
						
						a.WriteU16((c.S0 + 6U), (ushort)c.V1);
					}
				}
				
				c.A0 = 2149056512U;
				
				c.A0 = c.A0 + 7964U;
				
				c.A1 = c.S3;
				
				c.RA = 2149366340U;
				
				TE3_AnimateEntity(c, m);
				// While the animation runs, only the L17 tail executes.
				if (c.V0 != 0) {
					goto L17;
				}
				
				c.A0 = 2148007936U;
				
				c.A0 = c.A0 - 11512U;
				
				c.A1 = c.A0 + 6016U;
				
				c.RA = 2149366364U;
				
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360U);
				
				c.S0 = c.V0;
				if (c.S0 == 0) {
					
					c.A0 = 2U;
				} else {
					c.A0 = 2U;
					
					c.A1 = c.S3;
					
					c.A2 = c.S0;
					
					c.RA = 2149366388U;
					
					TE3_CreateEntityFromEntity(c, m);
					c.V0 = 3U;
					
					a.WriteU16((c.S0 + 48U), (ushort)c.V0);
					
					c.A0 = 1674U;
					
					c.RA = 2149366404U;
					
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508U);
				}
				
				c.A0 = 2036U;
				
				a.WriteU16((c.S3 + 80U), (ushort)0);
				
				a.WriteU16((c.S3 + 82U), (ushort)0);
				
				c.RA = 2149366420U;
				
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508U);
				
				c.V0 = a.ReadU16((c.S3 + 46U));
				
				c.V0 = c.V0 + 1U;
				goto L15;
			}
			
			// Frame 29 spawns one piece with part index 0 and moves to sub-step 2. Otherwise the
			// sub-step stays 1.
			c.V1 = (uint)(short)a.ReadU16((c.S3 + 86U));
			
			c.V0 = 29U;
			if (c.V1 == c.V0) {
				
				c.A0 = 2148007936U;
				
				c.A0 = c.A0 - 11512U;
				
				c.A1 = c.A0 + 6016U;
				
				c.RA = 2149366464U;
				
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360U);
				
				c.S0 = c.V0;
				if (c.S0 == 0) {
					
					c.A0 = 40U;
				} else {
					c.A0 = 40U;
					
					c.A1 = c.S3;
					
					c.A2 = c.S0;
					
					c.RA = 2149366488U;
					
					TE3_CreateEntityFromEntity(c, m);
					
					a.WriteU16((c.S0 + 48U), (ushort)0);
					
					c.A0 = a.ReadU16((c.S3 + 20U));
					
					c.V1 = a.ReadU32((c.S0 + 52U));
					
					c.V0 = 7U;
					
					a.WriteU16((c.S0 + 44U), (ushort)c.V0);
					
					c.V1 = c.V1 | 8192U;
					
					a.WriteU16((c.S0 + 20U), (ushort)c.A0);
					
					a.WriteU32((c.S0 + 52U), c.V1);
				}
				
				c.V0 = a.ReadU16((c.S3 + 46U));
				
				c.V0 = c.V0 + 1U;
				
				a.WriteU16((c.S3 + 46U), (ushort)c.V0);
			}
			
			L14: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 7980U;
			
			c.A1 = c.S3;
			
			c.RA = 2149366552U;
			
			TE3_AnimateEntity(c, m);
			if (c.V0 != 0) {
				
				c.S1 = 0U;
				goto L17;
			}
			
			c.S1 = 0U;
			
			c.A0 = 2148007936U;
			
			c.A0 = c.A0 - 23544U;
			
			c.A1 = c.A0 + 6016U;
			
			c.RA = 2149366576U;
			
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360U);
			
			c.S0 = c.V0;
			if (c.S0 == 0) {
				
				c.A0 = 42U;
			} else {
				c.A0 = 42U;
				
				c.A1 = c.S3;
				
				c.A2 = c.S0;
				
				c.RA = 2149366600U;
				
				TE3_CreateEntityFromEntity(c, m);
				
				c.V0 = a.ReadU16((c.S3 + 20U));
				
				a.WriteU16((c.S0 + 20U), (ushort)c.V0);
				
				c.V0 = a.ReadU16((c.S3 + 20U));
				if (c.V0 != 0) {
					
					c.V0 = a.ReadU16((c.S0 + 2U));
					
					c.V0 = c.V0 + 14U;
				} else {
					c.V0 = a.ReadU16((c.S0 + 2U));
					
					c.V0 = c.V0 - 14U;
				}
				a.WriteU16((c.S0 + 2U), (ushort)c.V0);
				
				c.V0 = a.ReadU16((c.S0 + 6U));
				
				c.S1 = 1U;
				
				c.V0 = c.V0 - 22U;
				
				a.WriteU16((c.S0 + 6U), (ushort)c.V0);
			}
			
			// S1 is 1 when the type-42 spawn succeeded and 0 otherwise. Parts therefore get +48
			// values 2..5 or 1..5, always ending at 5.
			c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
			if (c.V0 == 0) {
				
				c.S4 = 7U;
			} else {
				c.S4 = 7U;
				
				c.S2 = 2148007936U;
				
				c.S2 = c.S2 - 11512U;
				
				c.A0 = c.S2;
				
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A1 = c.S2 + 6016U;
					
					c.RA = 2149366704U;
					
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360U);
					
					c.S0 = c.V0;
					if (c.S0 == 0) {
						
						c.A0 = 40U;
					} else {
						c.A0 = 40U;
						
						c.A1 = c.S3;
						
						c.A2 = c.S0;
						
						c.RA = 2149366728U;
						
						TE3_CreateEntityFromEntity(c, m);
						
						c.V0 = c.S1 + 1U;
						
						a.WriteU16((c.S0 + 48U), (ushort)c.V0);
						
						c.V1 = a.ReadU16((c.S3 + 20U));
						
						c.V0 = a.ReadU32((c.S0 + 52U));
						
						a.WriteU16((c.S0 + 44U), (ushort)c.S4);
						
						c.V0 = c.V0 | 8192U;
						
						a.WriteU16((c.S0 + 20U), (ushort)c.V1);
						
						a.WriteU32((c.S0 + 52U), c.V0);
					}
					
					c.S1 = c.S1 + 1U;
					
					c.V0 = (uint)((int)c.S1 < 5 ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					
					c.A0 = c.S2;
				}
				c.A0 = c.S2;
			}
			
			c.V0 = a.ReadU16((c.S3 + 46U));
			
			c.V1 = 48U;
			
			a.WriteU16((c.S3 + 86U), (ushort)0);
			
			// Sets a 48-frame countdown for sub-step 3 and resets the frame index.
			a.WriteU8((c.S3 + 124U), (byte)c.V1);
			
			c.V0 = c.V0 + 1U;
			L15: ;
			
			a.WriteU16((c.S3 + 46U), (ushort)c.V0);
			goto L17;
			
			L16: ;
			c.V0 = a.ReadU8((c.S3 + 124U));
			
			c.V0 = c.V0 - 1U;
			
			a.WriteU8((c.S3 + 124U), (byte)c.V0);
			
			c.V0 = c.V0 & 255U;
			// On the timer's last frame the entity destroys itself after the call with id 1675.
			if (c.V0 == 0) {
				
				c.A0 = 1675U;
				
				c.RA = 2149366840U;
				
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333508U);
				goto L22;
			}
			
			// Runs only in sub-steps above 0 and only with a nonzero pointer at +136. The byte at
			// +132 is fed in and replaced by the result.
			L17: ;
			c.V0 = a.ReadU16((c.S3 + 46U));
			if (c.V0 == 0) {
				goto L24;
			}
			
			c.A1 = a.ReadU32((c.S3 + 136U));
			if (c.A1 == 0) {
				goto L24;
			}
			
			c.A0 = a.ReadU8((c.S3 + 132U));
			
			c.RA = 2149366892U;
			
			func_801CB060(c, m);
			
			a.WriteU8((c.S3 + 132U), (byte)c.V0);
			goto L24;
			
			L18: ;
			c.A0 = 2149056512U;
			
			c.A0 = c.A0 + 2396U;
			
			c.RA = 2149366916U;
			
			TE3_InitializeEntity(c, m);
			
			c.A0 = 3223322624U;
			
			c.V0 = a.ReadU16((c.S3 + 48U));
			
			c.V1 = a.ReadU16((c.S3 + 48U));
			
			c.A0 = c.A0 | 8192U;
			
			a.WriteU16((c.S3 + 60U), (ushort)0);
			
			c.V0 = c.V0 + 30U;
			
			a.WriteU16((c.S3 + 86U), (ushort)c.V0);
			
			c.V0 = a.ReadU32((c.S3 + 52U));
			
			c.V1 = c.V1 << 2;
			
			c.V0 = c.V0 | c.A0;
			
			a.WriteU32((c.S3 + 52U), c.V0);
			
			c.V0 = a.ReadU16((c.S3 + 36U));
			
			c.At = 2149056512U;
			
			c.At = c.At + c.V1;
			
			// Per-part value chosen by +48 from a table of 4-byte entries.
			c.V1 = a.ReadU32((c.At + 8016U));
			
			c.V0 = c.V0 - 1U;
			
			a.WriteU16((c.S3 + 36U), (ushort)c.V0);
			
			// L21 subtracts 4 from this byte each frame, so 160 gives 40 frames before
			// destruction.
			c.V0 = 160U;
			
			a.WriteU8((c.S3 + 108U), (byte)c.V0);
			
			a.WriteU32((c.S3 + 128U), c.V1);
			goto L24;
			
			L19: ;
			c.RA = 2149367008U;
			
			func_801BE058(c, m);
			
			c.S1 = a.ReadU16((c.S3 + 2U));
			
			c.S2 = a.ReadU16((c.S3 + 6U));
			
			c.V0 = a.ReadU32((c.S3 + 12U));
			
			c.V1 = a.ReadU32((c.S3 + 128U));
			
			c.A0 = a.ReadU16((c.S3 + 20U));
			
			// +128 is added to the vertical velocity at +12 every frame.
			c.V0 = c.V0 + c.V1;
			if (c.A0 == 0) {
				
				a.WriteU32((c.S3 + 12U), c.V0);
			} else {
				a.WriteU32((c.S3 + 12U), c.V0);
				
				c.V0 = a.ReadU16((c.S3 + 48U));
				
				c.V0 = c.V0 << 2;
				
				c.At = 2149056512U;
				
				c.At = c.At + c.V0;
				
				// The x offset is the first halfword of the +48 entry, added or subtracted by
				// facing. The y offset is the second halfword.
				c.V0 = a.ReadU16((c.At + 8040U));
				
				c.V0 = c.S1 + c.V0;
				goto L20;
			}
			
			c.V0 = a.ReadU16((c.S3 + 48U));
			
			c.V0 = c.V0 << 2;
			
			c.At = 2149056512U;
			
			c.At = c.At + c.V0;
			
			c.V0 = a.ReadU16((c.At + 8040U));
			
			c.V0 = c.S1 - c.V0;
			L20: ;
			
			c.S1 = c.V0;
			
			c.A0 = c.S1 << 16;
			
			c.A0 = (uint)((int)c.A0 >> 16);
			
			c.A2 = c.SP + 32U;
			
			c.V0 = a.ReadU16((c.S3 + 48U));
			
			c.A3 = 0U;
			
			c.V0 = c.V0 << 2;
			
			c.At = 2149056512U;
			
			c.At = c.At + c.V0;
			
			c.A1 = a.ReadU16((c.At + 8042U));
			
			c.V0 = 2147745792U;
			
			c.V0 = a.ReadU32((c.V0 - 14664U));
			
			c.A1 = c.S2 + c.A1;
			
			c.S2 = c.A1;
			
			c.A1 = c.A1 << 16;
			
			c.A1 = (uint)((int)c.A1 >> 16);
			
			c.RA = 2149367172U;
			
			// Probes the point in A0/A1 through a pointer read from memory and fills the word at
			// SP+32.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			
			c.V0 = a.ReadU16((c.S3 + 48U));
			
			c.V0 = (uint)(c.V0 < 2U ? 1 : 0);
			// Parts 0 and 1 leave one fragment at the hit point and are destroyed, even when no
			// slot was free. Other parts set bit 8 at +25 and advance one step.
			if (c.V0 != 0) {
				
				c.V0 = a.ReadU32((c.SP + 32U));
				if (c.V0 == 0) {
					goto L24;
				}
				
				c.A0 = 2148007936U;
				
				c.A0 = c.A0 - 11512U;
				
				c.A1 = c.A0 + 6016U;
				
				c.RA = 2149367224U;
				
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360U);
				
				c.S0 = c.V0;
				if (c.S0 == 0) {
					
					c.A0 = 2U;
					goto L22;
				}
				
				c.A0 = 2U;
				
				c.A1 = c.S0;
				
				c.RA = 2149367244U;
				
				TE3_CreateEntityFromCurrentEntity(c, m);
				
				c.V0 = 2U;
				
				a.WriteU16((c.S0 + 48U), (ushort)c.V0);
				
				a.WriteU16((c.S0 + 2U), (ushort)c.S1);
				
				a.WriteU16((c.S0 + 6U), (ushort)c.S2);
				goto L22;
			}
			
			c.V0 = a.ReadU32((c.SP + 32U));
			if (c.V0 == 0) {
				goto L24;
			}
			
			c.V1 = a.ReadU16((c.S3 + 44U));
			
			c.V0 = a.ReadU8((c.S3 + 25U));
			
			c.V1 = c.V1 + 1U;
			
			c.V0 = c.V0 | 8U;
			
			a.WriteU8((c.S3 + 25U), (byte)c.V0);
			
			a.WriteU16((c.S3 + 44U), (ushort)c.V1);
			goto L24;
			
			L21: ;
			c.S1 = a.ReadU16((c.S3 + 2U));
			
			c.V0 = a.ReadU16((c.S3 + 20U));
			
			c.S2 = a.ReadU16((c.S3 + 6U));
			if (c.V0 != 0) {
				
				c.V0 = a.ReadU16((c.S3 + 48U));
				
				c.V0 = c.V0 << 2;
				
				c.At = 2149056512U;
				
				c.At = c.At + c.V0;
				
				c.V0 = a.ReadU16((c.At + 8040U));
				
				c.V0 = c.S1 + c.V0;
			} else {
				c.V0 = a.ReadU16((c.S3 + 48U));
				
				c.V0 = c.V0 << 2;
				
				c.At = 2149056512U;
				
				c.At = c.At + c.V0;
				
				c.V0 = a.ReadU16((c.At + 8040U));
				
				c.V0 = c.S1 - c.V0;
			}
			
			c.S1 = c.V0;
			
			c.V0 = a.ReadU16((c.S3 + 48U));
			
			c.V0 = c.V0 << 2;
			
			c.At = 2149056512U;
			
			c.At = c.At + c.V0;
			
			c.V0 = a.ReadU16((c.At + 8042U));
			
			c.V0 = c.S2 + c.V0;
			
			c.S2 = c.V0;
			
			c.RA = 2149367436U;
			
			Random_te3(c, m);
			
			// Fragments appear on 15 frames in 16.
			c.V0 = c.V0 & 15U;
			if (c.V0 != 0U) {
				
				c.A0 = 2148007936U;
				
				c.A0 = c.A0 - 11512U;
				
				c.A1 = c.A0 + 6016U;
				
				c.RA = 2149367464U;
				
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312360U);
				
				c.S0 = c.V0;
				if (c.S0 == 0) {
					
					c.A0 = 2U;
				} else {
					c.A0 = 2U;
					
					c.A1 = c.S0;
					
					c.RA = 2149367484U;
					
					TE3_CreateEntityFromCurrentEntity(c, m);
					c.V0 = 2U;
					
					a.WriteU16((c.S0 + 48U), (ushort)c.V0);
					
					a.WriteU16((c.S0 + 2U), (ushort)c.S1);
					
					a.WriteU16((c.S0 + 6U), (ushort)c.S2);
				}
			}
			
			c.V0 = a.ReadU8((c.S3 + 108U));
			
			// Adding 252 to a byte subtracts 4.
			c.V0 = c.V0 + 252U;
			
			a.WriteU8((c.S3 + 108U), (byte)c.V0);
			
			c.V0 = a.ReadU8((c.S3 + 108U));
			if (c.V0 != 0) {
				goto L24;
			}
			L22: ;
			
			c.A0 = c.S3;
			
			c.RA = 2149367540U;
			
			TE3_DestroyEntity(c, m);
			goto L24;
			
			L23: ;
			c.A1 = (uint)(short)a.ReadU16((c.S3 + 86U));
			
			c.A0 = 2149318656U;
			
			c.A0 = c.A0 - 28012U;
			
			c.RA = 2149367568U;
			
			SoTN_main.FntPrint(c, m);
			
			c.V0 = 2148073472U;
			
			c.V0 = a.ReadU16((c.V0 + 28488U));
			
			// +48 and +46 act as press latches, so holding bit 0x80 or 0x20 moves the frame index
			// at +86 by only one.
			c.V0 = c.V0 & 128U;
			if (c.V0 != 0U) {
				
				c.V0 = a.ReadU16((c.S3 + 48U));
				if (c.V0 != 0) {
					goto L24;
				}
				
				c.V0 = a.ReadU16((c.S3 + 86U));
				
				c.V1 = a.ReadU16((c.S3 + 48U));
				
				c.V0 = c.V0 + 1U;
				
				c.V1 = c.V1 | 1U;
				
				a.WriteU16((c.S3 + 86U), (ushort)c.V0);
				
				a.WriteU16((c.S3 + 48U), (ushort)c.V1);
			} else {
				a.WriteU16((c.S3 + 48U), (ushort)0);
			}
			
			c.V0 = 2148073472U;
			
			c.V0 = a.ReadU16((c.V0 + 28488U));
			
			c.V0 = c.V0 & 32U;
			if (c.V0 != 0U) {
				
				c.V0 = a.ReadU16((c.S3 + 46U));
				if (c.V0 == 0) {
					
					c.V0 = a.ReadU16((c.S3 + 86U));
					
					c.V1 = a.ReadU16((c.S3 + 46U));
					
					c.V0 = c.V0 - 1U;
					
					c.V1 = c.V1 | 1U;
					
					a.WriteU16((c.S3 + 86U), (ushort)c.V0);
					
					a.WriteU16((c.S3 + 46U), (ushort)c.V1);
				}
			} else {
				a.WriteU16((c.S3 + 46U), (ushort)0);
			}
		}
		// The saved registers and RA are restored from the frame before returning.
		L24: ;
		c.RA = a.ReadU32((c.SP + 92U));
		
		c.S4 = a.ReadU32((c.SP + 88U));
		
		c.S3 = a.ReadU32((c.SP + 84U));
		
		c.S2 = a.ReadU32((c.SP + 80U));
		
		c.S1 = a.ReadU32((c.SP + 76U));
		
		c.S0 = a.ReadU32((c.SP + 72U));
		
		c.SP = c.SP + 96U;
	}
#endif

}
