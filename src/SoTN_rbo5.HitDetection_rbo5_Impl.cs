/*
 * Runs one pass of hit detection over fixed arrays of 188-byte slots. The first loop caches, for
 * the 48 slots from 2147942400+13272, a flag word at 528482304 and, just after it at +192, a
 * 16-byte box per slot. The second loop visits 128 slots from 2147942400+25304. For each active
 * one it ages its per-hitter cooldown bytes and tests its box against the cached ones. On a hit it
 * applies effects, damage or healing to the slot named by its +92 pointer (or to itself), and
 * kills that slot, maybe spawning a drop, when its +62 value falls to zero or below. A last walk
 * steps the effect nodes claimed here and frees each after seven steps.
 */
namespace Recompiled
{
	using ZalriVel.Runtime.Context;
	using ZalriVel.Runtime.Dispatch;
	using ZalriVel.Runtime.Memory;
	using System.Runtime.CompilerServices;
	using static ZalriVel.Runtime.Dispatch.Dispatcher;
	using static ZalriVel.Runtime.Interrupts;
	using static SoTN_main;

	public static partial class SoTN_rbo5
	{
		/// <summary>
		/// Works only through registers in c and memory in m. Nothing is returned. Callee-saved
		/// registers come back unchanged because they are stored in the 96-byte frame on entry and
		/// reloaded just before SP is restored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void HitDetection_rbo5_Impl(CpuContext c, IMemory m)
		{
			// The cast throws InvalidCastException when m is any IMemory other than PSMemory.
			PSMemory mem = (PSMemory)m;

			// Frame layout: SP+56..92 hold the saved registers. SP+16 holds the target's Y, SP+24
			// is scratch and later the hit kind, SP+32 the target width minus one, SP+40 the
			// current slot address, and SP+48 the result byte written onto struck parts.
			c.SP -= 96;
			// A2 walks the flag words. S4 walks the boxes at +192, which is exactly 48 words × 4
			// bytes past the flags, so the two arrays sit back to back.
			c.A2 = 528482304;
			mem.WriteU32(c.SP + 72, c.S4);
			c.S4 = 528482304;
			c.S4 |= 192;
			// A3 is the first cached slot. Its address is kept in SP+40 so the loop end can
			// advance it.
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
			if (c.V0 == 0)
			{
				mem.WriteU32(c.SP + 40, c.A3);
			}
			else
			{
				mem.WriteU32(c.SP + 40, c.A3);
				// A1 points at slot+71, so A1-11 is +60 (flags), A1-69 is +2 (X), A1-51 is +20,
				// A1-55 is +16, A1-65 is +6, A1-53 is +18, A1-1 is +70 (width) and A1 itself is
				// +71 (height).
				c.A1 = c.A3 + 71;
				while (true)
				{
					Poll(c, m);
					// A zero +60 value leaves a zero flag word, and the box slot is still skipped,
					// so flag index and box index stay in step.
					c.V0 = mem.ReadU16(c.A1 - 11);
					if (c.V0 == 0)
					{
						mem.WriteU32(c.A2, c.V0);
					}
					else
					{
						mem.WriteU32(c.A2, c.V0);
						// When bit 128 is set, the flag stays nonzero but no box is written. The
						// hitter loop treats such a flag as an immediate hit without testing
						// overlap.
						c.V0 &= 128;
						if (c.V0 == 0)
						{
							// X is first stored raw, then overwritten with X plus the +16 offset.
							// The offset is subtracted instead when the +20 half-word is nonzero.
							c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69);
							mem.WriteU32(c.S4, c.V1);
							c.V0 = mem.ReadU16(c.A1 - 51);
							if (c.V0 != 0)
							{
								c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55);
								c.V0 = c.V1 - c.V0;
							}
							else
							{
								c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55);
								c.V0 += c.V1;
							}
							mem.WriteU32(c.S4, c.V0);
							// Y is the +6 value plus the +18 offset, kept in S3 for the box
							// record.
							c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65);
							c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53);
							c.V0 = mem.ReadU32(c.S4);
							c.V0 += 32;
							// The unsigned test of X+32 < 321 accepts X from -32 to 288. For X =
							// -40, X+32 wraps to a huge unsigned value and fails.
							c.V0 = (c.V0 < 321) ? 1u : 0u;
							if (c.V0 == 0)
							{
								c.S3 = c.A0 + c.V1;
							}
							else
							{
								c.S3 = c.A0 + c.V1;
								c.V0 = c.S3 + 32;
								// In the same way, Y+32 < 289 accepts Y from -32 to 256.
								c.V0 = (c.V0 < 289) ? 1u : 0u;
								if (c.V0 != 0)
								{
									// Both size bytes must be nonzero. A zero width or height
									// yields no box.
									c.V1 = mem.ReadU8(c.A1 - 1);
									if (c.V1 != 0)
									{
										c.V0 = mem.ReadU8(c.A1);
										if (c.V0 != 0)
										{
											goto L_StoreHitbox_;
										}
									}
								}
							}
							// A slot that fails any test gets a zero flag, so later checks never
							// read its stale box.
							mem.WriteU32(c.A2, 0);
							goto L_SkipHitbox_;
							// Box record layout is {X, width, Y, height}, one word each. S4 ends
							// on the next record.
							L_StoreHitbox_:
							c.S4 += 4;
							mem.WriteU32(c.S4, c.V1);
							c.S4 += 4;
							mem.WriteU32(c.S4, c.S3);
							c.V0 = mem.ReadU8(c.A1);
							c.S4 += 4;
							mem.WriteU32(c.S4, c.V0);
							c.S4 += 4;
							goto L_NextHitbox_;
						}
					}
					// A skipped slot still moves S4 by a full 16 bytes, keeping it aligned with
					// A2.
					L_SkipHitbox_:
					c.S4 += 16;
					L_NextHitbox_:
					c.A2 += 4;
					// The stride is 188 and the bound is base+22296, so (22296-13272)/188 = 48
					// slots are cached.
					c.A1 += 188;
					c.A3 = mem.ReadU32(c.SP + 40);
					c.V0 = 2147942400;
					c.V0 += 22296;
					c.A3 += 188;
					c.V0 = (c.A3 < c.V0) ? 1u : 0u;
					if (c.V0 == 0)
					{
						break;
					}
					mem.WriteU32(c.SP + 40, c.A3);
				}
				mem.WriteU32(c.SP + 40, c.A3);
			}
			// Second pass over the targets. The bound at 2148007936-16168 gives (24064)/188 = 128
			// slots.
			c.A3 = 2147942400;
			c.A3 += 25304;
			c.V0 = 1;
			if (c.V0 == 0)
			{
				mem.WriteU32(c.SP + 40, c.A3);
			}
			else
			{
				mem.WriteU32(c.SP + 40, c.A3);
				// S7 = slot+62, so S7-2 is +60 (hit flags), S7-10 is +52 (state word), S7+8/+9 are
				// the sizes, S7 is +62, S7+2 is +64, S7+6 is +68, S7+10 is +72 and S7+30 is +92.
				c.S7 = c.A3 + 62;
				while (true)
				{
					Poll(c, m);
					// A slot needs nonzero +60 flags and both size bytes to take part. Otherwise
					// it is skipped entirely.
					c.S5 = mem.ReadU16(c.S7 - 2);
					if (c.S5 != 0)
					{
						c.V0 = mem.ReadU8(c.S7 + 8);
						if (c.V0 != 0)
						{
							c.V0 = mem.ReadU8(c.S7 + 9);
							if (c.V0 != 0)
							{
								// Bit 256 of the +52 word also skips the slot, and then its
								// cooldown bytes are not aged either.
								c.V0 = mem.ReadU32(c.S7 - 10);
								c.V0 &= 256;
								if (c.V0 != 0)
								{
									c.S0 = 0;
								}
								else
								{
									c.S0 = 0;
									// Ages the 11 cooldown bytes at slot+109..+119: each nonzero
									// byte drops by one. For example, 3 becomes 2, while 0 stays
									// 0.
									do
									{
										Poll(c, m);
										c.A3 = mem.ReadU32(c.SP + 40);
										c.V0 = c.S0 & 65535;
										c.V1 = c.A3 + c.V0;
										c.V0 = mem.ReadU8(c.V1 + 109);
										if (c.V0 == 0)
										{
											c.S0 += 1;
										}
										else
										{
											c.S0 += 1;
											c.V0 = mem.ReadU8(c.V1 + 109);
											c.V0 -= 1;
											mem.WriteU8(c.V1 + 109, (byte)c.V0);
										}
										c.V0 = c.S0 & 65535;
										c.V0 = (c.V0 < 11) ? 1u : 0u;
									} while (c.V0 != 0);
									// X is rebuilt the same way as in the first pass and ends up
									// in S6. The block labelled L_DamageFlagged_ below is entered
									// only by a jump from the hitter loop.
									c.V0 = mem.ReadU16(c.S7 - 42);
									c.S6 = mem.ReadU16(c.S7 - 60);
									if (c.V0 == 0)
									{
										goto L_AddOffsetX_;
									}
									c.V0 = mem.ReadU16(c.S7 - 46);
									c.V0 = c.S6 - c.V0;
									goto L_StorePosX_;
									// Reached when a hitter's flag has bit 128 set. A3 already
									// holds 255, which becomes the result byte. The hitter's +106
									// value, masked to 7 bits, is recorded at target+68, and the
									// remaining hitters are skipped.
									L_DamageFlagged_:
									Poll(c, m);
									c.V0 = mem.ReadU16(c.FP + 106);
									mem.WriteU8(c.SP + 48, (byte)c.A3);
									c.V0 &= 127;
									mem.WriteU16(c.S7 + 6, (ushort)c.V0);
									goto L_CheckPlayer_;
									L_AddOffsetX_:
									c.V0 = mem.ReadU16(c.S7 - 46);
									c.V0 = c.S6 + c.V0;
									// S6 holds the target X for every later overlap test and spawn
									// position.
									L_StorePosX_:
									c.S6 = c.V0;
									// (X+31)&65535 < 319 accepts X from -31 to 287. X = 288 gives
									// 319 and fails.
									c.V0 = c.S6 + 31;
									c.V0 &= 65535;
									c.A0 = mem.ReadU16(c.S7 - 56);
									c.V1 = mem.ReadU16(c.S7 - 44);
									c.V0 = (c.V0 < 319) ? 1u : 0u;
									c.A0 += c.V1;
									// An off-screen target goes straight to the next slot after
									// its cooldowns have been aged.
									if (c.V0 == 0)
									{
										mem.WriteU16(c.SP + 16, (ushort)c.A0);
										goto L_NextEntity_;
									}
									// The same test on Y accepts -31 to 255. SP+16 keeps Y for the
									// overlap tests.
									mem.WriteU16(c.SP + 16, (ushort)c.A0);
									c.V0 = c.A0 + 31;
									c.V0 &= 65535;
									c.V0 = (c.V0 < 287) ? 1u : 0u;
									if (c.V0 == 0)
									{
										// S2 holds bits 1..5 of the target's flags. A hitter
										// counts only when its flag word shares one of these bits,
										// so zero means no slot hitter is tested.
										c.S2 = c.S5 & 62;
										goto L_NextEntity_;
									}
									c.S2 = c.S5 & 62;
									// SP+48 = 0 means no hit yet. S3 and SP+32 hold height-1 and
									// width-1, the half-extents used by the overlap tests.
									mem.WriteU8(c.SP + 48, (byte)0);
									c.V0 = mem.ReadU8(c.S7 + 9);
									c.V1 = mem.ReadU8(c.S7 + 8);
									c.S3 = c.V0 - 1;
									c.V1 -= 1;
									if (c.S2 == 0)
									{
										mem.WriteU32(c.SP + 32, c.V1);
									}
									else
									{
										mem.WriteU32(c.SP + 32, c.V1);
										// Hitters are slots 1..47. A2 starts at flag word 1 (+4),
										// S4 at box 1 (+208), FP at slot base+13460, and S1 =
										// FP+72. Slot 0 is handled separately as the player.
										c.A2 = 528482304;
										c.A2 |= 4;
										c.S4 = 528482304;
										c.FP = 2147942400;
										c.FP += 13460;
										c.V0 = 1;
										if (c.V0 == 0)
										{
											c.S4 |= 208;
										}
										else
										{
											c.S4 |= 208;
											c.S1 = c.FP + 72;
											while (true)
											{
												Poll(c, m);
												// The hitter's cached flag word must share a bit
												// with the target's mask in S2.
												c.V1 = mem.ReadU32(c.A2);
												c.V0 = c.S2 & 65535;
												c.V0 &= c.V1;
												if (c.V0 != 0)
												{
													// S1-14 is the hitter's +58 value, used as an index
													// into the target's cooldown bytes. A nonzero byte
													// means this hitter is ignored until it counts down.
													c.V0 = mem.ReadU16(c.S1 - 14);
													c.A3 = mem.ReadU32(c.SP + 40);
													c.V0 = c.A3 + c.V0;
													c.V0 = mem.ReadU8(c.V0 + 109);
													if (c.V0 != 0)
													{
														c.V0 = c.V1 & 128;
													}
													else
													{
														c.V0 = c.V1 & 128;
														if (c.V0 != 0)
														{
															c.A3 = 255;
															goto L_DamageFlagged_;
														}
														c.A3 = 255;
														// Overlap on X: with sum = (targetW-1)+hitterW and
														// dx = hitterX-targetX, a hit needs (dx+sum) as 16
														// bits to be at most 2*sum, i.e. -sum ≤ dx ≤ sum.
														// With sum 11: dx -11 gives 0 (hit), dx 12 gives 23
														// > 22 (miss), and dx -12 wraps to 65535 (miss).
														c.V0 = mem.ReadU16(c.S4);
														c.S4 += 4;
														c.V1 = mem.ReadU32(c.S4);
														c.A3 = mem.ReadU32(c.SP + 32);
														c.V1 = c.A3 + c.V1;
														c.V0 -= c.S6;
														c.V0 += c.V1;
														mem.WriteU16(c.SP + 24, (ushort)c.V0);
														c.V0 = mem.ReadU16(c.SP + 24);
														c.V1 <<= 1;
														c.V0 = (c.V1 < c.V0) ? 1u : 0u;
														// Each exit from a hitter adds up to exactly 16
														// bytes to S4: an X miss adds 4+4+8, and a Y miss
														// adds 4+4+4+4.
														if (c.V0 != 0)
														{
															c.S4 += 4;
														}
														else
														{
															c.S4 += 4;
															c.V0 = mem.ReadU16(c.S4);
															c.S4 += 4;
															c.V1 = mem.ReadU32(c.S4);
															c.A3 = mem.ReadU16(c.SP + 16);
															c.V1 = c.S3 + c.V1;
															c.V0 -= c.A3;
															c.V0 += c.V1;
															mem.WriteU16(c.SP + 24, (ushort)c.V0);
															c.V0 = mem.ReadU16(c.SP + 24);
															c.V1 <<= 1;
															c.V0 = (c.V1 < c.V0) ? 1u : 0u;
															if (c.V0 != 0)
															{
																c.S4 += 4;
															}
															else
															{
																c.S4 += 4;
																// A0 = hitter+106 (S1+34). The 7-bit kind is kept in
																// S0 for target+68.
																c.A0 = mem.ReadU16(c.S1 + 34);
																c.V0 = mem.ReadU32(c.S1 - 20);
																c.V1 = mem.ReadU32(c.S7 - 10);
																c.V0 &= c.V1;
																c.V1 = 1048576;
																c.V0 &= c.V1;
																// When both the hitter's and the target's +52 words
																// have bit 1048576, the hit still counts but nothing
																// is written into the hitter.
																if (c.V0 != 0)
																{
																	c.S0 = c.A0 & 127;
																}
																else
																{
																	c.S0 = c.A0 & 127;
																	// The hitter records the target address at its +184
																	// and 3 at its +72 when target flag 8 is set, else
																	// 1.
																	c.A3 = mem.ReadU32(c.SP + 40);
																	c.V0 = c.S5 & 8;
																	if (c.V0 == 0)
																	{
																		mem.WriteU32(c.S1 + 112, c.A3);
																	}
																	else
																	{
																		mem.WriteU32(c.S1 + 112, c.A3);
																		c.A3 = 3;
																		mem.WriteU8(c.S1, (byte)c.A3);
																		goto L_CheckElement_;
																	}
																	c.V0 = 1;
																	mem.WriteU8(c.S1, (byte)c.V0);
																	L_CheckElement_:
																	c.V0 = c.S0 & 65535;
																	c.A3 = 3;
																	if (c.V0 != c.A3)
																	{
																		c.V1 = c.S0 & 65535;
																	}
																	else
																	{
																		c.V1 = c.S0 & 65535;
																		c.V0 = mem.ReadU32(c.S7 - 10);
																		c.V0 &= 32768;
																		if (c.V0 == 0)
																		{
																			c.V0 = 4;
																			goto L_CheckElementFour_;
																		}
																		c.V0 = 4;
																		c.V0 = 2147745792;
																		c.V0 = mem.ReadU32(c.V0 - 14372);
																		c.A0 = 1553;
																		c.RA = 2149277920;
																		Call(c, m, c.V0);
																		c.V0 = 2;
																		mem.WriteU8(c.S1, (byte)c.V0);
																		c.V1 = c.S0 & 65535;
																	}
																	c.V0 = 4;
																	L_CheckElementFour_:
																	if (c.V1 != c.V0)
																	{
																		c.A3 = 255;
																		goto L_StoreElement_;
																	}
																	c.A3 = 255;
																	c.V0 = mem.ReadU32(c.S7 - 10);
																	c.V0 &= 16384;
																	if (c.V0 == 0)
																	{
																		goto L_StoreElement_;
																	}
																	c.V0 = 2147745792;
																	c.V0 = mem.ReadU32(c.V0 - 14372);
																	c.A0 = 1553;
																	c.RA = 2149277984;
																	Call(c, m, c.V0);
																	c.V0 = 2;
																	mem.WriteU8(c.S1, (byte)c.V0);
																}
																c.A3 = 255;
																// The first hitter that lands ends the search: its
																// kind goes to target+68 and the result byte becomes
																// 255.
																L_StoreElement_:
																mem.WriteU16(c.S7 + 6, (ushort)c.S0);
																mem.WriteU8(c.SP + 48, (byte)c.A3);
																goto L_CheckPlayer_;
															}
															// Y miss: S4 was already moved three times, so only
															// A2 advances here.
															c.A2 += 4;
															goto L_NextAttacker_;
														}
														c.A2 += 4;
														c.S4 += 8;
														goto L_NextAttacker_;
													}
												}
												// A filtered or cooled-down hitter skips its whole
												// 16-byte box.
												c.A2 += 4;
												c.S4 += 16;
												L_NextAttacker_:
												c.FP += 188;
												c.V0 = 2147942400;
												c.V0 += 22296;
												c.V0 = (c.FP < c.V0) ? 1u : 0u;
												if (c.V0 == 0)
												{
													break;
												}
												c.S1 += 188;
											}
											c.S1 += 188;
										}
									}
									// The player check runs only with target flag bit 1 and when
									// no slot hitter landed. Otherwise a set result jumps straight
									// to the hit handling.
									L_CheckPlayer_:
									c.V0 = c.S5 & 1;
									if (c.V0 != 0)
									{
										c.V0 = mem.ReadU8(c.SP + 48);
										if (c.V0 != 0)
										{
											c.A2 = 528482304;
											goto L_ApplyHit_;
										}
										// The player is slot 0: flag word at 528482304, box at
										// +192, and slot at base+13272. base+13330 is its +58
										// cooldown index.
										c.A2 = 528482304;
										c.FP = 2147942400;
										c.FP += 13272;
										c.V0 = 2147942400;
										c.V0 = mem.ReadU16(c.V0 + 13330);
										c.A3 = mem.ReadU32(c.SP + 40);
										c.S4 = 528482304;
										c.V0 = c.A3 + c.V0;
										c.V0 = mem.ReadU8(c.V0 + 109);
										if (c.V0 != 0)
										{
											c.S4 |= 192;
										}
										else
										{
											c.S4 |= 192;
											// Bit 1 of the player's cached flag word is required.
											// The overlap tests then read the box words at
											// +192..+204 directly.
											c.V0 = mem.ReadU32(c.A2);
											c.V0 &= 1;
											if (c.V0 != 0)
											{
												c.V0 = mem.ReadU16(c.S4);
												c.S4 = 528482304;
												c.V1 = 528482304;
												c.V1 = mem.ReadU32(c.V1 + 196);
												c.A3 = mem.ReadU32(c.SP + 32);
												c.V1 = c.A3 + c.V1;
												c.V0 -= c.S6;
												c.V0 += c.V1;
												mem.WriteU16(c.SP + 24, (ushort)c.V0);
												c.V0 = mem.ReadU16(c.SP + 24);
												c.V1 <<= 1;
												c.V0 = (c.V1 < c.V0) ? 1u : 0u;
												if (c.V0 != 0)
												{
													c.S4 |= 200;
												}
												else
												{
													c.S4 |= 200;
													c.V0 = mem.ReadU16(c.S4);
													c.S4 = 528482304;
													c.V1 = 528482304;
													c.V1 = mem.ReadU32(c.V1 + 204);
													c.A3 = mem.ReadU16(c.SP + 16);
													c.V1 = c.S3 + c.V1;
													c.V0 -= c.A3;
													c.V0 += c.V1;
													mem.WriteU16(c.SP + 24, (ushort)c.V0);
													c.V0 = mem.ReadU16(c.SP + 24);
													c.V1 <<= 1;
													c.V0 = (c.V1 < c.V0) ? 1u : 0u;
													if (c.V0 != 0)
													{
														c.S4 |= 208;
													}
													else
													{
														c.S4 |= 208;
														// When the target's +64 value is nonzero and greater
														// than the player's +62, the player records the
														// target at +184, 1 or 3 at +72, and copies target
														// +66 and +64 into its +68 and +62.
														c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2);
														if (c.V1 != 0)
														{
															c.V0 = 2147942400;
															c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334);
															c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
															if (c.V0 == 0)
															{
																c.V0 = c.S5 & 8;
															}
															else
															{
																c.V0 = c.S5 & 8;
																c.A3 = mem.ReadU32(c.SP + 40);
																c.At = 2147942400;
																mem.WriteU32(c.At + 13456, c.A3);
																if (c.V0 == 0)
																{
																	c.A3 = 3;
																}
																else
																{
																	c.A3 = 3;
																	c.At = 2147942400;
																	mem.WriteU8(c.At + 13344, (byte)c.A3);
																	goto L_StorePlayerHit_;
																}
																c.V0 = 1;
																c.At = 2147942400;
																mem.WriteU8(c.At + 13344, (byte)c.V0);
																L_StorePlayerHit_:
																c.V0 = mem.ReadU16(c.S7 + 4);
																mem.WriteU16(c.FP + 68, (ushort)c.V0);
																c.V0 = mem.ReadU16(c.S7 + 2);
																mem.WriteU16(c.FP + 62, (ushort)c.V0);
															}
														}
														// A player hit sets the result to 255, target+72 to
														// 128 and target+68 to the player's masked +106
														// kind.
														c.A3 = 255;
														mem.WriteU8(c.SP + 48, (byte)c.A3);
														c.V1 = mem.ReadU16(c.FP + 106);
														c.V0 = 128;
														mem.WriteU8(c.S7 + 10, (byte)c.V0);
														c.V1 &= 127;
														mem.WriteU16(c.S7 + 6, (ushort)c.V1);
													}
												}
											}
										}
									}
									c.V0 = mem.ReadU8(c.SP + 48);
									if (c.V0 == 0)
									{
										goto L_NextEntity_;
									}
									L_ApplyHit_:
									c.A0 = mem.ReadU32(c.S7 + 30);
									if (c.A0 == 0)
									{
										c.S3 = c.A0;
									}
									else
									{
										c.S3 = c.A0;
										c.V0 = mem.ReadU16(c.S7 + 6);
										mem.WriteU16(c.S3 + 68, (ushort)c.V0);
										c.V0 = mem.ReadU8(c.S7 + 10);
										mem.WriteU8(c.S3 + 72, (byte)c.V0);
										goto L_CheckEntity_;
									}
									c.S3 = mem.ReadU32(c.SP + 40);
									L_CheckEntity_:
									c.V0 = mem.ReadU32(c.S3 + 52);
									c.V0 &= 256;
									if (c.V0 == 0)
									{
										c.V0 = mem.ReadU8(c.SP + 48);
										if (c.V0 != 0)
										{
											// FP is whichever slot landed the hit. Its masked kind
											// stays in SP+24 until the drop choice after a kill.
											c.V0 = mem.ReadU16(c.FP + 106);
											c.V0 &= 127;
											mem.WriteU16(c.SP + 24, (ushort)c.V0);
											c.V1 = mem.ReadU16(c.SP + 24);
											c.V0 = 2;
											// Kind 2, or kind 6 when target flag 32 is set,
											// creates a type-7 slot from the target when
											// AllocEntity_rbo5 finds one. Other kinds go straight
											// on.
											if (c.V1 == c.V0)
											{
												c.V0 = 6;
											}
											else
											{
												c.V0 = 6;
												if (c.V1 != c.V0)
												{
													c.V0 = c.S5 & 32;
													goto L_MarkBestiary_;
												}
												c.V0 = c.S5 & 32;
												if (c.V0 == 0)
												{
													goto L_MarkBestiary_;
												}
											}
											c.A0 = 2148007936;
											c.A0 -= 22184;
											c.A1 = c.A0 + 6016;
											c.RA = 2149278572;
											AllocEntity_rbo5(c, m);
											c.S1 = c.V0;
											if (c.S1 == 0)
											{
												c.A0 = 7;
											}
											else
											{
												c.A0 = 7;
												c.A1 = mem.ReadU32(c.SP + 40);
												c.A2 = c.S1;
												c.RA = 2149278596;
												CreateEntityFromEntity_rbo5(c, m);
											}
											L_MarkBestiary_:
											c.V0 = mem.ReadU16(c.S3 + 58);
											c.V0 <<= 1;
											c.At = 2149056512;
											c.At += c.V0;
											c.S5 = mem.ReadU16(c.At + 1896);
											if (c.S5 == 0)
											{
												c.V0 = 65535;
											}
											else
											{
												c.V0 = 65535;
												c.V0 += c.S5;
												c.A1 = c.V0 & 7;
												c.A0 = 1;
												c.V0 &= 65535;
												c.V0 >>= 3;
												c.At = 2147745792;
												c.At += c.V0;
												c.V1 = mem.ReadU8(c.At - 16516);
												c.A0 <<= (int)c.A1;
												c.V1 |= c.A0;
												c.At = 2147745792;
												c.At += c.V0;
												mem.WriteU8(c.At - 16516, (byte)c.V1);
											}
											// This runs only when the byte at 2148073472+31091 has
											// bit 2 and the receiver's +52 lacks bit 16777216.
											// Setting that bit afterwards limits it to once per
											// slot.
											c.V0 = 2148073472;
											c.V0 = mem.ReadU8(c.V0 + 31091);
											c.V0 &= 2;
											if (c.V0 == 0)
											{
												c.S1 = 16777216;
											}
											else
											{
												c.S1 = 16777216;
												c.V0 = mem.ReadU32(c.S3 + 52);
												c.V0 &= c.S1;
												if (c.V0 == 0)
												{
													// A pending word at 2148073472+29712 is passed
													// through the pointer at -14412, using the companion
													// word at +29716, and then cleared before new text
													// is shown.
													c.S0 = 2148073472;
													c.S0 += 29712;
													c.V0 = mem.ReadU32(c.S0);
													if (c.V0 != 0)
													{
														c.A0 = 2148073472;
														c.A0 = mem.ReadU32(c.A0 + 29716);
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32(c.V0 - 14412);
														c.RA = 2149278780;
														Call(c, m, c.V0);
														mem.WriteU32(c.S0, 0);
													}
													// The record address is the table pointer at
													// 2147745792-14328 plus id*40 (id*5, shifted left
													// 3). Id 3 gives offset 120.
													c.V1 = mem.ReadU16(c.S3 + 58);
													c.V0 = c.V1 << 2;
													c.V0 += c.V1;
													c.V1 = 2147745792;
													c.V1 = mem.ReadU32(c.V1 - 14328);
													c.V0 <<= 3;
													c.V0 += c.V1;
													c.A0 = mem.ReadU32(c.V0);
													c.A1 = 0;
													c.RA = 2149278828;
													BottomCornerText_rbo5(c, m);
													c.V0 = mem.ReadU32(c.S3 + 52);
													c.V0 |= c.S1;
													mem.WriteU32(c.S3 + 52, c.V0);
												}
											}
											// S5 is reloaded from target+60 because it was reused
											// above. Flag 8 together with bit 4 of the hitter's
											// +60 kills the receiver at once.
											c.V0 = mem.ReadU16(c.S7 - 2);
											c.V0 &= 8;
											if (c.V0 == 0)
											{
												mem.WriteU8(c.SP + 48, (byte)0);
											}
											else
											{
												mem.WriteU8(c.SP + 48, (byte)0);
												c.V0 = mem.ReadU16(c.FP + 60);
												c.V0 &= 4;
												if (c.V0 != 0)
												{
													goto L_KillEntity_;
												}
											}
											// Damage is computed only when the receiver's +62 and
											// the hitter's +64 are both nonzero. Otherwise S5
											// stays 0 and the no-damage path runs.
											c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
											if (c.V0 != 0)
											{
												c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
												if (c.V0 == 0)
												{
													c.S5 = 0;
												}
												else
												{
													c.S5 = 0;
													// Unless the hitter's +60 has bit 128, S6 and SP+16
													// become midpoints between the target and the
													// hitter. S4-16 and S4-8 are the hitter's box X and
													// Y, because S4 sits exactly one record past it.
													c.V0 = mem.ReadU16(c.FP + 60);
													c.V0 &= 128;
													if (c.V0 == 0)
													{
														c.S4 -= 16;
														c.V0 = mem.ReadU16(c.S4);
														c.S4 += 8;
														c.A3 = mem.ReadU16(c.SP + 16);
														// The sign bit is added before halving so odd
														// negative sums round toward zero. A sum of -5 gives
														// -2 in the low 16 bits.
														c.V0 = c.S6 + c.V0;
														c.V0 <<= 16;
														c.V1 = (uint)((int)c.V0 >> 16);
														c.V0 >>= 31;
														c.V1 += c.V0;
														c.V0 = mem.ReadU16(c.S4);
														c.S6 = c.V1 >> 1;
														c.V0 = c.A3 + c.V0;
														c.V0 <<= 16;
														c.V1 = (uint)((int)c.V0 >> 16);
														c.V0 >>= 31;
														c.V1 += c.V0;
														c.V1 >>= 1;
														mem.WriteU16(c.SP + 16, (ushort)c.V1);
													}
													// The list starts at element idx of a 52-byte array,
													// where idx is the word at 2148073472+29688. The
													// offset is 52*idx (13*idx shifted left 2), so idx 2
													// gives 104.
													c.V0 = 2148073472;
													c.V0 = mem.ReadU32(c.V0 + 29688);
													c.V1 = c.V0 << 1;
													c.V1 += c.V0;
													c.V1 <<= 2;
													c.V1 += c.V0;
													c.V1 <<= 2;
													c.V0 = 2148007936;
													c.V0 += 28652;
													c.S0 = c.V1 + c.V0;
													if (c.S0 != 0)
													{
														do
														{
															Poll(c, m);
															// Claims the first node whose +50 is 8 (free) and
															// sets it to 2. The final pass frees it again.
															c.V1 = mem.ReadU16(c.S0 + 50);
															c.V0 = 8;
															if (c.V1 != c.V0)
															{
																c.V0 = 409;
															}
															else
															{
																c.V0 = 409;
																mem.WriteU16(c.S0 + 14, (ushort)c.V0);
																c.RA = 2149279084;
																// X jitter is (rand&7)-13, i.e. -13..-6. The node
																// gets edges at x-3 and x+29, 32 apart, in two
																// copies.
																Random_rbo5(c, m);
																c.V0 &= 7;
																c.V0 -= 13;
																c.V0 = c.S6 + c.V0;
																c.V1 = c.V0 - 3;
																c.V0 += 29;
																mem.WriteU16(c.S0 + 32, (ushort)c.V1);
																mem.WriteU16(c.S0 + 8, (ushort)c.V1);
																mem.WriteU16(c.S0 + 44, (ushort)c.V0);
																mem.WriteU16(c.S0 + 20, (ushort)c.V0);
																c.RA = 2149279124;
																Random_rbo5(c, m);
																// Y jitter is (rand&7)-10, i.e. -10..-3. The step
																// counter at +19 starts at 0.
																c.V0 &= 7;
																c.A3 = mem.ReadU16(c.SP + 16);
																c.V0 -= 10;
																mem.WriteU8(c.S0 + 19, (byte)0);
																c.V0 = c.A3 + c.V0;
																c.V1 = c.V0 - 3;
																c.V0 += 29;
																mem.WriteU16(c.S0 + 22, (ushort)c.V1);
																mem.WriteU16(c.S0 + 10, (ushort)c.V1);
																mem.WriteU16(c.S0 + 46, (ushort)c.V0);
																mem.WriteU16(c.S0 + 34, (ushort)c.V0);
																// +38 becomes one more than the larger of the
																// hitter's and the target's +36.
																c.V1 = mem.ReadU16(c.FP + 36);
																c.V0 = mem.ReadU16(c.S7 - 26);
																c.V0 = (c.V0 < c.V1) ? 1u : 0u;
																if (c.V0 != 0)
																{
																	c.V0 = mem.ReadU16(c.FP + 36);
																	c.V0 += 1;
																}
																else
																{
																	c.V0 = mem.ReadU16(c.S7 - 26);
																	c.V0 += 1;
																}
																mem.WriteU16(c.S0 + 38, (ushort)c.V0);
																c.V0 = 2;
																mem.WriteU16(c.S0 + 50, (ushort)c.V0);
																break;
															}
															c.S0 = mem.ReadU32(c.S0);
														} while (c.S0 != 0);
													}
													// Damage comes from the pointer at 2147745792-14296,
													// called with A0 = target and A1 = hitter. It is
													// skipped when the receiver's +62 is 32767.
													c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
													if (c.V0 == 0)
													{
														c.A3 = 32767;
													}
													else
													{
														c.A3 = 32767;
														c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
														if (c.V0 == c.A3)
														{
															c.S5 = 0;
															goto L_MaskDamage_;
														}
														c.S5 = 0;
														c.A0 = mem.ReadU32(c.SP + 40);
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32(c.V0 - 14296);
														c.A1 = c.FP;
														c.RA = 2149279304;
														Call(c, m, c.V0);
														c.S5 = c.V0;
														// A hitter whose +60 equals 4 deals no damage.
														c.V1 = mem.ReadU16(c.FP + 60);
														c.V0 = 4;
														if (c.V1 == c.V0)
														{
															c.S5 = 0;
														}
														// With bit 2 of the byte at 2148073472+31087 set,
														// receiver bit 67108864 clear and nonzero damage, a
														// fresh slot is reset by DestroyEntity_rbo5. It then
														// gets +38 = 4, a pointer at +40, the position and
														// the damage at +48.
														c.V0 = 2148073472;
														c.V0 = mem.ReadU8(c.V0 + 31087);
														c.V0 &= 2;
														if (c.V0 == 0)
														{
															c.V1 = 67108864;
															goto L_MaskDamage_;
														}
														c.V1 = 67108864;
														c.V0 = mem.ReadU32(c.S3 + 52);
														c.V0 &= c.V1;
														if (c.V0 != 0)
														{
															c.V0 = c.S5 & 65535;
															goto L_MaskDamage_;
														}
														c.V0 = c.S5 & 65535;
														if (c.V0 == 0)
														{
															c.V1 = c.S5 & 65535;
															goto L_CheckDamageKind_;
														}
														c.V1 = c.S5 & 65535;
														c.A0 = 2148007936;
														c.A0 -= 10152;
														c.A1 = c.A0 + 6016;
														c.RA = 2149279396;
														AllocEntity_rbo5(c, m);
														c.S1 = c.V0;
														if (c.S1 == 0)
														{
															c.V1 = c.S5 & 65535;
															goto L_CheckDamageKind_;
														}
														c.V1 = c.S5 & 65535;
														c.A0 = c.S1;
														c.RA = 2149279416;
														DestroyEntity_rbo5(c, m);
														c.V0 = 4;
														mem.WriteU16(c.S1 + 38, (ushort)c.V0);
														c.V0 = 2149253120;
														c.V0 += 28220;
														mem.WriteU32(c.S1 + 40, c.V0);
														mem.WriteU16(c.S1 + 2, (ushort)c.S6);
														c.A3 = mem.ReadU16(c.SP + 16);
														mem.WriteU16(c.S1 + 48, (ushort)c.S5);
														mem.WriteU16(c.S1 + 6, (ushort)c.A3);
														goto L_MaskDamage_;
													}
													c.S5 = 0;
												}
												L_MaskDamage_:
												c.V1 = c.S5 & 65535;
												L_CheckDamageKind_:
												c.V0 = 49152;
												if (c.V1 == c.V0)
												{
													c.V0 = c.S5 & 32768;
												}
												else
												{
													c.V0 = c.S5 & 32768;
													if (c.V0 == 0)
													{
														c.A3 = 9;
													}
													else
													{
														c.A3 = 9;
														mem.WriteU8(c.SP + 48, (byte)c.A3);
														goto L_CheckDamage_;
													}
													// Scans 10 masks at 2149056512+2716 in order. The
													// first one sharing a bit with hitter +66 picks the
													// byte at +2736 with the same index, and no match
													// leaves the result 0.
													c.S2 = mem.ReadU16(c.FP + 66);
													c.V0 = c.S2 & 65472;
													if (c.V0 == 0)
													{
														c.S0 = 0;
														goto L_CheckDamage_;
													}
													c.S0 = 0;
													c.A0 = 2149056512;
													c.A0 += 2716;
													c.V1 = c.S0 & 65535;
													while (true)
													{
														Poll(c, m);
														c.V0 = c.V1 << 1;
														c.V0 += c.A0;
														c.V0 = mem.ReadU16(c.V0);
														c.V0 = c.S2 & c.V0;
														if (c.V0 != 0)
														{
															c.S0 += 1;
															goto L_StoreHitEffect_;
														}
														c.S0 += 1;
														c.V0 = c.S0 & 65535;
														c.V0 = (c.V0 < 10) ? 1u : 0u;
														if (c.V0 == 0)
														{
															break;
														}
														c.V1 = c.S0 & 65535;
													}
													c.V1 = c.S0 & 65535;
													c.V0 = c.S5 & 65535;
													goto L_TestDamage_;
													L_StoreHitEffect_:
													c.At = 2149056512;
													c.At += c.V1;
													c.V1 = mem.ReadU8(c.At + 2736);
													mem.WriteU8(c.SP + 48, (byte)c.V1);
													goto L_CheckDamage_;
												}
												c.V0 = mem.ReadU8(c.S3 + 72);
												c.S5 = 0;
												c.V0 |= 32;
												mem.WriteU8(c.S3 + 72, (byte)c.V0);
												L_CheckDamage_:
												c.V0 = c.S5 & 65535;
												// A zero amount, including the 49152 case, takes the
												// no-damage path.
												L_TestDamage_:
												if (c.V0 == 0)
												{
													c.V0 = c.S5 & 32768;
													goto L_NoDamage_;
												}
												c.V0 = c.S5 & 32768;
												if (c.V0 == 0)
												{
													c.V0 = c.S5 & 16383;
												}
												else
												{
													// Healing adds the low 14 bits to +62 and caps it at
													// the +4 value of the id*40 record. For example,
													// 90+20 with a cap of 100 stores 100.
													c.V0 = c.S5 & 16383;
													c.V1 = mem.ReadU16(c.S3 + 62);
													c.A0 = mem.ReadU16(c.S3 + 58);
													c.V1 += c.V0;
													c.V0 = c.A0 << 2;
													c.V0 += c.A0;
													c.V0 <<= 3;
													mem.WriteU16(c.S3 + 62, (ushort)c.V1);
													c.A0 = 2147745792;
													c.A0 = mem.ReadU32(c.A0 - 14328);
													c.V1 <<= 16;
													c.V0 += c.A0;
													c.S2 = mem.ReadU16(c.V0 + 4);
													c.V1 = (uint)((int)c.V1 >> 16);
													c.V1 = ((int)c.S2 < (int)c.V1) ? 1u : 0u;
													if (c.V1 == 0)
													{
														goto L_CheckHealth_;
													}
													mem.WriteU16(c.S3 + 62, (ushort)c.S2);
													goto L_CheckHealth_;
												}
												// With receiver +52 bit 16, one of A0 = 1797, 1582
												// or 1656 is passed through the pointer at -14372.
												// The choice depends on the word at -13920 and
												// hitter +106 bit 128.
												c.V0 = mem.ReadU32(c.S3 + 52);
												c.V0 &= 16;
												if (c.V0 == 0)
												{
													c.S5 &= 16383;
												}
												else
												{
													c.S5 &= 16383;
													c.V0 = 2147745792;
													c.V0 = mem.ReadU32(c.V0 - 13920);
													if (c.V0 == 0)
													{
														c.A0 = 1797;
													}
													else
													{
														c.A0 = 1797;
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32(c.V0 - 14372);
														goto L_PlaySound_;
													}
													c.V0 = mem.ReadU16(c.FP + 106);
													c.V0 &= 128;
													if (c.V0 == 0)
													{
														c.A0 = 1582;
													}
													else
													{
														c.A0 = 1582;
														c.V0 = 2147745792;
														c.V0 = mem.ReadU32(c.V0 - 14372);
														goto L_PlaySound_;
													}
													c.V0 = 2147745792;
													c.V0 = mem.ReadU32(c.V0 - 14372);
													c.A0 = 1656;
													L_PlaySound_:
													c.RA = 2149279816;
													Call(c, m, c.V0);
												}
												// +62 equal to 32766 is never reduced. Otherwise the
												// +72 bits grade the hit against the old value, and
												// the amount is then subtracted.
												c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62);
												c.V0 = 32766;
												if (c.V1 == c.V0)
												{
													c.A0 = c.S5 & 65535;
												}
												else
												{
													// Grading: hp < 2*dmg sets bits 3, hp < 4*dmg sets
													// 2, and anything else sets 1. With hp 30, dmg 20
													// sets 3, dmg 10 sets 2 and dmg 5 sets 1.
													c.A0 = c.S5 & 65535;
													c.V0 = c.A0 << 1;
													c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
													if (c.V0 != 0)
													{
														c.V0 = mem.ReadU8(c.S3 + 72);
														c.V0 |= 3;
													}
													else
													{
														c.V0 = c.A0 << 2;
														c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
														if (c.V0 != 0)
														{
															c.V0 = mem.ReadU8(c.S3 + 72);
															c.V0 |= 2;
														}
														else
														{
															c.V0 = mem.ReadU8(c.S3 + 72);
															c.V0 |= 1;
														}
													}
													mem.WriteU8(c.S3 + 72, (byte)c.V0);
													c.V0 = mem.ReadU16(c.S3 + 62);
													c.V0 -= c.S5;
													mem.WriteU16(c.S3 + 62, (ushort)c.V0);
												}
												// Hitter +66 bit 64 against receiver +60 bit 16
												// spawns a type-13 slot at S6/SP+16 with +36 = 192.
												c.V0 = mem.ReadU16(c.FP + 66);
												c.V0 &= 64;
												if (c.V0 != 0)
												{
													c.V0 = mem.ReadU16(c.S3 + 60);
													c.V0 &= 16;
													if (c.V0 != 0)
													{
														c.A0 = 2148007936;
														c.A0 -= 22184;
														c.A1 = c.A0 + 6016;
														c.RA = 2149279976;
														AllocEntity_rbo5(c, m);
														c.S1 = c.V0;
														if (c.S1 == 0)
														{
															c.A0 = 13;
														}
														else
														{
															c.A0 = 13;
															c.A1 = mem.ReadU32(c.SP + 40);
															c.A2 = c.S1;
															c.RA = 2149280000;
															CreateEntityFromEntity_rbo5(c, m);
															// +48 is set to 1 only when the target's +2 X is
															// below S6, compared as signed 16-bit values.
															c.V0 = c.S6 << 16;
															c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60);
															c.V0 = (uint)((int)c.V0 >> 16);
															c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
															if (c.V1 == 0)
															{
																c.V0 = 1;
															}
															else
															{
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
												// A +62 value at or below zero goes to the kill
												// path. Otherwise each part of the receiver gets its
												// cooldown and state marks.
												L_CheckHealth_:
												c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62);
												if ((int)c.V0 <= 0)
												{
													c.S1 = c.S3;
												}
												else
												{
													c.S1 = c.S3;
													// Parts form a ring through +96. The walk ends at a
													// null link (next slot) or on returning to the
													// receiver. A1 is the hitter's +58 cooldown index.
													c.A1 = mem.ReadU16(c.FP + 58);
													c.A2 = 4194304;
													c.V1 = c.S1 + c.A1;
													while (true)
													{
														Poll(c, m);
														c.A0 = mem.ReadU8(c.FP + 73);
														c.V0 = (c.S3 < c.S1) ? 1u : 0u;
														if (c.V0 == 0)
														{
															mem.WriteU8(c.V1 + 109, (byte)c.A0);
														}
														else
														{
															mem.WriteU8(c.V1 + 109, (byte)c.A0);
															c.V0 = c.A0 + 1;
															mem.WriteU8(c.V1 + 109, (byte)c.V0);
														}
														// Each part's cooldown byte gets the hitter's +73
														// value, plus 1 for parts at a higher address than
														// the receiver. The hitter's +88 is copied unless
														// target +52 has bit 4194304.
														c.V0 = mem.ReadU32(c.S7 - 10);
														c.V0 &= c.A2;
														if (c.V0 == 0)
														{
															c.V0 = mem.ReadU16(c.FP + 88);
															mem.WriteU16(c.S1 + 88, (ushort)c.V0);
														}
														// +106 is filled from +22 only when it is zero and
														// the low 4 bits of +52 are clear.
														c.V0 = mem.ReadU16(c.S1 + 106);
														if (c.V0 == 0)
														{
															c.V0 = mem.ReadU32(c.S1 + 52);
															c.V0 &= 15;
															if (c.V0 == 0)
															{
																c.V0 = mem.ReadU16(c.S1 + 22);
																mem.WriteU16(c.S1 + 106, (ushort)c.V0);
															}
														}
														// +52 gets its low 4 bits set, and +73 gets the
														// result byte from SP+48.
														c.V0 = mem.ReadU32(c.S1 + 52);
														c.A3 = mem.ReadU8(c.SP + 48);
														c.V0 |= 15;
														mem.WriteU8(c.S1 + 73, (byte)c.A3);
														mem.WriteU32(c.S1 + 52, c.V0);
														c.S1 = mem.ReadU32(c.S1 + 96);
														if (c.S1 == 0)
														{
															goto L_NextEntity_;
														}
														if (c.S1 == c.S3)
														{
															break;
														}
														c.V1 = c.S1 + c.A1;
													}
													c.V1 = c.S1 + c.A1;
													c.S7 += 188;
													goto L_EntityLoopEnd_;
												}
											}
											// Kill path: the receiver is kept from respawning, and
											// S6 becomes its id*40 record.
											L_KillEntity_:
											c.A0 = c.S3;
											c.RA = 2149280240;
											PreventEntityFromRespawning_rbo5(c, m);
											c.V0 = mem.ReadU16(c.S3 + 58);
											c.A0 = 2147745792;
											c.A0 = mem.ReadU32(c.A0 - 14328);
											c.V1 = c.V0 << 2;
											c.V1 += c.V0;
											c.V1 <<= 3;
											// Unless receiver +72 has bit 128, the record's +24
											// and +22 half-words go through the pointer at -14264.
											c.V0 = mem.ReadU8(c.S3 + 72);
											c.V0 &= 128;
											if (c.V0 != 0)
											{
												c.S6 = c.V1 + c.A0;
											}
											else
											{
												c.S6 = c.V1 + c.A0;
												c.A0 = mem.ReadU16(c.S6 + 24);
												c.A1 = mem.ReadU16(c.S6 + 22);
												c.V0 = 2147745792;
												c.V0 = mem.ReadU32(c.V0 - 14264);
												c.RA = 2149280312;
												Call(c, m, c.V0);
												c.V0 = mem.ReadU32(c.S3 + 52);
												c.V0 &= 4096;
												if (c.V0 == 0)
												{
													c.V0 = 983040;
												}
												else
												{
													// The counter at 2148073472+31732 rises only while
													// it is at most 999998 (983040|16958), so it stops
													// at 999999.
													c.V0 = 983040;
													c.A0 = 2148073472;
													c.A0 += 31732;
													c.V1 = mem.ReadU32(c.A0);
													c.V0 |= 16958;
													c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
													if (c.V0 != 0)
													{
														c.V0 = c.V1 + 1;
													}
													else
													{
														c.V0 = c.V1 + 1;
														mem.WriteU32(c.A0, c.V0);
													}
												}
											}
											// Bits 10-11 of +52 enable a drop. Their value 1..3
											// selects a byte at 2149056512+2696, which the pointer
											// at -14216 turns into a threshold.
											c.V0 = mem.ReadU16(c.S3 + 52);
											c.S0 = c.V0 & 3072;
											if (c.S0 == 0)
											{
												c.S1 = c.S3;
											}
											else
											{
												c.S1 = c.S3;
												c.RA = 2149280392;
												SoTN_main.rand(c, m);
												c.V1 = c.S0 >> 10;
												c.At = 2149056512;
												c.At += c.V1;
												c.A0 = mem.ReadU8(c.At + 2696);
												c.V1 = 2147745792;
												c.V1 = mem.ReadU32(c.V1 - 14216);
												c.S0 = c.V0 & 255;
												c.RA = 2149280428;
												Call(c, m, c.V1);
												// The drop happens only when rand()&255 is below
												// that threshold.
												c.S0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
												if (c.S0 == 0)
												{
													c.S1 = c.S3;
												}
												else
												{
													c.S1 = c.S3;
													c.A0 = 2148007936;
													c.A0 -= 22184;
													c.A1 = c.A0 + 6016;
													c.RA = 2149280456;
													AllocEntity_rbo5(c, m);
													c.S1 = c.V0;
													if (c.S1 == 0)
													{
														c.S5 = 0;
													}
													else
													{
														c.S5 = 0;
														// Kind 5 draws r = rand()&4095 and walks {threshold,
														// value} pairs at 2149056512+2812. It takes the
														// value after the first threshold that is not below
														// r.
														c.V1 = mem.ReadU16(c.SP + 24);
														c.V0 = 5;
														if (c.V1 == c.V0)
														{
															c.S0 = 2149056512;
															c.S0 += 2812;
															c.RA = 2149280500;
															SoTN_main.rand(c, m);
															c.V1 = c.V0 & 4095;
															while (true)
															{
																Poll(c, m);
																c.V0 = mem.ReadU16(c.S0);
																c.V0 = (c.V0 < c.V1) ? 1u : 0u;
																if (c.V0 == 0)
																{
																	c.S0 += 2;
																	break;
																}
																c.S0 += 2;
																c.S0 += 2;
															}
														}
														else
														{
															// Otherwise the pointer at -14212 classifies the
															// record. Bit 64 takes +26 (371 becomes 362 when the
															// word at -16928 is zero), bit 32 takes +28, and any
															// other result indexes the table at +2748.
															c.V0 = 2147745792;
															c.V0 = mem.ReadU32(c.V0 - 14212);
															c.A0 = c.S6;
															c.RA = 2149280552;
															Call(c, m, c.V0);
															c.V1 = c.V0;
															c.V0 = c.V1 & 64;
															if (c.V0 == 0)
															{
																c.S2 = c.V1;
															}
															else
															{
																c.S2 = c.V1;
																// On the bit-64 path, S5 also gets the id's value
																// from the +1896 table, which is stored at +148 of
																// the drop.
																c.S2 = mem.ReadU16(c.S6 + 26);
																c.V0 = 371;
																c.V1 = c.S2 & 65535;
																if (c.V1 == c.V0)
																{
																	c.V0 = 2147745792;
																	c.V0 = mem.ReadU32(c.V0 - 16928);
																	if (c.V0 == 0)
																	{
																		c.S2 = 362;
																		goto L_MaskDrop_;
																	}
																}
																c.V0 = mem.ReadU16(c.S3 + 58);
																c.V0 <<= 1;
																c.At = 2149056512;
																c.At += c.V0;
																c.S5 = mem.ReadU16(c.At + 1896);
																c.V0 = c.S2 & 65535;
																goto L_SpawnDrop_;
															}
															c.V0 = c.V1 & 32;
															if (c.V0 == 0)
															{
																c.V0 = c.S2 & 65535;
																goto L_LookupDrop_;
															}
															c.V0 = c.S2 & 65535;
															c.S2 = mem.ReadU16(c.S6 + 28);
															c.V0 = c.S2 & 65535;
															goto L_SpawnDrop_;
														}
														c.S2 = mem.ReadU16(c.S0);
														c.V0 = c.S2 & 65535;
														goto L_SpawnDrop_;
														L_LookupDrop_:
														c.V0 <<= 1;
														c.At = 2149056512;
														c.At += c.V0;
														c.S2 = mem.ReadU16(c.At + 2748);
														L_MaskDrop_:
														c.V0 = c.S2 & 65535;
														L_SpawnDrop_:
														c.V0 = (c.V0 < 128) ? 1u : 0u;
														if (c.V0 != 0)
														{
															c.A0 = 3;
														}
														else
														{
															c.A0 = 3;
															c.S2 -= 128;
															c.A0 = 10;
														}
														c.A1 = mem.ReadU32(c.SP + 40);
														c.A2 = c.S1;
														c.RA = 2149280740;
														CreateEntityFromEntity_rbo5(c, m);
														c.V1 = 4294705152;
														c.V1 |= 32768;
														c.V0 = c.S5 & 65535;
														mem.WriteU32(c.S1 + 148, c.V0);
														mem.WriteU16(c.S1 + 48, (ushort)c.S2);
														mem.WriteU32(c.S1 + 12, c.V1);
													}
													c.S1 = c.S3;
												}
											}
											// Every part of a killed receiver gets the OR mask
											// 1048576|49408, and the AND with 3758030848|65535
											// clears only bit 0x20000000. Then it gets the same
											// +106/+52/+73 marks as a surviving part.
											c.A1 = 1048576;
											c.A1 |= 49408;
											c.A0 = 3758030848;
											c.A0 |= 65535;
											do
											{
												Poll(c, m);
												c.V0 = mem.ReadU32(c.S1 + 52);
												c.V1 = mem.ReadU16(c.S1 + 106);
												c.V0 |= c.A1;
												c.V0 &= c.A0;
												if (c.V1 != 0)
												{
													mem.WriteU32(c.S1 + 52, c.V0);
												}
												else
												{
													mem.WriteU32(c.S1 + 52, c.V0);
													c.V0 = mem.ReadU16(c.S1 + 22);
													mem.WriteU16(c.S1 + 106, (ushort)c.V0);
												}
												c.V0 = mem.ReadU32(c.S1 + 52);
												c.A3 = mem.ReadU8(c.SP + 48);
												c.V0 |= 15;
												mem.WriteU8(c.S1 + 73, (byte)c.A3);
												mem.WriteU32(c.S1 + 52, c.V0);
												c.S1 = mem.ReadU32(c.S1 + 96);
												if (c.S1 == 0)
												{
													goto L_NextEntity_;
												}
											} while (c.S1 != c.S3);
											c.S7 += 188;
											goto L_EntityLoopEnd_;
											// With no damage, +72 gets bit 16 when its low 4 bits
											// are clear. The call with A0 = 1553 needs receiver
											// +52 bit 16 and a nonzero hitter +64.
											L_NoDamage_:
											c.V1 = mem.ReadU8(c.S3 + 72);
											c.V0 = c.V1 & 15;
											if (c.V0 != 0)
											{
												c.V0 = c.V1 | 16;
											}
											else
											{
												c.V0 = c.V1 | 16;
												mem.WriteU8(c.S3 + 72, (byte)c.V0);
											}
											c.V0 = mem.ReadU32(c.S3 + 52);
											c.V0 &= 16;
											if (c.V0 == 0)
											{
												c.S1 = c.S3;
											}
											else
											{
												c.S1 = c.S3;
												c.V0 = (uint)(short)mem.ReadU16(c.FP + 64);
												if (c.V0 != 0)
												{
													c.V0 = 2147745792;
													c.V0 = mem.ReadU32(c.V0 - 14372);
													c.A0 = 1553;
													c.RA = 2149280952;
													Call(c, m, c.V0);
												}
											}
											c.A1 = mem.ReadU16(c.FP + 58);
											do
											{
												Poll(c, m);
												// When the target's +62 is 32767, only parts whose
												// +62 is also 32767 get the cooldown byte.
												c.V1 = (uint)(short)mem.ReadU16(c.S7);
												c.A3 = 32767;
												if (c.V1 == c.A3)
												{
													c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62);
													if (c.V0 != c.V1)
													{
														goto L_NextPart_;
													}
												}
												c.V1 = c.S1 + c.A1;
												c.A0 = mem.ReadU8(c.FP + 73);
												c.V0 = (c.S3 < c.S1) ? 1u : 0u;
												if (c.V0 == 0)
												{
													mem.WriteU8(c.V1 + 109, (byte)c.A0);
												}
												else
												{
													mem.WriteU8(c.V1 + 109, (byte)c.A0);
													c.V0 = c.A0 + 1;
													mem.WriteU8(c.V1 + 109, (byte)c.V0);
												}
												L_NextPart_:
												c.S1 = mem.ReadU32(c.S1 + 96);
											} while (c.S1 != 0 && c.S1 != c.S3);
										}
									}
								}
							}
						}
					}
					// Both exits reach L_EntityLoopEnd_ with S7 advanced once by 188, matching the
					// slot address in SP+40.
					L_NextEntity_:
					c.S7 += 188;
					L_EntityLoopEnd_:
					c.A3 = mem.ReadU32(c.SP + 40);
					c.V0 = 2148007936;
					c.V0 -= 16168;
					c.A3 += 188;
					c.V0 = (c.A3 < c.V0) ? 1u : 0u;
					if (c.V0 == 0)
					{
						break;
					}
					mem.WriteU32(c.SP + 40, c.A3);
				}
				mem.WriteU32(c.SP + 40, c.A3);
			}
			// Same list head as above. Nodes whose +50 is not 8 are stepped once per call.
			c.V0 = 2148073472;
			c.V0 = mem.ReadU32(c.V0 + 29688);
			c.V1 = c.V0 << 1;
			c.V1 += c.V0;
			c.V1 <<= 2;
			c.V1 += c.V0;
			c.V1 <<= 2;
			c.V0 = 2148007936;
			c.V0 += 28652;
			c.S0 = c.V1 + c.V0;
			if (c.S0 == 0)
			{
				c.A1 = 8;
			}
			else
			{
				c.A1 = 8;
				do
				{
					Poll(c, m);
					c.V0 = mem.ReadU16(c.S0 + 50);
					if (c.V0 != c.A1)
					{
						// The step in +19 indexes the byte tables at +2700 and +2708. Each value v
						// is written to two bytes, and v+32 to two more.
						c.A3 = mem.ReadU8(c.S0 + 19);
						mem.WriteU8(c.SP + 48, (byte)c.A3);
						c.A0 = mem.ReadU8(c.SP + 48);
						c.At = 2149056512;
						c.At += c.A0;
						c.V0 = mem.ReadU8(c.At + 2700);
						c.V1 = c.V0 + 32;
						mem.WriteU8(c.S0 + 36, (byte)c.V0);
						mem.WriteU8(c.S0 + 12, (byte)c.V0);
						mem.WriteU8(c.S0 + 48, (byte)c.V1);
						mem.WriteU8(c.S0 + 24, (byte)c.V1);
						c.At = 2149056512;
						c.At += c.A0;
						c.V0 = mem.ReadU8(c.At + 2708);
						c.A3 = c.A3 + 1;
						mem.WriteU8(c.SP + 48, (byte)c.A3);
						c.V1 = c.V0 + 32;
						mem.WriteU8(c.S0 + 25, (byte)c.V0);
						mem.WriteU8(c.S0 + 13, (byte)c.V0);
						mem.WriteU8(c.S0 + 49, (byte)c.V1);
						mem.WriteU8(c.S0 + 37, (byte)c.V1);
						c.V0 = mem.ReadU8(c.SP + 48);
						// The step counter runs 1..6. Reaching 7 sets +50 to 8, which frees the
						// node for the claim loop above.
						c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
						if (c.V0 == 0)
						{
							mem.WriteU16(c.S0 + 50, (ushort)c.A1);
						}
						else
						{
							c.A3 = mem.ReadU8(c.SP + 48);
							mem.WriteU8(c.S0 + 19, (byte)c.A3);
						}
					}
					c.S0 = mem.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			// Restores the saved registers from the same frame slots and releases the 96 bytes.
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
