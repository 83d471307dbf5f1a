/*
 * Runs one update of a popup entity whose pointer arrives in A0 and stays in S2: the halfword at
 * +0x2c selects a state, and the halfword at +0x2e selects a step within it. State 0 checks two
 * global flags and gets a block of 87 linked nodes through a function pointer. It fills those
 * nodes with fixed values, records list positions at +0x7c, +0x84, +0x88 and +0x8c, and then falls
 * straight into the table-driven steps that state 1 runs. Those steps move the +0x84 node's
 * halfwords and ramp byte levels kept at +0x90 and +0x92; one of them sets a global byte, starts a
 * 64-call countdown and selects state 2. State 2 counts down into state 3, whose steps rewrite the
 * node lists and finally destroy the entity. Unless it was destroyed, the shared tail prints the
 * state and step through FntPrint, storing V0 + 1 as the step first when advanceStep is set.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo6
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void RBO6_EntityStageNamePopup(CpuContext c, IMemory m)
	{
		PSMemory M = (PSMemory)m;
		// Opens a 0xa8-byte frame and saves RA and S0–S4 at its top, because the body overwrites
		// those registers; the block at the end restores them from the same slots. S2 takes the
		// entity pointer here and keeps it across every call below.
		c.SP = c.SP - 0xa8;
		M.WriteU32(c.SP + 0x98, c.S2);
		c.S2 = c.A0;
		M.WriteU32(c.SP + 0xa4, c.RA);
		M.WriteU32(c.SP + 0xa0, c.S4);
		M.WriteU32(c.SP + 0x9c, c.S3);
		M.WriteU32(c.SP + 0x94, c.S1);
		M.WriteU32(c.SP + 0x90, c.S0);
		c.A0 = M.ReadU16(c.S2 + 0x2c); // 44 = state
		// A2 = 1 here and A1 = 2 on the other path stay live as comparison values: state 3 tests
		// its step against them and against A0, which at that point still holds the state value 3.
		c.A2 = 1;
		// These three flags carry the result of the state code to the shared tail: runSteps enters
		// the step table, advanceStep stores V0 + 1 as the step, and destroy frees the entity and
		// skips the prints.
		bool runSteps = false;
		bool advanceStep = false;
		bool destroy = false;
		if (c.A0 == c.A2) {
			c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
			runSteps = true;
		} else {
			c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
			c.A1 = 2;
			if (c.V0 != 0) {
				// State 0 destroys the entity without building anything if the word at 0x80090000
				// + 0x7914 or the byte at 0x80040000 - 0x4212 is nonzero. That byte is the one the
				// 0x801AF4A8 step sets to 1, so once that step has run, a new instance destroys
				// itself here.
				if (c.A0 == 0) {
					// Init
					c.V0 = 0x80090000;
					c.V0 = M.ReadU32(c.V0 + 0x7914);
					if (c.V0 != 0) {
						destroy = true;
					} else {
						c.V0 = 0x80040000;
						c.V0 = M.ReadU8(c.V0 - 0x4212);
						if (c.V0 != 0) {
							destroy = true;
						} else {
							// Sets up the entity from the data at 0x801804F8 through
							// RBO6_InitializeEntity, then calls the function whose address is
							// stored at 0x80040000 - 0x3848 with A0 = 4 and A1 = 87. The fill
							// below walks exactly 87 linked nodes (4 + 2 + 1 + 40 + 40).
							c.A0 = 0x80180000;
							c.A0 = c.A0 + 0x4F8;
							c.RA = 0x801AECEC;
							RBO6_InitializeEntity(c, m);
							c.A0 = 4;
							c.V0 = 0x80040000;
							c.V0 = M.ReadU32(c.V0 - 0x3848);
							c.A1 = 87;
							c.RA = 0x801AED04;
							Dispatcher.Call(c, m, c.V0);
							// Keeps only the low 16 bits of the result as a signed value. -1 means
							// no block was obtained and the entity is destroyed; any other value
							// is used as an index.
							c.V0 = (c.V0 << 16);
							c.A0 = (uint)((int)c.V0 >> 16);
							c.V0 = 0xFFFFFFFF;
							if (c.A0 == c.V0) {
								c.V0 = (c.A0 << 1);
								destroy = true;
							} else {
								// Multiplies the index by 52 using shifts and adds, then adds
								// 0x80086FEC to get the list head. For index 3 that is 3 * 52 =
								// 156, so the head is 0x80086FEC + 156 = 0x80087088.
								c.V0 = (c.A0 << 1); // x2
								c.V0 = c.V0 + c.A0; // x3
								c.V0 = c.V0 << 2; // x12
								c.V0 = c.V0 + c.A0; // x13
								c.V0 = c.V0 << 2; // x52
								c.V1 = 0x80080000;
								c.V1 = c.V1 + 0x6FEC;
								c.S0 = c.V0 + c.V1;
								// The index goes to +0x64 and the head to +0x7c, and bit 0x800000
								// is set in the word at +0x34 on both branches. Nodes are linked
								// through their first word, and the walk sets each node's halfword
								// +0x32 to 8 until it meets a zero link.
								c.V0 = M.ReadU32(c.S2 + 0x34);
								c.V1 = 0x800000;
								M.WriteU32(c.S2 + 0x64, c.A0);
								M.WriteU32(c.S2 + 0x7c, c.S0);
								c.V0 = c.V0 | c.V1;
								if (c.S0 == 0) {
									M.WriteU32(c.S2 + 0x34, c.V0);
								} else {
									M.WriteU32(c.S2 + 0x34, c.V0);
									c.V0 = 8;
									do {
										Interrupts.Poll(c, m);
										M.WriteU16(c.S0 + 0x32, (ushort)c.V0);
										c.S0 = M.ReadU32(c.S0);
									} while (c.S0 != 0);
								}
								// The first fill makes two passes and writes a pair of nodes on
								// each, four nodes in all. Both nodes of a pair get +0xa/+0x16 =
								// 157 and +0x22/+0x2e = 197. The first node has +0x8/+0x20 = 12
								// and +0x14/+0x2c = 128, the second 128 and 244, and their byte
								// fields differ (4/120/0/40 against 8/124/64/104).
								c.S0 = M.ReadU32(c.S2 + 0x7c);
								c.S1 = 0;
								c.S3 = 0x11;    // 17
								c.T7 = 0x19f;   // 415
								c.T2 = 4;
								c.T1 = 0x78;    // 120
								c.T0 = 0x28;    // 40
								c.A3 = 12;      // 0xC
								c.A2 = 0x9D;    // 157
								c.A1 = 0x80;    // 128
								c.A0 = 0xC5;    // 197
								c.V1 = 8;
								c.V0 = 0xC0;
								do {
									Interrupts.Poll(c, m);
									// +0x26 gets 0xC0 minus the pass number. The first pass writes
									// 0xC0 (192); the second resets V0 to 0xC0 at the loop end and
									// writes 0xBF (191). S1 reaching 2 ends the loop after the
									// second pair.
									c.V0 = c.V0 - c.S1;
									c.S1 = c.S1 + 1;
									c.T4 = 0x7c; // 124
									c.T6 = 0x40; // 64
									c.T3 = 0x68; // 104

									M.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
									M.WriteU16(c.S0 + 0xe,  (ushort)c.T7);
									M.WriteU8(c.S0 + 0x24,  (byte)c.T2);
									M.WriteU8(c.S0 + 0xc,   (byte)c.T2);
									M.WriteU8(c.S0 + 0x30,  (byte)c.T1);
									M.WriteU8(c.S0 + 0x18,  (byte)c.T1);
									M.WriteU8(c.S0 + 0x19,  (byte)0);
									M.WriteU8(c.S0 + 0xd,   (byte)0);
									M.WriteU8(c.S0 + 0x31,  (byte)c.T0);
									M.WriteU8(c.S0 + 0x25,  (byte)c.T0);
									M.WriteU16(c.S0 + 0x8,  (ushort)c.A3);
									M.WriteU16(c.S0 + 0x20, (ushort)c.A3);
									M.WriteU16(c.S0 + 0xa,  (ushort)c.A2);
									M.WriteU16(c.S0 + 0x16, (ushort)c.A2);
									M.WriteU16(c.S0 + 0x14, (ushort)c.A1);
									M.WriteU16(c.S0 + 0x2c, (ushort)c.A1);
									M.WriteU16(c.S0 + 0x22, (ushort)c.A0);
									M.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
									M.WriteU16(c.S0 + 0x26, (ushort)c.V0);
									M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
									c.S0 = M.ReadU32(c.S0);

									// T5 (244), together with T4, T6 and T3 set above, stays live
									// after the loop and feeds the sixth and seventh nodes.
									c.T5 = 0xf4; // 244

									M.WriteU16(c.S0 + 0x1a, (ushort)c.S3);
									M.WriteU16(c.S0 + 0xe,  (ushort)c.T7);
									M.WriteU8(c.S0 + 0x24,  (byte)c.V1);
									M.WriteU8(c.S0 + 0xc,   (byte)c.V1);
									M.WriteU8(c.S0 + 0x30,  (byte)c.T4);
									M.WriteU8(c.S0 + 0x18,  (byte)c.T4);
									M.WriteU8(c.S0 + 0x19,  (byte)c.T6);
									M.WriteU8(c.S0 + 0xd,   (byte)c.T6);
									M.WriteU8(c.S0 + 0x31,  (byte)c.T3);
									M.WriteU8(c.S0 + 0x25,  (byte)c.T3);
									M.WriteU16(c.S0 + 0x8,  (ushort)c.A1);
									M.WriteU16(c.S0 + 0x20, (ushort)c.A1);
									M.WriteU16(c.S0 + 0xa,  (ushort)c.A2);
									M.WriteU16(c.S0 + 0x26, (ushort)c.V0);
									c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
									M.WriteU16(c.S0 + 0x16, (ushort)c.A2);
									M.WriteU16(c.S0 + 0x14, (ushort)c.T5);
									M.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
									M.WriteU16(c.S0 + 0x22, (ushort)c.A0);
									M.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
									M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
									c.S0 = M.ReadU32(c.S0);
									if (c.V0 == 0) break;
									c.V0 = 0xC0;
								} while (true);
								// The fifth node's address goes to +0x88, where the steps that
								// copy +0x90 into node bytes and the 0x801AF4A8 step later start.
								// It gets the first-pair layout with +0xe = 413 and +0x26 = 0xBF,
								// and the sixth node takes the second-pair layout.
								c.V0 = 0xC0;
								c.S1 = 0;
								c.T8 = 0x11;    // 17
								c.S4 = 0x19f;   // 415
								c.T2 = 0x11;    // 17
								c.A2 = 0x19d;   // 413
								c.V0 = 4;
								M.WriteU32(c.S2 + 0x88, c.S0);
								M.WriteU8(c.S0 + 0x24, (byte)c.V0);
								M.WriteU8(c.S0 + 0xc, (byte)c.V0);
								c.V0 = 0x78;
								c.T1 = 0x28;
								c.A1 = 0xC;
								c.A0 = 0x9D;
								M.WriteU8(c.S0 + 0x30, (byte)c.V0);
								M.WriteU8(c.S0 + 0x18, (byte)c.V0);
								c.V0 = 0x80;
								c.V1 = 0xC5;
								c.T0 = 0xBF;
								c.A3 = 8;
								M.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
								M.WriteU16(c.S0 + 0xe, (ushort)c.A2);
								M.WriteU8(c.S0 + 0x19, (byte)0);
								M.WriteU8(c.S0 + 0xd, (byte)0);
								M.WriteU8(c.S0 + 0x31, (byte)c.T1);
								M.WriteU8(c.S0 + 0x25, (byte)c.T1);
								M.WriteU16(c.S0 + 0x8, (ushort)c.A1);
								M.WriteU16(c.S0 + 0x20, (ushort)c.A1);
								M.WriteU16(c.S0 + 0xa, (ushort)c.A0);
								M.WriteU16(c.S0 + 0x16, (ushort)c.A0);
								M.WriteU16(c.S0 + 0x14, (ushort)c.V0);
								M.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
								M.WriteU16(c.S0 + 0x22, (ushort)c.V1);
								M.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
								M.WriteU16(c.S0 + 0x26, (ushort)c.T0);
								M.WriteU16(c.S0 + 0x32, (ushort)c.A3);
								c.S0 = M.ReadU32(c.S0);
								c.T7 = 0xc;
								M.WriteU16(c.S0 + 0xe, (ushort)c.A2);
								// +0xe is written from A2 (413) before A2 is reused as 8 for the
								// byte fields.
								c.A2 = 8;
								M.WriteU16(c.S0 + 0x1a, (ushort)c.T2);
								M.WriteU8(c.S0 + 0x24, (byte)c.A2);
								M.WriteU8(c.S0 + 0xc, (byte)c.A2);
								M.WriteU8(c.S0 + 0x30, (byte)c.T4);
								M.WriteU8(c.S0 + 0x18, (byte)c.T4);
								M.WriteU8(c.S0 + 0x19, (byte)c.T6);
								M.WriteU8(c.S0 + 0xd, (byte)c.T6);
								M.WriteU8(c.S0 + 0x31, (byte)c.T3);
								M.WriteU8(c.S0 + 0x25, (byte)c.T3);
								M.WriteU16(c.S0 + 0x8, (ushort)c.V0);
								M.WriteU16(c.S0 + 0x20, (ushort)c.V0);
								M.WriteU16(c.S0 + 0xa, (ushort)c.A0);
								M.WriteU16(c.S0 + 0x16, (ushort)c.A0);
								M.WriteU16(c.S0 + 0x14, (ushort)c.T5);
								M.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
								M.WriteU16(c.S0 + 0x22, (ushort)c.V1);
								M.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
								M.WriteU16(c.S0 + 0x26, (ushort)c.T0);
								M.WriteU16(c.S0 + 0x32, (ushort)c.A3);
								c.S0 = M.ReadU32(c.S0);
								// The seventh node is saved at +0x84; the step code later changes
								// its halfwords from +0x8 to +0x2e. Writing +0xc and +0x18 and
								// reading them back gives V1 = 0 and A0 = 64 for +0x24 and +0x30.
								c.S3 = 0x80;
								M.WriteU32(c.S2 + 0x84, c.S0);
								M.WriteU8(c.S0 + 0xc, (byte)0);
								c.V1 = M.ReadU8(c.S0 + 0xc);
								c.A3 = 4;
								M.WriteU8(c.S0 + 0x18, (byte)c.T6);
								c.A0 = M.ReadU8(c.S0 + 0x18);
								c.V0 = 3;
								M.WriteU8(c.S0 + 0x7, (byte)c.V0);
								c.V0 = 0x1A;
								M.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
								c.V0 = 0x15F;
								M.WriteU16(c.S0 + 0xe, (ushort)c.V0);
								c.V0 = 0xC0;
								M.WriteU8(c.S0 + 0xd, (byte)c.V0);
								M.WriteU8(c.S0 + 0x19, (byte)c.V0);
								c.V0 = 0xFF;
								M.WriteU8(c.S0 + 0x25, (byte)c.V0);
								M.WriteU8(c.S0 + 0x31, (byte)c.V0);
								c.V0 = 0x9B;
								M.WriteU16(c.S0 + 0xa, (ushort)c.V0);
								M.WriteU16(c.S0 + 0x16, (ushort)c.V0);
								c.V0 = 0xc7;
								M.WriteU16(c.S0 + 0x22, (ushort)c.V0);
								M.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
								c.V0 = 0x10;
								M.WriteU16(c.S0 + 0x8, (ushort)c.A1);
								M.WriteU16(c.S0 + 0x20, (ushort)c.A1);
								M.WriteU16(c.S0 + 0x14, (ushort)c.T5);
								M.WriteU16(c.S0 + 0x2c, (ushort)c.T5);
								M.WriteU8(c.S0 + 0x4, (byte)c.V0);
								M.WriteU8(c.S0 + 0x5, (byte)c.T1);
								M.WriteU8(c.S0 + 0x24, (byte)c.V1);
								M.WriteU8(c.S0 + 0x30, (byte)c.A0);
								M.WriteU8(c.S0 + 0x6, (byte)0);
								// Bytes +0x4..+0x7 (16, 40, 0 and the 3 stored earlier at +0x7)
								// are read as one word and copied to +0x10. The word at
								// +0x1c..+0x1f, holding 8, 0, 0x38 and whatever byte is already at
								// +0x1f, goes to +0x28.
								c.V1 = M.ReadU32(c.S0 + 0x4);
								c.V0 = 0x38;
								M.WriteU8(c.S0 + 0x1c, (byte)c.A2);
								M.WriteU8(c.S0 + 0x1d, (byte)0);
								M.WriteU8(c.S0 + 0x1e, (byte)c.V0);
								c.A0 = M.ReadU32(c.S0 + 0x1c);
								c.V0 = 0xB0;
								M.WriteU16(c.S0 + 0x26, (ushort)c.V0);
								c.V0 = 0x1D;
								M.WriteU16(c.S0 + 0x32, (ushort)c.V0);
								M.WriteU32(c.S0 + 0x10, c.V1);
								M.WriteU32(c.S0 + 0x28, c.A0);
								c.S0 = M.ReadU32(c.S0);
								// Nodes 8 to 47 start at the node saved at +0x8c. Pass i (0..39)
								// writes +0xa/+0x16 = 157 + i, +0x22/+0x2e = 158 + i, +0xd/+0x19 =
								// i and +0x25/+0x31 = i + 1, with +0x8/+0x20 = 12 and +0x14/+0x2c
								// = 128.
								c.A2 = 0x78;
								M.WriteU32(c.S2 + 0x8c, c.S0);
								c.V1 = c.S1 + 0x9D;
								do {
									Interrupts.Poll(c, m);
									c.A0 = c.S1 + 0x9E;
									c.A1 = c.S1;
									c.V0 = c.S1 + 1;
									c.S1 = c.V0;
									c.V0 = c.S1;
									M.WriteU8(c.S0 + 0x31, (byte)c.V0);
									M.WriteU8(c.S0 + 0x25, (byte)c.V0);
									c.V0 = 0xA8;
									M.WriteU16(c.S0 + 0xa, (ushort)c.V1);
									M.WriteU16(c.S0 + 0x16, (ushort)c.V1);
									// The bytes 0x78, 0x78, 0xA8 and the existing +0x7 are read
									// three times as the same word and stored at +0x10, +0x1c and
									// +0x28.
									M.WriteU8(c.S0 + 0x4, (byte)c.A2);
									M.WriteU8(c.S0 + 0x5, (byte)c.A2);
									M.WriteU8(c.S0 + 0x6, (byte)c.V0);
									c.V1 = M.ReadU32(c.S0 + 0x4);
									M.WriteU16(c.S0 + 0x22, (ushort)c.A0);
									M.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
									c.A0 = M.ReadU32(c.S0 + 0x4);
									M.WriteU8(c.S0 + 0x19, (byte)c.A1);
									M.WriteU8(c.S0 + 0xd, (byte)c.A1);
									c.A1 = M.ReadU32(c.S0 + 0x4);
									c.V0 = 0xC0;
									M.WriteU16(c.S0 + 0x26, (ushort)c.V0);
									// The test uses the incremented S1, so the loop stops after 40
									// nodes, leaving S0 on the next node for the second run.
									c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
									M.WriteU16(c.S0 + 0x1a, (ushort)c.T8);
									M.WriteU16(c.S0 + 0xe, (ushort)c.S4);
									M.WriteU16(c.S0 + 0x8, (ushort)c.T7);
									M.WriteU16(c.S0 + 0x20, (ushort)c.T7);
									M.WriteU16(c.S0 + 0x14, (ushort)c.S3);
									M.WriteU16(c.S0 + 0x2c, (ushort)c.S3);
									M.WriteU8(c.S0 + 0xc, (byte)c.A3);
									M.WriteU8(c.S0 + 0x24, (byte)c.A3);
									M.WriteU8(c.S0 + 0x30, (byte)c.A2);
									M.WriteU8(c.S0 + 0x18, (byte)c.A2);
									M.WriteU16(c.S0 + 0x32, (ushort)c.T7);
									M.WriteU32(c.S0 + 0x10, c.V1);
									M.WriteU32(c.S0 + 0x1c, c.A0);
									M.WriteU32(c.S0 + 0x28, c.A1);
									c.S0 = M.ReadU32(c.S0);
									if (c.V0 == 0) break;
									c.V1 = c.S1 + 0x9D;
								} while (true);
								c.V1 = c.S1 + 0x9D;
								// Nodes 48 to 87 repeat the 157..197 rows for the 128..244 span:
								// +0x8/+0x20 = 128, +0x14/+0x2c = 244, +0xd/+0x19 = 64 + i and
								// +0x25/+0x31 = 65 + i, with +0x32 = 12 and +0x26 = 0xC0.
								c.S1 = 0;
								c.T4 = 0x11;    // 17
								c.T3 = 0x80;    // 128
								c.T2 = 0xF4;    // 244
								c.T1 = 8;
								c.T0 = 0x7C;    // 124
								c.A3 = 0x78;    // 120
								c.V1 = c.S1 + 0x9D;
								do {
									Interrupts.Poll(c, m);
									c.A0 = c.S1 + 0x9E;
									c.A1 = c.S1 + 0x40;
									c.V0 = 0x19F;
									M.WriteU16(c.S0 + 0xe, (ushort)c.V0);
									c.V0 = 0xA8;
									M.WriteU16(c.S0 + 0xa, (ushort)c.V1);
									M.WriteU16(c.S0 + 0x16, (ushort)c.V1);
									M.WriteU8(c.S0 + 0x4, (byte)c.A3);
									M.WriteU8(c.S0 + 0x5, (byte)c.A3);
									M.WriteU8(c.S0 + 0x6, (byte)c.V0);
									c.V1 = M.ReadU32(c.S0 + 0x4);
									c.A2 = c.S1 + 0x41;
									M.WriteU16(c.S0 + 0x22, (ushort)c.A0);
									M.WriteU16(c.S0 + 0x2e, (ushort)c.A0);
									c.A0 = M.ReadU32(c.S0 + 0x4);
									c.S1 = c.S1 + 1;
									M.WriteU8(c.S0 + 0x19, (byte)c.A1);
									M.WriteU8(c.S0 + 0xd, (byte)c.A1);
									c.A1 = M.ReadU32(c.S0 + 0x4);
									c.V0 = 0xC0;
									M.WriteU16(c.S0 + 0x26, (ushort)c.V0);
									c.V0 = 0xC;
									M.WriteU16(c.S0 + 0x32, (ushort)c.V0);
									c.V0 = (uint)((int)c.S1 < 0x28 ? 1 : 0);
									M.WriteU16(c.S0 + 0x1a, (ushort)c.T4);
									M.WriteU16(c.S0 + 0x8, (ushort)c.T3);
									M.WriteU16(c.S0 + 0x20, (ushort)c.T3);
									M.WriteU16(c.S0 + 0x14, (ushort)c.T2);
									M.WriteU16(c.S0 + 0x2c, (ushort)c.T2);
									M.WriteU8(c.S0 + 0xc, (byte)c.T1);
									M.WriteU8(c.S0 + 0x24, (byte)c.T1);
									M.WriteU8(c.S0 + 0x30, (byte)c.T0);
									M.WriteU8(c.S0 + 0x18, (byte)c.T0);
									M.WriteU8(c.S0 + 0x31, (byte)c.A2);
									M.WriteU8(c.S0 + 0x25, (byte)c.A2);
									M.WriteU32(c.S0 + 0x10, c.V1);
									M.WriteU32(c.S0 + 0x1c, c.A0);
									M.WriteU32(c.S0 + 0x28, c.A1);
									c.S0 = M.ReadU32(c.S0);
									if (c.V0 == 0) break;
									c.V1 = c.S1 + 0x9D;
								} while (true);
								c.V1 = c.S1 + 0x9D;
								// The counter at +0x80 starts at 32, and runSteps makes this same
								// call run the step table once.
								c.V0 = 0x20; // 32
								M.WriteU32(c.S2 + 0x80, c.V0);
								runSteps = true;
							}
						}
					}
				}
			} else if (c.A0 == c.A1) {
				// State 2 counts +0x80 down once per call. The 0x801AF4A8 step sets it to 64, so
				// the 64th call reaches zero, resets the step to 0 and selects state 3.
				c.V0 = 3;
				// state 2
				c.V0 = M.ReadU32(c.S2 + 0x80);
				c.V0 = c.V0 - 1;
				if (c.V0 != 0) {
					M.WriteU32(c.S2 + 0x80, c.V0);
				} else {
					M.WriteU32(c.S2 + 0x80, c.V0);
					c.V0 = 3;
					M.WriteU16(c.S2 + 0x2e, (ushort)0);
					M.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
				}
			} else {
				c.V0 = 3;
				// State 3 branches on the step directly, without the table. Steps above 3 match no
				// branch here and change nothing.
				if (c.A0 == c.V0) {
					// state 3
					c.V1 = M.ReadU16(c.S2 + 0x2e);
					// Step 1 sets +0x32 to 8 on the first four nodes from +0x7c. S1 is bumped
					// before the loop, so the S1 < 4 test fails on the fourth pass, after that
					// pass's write.
					if (c.V1 == c.A2) {
						c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
						c.S0 = M.ReadU32(c.S2 + 0x7c);
						c.S1 = 0;
						c.V1 = 8;
						c.S1 = c.S1 + 1;
						do {
							Interrupts.Poll(c, m);
							c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
							M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
							c.S0 = M.ReadU32(c.S0);
							if (c.V0 == 0) break;
							c.S1 = c.S1 + 1;
						} while (true);
						c.S1 = c.S1 + 1;
						// Four passes of 20 nodes then cover the 80 nodes from +0x8c. Each sets
						// bytes +0x4..+0x6 to 0x80 and copies the +0x4 word to +0x10, +0x1c and
						// +0x28, and only then writes +0x13, +0x1f and +0x2b, because the word
						// copies would overwrite them. Here +0x13 gets S1 * 4 (0, 4 … 76).
						c.S0 = M.ReadU32(c.S2 + 0x8c);
						c.S1 = 0;
						c.S3 = 0x80;
						c.S4 = 0x35;
						c.A1 = c.S1 << 2;
						do {
							Interrupts.Poll(c, m);
							M.WriteU8(c.S0 + 0x4, (byte)c.S3);
							M.WriteU8(c.S0 + 0x5, (byte)c.S3);
							M.WriteU8(c.S0 + 0x6, (byte)c.S3);
							c.V0 = M.ReadU32(c.S0 + 0x4);
							c.V1 = M.ReadU32(c.S0 + 0x4);
							c.A0 = M.ReadU32(c.S0 + 0x4);
							c.S1 = c.S1 + 1;
							M.WriteU32(c.S0 + 0x10, c.V0);
							M.WriteU32(c.S0 + 0x1c, c.V1);
							M.WriteU32(c.S0 + 0x28, c.A0);
							M.WriteU8(c.S0 + 0x13, (byte)c.A1);
							c.RA = 0x801AF634;
							Dispatcher.Call(c, m, 0x801A54BC);
							// +0x1f receives the return value of the call to 0x801A54BC masked to
							// 0..3.
							c.V0 = c.V0 & 3;
							M.WriteU8(c.S0 + 0x1f, (byte)c.V0);
							c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
							M.WriteU8(c.S0 + 0x2b, (byte)0);
							M.WriteU16(c.S0 + 0x32, (ushort)c.S4);
							c.S0 = M.ReadU32(c.S0);
							if (c.V0 == 0) break;
							c.A1 = c.S1 << 2;
						} while (true);
						c.A1 = c.S1 << 2;
						c.S1 = 0;
						c.S3 = 0x80;
						c.V0 = 20;
						// The second and fourth passes write the negated (20 - S1) * 4 to +0x13
						// instead. S1 = 0 gives -80, stored as byte 0xB0, and S1 = 19 gives -4,
						// stored as 0xFC.
						do {
							Interrupts.Poll(c, m);
							c.V0 = c.V0 - c.S1;
							c.S1 = c.S1 + 1;
							c.V0 = c.V0 << 2;
							M.WriteU8(c.S0 + 0x4, (byte)c.S3);
							M.WriteU8(c.S0 + 0x5, (byte)c.S3);
							M.WriteU8(c.S0 + 0x6, (byte)c.S3);
							c.V1 = M.ReadU32(c.S0 + 0x4);
							c.A0 = M.ReadU32(c.S0 + 0x4);
							c.A1 = M.ReadU32(c.S0 + 0x4);
							c.V0 = 0u - c.V0;
							M.WriteU32(c.S0 + 0x10, c.V1);
							M.WriteU32(c.S0 + 0x1c, c.A0);
							M.WriteU32(c.S0 + 0x28, c.A1);
							M.WriteU8(c.S0 + 0x13, (byte)c.V0);
							c.RA = 0x801AF69C;
							Dispatcher.Call(c, m, 0x801A54BC);
							c.V0 = c.V0 & 3;
							M.WriteU8(c.S0 + 0x1f, (byte)c.V0);
							c.V0 = 0x35;
							M.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
							M.WriteU8(c.S0 + 0x2b, (byte)0);
							c.S0 = M.ReadU32(c.S0);
							if (c.V0 == 0) break;
							c.V0 = 20;
						} while (true);
						c.V0 = 20;
						c.S1 = 0;
						c.S3 = 0x80;
						c.S4 = 0x35;
						c.A1 = c.S1 << 2;
						do {
							Interrupts.Poll(c, m);
							M.WriteU8(c.S0 + 0x4, (byte)c.S3);
							M.WriteU8(c.S0 + 0x5, (byte)c.S3);
							M.WriteU8(c.S0 + 0x6, (byte)c.S3);
							c.V0 = M.ReadU32(c.S0 + 0x4);
							c.V1 = M.ReadU32(c.S0 + 0x4);
							c.A0 = M.ReadU32(c.S0 + 0x4);
							c.S1 = c.S1 + 1;
							M.WriteU32(c.S0 + 0x10, c.V0);
							M.WriteU32(c.S0 + 0x1c, c.V1);
							M.WriteU32(c.S0 + 0x28, c.A0);
							M.WriteU8(c.S0 + 0x13, (byte)c.A1);
							c.RA = 0x801AF700;
							Dispatcher.Call(c, m, 0x801A54BC);
							c.V0 = c.V0 & 3;
							M.WriteU8(c.S0 + 0x1f, (byte)c.V0);
							c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
							M.WriteU8(c.S0 + 0x2b, (byte)0);
							M.WriteU16(c.S0 + 0x32, (ushort)c.S4);
							c.S0 = M.ReadU32(c.S0);
							if (c.V0 == 0) break;
							c.A1 = c.S1 << 2;
						} while (true);
						c.A1 = c.S1 << 2;
						c.S1 = 0;
						c.S3 = 0x80;
						c.V0 = 20;
						do {
							Interrupts.Poll(c, m);
							c.V0 = c.V0 - c.S1;
							c.S1 = c.S1 + 1;
							c.V0 = c.V0 << 2;
							M.WriteU8(c.S0 + 0x4, (byte)c.S3);
							M.WriteU8(c.S0 + 0x5, (byte)c.S3);
							M.WriteU8(c.S0 + 0x6, (byte)c.S3);
							c.V1 = M.ReadU32(c.S0 + 0x4);
							c.A0 = M.ReadU32(c.S0 + 0x4);
							c.A1 = M.ReadU32(c.S0 + 0x4);
							c.V0 = 0u - c.V0;
							M.WriteU32(c.S0 + 0x10, c.V1);
							M.WriteU32(c.S0 + 0x1c, c.A0);
							M.WriteU32(c.S0 + 0x28, c.A1);
							M.WriteU8(c.S0 + 0x13, (byte)c.V0);
							c.RA = 0x801AF768;
							Dispatcher.Call(c, m, 0x801A54BC);
							c.V0 = c.V0 & 3;
							M.WriteU8(c.S0 + 0x1f, (byte)c.V0);
							c.V0 = 0x35;
							M.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							c.V0 = (uint)((int)c.S1 < 20 ? 1 : 0);
							M.WriteU8(c.S0 + 0x2b, (byte)0);
							c.S0 = M.ReadU32(c.S0);
							if (c.V0 == 0) break;
							c.V0 = 20;
						} while (true);
						c.V0 = 20;
						// Step 1 ends with a 112-call counter at +0x80 for step 2 and with V0
						// reloaded with the step for the shared advance.
						c.V0 = M.ReadU16(c.S2 + 0x2e);
						c.V1 = 0x70;
						M.WriteU32(c.S2 + 0x80, c.V1);
						advanceStep = true;
					} else {
						c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
						if (c.V0 != 0) {
							// Step 0 skips the first two nodes from +0x7c, then copies the byte at
							// +0x92 into twelve bytes of the third and fourth nodes and sets their
							// +0x32 to 0x15.
							if (c.V1 == 0) {
								c.S1 = 0;
								c.S0 = M.ReadU32(c.S2 + 0x7c);
								c.S0 = M.ReadU32(c.S0);
								c.V1 = 0x15;
								c.S0 = M.ReadU32(c.S0);
								do {
									Interrupts.Poll(c, m);
									M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
									c.V0 = M.ReadU8(c.S2 + 0x92);
									c.S1 = c.S1 + 1;
									M.WriteU8(c.S0 + 0x2a, (byte)c.V0);
									M.WriteU8(c.S0 + 0x29, (byte)c.V0);
									M.WriteU8(c.S0 + 0x28, (byte)c.V0);
									M.WriteU8(c.S0 + 0x1e, (byte)c.V0);
									M.WriteU8(c.S0 + 0x1d, (byte)c.V0);
									M.WriteU8(c.S0 + 0x1c, (byte)c.V0);
									M.WriteU8(c.S0 + 0x12, (byte)c.V0);
									M.WriteU8(c.S0 + 0x11, (byte)c.V0);
									M.WriteU8(c.S0 + 0x10, (byte)c.V0);
									M.WriteU8(c.S0 + 0x6, (byte)c.V0);
									M.WriteU8(c.S0 + 0x5, (byte)c.V0);
									M.WriteU8(c.S0 + 0x4, (byte)c.V0);
									c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
									c.S0 = M.ReadU32(c.S0);
								} while (c.V0 != 0);
								// +0x92 then drops by 4 per call. Once its 16-bit value goes
								// negative, it is clamped to 0 and the step advances. Starting
								// from 128 this takes 33 calls: 32 to reach 0 and one more that
								// goes to -4.
								c.V0 = M.ReadU16(c.S2 + 0x92);
								c.V0 = c.V0 - 4;
								M.WriteU16(c.S2 + 0x92, (ushort)c.V0);
								c.V0 = c.V0 << 16;
								if ((int)c.V0 < 0) {
									c.V0 = M.ReadU16(c.S2 + 0x2e);
									M.WriteU16(c.S2 + 0x92, (ushort)0);
									advanceStep = true;
								}
							} else {
								c.S1 = 0;
							}
						} else if (c.V1 == c.A1) {
							// Step 2 runs RBO6_StageNamePopupDissolver on every node from +0x8c
							// until a zero link, then counts +0x80 down and advances when it
							// reaches zero, 112 calls after step 1 set it.
							c.S0 = M.ReadU32(c.S2 + 0x8c);
							if (c.S0 != 0) {
								do {
									Interrupts.Poll(c, m);
									c.A0 = c.S0;
									c.RA = 0x801AF7B4;
									RBO6_StageNamePopupDissolver(c, m);
									c.S0 = M.ReadU32(c.S0);
								} while (c.S0 != 0);
							}
							c.V0 = M.ReadU32(c.S2 + 0x80);
							c.V0 = c.V0 - 1;
							if (c.V0 != 0) {
								M.WriteU32(c.S2 + 0x80, c.V0);
							} else {
								M.WriteU32(c.S2 + 0x80, c.V0);
								c.V0 = M.ReadU16(c.S2 + 0x2e);
								advanceStep = true;
							}
						} else if (c.V1 == c.A0) {
							// Step 3 keeps running the dissolver and changes the +0x84 node by 2
							// per call: +0xa/+0x16 and +0x14/+0x2c grow, while +0x22/+0x2e, +0x8
							// and +0x20 shrink.
							c.S0 = M.ReadU32(c.S2 + 0x8c);
							if (c.S0 != 0) {
								do {
									Interrupts.Poll(c, m);
									c.A0 = c.S0;
									c.RA = 0x801AF804;
									RBO6_StageNamePopupDissolver(c, m);
									c.S0 = M.ReadU32(c.S0);
								} while (c.S0 != 0);
							}
							c.S0 = M.ReadU32(c.S2 + 0x84);
							c.V0 = M.ReadU16(c.S0 + 0xa);
							c.V1 = M.ReadU16(c.S0 + 0x8);
							c.V0 = c.V0 + 2;
							M.WriteU16(c.S0 + 0xa, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x16, (ushort)c.V0);
							c.V0 = M.ReadU16(c.S0 + 0x22);
							c.V1 = c.V1 - 2;
							M.WriteU16(c.S0 + 0x8, (ushort)c.V1);
							c.V1 = M.ReadU16(c.S0 + 0x20);
							c.A0 = (uint)(short)M.ReadU16(c.S0 + 0xa);
							c.V0 = c.V0 - 2;
							M.WriteU16(c.S0 + 0x22, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
							c.V0 = M.ReadU16(c.S0 + 0x14);
							c.V1 = c.V1 - 2;
							M.WriteU16(c.S0 + 0x20, (ushort)c.V1);
							c.V1 = (uint)(short)M.ReadU16(c.S0 + 0x22);
							c.V0 = c.V0 + 2;
							M.WriteU16(c.S0 + 0x14, (ushort)c.V0);
							c.V0 = M.ReadU16(c.S0 + 0x2c);
							// The entity is destroyed when the updated signed +0x22 falls below
							// the updated +0xa. Starting from 153 and 201, the gap shrinks by 4
							// per call, so they meet at 177 after 12 calls and the 13th call
							// destroys it.
							c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
							c.V0 = c.V0 + 2;
							if (c.V1 == 0) {
								M.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
							} else {
								M.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
								destroy = true;
							}
						}
					}
				}
			}
		}

		if (runSteps) {
			c.V1 = M.ReadU16(c.S2 + 0x2e); // 46 = step
			// This test is unsigned, so steps 5 and above skip the table and the state only
			// prints.
			c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
			if (c.V0 == 0) {
				c.V0 = c.V1 << 2; // x4
			} else {
				c.V0 = c.V1 << 2; // x4
				// The table entry is read at 0x8019D098 + step * 4, which for step 2 is
				// 0x8019D0A0. Five target addresses are matched by value and handled inline.
				c.At = 0x801A0000;
				c.At = c.At + c.V0;
				c.V0 = M.ReadU32(c.At - 0x2f68);
				switch (c.V0)
				{
					// While the counter at +0x80 is nonzero, each call decrements it. The call
					// that finds it at 0 sets +0x8, +0x14, +0x20 and +0x2c of the +0x84 node to
					// 128 and +0xa, +0x16, +0x22 and +0x2e to 177, sets +0x32 to 0x15 and
					// advances. With the 32 set in state 0, this happens on the 33rd call.
					case 0x801AF1B8:
						c.V0 = M.ReadU32(c.S2 + 0x80);
						if (c.V0 == 0) {
							c.V0 = c.V0 - 1;
							c.S0 = M.ReadU32(c.S2 + 0x84);
							c.V0 = 0x80;
							M.WriteU16(c.S0 + 0x20, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x8, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x14, (ushort)c.V0);
							c.V0 = 0xb1;
							M.WriteU16(c.S0 + 0x16, (ushort)c.V0);
							M.WriteU16(c.S0 + 0xa, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x22, (ushort)c.V0);
							c.V0 = 0x15;
							M.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							c.V0 = M.ReadU16(c.S2 + 0x2e);
							advanceStep = true;
						} else {
							c.V0 = c.V0 - 1;
							M.WriteU32(c.S2 + 0x80, c.V0);
						}
						break;

					// Each call moves the +0x84 node while its signed +0xa is at least 156
					// (+0xa/+0x16 minus 4, +0x22/+0x2e plus 4) and while +0x8 is at least 13
					// (+0x8/+0x20 minus 8, +0x14/+0x2c plus 8). A0 records whether anything moved.
					// A call where nothing moved clears +0x80, +0x90 and +0x92 and advances.
					case 0x801AF208:
						c.S0 = M.ReadU32(c.S2 + 0x84);
						c.V0 = (uint)(short)M.ReadU16(c.S0 + 0xa);
						c.V1 = c.V0;
						c.V0 = (uint)((int)c.V0 < 156 ? 1 : 0);
						if (c.V0 != 0) {
							c.A0 = 0;
						} else {
							c.A0 = 0;
							c.A0 = 1;
							c.V0 = M.ReadU16(c.S0 + 0x22);
							c.V1 = c.V1 - 4;
							M.WriteU16(c.S0 + 0xa, (ushort)c.V1);
							M.WriteU16(c.S0 + 0x16, (ushort)c.V1);
							c.V0 = c.V0 + 4;
							M.WriteU16(c.S0 + 0x22, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
						}

						// Starting from 177 and 128, the first test holds six times (177 down to
						// 153) and this one fifteen times (128 down to 8), so the 16th call is the
						// first with no move and advances.
						c.V0 = (uint)(short)M.ReadU16(c.S0 + 0x8);
						c.V1 = c.V0;
						c.V0 = (uint)((int)c.V0 < 13 ? 1 : 0);
						if (c.V0 != 0) {
							c.V0 = c.A0 & 0xFF;
						} else {
							c.V0 = c.A0 & 0xFF;
							c.A0 = c.A0 | 1;
							c.V0 = M.ReadU16(c.S0 + 0x14);
							c.V1 = c.V1 - 8;
							M.WriteU16(c.S0 + 0x8, (ushort)c.V1);
							M.WriteU16(c.S0 + 0x20, (ushort)c.V1);
							c.V0 = c.V0 + 8;
							M.WriteU16(c.S0 + 0x14, (ushort)c.V0);
							M.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
							c.V0 = c.A0 & 0xFF;
						}

						if (c.V0 == 0) {
							c.V0 = M.ReadU16(c.S2 + 0x2e);
							M.WriteU32(c.S2 + 0x80, 0);
							M.WriteU16(c.S2 + 0x90, (ushort)0);
							M.WriteU16(c.S2 + 0x92, (ushort)0);
							advanceStep = true;
						}
						break;

					// +0x90 rises by 3 per call. Once its signed value is 128 or more, the step is
					// bumped right here rather than through advanceStep. Starting from 0, that is
					// the 43rd call, at 129.
					case 0x801AF2A0:
						c.V0 = M.ReadU16(c.S2 + 0x90);
						c.V0 = c.V0 + 3;
						M.WriteU16(c.S2 + 0x90, (ushort)c.V0);
						c.V0 = (c.V0 << 16);
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
						if (c.V0 != 0) {
							c.S1 = 0;
						} else {
							c.S1 = 0;
							c.V0 = M.ReadU16(c.S2 + 0x2e);
							c.V0 = c.V0 + 1;
							M.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
						}
						// The byte at +0x90 goes into twelve bytes of the +0x88 node and of the
						// node after it, both with +0x32 = 0x75. The second node's +0x32 is
						// written inside the loop, only when the loop continues.
						c.S0 = M.ReadU32(c.S2 + 0x88);
						c.V1 = 0x75; // 117
						M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
						do {
							Interrupts.Poll(c, m);

							c.V0 = M.ReadU8(c.S2 + 0x90);
							c.S1 = c.S1 + 1;
							M.WriteU8(c.S0 + 0x2a, (byte)c.V0);
							M.WriteU8(c.S0 + 0x29, (byte)c.V0);
							M.WriteU8(c.S0 + 0x28, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1e, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1d, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1c, (byte)c.V0);
							M.WriteU8(c.S0 + 0x12, (byte)c.V0);
							M.WriteU8(c.S0 + 0x11, (byte)c.V0);
							M.WriteU8(c.S0 + 0x10, (byte)c.V0);
							M.WriteU8(c.S0 + 0x6, (byte)c.V0);
							M.WriteU8(c.S0 + 0x5, (byte)c.V0);
							M.WriteU8(c.S0 + 0x4, (byte)c.V0);
							c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
							c.S0 = M.ReadU32(c.S0);

							if (c.V0 == 0) break;
							M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
						} while (true);
						break;

					// +0x90 falls by 2 per call and is clamped at 0. While it is nonzero, +0x92
					// becomes 128 minus it; once it is 0, +0x92 grows by 4 per call. When +0x92
					// reaches 128 or more, it is set to 128 and the step is bumped directly. With
					// +0x90 at 9, one call leaves 7 and +0x92 = 121.
					case 0x801AF330:
						c.V0 = M.ReadU16(c.S2 + 0x90);
						c.V0 = c.V0 - 2;
						M.WriteU16(c.S2 + 0x90, (ushort)c.V0);
						c.V0 = (c.V0 << 16);
						if ((int)c.V0 >= 0) {
							c.S1 = 0;
						} else {
							c.S1 = 0;
							M.WriteU16(c.S2 + 0x90, (ushort)0);
						}
						// The +0x90 byte goes to the two nodes from +0x88 with +0x32 = 0x35. The
						// +0x92 byte goes to the first two nodes from +0x7c (+0x32 = 0x35) and
						// then, continuing the same walk, to the third and fourth (+0x32 = 0x15).
						c.S0 = M.ReadU32(c.S2 + 0x88);
						c.V1 = 0x35;
						do {
							Interrupts.Poll(c, m);
							M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
							c.V0 = M.ReadU8(c.S2 + 0x90);
							c.S1 = c.S1 + 1;
							M.WriteU8(c.S0 + 0x2a, (byte)c.V0);
							M.WriteU8(c.S0 + 0x29, (byte)c.V0);
							M.WriteU8(c.S0 + 0x28, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1e, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1d, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1c, (byte)c.V0);
							M.WriteU8(c.S0 + 0x12, (byte)c.V0);
							M.WriteU8(c.S0 + 0x11, (byte)c.V0);
							M.WriteU8(c.S0 + 0x10, (byte)c.V0);
							M.WriteU8(c.S0 + 0x6, (byte)c.V0);
							M.WriteU8(c.S0 + 0x5, (byte)c.V0);
							M.WriteU8(c.S0 + 0x4, (byte)c.V0);
							c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
							c.S0 = M.ReadU32(c.S0);

						} while (c.V0 != 0);
						c.V0 = (uint)(short)M.ReadU16(c.S2 + 0x90);
						if (c.V0 == 0) {
							c.V1 = c.V0;
							c.V0 = M.ReadU16(c.S2 + 0x92);
							c.V0 = c.V0 + 4;
						} else {
							c.V1 = c.V0;
							c.V0 = 0x80;
							c.V0 = c.V0 - c.V1;
						}

						M.WriteU16(c.S2 + 0x92, (ushort)c.V0);
						c.V0 = (uint)(short)M.ReadU16(c.S2 + 0x92);
						c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
						if (c.V0 != 0) {
							c.S1 = 0;
						} else {
							c.S1 = 0;
							c.V0 = M.ReadU16(c.S2 + 0x2e);
							c.V1 = 0x80;
							M.WriteU16(c.S2 + 0x92, (ushort)c.V1);
							c.V0 = c.V0 + 1;
							M.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
						}
						c.S0 = M.ReadU32(c.S2 + 0x7C);
						c.V1 = 0x35; // 53
						do {
							Interrupts.Poll(c, m);
							M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
							c.V0 = M.ReadU8(c.S2 + 0x92);
							c.S1 = c.S1 + 1;
							M.WriteU8(c.S0 + 0x2a, (byte)c.V0);
							M.WriteU8(c.S0 + 0x29, (byte)c.V0);
							M.WriteU8(c.S0 + 0x28, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1e, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1d, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1c, (byte)c.V0);
							M.WriteU8(c.S0 + 0x12, (byte)c.V0);
							M.WriteU8(c.S0 + 0x11, (byte)c.V0);
							M.WriteU8(c.S0 + 0x10, (byte)c.V0);
							M.WriteU8(c.S0 + 0x6, (byte)c.V0);
							M.WriteU8(c.S0 + 0x5, (byte)c.V0);
							M.WriteU8(c.S0 + 0x4, (byte)c.V0);
							c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
							c.S0 = M.ReadU32(c.S0);
						} while (c.V0 != 0);
						c.S1 = 0;
						c.V1 = 0x15;
						M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
						do {
							Interrupts.Poll(c, m);

							c.V0 = M.ReadU8(c.S2 + 0x92);
							c.S1 = c.S1 + 1;
							M.WriteU8(c.S0 + 0x2a, (byte)c.V0);
							M.WriteU8(c.S0 + 0x29, (byte)c.V0);
							M.WriteU8(c.S0 + 0x28, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1e, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1d, (byte)c.V0);
							M.WriteU8(c.S0 + 0x1c, (byte)c.V0);
							M.WriteU8(c.S0 + 0x12, (byte)c.V0);
							M.WriteU8(c.S0 + 0x11, (byte)c.V0);
							M.WriteU8(c.S0 + 0x10, (byte)c.V0);
							M.WriteU8(c.S0 + 0x6, (byte)c.V0);
							M.WriteU8(c.S0 + 0x5, (byte)c.V0);
							M.WriteU8(c.S0 + 0x4, (byte)c.V0);
							c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
							c.S0 = M.ReadU32(c.S0);
							if (c.V0 == 0) break;
							M.WriteU16(c.S0 + 0x32, (ushort)c.V1);
						} while (true);
						break;

					// Sets the +0x88 node's +0x32 to 8, loads 64 into the +0x80 counter for state
					// 2, stores state 2 and step 0, and sets the global byte that state 0 checks
					// to 1.
					case 0x801AF4A8:
						c.S0 = M.ReadU32(c.S2 + 0x88);
						c.V0 = 8;
						M.WriteU16(c.S0 + 0x32, (ushort)c.V0);
						c.V0 = 0x40;
						M.WriteU32(c.S2 + 0x80, c.V0);
						c.V0 = 2;
						M.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
						c.V0 = 1;
						M.WriteU16(c.S2 + 0x2e, (ushort)0);
						c.At = 0x80040000;
						M.WriteU8(c.At - 0x4212, (byte)c.V0);
						break;

					// Any other table entry is run through the dispatcher, and the method returns
					// right after the call.
					default:
						Dispatcher.Call(c, m, c.V0);
						return;
				}
			}
		}

		// On destroy, the entity goes to DestroyEntity_rbo6 and the prints are skipped.
		if (destroy) {
			c.A0 = c.S2;
			c.RA = 0x801AF884;
			DestroyEntity_rbo6(c, m);
		} else {
			// Every path that sets advanceStep has just loaded V0 with the step from +0x2e, so
			// this stores step + 1.
			if (advanceStep) {
				c.V0 = c.V0 + 1;
				M.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
			}
			// Prints the state and then the step with FntPrint; each call takes a format string at
			// a fixed address in A0 and the value in A1.
			c.A1 = M.ReadU16(c.S2 + 0x2c);
			c.A0 = 0x801A0000;
			c.A0 = c.A0 - 0x2F88;
			c.RA = 0x801AF8A0;
			SoTN_main.FntPrint(c, m);
			c.A1 = M.ReadU16(c.S2 + 0x2e);
			c.A0 = 0x801A0000;
			c.A0 = c.A0 - 0x2f78;
			c.RA = 0x801AF8B4;
			SoTN_main.FntPrint(c, m);
		}

		// Restores the saved registers and releases the frame opened at the top.
		c.RA = M.ReadU32(c.SP + 0xa4);
		c.S4 = M.ReadU32(c.SP + 0xa0);
		c.S3 = M.ReadU32(c.SP + 0x9c);
		c.S2 = M.ReadU32(c.SP + 0x98);
		c.S1 = M.ReadU32(c.SP + 0x94);
		c.S0 = M.ReadU32(c.SP + 0x90);
		c.SP = c.SP + 0xa8;
	}
}
