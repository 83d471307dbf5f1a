/*
 * Resolves one frame of box collisions in three passes over fixed memory. The first pass builds
 * flag words at 0x1F800000 and 16-byte boxes at 0x1F8000C0 from the 48 source records at
 * 0x800733D8. The second pass tests each of the 128 target records from 0x800762D8 against those
 * boxes, with record 0 checked separately, and applies the hit to the target or to a record it
 * points to. The third pass steps the nodes of a linked list that the hit code claims. Records use
 * a 0xBC stride. Each target keeps 11 cooldown bytes at +0x6D, indexed by a source's +0x3A
 * halfword, which block repeat hits.
 */
namespace Recompiled {
	using ZalriVel.Runtime;
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Dispatch;
	using ZalriVel.Runtime.Memory;
	using System.Runtime.CompilerServices;

	public static unsafe partial class SoTN_rcen {
		/// <summary>
		/// Takes its inputs and gives its outputs only through the memory regions below. SP+0x28
		/// holds the current target base through the second pass. SP+0x10 holds the target's Y,
		/// SP+0x20 its X extent less one, and SP+0x18 a scratch halfword that later keeps the
		/// hitting source's +0x6A &amp; 0x7F value. The byte at SP+0x30 is the hit result, which is
		/// copied into +0x49 of every linked record.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RCEN_HitDetection_Impl(CpuContext c, IMemory m) {
			var memory = (PSMemory)m;
			// The frame is 0x60 bytes. Offsets 0x38..0x5C hold the ten saved registers and the
			// space below them is local scratch.
			c.SP -= 0x60;
			// A2 walks the flag words at 0x1F800000, one word per source record, and S4 walks the
			// 16-byte boxes at 0x1F8000C0. Both advance in step with the source pointer.
			c.A2 = 0x1F80u << 16;
			memory.WriteU32(c.SP + 0x48, c.S4);
			c.S4 = 0x1F80u << 16;
			c.S4 = c.S4 | 0xC0u;
			// The first pass covers records from 0x800733D8 up to 0x80075718 in 0xBC steps: 0x2340
			// / 188 = 48 records.
			c.A3 = 0x8007u << 16;
			c.A3 = c.A3 + 0x33D8u;
			c.V0 = 0x1u;
			memory.WriteU32(c.SP + 0x5C, c.RA);
			memory.WriteU32(c.SP + 0x58, c.FP);
			memory.WriteU32(c.SP + 0x54, c.S7);
			memory.WriteU32(c.SP + 0x50, c.S6);
			memory.WriteU32(c.SP + 0x4C, c.S5);
			memory.WriteU32(c.SP + 0x44, c.S3);
			memory.WriteU32(c.SP + 0x40, c.S2);
			memory.WriteU32(c.SP + 0x3C, c.S1);
			memory.WriteU32(c.SP + 0x38, c.S0);
			if (c.V0 == 0u) {
				memory.WriteU32(c.SP + 0x28, c.A3);
			} else {
				memory.WriteU32(c.SP + 0x28, c.A3);
				// A1 is record +0x47, so A1-0xB is +0x3C, A1-0x45 is +0x02, A1-0x37 is +0x10,
				// A1-0x33 is +0x14, A1-0x41 is +0x06, A1-0x35 is +0x12, and A1-1 and A1 are the
				// extent bytes +0x46 and +0x47.
				c.A1 = c.A3 + 0x47u;
				while (true) {
					Interrupts.Poll(c, m);
					c.V0 = memory.ReadU16(c.A1 - 0xBu);
					if (c.V0 == 0u) {
						memory.WriteU32(c.A2, c.V0);
					} else {
						// The record's +0x3C halfword is copied into its flag word first. It is
						// cleared again below if the box is unusable, so the second pass can test
						// the word alone.
						memory.WriteU32(c.A2, c.V0);
						c.V0 = c.V0 & 0x80u;
						// A record with bit 0x80 keeps its flag word but gets no box, because the
						// second pass handles that bit without a box test.
						if (c.V0 == 0u) {
							c.V1 = (uint)(short)memory.ReadU16(c.A1 - 0x45u);
							memory.WriteU32(c.S4, c.V1);
							c.V0 = memory.ReadU16(c.A1 - 0x33u);
							// X is +0x02 offset by the signed +0x10 halfword: subtracted when
							// +0x14 is nonzero, added otherwise. For example, +0x02 = 100 and
							// +0x10 = 8 give 92 or 108.
							if (c.V0 != 0u) {
								c.V0 = (uint)(short)memory.ReadU16(c.A1 - 0x37u);
								c.V0 = c.V1 - c.V0;
							} else {
								c.V0 = (uint)(short)memory.ReadU16(c.A1 - 0x37u);
								c.V0 = c.V0 + c.V1;
							}
							memory.WriteU32(c.S4, c.V0);
							c.A0 = (uint)(short)memory.ReadU16(c.A1 - 0x41u);
							c.V1 = (uint)(short)memory.ReadU16(c.A1 - 0x35u);
							c.V0 = memory.ReadU32(c.S4);
							c.V0 = c.V0 + 0x20u;
							// This is an unsigned range test. X + 0x20 < 0x141 accepts X from
							// -0x20 to 0x120, because anything below -0x20 wraps to a large
							// unsigned value.
							c.V0 = (uint)(c.V0 < 0x141u ? 1 : 0);
							if (c.V0 == 0u) {
								c.S3 = c.A0 + c.V1;
							} else {
								c.S3 = c.A0 + c.V1;
								c.V0 = c.S3 + 0x20u;
								// The same test is applied to Y = +0x06 + +0x12, which is accepted
								// from -0x20 to 0x100.
								c.V0 = (uint)(c.V0 < 0x121u ? 1 : 0);
								if (c.V0 != 0u) {
									// Both extent bytes must be nonzero; a zero-sized box is
									// rejected like an out-of-range one.
									c.V1 = memory.ReadU8(c.A1 - 0x1u);
									if (c.V1 != 0u) {
										c.V0 = memory.ReadU8(c.A1);
										if (c.V0 != 0u) {
											goto StoreHitbox;
										}
									}
								}
							}
							// A rejected box zeroes the flag word, so no target can match this
							// source. The box slot is left as it was and is only skipped.
							memory.WriteU32(c.A2, 0u);
							goto SkipHitbox;
						StoreHitbox:
							c.S4 = c.S4 + 0x4u;
							memory.WriteU32(c.S4, c.V1);
							c.S4 = c.S4 + 0x4u;
							memory.WriteU32(c.S4, c.S3);
							c.V0 = memory.ReadU8(c.A1);
							c.S4 = c.S4 + 0x4u;
							memory.WriteU32(c.S4, c.V0);
							c.S4 = c.S4 + 0x4u;
							goto NextAttacker;
						}
					}
				SkipHitbox:
					c.S4 = c.S4 + 0x10u;
				NextAttacker:
					c.A2 = c.A2 + 0x4u;
					c.A1 = c.A1 + 0xBCu;
					c.A3 = memory.ReadU32(c.SP + 0x28);
					c.V0 = 0x8007u << 16;
					c.V0 = c.V0 + 0x5718u;
					c.A3 = c.A3 + 0xBCu;
					c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
					if (c.V0 == 0u) {
						break;
					}
					memory.WriteU32(c.SP + 0x28, c.A3);
				}
				memory.WriteU32(c.SP + 0x28, c.A3);
			}
			// The second pass covers 128 targets from 0x800762D8 up to 0x8007C0D8 (0x5E00 / 0xBC).
			c.A3 = 0x8007u << 16;
			c.A3 = c.A3 + 0x62D8u;
			c.V0 = 0x1u;
			if (c.V0 == 0u) {
				memory.WriteU32(c.SP + 0x28, c.A3);
			} else {
				memory.WriteU32(c.SP + 0x28, c.A3);
				// S7 is target +0x3E. So S7-2 is +0x3C, S7+8 and S7+9 are the extent bytes, S7-0xA
				// is the +0x34 word, S7+6 is +0x44 and S7+0xA is +0x48.
				c.S7 = c.A3 + 0x3Eu;
				while (true) {
					Interrupts.Poll(c, m);
					// A target takes part only if +0x3C (kept in S5) and both extent bytes are
					// nonzero. Bit 0x100 of +0x34 skips the target before its counters are
					// touched.
					c.S5 = memory.ReadU16(c.S7 - 0x2u);
					if (c.S5 != 0u) {
						c.V0 = memory.ReadU8(c.S7 + 0x8u);
						if (c.V0 != 0u) {
							c.V0 = memory.ReadU8(c.S7 + 0x9u);
							if (c.V0 != 0u) {
								c.V0 = memory.ReadU32(c.S7 - 0xAu);
								c.V0 = c.V0 & 0x100u;
								if (c.V0 != 0u) {
									c.S0 = 0u;
								} else {
									c.S0 = 0u;
									// Decrements the 11 cooldown bytes at +0x6D..+0x77 by one per
									// pass; a byte already at zero stays at zero. A nonzero byte
									// at +0x6D + n blocks hits from any source whose +0x3A is n.
									do {
										Interrupts.Poll(c, m);
										c.A3 = memory.ReadU32(c.SP + 0x28u);
										c.V0 = c.S0 & 0xFFFFu;
										c.V1 = c.A3 + c.V0;
										c.V0 = memory.ReadU8(c.V1 + 0x6Du);
										if (c.V0 == 0u) {
											c.S0 = c.S0 + 0x1u;
										} else {
											c.S0 = c.S0 + 0x1u;
											c.V0 = memory.ReadU8(c.V1 + 0x6Du);
											c.V0 = c.V0 - 0x1u;
											memory.WriteU8(c.V1 + 0x6Du, (byte)c.V0);
										}
										c.V0 = c.S0 & 0xFFFFu;
										c.V0 = (uint)(c.V0 < 0xBu ? 1 : 0);
									} while (c.V0 != 0u);
									// Target X is computed as in the first pass, but from unsigned
									// halfwords, and is kept in S6.
									c.V0 = memory.ReadU16(c.S7 - 0x2Au);
									c.S6 = memory.ReadU16(c.S7 - 0x3Cu);
									if (c.V0 == 0u) {
										goto FacingRight;
									}
									c.V0 = memory.ReadU16(c.S7 - 0x2Eu);
									c.V0 = c.S6 - c.V0;
									goto HitboxX;
								HitByFlag:
									Interrupts.Poll(c, m);
									// FP is still the matching source here, so its +0x6A & 0x7F
									// goes into the target's +0x44. The 0xFF in A3 becomes the
									// result byte.
									c.V0 = memory.ReadU16(c.FP + 0x6Au);
									memory.WriteU8(c.SP + 0x30u, (byte)c.A3);
									c.V0 = c.V0 & 0x7Fu;
									memory.WriteU16(c.S7 + 0x6u, (ushort)c.V0);
									goto CheckPlayerHit;
								FacingRight:
									c.V0 = memory.ReadU16(c.S7 - 0x2Eu);
									c.V0 = c.S6 + c.V0;
								HitboxX:
									c.S6 = c.V0;
									// (X + 0x1F) & 0xFFFF < 0x13F accepts X from -0x1F to 0x11F. Y
									// = +0x06 + +0x12 goes to SP+0x10 and is accepted by the same
									// test from -0x1F to 0xFF.
									c.V0 = c.S6 + 0x1Fu;
									c.V0 = c.V0 & 0xFFFFu;
									c.A0 = memory.ReadU16(c.S7 - 0x38u);
									c.V1 = memory.ReadU16(c.S7 - 0x2Cu);
									c.V0 = (uint)(c.V0 < 0x13Fu ? 1 : 0);
									c.A0 = c.A0 + c.V1;
									if (c.V0 == 0u) {
										memory.WriteU16(c.SP + 0x10u, (ushort)c.A0);
										goto NextEntity;
									}
									memory.WriteU16(c.SP + 0x10u, (ushort)c.A0);
									c.V0 = c.A0 + 0x1Fu;
									c.V0 = c.V0 & 0xFFFFu;
									c.V0 = (uint)(c.V0 < 0x11Fu ? 1 : 0);
									if (c.V0 == 0u) {
										// S2 = +0x3C & 0x3E selects which source flag bits may hit
										// this target. A value of zero leaves only the record-0
										// check below.
										c.S2 = c.S5 & 0x3Eu;
										goto NextEntity;
									}
									c.S2 = c.S5 & 0x3Eu;
									// Clears the hit result, then keeps each extent byte minus
									// one. For example, +0x46 = 8 stores 7 at SP+0x20.
									memory.WriteU8(c.SP + 0x30u, (byte)0);
									c.V0 = memory.ReadU8(c.S7 + 0x9u);
									c.V1 = memory.ReadU8(c.S7 + 0x8u);
									c.S3 = c.V0 - 0x1u;
									c.V1 = c.V1 - 0x1u;
									if (c.S2 == 0u) {
										memory.WriteU32(c.SP + 0x20u, c.V1);
									} else {
										memory.WriteU32(c.SP + 0x20u, c.V1);
										// Visits sources 1..47 only: FP starts at 0x80073494, A2
										// at 0x1F800004 and S4 at 0x1F8000D0. S1 is FP + 0x48, so
										// S1-0xE is the source's +0x3A, S1-0x14 its +0x34, S1+0x22
										// its +0x6A and S1+0x70 its +0xB8.
										c.A2 = 0x1F80u << 16;
										c.A2 = c.A2 | 0x4u;
										c.S4 = 0x1F80u << 16;
										c.FP = 0x8007u << 16;
										c.FP = c.FP + 0x3494u;
										c.V0 = 0x1u;
										if (c.V0 == 0u) {
											c.S4 = c.S4 | 0xD0u;
										} else {
											c.S4 = c.S4 | 0xD0u;
											c.S1 = c.FP + 0x48u;
											while (true) {
												Interrupts.Poll(c, m);
												c.V1 = memory.ReadU32(c.A2);
												c.V0 = c.S2 & 0xFFFFu;
												c.V0 = c.V0 & c.V1;
												// A source counts when its flag word shares a bit
												// with S2 and the target's cooldown byte for that
												// source's +0x3A is zero.
												if (c.V0 != 0u) {
													c.V0 = memory.ReadU16(c.S1 - 0xEu);
													c.A3 = memory.ReadU32(c.SP + 0x28u);
													c.V0 = c.A3 + c.V0;
													c.V0 = memory.ReadU8(c.V0 + 0x6Du);
													if (c.V0 != 0u) {
														c.V0 = c.V1 & 0x80u;
													} else {
														// Flag bit 0x80 gives a hit with no box test.
														c.V0 = c.V1 & 0x80u;
														if (c.V0 != 0u) {
															c.A3 = 0xFFu;
															goto HitByFlag;
														}
														c.A3 = 0xFFu;
														// Overlap on X uses d = boxX - targetX and s = the
														// sum of the two extents. (d + s), truncated to 16
														// bits by the SP+0x18 round trip, is at most 2s
														// exactly when -s <= d <= s. For example, with s =
														// 10, d = -4 gives 6 <= 20 (hit) and d = 12 gives 22
														// > 20 (miss).
														c.V0 = memory.ReadU16(c.S4);
														c.S4 = c.S4 + 0x4u;
														c.V1 = memory.ReadU32(c.S4);
														c.A3 = memory.ReadU32(c.SP + 0x20u);
														c.V1 = c.A3 + c.V1;
														c.V0 = c.V0 - c.S6;
														c.V0 = c.V0 + c.V1;
														memory.WriteU16(c.SP + 0x18u, (ushort)c.V0);
														c.V0 = memory.ReadU16(c.SP + 0x18u);
														c.V1 = c.V1 << 1;
														c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
														if (c.V0 != 0u) {
															c.S4 = c.S4 + 0x4u;
														} else {
															c.S4 = c.S4 + 0x4u;
															// Y is tested the same way, using SP+0x10 and the
															// target's Y extent in S3.
															c.V0 = memory.ReadU16(c.S4);
															c.S4 = c.S4 + 0x4u;
															c.V1 = memory.ReadU32(c.S4);
															c.A3 = memory.ReadU16(c.SP + 0x10u);
															c.V1 = c.S3 + c.V1;
															c.V0 = c.V0 - c.A3;
															c.V0 = c.V0 + c.V1;
															memory.WriteU16(c.SP + 0x18u, (ushort)c.V0);
															c.V0 = memory.ReadU16(c.SP + 0x18u);
															c.V1 = c.V1 << 1;
															c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
															if (c.V0 != 0u) {
																c.S4 = c.S4 + 0x4u;
															} else {
																c.S4 = c.S4 + 0x4u;
																// On overlap, the first matching source wins and FP
																// stays on it. If the source and target +0x34 words
																// share bit 0x100000, only +0x44 and the result byte
																// are set. Otherwise the source's +0xB8 gets the
																// target base, and its +0x48 gets 3 when the
																// target's +0x3C has bit 8, else 1.
																c.A0 = memory.ReadU16(c.S1 + 0x22u);
																c.V0 = memory.ReadU32(c.S1 - 0x14u);
																c.V1 = memory.ReadU32(c.S7 - 0xAu);
																c.V0 = c.V0 & c.V1;
																c.V1 = 0x10u << 16;
																c.V0 = c.V0 & c.V1;
																if (c.V0 != 0u) {
																	c.S0 = c.A0 & 0x7Fu;
																} else {
																	c.S0 = c.A0 & 0x7Fu;
																	c.A3 = memory.ReadU32(c.SP + 0x28u);
																	c.V0 = c.S5 & 0x8u;
																	if (c.V0 == 0u) {
																		memory.WriteU32(c.S1 + 0x70u, c.A3);
																	} else {
																		memory.WriteU32(c.S1 + 0x70u, c.A3);
																		c.A3 = 0x3u;
																		memory.WriteU8(c.S1, (byte)c.A3);
																		goto HitKindSet;
																	}
																	c.V0 = 0x1u;
																	memory.WriteU8(c.S1, (byte)c.V0);
																HitKindSet:
																	c.V0 = c.S0 & 0xFFFFu;
																	c.A3 = 0x3u;
																	// Value 3 with target +0x34 bit 0x8000, or value 4
																	// with bit 0x4000, calls the function pointer stored
																	// at 0x8003C7DC with A0 = 0x611 and sets the
																	// source's +0x48 to 2.
																	if (c.V0 != c.A3) {
																		c.V1 = c.S0 & 0xFFFFu;
																	} else {
																		c.V1 = c.S0 & 0xFFFFu;
																		c.V0 = memory.ReadU32(c.S7 - 0xAu);
																		c.V0 = c.V0 & 0x8000u;
																		if (c.V0 == 0u) {
																			c.V0 = 0x4u;
																			goto CheckKindFour;
																		}
																		c.V0 = 0x4u;
																		c.V0 = 0x8004u << 16;
																		c.V0 = memory.ReadU32(c.V0 - 0x3824u);
																		c.A0 = 0x611u;
																		c.RA = 0x801A0C5Cu;
																		Dispatcher.Call(c, m, c.V0);
																		c.V0 = 0x2u;
																		memory.WriteU8(c.S1, (byte)c.V0);
																		c.V1 = c.S0 & 0xFFFFu;
																	}
																	c.V0 = 0x4u;
																CheckKindFour:
																	if (c.V1 != c.V0) {
																		c.A3 = 0xFFu;
																		goto StoreHitParams;
																	}
																	c.A3 = 0xFFu;
																	c.V0 = memory.ReadU32(c.S7 - 0xAu);
																	c.V0 = c.V0 & 0x4000u;
																	if (c.V0 == 0u) {
																		goto StoreHitParams;
																	}
																	c.V0 = 0x8004u << 16;
																	c.V0 = memory.ReadU32(c.V0 - 0x3824u);
																	c.A0 = 0x611u;
																	c.RA = 0x801A0C9Cu;
																	Dispatcher.Call(c, m, c.V0);
																	c.V0 = 0x2u;
																	memory.WriteU8(c.S1, (byte)c.V0);
																}
																c.A3 = 0xFFu;
															StoreHitParams:
																memory.WriteU16(c.S7 + 0x6u, (ushort)c.S0);
																memory.WriteU8(c.SP + 0x30u, (byte)c.A3);
																goto CheckPlayerHit;
															}
															// A Y miss has already moved S4 a full 16 bytes, so
															// only A2 advances here.
															c.A2 = c.A2 + 0x4u;
															goto NextTarget;
														}
														// An X miss has moved S4 only 8 bytes so far, hence
														// the extra 8 here.
														c.A2 = c.A2 + 0x4u;
														c.S4 = c.S4 + 0x8u;
														goto NextTarget;
													}
												}
												c.A2 = c.A2 + 0x4u;
												c.S4 = c.S4 + 0x10u;
											NextTarget:
												c.FP = c.FP + 0xBCu;
												c.V0 = 0x8007u << 16;
												c.V0 = c.V0 + 0x5718u;
												// The source loop ends at 0x80075718, the first
												// pass's end.
												c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
												if (c.V0 == 0u) {
													break;
												}
												c.S1 = c.S1 + 0xBCu;
											}
											c.S1 = c.S1 + 0xBCu;
										}
									}
								CheckPlayerHit:
									c.V0 = c.S5 & 0x1u;
									if (c.V0 != 0u) {
										c.V0 = memory.ReadU8(c.SP + 0x30u);
										if (c.V0 != 0u) {
											c.A2 = 0x1F80u << 16;
											goto ApplyHit;
										}
										c.A2 = 0x1F80u << 16;
										c.FP = 0x8007u << 16;
										c.FP = c.FP + 0x33D8u;
										c.V0 = 0x8007u << 16;
										c.V0 = memory.ReadU16(c.V0 + 0x3412u);
										c.A3 = memory.ReadU32(c.SP + 0x28u);
										c.S4 = 0x1F80u << 16;
										c.V0 = c.A3 + c.V0;
										// Uses the target's cooldown byte at record 0's +0x3A
										// (read from 0x80073412), record 0's flag bit 0, and its
										// box at 0x1F8000C0..0x1F8000CC with the same overlap
										// test.
										c.V0 = memory.ReadU8(c.V0 + 0x6Du);
										if (c.V0 != 0u) {
											c.S4 = c.S4 | 0xC0u;
										} else {
											c.S4 = c.S4 | 0xC0u;
											c.V0 = memory.ReadU32(c.A2);
											c.V0 = c.V0 & 0x1u;
											if (c.V0 != 0u) {
												c.V0 = memory.ReadU16(c.S4);
												c.S4 = 0x1F80u << 16;
												c.V1 = 0x1F80u << 16;
												c.V1 = memory.ReadU32(c.V1 + 0xC4u);
												c.A3 = memory.ReadU32(c.SP + 0x20u);
												c.V1 = c.A3 + c.V1;
												c.V0 = c.V0 - c.S6;
												c.V0 = c.V0 + c.V1;
												memory.WriteU16(c.SP + 0x18u, (ushort)c.V0);
												c.V0 = memory.ReadU16(c.SP + 0x18u);
												c.V1 = c.V1 << 1;
												c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
												if (c.V0 != 0u) {
													c.S4 = c.S4 | 0xC8u;
												} else {
													c.S4 = c.S4 | 0xC8u;
													c.V0 = memory.ReadU16(c.S4);
													c.S4 = 0x1F80u << 16;
													c.V1 = 0x1F80u << 16;
													c.V1 = memory.ReadU32(c.V1 + 0xCCu);
													c.A3 = memory.ReadU16(c.SP + 0x10u);
													c.V1 = c.S3 + c.V1;
													c.V0 = c.V0 - c.A3;
													c.V0 = c.V0 + c.V1;
													memory.WriteU16(c.SP + 0x18u, (ushort)c.V0);
													c.V0 = memory.ReadU16(c.SP + 0x18u);
													c.V1 = c.V1 << 1;
													c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
													if (c.V0 != 0u) {
														c.S4 = c.S4 | 0xD0u;
													} else {
														c.S4 = c.S4 | 0xD0u;
														// When the target's signed +0x40 is nonzero and
														// record 0's signed +0x3E is below it, record 0 is
														// updated. Its +0xB8 gets the target base, +0x48
														// gets 3 or 1 by the target's +0x3C bit 8, +0x44
														// gets the target's +0x42, and +0x3E gets the
														// target's +0x40.
														c.V1 = (uint)(short)memory.ReadU16(c.S7 + 0x2u);
														if (c.V1 != 0u) {
															c.V0 = 0x8007u << 16;
															c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x3416u);
															c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
															if (c.V0 == 0u) {
																c.V0 = c.S5 & 0x8u;
															} else {
																c.V0 = c.S5 & 0x8u;
																c.A3 = memory.ReadU32(c.SP + 0x28u);
																c.At = 0x8007u << 16;
																memory.WriteU32(c.At + 0x3490u, c.A3);
																if (c.V0 == 0u) {
																	c.A3 = 0x3u;
																} else {
																	c.A3 = 0x3u;
																	c.At = 0x8007u << 16;
																	memory.WriteU8(c.At + 0x3420u, (byte)c.A3);
																	goto PlayerHitKindSet;
																}
																c.V0 = 0x1u;
																c.At = 0x8007u << 16;
																memory.WriteU8(c.At + 0x3420u, (byte)c.V0);
															PlayerHitKindSet:
																c.V0 = memory.ReadU16(c.S7 + 0x4u);
																memory.WriteU16(c.FP + 0x44u, (ushort)c.V0);
																c.V0 = memory.ReadU16(c.S7 + 0x2u);
																memory.WriteU16(c.FP + 0x3Eu, (ushort)c.V0);
															}
														}
														// Any record-0 overlap marks the result 0xFF, sets
														// the target's +0x48 to 0x80, and gives the target's
														// +0x44 record 0's +0x6A & 0x7F. This happens
														// whether or not record 0 was updated.
														c.A3 = 0xFFu;
														memory.WriteU8(c.SP + 0x30u, (byte)c.A3);
														c.V1 = memory.ReadU16(c.FP + 0x6Au);
														c.V0 = 0x80u;
														memory.WriteU8(c.S7 + 0xAu, (byte)c.V0);
														c.V1 = c.V1 & 0x7Fu;
														memory.WriteU16(c.S7 + 0x6u, (ushort)c.V1);
													}
												}
											}
										}
									}
									// A target with no hit from any source is left untouched.
									c.V0 = memory.ReadU8(c.SP + 0x30u);
									if (c.V0 == 0u) {
										goto NextEntity;
									}
								ApplyHit:
									c.A0 = memory.ReadU32(c.S7 + 0x1Eu);
									if (c.A0 == 0u) {
										c.S3 = c.A0;
									} else {
										c.S3 = c.A0;
										c.V0 = memory.ReadU16(c.S7 + 0x6u);
										memory.WriteU16(c.S3 + 0x44u, (ushort)c.V0);
										c.V0 = memory.ReadU8(c.S7 + 0xAu);
										memory.WriteU8(c.S3 + 0x48u, (byte)c.V0);
										goto HaveTarget;
									}
									c.S3 = memory.ReadU32(c.SP + 0x28u);
								HaveTarget:
									c.V0 = memory.ReadU32(c.S3 + 0x34u);
									c.V0 = c.V0 & 0x100u;
									if (c.V0 == 0u) {
										c.V0 = memory.ReadU8(c.SP + 0x30u);
										if (c.V0 != 0u) {
											// The source's +0x6A & 0x7F value is parked in SP+0x18
											// for the drop code. Value 2, or value 6 with target
											// +0x3C bit 0x20, spawns a record: RCEN_AllocEntity is
											// given 0x8007A958..0x8007C0D8, and if it returns
											// nonzero, RCEN_CreateEntityFromEntity(7, target, new)
											// runs.
											c.V0 = memory.ReadU16(c.FP + 0x6Au);
											c.V0 = c.V0 & 0x7Fu;
											memory.WriteU16(c.SP + 0x18u, (ushort)c.V0);
											c.V1 = memory.ReadU16(c.SP + 0x18u);
											c.V0 = 0x2u;
											if (c.V1 == c.V0) {
												c.V0 = 0x6u;
											} else {
												c.V0 = 0x6u;
												if (c.V1 != c.V0) {
													c.V0 = c.S5 & 0x20u;
													goto CheckFirstHit;
												}
												c.V0 = c.S5 & 0x20u;
												if (c.V0 == 0u) {
													goto CheckFirstHit;
												}
											}
											c.A0 = 0x8008u << 16;
											c.A0 = c.A0 - 0x56A8u;
											c.A1 = c.A0 + 0x1780u;
											c.RA = 0x801A0EE8u;
											RCEN_AllocEntity(c, m);
											c.S1 = c.V0;
											if (c.S1 == 0u) {
												c.A0 = 0x7u;
											} else {
												c.A0 = 0x7u;
												c.A1 = memory.ReadU32(c.SP + 0x28u);
												c.A2 = c.S1;
												c.RA = 0x801A0F00u;
												RCEN_CreateEntityFromEntity(c, m);
											}
										CheckFirstHit:
											c.V0 = memory.ReadU16(c.S3 + 0x3Au);
											c.V0 = c.V0 << 1;
											c.At = 0x8018u << 16;
											c.At = c.At + c.V0;
											c.S5 = memory.ReadU16(c.At + 0xAB8u);
											if (c.S5 == 0u) {
												c.V0 = 0xFFFFu;
											} else {
												c.V0 = 0xFFFFu;
												c.V0 = c.S5 + c.V0;
												c.A1 = c.V0 & 0x7u;
												c.A0 = 0x1u;
												c.V0 = c.V0 & 0xFFFFu;
												c.V0 = c.V0 >> 3;
												c.At = 0x8004u << 16;
												c.At = c.At + c.V0;
												c.V1 = memory.ReadU8(c.At - 0x4084u);
												c.A0 = c.A0 << ((int)c.A1 & 31);
												c.V1 = c.V1 | c.A0;
												c.At = 0x8004u << 16;
												c.At = c.At + c.V0;
												memory.WriteU8(c.At - 0x4084u, (byte)c.V1);
											}
											// Runs once per receiver, when byte 0x80097973 has bit
											// 2 and +0x34 lacks 0x01000000. A nonzero word at
											// 0x80097410 is cleared after the function pointer at
											// 0x8003C7B4 is called with the word at 0x80097414.
											// RCEN_BottomCornerText then gets the first word of
											// the receiver's entry and 0, and the bit is set.
											c.V0 = 0x8009u << 16;
											c.V0 = memory.ReadU8(c.V0 + 0x7973u);
											c.V0 = c.V0 & 0x2u;
											if (c.V0 == 0u) {
												c.S1 = 0x100u << 16;
											} else {
												c.S1 = 0x100u << 16;
												c.V0 = memory.ReadU32(c.S3 + 0x34u);
												c.V0 = c.V0 & c.S1;
												if (c.V0 == 0u) {
													c.S0 = 0x8009u << 16;
													c.S0 = c.S0 + 0x7410u;
													c.V0 = memory.ReadU32(c.S0);
													if (c.V0 != 0u) {
														c.A0 = 0x8009u << 16;
														c.A0 = memory.ReadU32(c.A0 + 0x7414u);
														c.V0 = 0x8004u << 16;
														c.V0 = memory.ReadU32(c.V0 - 0x384Cu);
														c.RA = 0x801A0FB8u;
														Dispatcher.Call(c, m, c.V0);
														memory.WriteU32(c.S0, 0u);
													}
													// The 40-byte entry is at word 0x8003C808 + ((idx <<
													// 2) + idx) << 3. For example, idx 3 gives offset
													// 120.
													c.V1 = memory.ReadU16(c.S3 + 0x3Au);
													c.V0 = c.V1 << 2;
													c.V0 = c.V0 + c.V1;
													c.V1 = 0x8004u << 16;
													c.V1 = memory.ReadU32(c.V1 - 0x37F8u);
													c.V0 = c.V0 << 3;
													c.V0 = c.V0 + c.V1;
													c.A0 = memory.ReadU32(c.V0);
													c.A1 = 0u;
													c.RA = 0x801A0FE8u;
													RCEN_BottomCornerText(c, m);
													c.V0 = memory.ReadU32(c.S3 + 0x34u);
													c.V0 = c.V0 | c.S1;
													memory.WriteU32(c.S3 + 0x34u, c.V0);
												}
											}
											// A target with +0x3C bit 8, hit by a source with
											// +0x3C bit 4, goes straight to KillTarget. The result
											// byte is cleared on both paths.
											c.V0 = memory.ReadU16(c.S7 - 0x2u);
											c.V0 = c.V0 & 0x8u;
											if (c.V0 == 0u) {
												memory.WriteU8(c.SP + 0x30u, (byte)0);
											} else {
												memory.WriteU8(c.SP + 0x30u, (byte)0);
												c.V0 = memory.ReadU16(c.FP + 0x3Cu);
												c.V0 = c.V0 & 0x4u;
												if (c.V0 != 0u) {
													goto KillTarget;
												}
											}
											// Damage is computed only if the receiver's signed
											// +0x3E and the source's signed +0x40 are both
											// nonzero. A zero +0x3E leads to the 0x20 flag below;
											// a zero +0x40 gives an amount of 0.
											c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x3Eu);
											if (c.V0 != 0u) {
												c.V0 = (uint)(short)memory.ReadU16(c.FP + 0x40u);
												if (c.V0 == 0u) {
													c.S5 = 0u;
												} else {
													c.S5 = 0u;
													c.V0 = memory.ReadU16(c.FP + 0x3Cu);
													c.V0 = c.V0 & 0x80u;
													// Unless the source's +0x3C has bit 0x80, the point
													// (S6, SP+0x10) moves to the midpoint of the target
													// and the source box at S4-0x10. The sign bit is
													// added before halving, so odd negative sums round
													// toward zero. For example, X 100 and 60 give 80.
													if (c.V0 == 0u) {
														c.S4 = c.S4 - 0x10u;
														c.V0 = memory.ReadU16(c.S4);
														c.S4 = c.S4 + 0x8u;
														c.A3 = memory.ReadU16(c.SP + 0x10u);
														c.V0 = c.S6 + c.V0;
														c.V0 = c.V0 << 16;
														c.V1 = (uint)((int)c.V0 >> 16);
														c.V0 = c.V0 >> 31;
														c.V1 = c.V1 + c.V0;
														c.V0 = memory.ReadU16(c.S4);
														c.S6 = c.V1 >> 1;
														c.V0 = c.A3 + c.V0;
														c.V0 = c.V0 << 16;
														c.V1 = (uint)((int)c.V0 >> 16);
														c.V0 = c.V0 >> 31;
														c.V1 = c.V1 + c.V0;
														c.V1 = c.V1 >> 1;
														memory.WriteU16(c.SP + 0x10u, (ushort)c.V1);
													}
													// The node list starts at 0x80086FEC + 52 * word
													// 0x800973F8, built as (((v*2+v)<<2)+v)<<2, and is
													// linked through each node's first word. Only the
													// first node whose +0x32 is 8 is claimed, and it is
													// set to 2.
													c.V0 = 0x8009u << 16;
													c.V0 = memory.ReadU32(c.V0 + 0x73F8u);
													c.V1 = c.V0 << 1;
													c.V1 = c.V1 + c.V0;
													c.V1 = c.V1 << 2;
													c.V1 = c.V1 + c.V0;
													c.V1 = c.V1 << 2;
													c.V0 = 0x8008u << 16;
													c.V0 = c.V0 + 0x6FECu;
													c.S0 = c.V1 + c.V0;
													if (c.S0 != 0u) {
														do {
															Interrupts.Poll(c, m);
															c.V1 = memory.ReadU16(c.S0 + 0x32u);
															c.V0 = 0x8u;
															if (c.V1 != c.V0) {
																c.V0 = 0x199u;
															} else {
																c.V0 = 0x199u;
																memory.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
																c.RA = 0x801A10E8u;
																// Each axis gets (call result & 7) - 13 for X, or -
																// 10 for Y, and the four corner pairs run from that
																// point - 3 to + 29. For example, S6 = 80 with
																// result 5 gives 72, so X runs from 69 to 101.
																Dispatcher.Call(c, m, 0x801A046Cu);
																c.V0 = c.V0 & 0x7u;
																c.V0 = c.V0 - 0xDu;
																c.V0 = c.S6 + c.V0;
																c.V1 = c.V0 - 0x3u;
																c.V0 = c.V0 + 0x1Du;
																memory.WriteU16(c.S0 + 0x20u, (ushort)c.V1);
																memory.WriteU16(c.S0 + 0x8u, (ushort)c.V1);
																memory.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
																memory.WriteU16(c.S0 + 0x14u, (ushort)c.V0);
																c.RA = 0x801A1110u;
																Dispatcher.Call(c, m, 0x801A046Cu);
																c.V0 = c.V0 & 0x7u;
																c.A3 = memory.ReadU16(c.SP + 0x10u);
																c.V0 = c.V0 - 0xAu;
																memory.WriteU8(c.S0 + 0x13u, (byte)0);
																c.V0 = c.A3 + c.V0;
																c.V1 = c.V0 - 0x3u;
																c.V0 = c.V0 + 0x1Du;
																memory.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
																memory.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
																memory.WriteU16(c.S0 + 0x2Eu, (ushort)c.V0);
																memory.WriteU16(c.S0 + 0x22u, (ushort)c.V0);
																// +0x26 gets one more than the larger of the
																// target's and source's +0x24. +0x13 was reset to 0
																// for the third pass.
																c.V1 = memory.ReadU16(c.FP + 0x24u);
																c.V0 = memory.ReadU16(c.S7 - 0x1Au);
																c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
																if (c.V0 != 0u) {
																	c.V0 = memory.ReadU16(c.FP + 0x24u);
																	c.V0 = c.V0 + 0x1u;
																} else {
																	c.V0 = memory.ReadU16(c.S7 - 0x1Au);
																	c.V0 = c.V0 + 0x1u;
																}
																memory.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
																c.V0 = 0x2u;
																memory.WriteU16(c.S0 + 0x32u, (ushort)c.V0);
																break;
															}
															c.S0 = memory.ReadU32(c.S0);
														} while (c.S0 != 0u);
													}
													c.V0 = (uint)(short)memory.ReadU16(c.FP + 0x40u);
													if (c.V0 == 0u) {
														c.A3 = 0x7FFFu;
													} else {
														c.A3 = 0x7FFFu;
														// A receiver whose +0x3E is 0x7FFF takes 0.
														// Otherwise the amount is the result of the function
														// pointer at 0x8003C828 called with (target,
														// source). It is zeroed when the source's +0x3C is
														// exactly 4.
														c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x3Eu);
														if (c.V0 == c.A3) {
															c.S5 = 0u;
															goto DamageComputed;
														}
														c.S5 = 0u;
														c.A0 = memory.ReadU32(c.SP + 0x28u);
														c.V0 = 0x8004u << 16;
														c.V0 = memory.ReadU32(c.V0 - 0x37D8u);
														c.A1 = c.FP;
														c.RA = 0x801A11C4u;
														Dispatcher.Call(c, m, c.V0);
														c.S5 = c.V0;
														c.V1 = memory.ReadU16(c.FP + 0x3Cu);
														c.V0 = 0x4u;
														if (c.V1 == c.V0) {
															c.S5 = 0u;
														}
														// Applies when byte 0x8009796F has bit 2, the
														// receiver's +0x34 lacks 0x04000000 and the amount
														// is nonzero. A record from 0x8007D858..0x8007EFD8
														// goes through DestroyEntity_rcen, then gets +0x26 =
														// 4, +0x28 = 0x801A19B8, position (S6, SP+0x10) and
														// the amount in +0x30.
														c.V0 = 0x8009u << 16;
														c.V0 = memory.ReadU8(c.V0 + 0x796Fu);
														c.V0 = c.V0 & 0x2u;
														if (c.V0 == 0u) {
															c.V1 = 0x400u << 16;
															goto DamageComputed;
														}
														c.V1 = 0x400u << 16;
														c.V0 = memory.ReadU32(c.S3 + 0x34u);
														c.V0 = c.V0 & c.V1;
														if (c.V0 != 0u) {
															c.V0 = c.S5 & 0xFFFFu;
															goto DamageComputed;
														}
														c.V0 = c.S5 & 0xFFFFu;
														if (c.V0 == 0u) {
															c.V1 = c.S5 & 0xFFFFu;
															goto CheckDamageKind;
														}
														c.V1 = c.S5 & 0xFFFFu;
														c.A0 = 0x8008u << 16;
														c.A0 = c.A0 - 0x27A8u;
														c.A1 = c.A0 + 0x1780u;
														c.RA = 0x801A1220u;
														RCEN_AllocEntity(c, m);
														c.S1 = c.V0;
														if (c.S1 == 0u) {
															c.V1 = c.S5 & 0xFFFFu;
															goto CheckDamageKind;
														}
														c.V1 = c.S5 & 0xFFFFu;
														c.A0 = c.S1;
														c.RA = 0x801A1234u;
														DestroyEntity_rcen(c, m);
														c.V0 = 0x4u;
														memory.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
														c.V0 = 0x801Au << 16;
														c.V0 = c.V0 + 0x19B8u;
														memory.WriteU32(c.S1 + 0x28u, c.V0);
														memory.WriteU16(c.S1 + 0x2u, (ushort)c.S6);
														c.A3 = memory.ReadU16(c.SP + 0x10u);
														memory.WriteU16(c.S1 + 0x30u, (ushort)c.S5);
														memory.WriteU16(c.S1 + 0x6u, (ushort)c.A3);
														goto DamageComputed;
													}
													c.S5 = 0u;
												}
											DamageComputed:
												c.V1 = c.S5 & 0xFFFFu;
											CheckDamageKind:
												c.V0 = 0xC000u;
												// An amount of exactly 0xC000 gives no damage and
												// sets receiver +0x48 bit 0x20. With bit 0x8000 the
												// result byte becomes 9 and the low 14 bits are
												// added below. Otherwise the source's +0x42 may pick
												// the result byte.
												if (c.V1 == c.V0) {
													c.V0 = c.S5 & 0x8000u;
												} else {
													c.V0 = c.S5 & 0x8000u;
													if (c.V0 == 0u) {
														c.A3 = 0x9u;
													} else {
														c.A3 = 0x9u;
														memory.WriteU8(c.SP + 0x30u, (byte)c.A3);
														goto DamageResolved;
													}
													// Only bits above 0x3F of the source's +0x42 count.
													// The first of ten masks at 0x80180DEC that shares a
													// bit with them picks byte i at 0x80180E00; with no
													// match the result stays 0.
													c.S2 = memory.ReadU16(c.FP + 0x42u);
													c.V0 = c.S2 & 0xFFC0u;
													if (c.V0 == 0u) {
														c.S0 = 0u;
														goto DamageResolved;
													}
													c.S0 = 0u;
													c.A0 = 0x8018u << 16;
													c.A0 = c.A0 + 0xDECu;
													c.V1 = c.S0 & 0xFFFFu;
													while (true) {
														Interrupts.Poll(c, m);
														c.V0 = c.V1 << 1;
														c.V0 = c.V0 + c.A0;
														c.V0 = memory.ReadU16(c.V0);
														c.V0 = c.S2 & c.V0;
														if (c.V0 != 0u) {
															c.S0 = c.S0 + 0x1u;
															goto FoundElement;
														}
														c.S0 = c.S0 + 0x1u;
														c.V0 = c.S0 & 0xFFFFu;
														c.V0 = (uint)(c.V0 < 0xAu ? 1 : 0);
														if (c.V0 == 0u) {
															break;
														}
														c.V1 = c.S0 & 0xFFFFu;
													}
													c.V1 = c.S0 & 0xFFFFu;
													c.V0 = c.S5 & 0xFFFFu;
													goto CheckDamage;
												FoundElement:
													c.At = 0x8018u << 16;
													c.At = c.At + c.V1;
													c.V1 = memory.ReadU8(c.At + 0xE00u);
													memory.WriteU8(c.SP + 0x30u, (byte)c.V1);
													goto DamageResolved;
												}
												c.V0 = memory.ReadU8(c.S3 + 0x48u);
												c.S5 = 0u;
												c.V0 = c.V0 | 0x20u;
												memory.WriteU8(c.S3 + 0x48u, (byte)c.V0);
											DamageResolved:
												c.V0 = c.S5 & 0xFFFFu;
											CheckDamage:
												if (c.V0 == 0u) {
													c.V0 = c.S5 & 0x8000u;
													goto NoDamage;
												}
												c.V0 = c.S5 & 0x8000u;
												if (c.V0 == 0u) {
													c.V0 = c.S5 & 0x3FFFu;
												} else {
													c.V0 = c.S5 & 0x3FFFu;
													c.V1 = memory.ReadU16(c.S3 + 0x3Eu);
													c.A0 = memory.ReadU16(c.S3 + 0x3Au);
													c.V1 = c.V1 + c.V0;
													c.V0 = c.A0 << 2;
													c.V0 = c.V0 + c.A0;
													c.V0 = c.V0 << 3;
													memory.WriteU16(c.S3 + 0x3Eu, (ushort)c.V1);
													c.A0 = 0x8004u << 16;
													c.A0 = memory.ReadU32(c.A0 - 0x37F8u);
													c.V1 = c.V1 << 16;
													c.V0 = c.V0 + c.A0;
													c.S2 = memory.ReadU16(c.V0 + 0x4u);
													c.V1 = (uint)((int)c.V1 >> 16);
													c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
													if (c.V1 == 0u) {
														goto CheckHealth;
													}
													memory.WriteU16(c.S3 + 0x3Eu, (ushort)c.S2);
													goto CheckHealth;
												}
												// For a receiver with +0x34 bit 0x10, the 0x8003C7DC
												// function pointer is called with 0x705 if the word
												// at 0x8003C9A0 is nonzero, else 0x62E if the
												// source's +0x6A has bit 0x80, else 0x678.
												c.V0 = memory.ReadU32(c.S3 + 0x34u);
												c.V0 = c.V0 & 0x10u;
												if (c.V0 == 0u) {
													c.S5 = c.S5 & 0x3FFFu;
												} else {
													c.S5 = c.S5 & 0x3FFFu;
													c.V0 = 0x8004u << 16;
													c.V0 = memory.ReadU32(c.V0 - 0x3660u);
													if (c.V0 == 0u) {
														c.A0 = 0x705u;
													} else {
														c.A0 = 0x705u;
														c.V0 = 0x8004u << 16;
														c.V0 = memory.ReadU32(c.V0 - 0x3824u);
														goto PlayHitSound;
													}
													c.V0 = memory.ReadU16(c.FP + 0x6Au);
													c.V0 = c.V0 & 0x80u;
													if (c.V0 == 0u) {
														c.A0 = 0x62Eu;
													} else {
														c.A0 = 0x62Eu;
														c.V0 = 0x8004u << 16;
														c.V0 = memory.ReadU32(c.V0 - 0x3824u);
														goto PlayHitSound;
													}
													c.V0 = 0x8004u << 16;
													c.V0 = memory.ReadU32(c.V0 - 0x3824u);
													c.A0 = 0x678u;
												PlayHitSound:
													c.RA = 0x801A13C4u;
													Dispatcher.Call(c, m, c.V0);
												}
												// A +0x3E of 0x7FFE is never reduced. Otherwise
												// +0x48 gains 3 when +0x3E is under twice the
												// amount, 2 when under four times, else 1, and then
												// the amount is subtracted. For example, 30 with
												// amount 20 gives 3 and leaves 10; 30 with amount 10
												// gives 2 and leaves 20.
												c.V1 = (uint)(short)memory.ReadU16(c.S3 + 0x3Eu);
												c.V0 = 0x7FFEu;
												if (c.V1 == c.V0) {
													c.A0 = c.S5 & 0xFFFFu;
												} else {
													c.A0 = c.S5 & 0xFFFFu;
													c.V0 = c.A0 << 1;
													c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
													if (c.V0 != 0u) {
														c.V0 = memory.ReadU8(c.S3 + 0x48u);
														c.V0 = c.V0 | 0x3u;
													} else {
														c.V0 = c.A0 << 2;
														c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
														if (c.V0 != 0u) {
															c.V0 = memory.ReadU8(c.S3 + 0x48u);
															c.V0 = c.V0 | 0x2u;
														} else {
															c.V0 = memory.ReadU8(c.S3 + 0x48u);
															c.V0 = c.V0 | 0x1u;
														}
													}
													memory.WriteU8(c.S3 + 0x48u, (byte)c.V0);
													c.V0 = memory.ReadU16(c.S3 + 0x3Eu);
													c.V0 = c.V0 - c.S5;
													memory.WriteU16(c.S3 + 0x3Eu, (ushort)c.V0);
												}
												// A source with +0x42 bit 0x40 hitting a receiver
												// with +0x3C bit 0x10 spawns type 0xD from
												// 0x8007A958..0x8007C0D8 at (S6, SP+0x10). The new
												// record gets +0x24 = 0xC0, and +0x30 = 1 when the
												// target's +0x02 is below S6.
												c.V0 = memory.ReadU16(c.FP + 0x42u);
												c.V0 = c.V0 & 0x40u;
												if (c.V0 != 0u) {
													c.V0 = memory.ReadU16(c.S3 + 0x3Cu);
													c.V0 = c.V0 & 0x10u;
													if (c.V0 != 0u) {
														c.A0 = 0x8008u << 16;
														c.A0 = c.A0 - 0x56A8u;
														c.A1 = c.A0 + 0x1780u;
														c.RA = 0x801A1464u;
														RCEN_AllocEntity(c, m);
														c.S1 = c.V0;
														if (c.S1 == 0u) {
															c.A0 = 0xDu;
														} else {
															c.A0 = 0xDu;
															c.A1 = memory.ReadU32(c.SP + 0x28u);
															c.A2 = c.S1;
															c.RA = 0x801A147Cu;
															RCEN_CreateEntityFromEntity(c, m);
															c.V0 = c.S6 << 16;
															c.V1 = (uint)(short)memory.ReadU16(c.S7 - 0x3Cu);
															c.V0 = (uint)((int)c.V0 >> 16);
															c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
															if (c.V1 == 0u) {
																c.V0 = 0x1u;
															} else {
																c.V0 = 0x1u;
																memory.WriteU16(c.S1 + 0x30u, (ushort)c.V0);
															}
															memory.WriteU16(c.S1 + 0x2u, (ushort)c.S6);
															c.A3 = memory.ReadU16(c.SP + 0x10u);
															c.V0 = 0xC0u;
															memory.WriteU16(c.S1 + 0x6u, (ushort)c.A3);
															memory.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
														}
													}
												}
											CheckHealth:
												c.V0 = (uint)(short)memory.ReadU16(c.S3 + 0x3Eu);
												if ((int)c.V0 <= 0) {
													c.S1 = c.S3;
												} else {
													c.S1 = c.S3;
													c.A1 = memory.ReadU16(c.FP + 0x3Au);
													c.A2 = 0x40u << 16;
													c.V1 = c.S1 + c.A1;
													while (true) {
														Interrupts.Poll(c, m);
														c.A0 = memory.ReadU8(c.FP + 0x49u);
														// Records above S3 in memory get the source's +0x49
														// plus one; for example, 10 at S3 and 11 above it.
														// The second pass decrements counters in ascending
														// address order.
														c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
														if (c.V0 == 0u) {
															memory.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
														} else {
															memory.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
															c.V0 = c.A0 + 0x1u;
															memory.WriteU8(c.V1 + 0x6Du, (byte)c.V0);
														}
														c.V0 = memory.ReadU32(c.S7 - 0xAu);
														c.V0 = c.V0 & c.A2;
														if (c.V0 == 0u) {
															c.V0 = memory.ReadU16(c.FP + 0x58u);
															memory.WriteU16(c.S1 + 0x58u, (ushort)c.V0);
														}
														c.V0 = memory.ReadU16(c.S1 + 0x6Au);
														if (c.V0 == 0u) {
															c.V0 = memory.ReadU32(c.S1 + 0x34u);
															c.V0 = c.V0 & 0xFu;
															if (c.V0 == 0u) {
																c.V0 = memory.ReadU16(c.S1 + 0x16u);
																memory.WriteU16(c.S1 + 0x6Au, (ushort)c.V0);
															}
														}
														c.V0 = memory.ReadU32(c.S1 + 0x34u);
														c.A3 = memory.ReadU8(c.SP + 0x30u);
														c.V0 = c.V0 | 0xFu;
														memory.WriteU8(c.S1 + 0x49u, (byte)c.A3);
														memory.WriteU32(c.S1 + 0x34u, c.V0);
														// The ring ends on a null link, which goes to
														// NextEntity, or on returning to S3, after which S7
														// is advanced here to match NextEntity.
														c.S1 = memory.ReadU32(c.S1 + 0x60u);
														if (c.S1 == 0u) {
															goto NextEntity;
														}
														if (c.S1 == c.S3) {
															break;
														}
														c.V1 = c.S1 + c.A1;
													}
													c.V1 = c.S1 + c.A1;
													c.S7 = c.S7 + 0xBCu;
													goto CheckEntityLoop;
												}
											}
										KillTarget:
											c.A0 = c.S3;
											c.RA = 0x801A156Cu;
											RCEN_PreventEntityFromRespawning(c, m);
											c.V0 = memory.ReadU16(c.S3 + 0x3Au);
											c.A0 = 0x8004u << 16;
											c.A0 = memory.ReadU32(c.A0 - 0x37F8u);
											c.V1 = c.V0 << 2;
											c.V1 = c.V1 + c.V0;
											c.V1 = c.V1 << 3;
											c.V0 = memory.ReadU8(c.S3 + 0x48u);
											c.V0 = c.V0 & 0x80u;
											if (c.V0 != 0u) {
												c.S6 = c.V1 + c.A0;
											} else {
												c.S6 = c.V1 + c.A0;
												c.A0 = memory.ReadU16(c.S6 + 0x18u);
												c.A1 = memory.ReadU16(c.S6 + 0x16u);
												c.V0 = 0x8004u << 16;
												c.V0 = memory.ReadU32(c.V0 - 0x37B8u);
												c.RA = 0x801A15B4u;
												Dispatcher.Call(c, m, c.V0);
												// With +0x34 bit 0x1000, the word at 0x80097BF4 is
												// incremented only while it is at most 0xF423E
												// (999998), so it stops at 999999.
												c.V0 = memory.ReadU32(c.S3 + 0x34u);
												c.V0 = c.V0 & 0x1000u;
												if (c.V0 == 0u) {
													c.V0 = 0xFu << 16;
												} else {
													c.V0 = 0xFu << 16;
													c.A0 = 0x8009u << 16;
													c.A0 = c.A0 + 0x7BF4u;
													c.V1 = memory.ReadU32(c.A0);
													c.V0 = c.V0 | 0x423Eu;
													c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
													if (c.V0 != 0u) {
														c.V0 = c.V1 + 0x1u;
													} else {
														c.V0 = c.V1 + 0x1u;
														memory.WriteU32(c.A0, c.V0);
													}
												}
											}
											// Bits 0xC00 of +0x34 give an index of 1..3 into the
											// bytes at 0x80180DD8. That byte is passed to the
											// function pointer at 0x8003C878, and a record is
											// spawned only if rand() & 0xFF is below the returned
											// value.
											c.V0 = memory.ReadU16(c.S3 + 0x34u);
											c.S0 = c.V0 & 0xC00u;
											if (c.S0 == 0u) {
												c.S1 = c.S3;
											} else {
												c.S1 = c.S3;
												c.RA = 0x801A1604u;
												SoTN_main.rand(c, m);
												c.V1 = c.S0 >> 10;
												c.At = 0x8018u << 16;
												c.At = c.At + c.V1;
												c.A0 = memory.ReadU8(c.At + 0xDD8u);
												c.V1 = 0x8004u << 16;
												c.V1 = memory.ReadU32(c.V1 - 0x3788u);
												c.S0 = c.V0 & 0xFFu;
												c.RA = 0x801A1628u;
												Dispatcher.Call(c, m, c.V1);
												c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
												if (c.S0 == 0u) {
													c.S1 = c.S3;
												} else {
													c.S1 = c.S3;
													c.A0 = 0x8008u << 16;
													c.A0 = c.A0 - 0x56A8u;
													c.A1 = c.A0 + 0x1780u;
													c.RA = 0x801A1644u;
													RCEN_AllocEntity(c, m);
													c.S1 = c.V0;
													if (c.S1 == 0u) {
														c.S5 = 0u;
													} else {
														c.S5 = 0u;
														// A source whose SP+0x18 value is 5 picks from
														// halfword pairs at 0x80180E4C. The value used is
														// the second halfword of the first pair whose first
														// halfword is not below rand() & 0xFFF.
														c.V1 = memory.ReadU16(c.SP + 0x18u);
														c.V0 = 0x5u;
														if (c.V1 == c.V0) {
															c.S0 = 0x8018u << 16;
															c.S0 = c.S0 + 0xE4Cu;
															c.RA = 0x801A1670u;
															SoTN_main.rand(c, m);
															c.V1 = c.V0 & 0xFFFu;
															while (true) {
																Interrupts.Poll(c, m);
																c.V0 = memory.ReadU16(c.S0);
																c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
																if (c.V0 == 0u) {
																	c.S0 = c.S0 + 0x2u;
																	break;
																}
																c.S0 = c.S0 + 0x2u;
																c.S0 = c.S0 + 0x2u;
															}
														} else {
															// Other sources pass the entry to the function
															// pointer at 0x8003C87C. Result bit 0x40 takes entry
															// +0x1A, with 0x80180AB8's value for +0x94; 0x173
															// becomes 0x16A when the word at 0x8003BDE0 is zero.
															// Bit 0x20 takes entry +0x1C. Otherwise the result
															// indexes the halfwords at 0x80180E0C.
															c.V0 = 0x8004u << 16;
															c.V0 = memory.ReadU32(c.V0 - 0x3784u);
															c.A0 = c.S6;
															c.RA = 0x801A16A4u;
															Dispatcher.Call(c, m, c.V0);
															c.V1 = c.V0;
															c.V0 = c.V1 & 0x40u;
															if (c.V0 == 0u) {
																c.S2 = c.V1;
															} else {
																c.S2 = c.V1;
																c.S2 = memory.ReadU16(c.S6 + 0x1Au);
																c.V0 = 0x173u;
																c.V1 = c.S2 & 0xFFFFu;
																if (c.V1 == c.V0) {
																	c.V0 = 0x8004u << 16;
																	c.V0 = memory.ReadU32(c.V0 - 0x4220u);
																	if (c.V0 == 0u) {
																		c.S2 = 0x16Au;
																		goto DropChosen;
																	}
																}
																c.V0 = memory.ReadU16(c.S3 + 0x3Au);
																c.V0 = c.V0 << 1;
																c.At = 0x8018u << 16;
																c.At = c.At + c.V0;
																c.S5 = memory.ReadU16(c.At + 0xAB8u);
																c.V0 = c.S2 & 0xFFFFu;
																goto CheckDropKind;
															}
															c.V0 = c.V1 & 0x20u;
															if (c.V0 == 0u) {
																c.V0 = c.S2 & 0xFFFFu;
																goto LookupDropTable;
															}
															c.V0 = c.S2 & 0xFFFFu;
															c.S2 = memory.ReadU16(c.S6 + 0x1Cu);
															c.V0 = c.S2 & 0xFFFFu;
															goto CheckDropKind;
														}
														c.S2 = memory.ReadU16(c.S0);
														c.V0 = c.S2 & 0xFFFFu;
														goto CheckDropKind;
													LookupDropTable:
														c.V0 = c.V0 << 1;
														c.At = 0x8018u << 16;
														c.At = c.At + c.V0;
														c.S2 = memory.ReadU16(c.At + 0xE0Cu);
													DropChosen:
														c.V0 = c.S2 & 0xFFFFu;
													CheckDropKind:
														c.V0 = (uint)(c.V0 < 0x80u ? 1 : 0);
														if (c.V0 != 0u) {
															c.A0 = 0x3u;
														} else {
															c.A0 = 0x3u;
															c.S2 = c.S2 - 0x80u;
															c.A0 = 0xAu;
														}
														c.A1 = memory.ReadU32(c.SP + 0x28u);
														c.A2 = c.S1;
														c.RA = 0x801A1760u;
														RCEN_CreateEntityFromEntity(c, m);
														c.V1 = 0xFFFCu << 16;
														c.V1 = c.V1 | 0x8000u;
														c.V0 = c.S5 & 0xFFFFu;
														memory.WriteU32(c.S1 + 0x94u, c.V0);
														memory.WriteU16(c.S1 + 0x30u, (ushort)c.S2);
														memory.WriteU32(c.S1 + 0xCu, c.V1);
													}
													c.S1 = c.S3;
												}
											}
											// Every ring record gets +0x34 |= 0x10C100 with bit
											// 0x20000000 cleared by the mask, +0x6A seeded from
											// +0x16 when zero, +0x34 |= 0xF, and +0x49 = the
											// result byte.
											c.A1 = 0x10u << 16;
											c.A1 = c.A1 | 0xC100u;
											c.A0 = 0xDFFFu << 16;
											c.A0 = c.A0 | 0xFFFFu;
											do {
												Interrupts.Poll(c, m);
												c.V0 = memory.ReadU32(c.S1 + 0x34u);
												c.V1 = memory.ReadU16(c.S1 + 0x6Au);
												c.V0 = c.V0 | c.A1;
												c.V0 = c.V0 & c.A0;
												if (c.V1 != 0u) {
													memory.WriteU32(c.S1 + 0x34u, c.V0);
												} else {
													memory.WriteU32(c.S1 + 0x34u, c.V0);
													c.V0 = memory.ReadU16(c.S1 + 0x16u);
													memory.WriteU16(c.S1 + 0x6Au, (ushort)c.V0);
												}
												c.V0 = memory.ReadU32(c.S1 + 0x34u);
												c.A3 = memory.ReadU8(c.SP + 0x30u);
												c.V0 = c.V0 | 0xFu;
												memory.WriteU8(c.S1 + 0x49u, (byte)c.A3);
												memory.WriteU32(c.S1 + 0x34u, c.V0);
												c.S1 = memory.ReadU32(c.S1 + 0x60u);
												if (c.S1 == 0u) {
													goto NextEntity;
												}
											} while (c.S1 != c.S3);
											c.S7 = c.S7 + 0xBCu;
											goto CheckEntityLoop;
										NoDamage:
											c.V1 = memory.ReadU8(c.S3 + 0x48u);
											c.V0 = c.V1 & 0xFu;
											if (c.V0 != 0u) {
												c.V0 = c.V1 | 0x10u;
											} else {
												c.V0 = c.V1 | 0x10u;
												memory.WriteU8(c.S3 + 0x48u, (byte)c.V0);
											}
											c.V0 = memory.ReadU32(c.S3 + 0x34u);
											c.V0 = c.V0 & 0x10u;
											if (c.V0 == 0u) {
												c.S1 = c.S3;
											} else {
												c.S1 = c.S3;
												c.V0 = (uint)(short)memory.ReadU16(c.FP + 0x40u);
												if (c.V0 != 0u) {
													c.V0 = 0x8004u << 16;
													c.V0 = memory.ReadU32(c.V0 - 0x3824u);
													c.A0 = 0x611u;
													c.RA = 0x801A1834u;
													Dispatcher.Call(c, m, c.V0);
												}
											}
											// Refreshes cooldown bytes as in the alive case. The
											// exception is a target whose +0x3E is 0x7FFF: then
											// only ring members whose +0x3E is also 0x7FFF are
											// updated.
											c.A1 = memory.ReadU16(c.FP + 0x3Au);
											do {
												Interrupts.Poll(c, m);
												c.V1 = (uint)(short)memory.ReadU16(c.S7);
												c.A3 = 0x7FFFu;
												if (c.V1 == c.A3) {
													c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x3Eu);
													if (c.V0 != c.V1) {
														goto NextLinked;
													}
												}
												c.V1 = c.S1 + c.A1;
												c.A0 = memory.ReadU8(c.FP + 0x49u);
												c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
												if (c.V0 == 0u) {
													memory.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
												} else {
													memory.WriteU8(c.V1 + 0x6Du, (byte)c.A0);
													c.V0 = c.A0 + 0x1u;
													memory.WriteU8(c.V1 + 0x6Du, (byte)c.V0);
												}
											NextLinked:
												c.S1 = memory.ReadU32(c.S1 + 0x60u);
											} while (c.S1 != 0u && c.S1 != c.S3);
										}
									}
								}
							}
						}
					}
				NextEntity:
					c.S7 = c.S7 + 0xBCu;
				CheckEntityLoop:
					c.A3 = memory.ReadU32(c.SP + 0x28u);
					c.V0 = 0x8008u << 16;
					c.V0 = c.V0 - 0x3F28u;
					c.A3 = c.A3 + 0xBCu;
					c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
					if (c.V0 == 0u) {
						break;
					}
					memory.WriteU32(c.SP + 0x28, c.A3);
				}
				memory.WriteU32(c.SP + 0x28, c.A3);
			}
			// The third pass walks the same node list and steps every node whose +0x32 is not 8.
			c.V0 = 0x8009u << 16;
			c.V0 = memory.ReadU32(c.V0 + 0x73F8u);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 0x8008u << 16;
			c.V0 = c.V0 + 0x6FECu;
			c.S0 = c.V1 + c.V0;
			if (c.S0 == 0u) {
				c.A1 = 0x8u;
			} else {
				c.A1 = 0x8u;
				do {
					Interrupts.Poll(c, m);
					c.V0 = memory.ReadU16(c.S0 + 0x32u);
					if (c.V0 != c.A1) {
						// The counter at +0x13 indexes bytes at 0x80180DDC and 0x80180DE4, and
						// each byte v and v + 0x20 fill the corner byte pairs. When the counter
						// reaches 7, +0x32 is set to 8 instead of storing the counter, so a
						// claimed node shows steps 0..6.
						c.A3 = memory.ReadU8(c.S0 + 0x13u);
						memory.WriteU8(c.SP + 0x30u, (byte)c.A3);
						c.A0 = memory.ReadU8(c.SP + 0x30u);
						c.At = 0x8018u << 16;
						c.At = c.At + c.A0;
						c.V0 = memory.ReadU8(c.At + 0xDDCu);
						c.V1 = c.V0 + 0x20u;
						memory.WriteU8(c.S0 + 0x24u, (byte)c.V0);
						memory.WriteU8(c.S0 + 0xCu, (byte)c.V0);
						memory.WriteU8(c.S0 + 0x30u, (byte)c.V1);
						memory.WriteU8(c.S0 + 0x18u, (byte)c.V1);
						c.At = 0x8018u << 16;
						c.At = c.At + c.A0;
						c.V0 = memory.ReadU8(c.At + 0xDE4u);
						c.A3 = c.A3 + 0x1u;
						memory.WriteU8(c.SP + 0x30u, (byte)c.A3);
						c.V1 = c.V0 + 0x20u;
						memory.WriteU8(c.S0 + 0x19u, (byte)c.V0);
						memory.WriteU8(c.S0 + 0xDu, (byte)c.V0);
						memory.WriteU8(c.S0 + 0x31u, (byte)c.V1);
						memory.WriteU8(c.S0 + 0x25u, (byte)c.V1);
						c.V0 = memory.ReadU8(c.SP + 0x30u);
						c.V0 = (uint)(c.V0 < 0x7u ? 1 : 0);
						if (c.V0 == 0u) {
							memory.WriteU16(c.S0 + 0x32u, (ushort)c.A1);
						} else {
							c.A3 = memory.ReadU8(c.SP + 0x30u);
							memory.WriteU8(c.S0 + 0x13u, (byte)c.A3);
						}
					}
					c.S0 = memory.ReadU32(c.S0);
				} while (c.S0 != 0u);
			}
			// Reloads the ten registers saved at entry and releases the frame.
			c.RA = memory.ReadU32(c.SP + 0x5C);
			c.FP = memory.ReadU32(c.SP + 0x58);
			c.S7 = memory.ReadU32(c.SP + 0x54);
			c.S6 = memory.ReadU32(c.SP + 0x50);
			c.S5 = memory.ReadU32(c.SP + 0x4C);
			c.S4 = memory.ReadU32(c.SP + 0x48);
			c.S3 = memory.ReadU32(c.SP + 0x44);
			c.S2 = memory.ReadU32(c.SP + 0x40);
			c.S1 = memory.ReadU32(c.SP + 0x3C);
			c.S0 = memory.ReadU32(c.SP + 0x38);
			c.SP += 0x60;
		}
	}
}
