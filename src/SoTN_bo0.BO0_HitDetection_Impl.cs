/*
 * Runs one pass of hit detection between two fixed arrays of 188-byte records: 48 hitters starting
 * at 2147942400+13272 and 128 targets starting at 2147942400+25304. The first loop copies each
 * hitter's flag word into a 48-word table at 528482304. For each on-screen hitter it also writes a
 * 16-byte box (x, half-width, y, half-height) into the table at 528482304+192. The second loop
 * tests every live, on-screen target against those boxes and records which hitter struck it and
 * the kind of hit. It then applies the hit to a receiver (the target or the record its +92 names):
 * changing its +62 value, setting countdowns, obtaining follow-up records, and on exhaustion
 * running the defeat path. A last loop advances the short animation of list nodes that the hit
 * path starts, and S0–S7, FP and RA are saved in a 96-byte frame and restored at the end.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
	public static partial class SoTN_bo0 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO0_HitDetection_Impl(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// The frame holds working values: target y at SP+16, overlap scratch and later the hit
			// kind at SP+24, the target's x size minus one at SP+32, and the current record
			// address at SP+40. SP+48 holds the marker byte, and SP+56 to SP+92 hold the saved
			// registers.
			c.SP -= 96;
			// A2 walks the 48 flag words at 528482304, one per hitter. S4 walks the 16-byte boxes
			// at +192, which start right after them because 48 × 4 = 192.
			c.A2 = 528482304;
			mem.WriteU32(c.SP + 72, c.S4);
			c.S4 = 528482304;
			c.S4 |= 192;
			// A3 is the first hitter and A1 = record+71, so A1-11 is +60, A1-69 is +2, A1-55 is
			// +16, A1-51 is +20 and A1-1 is +70.
			c.A3 = 2147942400;
			c.A3 += 13272;
			c.V0 = 1;
			mem.WriteU32(c.SP + 92, c.RA);
			mem.WriteU32(c.SP + 88, c.FP);
			mem.WriteU32(c.SP + 84, c.S7);
			mem.WriteU32(c.SP + 80, c.S6);
			mem.WriteU32(c.SP + 76, c.S5);
			mem.WriteU32(c.SP + 68, c.S3);
			mem.WriteU32(c.SP + 64, c.S2);
			mem.WriteU32(c.SP + 60, c.S1);
			mem.WriteU32(c.SP + 56, c.S0);
			if (c.V0 == 0) {
				mem.WriteU32(c.SP + 40, c.A3);
			} else {
				mem.WriteU32(c.SP + 40, c.A3);
				c.A1 = c.A3 + 71;
				while (true) {
					Interrupts.Poll(c, m);
					// The 16-bit flags at +60 are copied into the flag table whatever their value.
					// Zero flags mean the record cannot hit, so its box slot is skipped.
					c.V0 = mem.ReadU16(c.A1 - 11);
					if (c.V0 == 0) {
						mem.WriteU32(c.A2, c.V0);
						c.S4 = c.S4 + 16;
					} else {
						mem.WriteU32(c.A2, c.V0);
						// With bit 128 set no box is written; the target loop lets such a hitter
						// land without any position test.
						c.V0 = c.V0 & 128;
						if (c.V0 == 0) {
							// Box x is the signed +2 minus the signed offset at +16 when +20 is
							// nonzero, and plus it when +20 is zero.
							c.V1 = (uint)(short)(mem.ReadU16(c.A1 - 69));
							mem.WriteU32(c.S4, c.V1);
							c.V0 = mem.ReadU16(c.A1 - 51);
							if (c.V0 != 0) {
								c.V0 = (uint)(short)(mem.ReadU16(c.A1 - 55));
								c.V0 = c.V1 - c.V0;
							} else {
								c.V0 = (uint)(short)(mem.ReadU16(c.A1 - 55));
								c.V0 = c.V0 + c.V1;
							}
							mem.WriteU32(c.S4, c.V0);
							c.A0 = (uint)(short)(mem.ReadU16(c.A1 - 65));
							c.V1 = (uint)(short)(mem.ReadU16(c.A1 - 53));
							c.V0 = mem.ReadU32(c.S4);
							c.V0 = c.V0 + 32;
							// Adding 32 and comparing unsigned accepts x from -32 to 288. For
							// example, -40 wraps to a huge value and is rejected, 288 gives 320
							// and is accepted, and 289 gives 321 and is rejected.
							c.V0 = (uint)(c.V0 < 321 ? 1 : 0);
							bool inView = false;
							if (c.V0 == 0) {
								// Box y is +6 plus +18, and the same test accepts y from -32 to
								// 256.
								c.S3 = c.A0 + c.V1;
							} else {
								c.S3 = c.A0 + c.V1;
								c.V0 = c.S3 + 32;
								c.V0 = (uint)(c.V0 < 289 ? 1 : 0);
								if (c.V0 != 0) {
									// Both size bytes, +70 and +71, must be nonzero for the record
									// to get a box.
									c.V1 = mem.ReadU8(c.A1 - 1);
									if (c.V1 != 0) {
										c.V0 = mem.ReadU8(c.A1);
										inView = c.V0 != 0;
									}
								}
							}
							if (inView) {
								// The box stores x, the +70 byte, y and the +71 byte, each as a
								// 32-bit word, so S4 ends up 16 bytes further on.
								c.S4 = c.S4 + 4;
								mem.WriteU32(c.S4, c.V1);
								c.S4 = c.S4 + 4;
								mem.WriteU32(c.S4, c.S3);
								c.V0 = mem.ReadU8(c.A1);
								c.S4 = c.S4 + 4;
								mem.WriteU32(c.S4, c.V0);
								c.S4 = c.S4 + 4;
							} else {
								// An off-screen or sizeless hitter has its flag word cleared, so
								// the target loop ignores it even though its box slot keeps older
								// data.
								mem.WriteU32(c.A2, 0);
								c.S4 = c.S4 + 16;
							}
						} else {
							c.S4 = c.S4 + 16;
						}
					}
					// All three cursors move on by one record. The loop ends when the record
					// address reaches 2147942400+22296, which is 48 records ((22296-13272)/188).
					c.A2 = c.A2 + 4;
					c.A1 = c.A1 + 188;
					c.A3 = mem.ReadU32(c.SP + 40);
					c.V0 = 2147942400;
					c.V0 = c.V0 + 22296;
					c.A3 = c.A3 + 188;
					c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
					if (c.V0 == 0) { break; }
					mem.WriteU32(c.SP + 40, c.A3);
				}
				mem.WriteU32(c.SP + 40, c.A3);
			}
			// The target loop runs from 2147942400+25304 up to 2148007936-16168, which is 128
			// records. S7 = record+62, so S7-60 is +2, S7-2 is +60, S7+6 is +68, and S7+8/S7+9 are
			// +70/+71.
			c.A3 = 2147942400;
			c.A3 = c.A3 + 25304;
			c.V0 = 1;
			if (c.V0 == 0) {
				mem.WriteU32(c.SP + 40, c.A3);
			} else {
				mem.WriteU32(c.SP + 40, c.A3);
				c.S7 = c.A3 + 62;
				while (true) {
					Interrupts.Poll(c, m);
					// A target needs nonzero +60 flags (kept in S5 for the whole pass), both size
					// bytes nonzero, and bit 256 of +52 clear.
					c.S5 = mem.ReadU16(c.S7 - 2);
					if (c.S5 != 0) {
						c.V0 = mem.ReadU8(c.S7 + 8);
						if (c.V0 != 0) {
							c.V0 = mem.ReadU8(c.S7 + 9);
							if (c.V0 != 0) {
								c.V0 = mem.ReadU32(c.S7 - 10);
								c.V0 = c.V0 & 256;
								if (c.V0 != 0) {
									c.S0 = 0;
								} else {
									c.S0 = 0;
									// Each of the 11 bytes at +109..+119 counts down by one per
									// pass and stops at zero. A hitter whose +58 selects a nonzero
									// byte is passed over below, so these bytes space out repeat
									// hits from the same hitter.
									do {
										Interrupts.Poll(c, m);
										c.A3 = mem.ReadU32(c.SP + 40);
										c.V0 = c.S0 & 65535;
										c.V1 = c.A3 + c.V0;
										c.V0 = mem.ReadU8(c.V1 + 109);
										if (c.V0 == 0) {
											c.S0 = c.S0 + 1;
										} else {
											c.S0 = c.S0 + 1;
											c.V0 = mem.ReadU8(c.V1 + 109);
											c.V0 = c.V0 - 1;
											mem.WriteU8(c.V1 + 109, (byte)c.V0);
										}
										c.V0 = c.S0 & 65535;
										c.V0 = (uint)(c.V0 < 11 ? 1 : 0);
									} while (c.V0 != 0);
									// Target x is built as in the first loop, but the screen test
									// is tighter: (x+31)&65535 < 319 accepts -31 to 287. Target y
									// (+6 plus +18, kept in SP+16) must be -31 to 255.
									c.V0 = mem.ReadU16(c.S7 - 42);
									c.S6 = mem.ReadU16(c.S7 - 60);
									if (c.V0 == 0) {
										c.V0 = mem.ReadU16(c.S7 - 46);
										c.V0 = c.S6 + c.V0;
									} else {
										c.V0 = mem.ReadU16(c.S7 - 46);
										c.V0 = c.S6 - c.V0;
									}
									c.S6 = c.V0;
									c.V0 = c.S6 + 31;
									c.V0 = c.V0 & 65535;
									c.A0 = mem.ReadU16(c.S7 - 56);
									c.V1 = mem.ReadU16(c.S7 - 44);
									c.V0 = (uint)(c.V0 < 319 ? 1 : 0);
									c.A0 = c.A0 + c.V1;
									if (c.V0 == 0) {
										mem.WriteU16(c.SP + 16, (ushort)c.A0);
									} else {
										mem.WriteU16(c.SP + 16, (ushort)c.A0);
										c.V0 = c.A0 + 31;
										c.V0 = c.V0 & 65535;
										c.V0 = (uint)(c.V0 < 287 ? 1 : 0);
										if (c.V0 == 0) {
											c.S2 = c.S5 & 62;
										} else {
											// S2 keeps target flag bits 2, 4, 8, 16 and 32 (mask
											// 62); a hitter is considered only when its flag word
											// shares one of these bits.
											c.S2 = c.S5 & 62;
											// The marker byte is zero until a hit is found and 255
											// after one.
											mem.WriteU8(c.SP + 48, (byte)0);
											c.V0 = mem.ReadU8(c.S7 + 9);
											c.V1 = mem.ReadU8(c.S7 + 8);
											// S3 and SP+32 hold the target's +71 and +70 sizes
											// minus one, which are the target's share of the
											// overlap sums.
											c.S3 = c.V0 - 1;
											c.V1 = c.V1 - 1;
											if (c.S2 == 0) {
												mem.WriteU32(c.SP + 32, c.V1);
											} else {
												mem.WriteU32(c.SP + 32, c.V1);
												// The scan starts at index 1 of the flag and box
												// tables (528482304+4 and +208) and at the second
												// hitter (13272+188 = 13460). Hitter 0 is tested
												// separately below under target flag bit 1. S1 =
												// hitter+72.
												c.A2 = 528482304;
												c.A2 = c.A2 | 4;
												c.S4 = 528482304;
												c.FP = 2147942400;
												c.FP = c.FP + 13460;
												c.V0 = 1;
												if (c.V0 == 0) {
													c.S4 = c.S4 | 208;
												} else {
													c.S4 = c.S4 | 208;
													c.S1 = c.FP + 72;
													while (true) {
														Interrupts.Poll(c, m);
														c.V1 = mem.ReadU32(c.A2);
														c.V0 = c.S2 & 65535;
														c.V0 = c.V0 & c.V1;
														if (c.V0 != 0) {
															// S1-14 is the hitter's +58, which picks one of the
															// target's 11 countdown bytes; while that byte is
															// nonzero this hitter is skipped.
															c.V0 = mem.ReadU16(c.S1 - 14);
															c.A3 = mem.ReadU32(c.SP + 40);
															c.V0 = c.A3 + c.V0;
															c.V0 = mem.ReadU8(c.V0 + 109);
															if (c.V0 != 0) {
																c.V0 = c.V1 & 128;
																c.A2 = c.A2 + 4;
																c.S4 = c.S4 + 16;
															} else {
																c.V0 = c.V1 & 128;
																// A hitter with flag bit 128 hits at once with no
																// box test, and the target's +68 gets the low seven
																// bits of the hitter's +106.
																if (c.V0 != 0) {
																	c.A3 = 255;
																	Interrupts.Poll(c, m);
																	c.V0 = mem.ReadU16(c.FP + 106);
																	mem.WriteU8(c.SP + 48, (byte)c.A3);
																	c.V0 = c.V0 & 127;
																	mem.WriteU16(c.S7 + 6, (ushort)c.V0);
																	break;
																}
																c.A3 = 255;
																// The x test sets s = hitter half-width + target
																// (+70 - 1); the u16 value hitter x - target x + s
																// exceeds 2s exactly when the centres are more than
																// s apart. With hitter x 100 and width 8 against
																// target x 110 and width 5, s = 12 and 100-110+12 =
																// 2, not above 24, so they overlap. Hitter x 80
																// gives -18, which is 65518 as a u16, so it misses.
																c.V0 = mem.ReadU16(c.S4);
																c.S4 = c.S4 + 4;
																c.V1 = mem.ReadU32(c.S4);
																c.A3 = mem.ReadU32(c.SP + 32);
																c.V1 = c.A3 + c.V1;
																c.V0 = c.V0 - c.S6;
																c.V0 = c.V0 + c.V1;
																mem.WriteU16(c.SP + 24, (ushort)c.V0);
																c.V0 = mem.ReadU16(c.SP + 24);
																c.V1 = c.V1 << 1;
																c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
																if (c.V0 != 0) {
																	c.S4 = c.S4 + 4;
																	c.A2 = c.A2 + 4;
																	c.S4 = c.S4 + 8;
																} else {
																	// The y test is the same, using the target's +71 - 1
																	// and the y in SP+16.
																	c.S4 = c.S4 + 4;
																	c.V0 = mem.ReadU16(c.S4);
																	c.S4 = c.S4 + 4;
																	c.V1 = mem.ReadU32(c.S4);
																	c.A3 = mem.ReadU16(c.SP + 16);
																	c.V1 = c.S3 + c.V1;
																	c.V0 = c.V0 - c.A3;
																	c.V0 = c.V0 + c.V1;
																	mem.WriteU16(c.SP + 24, (ushort)c.V0);
																	c.V0 = mem.ReadU16(c.SP + 24);
																	c.V1 = c.V1 << 1;
																	c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
																	if (c.V0 != 0) {
																		// On a miss on either axis, S4 is left at the next
																		// box and A2 at the next flag word.
																		c.S4 = c.S4 + 4;
																		c.A2 = c.A2 + 4;
																	} else {
																		c.S4 = c.S4 + 4;
																		// On a hit, the low seven bits of the hitter's +106
																		// become the hit kind in S0. When both the hitter's
																		// and the target's +52 have bit 1048576 set, the
																		// hitter is not marked but the hit still counts.
																		c.A0 = mem.ReadU16(c.S1 + 34);
																		c.V0 = mem.ReadU32(c.S1 - 20);
																		c.V1 = mem.ReadU32(c.S7 - 10);
																		c.V0 = c.V0 & c.V1;
																		c.V1 = 1048576;
																		c.V0 = c.V0 & c.V1;
																		if (c.V0 != 0) {
																			c.S0 = c.A0 & 127;
																		} else {
																			c.S0 = c.A0 & 127;
																			// The hitter stores the target's address at its +184
																			// and gets 1 at +72, or 3 when target flag bit 8 is
																			// set.
																			c.A3 = mem.ReadU32(c.SP + 40);
																			c.V0 = c.S5 & 8;
																			if (c.V0 == 0) {
																				mem.WriteU32(c.S1 + 112, c.A3);
																				c.V0 = 1;
																				mem.WriteU8(c.S1, (byte)c.V0);
																			} else {
																				mem.WriteU32(c.S1 + 112, c.A3);
																				c.A3 = 3;
																				mem.WriteU8(c.S1, (byte)c.A3);
																			}
																			// Kind 3 against a target with +52 bit 32768, or
																			// kind 4 against one with bit 16384, calls the
																			// routine stored at 2147745792-14372 with 1553 and
																			// changes the hitter's +72 to 2.
																			c.V0 = c.S0 & 65535;
																			c.A3 = 3;
																			if (c.V0 != c.A3) {
																				c.V1 = c.S0 & 65535;
																			} else {
																				c.V1 = c.S0 & 65535;
																				c.V0 = mem.ReadU32(c.S7 - 10);
																				c.V0 = c.V0 & 32768;
																				if (c.V0 == 0) {
																					c.V0 = 4;
																				} else {
																					c.V0 = 4;
																					c.V0 = 2147745792;
																					c.V0 = mem.ReadU32(c.V0 - 14372);
																					c.A0 = 1553;
																					c.RA = 2149304524;
																					Dispatcher.Call(c, m, c.V0);
																					c.V0 = 2;
																					mem.WriteU8(c.S1, (byte)c.V0);
																					c.V1 = c.S0 & 65535;
																				}
																			}
																			c.V0 = 4;
																			if (c.V1 != c.V0) {
																				c.A3 = 255;
																			} else {
																				c.A3 = 255;
																				c.V0 = mem.ReadU32(c.S7 - 10);
																				c.V0 = c.V0 & 16384;
																				if (c.V0 != 0) {
																					c.V0 = 2147745792;
																					c.V0 = mem.ReadU32(c.V0 - 14372);
																					c.A0 = 1553;
																					c.RA = 2149304588;
																					Dispatcher.Call(c, m, c.V0);
																					c.V0 = 2;
																					mem.WriteU8(c.S1, (byte)c.V0);
																				}
																			}
																		}
																		// The kind is stored at the target's +68 and the
																		// marker is set, so the first hitter in index order
																		// that hits ends the scan.
																		c.A3 = 255;
																		mem.WriteU16(c.S7 + 6, (ushort)c.S0);
																		mem.WriteU8(c.SP + 48, (byte)c.A3);
																		break;
																	}
																}
															}
														} else {
															c.A2 = c.A2 + 4;
															c.S4 = c.S4 + 16;
														}
														// The scan ends after the last hitter, at
														// 2147942400+22296.
														c.FP = c.FP + 188;
														c.V0 = 2147942400;
														c.V0 = c.V0 + 22296;
														c.V0 = (uint)(c.FP < c.V0 ? 1 : 0);
														if (c.V0 == 0) {
															c.S1 = c.S1 + 188;
															break;
														}
														c.S1 = c.S1 + 188;
													}
												}
											}
											// With target flag bit 1, and only if no other hitter
											// has hit, hitter 0 is tested the same way. Its
											// countdown index comes from its +58 at
											// 2147942400+13330, and its box is the first one, at
											// 528482304+192.
											c.V0 = c.S5 & 1;
											if (c.V0 != 0) {
												c.V0 = mem.ReadU8(c.SP + 48);
												if (c.V0 != 0) {
													c.A2 = 528482304;
												} else {
													c.A2 = 528482304;
													c.FP = 2147942400;
													c.FP = c.FP + 13272;
													c.V0 = 2147942400;
													c.V0 = mem.ReadU16(c.V0 + 13330);
													c.A3 = mem.ReadU32(c.SP + 40);
													c.S4 = 528482304;
													c.V0 = c.A3 + c.V0;
													c.V0 = mem.ReadU8(c.V0 + 109);
													if (c.V0 != 0) {
														c.S4 = c.S4 | 192;
													} else {
														c.S4 = c.S4 | 192;
														c.V0 = mem.ReadU32(c.A2);
														c.V0 = c.V0 & 1;
														if (c.V0 != 0) {
															c.V0 = mem.ReadU16(c.S4);
															c.S4 = 528482304;
															c.V1 = 528482304;
															c.V1 = mem.ReadU32(c.V1 + 196);
															c.A3 = mem.ReadU32(c.SP + 32);
															c.V1 = c.A3 + c.V1;
															c.V0 = c.V0 - c.S6;
															c.V0 = c.V0 + c.V1;
															mem.WriteU16(c.SP + 24, (ushort)c.V0);
															c.V0 = mem.ReadU16(c.SP + 24);
															c.V1 = c.V1 << 1;
															c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
															if (c.V0 != 0) {
																c.S4 = c.S4 | 200;
															} else {
																c.S4 = c.S4 | 200;
																c.V0 = mem.ReadU16(c.S4);
																c.S4 = 528482304;
																c.V1 = 528482304;
																c.V1 = mem.ReadU32(c.V1 + 204);
																c.A3 = mem.ReadU16(c.SP + 16);
																c.V1 = c.S3 + c.V1;
																c.V0 = c.V0 - c.A3;
																c.V0 = c.V0 + c.V1;
																mem.WriteU16(c.SP + 24, (ushort)c.V0);
																c.V0 = mem.ReadU16(c.SP + 24);
																c.V1 = c.V1 << 1;
																c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
																if (c.V0 != 0) {
																	c.S4 = c.S4 | 208;
																} else {
																	c.S4 = c.S4 | 208;
																	// When the target's +64 is nonzero and greater
																	// (signed) than hitter 0's +62, hitter 0 records the
																	// target at +184. It also takes 1 or 3 at +72 and
																	// copies the target's +66 and +64 into its +68 and
																	// +62.
																	c.V1 = (uint)(short)(mem.ReadU16(c.S7 + 2));
																	if (c.V1 != 0) {
																		c.V0 = 2147942400;
																		c.V0 = (uint)(short)(mem.ReadU16(c.V0 + 13334));
																		c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
																		if (c.V0 == 0) {
																			c.V0 = c.S5 & 8;
																		} else {
																			c.V0 = c.S5 & 8;
																			c.A3 = mem.ReadU32(c.SP + 40);
																			c.At = 2147942400;
																			mem.WriteU32(c.At + 13456, c.A3);
																			if (c.V0 == 0) {
																				c.A3 = 3;
																				c.V0 = 1;
																				c.At = 2147942400;
																				mem.WriteU8(c.At + 13344, (byte)c.V0);
																			} else {
																				c.A3 = 3;
																				c.At = 2147942400;
																				mem.WriteU8(c.At + 13344, (byte)c.A3);
																			}
																			c.V0 = mem.ReadU16(c.S7 + 4);
																			mem.WriteU16(c.FP + 68, (ushort)c.V0);
																			c.V0 = mem.ReadU16(c.S7 + 2);
																			mem.WriteU16(c.FP + 62, (ushort)c.V0);
																		}
																	}
																	// A hit by hitter 0 also writes 128 to the target's
																	// +72, besides setting the marker and the kind.
																	c.A3 = 255;
																	mem.WriteU8(c.SP + 48, (byte)c.A3);
																	c.V1 = mem.ReadU16(c.FP + 106);
																	c.V0 = 128;
																	mem.WriteU8(c.S7 + 10, (byte)c.V0);
																	c.V1 = c.V1 & 127;
																	mem.WriteU16(c.S7 + 6, (ushort)c.V1);
																}
															}
														}
													}
												}
											}
											c.V0 = mem.ReadU8(c.SP + 48);
											if (c.V0 != 0) {
												// From here the hit is applied. S3 is the receiver:
												// the record at target+92 when that is nonzero (it
												// then gets the target's +68 and +72), otherwise the
												// target itself.
												c.A0 = mem.ReadU32(c.S7 + 30);
												if (c.A0 == 0) {
													c.S3 = c.A0;
													c.S3 = mem.ReadU32(c.SP + 40);
												} else {
													c.S3 = c.A0;
													c.V0 = mem.ReadU16(c.S7 + 6);
													mem.WriteU16(c.S3 + 68, (ushort)c.V0);
													c.V0 = mem.ReadU8(c.S7 + 10);
													mem.WriteU8(c.S3 + 72, (byte)c.V0);
												}
												// Bit 256 of the receiver's +52 skips every effect
												// below.
												c.V0 = mem.ReadU32(c.S3 + 52);
												c.V0 = c.V0 & 256;
												if (c.V0 == 0) {
													c.V0 = mem.ReadU8(c.SP + 48);
													if (c.V0 != 0) {
														// FP still points at the hitter that landed (hitter
														// 0 on the bit-1 path). Its kind is taken again and
														// kept in SP+24 for the final record choice.
														c.V0 = mem.ReadU16(c.FP + 106);
														c.V0 = c.V0 & 127;
														mem.WriteU16(c.SP + 24, (ushort)c.V0);
														c.V1 = mem.ReadU16(c.SP + 24);
														c.V0 = 2;
														bool spawnEffect;
														// Kind 2, or kind 6 with target flag bit 32, gets a
														// record from the routine at 2149317988. If that
														// record is nonzero, it is passed with 7 and the
														// target to the routine at 2149312456.
														if (c.V1 == c.V0) {
															c.V0 = 6;
															spawnEffect = true;
														} else {
															c.V0 = 6;
															if (c.V1 != c.V0) {
																c.V0 = c.S5 & 32;
																spawnEffect = false;
															} else {
																c.V0 = c.S5 & 32;
																spawnEffect = c.V0 != 0;
															}
														}
														if (spawnEffect) {
															c.A0 = 2148007936;
															c.A0 = c.A0 - 22184;
															c.A1 = c.A0 + 6016;
															c.RA = 2149305176;
															Dispatcher.Call(c, m, 2149317988);
															c.S1 = c.V0;
															if (c.S1 == 0) {
																c.A0 = 7;
															} else {
																c.A0 = 7;
																c.A1 = mem.ReadU32(c.SP + 40);
																c.A2 = c.S1;
																c.RA = 2149305200;
																Dispatcher.Call(c, m, 2149312456);
															}
														}
														c.V0 = mem.ReadU16(c.S3 + 58);
														c.V0 = c.V0 << 1;
														c.At = 2149056512;
														c.At = c.At + c.V0;
														// A nonzero 16-bit entry n at 2149056512+5284,
														// indexed by the receiver's +58, sets bit (n-1)&7 of
														// byte (n-1)>>3 in the array at 2147745792-16516.
														// For example, n = 10 sets bit 1 of byte 1.
														c.S5 = mem.ReadU16(c.At + 5284);
														if (c.S5 == 0) {
															c.V0 = 65535;
														} else {
															c.V0 = 65535;
															c.V0 = c.S5 + c.V0;
															c.A1 = c.V0 & 7;
															c.A0 = 1;
															c.V0 = c.V0 & 65535;
															c.V0 = c.V0 >> 3;
															c.At = 2147745792;
															c.At = c.At + c.V0;
															c.V1 = mem.ReadU8(c.At - 16516);
															c.A0 = c.A0 << (int)(c.A1 & 31);
															c.V1 = c.V1 | c.A0;
															c.At = 2147745792;
															c.At = c.At + c.V0;
															mem.WriteU8(c.At - 16516, (byte)c.V1);
														}
														// This block needs bit 2 of the byte at
														// 2148073472+31091 set and bit 16777216 of the
														// receiver's +52 clear. Setting that bit afterwards
														// makes it run once per receiver.
														c.V0 = 2148073472;
														c.V0 = mem.ReadU8(c.V0 + 31091);
														c.V0 = c.V0 & 2;
														if (c.V0 == 0) {
															c.S1 = 16777216;
														} else {
															c.S1 = 16777216;
															c.V0 = mem.ReadU32(c.S3 + 52);
															c.V0 = c.V0 & c.S1;
															if (c.V0 == 0) {
																c.S0 = 2148073472;
																c.S0 = c.S0 + 29712;
																// A nonzero word at 2148073472+29712 is first
																// handed, with the word after it, to the routine at
																// 2147745792-14412, then cleared.
																c.V0 = mem.ReadU32(c.S0);
																if (c.V0 != 0) {
																	c.A0 = 2148073472;
																	c.A0 = mem.ReadU32(c.A0 + 29716);
																	c.V0 = 2147745792;
																	c.V0 = mem.ReadU32(c.V0 - 14412);
																	c.RA = 2149305384;
																	Dispatcher.Call(c, m, c.V0);
																	mem.WriteU32(c.S0, 0);
																}
																// The receiver's +58 indexes 40-byte entries in the
																// table pointed to by 2147745792-14328 (5×8 = 40, so
																// index 3 gives offset 120). The entry's first word
																// goes to BO0_BottomCornerText.
																c.V1 = mem.ReadU16(c.S3 + 58);
																c.V0 = c.V1 << 2;
																c.V0 = c.V0 + c.V1;
																c.V1 = 2147745792;
																c.V1 = mem.ReadU32(c.V1 - 14328);
																c.V0 = c.V0 << 3;
																c.V0 = c.V0 + c.V1;
																c.A0 = mem.ReadU32(c.V0);
																c.A1 = 0;
																c.RA = 2149305432;
																BO0_BottomCornerText(c, m);
																c.V0 = mem.ReadU32(c.S3 + 52);
																c.V0 = c.V0 | c.S1;
																mem.WriteU32(c.S3 + 52, c.V0);
															}
														}
														bool defeated = false;
														c.V0 = mem.ReadU16(c.S7 - 2);
														c.V0 = c.V0 & 8;
														if (c.V0 == 0) {
															// The marker byte is reset and from here holds the
															// byte later written to each ring record's +73.
															mem.WriteU8(c.SP + 48, (byte)0);
														} else {
															mem.WriteU8(c.SP + 48, (byte)0);
															c.V0 = mem.ReadU16(c.FP + 60);
															c.V0 = c.V0 & 4;
															// Target flag bit 8 together with hitter +60 bit 4
															// skips all damage and goes straight to the defeat
															// path. A receiver whose +62 is already zero does
															// the same.
															defeated = c.V0 != 0;
														}
														if (!defeated) {
															c.V0 = (uint)(short)(mem.ReadU16(c.S3 + 62));
															if (c.V0 != 0) {
																// A zero hitter +64 leaves the amount S5 at zero and
																// skips everything up to the amount handling.
																c.V0 = (uint)(short)(mem.ReadU16(c.FP + 64));
																if (c.V0 == 0) {
																	c.S5 = 0;
																} else {
																	c.S5 = 0;
																	c.V0 = mem.ReadU16(c.FP + 60);
																	c.V0 = c.V0 & 128;
																	if (c.V0 == 0) {
																		// Unless hitter +60 bit 128 is set, the hit point
																		// becomes the midpoint of target and hitter. S4
																		// steps back 16 to the hitter's box, and each sum is
																		// sign-extended from 16 bits and halved toward zero,
																		// so x 100 and 120 give 110.
																		c.S4 = c.S4 - 16;
																		c.V0 = mem.ReadU16(c.S4);
																		c.S4 = c.S4 + 8;
																		c.A3 = mem.ReadU16(c.SP + 16);
																		c.V0 = c.S6 + c.V0;
																		c.V0 = c.V0 << 16;
																		c.V1 = (uint)((int)c.V0 >> 16);
																		c.V0 = c.V0 >> 31;
																		c.V1 = c.V1 + c.V0;
																		c.V0 = mem.ReadU16(c.S4);
																		c.S6 = c.V1 >> 1;
																		c.V0 = c.A3 + c.V0;
																		c.V0 = c.V0 << 16;
																		c.V1 = (uint)((int)c.V0 >> 16);
																		c.V0 = c.V0 >> 31;
																		c.V1 = c.V1 + c.V0;
																		c.V1 = c.V1 >> 1;
																		mem.WriteU16(c.SP + 16, (ushort)c.V1);
																	}
																	// The list head is 52 × (word at 2148073472+29688)
																	// bytes past 2148007936+28652; the shifts compute
																	// 52v, so v = 2 starts 104 bytes in. Nodes link
																	// through their first word.
																	c.V0 = 2148073472;
																	c.V0 = mem.ReadU32(c.V0 + 29688);
																	c.V1 = c.V0 << 1;
																	c.V1 = c.V1 + c.V0;
																	c.V1 = c.V1 << 2;
																	c.V1 = c.V1 + c.V0;
																	c.V1 = c.V1 << 2;
																	c.V0 = 2148007936;
																	c.V0 = c.V0 + 28652;
																	c.S0 = c.V1 + c.V0;
																	if (c.S0 != 0) {
																		do {
																			Interrupts.Poll(c, m);
																			c.V1 = mem.ReadU16(c.S0 + 50);
																			c.V0 = 8;
																			// The first node in state 8 is started: +50 becomes
																			// 2, its step at +19 becomes 0 and +14 becomes 409.
																			// Its corner fields form a 32-unit square, offset
																			// -13 to -6 in x and -10 to -3 in y by random
																			// amounts.
																			if (c.V1 != c.V0) {
																				c.V0 = 409;
																			} else {
																				c.V0 = 409;
																				mem.WriteU16(c.S0 + 14, (ushort)c.V0);
																				c.RA = 2149305688;
																				Random_bo0(c, m);
																				c.V0 = c.V0 & 7;
																				c.V0 = c.V0 - 13;
																				c.V0 = c.S6 + c.V0;
																				c.V1 = c.V0 - 3;
																				c.V0 = c.V0 + 29;
																				mem.WriteU16(c.S0 + 32, (ushort)c.V1);
																				mem.WriteU16(c.S0 + 8, (ushort)c.V1);
																				mem.WriteU16(c.S0 + 44, (ushort)c.V0);
																				mem.WriteU16(c.S0 + 20, (ushort)c.V0);
																				c.RA = 2149305728;
																				Random_bo0(c, m);
																				c.V0 = c.V0 & 7;
																				c.A3 = mem.ReadU16(c.SP + 16);
																				c.V0 = c.V0 - 10;
																				mem.WriteU8(c.S0 + 19, (byte)0);
																				c.V0 = c.A3 + c.V0;
																				c.V1 = c.V0 - 3;
																				c.V0 = c.V0 + 29;
																				mem.WriteU16(c.S0 + 22, (ushort)c.V1);
																				mem.WriteU16(c.S0 + 10, (ushort)c.V1);
																				mem.WriteU16(c.S0 + 46, (ushort)c.V0);
																				mem.WriteU16(c.S0 + 34, (ushort)c.V0);
																				// +38 becomes one more than the larger of the
																				// hitter's +36 and the target's +36.
																				c.V1 = mem.ReadU16(c.FP + 36);
																				c.V0 = mem.ReadU16(c.S7 - 26);
																				c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
																				if (c.V0 != 0) {
																					c.V0 = mem.ReadU16(c.FP + 36);
																					c.V0 = c.V0 + 1;
																				} else {
																					c.V0 = mem.ReadU16(c.S7 - 26);
																					c.V0 = c.V0 + 1;
																				}
																				mem.WriteU16(c.S0 + 38, (ushort)c.V0);
																				c.V0 = 2;
																				mem.WriteU16(c.S0 + 50, (ushort)c.V0);
																				break;
																			}
																			c.S0 = mem.ReadU32(c.S0);
																		} while (c.S0 != 0);
																	}
																	c.V0 = (uint)(short)(mem.ReadU16(c.FP + 64));
																	if (c.V0 == 0) {
																		c.A3 = 32767;
																		c.S5 = 0;
																	} else {
																		c.A3 = 32767;
																		c.V0 = (uint)(short)(mem.ReadU16(c.S3 + 62));
																		// A receiver whose +62 is 32767 takes no amount.
																		// Otherwise the routine at 2147745792-14296 computes
																		// the amount S5 from target and hitter, and hitter
																		// +60 equal to 4 forces it to zero.
																		if (c.V0 == c.A3) {
																			c.S5 = 0;
																		} else {
																			c.S5 = 0;
																			c.A0 = mem.ReadU32(c.SP + 40);
																			c.V0 = 2147745792;
																			c.V0 = mem.ReadU32(c.V0 - 14296);
																			c.A1 = c.FP;
																			c.RA = 2149305908;
																			Dispatcher.Call(c, m, c.V0);
																			c.S5 = c.V0;
																			c.V1 = mem.ReadU16(c.FP + 60);
																			c.V0 = 4;
																			if (c.V1 == c.V0) {
																				c.S5 = 0;
																			}
																			// This needs bit 2 of the byte at 2148073472+31087
																			// set, receiver +52 bit 67108864 clear and a nonzero
																			// amount. A record from 2149317988 is then reset by
																			// DestroyEntity_bo0 and given 4 at +38,
																			// 2149318656-10712 at +40, the amount at +48 and the
																			// hit point at +2/+6.
																			c.V0 = 2148073472;
																			c.V0 = mem.ReadU8(c.V0 + 31087);
																			c.V0 = c.V0 & 2;
																			if (c.V0 == 0) {
																				c.V1 = 67108864;
																			} else {
																				c.V1 = 67108864;
																				c.V0 = mem.ReadU32(c.S3 + 52);
																				c.V0 = c.V0 & c.V1;
																				if (c.V0 != 0) {
																					c.V0 = c.S5 & 65535;
																				} else {
																					c.V0 = c.S5 & 65535;
																					if (c.V0 == 0) {
																						c.V1 = c.S5 & 65535;
																					} else {
																						c.V1 = c.S5 & 65535;
																						c.A0 = 2148007936;
																						c.A0 = c.A0 - 10152;
																						c.A1 = c.A0 + 6016;
																						c.RA = 2149306000;
																						Dispatcher.Call(c, m, 2149317988);
																						c.S1 = c.V0;
																						if (c.S1 == 0) {
																							c.V1 = c.S5 & 65535;
																						} else {
																							c.V1 = c.S5 & 65535;
																							c.A0 = c.S1;
																							c.RA = 2149306020;
																							DestroyEntity_bo0(c, m);
																							c.V0 = 4;
																							mem.WriteU16(c.S1 + 38, (ushort)c.V0);
																							c.V0 = 2149318656;
																							c.V0 = c.V0 - 10712;
																							mem.WriteU32(c.S1 + 40, c.V0);
																							mem.WriteU16(c.S1 + 2, (ushort)c.S6);
																							c.A3 = mem.ReadU16(c.SP + 16);
																							mem.WriteU16(c.S1 + 48, (ushort)c.S5);
																							mem.WriteU16(c.S1 + 6, (ushort)c.A3);
																						}
																					}
																				}
																			}
																		}
																	}
																}
																c.V1 = c.S5 & 65535;
																c.V0 = 49152;
																// An amount of 49152 sets bit 32 of the receiver's
																// +72 and is then treated as zero.
																if (c.V1 == c.V0) {
																	c.V0 = c.S5 & 32768;
																	c.V0 = mem.ReadU8(c.S3 + 72);
																	c.S5 = 0;
																	c.V0 = c.V0 | 32;
																	mem.WriteU8(c.S3 + 72, (byte)c.V0);
																} else {
																	c.V0 = c.S5 & 32768;
																	// Without bit 32768, the marker byte takes the byte
																	// at 2149056512+6124+i for the first of ten masks at
																	// 2149056512+6104 that shares a bit with the
																	// hitter's +66 (bits 64 and up). With bit 32768 set
																	// it takes 9.
																	if (c.V0 == 0) {
																		c.A3 = 9;
																		c.S2 = mem.ReadU16(c.FP + 66);
																		c.V0 = c.S2 & 65472;
																		if (c.V0 == 0) {
																			c.S0 = 0;
																		} else {
																			c.S0 = 0;
																			c.A0 = 2149056512;
																			c.A0 = c.A0 + 6104;
																			c.V1 = c.S0 & 65535;
																			while (true) {
																				Interrupts.Poll(c, m);
																				c.V0 = c.V1 << 1;
																				c.V0 = c.V0 + c.A0;
																				c.V0 = mem.ReadU16(c.V0);
																				c.V0 = c.S2 & c.V0;
																				if (c.V0 != 0) {
																					c.S0 = c.S0 + 1;
																					c.At = 2149056512;
																					c.At = c.At + c.V1;
																					c.V1 = mem.ReadU8(c.At + 6124);
																					mem.WriteU8(c.SP + 48, (byte)c.V1);
																					break;
																				}
																				c.S0 = c.S0 + 1;
																				c.V0 = c.S0 & 65535;
																				c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
																				c.V1 = c.S0 & 65535;
																				if (c.V0 == 0) { break; }
																			}
																		}
																	} else {
																		c.A3 = 9;
																		mem.WriteU8(c.SP + 48, (byte)c.A3);
																	}
																}
																c.V0 = c.S5 & 65535;
																// For a zero amount, the receiver gets bit 16 at +72
																// unless its low four bits are set. With receiver
																// +52 bit 16 and hitter +64 nonzero, the -14372
																// routine is called with 1553.
																if (c.V0 == 0) {
																	c.V0 = c.S5 & 32768;
																	c.V1 = mem.ReadU8(c.S3 + 72);
																	c.V0 = c.V1 & 15;
																	if (c.V0 != 0) {
																		c.V0 = c.V1 | 16;
																	} else {
																		c.V0 = c.V1 | 16;
																		mem.WriteU8(c.S3 + 72, (byte)c.V0);
																	}
																	c.V0 = mem.ReadU32(c.S3 + 52);
																	c.V0 = c.V0 & 16;
																	if (c.V0 == 0) {
																		c.S1 = c.S3;
																	} else {
																		c.S1 = c.S3;
																		c.V0 = (uint)(short)(mem.ReadU16(c.FP + 64));
																		if (c.V0 != 0) {
																			c.V0 = 2147745792;
																			c.V0 = mem.ReadU32(c.V0 - 14372);
																			c.A0 = 1553;
																			c.RA = 2149307556;
																			Dispatcher.Call(c, m, c.V0);
																		}
																	}
																	c.A1 = mem.ReadU16(c.FP + 58);
																	// Each record on the receiver's ring through +96
																	// gets this hitter's countdown byte (index hitter
																	// +58) set to hitter +73, one more for records above
																	// the receiver's address. When the target's +62 is
																	// 32767, only ring records whose +62 is also 32767
																	// are updated. The walk stops at a zero link or back
																	// at the receiver.
																	do {
																		Interrupts.Poll(c, m);
																		c.V1 = (uint)(short)(mem.ReadU16(c.S7));
																		c.A3 = 32767;
																		if (c.V1 == c.A3) {
																			c.V0 = (uint)(short)(mem.ReadU16(c.S1 + 62));
																		}
																		if (c.V1 != c.A3 || c.V0 == c.V1) {
																			c.V1 = c.S1 + c.A1;
																			c.A0 = mem.ReadU8(c.FP + 73);
																			c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
																			if (c.V0 == 0) {
																				mem.WriteU8(c.V1 + 109, (byte)c.A0);
																			} else {
																				mem.WriteU8(c.V1 + 109, (byte)c.A0);
																				c.V0 = c.A0 + 1;
																				mem.WriteU8(c.V1 + 109, (byte)c.V0);
																			}
																		}
																		c.S1 = mem.ReadU32(c.S1 + 96);
																	} while (c.S1 != 0 && c.S1 != c.S3);
																} else {
																	c.V0 = c.S5 & 32768;
																	if (c.V0 == 0) {
																		// A plain amount uses its low 14 bits. With receiver
																		// +52 bit 16, the -14372 routine gets 1797 when the
																		// word at 2147745792-13920 is nonzero; otherwise it
																		// gets 1582 when hitter +106 bit 128 is set, else
																		// 1656.
																		c.V0 = c.S5 & 16383;
																		c.V0 = mem.ReadU32(c.S3 + 52);
																		c.V0 = c.V0 & 16;
																		if (c.V0 == 0) {
																			c.S5 = c.S5 & 16383;
																		} else {
																			c.S5 = c.S5 & 16383;
																			c.V0 = 2147745792;
																			c.V0 = mem.ReadU32(c.V0 - 13920);
																			if (c.V0 == 0) {
																				c.A0 = 1797;
																				c.V0 = mem.ReadU16(c.FP + 106);
																				c.V0 = c.V0 & 128;
																				if (c.V0 == 0) {
																					c.A0 = 1582;
																					c.V0 = 2147745792;
																					c.V0 = mem.ReadU32(c.V0 - 14372);
																					c.A0 = 1656;
																				} else {
																					c.A0 = 1582;
																					c.V0 = 2147745792;
																					c.V0 = mem.ReadU32(c.V0 - 14372);
																				}
																			} else {
																				c.A0 = 1797;
																				c.V0 = 2147745792;
																				c.V0 = mem.ReadU32(c.V0 - 14372);
																			}
																			c.RA = 2149306420;
																			Dispatcher.Call(c, m, c.V0);
																		}
																		// Unless receiver +62 is 32766, it is reduced by the
																		// amount. +72 gets 3, 2 or 1 by comparing the old
																		// value with twice and four times the amount: 30
																		// with amount 20 is below 40, giving 3 and leaving
																		// 10, while 70 is below 80, giving 2 and leaving 50.
																		c.V1 = (uint)(short)(mem.ReadU16(c.S3 + 62));
																		c.V0 = 32766;
																		if (c.V1 == c.V0) {
																			c.A0 = c.S5 & 65535;
																		} else {
																			c.A0 = c.S5 & 65535;
																			c.V0 = c.A0 << 1;
																			c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
																			if (c.V0 != 0) {
																				c.V0 = mem.ReadU8(c.S3 + 72);
																				c.V0 = c.V0 | 3;
																			} else {
																				c.V0 = c.A0 << 2;
																				c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
																				if (c.V0 != 0) {
																					c.V0 = mem.ReadU8(c.S3 + 72);
																					c.V0 = c.V0 | 2;
																				} else {
																					c.V0 = mem.ReadU8(c.S3 + 72);
																					c.V0 = c.V0 | 1;
																				}
																			}
																			mem.WriteU8(c.S3 + 72, (byte)c.V0);
																			c.V0 = mem.ReadU16(c.S3 + 62);
																			c.V0 = c.V0 - c.S5;
																			mem.WriteU16(c.S3 + 62, (ushort)c.V0);
																		}
																		// Hitter +66 bit 64 with receiver +60 bit 16 passes
																		// a new record, with 13, to the 2149312456 routine.
																		// The record is placed at the hit point with 192 at
																		// +36 and 1 at +48 when the hit x exceeds the
																		// target's +2.
																		c.V0 = mem.ReadU16(c.FP + 66);
																		c.V0 = c.V0 & 64;
																		if (c.V0 != 0) {
																			c.V0 = mem.ReadU16(c.S3 + 60);
																			c.V0 = c.V0 & 16;
																			if (c.V0 != 0) {
																				c.A0 = 2148007936;
																				c.A0 = c.A0 - 22184;
																				c.A1 = c.A0 + 6016;
																				c.RA = 2149306580;
																				Dispatcher.Call(c, m, 2149317988);
																				c.S1 = c.V0;
																				if (c.S1 == 0) {
																					c.A0 = 13;
																				} else {
																					c.A0 = 13;
																					c.A1 = mem.ReadU32(c.SP + 40);
																					c.A2 = c.S1;
																					c.RA = 2149306604;
																					Dispatcher.Call(c, m, 2149312456);
																					c.V0 = c.S6 << 16;
																					c.V1 = (uint)(short)(mem.ReadU16(c.S7 - 60));
																					c.V0 = (uint)((int)c.V0 >> 16);
																					c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
																					if (c.V1 == 0) {
																						c.V0 = 1;
																					} else {
																						c.V0 = 1;
																						mem.WriteU16(c.S1 + 48, (ushort)c.V0);
																					}
																					mem.WriteU16(c.S1 + 2, (ushort)c.S6);
																					c.A3 = mem.ReadU16(c.SP + 16);
																					c.V0 = 192;
																					mem.WriteU16(c.S1 + 6, (ushort)c.A3);
																					mem.WriteU16(c.S1 + 36, (ushort)c.V0);
																				}
																			}
																		}
																	} else {
																		// With bit 32768 set, the low 14 bits are added
																		// instead, capped at +4 of the receiver's 40-byte
																		// entry, so 50 + 30 with a cap of 64 stores 64.
																		c.V0 = c.S5 & 16383;
																		c.V1 = mem.ReadU16(c.S3 + 62);
																		c.A0 = mem.ReadU16(c.S3 + 58);
																		c.V1 = c.V1 + c.V0;
																		c.V0 = c.A0 << 2;
																		c.V0 = c.V0 + c.A0;
																		c.V0 = c.V0 << 3;
																		mem.WriteU16(c.S3 + 62, (ushort)c.V1);
																		c.A0 = 2147745792;
																		c.A0 = mem.ReadU32(c.A0 - 14328);
																		c.V1 = c.V1 << 16;
																		c.V0 = c.V0 + c.A0;
																		c.S2 = mem.ReadU16(c.V0 + 4);
																		c.V1 = (uint)((int)c.V1 >> 16);
																		c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1 : 0);
																		if (c.V1 != 0) {
																			mem.WriteU16(c.S3 + 62, (ushort)c.S2);
																		}
																	}
																	c.V0 = (uint)(short)(mem.ReadU16(c.S3 + 62));
																	// A +62 at or below zero goes to the defeat path.
																	// Otherwise each ring record gets its countdown byte
																	// as above, and the hitter's +88 unless target +52
																	// bit 4194304 is set. +106 is refilled from +22 when
																	// both it and the low four bits of +52 are zero;
																	// then those four bits are set and the marker byte
																	// is written at +73.
																	if ((int)c.V0 <= 0) {
																		c.S1 = c.S3;
																		defeated = true;
																	} else {
																		c.S1 = c.S3;
																		c.A1 = mem.ReadU16(c.FP + 58);
																		c.A2 = 4194304;
																		c.V1 = c.S1 + c.A1;
																		while (true) {
																			Interrupts.Poll(c, m);
																			c.A0 = mem.ReadU8(c.FP + 73);
																			c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
																			if (c.V0 == 0) {
																				mem.WriteU8(c.V1 + 109, (byte)c.A0);
																			} else {
																				mem.WriteU8(c.V1 + 109, (byte)c.A0);
																				c.V0 = c.A0 + 1;
																				mem.WriteU8(c.V1 + 109, (byte)c.V0);
																			}
																			c.V0 = mem.ReadU32(c.S7 - 10);
																			c.V0 = c.V0 & c.A2;
																			if (c.V0 == 0) {
																				c.V0 = mem.ReadU16(c.FP + 88);
																				mem.WriteU16(c.S1 + 88, (ushort)c.V0);
																			}
																			c.V0 = mem.ReadU16(c.S1 + 106);
																			if (c.V0 == 0) {
																				c.V0 = mem.ReadU32(c.S1 + 52);
																				c.V0 = c.V0 & 15;
																				if (c.V0 == 0) {
																					c.V0 = mem.ReadU16(c.S1 + 22);
																					mem.WriteU16(c.S1 + 106, (ushort)c.V0);
																				}
																			}
																			c.V0 = mem.ReadU32(c.S1 + 52);
																			c.A3 = mem.ReadU8(c.SP + 48);
																			c.V0 = c.V0 | 15;
																			mem.WriteU8(c.S1 + 73, (byte)c.A3);
																			mem.WriteU32(c.S1 + 52, c.V0);
																			c.S1 = mem.ReadU32(c.S1 + 96);
																			if (c.S1 == 0) { break; }
																			c.V1 = c.S1 + c.A1;
																			if (c.S1 == c.S3) { break; }
																		}
																	}
																}
															} else {
																defeated = true;
															}
														}
														if (defeated) {
															// S6 is the receiver's 40-byte entry after
															// BO0_PreventEntityFromRespawning. Unless receiver
															// +72 bit 128 is set, the routine at
															// 2147745792-14264 gets the entry's +24 and +22.
															c.A0 = c.S3;
															c.RA = 2149306844;
															BO0_PreventEntityFromRespawning(c, m);
															c.V0 = mem.ReadU16(c.S3 + 58);
															c.A0 = 2147745792;
															c.A0 = mem.ReadU32(c.A0 - 14328);
															c.V1 = c.V0 << 2;
															c.V1 = c.V1 + c.V0;
															c.V1 = c.V1 << 3;
															c.V0 = mem.ReadU8(c.S3 + 72);
															c.V0 = c.V0 & 128;
															if (c.V0 != 0) {
																c.S6 = c.V1 + c.A0;
															} else {
																c.S6 = c.V1 + c.A0;
																c.A0 = mem.ReadU16(c.S6 + 24);
																c.A1 = mem.ReadU16(c.S6 + 22);
																c.V0 = 2147745792;
																c.V0 = mem.ReadU32(c.V0 - 14264);
																c.RA = 2149306916;
																Dispatcher.Call(c, m, c.V0);
																c.V0 = mem.ReadU32(c.S3 + 52);
																c.V0 = c.V0 & 4096;
																if (c.V0 == 0) {
																	c.V0 = 983040;
																} else {
																	// Receiver +52 bit 4096 counts up the word at
																	// 2148073472+31732. 983040|16958 is 999998, the
																	// largest value still incremented, so the count
																	// stops at 999999.
																	c.V0 = 983040;
																	c.A0 = 2148073472;
																	c.A0 = c.A0 + 31732;
																	c.V1 = mem.ReadU32(c.A0);
																	c.V0 = c.V0 | 16958;
																	c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
																	if (c.V0 != 0) {
																		c.V0 = c.V1 + 1;
																	} else {
																		c.V0 = c.V1 + 1;
																		mem.WriteU32(c.A0, c.V0);
																	}
																}
															}
															c.V0 = mem.ReadU16(c.S3 + 52);
															// Bits 10–11 of receiver +52 pick one of three bytes
															// at 2149056512+6084 for the -14216 routine. A new
															// record is made only when rand's low byte (0–255)
															// is below that routine's result.
															c.S0 = c.V0 & 3072;
															if (c.S0 == 0) {
																c.S1 = c.S3;
															} else {
																c.S1 = c.S3;
																c.RA = 2149306996;
																SoTN_main.rand(c, m);
																c.V1 = c.S0 >> 10;
																c.At = 2149056512;
																c.At = c.At + c.V1;
																c.A0 = mem.ReadU8(c.At + 6084);
																c.V1 = 2147745792;
																c.V1 = mem.ReadU32(c.V1 - 14216);
																c.S0 = c.V0 & 255;
																c.RA = 2149307032;
																Dispatcher.Call(c, m, c.V1);
																c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
																if (c.S0 == 0) {
																	c.S1 = c.S3;
																} else {
																	c.S1 = c.S3;
																	c.A0 = 2148007936;
																	c.A0 = c.A0 - 22184;
																	c.A1 = c.A0 + 6016;
																	c.RA = 2149307060;
																	Dispatcher.Call(c, m, 2149317988);
																	c.S1 = c.V0;
																	if (c.S1 == 0) {
																		c.S5 = 0;
																	} else {
																		c.S5 = 0;
																		// Hit kind 5 reads (threshold, value) pairs at
																		// 2149056512+6200: a roll of 0–4095 skips pairs
																		// whose threshold is below it. With pairs (100, a)
																		// and (4095, b), a roll of 500 gives b.
																		c.V1 = mem.ReadU16(c.SP + 24);
																		c.V0 = 5;
																		if (c.V1 == c.V0) {
																			c.S0 = 2149056512;
																			c.S0 = c.S0 + 6200;
																			c.RA = 2149307104;
																			SoTN_main.rand(c, m);
																			c.V1 = c.V0 & 4095;
																			while (true) {
																				Interrupts.Poll(c, m);
																				c.V0 = mem.ReadU16(c.S0);
																				c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
																				if (c.V0 == 0) {
																					c.S0 = c.S0 + 2;
																					break;
																				}
																				c.S0 = c.S0 + 2;
																				c.S0 = c.S0 + 2;
																			}
																			c.S2 = mem.ReadU16(c.S0);
																			c.V0 = c.S2 & 65535;
																		} else {
																			// Otherwise the -14212 routine, given the entry,
																			// returns a selector. Bit 64 takes the entry's +26,
																			// bit 32 takes its +28, and neither indexes the
																			// 16-bit table at 2149056512+6136.
																			c.V0 = 2147745792;
																			c.V0 = mem.ReadU32(c.V0 - 14212);
																			c.A0 = c.S6;
																			c.RA = 2149307156;
																			Dispatcher.Call(c, m, c.V0);
																			c.V1 = c.V0;
																			c.V0 = c.V1 & 64;
																			if (c.V0 == 0) {
																				c.S2 = c.V1;
																				c.V0 = c.V1 & 32;
																				if (c.V0 == 0) {
																					c.V0 = c.S2 & 65535;
																					c.V0 = c.V0 << 1;
																					c.At = 2149056512;
																					c.At = c.At + c.V0;
																					c.S2 = mem.ReadU16(c.At + 6136);
																					c.V0 = c.S2 & 65535;
																				} else {
																					c.V0 = c.S2 & 65535;
																					c.S2 = mem.ReadU16(c.S6 + 28);
																					c.V0 = c.S2 & 65535;
																				}
																			} else {
																				c.S2 = c.V1;
																				c.S2 = mem.ReadU16(c.S6 + 26);
																				c.V0 = 371;
																				c.V1 = c.S2 & 65535;
																				bool replaced = false;
																				// 371 is swapped for 362 when the word at
																				// 2147745792-16928 is zero. Otherwise S5 takes the
																				// receiver's entry from 2149056512+5284, later
																				// stored at +148.
																				if (c.V1 == c.V0) {
																					c.V0 = 2147745792;
																					c.V0 = mem.ReadU32(c.V0 - 16928);
																					if (c.V0 == 0) {
																						c.S2 = 362;
																						c.V0 = c.S2 & 65535;
																						replaced = true;
																					}
																				}
																				if (!replaced) {
																					c.V0 = mem.ReadU16(c.S3 + 58);
																					c.V0 = c.V0 << 1;
																					c.At = 2149056512;
																					c.At = c.At + c.V0;
																					c.S5 = mem.ReadU16(c.At + 5284);
																					c.V0 = c.S2 & 65535;
																				}
																			}
																		}
																		// Values from 128 up are passed with 10 and reduced
																		// by 128, lower ones with 3, so 130 gives 10 and 2.
																		c.V0 = (uint)(c.V0 < 128 ? 1 : 0);
																		if (c.V0 != 0) {
																			c.A0 = 3;
																		} else {
																			c.A0 = 3;
																			c.S2 = c.S2 - 128;
																			c.A0 = 10;
																		}
																		c.A1 = mem.ReadU32(c.SP + 40);
																		c.A2 = c.S1;
																		c.RA = 2149307344;
																		Dispatcher.Call(c, m, 2149312456);
																		c.V1 = 4294705152;
																		c.V1 = c.V1 | 32768;
																		c.V0 = c.S5 & 65535;
																		mem.WriteU32(c.S1 + 148, c.V0);
																		mem.WriteU16(c.S1 + 48, (ushort)c.S2);
																		mem.WriteU32(c.S1 + 12, c.V1);
																	}
																	c.S1 = c.S3;
																}
															}
															// Each ring record's +52 is ORed with 1048576|49408
															// and ANDed with 3758030848|65535. +106 is refilled
															// from +22 if zero, the low four bits of +52 are set
															// and the marker byte is written at +73.
															c.A1 = 1048576;
															c.A1 = c.A1 | 49408;
															c.A0 = 3758030848;
															c.A0 = c.A0 | 65535;
															do {
																Interrupts.Poll(c, m);
																c.V0 = mem.ReadU32(c.S1 + 52);
																c.V1 = mem.ReadU16(c.S1 + 106);
																c.V0 = c.V0 | c.A1;
																c.V0 = c.V0 & c.A0;
																if (c.V1 != 0) {
																	mem.WriteU32(c.S1 + 52, c.V0);
																} else {
																	mem.WriteU32(c.S1 + 52, c.V0);
																	c.V0 = mem.ReadU16(c.S1 + 22);
																	mem.WriteU16(c.S1 + 106, (ushort)c.V0);
																}
																c.V0 = mem.ReadU32(c.S1 + 52);
																c.A3 = mem.ReadU8(c.SP + 48);
																c.V0 = c.V0 | 15;
																mem.WriteU8(c.S1 + 73, (byte)c.A3);
																mem.WriteU32(c.S1 + 52, c.V0);
																c.S1 = mem.ReadU32(c.S1 + 96);
																if (c.S1 == 0) { break; }
															} while (c.S1 != c.S3);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					// Moves to the next target; the loop ends at 2148007936-16168.
					c.S7 = c.S7 + 188;
					c.A3 = mem.ReadU32(c.SP + 40);
					c.V0 = 2148007936;
					c.V0 = c.V0 - 16168;
					c.A3 = c.A3 + 188;
					c.V0 = (uint)(c.A3 < c.V0 ? 1 : 0);
					if (c.V0 == 0) { break; }
					mem.WriteU32(c.SP + 40, c.A3);
				}
				mem.WriteU32(c.SP + 40, c.A3);
			}
			// This walks the same node list as the hit path. Each node not in state 8 reads two
			// bytes, indexed by its step at +19, from 2149056512+6088 and +6096 and writes them
			// and each plus 32 into its corner bytes. It then advances the step, and after step 6
			// it returns to state 8, so a started node runs seven frames.
			c.V0 = 2148073472;
			c.V0 = mem.ReadU32(c.V0 + 29688);
			c.V1 = c.V0 << 1;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V1 = c.V1 + c.V0;
			c.V1 = c.V1 << 2;
			c.V0 = 2148007936;
			c.V0 = c.V0 + 28652;
			c.S0 = c.V1 + c.V0;
			if (c.S0 == 0) {
				c.A1 = 8;
			} else {
				c.A1 = 8;
				do {
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16(c.S0 + 50);
					if (c.V0 != c.A1) {
						c.A3 = mem.ReadU8(c.S0 + 19);
						mem.WriteU8(c.SP + 48, (byte)c.A3);
						c.A0 = mem.ReadU8(c.SP + 48);
						c.At = 2149056512;
						c.At = c.At + c.A0;
						c.V0 = mem.ReadU8(c.At + 6088);
						c.V1 = c.V0 + 32;
						mem.WriteU8(c.S0 + 36, (byte)c.V0);
						mem.WriteU8(c.S0 + 12, (byte)c.V0);
						mem.WriteU8(c.S0 + 48, (byte)c.V1);
						mem.WriteU8(c.S0 + 24, (byte)c.V1);
						c.At = 2149056512;
						c.At = c.At + c.A0;
						c.V0 = mem.ReadU8(c.At + 6096);
						c.A3 = c.A3 + 1;
						mem.WriteU8(c.SP + 48, (byte)c.A3);
						c.V1 = c.V0 + 32;
						mem.WriteU8(c.S0 + 25, (byte)c.V0);
						mem.WriteU8(c.S0 + 13, (byte)c.V0);
						mem.WriteU8(c.S0 + 49, (byte)c.V1);
						mem.WriteU8(c.S0 + 37, (byte)c.V1);
						c.V0 = mem.ReadU8(c.SP + 48);
						c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
						if (c.V0 == 0) {
							mem.WriteU16(c.S0 + 50, (ushort)c.A1);
						} else {
							c.A3 = mem.ReadU8(c.SP + 48);
							mem.WriteU8(c.S0 + 19, (byte)c.A3);
						}
					}
					c.S0 = mem.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			// Restores the registers saved at entry and frees the frame, so the caller gets S0–S7,
			// FP and RA back unchanged.
			c.RA = mem.ReadU32(c.SP + 92);
			c.FP = mem.ReadU32(c.SP + 88);
			c.S7 = mem.ReadU32(c.SP + 84);
			c.S6 = mem.ReadU32(c.SP + 80);
			c.S5 = mem.ReadU32(c.SP + 76);
			c.S4 = mem.ReadU32(c.SP + 72);
			c.S3 = mem.ReadU32(c.SP + 68);
			c.S2 = mem.ReadU32(c.SP + 64);
			c.S1 = mem.ReadU32(c.SP + 60);
			c.S0 = mem.ReadU32(c.SP + 56);
			c.SP += 96;
		}
	}
}
