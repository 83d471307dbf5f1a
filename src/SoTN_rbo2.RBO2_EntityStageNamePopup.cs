/*
 * Runs one frame of a popup entity's state machine per call, driven by a step and a substep
 * counter stored in the entity record at `self`. On step 0 it checks two global flags, initializes
 * the entity and allocates a linked chain of 52-byte draw primitives. It then lays out four box
 * quads, two overlay quads, one gradient banner and 80 one-row title strips (4 + 2 + 1 + 80 = 87,
 * the count passed in A1), and sets a 32-frame delay. Steps 0 and 1 pick a substep handler through
 * a jump table: delay, banner expansion, overlay fade, text fade and hold. Hold moves to step 2, a
 * 64-frame wait. Step 3 fades the text out, scatters and dissolves the strips, then closes the
 * banner and destroys the entity; on every frame that survives, the step and substep are printed
 * with FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
	public static partial class SoTN_rbo2 {
		// Stage name popup: a banner box with a title graphic that opens, fades in,
		// scatters and dissolves its title strips, closes again and destroys the entity.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RBO2_EntityStageNamePopup(CpuContext c, IMemory m) {
			// entity fields
			const uint EntStep = 44;
			const uint EntStepS = 46;
			const uint EntFlags = 52;
			const uint EntPrimIndex = 100;
			const uint EntPrimHead = 124;
			const uint EntTimer = 128;
			const uint EntBannerPrim = 132;
			const uint EntBoxPrims = 136;
			const uint EntStripPrims = 140;
			const uint EntBoxFade = 144;
			const uint EntTextFade = 146;

			// primitive fields
			const uint PrimNext = 0;
			// The four vertices of a primitive are 12 bytes apart: colors start at 4, 16, 28 and
			// 40, positions at 8, 20, 32 and 44, texture coordinates at 12, 24, 36 and 48.
			const uint PrimR0 = 4;
			const uint PrimG0 = 5;
			const uint PrimB0 = 6;
			const uint PrimType = 7;
			const uint PrimX0 = 8;
			const uint PrimY0 = 10;
			const uint PrimU0 = 12;
			const uint PrimV0 = 13;
			const uint PrimClut = 14;
			const uint PrimRgb1 = 16;
			const uint PrimP1 = 19;
			const uint PrimX1 = 20;
			const uint PrimY1 = 22;
			const uint PrimU1 = 24;
			const uint PrimV1 = 25;
			const uint PrimTpage = 26;
			const uint PrimR2 = 28;
			const uint PrimG2 = 29;
			const uint PrimB2 = 30;
			const uint PrimP2 = 31;
			const uint PrimX2 = 32;
			const uint PrimY2 = 34;
			const uint PrimU2 = 36;
			const uint PrimV2 = 37;
			const uint PrimPriority = 38;
			const uint PrimRgb3 = 40;
			const uint PrimP3 = 43;
			const uint PrimX3 = 44;
			const uint PrimY3 = 46;
			const uint PrimU3 = 48;
			const uint PrimV3 = 49;
			const uint PrimDrawMode = 50;

			// addresses
			const uint SuppressFlag = 2148073472u + 30996u;
			// If this byte or the 32-bit value at SuppressFlag is nonzero when step 0 runs, the
			// entity is destroyed without drawing; the hold substep sets this byte to 1.
			const uint PopupShownFlag = 2147745792u - 16914u;
			const uint AllocPrimitivesPtr = 2147745792u - 14408u;
			const uint PrimitiveBase = 2148007936u + 28652u;
			const uint InitData = 2149056512u + 1112u;
			const uint DestroyEntityAddr = 2149207704u;
			// The substep handler is chosen by reading the 4-byte entry at StepSJumpTable + stepS
			// * 4 and matching it against the handler constants below.
			const uint StepSJumpTable = 2149187584u - 20536u;
			const uint StepFormat = 2149187584u - 20568u;
			const uint StepSFormat = 2149187584u - 20552u;

			// handlers of the opening sequence, by step_s
			const uint StepSOpenDelay = 2149234556u;
			const uint StepSExpandBanner = 2149234636u;
			const uint StepSFadeInBox = 2149234788u;
			const uint StepSFadeInText = 2149234932u;
			const uint StepSHold = 2149235308u;

			var a = (PSMemory)m;
			// Opens a 168-byte frame with RA and S0 to S4 saved at its top; the closing lines
			// restore them, except in the default dispatch case, which returns early.
			c.SP -= 168u;
			a.WriteU32(c.SP + 164u, c.RA);
			a.WriteU32(c.SP + 160u, c.S4);
			a.WriteU32(c.SP + 156u, c.S3);
			a.WriteU32(c.SP + 152u, c.S2);
			a.WriteU32(c.SP + 148u, c.S1);
			a.WriteU32(c.SP + 144u, c.S0);
			uint self = c.A0;

			// Vertices 0 and 2 share the left u and vertices 1 and 3 the right u, while 0 and 1
			// take the top v and 2 and 3 the bottom v. The vertex order is therefore top-left,
			// top-right, bottom-left, bottom-right, and values are truncated to a byte.
			void SetUv(uint prim, int u0, int v0, int u1, int v1) {
				a.WriteU8(prim + PrimU0, (byte)u0);
				a.WriteU8(prim + PrimU2, (byte)u0);
				a.WriteU8(prim + PrimU1, (byte)u1);
				a.WriteU8(prim + PrimU3, (byte)u1);
				a.WriteU8(prim + PrimV0, (byte)v0);
				a.WriteU8(prim + PrimV1, (byte)v0);
				a.WriteU8(prim + PrimV2, (byte)v1);
				a.WriteU8(prim + PrimV3, (byte)v1);
			}

			// Positions use the same vertex order as SetUv and are written as 16-bit values, so
			// negative coordinates are stored in two's complement.
			void SetQuad(uint prim, int x0, int y0, int x1, int y1) {
				a.WriteU16(prim + PrimX0, (ushort)x0);
				a.WriteU16(prim + PrimX2, (ushort)x0);
				a.WriteU16(prim + PrimY0, (ushort)y0);
				a.WriteU16(prim + PrimY1, (ushort)y0);
				a.WriteU16(prim + PrimX1, (ushort)x1);
				a.WriteU16(prim + PrimX3, (ushort)x1);
				a.WriteU16(prim + PrimY2, (ushort)y1);
				a.WriteU16(prim + PrimY3, (ushort)y1);
			}

			// gray level on all four vertices
			void SetColor(uint prim, byte value) {
				// The 12-byte stride reaches R0 at 4, then 16, 28 and 40, which are PrimRgb1,
				// PrimR2 and PrimRgb3.
				for (uint vertex = 0; vertex < 4; vertex++) {
					a.WriteU8(prim + PrimR0 + vertex * 12, value);
					a.WriteU8(prim + PrimG0 + vertex * 12, value);
					a.WriteU8(prim + PrimB0 + vertex * 12, value);
				}
			}

			// first vertex color copied to the other three
			void SetFlatColor(uint prim, byte r, byte g, byte b) {
				a.WriteU8(prim + PrimR0, r);
				a.WriteU8(prim + PrimG0, g);
				a.WriteU8(prim + PrimB0, b);
				// The 4-byte read also takes in the type byte at offset 7, so the three copies
				// overwrite PrimP1, PrimP2 and PrimP3 with it. This is why ScatterStrips writes
				// those bytes only after calling this.
				uint rgb = a.ReadU32(prim + PrimR0);
				a.WriteU32(prim + PrimRgb1, rgb);
				a.WriteU32(prim + PrimR2, rgb);
				a.WriteU32(prim + PrimRgb3, rgb);
			}

			void NextStepS() {
				a.WriteU16(self + EntStepS, (ushort)(a.ReadU16(self + EntStepS) + 1));
			}

			// one strip per pixel row of the title
			uint LayoutStrips(uint prim, int u0, int u1, int vBase, int x0, int x1) {
				// Strip i maps texture row vBase + i onto screen row 157 + i, so 40 strips cover y
				// 157 to 197, the box's height. The returned pointer is the primitive after the
				// last strip, which lets the second call continue the chain.
				for (int i = 0; i < 40; i++) {
					Interrupts.Poll(c, m);
					a.WriteU16(prim + PrimTpage, 17);
					a.WriteU16(prim + PrimClut, 415);
					SetUv(prim, u0, vBase + i, u1, vBase + i + 1);
					SetQuad(prim, x0, 157 + i, x1, 158 + i);
					SetFlatColor(prim, 120, 120, 168);
					a.WriteU16(prim + PrimPriority, 192);
					a.WriteU16(prim + PrimDrawMode, 12);
					prim = a.ReadU32(prim + PrimNext);
				}
				return prim;
			}

			// white strips with a per-strip offset and a random value for the dissolver
			uint ScatterStrips(uint prim, bool backwards, uint returnAddress) {
				// Each call handles 20 strips, so the four calls cover all 80. P1 gets i * 4 going
				// forward (0 to 76), or (i - 20) * 4 going backward; for example, i = 0 gives -80,
				// stored as byte 176. P2 gets the low two bits of a random value (0 to 3).
				for (int i = 0; i < 20; i++) {
					Interrupts.Poll(c, m);
					SetFlatColor(prim, 128, 128, 128);
					a.WriteU8(prim + PrimP1, (byte)(backwards ? (i - 20) * 4 : i * 4));
					// RA is loaded before each random call with the return address supplied by the
					// caller, and each call site passes a different one.
					c.RA = returnAddress;
					Random_rbo2(c, m);
					a.WriteU8(prim + PrimP2, (byte)(c.V0 & 3u));
					a.WriteU8(prim + PrimP3, 0);
					a.WriteU16(prim + PrimDrawMode, 53);
					prim = a.ReadU32(prim + PrimNext);
				}
				return prim;
			}

			// Follows next links from the first strip until a null link and hands each primitive
			// to the dissolver in A0.
			void DissolveStrips(uint returnAddress) {
				uint prim = a.ReadU32(self + EntStripPrims);
				while (prim != 0) {
					Interrupts.Poll(c, m);
					c.A0 = prim;
					c.RA = returnAddress;
					RBO2_StageNamePopupDissolver(c, m);
					prim = a.ReadU32(prim + PrimNext);
				}
			}

			// The step is read once here. Step 0 setup does not change it, so on the same frame
			// control falls straight into the substep dispatch.
			uint step = a.ReadU16(self + EntStep);
			bool destroy = false;

			if (step == 0) {
				if (a.ReadU32(SuppressFlag) != 0 || a.ReadU8(PopupShownFlag) != 0) {
					destroy = true;
				} else {
					c.A0 = InitData;
					c.RA = 2149233328u;
					RBO2_InitializeEntity(c, m);

					c.A0 = 4u;
					c.A1 = 87u;
					c.RA = 2149233352u;
					Dispatcher.Call(c, m, a.ReadU32(AllocPrimitivesPtr));
					// The allocator result is sign-extended from 16 bits, and -1 means no
					// primitives were obtained, which leads to destruction.
					int index = (short)c.V0;
					if (index == -1) {
						destroy = true;
					} else {
						// Primitive records are 52 bytes apart, so index 3 lies at PrimitiveBase +
						// 156.
						uint prim = (uint)index * 52u + PrimitiveBase;
						a.WriteU32(self + EntPrimIndex, (uint)index);
						a.WriteU32(self + EntPrimHead, prim);
						// Sets bit 23 of the entity flags; 8388608 is 1 << 23.
						a.WriteU32(self + EntFlags, a.ReadU32(self + EntFlags) | 8388608u);
						// Every primitive in the allocated chain first gets draw mode 8; the
						// specific setup below then overwrites the ones it uses.
						while (prim != 0) {
							Interrupts.Poll(c, m);
							a.WriteU16(prim + PrimDrawMode, 8);
							prim = a.ReadU32(prim + PrimNext);
						}

						// box, left and right halves, drawn twice
						prim = a.ReadU32(self + EntPrimHead);
						// Each pass fills a left half (x 12 to 128) and a right half (x 128 to
						// 244). Priority is 192 on the first pass and 191 on the second, giving
						// four primitives in all.
						for (int i = 0; i < 2; i++) {
							Interrupts.Poll(c, m);
							a.WriteU16(prim + PrimTpage, 17);
							a.WriteU16(prim + PrimClut, 415);
							SetUv(prim, 4, 0, 120, 40);
							SetQuad(prim, 12, 157, 128, 197);
							a.WriteU16(prim + PrimPriority, (ushort)(192 - i));
							a.WriteU16(prim + PrimDrawMode, 8);
							prim = a.ReadU32(prim + PrimNext);

							a.WriteU16(prim + PrimTpage, 17);
							a.WriteU16(prim + PrimClut, 415);
							SetUv(prim, 8, 64, 124, 104);
							SetQuad(prim, 128, 157, 244, 197);
							a.WriteU16(prim + PrimPriority, (ushort)(192 - i));
							a.WriteU16(prim + PrimDrawMode, 8);
							prim = a.ReadU32(prim + PrimNext);
						}

						// box overlay that fades in and out
						a.WriteU32(self + EntBoxPrims, prim);
						a.WriteU16(prim + PrimTpage, 17);
						a.WriteU16(prim + PrimClut, 413);
						SetUv(prim, 4, 0, 120, 40);
						SetQuad(prim, 12, 157, 128, 197);
						a.WriteU16(prim + PrimPriority, 191);
						a.WriteU16(prim + PrimDrawMode, 8);
						prim = a.ReadU32(prim + PrimNext);

						a.WriteU16(prim + PrimTpage, 17);
						a.WriteU16(prim + PrimClut, 413);
						SetUv(prim, 8, 64, 124, 104);
						SetQuad(prim, 128, 157, 244, 197);
						a.WriteU16(prim + PrimPriority, 191);
						a.WriteU16(prim + PrimDrawMode, 8);
						prim = a.ReadU32(prim + PrimNext);

						// gradient banner behind the title
						a.WriteU32(self + EntBannerPrim, prim);
						// The banner is 2 pixels taller than the box on each side. Vertices 0 and
						// 1 share one color and 2 and 3 another, which gives a top-to-bottom
						// gradient.
						a.WriteU8(prim + PrimType, 3);
						a.WriteU16(prim + PrimTpage, 26);
						a.WriteU16(prim + PrimClut, 351);
						SetUv(prim, 0, 192, 64, 255);
						SetQuad(prim, 12, 155, 244, 199);
						a.WriteU8(prim + PrimR0, 16);
						a.WriteU8(prim + PrimG0, 40);
						a.WriteU8(prim + PrimB0, 0);
						a.WriteU32(prim + PrimRgb1, a.ReadU32(prim + PrimR0));
						a.WriteU8(prim + PrimR2, 8);
						a.WriteU8(prim + PrimG2, 0);
						a.WriteU8(prim + PrimB2, 56);
						a.WriteU32(prim + PrimRgb3, a.ReadU32(prim + PrimR2));
						a.WriteU16(prim + PrimPriority, 176);
						a.WriteU16(prim + PrimDrawMode, 29);
						prim = a.ReadU32(prim + PrimNext);

						// title strips, left and right halves
						a.WriteU32(self + EntStripPrims, prim);
						prim = LayoutStrips(prim, 4, 120, 0, 12, 128);
						prim = LayoutStrips(prim, 8, 124, 64, 128, 244);

						// The delay handler counts this down. It collapses the banner on the frame
						// the timer reads 0, 33 frames after setup.
						a.WriteU32(self + EntTimer, 32u);
					}
				}
			}

			if (!destroy) {
				// Steps 0 and 1 share the substep dispatch, and a substep of 5 or more does
				// nothing.
				if (step <= 1) {
					uint stepS = a.ReadU16(self + EntStepS);
					if (stepS < 5) {
						uint handler = a.ReadU32(StepSJumpTable + stepS * 4u);
						switch (handler) {
							case StepSOpenDelay: {
								uint timer = a.ReadU32(self + EntTimer);
								if (timer != 0) {
									a.WriteU32(self + EntTimer, timer - 1u);
								} else {
									uint banner = a.ReadU32(self + EntBannerPrim);
									// Collapses the banner to the single point (128, 177), from
									// which the next substep grows it.
									SetQuad(banner, 128, 177, 128, 177);
									a.WriteU16(banner + PrimDrawMode, 21);
									NextStepS();
								}
								break;
							}

							case StepSExpandBanner: {
								uint banner = a.ReadU32(self + EntBannerPrim);
								bool moving = false;
								// Each frame, the banner grows 4 px up and down while its top is
								// at least 156, and 8 px sideways while its left edge is at least
								// 13. From the point at 128, 177, the top stops after 6 frames at
								// 153 (bottom 201) and the left after 15 frames at 8 (right 248).
								// On the 16th frame nothing moves, the fades reset and the substep
								// advances.
								short top = (short)a.ReadU16(banner + PrimY0);
								if (top >= 156) {
									moving = true;
									ushort bottom = (ushort)(a.ReadU16(banner + PrimY2) + 4);
									a.WriteU16(banner + PrimY0, (ushort)(top - 4));
									a.WriteU16(banner + PrimY1, (ushort)(top - 4));
									a.WriteU16(banner + PrimY2, bottom);
									a.WriteU16(banner + PrimY3, bottom);
								}
								short left = (short)a.ReadU16(banner + PrimX0);
								if (left >= 13) {
									moving = true;
									ushort right = (ushort)(a.ReadU16(banner + PrimX1) + 8);
									a.WriteU16(banner + PrimX0, (ushort)(left - 8));
									a.WriteU16(banner + PrimX2, (ushort)(left - 8));
									a.WriteU16(banner + PrimX1, right);
									a.WriteU16(banner + PrimX3, right);
								}
								if (!moving) {
									a.WriteU32(self + EntTimer, 0u);
									a.WriteU16(self + EntBoxFade, 0);
									a.WriteU16(self + EntTextFade, 0);
									NextStepS();
								}
								break;
							}

							case StepSFadeInBox: {
								// The overlay fade rises 3 per frame, reaching 129 after 43
								// frames, and the low byte of the fade is written as the gray
								// level.
								ushort fade = (ushort)(a.ReadU16(self + EntBoxFade) + 3);
								a.WriteU16(self + EntBoxFade, fade);
								if ((short)fade >= 128) {
									NextStepS();
								}
								uint prim = a.ReadU32(self + EntBoxPrims);
								for (int i = 0; i < 2; i++) {
									a.WriteU16(prim + PrimDrawMode, 117);
									Interrupts.Poll(c, m);
									SetColor(prim, (byte)a.ReadU8(self + EntBoxFade));
									prim = a.ReadU32(prim + PrimNext);
								}
								break;
							}

							case StepSFadeInText: {
								// The box fade falls 2 per frame and is clamped at 0. While it is
								// nonzero, the text fade is 128 minus it. Starting from 129, the
								// box fade runs 127, 125, down to 1 (text 127), then 0, after
								// which the text fade becomes 131 and is clamped to 128.
								short boxFade = (short)(a.ReadU16(self + EntBoxFade) - 2);
								a.WriteU16(self + EntBoxFade, (ushort)boxFade);
								if (boxFade < 0) {
									a.WriteU16(self + EntBoxFade, 0);
								}
								uint prim = a.ReadU32(self + EntBoxPrims);
								for (int i = 0; i < 2; i++) {
									Interrupts.Poll(c, m);
									a.WriteU16(prim + PrimDrawMode, 53);
									SetColor(prim, (byte)a.ReadU8(self + EntBoxFade));
									prim = a.ReadU32(prim + PrimNext);
								}

								boxFade = (short)a.ReadU16(self + EntBoxFade);
								a.WriteU16(self + EntTextFade, boxFade != 0
									? (ushort)(128 - boxFade)
									: (ushort)(a.ReadU16(self + EntTextFade) + 4));
								if ((short)a.ReadU16(self + EntTextFade) >= 128) {
									a.WriteU16(self + EntTextFade, 128);
									NextStepS();
								}

								// The first two box primitives take draw mode 53 and the next two
								// mode 21, and all four take the text fade as their gray level.
								prim = a.ReadU32(self + EntPrimHead);
								for (int i = 0; i < 2; i++) {
									Interrupts.Poll(c, m);
									a.WriteU16(prim + PrimDrawMode, 53);
									SetColor(prim, (byte)a.ReadU8(self + EntTextFade));
									prim = a.ReadU32(prim + PrimNext);
								}
								for (int i = 0; i < 2; i++) {
									a.WriteU16(prim + PrimDrawMode, 21);
									Interrupts.Poll(c, m);
									SetColor(prim, (byte)a.ReadU8(self + EntTextFade));
									prim = a.ReadU32(prim + PrimNext);
								}
								break;
							}

							case StepSHold:
								// Only the first overlay primitive is set back to draw mode 8
								// here.
								a.WriteU16(a.ReadU32(self + EntBoxPrims) + PrimDrawMode, 8);
								a.WriteU32(self + EntTimer, 64u);
								a.WriteU16(self + EntStep, 2);
								a.WriteU16(self + EntStepS, 0);
								a.WriteU8(PopupShownFlag, 1);
								break;

							default:
								// the handler continues this routine and unwinds its frame itself
								c.S2 = self;
								c.V1 = stepS;
								c.V0 = handler;
								Dispatcher.Call(c, m, handler);
								return;
						}
					}
				} else if (step == 2) {
					// The timer is decremented before the test, so a value of 64 gives 64 frames
					// of waiting.
					uint timer = a.ReadU32(self + EntTimer) - 1u;
					a.WriteU32(self + EntTimer, timer);
					if (timer == 0) {
						a.WriteU16(self + EntStepS, 0);
						a.WriteU16(self + EntStep, 3);
					}
				} else if (step == 3) {
					switch (a.ReadU16(self + EntStepS)) {
						case 0: {
							// Three dereferences from EntPrimHead reach the third box primitive,
							// so the second pass pair is dimmed. The color is written before the
							// fade drops 4, so from 128 the last drawn level is 0 and the substep
							// advances once the fade goes negative.
							uint prim = a.ReadU32(a.ReadU32(a.ReadU32(self + EntPrimHead)));
							for (int i = 0; i < 2; i++) {
								Interrupts.Poll(c, m);
								a.WriteU16(prim + PrimDrawMode, 21);
								SetColor(prim, (byte)a.ReadU8(self + EntTextFade));
								prim = a.ReadU32(prim + PrimNext);
							}
							short fade = (short)(a.ReadU16(self + EntTextFade) - 4);
							a.WriteU16(self + EntTextFade, (ushort)fade);
							if (fade < 0) {
								a.WriteU16(self + EntTextFade, 0);
								NextStepS();
							}
							break;
						}

						case 1: {
							uint prim = a.ReadU32(self + EntPrimHead);
							// Returns the first four box primitives to draw mode 8, then scatters
							// all 80 strips with alternating forward and backward offsets before
							// dissolving them for 112 frames.
							for (int i = 0; i < 4; i++) {
								Interrupts.Poll(c, m);
								a.WriteU16(prim + PrimDrawMode, 8);
								prim = a.ReadU32(prim + PrimNext);
							}
							prim = a.ReadU32(self + EntStripPrims);
							prim = ScatterStrips(prim, false, 2149235704u);
							prim = ScatterStrips(prim, true, 2149235808u);
							prim = ScatterStrips(prim, false, 2149235908u);
							prim = ScatterStrips(prim, true, 2149236012u);
							a.WriteU32(self + EntTimer, 112u);
							NextStepS();
							break;
						}

						case 2: {
							DissolveStrips(2149236088u);
							uint timer = a.ReadU32(self + EntTimer) - 1u;
							a.WriteU32(self + EntTimer, timer);
							if (timer == 0) {
								NextStepS();
							}
							break;
						}

						case 3: {
							// The strips keep dissolving while the banner's top and bottom move 2
							// px toward each other and its sides move 2 px outward. With the
							// banner at y 153 to 201 after the opening, bottom drops below top on
							// the 13th frame (179 against 175).
							DissolveStrips(2149236168u);
							uint banner = a.ReadU32(self + EntBannerPrim);
							ushort top = (ushort)(a.ReadU16(banner + PrimY0) + 2);
							a.WriteU16(banner + PrimY0, top);
							a.WriteU16(banner + PrimY1, top);
							a.WriteU16(banner + PrimX0, (ushort)(a.ReadU16(banner + PrimX0) - 2));
							ushort bottom = (ushort)(a.ReadU16(banner + PrimY2) - 2);
							a.WriteU16(banner + PrimY2, bottom);
							a.WriteU16(banner + PrimY3, bottom);
							a.WriteU16(banner + PrimX2, (ushort)(a.ReadU16(banner + PrimX2) - 2));
							a.WriteU16(banner + PrimX1, (ushort)(a.ReadU16(banner + PrimX1) + 2));
							a.WriteU16(banner + PrimX3, (ushort)(a.ReadU16(banner + PrimX3) + 2));
							// banner fully closed
							destroy = (short)bottom < (short)top;
							break;
						}
					}
				}
			}

			// Destruction passes the entity in A0. Otherwise the step and substep are printed in
			// turn as A1 with the two format addresses in A0.
			if (destroy) {
				c.A0 = self;
				c.RA = 2149236296u;
				Dispatcher.Call(c, m, DestroyEntityAddr);
			} else {
				c.A1 = a.ReadU16(self + EntStep);
				c.A0 = StepFormat;
				c.RA = 2149236324u;
				SoTN_main.FntPrint(c, m);
				c.A1 = a.ReadU16(self + EntStepS);
				c.A0 = StepSFormat;
				c.RA = 2149236344u;
				SoTN_main.FntPrint(c, m);
			}

			c.RA = a.ReadU32(c.SP + 164u);
			c.S4 = a.ReadU32(c.SP + 160u);
			c.S3 = a.ReadU32(c.SP + 156u);
			c.S2 = a.ReadU32(c.SP + 152u);
			c.S1 = a.ReadU32(c.SP + 148u);
			c.S0 = a.ReadU32(c.SP + 144u);
			c.SP += 168u;
		}
	}
}
