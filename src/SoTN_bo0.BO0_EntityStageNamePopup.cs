/*
 * Runs one frame of an entity that lays out a chain of nodes, animates them and removes them
 * again. The entity's address comes in A0, its step is at +0x2C and its substep at +0x2E. Step 0
 * destroys the entity at once if either of two global flags is set or a call through a global
 * function pointer returns -1. Otherwise it writes three node groups and falls into the step-1
 * substep table in the same call. Step 1 moves through five handlers picked from a table of
 * addresses; the last one switches to step 2 and sets one of those flags. Step 2 waits out a
 * countdown, and step 3 fades, runs BO0_StageNamePopupDissolver over the strips and shrinks one
 * node until it closes and the entity is destroyed; a frame that is not destroyed prints the step
 * and substep through FntPrint.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
	public static partial class SoTN_bo0
	{
		/// <summary>
		/// All field offsets below are relative either to the entity in S2 or to a node reached
		/// from its chain pointers at +0x7C, +0x84, +0x88 and +0x8C; each node's next pointer is
		/// the word at +0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void BO0_EntityStageNamePopup(CpuContext c, IMemory m)
		{
			PSMemory ms = (PSMemory)m;
			// Reserves 168 bytes of stack and keeps RA and S0–S4 in its top 24 bytes; the exit
			// code reloads them before giving the space back. Because S2 is saved, it can hold the
			// entity address across every call below.
			c.SP = (uint)(c.SP - 168u);
			ms.WriteU32((uint)(c.SP + 152u), c.S2);
			c.S2 = c.A0;
			ms.WriteU32((uint)(c.SP + 164u), c.RA);
			ms.WriteU32((uint)(c.SP + 160u), c.S4);
			ms.WriteU32((uint)(c.SP + 156u), c.S3);
			ms.WriteU32((uint)(c.SP + 148u), c.S1);
			ms.WriteU32((uint)(c.SP + 144u), c.S0);
			// A0 holds the step and A2 the constant 1. Both are used as comparison operands deep
			// inside the step-3 branch, so reassigning them earlier changes which substep matches.
			c.A0 = ms.ReadU16((uint)(c.S2 + 44u));
			c.A2 = 1u;
			// destroy defers DestroyEntity_bo0 to the shared exit so the register restore still
			// runs after it.
			bool destroy = false;
			// The do/while(false) is only a breakable block: each break jumps to the
			// destroy-or-print exit.
			do
			{
				// Step 1 has no step-specific work and goes straight to the substep table below.
				if (c.A0 == c.A2)
				{
					c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
				}
				else
				{
					// Steps of 2 or more (signed) take this block and leave it by the break at its
					// end. Step 0 falls through to the setup further down.
					c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
					c.A1 = 2u;
					if (c.V0 == 0u)
					{
						c.V0 = 3u;
						// Step 2 counts the timer at +0x80 down once per frame, and at zero it
						// resets the substep and moves to step 3. With the 0x40 loaded by the last
						// step-1 handler, this lasts 64 frames.
						if (c.A0 == c.A1)
						{
							c.V0 = ms.ReadU32((uint)(c.S2 + 0x80u));
							c.V0 = (uint)(c.V0 - 1u);
							ms.WriteU32((uint)(c.S2 + 0x80u), c.V0);
							if (c.V0 == 0u)
							{
								c.V0 = 3u;
								ms.WriteU16((uint)(c.S2 + 0x2Eu), 0);
								ms.WriteU16((uint)(c.S2 + 0x2Cu), (ushort)c.V0);
							}
						}
						else if (c.A0 == c.V0)
						{
							// Step 3: the substep picks a phase. Phase 0 fades nodes, 1 rebuilds
							// the strips, 2 runs the dissolver and 3 shrinks the +0x84 node.
							c.V1 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
							c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
							// Substep 1 does all its work in one call and ends by loading 112
							// frames into the timer and advancing to substep 2.
							if (c.V1 == c.A2)
							{
								// S1 is already 1 when the loop starts, so the test S1 < 4 sees
								// the values 1 to 4, and four nodes from +0x7C get 8 at +0x32.
								c.S0 = ms.ReadU32((uint)(c.S2 + 0x7Cu));
								c.S1 = 0u;
								c.V1 = 8u;
								c.S1 = (uint)(c.S1 + 1u);
								do
								{
									Interrupts.Poll(c, m);
									c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
									ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									c.S1 = (uint)(c.S1 + 1u);
								} while (c.V0 != 0u);
								// The 80 nodes starting at +0x8C are reset in four runs of 20, one
								// continuous walk along the chain, with +0x32 = 0x35 and a random
								// 0–3 in +0x1F.
								c.S0 = ms.ReadU32((uint)(c.S2 + 0x8Cu));
								c.S1 = 0u;
								c.S3 = 0x80u;
								c.S4 = 0x35u;
								// In this run the byte at +0x13 gets S1 * 4, taken before the
								// increment, so the 20 nodes receive 0, 4, …, 76.
								c.A1 = (uint)(c.S1 << 2);
								do
								{
									Interrupts.Poll(c, m);
									ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.S3);
									// Reading the word at +4 after the three byte writes copies
									// bytes 4–7 into +0x10, +0x1C and +0x28. The single-byte
									// writes to +0x13, +0x1F and +0x2B must come after these
									// copies, or byte 7 would overwrite them.
									c.V0 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.V1 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.A0 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.S1 = (uint)(c.S1 + 1u);
									ms.WriteU32((uint)(c.S0 + 0x10u), c.V0);
									ms.WriteU32((uint)(c.S0 + 0x1Cu), c.V1);
									ms.WriteU32((uint)(c.S0 + 0x28u), c.A0);
									ms.WriteU8((uint)(c.S0 + 0x13u), (byte)c.A1);
									// RA is loaded with the address the call returns to, as a
									// jump-and-link leaves it. Random_bo0 returns in V0, which is
									// masked here to 0–3.
									c.RA = 0x801C6254u;
									Random_bo0(c, m);
									c.V0 = (uint)(c.V0 & 3u);
									ms.WriteU8((uint)(c.S0 + 0x1Fu), (byte)c.V0);
									c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
									ms.WriteU8((uint)(c.S0 + 0x2Bu), 0);
									ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.S4);
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									c.A1 = (uint)(c.S1 << 2);
								} while (c.V0 != 0u);
								c.S1 = 0u;
								c.S3 = 0x80u;
								c.V0 = 0x14u;
								while (true)
								{
									Interrupts.Poll(c, m);
									// Second run: +0x13 gets -(20 - S1) * 4 as a byte, so S1 = 0
									// gives -80 (0xB0) and S1 = 19 gives -4 (0xFC). V0 is reset to
									// 0x14 after each pass because the loop test reuses it.
									c.V0 = (uint)(c.V0 - c.S1);
									c.S1 = (uint)(c.S1 + 1u);
									c.V0 = (uint)(c.V0 << 2);
									ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.S3);
									c.V1 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.A0 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.A1 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.V0 = (uint)(0u - c.V0);
									ms.WriteU32((uint)(c.S0 + 0x10u), c.V1);
									ms.WriteU32((uint)(c.S0 + 0x1Cu), c.A0);
									ms.WriteU32((uint)(c.S0 + 0x28u), c.A1);
									ms.WriteU8((uint)(c.S0 + 0x13u), (byte)c.V0);
									c.RA = 0x801C62BCu;
									Random_bo0(c, m);
									c.V0 = (uint)(c.V0 & 3u);
									ms.WriteU8((uint)(c.S0 + 0x1Fu), (byte)c.V0);
									c.V0 = 0x35u;
									ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
									c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
									ms.WriteU8((uint)(c.S0 + 0x2Bu), 0);
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									if (c.V0 == 0u)
									{
										break;
									}
									c.V0 = 0x14u;
								}
								// Runs three and four repeat runs one and two on the next 40 nodes
								// of the chain.
								c.V0 = 0x14u;
								c.S1 = 0u;
								c.S3 = 0x80u;
								c.S4 = 0x35u;
								c.A1 = (uint)(c.S1 << 2);
								do
								{
									Interrupts.Poll(c, m);
									ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.S3);
									c.V0 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.V1 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.A0 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.S1 = (uint)(c.S1 + 1u);
									ms.WriteU32((uint)(c.S0 + 0x10u), c.V0);
									ms.WriteU32((uint)(c.S0 + 0x1Cu), c.V1);
									ms.WriteU32((uint)(c.S0 + 0x28u), c.A0);
									ms.WriteU8((uint)(c.S0 + 0x13u), (byte)c.A1);
									c.RA = 0x801C6320u;
									Random_bo0(c, m);
									c.V0 = (uint)(c.V0 & 3u);
									ms.WriteU8((uint)(c.S0 + 0x1Fu), (byte)c.V0);
									c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
									ms.WriteU8((uint)(c.S0 + 0x2Bu), 0);
									ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.S4);
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									c.A1 = (uint)(c.S1 << 2);
								} while (c.V0 != 0u);
								c.S1 = 0u;
								c.S3 = 0x80u;
								c.V0 = 0x14u;
								while (true)
								{
									Interrupts.Poll(c, m);
									c.V0 = (uint)(c.V0 - c.S1);
									c.S1 = (uint)(c.S1 + 1u);
									c.V0 = (uint)(c.V0 << 2);
									ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.S3);
									ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.S3);
									c.V1 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.A0 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.A1 = ms.ReadU32((uint)(c.S0 + 0x4u));
									c.V0 = (uint)(0u - c.V0);
									ms.WriteU32((uint)(c.S0 + 0x10u), c.V1);
									ms.WriteU32((uint)(c.S0 + 0x1Cu), c.A0);
									ms.WriteU32((uint)(c.S0 + 0x28u), c.A1);
									ms.WriteU8((uint)(c.S0 + 0x13u), (byte)c.V0);
									c.RA = 0x801C6388u;
									Random_bo0(c, m);
									c.V0 = (uint)(c.V0 & 3u);
									ms.WriteU8((uint)(c.S0 + 0x1Fu), (byte)c.V0);
									c.V0 = 0x35u;
									ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
									c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
									ms.WriteU8((uint)(c.S0 + 0x2Bu), 0);
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									if (c.V0 == 0u)
									{
										break;
									}
									c.V0 = 0x14u;
								}
								c.V0 = 0x14u;
								c.V0 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
								// Timer 0x70 gives substep 2 its 112 frames of dissolving.
								c.V1 = 0x70u;
								ms.WriteU32((uint)(c.S2 + 0x80u), c.V1);
								c.V0 = (uint)(c.V0 + 1u);
								ms.WriteU16((uint)(c.S2 + 0x2Eu), (ushort)c.V0);
							}
							else if (c.V0 != 0u)
							{
								// Substep 0 (a substep below 2 and not 1) fades the third and
								// fourth nodes of the +0x7C chain, after skipping the first two,
								// using the level at +0x92.
								c.S1 = 0u;
								if (c.V1 == 0u)
								{
									c.S0 = ms.ReadU32((uint)(c.S2 + 0x7Cu));
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									c.V1 = 0x15u;
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									// The loop runs twice, since S1 is tested after the increment.
									// Each pass writes 0x15 to +0x32 and the low byte of +0x92 to
									// the twelve bytes 0x4–0x6, 0x10–0x12, 0x1C–0x1E and
									// 0x28–0x2A.
									do
									{
										Interrupts.Poll(c, m);
										ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
										c.V0 = ms.ReadU8((uint)(c.S2 + 0x92u));
										c.S1 = (uint)(c.S1 + 1u);
										ms.WriteU8((uint)(c.S0 + 0x2Au), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x29u), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x28u), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x1Eu), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x1Du), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x1Cu), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x12u), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x11u), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x10u), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.V0);
										ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.V0);
										c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
										c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
									} while (c.V0 != 0u);
									// The level drops by 4 per frame, and the sign test on the
									// value shifted left 16 catches a 16-bit wrap below zero. From
									// 0x80 it reaches 0 after 32 frames and wraps on the 33rd,
									// which clamps it to 0 and advances to substep 1.
									c.V0 = ms.ReadU16((uint)(c.S2 + 0x92u));
									c.V0 = (uint)(c.V0 - 4u);
									ms.WriteU16((uint)(c.S2 + 0x92u), (ushort)c.V0);
									c.V0 = (uint)(c.V0 << 16);
									if ((int)c.V0 < 0)
									{
										c.V0 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
										ms.WriteU16((uint)(c.S2 + 0x92u), 0);
										c.V0 = (uint)(c.V0 + 1u);
										ms.WriteU16((uint)(c.S2 + 0x2Eu), (ushort)c.V0);
									}
								}
							}
							else if (c.V1 == c.A1)
							{
								// Substep 2 calls BO0_StageNamePopupDissolver with A0 set to each
								// node of the +0x8C chain until a null next pointer; the next
								// pointer is read only after each call returns.
								c.S0 = ms.ReadU32((uint)(c.S2 + 0x8Cu));
								while (c.S0 != 0u)
								{
									Interrupts.Poll(c, m);
									c.A0 = c.S0;
									c.RA = 0x801C63D4u;
									BO0_StageNamePopupDissolver(c, m);
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
								}
								// When the 112-frame timer from substep 1 reaches zero, substep 3
								// begins on the next frame.
								c.V0 = ms.ReadU32((uint)(c.S2 + 0x80u));
								c.V0 = (uint)(c.V0 - 1u);
								ms.WriteU32((uint)(c.S2 + 0x80u), c.V0);
								if (c.V0 == 0u)
								{
									c.V0 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
									c.V0 = (uint)(c.V0 + 1u);
									ms.WriteU16((uint)(c.S2 + 0x2Eu), (ushort)c.V0);
								}
							}
							else if (c.V1 == c.A0)
							{
								// Substep 3 keeps dissolving the strips every frame while it
								// reshapes the +0x84 node.
								c.S0 = ms.ReadU32((uint)(c.S2 + 0x8Cu));
								while (c.S0 != 0u)
								{
									Interrupts.Poll(c, m);
									c.A0 = c.S0;
									c.RA = 0x801C6424u;
									BO0_StageNamePopupDissolver(c, m);
									c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
								}
								// Moves the node's paired fields by 2 per frame. +0xA/+0x16 rise
								// and +0x22/+0x2E fall, so those converge, while +0x8/+0x20 fall
								// and +0x14/+0x2C rise, so those spread apart.
								c.S0 = ms.ReadU32((uint)(c.S2 + 0x84u));
								c.V0 = ms.ReadU16((uint)(c.S0 + 0xAu));
								c.V1 = ms.ReadU16((uint)(c.S0 + 0x8u));
								c.V0 = (uint)(c.V0 + 2u);
								ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.V0);
								ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.V0);
								c.V0 = ms.ReadU16((uint)(c.S0 + 0x22u));
								c.V1 = (uint)(c.V1 - 2u);
								ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.V1);
								c.V1 = ms.ReadU16((uint)(c.S0 + 0x20u));
								// A0 and V1 are read back sign-extended after the writes, so the
								// comparison uses this frame's new values.
								c.A0 = (uint)(short)ms.ReadU16((uint)(c.S0 + 0xAu));
								c.V0 = (uint)(c.V0 - 2u);
								ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.V0);
								ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.V0);
								c.V0 = ms.ReadU16((uint)(c.S0 + 0x14u));
								c.V1 = (uint)(c.V1 - 2u);
								ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.V1);
								c.V1 = (uint)(short)ms.ReadU16((uint)(c.S0 + 0x22u));
								c.V0 = (uint)(c.V0 + 2u);
								ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.V0);
								c.V0 = ms.ReadU16((uint)(c.S0 + 0x2Cu));
								// Destroys only once +0x22 passes below +0xA, not when they meet.
								// From 170 and 174, one call gives 172 and 172 (kept), and the
								// next gives 174 and 170 (destroyed).
								c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
								c.V0 = (uint)(c.V0 + 2u);
								ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.V0);
								if (c.V1 != 0u)
								{
									destroy = true;
								}
							}
						}
						// Every step of 2 or more leaves here without reaching the substep table;
						// steps above 3 do nothing but print.
						break;
					}
					if (c.A0 != 0u)
					{
						break;
					}
					// Step 0 setup: a nonzero word at 0x80097914 or a nonzero byte at 0x8003BDEE
					// destroys the entity at once. That byte is the one the 0x801C60C8 substep
					// handler sets to 1.
					c.V0 = 0x80090000u;
					c.V0 = ms.ReadU32((uint)(c.V0 + 0x7914u));
					if (c.V0 != 0u)
					{
						destroy = true;
						break;
					}
					c.V0 = 0x80040000u;
					c.V0 = ms.ReadU8((uint)(c.V0 - 0x4212u));
					if (c.V0 != 0u)
					{
						destroy = true;
						break;
					}
					// Initialises the entity with A0 = 0x80180624 before the chain is set up.
					c.A0 = 0x80180000u;
					c.A0 = (uint)(c.A0 + 0x624u);
					c.RA = 0x801C590Cu;
					BO0_InitializeEntity(c, m);
					// Calls through the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 =
					// 0x57. The low 16 bits of the V0 result are sign-extended, so 0xFFFF becomes
					// -1 and destroys the entity.
					c.A0 = 4u;
					c.V0 = 0x80040000u;
					c.V0 = ms.ReadU32((uint)(c.V0 - 0x3848u));
					c.A1 = 0x57u;
					c.RA = 0x801C5924u;
					Dispatcher.Call(c, m, c.V0);
					c.V0 = (uint)(c.V0 << 16);
					c.A0 = (uint)((int)c.V0 >> 16);
					c.V0 = uint.MaxValue;
					if (c.A0 == c.V0)
					{
						c.V0 = (uint)(c.A0 << 1);
						destroy = true;
						break;
					}
					// Turns the index into an address with a 52-byte stride: ((i*2 + i) * 4 + i) *
					// 4 = 52i, added to 0x80086FEC. Index 2 gives 0x80086FEC + 104 = 0x80087054.
					c.V0 = (uint)(c.A0 << 1);
					c.V0 = (uint)(c.V0 + c.A0);
					c.V0 = (uint)(c.V0 << 2);
					c.V0 = (uint)(c.V0 + c.A0);
					c.V0 = (uint)(c.V0 << 2);
					c.V1 = 0x80080000u;
					c.V1 = (uint)(c.V1 + 0x6FECu);
					c.S0 = (uint)(c.V0 + c.V1);
					// Stores the index at +0x64 and the chain head at +0x7C, and ORs bit 0x800000
					// into the word at +0x34, keeping its other bits.
					c.V0 = ms.ReadU32((uint)(c.S2 + 0x34u));
					c.V1 = 0x800000u;
					ms.WriteU32((uint)(c.S2 + 0x64u), c.A0);
					ms.WriteU32((uint)(c.S2 + 0x7Cu), c.S0);
					c.V0 = (uint)(c.V0 | c.V1);
					ms.WriteU32((uint)(c.S2 + 0x34u), c.V0);
					// Writes 8 to +0x32 of every node up to a null next pointer. The layout passes
					// below then restart from the head.
					if (c.S0 != 0u)
					{
						c.V0 = 8u;
						do
						{
							Interrupts.Poll(c, m);
							ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
							c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
						} while (c.S0 != 0u);
					}
					// Each pass lays out two nodes and the loop runs twice, so four nodes are set.
					// +0x26 gets 0xC0 - S1, first 0xC0 and then 0xBF. The first node of a pass
					// spans x fields 12 to 128 and the second 128 to 244, both with +0xA/+0x16 =
					// 157 and +0x22/+0x2E = 197.
					c.S0 = ms.ReadU32((uint)(c.S2 + 0x7Cu));
					c.S1 = 0u;
					c.S3 = 0x11u;
					c.T7 = 0x19Fu;
					c.T2 = 4u;
					c.T1 = 0x78u;
					c.T0 = 0x28u;
					c.A3 = 0xCu;
					c.A2 = 0x9Du;
					c.A1 = 0x80u;
					c.A0 = 0xC5u;
					c.V1 = 8u;
					c.V0 = 0xC0u;
					while (true)
					{
						Interrupts.Poll(c, m);
						c.V0 = (uint)(c.V0 - c.S1);
						c.S1 = (uint)(c.S1 + 1u);
						// T4, T6, T3 and T5 are set only inside this loop and are read again after
						// it, so the loop must run at least once.
						c.T4 = 0x7Cu;
						c.T6 = 0x40u;
						c.T3 = 0x68u;
						ms.WriteU16((uint)(c.S0 + 0x1Au), (ushort)c.S3);
						ms.WriteU16((uint)(c.S0 + 0xEu), (ushort)c.T7);
						ms.WriteU8((uint)(c.S0 + 0x24u), (byte)c.T2);
						ms.WriteU8((uint)(c.S0 + 0xCu), (byte)c.T2);
						ms.WriteU8((uint)(c.S0 + 0x30u), (byte)c.T1);
						ms.WriteU8((uint)(c.S0 + 0x18u), (byte)c.T1);
						ms.WriteU8((uint)(c.S0 + 0x19u), 0);
						ms.WriteU8((uint)(c.S0 + 0xDu), 0);
						ms.WriteU8((uint)(c.S0 + 0x31u), (byte)c.T0);
						ms.WriteU8((uint)(c.S0 + 0x25u), (byte)c.T0);
						ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.A3);
						ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.A3);
						ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.A2);
						ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.A2);
						ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.A1);
						ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.A1);
						ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.A0);
						ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.A0);
						ms.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
						c.T5 = 0xF4u;
						ms.WriteU16((uint)(c.S0 + 0x1Au), (ushort)c.S3);
						ms.WriteU16((uint)(c.S0 + 0xEu), (ushort)c.T7);
						ms.WriteU8((uint)(c.S0 + 0x24u), (byte)c.V1);
						ms.WriteU8((uint)(c.S0 + 0xCu), (byte)c.V1);
						ms.WriteU8((uint)(c.S0 + 0x30u), (byte)c.T4);
						ms.WriteU8((uint)(c.S0 + 0x18u), (byte)c.T4);
						ms.WriteU8((uint)(c.S0 + 0x19u), (byte)c.T6);
						ms.WriteU8((uint)(c.S0 + 0xDu), (byte)c.T6);
						ms.WriteU8((uint)(c.S0 + 0x31u), (byte)c.T3);
						ms.WriteU8((uint)(c.S0 + 0x25u), (byte)c.T3);
						ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.A1);
						ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.A1);
						ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.A2);
						ms.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.V0);
						c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
						ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.A2);
						ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.T5);
						ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.T5);
						ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.A0);
						ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.A0);
						ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
						if (c.V0 == 0u)
						{
							break;
						}
						c.V0 = 0xC0u;
					}
					// The fifth and sixth nodes get the same layout with +0x26 = 0xBF and +0xE =
					// 0x19D. The fifth is saved at +0x88, and the fade handlers walk two nodes
					// from it.
					c.V0 = 0xC0u;
					c.S1 = 0u;
					c.T8 = 0x11u;
					c.S4 = 0x19Fu;
					c.T2 = 0x11u;
					c.A2 = 0x19Du;
					c.V0 = 4u;
					ms.WriteU32((uint)(c.S2 + 0x88u), c.S0);
					ms.WriteU8((uint)(c.S0 + 0x24u), (byte)c.V0);
					ms.WriteU8((uint)(c.S0 + 0xCu), (byte)c.V0);
					c.V0 = 0x78u;
					c.T1 = 0x28u;
					c.A1 = 0xCu;
					c.A0 = 0x9Du;
					ms.WriteU8((uint)(c.S0 + 0x30u), (byte)c.V0);
					ms.WriteU8((uint)(c.S0 + 0x18u), (byte)c.V0);
					c.V0 = 0x80u;
					c.V1 = 0xC5u;
					c.T0 = 0xBFu;
					c.A3 = 0x8u;
					ms.WriteU16((uint)(c.S0 + 0x1Au), (ushort)c.T2);
					ms.WriteU16((uint)(c.S0 + 0xEu), (ushort)c.A2);
					ms.WriteU8((uint)(c.S0 + 0x19u), 0);
					ms.WriteU8((uint)(c.S0 + 0xDu), 0);
					ms.WriteU8((uint)(c.S0 + 0x31u), (byte)c.T1);
					ms.WriteU8((uint)(c.S0 + 0x25u), (byte)c.T1);
					ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.A1);
					ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.A1);
					ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.A0);
					ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.A0);
					ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.V0);
					ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.V0);
					ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.V1);
					ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.V1);
					ms.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.T0);
					ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.A3);
					c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
					c.T7 = 0xCu;
					ms.WriteU16((uint)(c.S0 + 0xEu), (ushort)c.A2);
					c.A2 = 0x8u;
					ms.WriteU16((uint)(c.S0 + 0x1Au), (ushort)c.T2);
					ms.WriteU8((uint)(c.S0 + 0x24u), (byte)c.A2);
					ms.WriteU8((uint)(c.S0 + 0xCu), (byte)c.A2);
					ms.WriteU8((uint)(c.S0 + 0x30u), (byte)c.T4);
					ms.WriteU8((uint)(c.S0 + 0x18u), (byte)c.T4);
					ms.WriteU8((uint)(c.S0 + 0x19u), (byte)c.T6);
					ms.WriteU8((uint)(c.S0 + 0xDu), (byte)c.T6);
					ms.WriteU8((uint)(c.S0 + 0x31u), (byte)c.T3);
					ms.WriteU8((uint)(c.S0 + 0x25u), (byte)c.T3);
					ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.V0);
					ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.V0);
					ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.A0);
					ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.A0);
					ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.T5);
					ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.T5);
					ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.V1);
					ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.V1);
					ms.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.T0);
					ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.A3);
					c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
					c.S3 = 0x80u;
					// The seventh node is saved at +0x84, whose paired fields the step-1 and
					// step-3 handlers reshape. As whole words, its bytes 0x4–0x7 (0x10, 0x28, 0,
					// 3) are copied to +0x10 and bytes 0x1C–0x1F (8, 0, 0x38, …) to +0x28.
					ms.WriteU32((uint)(c.S2 + 0x84u), c.S0);
					// +0xC and +0x18 are written and read back into V1 and A0 so the same values,
					// 0 and 0x40, can be repeated into +0x24 and +0x30.
					ms.WriteU8((uint)(c.S0 + 0xCu), 0);
					c.V1 = ms.ReadU8((uint)(c.S0 + 0xCu));
					c.A3 = 0x4u;
					ms.WriteU8((uint)(c.S0 + 0x18u), (byte)c.T6);
					c.A0 = ms.ReadU8((uint)(c.S0 + 0x18u));
					c.V0 = 0x3u;
					ms.WriteU8((uint)(c.S0 + 0x7u), (byte)c.V0);
					c.V0 = 0x1Au;
					ms.WriteU16((uint)(c.S0 + 0x1Au), (ushort)c.V0);
					c.V0 = 0x15Fu;
					ms.WriteU16((uint)(c.S0 + 0xEu), (ushort)c.V0);
					c.V0 = 0xC0u;
					ms.WriteU8((uint)(c.S0 + 0xDu), (byte)c.V0);
					ms.WriteU8((uint)(c.S0 + 0x19u), (byte)c.V0);
					c.V0 = 0xFFu;
					ms.WriteU8((uint)(c.S0 + 0x25u), (byte)c.V0);
					ms.WriteU8((uint)(c.S0 + 0x31u), (byte)c.V0);
					c.V0 = 0x9Bu;
					ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.V0);
					ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.V0);
					c.V0 = 0xC7u;
					ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.V0);
					ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.V0);
					c.V0 = 0x10u;
					ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.A1);
					ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.A1);
					ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.T5);
					ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.T5);
					ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.V0);
					ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.T1);
					ms.WriteU8((uint)(c.S0 + 0x24u), (byte)c.V1);
					ms.WriteU8((uint)(c.S0 + 0x30u), (byte)c.A0);
					ms.WriteU8((uint)(c.S0 + 0x6u), 0);
					c.V1 = ms.ReadU32((uint)(c.S0 + 0x4u));
					c.V0 = 0x38u;
					ms.WriteU8((uint)(c.S0 + 0x1Cu), (byte)c.A2);
					ms.WriteU8((uint)(c.S0 + 0x1Du), 0);
					ms.WriteU8((uint)(c.S0 + 0x1Eu), (byte)c.V0);
					c.A0 = ms.ReadU32((uint)(c.S0 + 0x1Cu));
					c.V0 = 0xB0u;
					ms.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.V0);
					c.V0 = 0x1Du;
					ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
					ms.WriteU32((uint)(c.S0 + 0x10u), c.V1);
					ms.WriteU32((uint)(c.S0 + 0x28u), c.A0);
					c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
					c.A2 = 0x78u;
					// The next 80 nodes start at +0x8C. In this first loop of 40, node i has
					// +0xA/+0x16 = 157 + i, +0x22/+0x2E = 158 + i, +0xD/+0x19 = i and +0x25/+0x31
					// = i + 1. So node 0 covers 157–158 and node 39 covers 196–197, with x fields
					// 12 to 128.
					ms.WriteU32((uint)(c.S2 + 0x8Cu), c.S0);
					c.V1 = (uint)(c.S1 + 0x9Du);
					do
					{
						Interrupts.Poll(c, m);
						c.A0 = (uint)(c.S1 + 0x9Eu);
						c.A1 = c.S1;
						c.V0 = (uint)(c.S1 + 1u);
						c.S1 = c.V0;
						c.V0 = c.S1;
						ms.WriteU8((uint)(c.S0 + 0x31u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x25u), (byte)c.V0);
						c.V0 = 0xA8u;
						ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.V1);
						ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.V1);
						ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.A2);
						ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.A2);
						ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.V0);
						c.V1 = ms.ReadU32((uint)(c.S0 + 0x4u));
						ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.A0);
						ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.A0);
						c.A0 = ms.ReadU32((uint)(c.S0 + 0x4u));
						ms.WriteU8((uint)(c.S0 + 0x19u), (byte)c.A1);
						ms.WriteU8((uint)(c.S0 + 0xDu), (byte)c.A1);
						c.A1 = ms.ReadU32((uint)(c.S0 + 0x4u));
						c.V0 = 0xC0u;
						ms.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.V0);
						// S1 is already incremented here, so the test S1 < 40 ends the loop after
						// 40 nodes.
						c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
						ms.WriteU16((uint)(c.S0 + 0x1Au), (ushort)c.T8);
						ms.WriteU16((uint)(c.S0 + 0xEu), (ushort)c.S4);
						ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.T7);
						ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.T7);
						ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.S3);
						ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.S3);
						ms.WriteU8((uint)(c.S0 + 0xCu), (byte)c.A3);
						ms.WriteU8((uint)(c.S0 + 0x24u), (byte)c.A3);
						ms.WriteU8((uint)(c.S0 + 0x30u), (byte)c.A2);
						ms.WriteU8((uint)(c.S0 + 0x18u), (byte)c.A2);
						ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.T7);
						ms.WriteU32((uint)(c.S0 + 0x10u), c.V1);
						ms.WriteU32((uint)(c.S0 + 0x1Cu), c.A0);
						ms.WriteU32((uint)(c.S0 + 0x28u), c.A1);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
						c.V1 = (uint)(c.S1 + 0x9Du);
					} while (c.V0 != 0u);
					c.S1 = 0u;
					c.T4 = 0x11u;
					c.T3 = 0x80u;
					c.T2 = 0xF4u;
					c.T1 = 0x8u;
					c.T0 = 0x7Cu;
					c.A3 = 0x78u;
					c.V1 = (uint)(c.S1 + 0x9Du);
					// The second 40 nodes repeat this layout for x fields 128 to 244, with
					// +0xD/+0x19 = 0x40 + i, +0x25/+0x31 = 0x41 + i and +0x32 = 12.
					do
					{
						Interrupts.Poll(c, m);
						c.A0 = (uint)(c.S1 + 0x9Eu);
						c.A1 = (uint)(c.S1 + 0x40u);
						c.V0 = 0x19Fu;
						ms.WriteU16((uint)(c.S0 + 0xEu), (ushort)c.V0);
						c.V0 = 0xA8u;
						ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.V1);
						ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.V1);
						ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.A3);
						ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.A3);
						ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.V0);
						c.V1 = ms.ReadU32((uint)(c.S0 + 0x4u));
						c.A2 = (uint)(c.S1 + 0x41u);
						ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.A0);
						ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.A0);
						c.A0 = ms.ReadU32((uint)(c.S0 + 0x4u));
						c.S1 = (uint)(c.S1 + 1u);
						ms.WriteU8((uint)(c.S0 + 0x19u), (byte)c.A1);
						ms.WriteU8((uint)(c.S0 + 0xDu), (byte)c.A1);
						c.A1 = ms.ReadU32((uint)(c.S0 + 0x4u));
						c.V0 = 0xC0u;
						ms.WriteU16((uint)(c.S0 + 0x26u), (ushort)c.V0);
						c.V0 = 0xCu;
						ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
						c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
						ms.WriteU16((uint)(c.S0 + 0x1Au), (ushort)c.T4);
						ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.T3);
						ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.T3);
						ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.T2);
						ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.T2);
						ms.WriteU8((uint)(c.S0 + 0xCu), (byte)c.T1);
						ms.WriteU8((uint)(c.S0 + 0x24u), (byte)c.T1);
						ms.WriteU8((uint)(c.S0 + 0x30u), (byte)c.T0);
						ms.WriteU8((uint)(c.S0 + 0x18u), (byte)c.T0);
						ms.WriteU8((uint)(c.S0 + 0x31u), (byte)c.A2);
						ms.WriteU8((uint)(c.S0 + 0x25u), (byte)c.A2);
						ms.WriteU32((uint)(c.S0 + 0x10u), c.V1);
						ms.WriteU32((uint)(c.S0 + 0x1Cu), c.A0);
						ms.WriteU32((uint)(c.S0 + 0x28u), c.A1);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
						c.V1 = (uint)(c.S1 + 0x9Du);
					} while (c.V0 != 0u);
					// The first substep handler counts this 32 down before it resets the +0x84
					// node. Execution goes on into the substep table in this same call.
					c.V0 = 0x20u;
					ms.WriteU32((uint)(c.S2 + 0x80u), c.V0);
				}
				// Substep table: a substep of 5 or more skips to the print. Otherwise the handler
				// address is read from 0x801A97F4 + substep * 4 and matched against five known
				// addresses.
				c.V1 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
				c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
				if (c.V0 == 0u)
				{
					c.V0 = (uint)(c.V1 << 2);
					break;
				}
				c.V0 = (uint)(c.V1 << 2);
				c.At = 0x801B0000u;
				c.At = (uint)(c.At + c.V0);
				c.V0 = ms.ReadU32((uint)(c.At - 0x680Cu));
				uint handler = c.V0;
				// Handler 0x801C5DD8 counts +0x80 down. On the call that finds it already zero, it
				// sets all four x fields of the +0x84 node to 128 and all four y fields to 177,
				// sets +0x32 to 0x15 and advances.
				if (handler == 0x801C5DD8u)
				{
					c.V0 = ms.ReadU32((uint)(c.S2 + 0x80u));
					if (c.V0 != 0u)
					{
						c.V0 = (uint)(c.V0 - 1u);
						ms.WriteU32((uint)(c.S2 + 0x80u), c.V0);
					}
					else
					{
						c.V0 = (uint)(c.V0 - 1u);
						c.S0 = ms.ReadU32((uint)(c.S2 + 0x84u));
						c.V0 = 0x80u;
						ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.V0);
						c.V0 = 0xB1u;
						ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.V0);
						c.V0 = 0x15u;
						ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
						c.V0 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
						c.V0 = (uint)(c.V0 + 1u);
						ms.WriteU16((uint)(c.S2 + 0x2Eu), (ushort)c.V0);
					}
				}
				else if (handler == 0x801C5E28u)
				{
					// Handler 0x801C5E28 opens the +0x84 node, by 4 per frame on y while +0xA is
					// at least 156 and by 8 on x while +0x8 is at least 13; A0 records whether
					// either moved. From x 128 and y 177, y stops at 153/201 after 6 frames and x
					// at 8/248 after 15. The 16th frame, with nothing moved, clears +0x80, +0x90
					// and +0x92 and advances.
					c.S0 = ms.ReadU32((uint)(c.S2 + 0x84u));
					c.V0 = (uint)(short)ms.ReadU16((uint)(c.S0 + 0xAu));
					c.V1 = c.V0;
					c.V0 = (uint)((int)c.V0 < 0x9C ? 1 : 0);
					c.A0 = 0u;
					if (c.V0 == 0u)
					{
						c.A0 = 1u;
						c.V0 = ms.ReadU16((uint)(c.S0 + 0x22u));
						c.V1 = (uint)(c.V1 - 4u);
						ms.WriteU16((uint)(c.S0 + 0xAu), (ushort)c.V1);
						ms.WriteU16((uint)(c.S0 + 0x16u), (ushort)c.V1);
						c.V0 = (uint)(c.V0 + 4u);
						ms.WriteU16((uint)(c.S0 + 0x22u), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)c.V0);
					}
					c.V0 = (uint)(short)ms.ReadU16((uint)(c.S0 + 0x8u));
					c.V1 = c.V0;
					c.V0 = (uint)((int)c.V0 < 0xD ? 1 : 0);
					if (c.V0 != 0u)
					{
						c.V0 = (uint)(c.A0 & 0xFFu);
					}
					else
					{
						c.V0 = (uint)(c.A0 & 0xFFu);
						c.A0 = (uint)(c.A0 | 1u);
						c.V0 = ms.ReadU16((uint)(c.S0 + 0x14u));
						c.V1 = (uint)(c.V1 - 8u);
						ms.WriteU16((uint)(c.S0 + 0x8u), (ushort)c.V1);
						ms.WriteU16((uint)(c.S0 + 0x20u), (ushort)c.V1);
						c.V0 = (uint)(c.V0 + 8u);
						ms.WriteU16((uint)(c.S0 + 0x14u), (ushort)c.V0);
						ms.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)c.V0);
						c.V0 = (uint)(c.A0 & 0xFFu);
					}
					if (c.V0 == 0u)
					{
						c.V0 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
						ms.WriteU32((uint)(c.S2 + 0x80u), 0u);
						ms.WriteU16((uint)(c.S2 + 0x90u), 0);
						ms.WriteU16((uint)(c.S2 + 0x92u), 0);
						c.V0 = (uint)(c.V0 + 1u);
						ms.WriteU16((uint)(c.S2 + 0x2Eu), (ushort)c.V0);
					}
				}
				else if (handler == 0x801C5EC0u)
				{
					// Handler 0x801C5EC0 raises the level at +0x90 by 3 per frame and advances
					// once it is 128 or more. From 0 that takes 43 frames, and the fill on the
					// last of them uses 129.
					c.V0 = ms.ReadU16((uint)(c.S2 + 0x90u));
					c.V0 = (uint)(c.V0 + 3u);
					ms.WriteU16((uint)(c.S2 + 0x90u), (ushort)c.V0);
					c.V0 = (uint)(c.V0 << 16);
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
					c.S1 = 0u;
					if (c.V0 == 0u)
					{
						c.V0 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
						c.V0 = (uint)(c.V0 + 1u);
						ms.WriteU16((uint)(c.S2 + 0x2Eu), (ushort)c.V0);
					}
					// Fills the two nodes from +0x88. The 0x75 for +0x32 goes to the first node
					// before the loop and to the second inside it, and the guard stops a write to
					// the node after the second.
					c.S0 = ms.ReadU32((uint)(c.S2 + 0x88u));
					c.V1 = 0x75u;
					ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
					do
					{
						Interrupts.Poll(c, m);
						c.V0 = ms.ReadU8((uint)(c.S2 + 0x90u));
						c.S1 = (uint)(c.S1 + 1u);
						ms.WriteU8((uint)(c.S0 + 0x2Au), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x29u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x28u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Eu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Du), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Cu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x12u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x11u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x10u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.V0);
						c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
						if (c.V0 != 0u)
						{
							ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
						}
					} while (c.V0 != 0u);
				}
				else if (handler == 0x801C5F50u)
				{
					// Handler 0x801C5F50 lowers +0x90 by 2 per frame, clamped at 0, and fills the
					// two +0x88 nodes with it and +0x32 = 0x35.
					c.V0 = ms.ReadU16((uint)(c.S2 + 0x90u));
					c.V0 = (uint)(c.V0 - 2u);
					ms.WriteU16((uint)(c.S2 + 0x90u), (ushort)c.V0);
					c.V0 = (uint)(c.V0 << 16);
					c.S1 = 0u;
					if ((int)c.V0 < 0)
					{
						ms.WriteU16((uint)(c.S2 + 0x90u), 0);
					}
					c.S0 = ms.ReadU32((uint)(c.S2 + 0x88u));
					c.V1 = 0x35u;
					do
					{
						Interrupts.Poll(c, m);
						ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
						c.V0 = ms.ReadU8((uint)(c.S2 + 0x90u));
						c.S1 = (uint)(c.S1 + 1u);
						ms.WriteU8((uint)(c.S0 + 0x2Au), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x29u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x28u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Eu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Du), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Cu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x12u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x11u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x10u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.V0);
						c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
					} while (c.V0 != 0u);
					// While +0x90 is above zero, +0x92 is set to 128 - +0x90; once +0x90 is 0,
					// +0x92 climbs by 4 per frame instead. Reaching 128 clamps it to 128 and
					// advances. For example, +0x90 = 129 drops to 127, giving +0x92 = 1.
					c.V0 = (uint)(short)ms.ReadU16((uint)(c.S2 + 0x90u));
					c.V1 = c.V0;
					if (c.V0 == 0u)
					{
						c.V0 = ms.ReadU16((uint)(c.S2 + 0x92u));
						c.V0 = (uint)(c.V0 + 4u);
					}
					else
					{
						c.V0 = 0x80u;
						c.V0 = (uint)(c.V0 - c.V1);
					}
					ms.WriteU16((uint)(c.S2 + 0x92u), (ushort)c.V0);
					c.V0 = (uint)(short)ms.ReadU16((uint)(c.S2 + 0x92u));
					c.V0 = (uint)((int)c.V0 < 0x80 ? 1 : 0);
					c.S1 = 0u;
					if (c.V0 == 0u)
					{
						c.V0 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
						c.V1 = 0x80u;
						ms.WriteU16((uint)(c.S2 + 0x92u), (ushort)c.V1);
						c.V0 = (uint)(c.V0 + 1u);
						ms.WriteU16((uint)(c.S2 + 0x2Eu), (ushort)c.V0);
					}
					// In one continuous walk, the first two +0x7C nodes get the +0x92 level and
					// +0x32 = 0x35, then the third and fourth get the same level and 0x15.
					c.S0 = ms.ReadU32((uint)(c.S2 + 0x7Cu));
					c.V1 = 0x35u;
					do
					{
						Interrupts.Poll(c, m);
						ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
						c.V0 = ms.ReadU8((uint)(c.S2 + 0x92u));
						c.S1 = (uint)(c.S1 + 1u);
						ms.WriteU8((uint)(c.S0 + 0x2Au), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x29u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x28u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Eu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Du), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Cu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x12u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x11u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x10u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.V0);
						c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
					} while (c.V0 != 0u);
					c.S1 = 0u;
					c.V1 = 0x15u;
					ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
					do
					{
						Interrupts.Poll(c, m);
						c.V0 = ms.ReadU8((uint)(c.S2 + 0x92u));
						c.S1 = (uint)(c.S1 + 1u);
						ms.WriteU8((uint)(c.S0 + 0x2Au), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x29u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x28u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Eu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Du), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x1Cu), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x12u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x11u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x10u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x6u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x5u), (byte)c.V0);
						ms.WriteU8((uint)(c.S0 + 0x4u), (byte)c.V0);
						c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
						c.S0 = ms.ReadU32((uint)(c.S0 + 0u));
						if (c.V0 != 0u)
						{
							ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V1);
						}
					} while (c.V0 != 0u);
				}
				else if (handler == 0x801C60C8u)
				{
					// Handler 0x801C60C8 sets +0x32 of the first +0x88 node to 8 and loads 64
					// frames into +0x80. It then switches to step 2, substep 0, and writes 1 to
					// the byte at 0x8003BDEE that step 0 tests.
					c.S0 = ms.ReadU32((uint)(c.S2 + 0x88u));
					c.V0 = 0x8u;
					ms.WriteU16((uint)(c.S0 + 0x32u), (ushort)c.V0);
					c.V0 = 0x40u;
					ms.WriteU32((uint)(c.S2 + 0x80u), c.V0);
					c.V0 = 0x2u;
					ms.WriteU16((uint)(c.S2 + 0x2Cu), (ushort)c.V0);
					c.V0 = 0x1u;
					ms.WriteU16((uint)(c.S2 + 0x2Eu), 0);
					c.At = 0x80040000u;
					ms.WriteU8((uint)(c.At - 0x4212u), (byte)c.V0);
				}
				else
				{
					// Any other table entry is called through the dispatcher, and the method
					// returns right after it without running the exit code below.
					Dispatcher.Call(c, m, c.V0);
					return;
				}
			} while (false);
			if (destroy)
			{
				// DestroyEntity_bo0 receives the entity address in A0.
				c.A0 = c.S2;
				c.RA = 0x801C64A4u;
				DestroyEntity_bo0(c, m);
			}
			else
			{
				// A frame that survives prints the step and then the substep, each with its own
				// format address (0x801A97D4, then 0x801A97E4) in A0 and the value in A1.
				c.A1 = ms.ReadU16((uint)(c.S2 + 0x2Cu));
				c.A0 = 0x801B0000u;
				c.A0 = (uint)(c.A0 - 0x682Cu);
				c.RA = 0x801C64C0u;
				SoTN_main.FntPrint(c, m);
				c.A1 = ms.ReadU16((uint)(c.S2 + 0x2Eu));
				c.A0 = 0x801B0000u;
				c.A0 = (uint)(c.A0 - 0x681Cu);
				c.RA = 0x801C64D4u;
				SoTN_main.FntPrint(c, m);
			}
			// Reloads RA and S0–S4 from the frame saved on entry and releases the 168 bytes.
			c.RA = ms.ReadU32((uint)(c.SP + 164u));
			c.S4 = ms.ReadU32((uint)(c.SP + 160u));
			c.S3 = ms.ReadU32((uint)(c.SP + 156u));
			c.S2 = ms.ReadU32((uint)(c.SP + 152u));
			c.S1 = ms.ReadU32((uint)(c.SP + 148u));
			c.S0 = ms.ReadU32((uint)(c.SP + 144u));
			c.SP = (uint)(c.SP + 168u);
		}
	}

}
