/*
 * Runs two per-call update routines for entities, working on CPU registers held in a CpuContext
 * and on a memory image, with the entity's address passed in A0. func_8019D4CC prints the step
 * halfword at offset 44. It then either spawns a helper when bit 8 of the global word at 2908 is
 * set, or runs a six-step state machine chosen through a table of code addresses in memory. Its
 * steps steer toward a point or another entity with ratan2, rcos and rsin. func_8019D950 counts
 * down the byte at offset 108 and passes the entity to a fixed routine when the count reaches
 * zero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rbo2 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8019D4CC(CpuContext c, IMemory m) {
			var mem = (PSMemory)(object)m;
			// Opens a 40-byte frame; S0 to S3 and RA are stored here and read back from the same
			// slots at L_epilogue.
			c.SP = c.SP - 40u;
			mem.WriteU32(c.SP + 24u, c.S2);
			// S2 keeps the entity address for the rest of the method; bare offsets below are
			// relative to it.
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 32u, c.RA);
			mem.WriteU32(c.SP + 28u, c.S3);
			mem.WriteU32(c.SP + 20u, c.S1);
			mem.WriteU32(c.SP + 16u, c.S0);
			// The step halfword at offset 44 goes to FntPrint in A1, with the address built in A0.
			c.A1 = mem.ReadU16(c.S2 + 44u);
			c.A0 = 2149187584u;
			c.A0 = c.A0 - 21160u;
			c.RA = 2149176572u;
			SoTN_main.FntPrint(c, m);
			c.V0 = 2149056512u;
			c.V0 = mem.ReadU32(c.V0 + 2908u);
			c.V0 = c.V0 & 8u;
			// With bit 8 set the state machine is skipped: RBO2_AllocEntity is asked for an entity
			// between A0 and A0+6016, and a zero result means nothing more is done; otherwise it
			// is created from this entity with argument 2 and its halfword 48 set to 1.
			if (c.V0 != 0u) {
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 10152u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149176612u;
				RBO2_AllocEntity(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u) {
					c.A0 = 2u;
				} else {
					c.A0 = 2u;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 2149176636u;
					RBO2_CreateEntityFromEntity(c, m);
					c.V0 = 1u;
					mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
				}
			} else {
				c.V1 = mem.ReadU16(c.S2 + 44u);
				// Only steps 0 to 5 run; 6 or more leaves at once. The step times 4 indexes the
				// table, so step 2 reads the word at base + 8 − 21144, and the switch maps that
				// address to its label.
				c.V0 = (c.V1 < 6u ? 1u : 0u);
				if (c.V0 == 0u) {
					c.V0 = c.V1 << 2;
					goto L_epilogue;
				} else {
					c.V0 = c.V1 << 2;
					c.At = 2149187584u;
					c.At = c.At + c.V0;
					c.V0 = mem.ReadU32(c.At - 21144u);
					switch (c.V0) {
						case 2149176692u: goto L_8019D574;
						case 2149176732u: goto L_8019D59C;
						case 2149176868u: goto L_8019D624;
						case 2149177128u: goto L_8019D728;
						case 2149177508u: goto L_8019D8A4;
						case 2149177628u: goto L_8019D91C;
						default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
					}
					// Step 0 initializes the entity, sets bytes 25 and 24, clears halfwords 26 and
					// 28, then falls into step 1 in the same call.
					L_8019D574:
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 1208u;
					c.RA = 2149176708u;
					RBO2_InitializeEntity(c, m);
					c.V0 = 3u;
					mem.WriteU8(c.S2 + 25u, (byte)c.V0);
					c.V0 = 48u;
					mem.WriteU8(c.S2 + 24u, (byte)c.V0);
					mem.WriteU16(c.S2 + 28u, (ushort)0u);
					mem.WriteU16(c.S2 + 26u, (ushort)0u);
					// Step 1 copies halfwords 2 and 6 from the entity whose address is at offset
					// 156 and raises halfword 26 by 12.
					L_8019D59C:
					c.S0 = mem.ReadU32(c.S2 + 156u);
					c.V0 = mem.ReadU16(c.S0 + 2u);
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 1904u;
					mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S0 + 6u);
					c.A1 = c.S2;
					mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
					c.RA = 2149176772u;
					RBO2_AnimateEntity(c, m);
					c.V0 = mem.ReadU16(c.S2 + 26u);
					c.V0 = (uint)((int)(c.V0 + 12u));
					mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// The compare is on the signed 16-bit value. Counting step 0's call, halfword
					// 26 is 252 after 21 calls and 264 on the 22nd, the first value not below 257.
					// That call advances the step, sets halfword 128 to 128 and puts 1024 into the
					// angle at 130.
					c.V0 = ((int)c.V0 < 257 ? 1u : 0u);
					if (c.V0 != 0u) {
						c.V0 = 1u;
					} else {
						c.V0 = 1u;
						mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
						c.V0 = 128u;
						mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
						c.V0 = mem.ReadU16(c.S2 + 44u);
						c.V1 = 1024u;
						mem.WriteU8(c.S2 + 25u, (byte)0u);
						mem.WriteU16(c.S2 + 130u, (ushort)c.V1);
						c.V0 = (uint)((int)(c.V0 + 1u));
						mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
					}
					c.V0 = 2149056512u;
					c.V0 = mem.ReadU32(c.V0 + 2908u);
					c.V1 = mem.ReadU16(c.S2 + 26u);
					c.V0 = c.V0 & 4u;
					// Halfword 28 mirrors 26; bit 4 of the global word decides whether L_finalCall
					// also runs.
					mem.WriteU16(c.S2 + 28u, (ushort)c.V1);
					goto L_bindAndExit;
					// Step 2 aims at the point in the signed halfwords at 13274 and 13278 of a
					// fixed block. ratan2 gets the differences from offsets 6 and 2, and
					// RBO2_GetNormalizedAngle, given 32, the angle at 130 and that target, returns
					// the new angle.
					L_8019D624:
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 1904u;
					c.A1 = c.S2;
					c.RA = 2149176884u;
					RBO2_AnimateEntity(c, m);
					c.RA = 2149176892u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
					c.S1 = 2147942400u;
					c.S1 = (uint)(short)(mem.ReadU16(c.S1 + 13274u));
					c.S0 = 2147942400u;
					c.S0 = (uint)(short)(mem.ReadU16(c.S0 + 13278u));
					c.A0 = (uint)(short)(mem.ReadU16(c.S2 + 6u));
					c.A1 = (uint)(short)(mem.ReadU16(c.S2 + 2u));
					c.A0 = c.S0 - c.A0;
					c.A1 = c.S1 - c.A1;
					c.RA = 2149176928u;
					SoTN_main.ratan2(c, m);
					c.A0 = 32u;
					c.V0 = c.V0 << 16;
					c.A1 = (uint)(short)(mem.ReadU16(c.S2 + 130u));
					c.A2 = (uint)((int)c.V0 >> 16);
					c.RA = 2149176948u;
					RBO2_GetNormalizedAngle(c, m);
					c.S0 = c.V0;
					c.S1 = c.S0;
					c.S0 = c.S0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 2149176972u;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					// Times 3, truncated to signed 16 bits, then times 16 via the shift pair: a
					// cosine of 4096 gives 12288 and stores 196608 at offset 8. The sine goes to
					// offset 12 the same way.
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 16;
					c.V1 = (uint)((int)c.V1 >> 12);
					mem.WriteU32(c.S2 + 8u, c.V1);
					c.RA = 2149177000u;
					SoTN_main.rsin(c, m);
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 16;
					c.V0 = mem.ReadU16(c.S2 + 128u);
					c.V1 = (uint)((int)c.V1 >> 12);
					mem.WriteU32(c.S2 + 12u, c.V1);
					mem.WriteU16(c.S2 + 130u, (ushort)c.S1);
					// Halfword 128 drops by one per call from the 128 set when step 1 ended.
					c.A1 = c.V0 - 1u;
					mem.WriteU16(c.S2 + 128u, (ushort)c.A1);
					c.A0 = 2147942400u;
					c.A0 = (uint)(short)(mem.ReadU16(c.A0 + 13274u));
					c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 2u));
					c.V1 = mem.ReadU16(c.S2 + 20u);
					// The horizontal difference to the point is negated when halfword 20 is
					// nonzero.
					if (c.V1 == 0u) {
						c.S1 = c.A0 - c.V0;
					} else {
						c.S1 = c.A0 - c.V0;
						c.S1 = 0u - c.S1;
					}
					c.V0 = c.A1 << 16;
					// Step 2 holds only while the countdown is nonzero, that difference is not
					// negative, and bit 7 of byte 72 is clear; failing any one advances to step 3.
					if (c.V0 != 0u && (int)c.S1 >= 0) {
						c.V0 = mem.ReadU8(c.S2 + 72u);
						c.V0 = c.V0 & 128u;
						if (c.V0 == 0u) goto L_processRBind;
					}
					c.V0 = mem.ReadU16(c.S2 + 44u);
					c.V0 = (uint)((int)(c.V0 + 1u));
					mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
					goto L_processRBind;
					// Step 3 heads for the entity whose address is at offset 160. The two products
					// give dx² + dy² from their LO halves, and SquareRoot0 turns that into the
					// distance kept in S3.
					L_8019D728:
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 1904u;
					c.A1 = c.S2;
					c.RA = 2149177144u;
					RBO2_AnimateEntity(c, m);
					c.RA = 2149177152u;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
					c.S0 = mem.ReadU32(c.S2 + 160u);
					c.V0 = (uint)(short)(mem.ReadU16(c.S2 + 2u));
					c.V1 = (uint)(short)(mem.ReadU16(c.S2 + 6u));
					c.S1 = (uint)(short)(mem.ReadU16(c.S0 + 2u));
					c.S0 = (uint)(short)(mem.ReadU16(c.S0 + 6u));
					c.S1 = c.S1 - c.V0;
					c.S0 = c.S0 - c.V1;
					c.A0 = c.S0;
					c.A1 = c.S1;
					c.RA = 2149177192u;
					SoTN_main.ratan2(c, m);
					{ long mult = (long)(int)c.S1 * (int)c.S1; c.LO = (uint)mult; c.HI = (uint)(mult >> 32); }
					c.V1 = c.LO;
					{ long mult = (long)(int)c.S0 * (int)c.S0; c.LO = (uint)mult; c.HI = (uint)(mult >> 32); }
					c.S0 = c.V0;
					c.S1 = c.S0;
					c.A0 = c.LO;
					c.A0 = c.V1 + c.A0;
					c.RA = 2149177232u;
					SoTN_main.SquareRoot0(c, m);
					c.S3 = c.V0;
					// Up to 32 the raw ratan2 angle is used; from 33 on it goes through
					// RBO2_GetNormalizedAngle with 96 and the stored angle.
					c.V0 = ((int)c.S3 < 33 ? 1u : 0u);
					if (c.V0 != 0u) {
						c.A0 = 96u;
					} else {
						c.A0 = 96u;
						c.A1 = (uint)(short)(mem.ReadU16(c.S2 + 130u));
						c.A2 = c.S0 << 16;
						c.A2 = (uint)((int)c.A2 >> 16);
						c.RA = 2149177264u;
						RBO2_GetNormalizedAngle(c, m);
						c.S1 = c.V0;
					}
					c.S0 = c.S1 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 2149177284u;
					SoTN_main.rcos(c, m);
					c.A0 = c.S0;
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 16;
					c.V1 = (uint)((int)c.V1 >> 12);
					mem.WriteU32(c.S2 + 8u, c.V1);
					c.RA = 2149177312u;
					SoTN_main.rsin(c, m);
					c.V1 = c.V0 << 1;
					c.V1 = c.V1 + c.V0;
					c.V1 = c.V1 << 16;
					c.V1 = (uint)((int)c.V1 >> 12);
					// Below a distance of 4 the step advances, byte 25 becomes 3, halfwords 26 and
					// 28 become 256 and halfword 60 is cleared; the angle is stored either way.
					c.V0 = ((int)c.S3 < 4 ? 1u : 0u);
					mem.WriteU32(c.S2 + 12u, c.V1);
					if (c.V0 == 0u) {
						mem.WriteU16(c.S2 + 130u, (ushort)c.S1);
					} else {
						mem.WriteU16(c.S2 + 130u, (ushort)c.S1);
						c.V1 = mem.ReadU16(c.S2 + 44u);
						c.V0 = 3u;
						mem.WriteU8(c.S2 + 25u, (byte)c.V0);
						c.V0 = 256u;
						mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
						mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
						mem.WriteU16(c.S2 + 60u, (ushort)0u);
						c.V1 = (uint)((int)(c.V1 + 1u));
						mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
					}
					// Steps 2 and 3 meet here. When the low two bits of this global word are zero,
					// a second entity is requested between A0 and A0+9024 and created with
					// argument 26. It gets this entity's halfword 86 at its offset 48 and halfword
					// 20 at its offset 20.
					L_processRBind:
					c.V0 = 2147745792u;
					c.V0 = mem.ReadU32(c.V0 - 13928u);
					c.V0 = c.V0 & 3u;
					if (c.V0 == 0u) {
						c.A0 = 2148007936u;
						c.A0 = c.A0 - 13160u;
						c.A1 = c.A0 + 9024u;
						c.RA = 2149177420u;
						RBO2_AllocEntity(c, m);
						c.S0 = c.V0;
						if (c.S0 == 0u) {
							c.A0 = 26u;
						} else {
							c.A0 = 26u;
							c.A1 = c.S2;
							c.A2 = c.S0;
							c.RA = 2149177444u;
							RBO2_CreateEntityFromEntity(c, m);
							c.V0 = mem.ReadU16(c.S2 + 86u);
							mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
							c.V0 = mem.ReadU16(c.S2 + 20u);
							mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
						}
					}
					c.V0 = 2149056512u;
					c.V0 = mem.ReadU32(c.V0 + 2908u);
					c.V0 = c.V0 & 4u;
					// Bit 4 adds a call to func_801A5AD8 with 5.
					if (c.V0 == 0u) goto L_epilogue;
					c.A0 = 5u;
					c.RA = 2149177500u;
					func_801A5AD8(c, m);
					goto L_epilogue;
					// Step 4 tracks the entity at offset 160 and lowers halfword 26 by 16, copying
					// it to 28. From 256 it hits 0 on the 16th call, which writes 1 to byte 140 of
					// that entity and always reaches L_finalCall.
					L_8019D8A4:
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 1904u;
					c.A1 = c.S2;
					c.RA = 2149177524u;
					RBO2_AnimateEntity(c, m);
					c.S0 = mem.ReadU32(c.S2 + 160u);
					c.V0 = mem.ReadU16(c.S0 + 2u);
					mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S2 + 26u);
					c.A0 = mem.ReadU16(c.S0 + 6u);
					c.V0 = (uint)((int)(c.V0 - 16u));
					mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
					c.V1 = (uint)(short)(mem.ReadU16(c.S2 + 26u));
					mem.WriteU16(c.S2 + 28u, (ushort)c.V0);
					if (c.V1 != 0u) {
						mem.WriteU16(c.S2 + 6u, (ushort)c.A0);
					} else {
						mem.WriteU16(c.S2 + 6u, (ushort)c.A0);
						c.V0 = 1u;
						mem.WriteU8(c.S0 + 140u, (byte)c.V0);
						goto L_finalCall;
					}
					c.V0 = 2149056512u;
					c.V0 = mem.ReadU32(c.V0 + 2908u);
					c.V0 = c.V0 & 4u;
					L_bindAndExit:
					if (c.V0 == 0u) goto L_epilogue;
				}
				// The fixed routine here gets the entity in A0.
				L_finalCall:
				c.A0 = c.S2;
				c.RA = 2149177620u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149207704u);
				goto L_epilogue;
				// Step 5 sets the top bit of the word at offset 52 and calls the same fixed
				// routine used after animating in steps 2 and 3.
				L_8019D91C:
				c.V0 = mem.ReadU32(c.S2 + 52u);
				c.V1 = 2147483648u;
				c.V0 = c.V0 | c.V1;
				mem.WriteU32(c.S2 + 52u, c.V0);
				c.RA = 2149177648u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
			}
			L_epilogue:
			c.RA = mem.ReadU32(c.SP + 32u);
			c.S3 = mem.ReadU32(c.SP + 28u);
			c.S2 = mem.ReadU32(c.SP + 24u);
			c.S1 = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 40u;
		}

		/// <summary>
		/// With bit 8 of the global word at 2908 set, the entity goes straight to the routine at
		/// 2149207704. Otherwise byte 108 drops by 8 per call, and that routine is called once the
		/// byte reads zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_8019D950(CpuContext c, IMemory m) {
			var mem = (PSMemory)(object)m;
			c.V0 = 2149056512u;
			c.V0 = mem.ReadU32(c.V0 + 2908u);
			c.SP = c.SP - 24u;
			mem.WriteU32(c.SP + 16u, c.S0);
			c.S0 = c.A0;
			c.V0 = c.V0 & 8u;
			// The bit-8 path reaches the call with A0 still holding the entity.
			if (c.V0 != 0u) {
				mem.WriteU32(c.SP + 20u, c.RA);
			} else {
				mem.WriteU32(c.SP + 20u, c.RA);
				c.V0 = mem.ReadU16(c.S0 + 44u);
				// When halfword 44 is zero the entity is set up: bytes 25 and 24 are set, byte 108
				// gets 96 and halfword 48 is copied to 86. A nonzero signed halfword at 30 also
				// sets the 4 bit of byte 25.
				if (c.V0 == 0u) {
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 1220u;
					c.RA = 2149177744u;
					RBO2_InitializeEntity(c, m);
					c.V1 = mem.ReadU16(c.S0 + 48u);
					c.A0 = (uint)(short)(mem.ReadU16(c.S0 + 30u));
					c.V0 = 8u;
					mem.WriteU8(c.S0 + 25u, (byte)c.V0);
					c.V0 = 48u;
					mem.WriteU8(c.S0 + 24u, (byte)c.V0);
					c.V0 = 96u;
					mem.WriteU8(c.S0 + 108u, (byte)c.V0);
					if (c.A0 == 0u) {
						mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
					} else {
						mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
						c.V0 = mem.ReadU8(c.S0 + 25u);
						c.V0 = c.V0 | 4u;
						mem.WriteU8(c.S0 + 25u, (byte)c.V0);
					}
				}
				c.V0 = mem.ReadU8(c.S0 + 108u);
				// Adding 248 and keeping the low byte subtracts 8, so 96 reaches 0 on the 12th
				// call; a start of 4 would give 252 instead.
				c.V0 = (uint)((int)(c.V0 + 248u));
				mem.WriteU8(c.S0 + 108u, (byte)c.V0);
				c.V0 = mem.ReadU8(c.S0 + 108u);
				// A nonzero count leaves without calling the routine.
				if (c.V0 != 0u) {
					c.A0 = c.S0;
					goto skip_1;
				}
				c.A0 = c.S0;
			}
			c.RA = 2149177840u;
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149207704u);
			skip_1:
			c.RA = mem.ReadU32(c.SP + 20u);
			c.S0 = mem.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
		}
	}
}
