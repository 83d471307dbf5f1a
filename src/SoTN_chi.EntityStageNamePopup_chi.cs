/*
 * Advances a two-level state machine for one entity per call. The halfword at entity +44 is the
 * step and +46 the substep, and each call that keeps the entity alive ends by passing both to
 * FntPrint. Step 0 gets an index through a global function pointer and turns it into the head of a
 * chain of nodes linked through their first word. It fills 87 nodes with fixed values and keeps
 * four positions in the chain at +124, +132, +136 and +140. Step 1 stretches the +132 node, ramps
 * byte fields in the +136 pair and the first four nodes using counters at +144 and +146, and sets
 * a global byte; step 2 waits out a countdown. Step 3 ramps again, rewrites the 80 strip nodes
 * with Random_chi values, runs StageNamePopupDissolver_chi over them, shrinks the +132 node until
 * its edges cross and then calls DestroyEntity_chi, with the word at +128 serving as the countdown
 * shared between substeps.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled 
{
	public static partial class SoTN_chi 
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void EntityStageNamePopup_chi(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
			// Reserves a 168-byte frame. The six words at +144..+164 hold S0–S4 and RA, and the
			// tail at L16 reloads them from the same offsets.
			c.SP = c.SP-168;
			mem.WriteU32(c.SP + 152, c.S2);
			// S2 keeps the entity address for the whole call, because A0 is reused for other
			// values right after this.
			c.S2 = c.A0;
			mem.WriteU32(c.SP + 164, c.RA);
			mem.WriteU32(c.SP + 160, c.S4);
			mem.WriteU32(c.SP + 156, c.S3);
			mem.WriteU32(c.SP + 148, c.S1);
			mem.WriteU32(c.SP + 144, c.S0);
			// Halfword +44 is the step. 0 builds the nodes at L0, 1 goes straight to the substep
			// table, 2 runs the countdown at L7 and 3 the teardown at L8. Any other value only
			// prints and returns.
			c.A0 = mem.ReadU16(c.S2 + 44);
			c.A2 = 1;
			if (c.A0 == c.A2) {
				c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
			}
			else {
				c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
				if (c.V0 == 0) {
					c.A1 = 2;
				}
				else {
					c.A1 = 2;
					if (c.A0 != 0) {
						goto L15;
					}
					goto L0;
				}
				if (c.A0 == c.A1) {
					c.V0 = 3;
					goto L7;
				}
				c.V0 = 3;
				if (c.A0 != c.V0) {
					goto L15;
				}
				// Reached only when the step is 3. A0 still holds 3 and A1, A2 hold 2 and 1, and
				// L8 compares the substep against these same registers.
				goto L8;
				L0:
				c.V0 = 0x80090000;
				c.V0 = mem.ReadU32(c.V0 + 30996);
				if (c.V0 != 0) goto L14;
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU8(c.V0 - 16832);
				if (c.V0 != 0) goto L14;
				// InitializeEntity_chi is called with a fixed address in A0 before any entity
				// field below is written.
				c.A0 = 0x80180000;
				c.A0 = c.A0 + 1600;
				c.RA = 0x801AD354;
				InitializeEntity_chi(c, m);
				// Calls through the function pointer stored at this global with A0 = 4 and A1 =
				// 87. The low 16 bits of the result are sign-extended, so 0xFFFF becomes -1 and
				// sends the entity to DestroyEntity_chi.
				c.A0 = 4;
				c.V0 = 0x80040000;
				c.V0 = mem.ReadU32(c.V0 - 14408);
				c.A1 = 87;
				c.RA = 0x801AD36C;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 0xFFFFFFFF;
				if (c.A0 == c.V0) {
					c.V0 = c.A0 << 1;
					goto L14;
				}
				// Multiplies the index by 52 using shifts and adds: 2a, 3a, 12a, 13a, 52a. For
				// index 2 that is 104, so S0 is the record 104 bytes past the table base. The
				// index is saved at +100 and the record address at +124 as the chain head.
				c.V0 = c.A0 << 1;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 0x80080000;
				c.V1 = c.V1 + 28652;
				c.S0 = c.V0 + c.V1;
				c.V0 = mem.ReadU32(c.S2 + 52);
				c.V1 = 0x800000;
				mem.WriteU32(c.S2 + 100, c.A0);
				mem.WriteU32(c.S2 + 124, c.S0);
				// Sets bit 0x800000 in the entity word at +52. It then walks the chain from the
				// head through each node's first word until a null link, setting every node's
				// halfword +50 to 8.
				c.V0 = c.V0 | c.V1;
				if (c.S0 == 0) {
					mem.WriteU32(c.S2 + 52, c.V0);
				}
				else {
					mem.WriteU32(c.S2 + 52, c.V0);
					c.V0 = 8;
					do {
						// Interrupts.Poll runs once per pass of every loop in this method.
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						mem.WriteU16(c.S0 + 50, (ushort)c.V0);
						c.S0 = mem.ReadU32(c.S0);
					} while (c.S0 != 0);
				}
				// Fills the chain in order and advances S0 through the link word after each node.
				// The positions saved at +136, +132 and +140 therefore depend on this exact count:
				// 4 nodes here, 2 more, 1 single node, then 80 strip nodes.
				c.S0 = mem.ReadU32(c.S2 + 124);
				c.S1 = 0;
				c.S3 = 17;
				c.T7 = 415;
				c.T2 = 4;
				c.T1 = 120;
				c.T0 = 40;
				c.A3 = 12;
				c.A2 = 157;
				c.A1 = 128;
				c.A0 = 197;
				c.V1 = 8;
				c.V0 = 192;
				// Runs twice (S1 = 0, 1), and each pass writes two neighbouring nodes. The first
				// spans +8/+32 = 12 to +20/+44 = 128 and the second spans 128 to 244; both have
				// +10/+22 = 157 and +34/+46 = 197. Halfword +38 gets 192 on the first pass and 191
				// on the second, because V0 is reset to 192 and then reduced by S1.
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = c.V0 - c.S1;
					c.S1 = c.S1 + 1;
					c.T4 = 124;
					c.T6 = 64;
					c.T3 = 104;
					mem.WriteU16(c.S0 + 26, (ushort)c.S3);
					mem.WriteU16(c.S0 + 14, (ushort)c.T7);
					mem.WriteU8(c.S0 + 36, (byte)c.T2);
					mem.WriteU8(c.S0 + 12, (byte)c.T2);
					mem.WriteU8(c.S0 + 48, (byte)c.T1);
					mem.WriteU8(c.S0 + 24, (byte)c.T1);
					mem.WriteU8(c.S0 + 25, (byte)0);
					mem.WriteU8(c.S0 + 13, (byte)0);
					mem.WriteU8(c.S0 + 49, (byte)c.T0);
					mem.WriteU8(c.S0 + 37, (byte)c.T0);
					mem.WriteU16(c.S0 + 8, (ushort)c.A3);
					mem.WriteU16(c.S0 + 32, (ushort)c.A3);
					mem.WriteU16(c.S0 + 10, (ushort)c.A2);
					mem.WriteU16(c.S0 + 22, (ushort)c.A2);
					mem.WriteU16(c.S0 + 20, (ushort)c.A1);
					mem.WriteU16(c.S0 + 44, (ushort)c.A1);
					mem.WriteU16(c.S0 + 34, (ushort)c.A0);
					mem.WriteU16(c.S0 + 46, (ushort)c.A0);
					mem.WriteU16(c.S0 + 38, (ushort)c.V0);
					mem.WriteU16(c.S0 + 50, (ushort)c.V1);
					c.S0 = mem.ReadU32(c.S0);
					// The values set in this loop (T4 = 124, T6 = 64, T3 = 104, T5 = 244) are read
					// again after it ends, by the nodes that follow.
					c.T5 = 244;
					mem.WriteU16(c.S0 + 26, (ushort)c.S3);
					mem.WriteU16(c.S0 + 14, (ushort)c.T7);
					mem.WriteU8(c.S0 + 36, (byte)c.V1);
					mem.WriteU8(c.S0 + 12, (byte)c.V1);
					mem.WriteU8(c.S0 + 48, (byte)c.T4);
					mem.WriteU8(c.S0 + 24, (byte)c.T4);
					mem.WriteU8(c.S0 + 25, (byte)c.T6);
					mem.WriteU8(c.S0 + 13, (byte)c.T6);
					mem.WriteU8(c.S0 + 49, (byte)c.T3);
					mem.WriteU8(c.S0 + 37, (byte)c.T3);
					mem.WriteU16(c.S0 + 8, (ushort)c.A1);
					mem.WriteU16(c.S0 + 32, (ushort)c.A1);
					mem.WriteU16(c.S0 + 10, (ushort)c.A2);
					mem.WriteU16(c.S0 + 38, (ushort)c.V0);
					c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
					mem.WriteU16(c.S0 + 22, (ushort)c.A2);
					mem.WriteU16(c.S0 + 20, (ushort)c.T5);
					mem.WriteU16(c.S0 + 44, (ushort)c.T5);
					mem.WriteU16(c.S0 + 34, (ushort)c.A0);
					mem.WriteU16(c.S0 + 46, (ushort)c.A0);
					mem.WriteU16(c.S0 + 50, (ushort)c.V1);
					c.S0 = mem.ReadU32(c.S0);
					if (c.V0 == 0) {
						break;
					}
					c.V0 = 192;
				}
				c.V0 = 192;
				c.S1 = 0;
				c.T8 = 17;
				c.S4 = 415;
				c.T2 = 17;
				c.A2 = 413;
				c.V0 = 4;
				// The fifth node is saved at +136. It and the sixth repeat the 12–128 and 128–244
				// halves with +14 = 413, +38 = 191 and +50 = 8. Substeps 2 and 3 of step 1 later
				// drive this pair's byte fields.
				mem.WriteU32(c.S2 + 136, c.S0);
				mem.WriteU8(c.S0 + 36, (byte)c.V0);
				mem.WriteU8(c.S0 + 12, (byte)c.V0);
				c.V0 = 120;
				c.T1 = 40;
				c.A1 = 12;
				c.A0 = 157;
				mem.WriteU8(c.S0 + 48, (byte)c.V0);
				mem.WriteU8(c.S0 + 24, (byte)c.V0);
				c.V0 = 128;
				c.V1 = 197;
				c.T0 = 191;
				c.A3 = 8;
				mem.WriteU16(c.S0 + 26, (ushort)c.T2);
				mem.WriteU16(c.S0 + 14, (ushort)c.A2);
				mem.WriteU8(c.S0 + 25, (byte)0);
				mem.WriteU8(c.S0 + 13, (byte)0);
				mem.WriteU8(c.S0 + 49, (byte)c.T1);
				mem.WriteU8(c.S0 + 37, (byte)c.T1);
				mem.WriteU16(c.S0 + 8, (ushort)c.A1);
				mem.WriteU16(c.S0 + 32, (ushort)c.A1);
				mem.WriteU16(c.S0 + 10, (ushort)c.A0);
				mem.WriteU16(c.S0 + 22, (ushort)c.A0);
				mem.WriteU16(c.S0 + 20, (ushort)c.V0);
				mem.WriteU16(c.S0 + 44, (ushort)c.V0);
				mem.WriteU16(c.S0 + 34, (ushort)c.V1);
				mem.WriteU16(c.S0 + 46, (ushort)c.V1);
				mem.WriteU16(c.S0 + 38, (ushort)c.T0);
				mem.WriteU16(c.S0 + 50, (ushort)c.A3);
				c.S0 = mem.ReadU32(c.S0);
				c.T7 = 12;
				mem.WriteU16(c.S0 + 14, (ushort)c.A2);
				c.A2 = 8;
				mem.WriteU16(c.S0 + 26, (ushort)c.T2);
				mem.WriteU8(c.S0 + 36, (byte)c.A2);
				mem.WriteU8(c.S0 + 12, (byte)c.A2);
				mem.WriteU8(c.S0 + 48, (byte)c.T4);
				mem.WriteU8(c.S0 + 24, (byte)c.T4);
				mem.WriteU8(c.S0 + 25, (byte)c.T6);
				mem.WriteU8(c.S0 + 13, (byte)c.T6);
				mem.WriteU8(c.S0 + 49, (byte)c.T3);
				mem.WriteU8(c.S0 + 37, (byte)c.T3);
				mem.WriteU16(c.S0 + 8, (ushort)c.V0);
				mem.WriteU16(c.S0 + 32, (ushort)c.V0);
				mem.WriteU16(c.S0 + 10, (ushort)c.A0);
				mem.WriteU16(c.S0 + 22, (ushort)c.A0);
				mem.WriteU16(c.S0 + 20, (ushort)c.T5);
				mem.WriteU16(c.S0 + 44, (ushort)c.T5);
				mem.WriteU16(c.S0 + 34, (ushort)c.V1);
				mem.WriteU16(c.S0 + 46, (ushort)c.V1);
				mem.WriteU16(c.S0 + 38, (ushort)c.T0);
				mem.WriteU16(c.S0 + 50, (ushort)c.A3);
				c.S0 = mem.ReadU32(c.S0);
				c.S3 = 128;
				// The seventh node, saved at +132, spans 12–244 by 155–199 with +38 = 176 and +50
				// = 29. Substeps 0 and 1 of step 1 and substep 3 of step 3 reshape its
				// coordinates.
				mem.WriteU32(c.S2 + 132, c.S0);
				mem.WriteU8(c.S0 + 12, (byte)0);
				// Bytes +12 and +24 are written, read back and copied to +36 and +48, so +36 = 0
				// and +48 = 64.
				c.V1 = mem.ReadU8(c.S0 + 12);
				c.A3 = 4;
				mem.WriteU8(c.S0 + 24, (byte)c.T6);
				c.A0 = mem.ReadU8(c.S0 + 24);
				c.V0 = 3;
				mem.WriteU8(c.S0 + 7, (byte)c.V0);
				c.V0 = 26;
				mem.WriteU16(c.S0 + 26, (ushort)c.V0);
				c.V0 = 351;
				mem.WriteU16(c.S0 + 14, (ushort)c.V0);
				c.V0 = 192;
				mem.WriteU8(c.S0 + 13, (byte)c.V0);
				mem.WriteU8(c.S0 + 25, (byte)c.V0);
				c.V0 = 255;
				mem.WriteU8(c.S0 + 37, (byte)c.V0);
				mem.WriteU8(c.S0 + 49, (byte)c.V0);
				c.V0 = 155;
				mem.WriteU16(c.S0 + 10, (ushort)c.V0);
				mem.WriteU16(c.S0 + 22, (ushort)c.V0);
				c.V0 = 199;
				mem.WriteU16(c.S0 + 34, (ushort)c.V0);
				mem.WriteU16(c.S0 + 46, (ushort)c.V0);
				c.V0 = 16;
				mem.WriteU16(c.S0 + 8, (ushort)c.A1);
				mem.WriteU16(c.S0 + 32, (ushort)c.A1);
				mem.WriteU16(c.S0 + 20, (ushort)c.T5);
				mem.WriteU16(c.S0 + 44, (ushort)c.T5);
				mem.WriteU8(c.S0 + 4, (byte)c.V0);
				mem.WriteU8(c.S0 + 5, (byte)c.T1);
				mem.WriteU8(c.S0 + 36, (byte)c.V1);
				mem.WriteU8(c.S0 + 48, (byte)c.A0);
				mem.WriteU8(c.S0 + 6, (byte)0);
				// The bytes 16, 40, 0 at +4..+6 are read back as one word and copied to +16, and
				// 8, 0, 56 at +28..+30 are copied to +40 the same way. Because the whole word is
				// copied, byte +7 (3) lands in +19.
				c.V1 = mem.ReadU32(c.S0 + 4);
				c.V0 = 56;
				mem.WriteU8(c.S0 + 28, (byte)c.A2);
				mem.WriteU8(c.S0 + 29, (byte)0);
				mem.WriteU8(c.S0 + 30, (byte)c.V0);
				c.A0 = mem.ReadU32(c.S0 + 28);
				c.V0 = 176;
				mem.WriteU16(c.S0 + 38, (ushort)c.V0);
				c.V0 = 29;
				mem.WriteU16(c.S0 + 50, (ushort)c.V0);
				mem.WriteU32(c.S0 + 16, c.V1);
				mem.WriteU32(c.S0 + 40, c.A0);
				c.S0 = mem.ReadU32(c.S0);
				c.A2 = 120;
				// The chain position is saved here at +140. The next two loops fill 40 nodes each,
				// and step 3 later walks all 80.
				mem.WriteU32(c.S2 + 140, c.S0);
				c.V1 = c.S1 + 157;
				// Pass S1 (0..39) gives one node spanning 12–128 and S1+157 to S1+158, with
				// +13/+25 = S1 and +37/+49 = S1+1; for example S1 = 5 covers 162–163 with 5 and 6.
				// The bytes 120, 120, 168 at +4..+6 are copied as a word into +16, +28 and +40.
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A0 = c.S1 + 158;
					c.A1 = c.S1;
					c.V0 = c.S1 + 1;
					c.S1 = c.V0;
					c.V0 = c.S1;
					mem.WriteU8(c.S0 + 49, (byte)c.V0);
					mem.WriteU8(c.S0 + 37, (byte)c.V0);
					c.V0 = 168;
					mem.WriteU16(c.S0 + 10, (ushort)c.V1);
					mem.WriteU16(c.S0 + 22, (ushort)c.V1);
					mem.WriteU8(c.S0 + 4, (byte)c.A2);
					mem.WriteU8(c.S0 + 5, (byte)c.A2);
					mem.WriteU8(c.S0 + 6, (byte)c.V0);
					c.V1 = mem.ReadU32(c.S0 + 4);
					mem.WriteU16(c.S0 + 34, (ushort)c.A0);
					mem.WriteU16(c.S0 + 46, (ushort)c.A0);
					c.A0 = mem.ReadU32(c.S0 + 4);
					mem.WriteU8(c.S0 + 25, (byte)c.A1);
					mem.WriteU8(c.S0 + 13, (byte)c.A1);
					c.A1 = mem.ReadU32(c.S0 + 4);
					c.V0 = 192;
					mem.WriteU16(c.S0 + 38, (ushort)c.V0);
					c.V0 = ((int)c.S1 < 40) ? 1u : 0u;
					mem.WriteU16(c.S0 + 26, (ushort)c.T8);
					mem.WriteU16(c.S0 + 14, (ushort)c.S4);
					mem.WriteU16(c.S0 + 8, (ushort)c.T7);
					mem.WriteU16(c.S0 + 32, (ushort)c.T7);
					mem.WriteU16(c.S0 + 20, (ushort)c.S3);
					mem.WriteU16(c.S0 + 44, (ushort)c.S3);
					mem.WriteU8(c.S0 + 12, (byte)c.A3);
					mem.WriteU8(c.S0 + 36, (byte)c.A3);
					mem.WriteU8(c.S0 + 48, (byte)c.A2);
					mem.WriteU8(c.S0 + 24, (byte)c.A2);
					mem.WriteU16(c.S0 + 50, (ushort)c.T7);
					mem.WriteU32(c.S0 + 16, c.V1);
					mem.WriteU32(c.S0 + 28, c.A0);
					mem.WriteU32(c.S0 + 40, c.A1);
					c.S0 = mem.ReadU32(c.S0);
					if (c.V0 == 0) {
						break;
					}
					c.V1 = c.S1 + 157;
				}
				c.V1 = c.S1 + 157;
				c.S1 = 0;
				c.T4 = 17;
				c.T3 = 128;
				c.T2 = 244;
				c.T1 = 8;
				c.T0 = 124;
				c.A3 = 120;
				c.V1 = c.S1 + 157;
				// Builds the same 40 strips for 128–244, with +13/+25 = S1+64, +37/+49 = S1+65,
				// +12/+36 = 8, +24/+48 = 124 and +50 = 12.
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A0 = c.S1 + 158;
					c.A1 = c.S1 + 64;
					c.V0 = 415;
					mem.WriteU16(c.S0 + 14, (ushort)c.V0);
					c.V0 = 168;
					mem.WriteU16(c.S0 + 10, (ushort)c.V1);
					mem.WriteU16(c.S0 + 22, (ushort)c.V1);
					mem.WriteU8(c.S0 + 4, (byte)c.A3);
					mem.WriteU8(c.S0 + 5, (byte)c.A3);
					mem.WriteU8(c.S0 + 6, (byte)c.V0);
					c.V1 = mem.ReadU32(c.S0 + 4);
					c.A2 = c.S1 + 65;
					mem.WriteU16(c.S0 + 34, (ushort)c.A0);
					mem.WriteU16(c.S0 + 46, (ushort)c.A0);
					c.A0 = mem.ReadU32(c.S0 + 4);
					c.S1 = c.S1 + 1;
					mem.WriteU8(c.S0 + 25, (byte)c.A1);
					mem.WriteU8(c.S0 + 13, (byte)c.A1);
					c.A1 = mem.ReadU32(c.S0 + 4);
					c.V0 = 192;
					mem.WriteU16(c.S0 + 38, (ushort)c.V0);
					c.V0 = 12;
					mem.WriteU16(c.S0 + 50, (ushort)c.V0);
					c.V0 = ((int)c.S1 < 40) ? 1u : 0u;
					mem.WriteU16(c.S0 + 26, (ushort)c.T4);
					mem.WriteU16(c.S0 + 8, (ushort)c.T3);
					mem.WriteU16(c.S0 + 32, (ushort)c.T3);
					mem.WriteU16(c.S0 + 20, (ushort)c.T2);
					mem.WriteU16(c.S0 + 44, (ushort)c.T2);
					mem.WriteU8(c.S0 + 12, (byte)c.T1);
					mem.WriteU8(c.S0 + 36, (byte)c.T1);
					mem.WriteU8(c.S0 + 48, (byte)c.T0);
					mem.WriteU8(c.S0 + 24, (byte)c.T0);
					mem.WriteU8(c.S0 + 49, (byte)c.A2);
					mem.WriteU8(c.S0 + 37, (byte)c.A2);
					mem.WriteU32(c.S0 + 16, c.V1);
					mem.WriteU32(c.S0 + 28, c.A0);
					mem.WriteU32(c.S0 + 40, c.A1);
					c.S0 = mem.ReadU32(c.S0);
					if (c.V0 == 0) {
						break;
					}
					c.V1 = c.S1 + 157;
				}
				c.V1 = c.S1 + 157;
				// Starts the 32-call wait of substep 0. Step 0 falls through into the substep
				// table below, so the first decrement happens in this same call.
				c.V0 = 32;
				mem.WriteU32(c.S2 + 128, c.V0);
			}
			// The substep at +46 is read unsigned. Values 0..4 index a 4-byte address table and 5
			// or more only prints. An address outside the five known ones is handed to
			// Dispatcher.Call.
			c.V1 = mem.ReadU16(c.S2 + 46);
			c.V0 = (c.V1 < 5) ? 1u : 0u;
			if (c.V0 == 0) {
				c.V0 = c.V1 << 2;
				goto L15;
			}
			c.V0 = c.V1 << 2;
			c.At = 0x801A0000;
			c.At = c.At + c.V0;
			c.V0 = mem.ReadU32(c.At - 19488);
			switch (c.V0) {
			case 0x801AD820: goto L1;
			case 0x801AD870: goto L2;
			case 0x801AD908: goto L3;
			case 0x801AD998: goto L4;
			case 0x801ADB10: goto L6;
			default:
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				return;
			}
			L1:
			c.V0 = mem.ReadU32(c.S2 + 128);
			if (c.V0 == 0) {
				c.V0 = c.V0 - 1;
			}
			else {
				c.V0 = c.V0 - 1;
				mem.WriteU32(c.S2 + 128, c.V0);
				goto L15;
			}
			c.S0 = mem.ReadU32(c.S2 + 132);
			c.V0 = 128;
			mem.WriteU16(c.S0 + 32, (ushort)c.V0);
			mem.WriteU16(c.S0 + 8, (ushort)c.V0);
			mem.WriteU16(c.S0 + 44, (ushort)c.V0);
			mem.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = 177;
			mem.WriteU16(c.S0 + 22, (ushort)c.V0);
			mem.WriteU16(c.S0 + 10, (ushort)c.V0);
			mem.WriteU16(c.S0 + 46, (ushort)c.V0);
			mem.WriteU16(c.S0 + 34, (ushort)c.V0);
			c.V0 = 21;
			mem.WriteU16(c.S0 + 50, (ushort)c.V0);
			goto L11;
			L2:
			c.S0 = mem.ReadU32(c.S2 + 132);
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10);
			c.V1 = c.V0;
			c.V0 = ((int)c.V0 < 156) ? 1u : 0u;
			if (c.V0 != 0) {
				c.A0 = 0;
			}
			else {
				c.A0 = 0;
				c.A0 = 1;
				c.V0 = mem.ReadU16(c.S0 + 34);
				c.V1 = c.V1 - 4;
				mem.WriteU16(c.S0 + 10, (ushort)c.V1);
				mem.WriteU16(c.S0 + 22, (ushort)c.V1);
				c.V0 = c.V0 + 4;
				mem.WriteU16(c.S0 + 34, (ushort)c.V0);
				mem.WriteU16(c.S0 + 46, (ushort)c.V0);
			}
			// While +8 is at least 13, it moves +8/+32 by -8 and +20/+44 by +8; from 128 this
			// stops after 15 steps, at 8..248. A0 records whether either side moved. Only on the
			// first call where neither moves are +128, +144 and +146 cleared and the substep
			// advanced.
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8);
			c.V1 = c.V0;
			c.V0 = ((int)c.V0 < 13) ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = c.A0 & 255;
			}
			else {
				c.V0 = c.A0 & 255;
				c.A0 = c.A0 | 1;
				c.V0 = mem.ReadU16(c.S0 + 20);
				c.V1 = c.V1 - 8;
				mem.WriteU16(c.S0 + 8, (ushort)c.V1);
				mem.WriteU16(c.S0 + 32, (ushort)c.V1);
				c.V0 = c.V0 + 8;
				mem.WriteU16(c.S0 + 20, (ushort)c.V0);
				mem.WriteU16(c.S0 + 44, (ushort)c.V0);
				c.V0 = c.A0 & 255;
			}
			if (c.V0 != 0) goto L15;
			c.V0 = mem.ReadU16(c.S2 + 46);
			mem.WriteU32(c.S2 + 128, 0);
			mem.WriteU16(c.S2 + 144, (ushort)0);
			mem.WriteU16(c.S2 + 146, (ushort)0);
			goto L12;
			L3:
			c.V0 = mem.ReadU16(c.S2 + 144);
			c.V0 = c.V0 + 3;
			mem.WriteU16(c.S2 + 144, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
			if (c.V0 != 0) {
				c.S1 = 0;
			}
			else {
				c.S1 = 0;
				c.V0 = mem.ReadU16(c.S2 + 46);
				c.V0 = c.V0 + 1;
				mem.WriteU16(c.S2 + 46, (ushort)c.V0);
			}
			c.S0 = mem.ReadU32(c.S2 + 136);
			c.V1 = 117;
			mem.WriteU16(c.S0 + 50, (ushort)c.V1);
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = mem.ReadU8(c.S2 + 144);
				c.S1 = c.S1 + 1;
				mem.WriteU8(c.S0 + 42, (byte)c.V0);
				mem.WriteU8(c.S0 + 41, (byte)c.V0);
				mem.WriteU8(c.S0 + 40, (byte)c.V0);
				mem.WriteU8(c.S0 + 30, (byte)c.V0);
				mem.WriteU8(c.S0 + 29, (byte)c.V0);
				mem.WriteU8(c.S0 + 28, (byte)c.V0);
				mem.WriteU8(c.S0 + 18, (byte)c.V0);
				mem.WriteU8(c.S0 + 17, (byte)c.V0);
				mem.WriteU8(c.S0 + 16, (byte)c.V0);
				mem.WriteU8(c.S0 + 6, (byte)c.V0);
				mem.WriteU8(c.S0 + 5, (byte)c.V0);
				mem.WriteU8(c.S0 + 4, (byte)c.V0);
				c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
				c.S0 = mem.ReadU32(c.S0);
				if (c.V0 == 0) {
					goto L15;
				}
				mem.WriteU16(c.S0 + 50, (ushort)c.V1);
			}
			L4:
			c.V0 = mem.ReadU16(c.S2 + 144);
			c.V0 = c.V0 - 2;
			mem.WriteU16(c.S2 + 144, (ushort)c.V0);
			c.V0 = c.V0 << 16;
			if ((int)c.V0 >= 0) {
				c.S1 = 0;
			}
			else {
				c.S1 = 0;
				mem.WriteU16(c.S2 + 144, (ushort)0);
			}
			c.S0 = mem.ReadU32(c.S2 + 136);
			c.V1 = 53;
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				mem.WriteU16(c.S0 + 50, (ushort)c.V1);
				c.V0 = mem.ReadU8(c.S2 + 144);
				c.S1 = c.S1 + 1;
				mem.WriteU8(c.S0 + 42, (byte)c.V0);
				mem.WriteU8(c.S0 + 41, (byte)c.V0);
				mem.WriteU8(c.S0 + 40, (byte)c.V0);
				mem.WriteU8(c.S0 + 30, (byte)c.V0);
				mem.WriteU8(c.S0 + 29, (byte)c.V0);
				mem.WriteU8(c.S0 + 28, (byte)c.V0);
				mem.WriteU8(c.S0 + 18, (byte)c.V0);
				mem.WriteU8(c.S0 + 17, (byte)c.V0);
				mem.WriteU8(c.S0 + 16, (byte)c.V0);
				mem.WriteU8(c.S0 + 6, (byte)c.V0);
				mem.WriteU8(c.S0 + 5, (byte)c.V0);
				mem.WriteU8(c.S0 + 4, (byte)c.V0);
				c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
				c.S0 = mem.ReadU32(c.S0);
			} while (c.V0 != 0);
			// While +144 is nonzero, +146 becomes 128 - +144; after that it grows by 4. Once it
			// reaches 128 it is clamped and the substep advances, so +146 runs 1, 3, ..., 127,
			// then 131 clamped to 128.
			c.V0 = (uint)(short)mem.ReadU16(c.S2 + 144);
			if (c.V0 == 0) {
				c.V1 = c.V0;
			}
			else {
				c.V1 = c.V0;
				c.V0 = 128;
				c.V0 = c.V0 - c.V1;
				goto L5;
			}
			c.V0 = mem.ReadU16(c.S2 + 146);
			c.V0 = c.V0 + 4;
			L5:
			mem.WriteU16(c.S2 + 146, (ushort)c.V0);
			c.V0 = (uint)(short)mem.ReadU16(c.S2 + 146);
			c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
			if (c.V0 != 0) {
				c.S1 = 0;
			}
			else {
				c.S1 = 0;
				c.V0 = mem.ReadU16(c.S2 + 46);
				c.V1 = 128;
				mem.WriteU16(c.S2 + 146, (ushort)c.V1);
				c.V0 = c.V0 + 1;
				mem.WriteU16(c.S2 + 46, (ushort)c.V0);
			}
			// The +146 value goes to the first two chain nodes with +50 = 53, then to the third
			// and fourth with +50 = 21. The first loop leaves S0 on the third node.
			c.S0 = mem.ReadU32(c.S2 + 124);
			c.V1 = 53;
			do {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				mem.WriteU16(c.S0 + 50, (ushort)c.V1);
				c.V0 = mem.ReadU8(c.S2 + 146);
				c.S1 = c.S1 + 1;
				mem.WriteU8(c.S0 + 42, (byte)c.V0);
				mem.WriteU8(c.S0 + 41, (byte)c.V0);
				mem.WriteU8(c.S0 + 40, (byte)c.V0);
				mem.WriteU8(c.S0 + 30, (byte)c.V0);
				mem.WriteU8(c.S0 + 29, (byte)c.V0);
				mem.WriteU8(c.S0 + 28, (byte)c.V0);
				mem.WriteU8(c.S0 + 18, (byte)c.V0);
				mem.WriteU8(c.S0 + 17, (byte)c.V0);
				mem.WriteU8(c.S0 + 16, (byte)c.V0);
				mem.WriteU8(c.S0 + 6, (byte)c.V0);
				mem.WriteU8(c.S0 + 5, (byte)c.V0);
				mem.WriteU8(c.S0 + 4, (byte)c.V0);
				c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
				c.S0 = mem.ReadU32(c.S0);
			} while (c.V0 != 0);
			c.S1 = 0;
			c.V1 = 21;
			mem.WriteU16(c.S0 + 50, (ushort)c.V1);
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = mem.ReadU8(c.S2 + 146);
				c.S1 = c.S1 + 1;
				mem.WriteU8(c.S0 + 42, (byte)c.V0);
				mem.WriteU8(c.S0 + 41, (byte)c.V0);
				mem.WriteU8(c.S0 + 40, (byte)c.V0);
				mem.WriteU8(c.S0 + 30, (byte)c.V0);
				mem.WriteU8(c.S0 + 29, (byte)c.V0);
				mem.WriteU8(c.S0 + 28, (byte)c.V0);
				mem.WriteU8(c.S0 + 18, (byte)c.V0);
				mem.WriteU8(c.S0 + 17, (byte)c.V0);
				mem.WriteU8(c.S0 + 16, (byte)c.V0);
				mem.WriteU8(c.S0 + 6, (byte)c.V0);
				mem.WriteU8(c.S0 + 5, (byte)c.V0);
				mem.WriteU8(c.S0 + 4, (byte)c.V0);
				c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
				c.S0 = mem.ReadU32(c.S0);
				if (c.V0 == 0) {
					goto L15;
				}
				mem.WriteU16(c.S0 + 50, (ushort)c.V1);
			}
			L6:
			c.S0 = mem.ReadU32(c.S2 + 136);
			// Substep 4 sets the +136 node's +50 to 8 and loads 64 into the timer. It switches to
			// step 2, substep 0, and sets the global byte that step 0 checks.
			c.V0 = 8;
			mem.WriteU16(c.S0 + 50, (ushort)c.V0);
			c.V0 = 64;
			mem.WriteU32(c.S2 + 128, c.V0);
			c.V0 = 2;
			mem.WriteU16(c.S2 + 44, (ushort)c.V0);
			c.V0 = 1;
			mem.WriteU16(c.S2 + 46, (ushort)0);
			c.At = 0x80040000;
			mem.WriteU8(c.At - 16832, (byte)c.V0);
			goto L15;
			L7:
			c.V0 = mem.ReadU32(c.S2 + 128);
			c.V0 = c.V0 - 1;
			if (c.V0 != 0) {
				mem.WriteU32(c.S2 + 128, c.V0);
				goto L15;
			}
			mem.WriteU32(c.S2 + 128, c.V0);
			c.V0 = 3;
			mem.WriteU16(c.S2 + 46, (ushort)0);
			mem.WriteU16(c.S2 + 44, (ushort)c.V0);
			goto L15;
			L8:
			c.V1 = mem.ReadU16(c.S2 + 46);
			if (c.V1 == c.A2) {
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
			}
			else {
				c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
				if (c.V0 != 0) {
					if (c.V1 == 0) {
						c.S1 = 0;
						goto L9;
					}
					c.S1 = 0;
					goto L15;
				}
				if (c.V1 == c.A1) {
					goto L10;
				}
				if (c.V1 != c.A0) {
					goto L15;
				}
				goto L13;
				L9:
				c.S0 = mem.ReadU32(c.S2 + 124);
				c.S0 = mem.ReadU32(c.S0);
				c.V1 = 21;
				c.S0 = mem.ReadU32(c.S0);
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					mem.WriteU16(c.S0 + 50, (ushort)c.V1);
					c.V0 = mem.ReadU8(c.S2 + 146);
					c.S1 = c.S1 + 1;
					mem.WriteU8(c.S0 + 42, (byte)c.V0);
					mem.WriteU8(c.S0 + 41, (byte)c.V0);
					mem.WriteU8(c.S0 + 40, (byte)c.V0);
					mem.WriteU8(c.S0 + 30, (byte)c.V0);
					mem.WriteU8(c.S0 + 29, (byte)c.V0);
					mem.WriteU8(c.S0 + 28, (byte)c.V0);
					mem.WriteU8(c.S0 + 18, (byte)c.V0);
					mem.WriteU8(c.S0 + 17, (byte)c.V0);
					mem.WriteU8(c.S0 + 16, (byte)c.V0);
					mem.WriteU8(c.S0 + 6, (byte)c.V0);
					mem.WriteU8(c.S0 + 5, (byte)c.V0);
					mem.WriteU8(c.S0 + 4, (byte)c.V0);
					c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
					c.S0 = mem.ReadU32(c.S0);
				} while (c.V0 != 0);
				c.V0 = mem.ReadU16(c.S2 + 146);
				c.V0 = c.V0 - 4;
				mem.WriteU16(c.S2 + 146, (ushort)c.V0);
				c.V0 = c.V0 << 16;
				if ((int)c.V0 >= 0) {
					goto L15;
				}
				c.V0 = mem.ReadU16(c.S2 + 46);
				mem.WriteU16(c.S2 + 146, (ushort)0);
				goto L12;
			}
			// Substep 1 finishes in one call. It sets +50 = 8 on the first four nodes, then
			// rewrites all 80 strip nodes from +140 in four runs of 20.
			c.S0 = mem.ReadU32(c.S2 + 124);
			c.S1 = 0;
			c.V1 = 8;
			c.S1 = c.S1 + 1;
			// S1 starts at 1, and the loop breaks after the pass where S1 is 4, so four nodes are
			// written.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = ((int)c.S1 < 4) ? 1u : 0u;
				mem.WriteU16(c.S0 + 50, (ushort)c.V1);
				c.S0 = mem.ReadU32(c.S0);
				if (c.V0 == 0) {
					break;
				}
				c.S1 = c.S1 + 1;
			}
			c.S1 = c.S1 + 1;
			c.S0 = mem.ReadU32(c.S2 + 140);
			c.S1 = 0;
			c.S3 = 128;
			c.S4 = 53;
			c.A1 = c.S1 << 2;
			// Runs 1 and 3 set byte +19 to S1*4 (0, 4, ..., 76). Each node also gets +31 =
			// Random_chi result & 3, +43 = 0, +50 = 53, and the bytes 128, 128, 128 at +4..+6
			// copied into +16, +28 and +40. Bytes +19 and +31 are written after those word copies,
			// so they replace the top byte each copy brought in.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				mem.WriteU8(c.S0 + 4, (byte)c.S3);
				mem.WriteU8(c.S0 + 5, (byte)c.S3);
				mem.WriteU8(c.S0 + 6, (byte)c.S3);
				c.V0 = mem.ReadU32(c.S0 + 4);
				c.V1 = mem.ReadU32(c.S0 + 4);
				c.A0 = mem.ReadU32(c.S0 + 4);
				c.S1 = c.S1 + 1;
				mem.WriteU32(c.S0 + 16, c.V0);
				mem.WriteU32(c.S0 + 28, c.V1);
				mem.WriteU32(c.S0 + 40, c.A0);
				mem.WriteU8(c.S0 + 19, (byte)c.A1);
				c.RA = 0x801ADC9C;
				Random_chi(c, m);
				c.V0 = c.V0 & 3;
				mem.WriteU8(c.S0 + 31, (byte)c.V0);
				c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
				mem.WriteU8(c.S0 + 43, (byte)0);
				mem.WriteU16(c.S0 + 50, (ushort)c.S4);
				c.S0 = mem.ReadU32(c.S0);
				if (c.V0 == 0) {
					break;
				}
				c.A1 = c.S1 << 2;
			}
			c.A1 = c.S1 << 2;
			c.S1 = 0;
			c.S3 = 128;
			c.V0 = 20;
			// Runs 2 and 4 reset V0 to 20 on each pass, so +19 gets -(20 - S1) * 4 truncated to a
			// byte. That runs -80, -76, ..., -4, stored as 176 up to 252.
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = c.V0 - c.S1;
				c.S1 = c.S1 + 1;
				c.V0 = c.V0 << 2;
				mem.WriteU8(c.S0 + 4, (byte)c.S3);
				mem.WriteU8(c.S0 + 5, (byte)c.S3);
				mem.WriteU8(c.S0 + 6, (byte)c.S3);
				c.V1 = mem.ReadU32(c.S0 + 4);
				c.A0 = mem.ReadU32(c.S0 + 4);
				c.A1 = mem.ReadU32(c.S0 + 4);
				c.V0 = 0 - c.V0;
				mem.WriteU32(c.S0 + 16, c.V1);
				mem.WriteU32(c.S0 + 28, c.A0);
				mem.WriteU32(c.S0 + 40, c.A1);
				mem.WriteU8(c.S0 + 19, (byte)c.V0);
				c.RA = 0x801ADD04;
				Random_chi(c, m);
				c.V0 = c.V0 & 3;
				mem.WriteU8(c.S0 + 31, (byte)c.V0);
				c.V0 = 53;
				mem.WriteU16(c.S0 + 50, (ushort)c.V0);
				c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
				mem.WriteU8(c.S0 + 43, (byte)0);
				c.S0 = mem.ReadU32(c.S0);
				if (c.V0 == 0) {
					break;
				}
				c.V0 = 20;
			}
			c.V0 = 20;
			c.S1 = 0;
			c.S3 = 128;
			c.S4 = 53;
			c.A1 = c.S1 << 2;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				mem.WriteU8(c.S0 + 4, (byte)c.S3);
				mem.WriteU8(c.S0 + 5, (byte)c.S3);
				mem.WriteU8(c.S0 + 6, (byte)c.S3);
				c.V0 = mem.ReadU32(c.S0 + 4);
				c.V1 = mem.ReadU32(c.S0 + 4);
				c.A0 = mem.ReadU32(c.S0 + 4);
				c.S1 = c.S1 + 1;
				mem.WriteU32(c.S0 + 16, c.V0);
				mem.WriteU32(c.S0 + 28, c.V1);
				mem.WriteU32(c.S0 + 40, c.A0);
				mem.WriteU8(c.S0 + 19, (byte)c.A1);
				c.RA = 0x801ADD68;
				Random_chi(c, m);
				c.V0 = c.V0 & 3;
				mem.WriteU8(c.S0 + 31, (byte)c.V0);
				c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
				mem.WriteU8(c.S0 + 43, (byte)0);
				mem.WriteU16(c.S0 + 50, (ushort)c.S4);
				c.S0 = mem.ReadU32(c.S0);
				if (c.V0 == 0) {
					break;
				}
				c.A1 = c.S1 << 2;
			}
			c.A1 = c.S1 << 2;
			c.S1 = 0;
			c.S3 = 128;
			c.V0 = 20;
			while (true) {
				ZalriVel.Runtime.Interrupts.Poll(c, m);
				c.V0 = c.V0 - c.S1;
				c.S1 = c.S1 + 1;
				c.V0 = c.V0 << 2;
				mem.WriteU8(c.S0 + 4, (byte)c.S3);
				mem.WriteU8(c.S0 + 5, (byte)c.S3);
				mem.WriteU8(c.S0 + 6, (byte)c.S3);
				c.V1 = mem.ReadU32(c.S0 + 4);
				c.A0 = mem.ReadU32(c.S0 + 4);
				c.A1 = mem.ReadU32(c.S0 + 4);
				c.V0 = 0 - c.V0;
				mem.WriteU32(c.S0 + 16, c.V1);
				mem.WriteU32(c.S0 + 28, c.A0);
				mem.WriteU32(c.S0 + 40, c.A1);
				mem.WriteU8(c.S0 + 19, (byte)c.V0);
				c.RA = 0x801ADDD0;
				Random_chi(c, m);
				c.V0 = c.V0 & 3;
				mem.WriteU8(c.S0 + 31, (byte)c.V0);
				c.V0 = 53;
				mem.WriteU16(c.S0 + 50, (ushort)c.V0);
				c.V0 = ((int)c.S1 < 20) ? 1u : 0u;
				mem.WriteU8(c.S0 + 43, (byte)0);
				c.S0 = mem.ReadU32(c.S0);
				if (c.V0 == 0) {
					break;
				}
				c.V0 = 20;
			}
			c.V0 = 20;
			// Loads 112 into the timer for substep 2 and advances.
			c.V0 = mem.ReadU16(c.S2 + 46);
			c.V1 = 112;
			mem.WriteU32(c.S2 + 128, c.V1);
			goto L12;
			L10:
			c.S0 = mem.ReadU32(c.S2 + 140);
			if (c.S0 != 0) {
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A0 = c.S0;
					c.RA = 0x801ADE1C;
					StageNamePopupDissolver_chi(c, m);
					c.S0 = mem.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			c.V0 = mem.ReadU32(c.S2 + 128);
			c.V0 = c.V0 - 1;
			if (c.V0 != 0) {
				mem.WriteU32(c.S2 + 128, c.V0);
				goto L15;
			}
			mem.WriteU32(c.S2 + 128, c.V0);
			L11:
			c.V0 = mem.ReadU16(c.S2 + 46);
			L12:
			c.V0 = c.V0 + 1;
			mem.WriteU16(c.S2 + 46, (ushort)c.V0);
			goto L15;
			L13:
			c.S0 = mem.ReadU32(c.S2 + 140);
			if (c.S0 != 0) {
				do {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.A0 = c.S0;
					c.RA = 0x801ADE6C;
					StageNamePopupDissolver_chi(c, m);
					c.S0 = mem.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			c.S0 = mem.ReadU32(c.S2 + 132);
			c.V0 = mem.ReadU16(c.S0 + 10);
			c.V1 = mem.ReadU16(c.S0 + 8);
			c.V0 = c.V0 + 2;
			mem.WriteU16(c.S0 + 10, (ushort)c.V0);
			mem.WriteU16(c.S0 + 22, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S0 + 34);
			c.V1 = c.V1 - 2;
			mem.WriteU16(c.S0 + 8, (ushort)c.V1);
			c.V1 = mem.ReadU16(c.S0 + 32);
			c.A0 = (uint)(short)mem.ReadU16(c.S0 + 10);
			c.V0 = c.V0 - 2;
			mem.WriteU16(c.S0 + 34, (ushort)c.V0);
			mem.WriteU16(c.S0 + 46, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S0 + 20);
			c.V1 = c.V1 - 2;
			mem.WriteU16(c.S0 + 32, (ushort)c.V1);
			c.V1 = (uint)(short)mem.ReadU16(c.S0 + 34);
			c.V0 = c.V0 + 2;
			mem.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = mem.ReadU16(c.S0 + 44);
			// When the signed +34 drops below +10, the entity is destroyed. From 153..201 that
			// happens on the 13th call, at 179 against 175.
			c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
			c.V0 = c.V0 + 2;
			if (c.V1 == 0) {
				mem.WriteU16(c.S0 + 44, (ushort)c.V0);
				goto L15;
			}
			mem.WriteU16(c.S0 + 44, (ushort)c.V0);
			L14:
			c.A0 = c.S2;
			c.RA = 0x801ADEEC;
			DestroyEntity_chi(c, m);
			goto L16;
			L15:
			c.A1 = mem.ReadU16(c.S2 + 44);
			c.A0 = 0x801A0000;
			c.A0 = c.A0 - 19520;
			c.RA = 0x801ADF08;
			SoTN_main.FntPrint(c, m);
			c.A1 = mem.ReadU16(c.S2 + 46);
			c.A0 = 0x801A0000;
			c.A0 = c.A0 - 19504;
			c.RA = 0x801ADF1C;
			SoTN_main.FntPrint(c, m);
			L16:
			c.RA = mem.ReadU32(c.SP + 164);
			c.S4 = mem.ReadU32(c.SP + 160);
			c.S3 = mem.ReadU32(c.SP + 156);
			c.S2 = mem.ReadU32(c.SP + 152);
			c.S1 = mem.ReadU32(c.SP + 148);
			c.S0 = mem.ReadU32(c.SP + 144);
			c.SP = c.SP + 168;
		}
	}
}
