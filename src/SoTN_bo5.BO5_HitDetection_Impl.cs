/*
 * Runs a collision pass over two tables of 188-byte records in emulated memory, using CpuContext
 * registers and a 96-byte stack frame. A first loop summarises 48 records of the first table into
 * one flag word and one four-word box (x, width, y, height) per slot at a fixed base address. A
 * second loop walks 128 records of the second table, ages each record's eleven counter bytes, and
 * tests its box against those summaries. On a hit it picks a result byte, subtracts from or adds
 * to a 16-bit value at +62 of the record or of the record linked at +92, may spawn entities
 * through BO5_AllocEntity and BO5_CreateEntityFromEntity, and stamps every record on a +96 ring.
 * The second loop reads the summaries, so the first loop must fill them before it runs, and a last
 * loop steps a list of 52-byte nodes through a seven-step sequence.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
	public static partial class SoTN_bo5
	{
		/// <summary>
		/// Performs hit detection on entities to determine damage inflicted.
		/// </summary>
		/// <param name="c">CPU context</param>
		/// <param name="m">Memory context</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO5_HitDetection_Impl(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// Reserves a 96-byte frame. Saved registers sit at +56..+92. SP+40 keeps the current
			// record pointer across calls, SP+16 the tested y, SP+24 a 16-bit scratch value, SP+32
			// the width minus one and SP+48 the result byte.
			c.SP = (uint)(c.SP - 96);
			// A2 walks the flag words and S4 the 16-byte boxes that start 192 bytes after the same
			// base, so slot n has its flag at base+4n and its box at base+192+16n.
			c.A2 = 528482304;
			mem.WriteU32((uint)(c.SP + 72), (uint)c.S4);
			c.S4 = 528482304;
			c.S4 |= 192;
			// A3 starts at the first record of the first table. The loop stops at +22296, so with
			// a 188-byte stride it covers (22296-13272)/188 = 48 records.
			c.A3 = 2147942400;
			c.A3 = (uint)(c.A3 + 13272);
			c.V0 = 1;
			mem.WriteU32((uint)(c.SP + 92), (uint)c.RA);
			mem.WriteU32((uint)(c.SP + 88), (uint)c.FP);
			mem.WriteU32((uint)(c.SP + 84), (uint)c.S7);
			mem.WriteU32((uint)(c.SP + 80), (uint)c.S6);
			mem.WriteU32((uint)(c.SP + 76), (uint)c.S5);
			mem.WriteU32((uint)(c.SP + 68), (uint)c.S3);
			mem.WriteU32((uint)(c.SP + 64), (uint)c.S2);
			mem.WriteU32((uint)(c.SP + 60), (uint)c.S1);
			mem.WriteU32((uint)(c.SP + 56), (uint)c.S0);
			if (c.V0 == 0) {
				mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
			} else {
				mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
				// A1 is the record address plus 71, so the offsets below reach the fields at +60
				// (A1-11), +2, +20, +16, +6, +18, +70 and +71.
				c.A1 = (uint)(c.A3 + 71);
				while (true) {
					Interrupts.Poll(c, m);
					// The 16-bit field at +60 is stored as the slot's flag word even when it is
					// zero, and a zero flag never shares bits with anything in the second loop.
					c.V0 = mem.ReadU16((uint)(c.A1 - 11));
					if (c.V0 == 0) {
						mem.WriteU32((uint)(c.A2), (uint)c.V0);
					} else {
						mem.WriteU32((uint)(c.A2), (uint)c.V0);
						// With bit 7 of the flag set no box is built, but S4 still advances 16
						// bytes at label 1 so boxes stay aligned with flags. The second loop
						// handles such slots separately.
						c.V0 &= 128;
						if (c.V0 == 0) {
							// The x centre is +2 plus the signed offset at +16, or minus it when
							// the 16-bit field at +20 is nonzero, so the box mirrors. Example: +2
							// = 100 and +16 = 8 give 108, or 92 when +20 is set.
							c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 - 69));
							mem.WriteU32((uint)(c.S4), (uint)c.V1);
							c.V0 = mem.ReadU16((uint)(c.A1 - 51));
							if (c.V0 != 0) {
								c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1 - 55));
								c.V0 = (uint)(c.V1 - c.V0);
							} else {
								c.V0 = (uint)(short)mem.ReadU16((uint)(c.A1 - 55));
								c.V0 = (uint)(c.V0 + c.V1);
							}
							mem.WriteU32((uint)(c.S4), (uint)c.V0);
							// y is +6 plus the signed offset at +18 and is held in S3 until it is
							// written into the box.
							c.A0 = (uint)(short)mem.ReadU16((uint)(c.A1 - 65));
							c.V1 = (uint)(short)mem.ReadU16((uint)(c.A1 - 53));
							c.V0 = mem.ReadU32((uint)(c.S4));
							// Adding 32 and comparing unsigned accepts x from -32 to 288. x = -33
							// wraps to 0xFFFFFFFF and fails, while x = 288 gives 320 < 321 and
							// passes. The y test below accepts -32..256 the same way.
							c.V0 = (uint)(c.V0 + 32);
							c.V0 = (uint)((c.V0 < 321) ? 1 : 0);
							if (c.V0 == 0) {
								c.S3 = (uint)(c.A0 + c.V1);
							} else {
								c.S3 = (uint)(c.A0 + c.V1);
								c.V0 = (uint)(c.S3 + 32);
								c.V0 = (uint)((c.V0 < 289) ? 1 : 0);
								if (c.V0 != 0) {
									// Both size bytes at +70 and +71 must be nonzero to build a
									// box.
									c.V1 = mem.ReadU8((uint)(c.A1 - 1));
									if (c.V1 != 0) {
										c.V0 = mem.ReadU8((uint)(c.A1));
										if (c.V0 != 0) {
											goto BO5_HitDetection_Impl_label_0;
										}
									}
								}
							}
							// Out-of-range or zero-size slots get their flag word cleared, so they
							// cannot match in the second loop.
							mem.WriteU32((uint)(c.A2), (uint)0);
							goto BO5_HitDetection_Impl_label_1;
							BO5_HitDetection_Impl_label_0: ;
							// Box layout is x at +0 (already written), width at +4, y at +8 and
							// height at +12. S4 ends 16 bytes on, which is why label 2 skips the
							// extra advance at label 1.
							c.S4 = (uint)(c.S4 + 4);
							mem.WriteU32((uint)(c.S4), (uint)c.V1);
							c.S4 = (uint)(c.S4 + 4);
							mem.WriteU32((uint)(c.S4), (uint)c.S3);
							c.V0 = mem.ReadU8((uint)(c.A1));
							c.S4 = (uint)(c.S4 + 4);
							mem.WriteU32((uint)(c.S4), (uint)c.V0);
							c.S4 = (uint)(c.S4 + 4);
							goto BO5_HitDetection_Impl_label_2;
						}
					}
					BO5_HitDetection_Impl_label_1: ;
					c.S4 = (uint)(c.S4 + 16);
					BO5_HitDetection_Impl_label_2: ;
					// Steps to the next flag word and record. The record pointer lives at SP+40
					// because A3 is reused as scratch.
					c.A2 = (uint)(c.A2 + 4);
					c.A1 = (uint)(c.A1 + 188);
					c.A3 = mem.ReadU32((uint)(c.SP + 40));
					c.V0 = 2147942400;
					c.V0 = (uint)(c.V0 + 22296);
					c.A3 = (uint)(c.A3 + 188);
					c.V0 = (uint)((c.A3 < c.V0) ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
				}
				mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
			}
			// The second loop runs from +25304 up to the record at -16168 from a second base,
			// (2147991768-2147967704)/188 = 128 records. S7 is the record address plus 62, so S7-2
			// is +60, S7-10 is +52 and S7+8/+9 are the size bytes.
			c.A3 = 2147942400;
			c.A3 = (uint)(c.A3 + 25304);
			c.V0 = 1;
			if (c.V0 == 0) {
				mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
			} else {
				mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
				c.S7 = (uint)(c.A3 + 62);
				while (true) {
					Interrupts.Poll(c, m);
					// S5 holds the record's 16-bit field at +60. A zero S5, a zero size byte at
					// +70 or +71, or bit 8 (256) of the word at +52 skips the record.
					c.S5 = mem.ReadU16((uint)(c.S7 - 2));
					if (c.S5 != 0) {
						c.V0 = mem.ReadU8((uint)(c.S7 + 8));
						if (c.V0 != 0) {
							c.V0 = mem.ReadU8((uint)(c.S7 + 9));
							if (c.V0 != 0) {
								c.V0 = mem.ReadU32((uint)(c.S7 - 10));
								c.V0 &= 256;
								if (c.V0 != 0) {
									// With bit 8 set the whole record is passed over, so its
									// counters are not aged either.
									c.S0 = 0;
								} else {
									c.S0 = 0;
									// Ages the eleven counter bytes at +109..+119 for S0 = 0..10,
									// taking each nonzero one down by one per call. A counter set
									// to 5 keeps its index from matching for the next five calls.
									do {
										Interrupts.Poll(c, m);
										c.A3 = mem.ReadU32((uint)(c.SP + 40));
										c.V0 = (uint)(c.S0 & 65535);
										c.V1 = (uint)(c.A3 + c.V0);
										c.V0 = mem.ReadU8((uint)(c.V1 + 109));
										if (c.V0 == 0) {
											c.S0 = (uint)(c.S0 + 1);
										} else {
											c.S0 = (uint)(c.S0 + 1);
											c.V0 = mem.ReadU8((uint)(c.V1 + 109));
											c.V0 = (uint)(c.V0 - 1);
											mem.WriteU8((uint)(c.V1 + 109), (byte)c.V0);
										}
										c.V0 = (uint)(c.S0 & 65535);
										c.V0 = (uint)((c.V0 < 11) ? 1 : 0);
									} while (c.V0 != 0);
									// Rebuilds this record's own centre as in the first loop. x
									// comes from +2, +16 and the +20 mirror test into S6, and y
									// from +6 plus +18 into SP+16.
									c.V0 = mem.ReadU16((uint)(c.S7 - 42));
									c.S6 = mem.ReadU16((uint)(c.S7 - 60));
									if (c.V0 == 0) {
										goto BO5_HitDetection_Impl_label_4;
									}
									c.V0 = mem.ReadU16((uint)(c.S7 - 46));
									c.V0 = (uint)(c.S6 - c.V0);
									goto BO5_HitDetection_Impl_label_5;
									BO5_HitDetection_Impl_label_3: ;
									Interrupts.Poll(c, m);
									c.V0 = mem.ReadU16((uint)(c.FP + 106));
									mem.WriteU8((uint)(c.SP + 48), (byte)c.A3);
									c.V0 &= 127;
									mem.WriteU16((uint)(c.S7 + 6), (ushort)c.V0);
									goto BO5_HitDetection_Impl_label_10;
									BO5_HitDetection_Impl_label_4: ;
									c.V0 = mem.ReadU16((uint)(c.S7 - 46));
									c.V0 = (uint)(c.S6 + c.V0);
									BO5_HitDetection_Impl_label_5: ;
									c.S6 = c.V0;
									// Adding 31 and masking to 16 bits accepts x in -31..287 and y
									// in -31..255. A record outside that range is skipped with no
									// hit test.
									c.V0 = (uint)(c.S6 + 31);
									c.V0 &= 65535;
									c.A0 = mem.ReadU16((uint)(c.S7 - 56));
									c.V1 = mem.ReadU16((uint)(c.S7 - 44));
									c.V0 = (uint)((c.V0 < 319) ? 1 : 0);
									c.A0 = (uint)(c.A0 + c.V1);
									if (c.V0 == 0) {
										mem.WriteU16((uint)(c.SP + 16), (ushort)c.A0);
										goto BO5_HitDetection_Impl_label_28;
									}
									mem.WriteU16((uint)(c.SP + 16), (ushort)c.A0);
									c.V0 = (uint)(c.A0 + 31);
									c.V0 &= 65535;
									c.V0 = (uint)((c.V0 < 287) ? 1 : 0);
									if (c.V0 == 0) {
										// S2 keeps bits 1..5 of the +60 field. A slot of the first
										// table is a candidate only if its flag word shares one of
										// these bits.
										c.S2 = (uint)(c.S5 & 62);
										goto BO5_HitDetection_Impl_label_28;
									}
									c.S2 = (uint)(c.S5 & 62);
									// The result byte at SP+48 starts at zero, meaning no hit. A
									// hit leaves 255, 9 or a value taken from a table.
									mem.WriteU8((uint)(c.SP + 48), (byte)0);
									c.V0 = mem.ReadU8((uint)(c.S7 + 9));
									c.V1 = mem.ReadU8((uint)(c.S7 + 8));
									// S3 and SP+32 hold height-1 and width-1 of this record, which
									// act as its half-extents in the overlap test.
									c.S3 = (uint)(c.V0 - 1);
									c.V1 = (uint)(c.V1 - 1);
									if (c.S2 == 0) {
										mem.WriteU32((uint)(c.SP + 32), (uint)c.V1);
									} else {
										mem.WriteU32((uint)(c.SP + 32), (uint)c.V1);
										// The inner loop starts at slot 1 (flag at base+4, box at
										// base+208, record at +13460). Slot 0 is tested on its own
										// after the loop, gated by bit 0 of S5.
										c.A2 = 528482304;
										c.A2 |= 4;
										c.S4 = 528482304;
										c.FP = 2147942400;
										c.FP = (uint)(c.FP + 13460);
										c.V0 = 1;
										if (c.V0 == 0) {
											c.S4 |= 208;
										} else {
											c.S4 |= 208;
											// FP is the candidate record and S1 is FP+72. Once a
											// hit is found, FP supplies the kind, counter index
											// and other fields used by the rest of the record's
											// handling.
											c.S1 = (uint)(c.FP + 72);
											while (true) {
												Interrupts.Poll(c, m);
												c.V1 = mem.ReadU32((uint)(c.A2));
												c.V0 = (uint)(c.S2 & 65535);
												c.V0 &= c.V1;
												if (c.V0 != 0) {
													// The candidate's 16-bit field at +58 indexes this
													// record's counter bytes, and a nonzero counter
													// skips the candidate. A3 is reloaded from SP+40
													// because it serves as scratch.
													c.V0 = mem.ReadU16((uint)(c.S1 - 14));
													c.A3 = mem.ReadU32((uint)(c.SP + 40));
													c.V0 = (uint)(c.A3 + c.V0);
													c.V0 = mem.ReadU8((uint)(c.V0 + 109));
													if (c.V0 != 0) {
														c.V0 = (uint)(c.V1 & 128);
													} else {
														c.V0 = (uint)(c.V1 & 128);
														// A candidate whose flag has bit 7 set has no box
														// and counts as a hit at once. Label 3 sets the
														// result to 255 and copies the low seven bits of
														// FP's +106 into +68 of this record.
														if (c.V0 != 0) {
															c.A3 = 255;
															goto BO5_HitDetection_Impl_label_3;
														}
														c.A3 = 255;
														// Per axis, let d be the other centre minus the own
														// centre and h be the own size-1 plus the other
														// size. The axis overlaps when d + h, cut to 16
														// bits, is at most 2h. Example: h = 11 and d = 5
														// give 16 <= 22, a hit, while d = -12 gives 0xFFFF,
														// a miss.
														c.V0 = mem.ReadU16((uint)(c.S4));
														c.S4 = (uint)(c.S4 + 4);
														c.V1 = mem.ReadU32((uint)(c.S4));
														c.A3 = mem.ReadU32((uint)(c.SP + 32));
														c.V1 = (uint)(c.A3 + c.V1);
														c.V0 = (uint)(c.V0 - c.S6);
														c.V0 = (uint)(c.V0 + c.V1);
														mem.WriteU16((uint)(c.SP + 24), (ushort)c.V0);
														c.V0 = mem.ReadU16((uint)(c.SP + 24));
														c.V1 <<= 1;
														c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
														// S4 must end 16 bytes past the box start for every
														// candidate. On an x miss it is at +4 and gets 4 and
														// then 8 more, on a y miss it is at +12 and gets 4,
														// and a skipped candidate gets 16 at once.
														if (c.V0 != 0) {
															c.S4 = (uint)(c.S4 + 4);
														} else {
															c.S4 = (uint)(c.S4 + 4);
															c.V0 = mem.ReadU16((uint)(c.S4));
															c.S4 = (uint)(c.S4 + 4);
															c.V1 = mem.ReadU32((uint)(c.S4));
															c.A3 = mem.ReadU16((uint)(c.SP + 16));
															c.V1 = (uint)(c.S3 + c.V1);
															c.V0 = (uint)(c.V0 - c.A3);
															c.V0 = (uint)(c.V0 + c.V1);
															mem.WriteU16((uint)(c.SP + 24), (ushort)c.V0);
															c.V0 = mem.ReadU16((uint)(c.SP + 24));
															c.V1 <<= 1;
															c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
															if (c.V0 != 0) {
																c.S4 = (uint)(c.S4 + 4);
															} else {
																c.S4 = (uint)(c.S4 + 4);
																// Both axes overlap. The kind is the low seven bits
																// of FP's +106 field. If FP's +52 word and this
																// record's +52 word both have bit 20 (1048576), only
																// the kind is recorded.
																c.A0 = mem.ReadU16((uint)(c.S1 + 34));
																c.V0 = mem.ReadU32((uint)(c.S1 - 20));
																c.V1 = mem.ReadU32((uint)(c.S7 - 10));
																c.V0 &= c.V1;
																c.V1 = 1048576;
																c.V0 &= c.V1;
																if (c.V0 != 0) {
																	c.S0 = (uint)(c.A0 & 127);
																} else {
																	c.S0 = (uint)(c.A0 & 127);
																	c.A3 = mem.ReadU32((uint)(c.SP + 40));
																	c.V0 = (uint)(c.S5 & 8);
																	if (c.V0 == 0) {
																		// Otherwise FP's +184 word gets this record's
																		// address, and FP's +72 byte becomes 3 when bit 3 of
																		// S5 is set, else 1.
																		mem.WriteU32((uint)(c.S1 + 112), (uint)c.A3);
																	} else {
																		mem.WriteU32((uint)(c.S1 + 112), (uint)c.A3);
																		c.A3 = 3;
																		mem.WriteU8((uint)(c.S1), (byte)c.A3);
																		goto BO5_HitDetection_Impl_label_6;
																	}
																	c.V0 = 1;
																	mem.WriteU8((uint)(c.S1), (byte)c.V0);
																	BO5_HitDetection_Impl_label_6: ;
																	// For kind 3 with bit 15 of this record's +52, or
																	// kind 4 with bit 14, the routine stored at a fixed
																	// table slot is called with A0 = 1553, and FP's +72
																	// byte becomes 2.
																	c.V0 = (uint)(c.S0 & 65535);
																	c.A3 = 3;
																	if (c.V0 != c.A3) {
																		c.V1 = (uint)(c.S0 & 65535);
																	} else {
																		c.V1 = (uint)(c.S0 & 65535);
																		c.V0 = mem.ReadU32((uint)(c.S7 - 10));
																		c.V0 &= 32768;
																		if (c.V0 == 0) {
																			c.V0 = 4;
																			goto BO5_HitDetection_Impl_label_7;
																		}
																		c.V0 = 4;
																		c.V0 = 2147745792;
																		c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
																		c.A0 = 1553;
																		// RA is loaded with a fixed return address before
																		// each call, so the callee finds one in RA.
																		c.RA = 2149217188;
																		ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
																		c.V0 = 2;
																		mem.WriteU8((uint)(c.S1), (byte)c.V0);
																		c.V1 = (uint)(c.S0 & 65535);
																	}
																	c.V0 = 4;
																	BO5_HitDetection_Impl_label_7: ;
																	if (c.V1 != c.V0) {
																		c.A3 = 255;
																		goto BO5_HitDetection_Impl_label_8;
																	}
																	c.A3 = 255;
																	c.V0 = mem.ReadU32((uint)(c.S7 - 10));
																	c.V0 &= 16384;
																	if (c.V0 == 0) {
																		goto BO5_HitDetection_Impl_label_8;
																	}
																	c.V0 = 2147745792;
																	c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
																	c.A0 = 1553;
																	c.RA = 2149217252;
																	ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
																	c.V0 = 2;
																	mem.WriteU8((uint)(c.S1), (byte)c.V0);
																}
																c.A3 = 255;
																BO5_HitDetection_Impl_label_8: ;
																// The kind goes to +68 and the result becomes 255.
																// The first overlapping candidate ends the inner
																// loop.
																mem.WriteU16((uint)(c.S7 + 6), (ushort)c.S0);
																mem.WriteU8((uint)(c.SP + 48), (byte)c.A3);
																goto BO5_HitDetection_Impl_label_10;
															}
															c.A2 = (uint)(c.A2 + 4);
															goto BO5_HitDetection_Impl_label_9;
														}
														c.A2 = (uint)(c.A2 + 4);
														c.S4 = (uint)(c.S4 + 8);
														goto BO5_HitDetection_Impl_label_9;
													}
												}
												c.A2 = (uint)(c.A2 + 4);
												c.S4 = (uint)(c.S4 + 16);
												BO5_HitDetection_Impl_label_9: ;
												// The inner loop stops when FP reaches +22296, after
												// (22296-13460)/188 = 47 slots.
												c.FP = (uint)(c.FP + 188);
												c.V0 = 2147942400;
												c.V0 = (uint)(c.V0 + 22296);
												c.V0 = (uint)((c.FP < c.V0) ? 1 : 0);
												if (c.V0 == 0) {
													break;
												}
												c.S1 = (uint)(c.S1 + 188);
											}
											c.S1 = (uint)(c.S1 + 188);
										}
									}
									BO5_HitDetection_Impl_label_10: ;
									// Slot 0 (record at +13272) is tested only when bit 0 of S5 is
									// set and no hit was found yet. If one was found, control
									// jumps to label 12 with A2 reset.
									c.V0 = (uint)(c.S5 & 1);
									if (c.V0 != 0) {
										c.V0 = mem.ReadU8((uint)(c.SP + 48));
										if (c.V0 != 0) {
											c.A2 = 528482304;
											goto BO5_HitDetection_Impl_label_12;
										}
										c.A2 = 528482304;
										c.FP = 2147942400;
										c.FP = (uint)(c.FP + 13272);
										c.V0 = 2147942400;
										// This is the same counter check as in the inner loop,
										// using slot 0's +58 field (at +13330) as the index.
										c.V0 = mem.ReadU16((uint)(c.V0 + 13330));
										c.A3 = mem.ReadU32((uint)(c.SP + 40));
										c.S4 = 528482304;
										c.V0 = (uint)(c.A3 + c.V0);
										c.V0 = mem.ReadU8((uint)(c.V0 + 109));
										if (c.V0 != 0) {
											c.S4 |= 192;
										} else {
											c.S4 |= 192;
											// Slot 0 needs bit 0 of its flag word. Its box is read
											// from base+192..+204 and passed through the same
											// overlap test.
											c.V0 = mem.ReadU32((uint)(c.A2));
											c.V0 &= 1;
											if (c.V0 != 0) {
												c.V0 = mem.ReadU16((uint)(c.S4));
												c.S4 = 528482304;
												c.V1 = 528482304;
												c.V1 = mem.ReadU32((uint)(c.V1 + 196));
												c.A3 = mem.ReadU32((uint)(c.SP + 32));
												c.V1 = (uint)(c.A3 + c.V1);
												c.V0 = (uint)(c.V0 - c.S6);
												c.V0 = (uint)(c.V0 + c.V1);
												mem.WriteU16((uint)(c.SP + 24), (ushort)c.V0);
												c.V0 = mem.ReadU16((uint)(c.SP + 24));
												c.V1 <<= 1;
												c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
												if (c.V0 != 0) {
													c.S4 |= 200;
												} else {
													c.S4 |= 200;
													c.V0 = mem.ReadU16((uint)(c.S4));
													c.S4 = 528482304;
													c.V1 = 528482304;
													c.V1 = mem.ReadU32((uint)(c.V1 + 204));
													c.A3 = mem.ReadU16((uint)(c.SP + 16));
													c.V1 = (uint)(c.S3 + c.V1);
													c.V0 = (uint)(c.V0 - c.A3);
													c.V0 = (uint)(c.V0 + c.V1);
													mem.WriteU16((uint)(c.SP + 24), (ushort)c.V0);
													c.V0 = mem.ReadU16((uint)(c.SP + 24));
													c.V1 <<= 1;
													c.V0 = (uint)((c.V1 < c.V0) ? 1 : 0);
													if (c.V0 != 0) {
														c.S4 |= 208;
													} else {
														c.S4 |= 208;
														// When this record's signed +64 value is nonzero and
														// larger than slot 0's +62 (at +13334), several
														// fields change. Slot 0's +184 word gets this
														// record's address, its +72 byte gets 3 or 1 by bit
														// 3 of S5, and this record's +66 and +64 are copied
														// into slot 0's +68 and +62.
														c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7 + 2));
														if (c.V1 != 0) {
															c.V0 = 2147942400;
															c.V0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 13334));
															c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
															if (c.V0 == 0) {
																c.V0 = (uint)(c.S5 & 8);
															} else {
																c.V0 = (uint)(c.S5 & 8);
																c.A3 = mem.ReadU32((uint)(c.SP + 40));
																c.At = 2147942400;
																mem.WriteU32((uint)(c.At + 13456), (uint)c.A3);
																if (c.V0 == 0) {
																	c.A3 = 3;
																} else {
																	c.A3 = 3;
																	c.At = 2147942400;
																	mem.WriteU8((uint)(c.At + 13344), (byte)c.A3);
																	goto BO5_HitDetection_Impl_label_11;
																}
																c.V0 = 1;
																c.At = 2147942400;
																mem.WriteU8((uint)(c.At + 13344), (byte)c.V0);
																BO5_HitDetection_Impl_label_11: ;
																c.V0 = mem.ReadU16((uint)(c.S7 + 4));
																mem.WriteU16((uint)(c.FP + 68), (ushort)c.V0);
																c.V0 = mem.ReadU16((uint)(c.S7 + 2));
																mem.WriteU16((uint)(c.FP + 62), (ushort)c.V0);
															}
														}
														// A slot-0 overlap always ends with result 255, this
														// record's +72 byte set to 128 and its +68 set to
														// the low seven bits of slot 0's +106.
														c.A3 = 255;
														mem.WriteU8((uint)(c.SP + 48), (byte)c.A3);
														c.V1 = mem.ReadU16((uint)(c.FP + 106));
														c.V0 = 128;
														mem.WriteU8((uint)(c.S7 + 10), (byte)c.V0);
														c.V1 = (uint)(c.V1 & 127);
														mem.WriteU16((uint)(c.S7 + 6), (ushort)c.V1);
													}
												}
											}
										}
									}
									// Without a hit the record is done and the loop moves to the
									// next one.
									c.V0 = mem.ReadU8((uint)(c.SP + 48));
									if (c.V0 == 0) {
										goto BO5_HitDetection_Impl_label_28;
									}
									BO5_HitDetection_Impl_label_12: ;
									// S3 becomes the record that takes the effect. If +92 holds an
									// address, that record is used after it receives this record's
									// +68 and +72. Otherwise this record itself is used.
									c.A0 = mem.ReadU32((uint)(c.S7 + 30));
									if (c.A0 == 0) {
										c.S3 = (uint)(c.A0);
									} else {
										c.S3 = (uint)(c.A0);
										c.V0 = mem.ReadU16((uint)(c.S7 + 6));
										mem.WriteU16((uint)(c.S3 + 68), (ushort)c.V0);
										c.V0 = mem.ReadU8((uint)(c.S7 + 10));
										mem.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
										goto BO5_HitDetection_Impl_label_13;
									}
									c.S3 = mem.ReadU32((uint)(c.SP + 40));
									BO5_HitDetection_Impl_label_13: ;
									// Bit 8 of S3's +52 word skips every effect below.
									c.V0 = mem.ReadU32((uint)(c.S3 + 52));
									c.V0 &= 256;
									if (c.V0 == 0) {
										c.V0 = mem.ReadU8((uint)(c.SP + 48));
										if (c.V0 != 0) {
											// SP+24 keeps the kind. Kind 2, or kind 6 with bit 5
											// of S5, calls BO5_CreateEntityFromEntity with A0 = 7,
											// A1 = this record and A2 = a slot from a range of
											// 6016/188 = 32 records.
											c.V0 = mem.ReadU16((uint)(c.FP + 106));
											c.V0 = (uint)(c.V0 & 127);
											mem.WriteU16((uint)(c.SP + 24), (ushort)c.V0);
											c.V1 = mem.ReadU16((uint)(c.SP + 24));
											c.V0 = 2;
											if (c.V1 == c.V0) {
												c.V0 = 6;
											} else {
												c.V0 = 6;
												if (c.V1 != c.V0) {
													c.V0 = (uint)(c.S5 & 32);
													goto BO5_HitDetection_Impl_label_14;
												}
												c.V0 = (uint)(c.S5 & 32);
												if (c.V0 == 0) {
													goto BO5_HitDetection_Impl_label_14;
												}
											}
											c.A0 = 2148007936;
											c.A0 = (uint)(c.A0 - 22184);
											c.A1 = (uint)(c.A0 + 6016);
											c.RA = 2149217840;
											// BO5_AllocEntity returns its slot in V0, and a zero
											// V0 skips the creation.
											BO5_AllocEntity(c, m);
											c.S1 = c.V0;
											if (c.S1 == 0) {
												c.A0 = 7;
											} else {
												c.A0 = 7;
												c.A1 = mem.ReadU32((uint)(c.SP + 40));
												c.A2 = c.S1;
												c.RA = 2149217864;
												BO5_CreateEntityFromEntity(c, m);
											}
											BO5_HitDetection_Impl_label_14: ;
											// A 16-bit table indexed by S3's +58 gives n. When n
											// is nonzero, bit (n-1)&7 of byte (n-1)>>3 in a bit
											// array is set. Example: n = 10 sets bit 1 of byte 1.
											c.V0 = mem.ReadU16((uint)(c.S3 + 58));
											c.V0 <<= 1;
											c.At = 2149056512;
											c.At = (uint)(c.At + c.V0);
											c.S5 = mem.ReadU16((uint)(c.At + 3468));
											if (c.S5 == 0) {
												c.V0 = 65535;
											} else {
												c.V0 = 65535;
												c.V0 = (uint)(c.S5 + c.V0);
												c.A1 = (uint)(c.V0 & 7);
												c.A0 = 1;
												c.V0 = (uint)(c.V0 & 65535);
												c.V0 >>= 3;
												c.At = 2147745792;
												c.At = (uint)(c.At + c.V0);
												c.V1 = mem.ReadU8((uint)(c.At - 16516));
												c.A0 <<= (int)c.A1 & 31;
												c.V1 |= c.A0;
												c.At = 2147745792;
												c.At = (uint)(c.At + c.V0);
												mem.WriteU8((uint)(c.At - 16516), (byte)c.V1);
											}
											// This needs bit 1 of a global byte set and bit 24
											// (16777216) of S3's +52 clear. If the word at +29712
											// is nonzero, the stored routine is called with the
											// word at +29716 and +29712 is zeroed.
											// BO5_BottomCornerText then gets the first word of
											// S3's table record with A1 = 0, and bit 24 is set so
											// this runs once.
											c.V0 = 2148073472;
											c.V0 = mem.ReadU8((uint)(c.V0 + 31091));
											c.V0 &= 2;
											if (c.V0 == 0) {
												c.S1 = 16777216;
											} else {
												c.S1 = 16777216;
												c.V0 = mem.ReadU32((uint)(c.S3 + 52));
												c.V0 &= c.S1;
												if (c.V0 == 0) {
													c.S0 = 2148073472;
													c.S0 = (uint)(c.S0 + 29712);
													c.V0 = mem.ReadU32((uint)(c.S0));
													if (c.V0 != 0) {
														c.A0 = 2148073472;
														c.A0 = mem.ReadU32((uint)(c.A0 + 29716));
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32((uint)(c.V0 - 14412));
														c.RA = 2149218048;
														ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
														mem.WriteU32((uint)(c.S0), (uint)0);
													}
													c.V1 = mem.ReadU16((uint)(c.S3 + 58));
													// V0 = (v*4 + v)*8 = 40v, so S3's +58 value indexes
													// 40-byte records. Example: v = 3 gives offset 120.
													c.V0 = (uint)(c.V1 << 2);
													c.V0 = (uint)(c.V0 + c.V1);
													c.V1 = 2147745792;
													c.V1 = mem.ReadU32((uint)(c.V1 - 14328));
													c.V0 <<= 3;
													c.V0 = (uint)(c.V0 + c.V1);
													c.A0 = mem.ReadU32((uint)(c.V0));
													c.A1 = 0;
													c.RA = 2149218096;
													BO5_BottomCornerText(c, m);
													c.V0 = mem.ReadU32((uint)(c.S3 + 52));
													c.V0 |= c.S1;
													mem.WriteU32((uint)(c.S3 + 52), (uint)c.V0);
												}
											}
											// The result byte is reset to 0 and set again below
											// from the outcome. With bit 3 of this record's +60
											// and bit 2 of FP's +60, the target goes straight to
											// removal at label 22.
											c.V0 = mem.ReadU16((uint)(c.S7 - 2));
											c.V0 &= 8;
											if (c.V0 == 0) {
												mem.WriteU8((uint)(c.SP + 48), (byte)0);
											} else {
												mem.WriteU8((uint)(c.SP + 48), (byte)0);
												c.V0 = mem.ReadU16((uint)(c.FP + 60));
												c.V0 &= 4;
												if (c.V0 != 0) {
													goto BO5_HitDetection_Impl_label_22;
												}
											}
											// Only a target with a nonzero signed +62 and an FP
											// with a nonzero +64 go through the damage step.
											// Otherwise S5 stays 0.
											c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3 + 62));
											if (c.V0 != 0) {
												c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP + 64));
												if (c.V0 == 0) {
													c.S5 = 0;
												} else {
													c.S5 = 0;
													c.V0 = mem.ReadU16((uint)(c.FP + 60));
													c.V0 &= 128;
													if (c.V0 == 0) {
														// Unless bit 7 of FP's +60 is set, the hit point
														// moves to the midpoint of the two centres. S4 steps
														// back 16 bytes to the matched box, and each sum is
														// halved after adding its sign bit, which rounds
														// toward zero. Example: 100 and -5 give 95, then 47.
														c.S4 = (uint)(c.S4 - 16);
														c.V0 = mem.ReadU16((uint)(c.S4));
														c.S4 = (uint)(c.S4 + 8);
														c.A3 = mem.ReadU16((uint)(c.SP + 16));
														c.V0 = (uint)(c.S6 + c.V0);
														c.V0 <<= 16;
														c.V1 = (uint)((int)c.V0 >> 16);
														c.V0 >>= 31;
														c.V1 = (uint)(c.V1 + c.V0);
														c.V0 = mem.ReadU16((uint)(c.S4));
														c.S6 = (uint)(c.V1 >> 1);
														c.V0 = (uint)(c.A3 + c.V0);
														c.V0 <<= 16;
														c.V1 = (uint)((int)c.V0 >> 16);
														c.V0 >>= 31;
														c.V1 = (uint)(c.V1 + c.V0);
														c.V1 >>= 1;
														mem.WriteU16((uint)(c.SP + 16), (ushort)c.V1);
													}
													// V1 = ((v*2+v)*4+v)*4 = 52v, so with v = 2 the walk
													// starts 104 bytes into the node table. It follows
													// the next pointer at +0.
													c.V0 = 2148073472;
													c.V0 = mem.ReadU32((uint)(c.V0 + 29688));
													c.V1 = (uint)(c.V0 << 1);
													c.V1 = (uint)(c.V1 + c.V0);
													c.V1 <<= 2;
													c.V1 = (uint)(c.V1 + c.V0);
													c.V1 <<= 2;
													c.V0 = 2148007936;
													c.V0 = (uint)(c.V0 + 28652);
													c.S0 = (uint)(c.V1 + c.V0);
													// A zero start address skips the search. The walk
													// ends at the first match or at a null next pointer.
													if (c.S0 != 0) {
														do {
															Interrupts.Poll(c, m);
															// The first node whose +50 is 8 is taken. Its +14
															// gets 409, its edges are placed around the hit
															// point, +19 is zeroed and +50 becomes 2, so the
															// final loop advances it.
															c.V1 = mem.ReadU16((uint)(c.S0 + 50));
															c.V0 = 8;
															if (c.V1 != c.V0) {
																c.V0 = 409;
															} else {
																c.V0 = 409;
																mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
																c.RA = 2149218352;
																Random_bo5(c, m);
																c.V0 &= 7;
																// x = S6 + (rand & 7) - 13, so the edge x-3 lies
																// 16..9 before the point and the edge x+29 lies 32
																// beyond it. y uses - 10 the same way.
																c.V0 = (uint)(c.V0 - 13);
																c.V0 = (uint)(c.S6 + c.V0);
																c.V1 = (uint)(c.V0 - 3);
																c.V0 = (uint)(c.V0 + 29);
																mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V1);
																mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V1);
																mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
																mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
																c.RA = 2149218392;
																Random_bo5(c, m);
																c.V0 &= 7;
																c.A3 = mem.ReadU16((uint)(c.SP + 16));
																c.V0 = (uint)(c.V0 - 10);
																mem.WriteU8((uint)(c.S0 + 19), (byte)0);
																c.V0 = (uint)(c.A3 + c.V0);
																c.V1 = (uint)(c.V0 - 3);
																c.V0 = (uint)(c.V0 + 29);
																mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V1);
																mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V1);
																mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
																mem.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
																// The node's +38 gets one more than the larger of
																// FP's +36 and this record's +36 (S7-26).
																c.V1 = mem.ReadU16((uint)(c.FP + 36));
																c.V0 = mem.ReadU16((uint)(c.S7 - 26));
																c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
																if (c.V0 != 0) {
																	c.V0 = mem.ReadU16((uint)(c.FP + 36));
																	c.V0 = (uint)(c.V0 + 1);
																} else {
																	c.V0 = mem.ReadU16((uint)(c.S7 - 26));
																	c.V0 = (uint)(c.V0 + 1);
																}
																mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
																c.V0 = 2;
																mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
																break;
															}
															c.S0 = mem.ReadU32((uint)(c.S0));
														} while (c.S0 != 0);
													}
													// The value S5 comes from the stored routine called
													// with A0 = this record and A1 = FP. It is zeroed
													// when FP's +60 equals 4, and it is never fetched
													// when the target's +62 is 32767.
													c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP + 64));
													if (c.V0 == 0) {
														c.A3 = 32767;
													} else {
														c.A3 = 32767;
														c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3 + 62));
														if (c.V0 == c.A3) {
															c.S5 = 0;
															goto BO5_HitDetection_Impl_label_15;
														}
														c.S5 = 0;
														c.A0 = mem.ReadU32((uint)(c.SP + 40));
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32((uint)(c.V0 - 14296));
														c.A1 = c.FP;
														c.RA = 2149218572;
														ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
														c.S5 = c.V0;
														c.V1 = mem.ReadU16((uint)(c.FP + 60));
														c.V0 = 4;
														if (c.V1 == c.V0) {
															c.S5 = 0;
														}
														// The spawn below needs bit 1 of a second global
														// byte set, bit 26 (67108864) of the target's +52
														// clear and a nonzero value. A slot from another
														// 32-record range is then cleared with
														// DestroyEntity_bo5 and filled: +38 = 4, +40 a fixed
														// address, +2 and +6 the hit point, and +48 the
														// value.
														c.V0 = 2148073472;
														c.V0 = mem.ReadU8((uint)(c.V0 + 31087));
														c.V0 &= 2;
														if (c.V0 == 0) {
															c.V1 = 67108864;
															goto BO5_HitDetection_Impl_label_15;
														}
														c.V1 = 67108864;
														c.V0 = mem.ReadU32((uint)(c.S3 + 52));
														c.V0 &= c.V1;
														if (c.V0 != 0) {
															c.V0 = (uint)(c.S5 & 65535);
															goto BO5_HitDetection_Impl_label_15;
														}
														c.V0 = (uint)(c.S5 & 65535);
														if (c.V0 == 0) {
															c.V1 = (uint)(c.S5 & 65535);
															goto BO5_HitDetection_Impl_label_16;
														}
														c.V1 = (uint)(c.S5 & 65535);
														c.A0 = 2148007936;
														c.A0 = (uint)(c.A0 - 10152);
														c.A1 = (uint)(c.A0 + 6016);
														c.RA = 2149218664;
														BO5_AllocEntity(c, m);
														c.S1 = c.V0;
														if (c.S1 == 0) {
															c.V1 = (uint)(c.S5 & 65535);
															goto BO5_HitDetection_Impl_label_16;
														}
														c.V1 = (uint)(c.S5 & 65535);
														c.A0 = c.S1;
														c.RA = 2149218684;
														DestroyEntity_bo5(c, m);
														c.V0 = 4;
														mem.WriteU16((uint)(c.S1 + 38), (ushort)c.V0);
														c.V0 = 2149253120;
														c.V0 = (uint)(c.V0 - 32512);
														mem.WriteU32((uint)(c.S1 + 40), (uint)c.V0);
														mem.WriteU16((uint)(c.S1 + 2), (ushort)c.S6);
														c.A3 = mem.ReadU16((uint)(c.SP + 16));
														mem.WriteU16((uint)(c.S1 + 48), (ushort)c.S5);
														mem.WriteU16((uint)(c.S1 + 6), (ushort)c.A3);
														goto BO5_HitDetection_Impl_label_15;
													}
													c.S5 = 0;
												}
												BO5_HitDetection_Impl_label_15: ;
												c.V1 = (uint)(c.S5 & 65535);
												BO5_HitDetection_Impl_label_16: ;
												// The value 49152 (bits 15 and 14) cancels the hit
												// and sets bit 5 of the target's +72. Otherwise bit
												// 15 sets the result to 9. Failing that, when FP's
												// +66 has any of bits 6..15 (mask 65472), the first
												// of ten masks at +4288 that shares a bit with it
												// selects the result from the bytes at +4308.
												c.V0 = 49152;
												if (c.V1 == c.V0) {
													c.V0 = (uint)(c.S5 & 32768);
												} else {
													c.V0 = (uint)(c.S5 & 32768);
													if (c.V0 == 0) {
														c.A3 = 9;
													} else {
														c.A3 = 9;
														mem.WriteU8((uint)(c.SP + 48), (byte)c.A3);
														goto BO5_HitDetection_Impl_label_18;
													}
													c.S2 = mem.ReadU16((uint)(c.FP + 66));
													c.V0 = (uint)(c.S2 & 65472);
													if (c.V0 == 0) {
														c.S0 = 0;
														goto BO5_HitDetection_Impl_label_18;
													}
													c.S0 = 0;
													c.A0 = 2149056512;
													c.A0 = (uint)(c.A0 + 4288);
													c.V1 = (uint)(c.S0 & 65535);
													while (true) {
														Interrupts.Poll(c, m);
														c.V0 = (uint)(c.V1 << 1);
														c.V0 = (uint)(c.V0 + c.A0);
														c.V0 = mem.ReadU16((uint)(c.V0));
														c.V0 = (uint)(c.S2 & c.V0);
														if (c.V0 != 0) {
															c.S0 = (uint)(c.S0 + 1);
															goto BO5_HitDetection_Impl_label_17;
														}
														c.S0 = (uint)(c.S0 + 1);
														c.V0 = (uint)(c.S0 & 65535);
														c.V0 = (uint)((c.V0 < 10) ? 1 : 0);
														if (c.V0 == 0) {
															break;
														}
														c.V1 = (uint)(c.S0 & 65535);
													}
													c.V1 = (uint)(c.S0 & 65535);
													c.V0 = (uint)(c.S5 & 65535);
													goto BO5_HitDetection_Impl_label_19;
													BO5_HitDetection_Impl_label_17: ;
													c.At = 2149056512;
													c.At = (uint)(c.At + c.V1);
													c.V1 = mem.ReadU8((uint)(c.At + 4308));
													mem.WriteU8((uint)(c.SP + 48), (byte)c.V1);
													goto BO5_HitDetection_Impl_label_18;
												}
												c.V0 = mem.ReadU8((uint)(c.S3 + 72));
												c.S5 = 0;
												c.V0 |= 32;
												mem.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
												BO5_HitDetection_Impl_label_18: ;
												c.V0 = (uint)(c.S5 & 65535);
												BO5_HitDetection_Impl_label_19: ;
												// A zero value goes to label 26, where no damage is
												// applied.
												if (c.V0 == 0) {
													c.V0 = (uint)(c.S5 & 32768);
													goto BO5_HitDetection_Impl_label_26;
												}
												// Bit 15 marks an increase. The low 14 bits are
												// added to the target's +62, and the sum is capped
												// at the signed limit at +4 of its 40-byte record.
												// Example: 90 + 20 with a limit of 100 leaves 100.
												c.V0 = (uint)(c.S5 & 32768);
												if (c.V0 == 0) {
													c.V0 = (uint)(c.S5 & 16383);
												} else {
													c.V0 = (uint)(c.S5 & 16383);
													c.V1 = mem.ReadU16((uint)(c.S3 + 62));
													c.A0 = mem.ReadU16((uint)(c.S3 + 58));
													c.V1 = (uint)(c.V1 + c.V0);
													c.V0 = (uint)(c.A0 << 2);
													c.V0 = (uint)(c.V0 + c.A0);
													c.V0 <<= 3;
													mem.WriteU16((uint)(c.S3 + 62), (ushort)c.V1);
													c.A0 = 2147745792;
													c.A0 = mem.ReadU32((uint)(c.A0 - 14328));
													c.V1 <<= 16;
													c.V0 = (uint)(c.V0 + c.A0);
													c.S2 = mem.ReadU16((uint)(c.V0 + 4));
													c.V1 = (uint)((int)c.V1 >> 16);
													c.V1 = (uint)(((int)c.S2 < (int)c.V1) ? 1 : 0);
													if (c.V1 == 0) {
														goto BO5_HitDetection_Impl_label_21;
													}
													mem.WriteU16((uint)(c.S3 + 62), (ushort)c.S2);
													goto BO5_HitDetection_Impl_label_21;
												}
												// For damage, S5 keeps its low 14 bits. When the
												// target's +52 has bit 4, the stored routine is
												// called with 1797 if a global word is nonzero, else
												// with 1582 when bit 7 of FP's +106 is set, else
												// with 1656.
												c.V0 = mem.ReadU32((uint)(c.S3 + 52));
												c.V0 &= 16;
												if (c.V0 == 0) {
													c.S5 = (uint)(c.S5 & 16383);
												} else {
													c.S5 = (uint)(c.S5 & 16383);
													c.V0 = 2147745792;
													c.V0 = mem.ReadU32((uint)(c.V0 - 13920));
													if (c.V0 == 0) {
														c.A0 = 1797;
													} else {
														c.A0 = 1797;
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
														goto BO5_HitDetection_Impl_label_20;
													}
													c.V0 = mem.ReadU16((uint)(c.FP + 106));
													c.V0 &= 128;
													if (c.V0 == 0) {
														c.A0 = 1582;
													} else {
														c.A0 = 1582;
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
														goto BO5_HitDetection_Impl_label_20;
													}
													c.V0 = 2147745792;
													c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
													c.A0 = 1656;
													BO5_HitDetection_Impl_label_20: ;
													c.RA = 2149219084;
													ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
												}
												// A target value of 32766 takes no damage. Otherwise
												// +72 is graded against the value before
												// subtraction: below twice the damage ORs in 3,
												// below four times ORs in 2, and anything else ORs
												// in 1. Example: 30 with damage 10 gives 2 and
												// leaves 20.
												c.V1 = (uint)(short)mem.ReadU16((uint)(c.S3 + 62));
												c.V0 = 32766;
												if (c.V1 == c.V0) {
													c.A0 = (uint)(c.S5 & 65535);
												} else {
													c.A0 = (uint)(c.S5 & 65535);
													c.V0 = (uint)(c.A0 << 1);
													c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
													if (c.V0 != 0) {
														c.V0 = mem.ReadU8((uint)(c.S3 + 72));
														c.V0 |= 3;
													} else {
														c.V0 = (uint)(c.A0 << 2);
														c.V0 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
														if (c.V0 != 0) {
															c.V0 = mem.ReadU8((uint)(c.S3 + 72));
															c.V0 |= 2;
														} else {
															c.V0 = mem.ReadU8((uint)(c.S3 + 72));
															c.V0 |= 1;
														}
													}
													mem.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
													c.V0 = mem.ReadU16((uint)(c.S3 + 62));
													c.V0 = (uint)(c.V0 - c.S5);
													mem.WriteU16((uint)(c.S3 + 62), (ushort)c.V0);
												}
												// If FP's +66 has bit 6 and the target's +60 has bit
												// 4, a type-13 creation is placed at the hit point
												// with +36 = 192. Its +48 is set to 1 when this
												// record's signed +2 is less than the hit x.
												c.V0 = mem.ReadU16((uint)(c.FP + 66));
												c.V0 &= 64;
												if (c.V0 != 0) {
													c.V0 = mem.ReadU16((uint)(c.S3 + 60));
													c.V0 &= 16;
													if (c.V0 != 0) {
														c.A0 = 2148007936;
														c.A0 = (uint)(c.A0 - 22184);
														c.A1 = (uint)(c.A0 + 6016);
														c.RA = 2149219244;
														BO5_AllocEntity(c, m);
														c.S1 = c.V0;
														if (c.S1 == 0) {
															c.A0 = 13;
														} else {
															c.A0 = 13;
															c.A1 = mem.ReadU32((uint)(c.SP + 40));
															c.A2 = c.S1;
															c.RA = 2149219268;
															BO5_CreateEntityFromEntity(c, m);
															c.V0 = (uint)(c.S6 << 16);
															c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7 - 60));
															c.V0 = (uint)((int)c.V0 >> 16);
															c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
															if (c.V1 == 0) {
																c.V0 = 1;
															} else {
																c.V0 = 1;
																mem.WriteU16((uint)(c.S1 + 48), (ushort)c.V0);
															}
															mem.WriteU16((uint)(c.S1 + 2), (ushort)c.S6);
															c.A3 = mem.ReadU16((uint)(c.SP + 16));
															c.V0 = 192;
															mem.WriteU16((uint)(c.S1 + 6), (ushort)c.A3);
															mem.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
														}
													}
												}
												BO5_HitDetection_Impl_label_21: ;
												// A positive remaining value keeps the target. Each
												// record on its +96 ring, target first, gets FP's
												// +73 in its counter at FP's +58 index, plus one for
												// records at higher addresses; e.g. 20 gives the
												// target 20 and a later record 21. The low four bits
												// of +52 are set and +73 gets the result byte.
												c.V0 = (uint)(short)mem.ReadU16((uint)(c.S3 + 62));
												if ((int)c.V0 <= 0) {
													c.S1 = (uint)(c.S3);
												} else {
													c.S1 = (uint)(c.S3);
													c.A1 = mem.ReadU16((uint)(c.FP + 58));
													c.A2 = 4194304;
													c.V1 = (uint)(c.S1 + c.A1);
													while (true) {
														Interrupts.Poll(c, m);
														c.A0 = mem.ReadU8((uint)(c.FP + 73));
														c.V0 = (uint)((c.S3 < c.S1) ? 1 : 0);
														if (c.V0 == 0) {
															mem.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
														} else {
															mem.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
															c.V0 = (uint)(c.A0 + 1);
															mem.WriteU8((uint)(c.V1 + 109), (byte)c.V0);
														}
														c.V0 = mem.ReadU32((uint)(c.S7 - 10));
														c.V0 &= c.A2;
														if (c.V0 == 0) {
															c.V0 = mem.ReadU16((uint)(c.FP + 88));
															mem.WriteU16((uint)(c.S1 + 88), (ushort)c.V0);
														}
														c.V0 = mem.ReadU16((uint)(c.S1 + 106));
														if (c.V0 == 0) {
															c.V0 = mem.ReadU32((uint)(c.S1 + 52));
															c.V0 &= 15;
															if (c.V0 == 0) {
																c.V0 = mem.ReadU16((uint)(c.S1 + 22));
																mem.WriteU16((uint)(c.S1 + 106), (ushort)c.V0);
															}
														}
														c.V0 = mem.ReadU32((uint)(c.S1 + 52));
														c.A3 = mem.ReadU8((uint)(c.SP + 48));
														c.V0 |= 15;
														mem.WriteU8((uint)(c.S1 + 73), (byte)c.A3);
														mem.WriteU32((uint)(c.S1 + 52), (uint)c.V0);
														c.S1 = mem.ReadU32((uint)(c.S1 + 96));
														if (c.S1 == 0) {
															goto BO5_HitDetection_Impl_label_28;
														}
														if (c.S1 == c.S3) {
															break;
														}
														c.V1 = (uint)(c.S1 + c.A1);
													}
													c.V1 = (uint)(c.S1 + c.A1);
													// S7 is advanced here because label 29 skips the
													// step at label 28.
													c.S7 = (uint)(c.S7 + 188);
													goto BO5_HitDetection_Impl_label_29;
												}
											}
											// A value at or below zero, or the direct path from
											// above, removes the target.
											// BO5_PreventEntityFromRespawning is called on it, and
											// S6 points to its 40-byte table record.
											BO5_HitDetection_Impl_label_22: ;
											c.A0 = c.S3;
											c.RA = 2149219508;
											BO5_PreventEntityFromRespawning(c, m);
											c.V0 = mem.ReadU16((uint)(c.S3 + 58));
											c.A0 = 2147745792;
											c.A0 = mem.ReadU32((uint)(c.A0 - 14328));
											c.V1 = (uint)(c.V0 << 2);
											c.V1 = (uint)(c.V1 + c.V0);
											c.V1 <<= 3;
											c.V0 = mem.ReadU8((uint)(c.S3 + 72));
											c.V0 &= 128;
											// Unless bit 7 of the target's +72 is set, a stored
											// routine gets the record's +24 and +22. With bit 12
											// of +52, a global counter is raised by one only while
											// it is at most 999998, so it stops at 999999.
											if (c.V0 != 0) {
												c.S6 = (uint)(c.V1 + c.A0);
											} else {
												c.S6 = (uint)(c.V1 + c.A0);
												c.A0 = mem.ReadU16((uint)(c.S6 + 24));
												c.A1 = mem.ReadU16((uint)(c.S6 + 22));
												c.V0 = 2147745792;
												c.V0 = mem.ReadU32((uint)(c.V0 - 14264));
												c.RA = 2149219580;
												ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
												c.V0 = mem.ReadU32((uint)(c.S3 + 52));
												c.V0 &= 4096;
												if (c.V0 == 0) {
													c.V0 = 983040;
												} else {
													c.V0 = 983040;
													c.A0 = 2148073472;
													c.A0 = (uint)(c.A0 + 31732);
													c.V1 = mem.ReadU32((uint)(c.A0));
													c.V0 |= 16958;
													c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
													if (c.V0 != 0) {
														c.V0 = (uint)(c.V1 + 1);
													} else {
														c.V0 = (uint)(c.V1 + 1);
														mem.WriteU32((uint)(c.A0), (uint)c.V0);
													}
												}
											}
											// Bits 10 and 11 of +52 give a level 1..3 that picks a
											// byte from the table at +4268. A stored routine turns
											// that byte into a threshold, and a creation follows
											// only when rand & 255 is below it.
											c.V0 = mem.ReadU16((uint)(c.S3 + 52));
											c.S0 = (uint)(c.V0 & 3072);
											if (c.S0 == 0) {
												c.S1 = c.S3;
											} else {
												c.S1 = c.S3;
												c.RA = 2149219660;
												SoTN_main.rand(c, m);
												c.V1 = (uint)(c.S0 >> 10);
												c.At = 2149056512;
												c.At = (uint)(c.At + c.V1);
												c.A0 = mem.ReadU8((uint)(c.At + 4268));
												c.V1 = 2147745792;
												c.V1 = mem.ReadU32((uint)(c.V1 - 14216));
												c.S0 = (uint)(c.V0 & 255);
												c.RA = 2149219696;
												ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
												c.S0 = (uint)(((int)c.S0 < (int)c.V0) ? 1 : 0);
												if (c.S0 == 0) {
													c.S1 = c.S3;
												} else {
													c.S1 = c.S3;
													c.A0 = 2148007936;
													c.A0 = (uint)(c.A0 - 22184);
													c.A1 = (uint)(c.A0 + 6016);
													c.RA = 2149219724;
													BO5_AllocEntity(c, m);
													c.S1 = c.V0;
													if (c.S1 == 0) {
														c.S5 = 0;
													} else {
														c.S5 = 0;
														// Kind 5 draws rand & 4095 and walks (threshold,
														// value) pairs of u16 from +4384 until a threshold
														// is not below the draw. Example: thresholds 1000
														// and 3000 with a draw of 1500 take the value after
														// 3000.
														c.V1 = mem.ReadU16((uint)(c.SP + 24));
														c.V0 = 5;
														if (c.V1 == c.V0) {
															c.S0 = 2149056512;
															c.S0 = (uint)(c.S0 + 4384);
															c.RA = 2149219768;
															SoTN_main.rand(c, m);
															c.V1 = (uint)(c.V0 & 4095);
															while (true) {
																Interrupts.Poll(c, m);
																c.V0 = mem.ReadU16((uint)(c.S0));
																c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
																if (c.V0 == 0) {
																	c.S0 = (uint)(c.S0 + 2);
																	break;
																}
																c.S0 = (uint)(c.S0 + 2);
																c.S0 = (uint)(c.S0 + 2);
															}
														} else {
															// Otherwise a stored routine given the table record
															// returns flags. With bit 6, S2 comes from +26 (371
															// becomes 362 when a global word is zero) and,
															// except in that case, S5 is loaded from the +3468
															// table. With bit 5, S2 comes from +28. With
															// neither, the return value indexes the u16 table at
															// +4320.
															c.V0 = 2147745792;
															c.V0 = mem.ReadU32((uint)(c.V0 - 14212));
															c.A0 = c.S6;
															c.RA = 2149219820;
															ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
															c.V1 = c.V0;
															c.V0 = (uint)(c.V1 & 64);
															if (c.V0 == 0) {
																c.S2 = c.V1;
															} else {
																c.S2 = c.V1;
																c.S2 = mem.ReadU16((uint)(c.S6 + 26));
																c.V0 = 371;
																c.V1 = (uint)(c.S2 & 65535);
																if (c.V1 == c.V0) {
																	c.V0 = 2147745792;
																	c.V0 = mem.ReadU32((uint)(c.V0 - 16928));
																	if (c.V0 == 0) {
																		c.S2 = 362;
																		goto BO5_HitDetection_Impl_label_24;
																	}
																}
																c.V0 = mem.ReadU16((uint)(c.S3 + 58));
																c.V0 <<= 1;
																c.At = 2149056512;
																c.At = (uint)(c.At + c.V0);
																c.S5 = mem.ReadU16((uint)(c.At + 3468));
																c.V0 = (uint)(c.S2 & 65535);
																goto BO5_HitDetection_Impl_label_25;
															}
															c.V0 = (uint)(c.V1 & 32);
															if (c.V0 == 0) {
																c.V0 = (uint)(c.S2 & 65535);
																goto BO5_HitDetection_Impl_label_23;
															}
															c.V0 = (uint)(c.S2 & 65535);
															c.S2 = mem.ReadU16((uint)(c.S6 + 28));
															c.V0 = (uint)(c.S2 & 65535);
															goto BO5_HitDetection_Impl_label_25;
														}
														c.S2 = mem.ReadU16((uint)(c.S0));
														c.V0 = (uint)(c.S2 & 65535);
														goto BO5_HitDetection_Impl_label_25;
														BO5_HitDetection_Impl_label_23: ;
														c.V0 <<= 1;
														c.At = 2149056512;
														c.At = (uint)(c.At + c.V0);
														c.S2 = mem.ReadU16((uint)(c.At + 4320));
														BO5_HitDetection_Impl_label_24: ;
														c.V0 = (uint)(c.S2 & 65535);
														BO5_HitDetection_Impl_label_25: ;
														// Values of 128 and up lose 128 and use A0 = 10
														// instead of 3; e.g. 130 becomes 2 with A0 = 10. The
														// new entity then gets S5 at +148, the value at +48
														// and a fixed word at +12.
														c.V0 = (uint)((c.V0 < 128) ? 1 : 0);
														if (c.V0 != 0) {
															c.A0 = 3;
														} else {
															c.A0 = 3;
															c.S2 = (uint)(c.S2 - 128);
															c.A0 = 10;
														}
														c.A1 = mem.ReadU32((uint)(c.SP + 40));
														c.A2 = c.S1;
														c.RA = 2149220008;
														BO5_CreateEntityFromEntity(c, m);
														c.V1 = 4294705152;
														c.V1 |= 32768;
														c.V0 = (uint)(c.S5 & 65535);
														mem.WriteU32((uint)(c.S1 + 148), (uint)c.V0);
														mem.WriteU16((uint)(c.S1 + 48), (ushort)c.S2);
														mem.WriteU32((uint)(c.S1 + 12), (uint)c.V1);
													}
													c.S1 = c.S3;
												}
											}
											// Removal marks every record on the target's +96 ring.
											// Its +52 is ORed with 0x10C100 and ANDed with
											// 0xDFFFFFFF, which clears bit 29. +106 is filled from
											// +22 when it is zero, the low four bits of +52 are
											// set, and +73 gets the result byte.
											c.A1 = 1048576;
											c.A1 |= 49408;
											c.A0 = 3758030848;
											c.A0 |= 65535;
											do {
												Interrupts.Poll(c, m);
												c.V0 = mem.ReadU32((uint)(c.S1 + 52));
												c.V1 = mem.ReadU16((uint)(c.S1 + 106));
												c.V0 |= c.A1;
												c.V0 &= c.A0;
												if (c.V1 != 0) {
													mem.WriteU32((uint)(c.S1 + 52), (uint)c.V0);
												} else {
													mem.WriteU32((uint)(c.S1 + 52), (uint)c.V0);
													c.V0 = mem.ReadU16((uint)(c.S1 + 22));
													mem.WriteU16((uint)(c.S1 + 106), (ushort)c.V0);
												}
												c.V0 = mem.ReadU32((uint)(c.S1 + 52));
												c.A3 = mem.ReadU8((uint)(c.SP + 48));
												c.V0 |= 15;
												mem.WriteU8((uint)(c.S1 + 73), (byte)c.A3);
												mem.WriteU32((uint)(c.S1 + 52), (uint)c.V0);
												c.S1 = mem.ReadU32((uint)(c.S1 + 96));
												if (c.S1 == 0) {
													goto BO5_HitDetection_Impl_label_28;
												}
											} while (c.S1 != c.S3);
											// As above, S7 is advanced here because label 29 skips
											// label 28.
											c.S7 = (uint)(c.S7 + 188);
											goto BO5_HitDetection_Impl_label_29;
											BO5_HitDetection_Impl_label_26: ;
											// With no damage, the target's +72 gets bit 4 when its
											// low four bits are clear. If the target's +52 has bit
											// 4 and FP's +64 is nonzero, the stored routine is
											// called with 1553.
											c.V1 = mem.ReadU8((uint)(c.S3 + 72));
											c.V0 = (uint)(c.V1 & 15);
											if (c.V0 != 0) {
												c.V0 = (uint)(c.V1 | 16);
											} else {
												c.V0 = (uint)(c.V1 | 16);
												mem.WriteU8((uint)(c.S3 + 72), (byte)c.V0);
											}
											c.V0 = mem.ReadU32((uint)(c.S3 + 52));
											c.V0 &= 16;
											if (c.V0 == 0) {
												c.S1 = c.S3;
											} else {
												c.S1 = c.S3;
												c.V0 = (uint)(short)mem.ReadU16((uint)(c.FP + 64));
												if (c.V0 != 0) {
													c.V0 = 2147745792;
													c.V0 = mem.ReadU32((uint)(c.V0 - 14372));
													c.A0 = 1553;
													c.RA = 2149220220;
													ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
												}
											}
											// Each ring record gets the same counter stamp as on
											// damage. The exception is a ring record whose +62 is
											// not 32767 while this record's +62 is 32767. The loop
											// also ends on a null link.
											c.A1 = mem.ReadU16((uint)(c.FP + 58));
											do {
												Interrupts.Poll(c, m);
												c.V1 = (uint)(short)mem.ReadU16((uint)(c.S7));
												c.A3 = 32767;
												if (c.V1 == c.A3) {
													c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 62));
													if (c.V0 != c.V1) {
														goto BO5_HitDetection_Impl_label_27;
													}
												}
												c.V1 = (uint)(c.S1 + c.A1);
												c.A0 = mem.ReadU8((uint)(c.FP + 73));
												c.V0 = (uint)((c.S3 < c.S1) ? 1 : 0);
												if (c.V0 == 0) {
													mem.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
												} else {
													mem.WriteU8((uint)(c.V1 + 109), (byte)c.A0);
													c.V0 = (uint)(c.A0 + 1);
													mem.WriteU8((uint)(c.V1 + 109), (byte)c.V0);
												}
												BO5_HitDetection_Impl_label_27: ;
												c.S1 = mem.ReadU32((uint)(c.S1 + 96));
											} while (c.S1 != 0 && c.S1 != c.S3);
										}
									}
								}
							}
						}
					}
					BO5_HitDetection_Impl_label_28: ;
					// Moves to the next record, stepping both S7 and the saved pointer at SP+40 by
					// 188.
					c.S7 = (uint)(c.S7 + 188);
					BO5_HitDetection_Impl_label_29: ;
					c.A3 = mem.ReadU32((uint)(c.SP + 40));
					c.V0 = 2148007936;
					c.V0 = (uint)(c.V0 - 16168);
					c.A3 = (uint)(c.A3 + 188);
					c.V0 = (uint)((c.A3 < c.V0) ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
				}
				mem.WriteU32((uint)(c.SP + 40), (uint)c.A3);
			}
			// This final pass walks the 52-byte node list from the same index. Each node whose +50
			// is not 8 takes bytes for its step from the tables at +4272 and +4280 into +12/+36
			// and +13/+25, and the same values plus 32 into +24/+48 and +37/+49.
			c.V0 = 2148073472;
			c.V0 = mem.ReadU32((uint)(c.V0 + 29688));
			c.V1 = (uint)(c.V0 << 1);
			c.V1 = (uint)(c.V1 + c.V0);
			c.V1 <<= 2;
			c.V1 = (uint)(c.V1 + c.V0);
			c.V1 <<= 2;
			c.V0 = 2148007936;
			c.V0 = (uint)(c.V0 + 28652);
			c.S0 = (uint)(c.V1 + c.V0);
			if (c.S0 == 0) {
				c.A1 = 8;
			} else {
				c.A1 = 8;
				do {
					Interrupts.Poll(c, m);
					c.V0 = mem.ReadU16((uint)(c.S0 + 50));
					if (c.V0 != c.A1) {
						c.A3 = mem.ReadU8((uint)(c.S0 + 19));
						mem.WriteU8((uint)(c.SP + 48), (byte)c.A3);
						c.A0 = mem.ReadU8((uint)(c.SP + 48));
						c.At = 2149056512;
						c.At = (uint)(c.At + c.A0);
						c.V0 = mem.ReadU8((uint)(c.At + 4272));
						c.V1 = (uint)(c.V0 + 32);
						mem.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
						mem.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
						mem.WriteU8((uint)(c.S0 + 48), (byte)c.V1);
						mem.WriteU8((uint)(c.S0 + 24), (byte)c.V1);
						c.At = 2149056512;
						c.At = (uint)(c.At + c.A0);
						c.V0 = mem.ReadU8((uint)(c.At + 4280));
						// The step index at +19 then rises by one. Reaching 7 sets +50 back to 8,
						// so steps 0..6 are shown and the node can be taken again.
						c.A3 = (uint)(c.A3 + 1);
						mem.WriteU8((uint)(c.SP + 48), (byte)c.A3);
						c.V1 = (uint)(c.V0 + 32);
						mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
						mem.WriteU8((uint)(c.S0 + 13), (byte)c.V0);
						mem.WriteU8((uint)(c.S0 + 49), (byte)c.V1);
						mem.WriteU8((uint)(c.S0 + 37), (byte)c.V1);
						c.V0 = mem.ReadU8((uint)(c.SP + 48));
						c.V0 = (uint)((c.V0 < 7) ? 1 : 0);
						if (c.V0 == 0) {
							mem.WriteU16((uint)(c.S0 + 50), (ushort)c.A1);
						} else {
							c.A3 = mem.ReadU8((uint)(c.SP + 48));
							mem.WriteU8((uint)(c.S0 + 19), (byte)c.A3);
						}
					}
					// Moves to the next node through the pointer at +0, and a null pointer ends
					// the walk.
					c.S0 = mem.ReadU32((uint)(c.S0));
				} while (c.S0 != 0);
			}
			// Restores the saved registers and releases the 96-byte frame, mirroring the prologue.
			c.RA = mem.ReadU32((uint)(c.SP + 92));
			c.FP = mem.ReadU32((uint)(c.SP + 88));
			c.S7 = mem.ReadU32((uint)(c.SP + 84));
			c.S6 = mem.ReadU32((uint)(c.SP + 80));
			c.S5 = mem.ReadU32((uint)(c.SP + 76));
			c.S4 = mem.ReadU32((uint)(c.SP + 72));
			c.S3 = mem.ReadU32((uint)(c.SP + 68));
			c.S2 = mem.ReadU32((uint)(c.SP + 64));
			c.S1 = mem.ReadU32((uint)(c.SP + 60));
			c.S0 = mem.ReadU32((uint)(c.SP + 56));
			c.SP = (uint)(c.SP + 96);
		}
	}
}
