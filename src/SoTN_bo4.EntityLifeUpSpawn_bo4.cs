/*
 * Advances one frame of an entity's step machine, with the entity pointer arriving in A0 and its
 * step in the halfword at +44; steps of 7 or more do nothing. A setup step obtains a record index
 * through a function pointer and fills 192 record pairs, arranged as 8 groups of 24, reached
 * through +0 links, keeping the first record at +128 and the second at +124. Later steps reveal
 * the groups one by one, project each pair with the GTE helpers and shrink them until every group
 * has collapsed. Then a single square falls, lands and shrinks. A final step passes the index at
 * +100 to another function pointer, rewrites +38, +40 and +48 from a halfword table, and returns
 * the step to 0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using word = uint;
using hword = ushort;
using shword = short;
namespace Recompiled;
public static partial class SoTN_bo4
{
    /// <summary>
    /// Every path except an unmatched jump-table entry leaves through the shared restore at the
    /// end, so S2, which setup reuses as a plain counter, holds the caller's value again on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityLifeUpSpawn_bo4(CpuContext c, IMemory m) {
		PSMemory __mem = (PSMemory)m;
		// The top 40 bytes of this 232-byte frame hold RA and the saved registers; lower slots
		// hold GTE vectors, a matrix at SP+112, outgoing arguments and loop counters.
		c.SP -= 232;
		__mem.WriteU32((c.SP + 200), c.S2);
		// S2 keeps the entity pointer in every step except the setup loops.
		c.S2 = c.A0;
		__mem.WriteU32((c.SP + 228), c.RA);
			__mem.WriteU32((c.SP + 224), c.FP);
			__mem.WriteU32((c.SP + 220), c.S7);
			__mem.WriteU32((c.SP + 216), c.S6);
			__mem.WriteU32((c.SP + 212), c.S5);
			__mem.WriteU32((c.SP + 208), c.S4);
			__mem.WriteU32((c.SP + 204), c.S3);
			__mem.WriteU32((c.SP + 196), c.S1);
			__mem.WriteU32((c.SP + 192), c.S0);
		c.V1 = __mem.ReadU16((c.S2 + 44));
		// The step is compared unsigned, so only 0..6 use the jump table; larger values go
		// straight to the restore.
		c.V0 = (c.V1 < 7) ? 1u : 0u;
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			
			// Each step reads a 4-byte table entry at step*4. The entry's address is matched
			// against seven targets, and anything else is passed to Dispatcher.Call, after which
			// the method returns at once.
			c.At = 2149253120;
			c.At = c.At + c.V0;
			c.V0 = __mem.ReadU32((c.At + 18460));
				switch (c.V0) {
					case 2149394604: goto L_800A4C6C;
					case 2149395220: goto L_800A4ED4;
					case 2149395296: goto L_800A4F20;
					case 2149396088: goto L_800A504C;
					case 2149396224: goto L_800A50C0;
					case 2149396368: goto L_800A5150;
					case 2149396416: goto L_800A5180;
					default: Dispatcher.Call(c, m, c.V0); return;
				}
			L_800A4C6C: 
			c.A0 = 2149056512;
			c.A0 = c.A0 + 980;
			c.RA = 2149394620;
			InitializeEntity_bo4(c, m);
			c.A0 = 4; // 0x4
			c.V0 = 2; // 0x2
			__mem.WriteU16((c.S2 + 84), (hword)c.V0);
			__mem.WriteU16((c.S2 + 86), 0);
			// Calls a function pointer from a global table with A0=4 and A1=385. The low 16 bits
			// of its result, sign-extended, are the record index, and -1 writes 6 to the step and
			// leaves.
			c.V0 = 2147745792;
			c.V0 = __mem.ReadU32((c.V0 - 14368));
			c.A1 = 385; // 0x181
			c.RA = 2149394656;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (word)(((int)c.V0) >> 16);
			c.V0 = 4294967295; // 0xffffffff
			if (c.A0 != c.V0) {
				c.V0 = c.A0 << 1;
			} else {
				c.V0 = c.A0 << 1;
				c.V0 = 6; // 0x6
				__mem.WriteU16((c.S2 + 44), (hword)c.V0);
				goto L_800A5194;
			}
			
			// Computes index*52 with shifts and adds. For index 3: 6+3=9, 36, 39, 156 = 3*52, so
			// S1 lands on that record in an array of 52-byte records.
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936;
			c.V1 = c.V1 + 28652;
			c.S1 = c.V0 + c.V1;
			c.V0 = __mem.ReadU32((c.S2 + 52));
			c.V1 = 8388608; // 0x800000
			// The index is kept at +100 for the release step and the record pointer at +128 for
			// the square. Bit 23 of the word at +52 is set.
			__mem.WriteU32((c.S2 + 100), c.A0);
			__mem.WriteU32((c.S2 + 128), c.S1);
			c.V0 = c.V0 | c.V1;
			__mem.WriteU32((c.S2 + 52), c.V0);
			c.V0 = 26; // 0x1a
			// The first record becomes the square: fixed values go at +14 and +26 plus several
			// byte fields, and all eight vertex halfwords (+8..+46) start from the entity's +2
			// halfword.
			__mem.WriteU16((c.S1 + 26), (hword)c.V0);
			c.V0 = 415; // 0x19f
			__mem.WriteU16((c.S1 + 14), (hword)c.V0);
			c.V0 = 63; // 0x3f
			__mem.WriteU8((c.S1 + 48), (byte)c.V0);
			__mem.WriteU8((c.S1 + 24), (byte)c.V0);
			c.V0 = 192; // 0xc0
			__mem.WriteU8((c.S1 + 25), (byte)c.V0);
			__mem.WriteU8((c.S1 + 13), (byte)c.V0);
			c.V0 = 255; // 0xff
			__mem.WriteU8((c.S1 + 36), 0);
			__mem.WriteU8((c.S1 + 12), 0);
			__mem.WriteU8((c.S1 + 49), (byte)c.V0);
			__mem.WriteU8((c.S1 + 37), (byte)c.V0);
			c.V0 = __mem.ReadU16((c.S2 + 2));
			c.S0 = 0; // 0x0
			__mem.WriteU16((c.S1 + 44), (hword)c.V0);
			__mem.WriteU16((c.S1 + 32), (hword)c.V0);
			__mem.WriteU16((c.S1 + 20), (hword)c.V0);
			__mem.WriteU16((c.S1 + 8), (hword)c.V0);
			c.V1 = __mem.ReadU16((c.S2 + 2));
			c.V0 = 192; // 0xc0
			__mem.WriteU16((c.S1 + 38), (hword)c.V0);
			c.V0 = 51; // 0x33
			__mem.WriteU16((c.S1 + 50), (hword)c.V0);
			__mem.WriteU16((c.S1 + 46), (hword)c.V1);
			__mem.WriteU16((c.S1 + 34), (hword)c.V1);
			__mem.WriteU16((c.S1 + 22), (hword)c.V1);
			__mem.WriteU16((c.S1 + 10), (hword)c.V1);
			// Follows the record's +0 link; the record it names starts the group chain and is
			// saved at +124 for the drawing step.
			c.S1 = __mem.ReadU32(c.S1);
			// S3 is a constant 32 written to four byte fields of each record; S6 counts middle
			// passes.
			c.S3 = 32; // 0x20
			__mem.WriteU32((c.S2 + 124), c.S1);
			c.S6 = 0; // 0x0
		// Three nested loops: S0 makes 8 outer passes, S6 makes 3 middle passes and S5 makes 8
		// inner passes, so 8*3*8 = 192 pairs are filled. S2 restarts at 0 each outer pass and
		// grows by 1344 per middle pass.
		L_800A4DA8: 
			Interrupts.Poll(c, m);
			c.S2 = 0; // 0x0
		L_800A4DB0: 
			Interrupts.Poll(c, m);
			c.S5 = 0; // 0x0
			c.S4 = c.S2;
		L_800A4DC0: 
			Interrupts.Poll(c, m);
			// UnkPolyFunc2_bo4 runs on each record before its fields are written.
			c.A0 = c.S1;
			c.RA = 2149394896;
			UnkPolyFunc2_bo4(c, m);
			// The record's +0 link names a partner block holding the motion data that the drawing
			// step reads back: angles at +44, +46 and +26, scale at +32/+34, a 16.16 radius at
			// +20:+22, and speed at +12.
			c.V1 = __mem.ReadU32(c.S1);
			c.V0 = 26; // 0x1a
			__mem.WriteU16((c.S1 + 26), (hword)c.V0);
			c.V0 = 404; // 0x194
			__mem.WriteU16((c.S1 + 14), (hword)c.V0);
			c.V0 = 16; // 0x10
			__mem.WriteU8((c.S1 + 48), (byte)c.V0);
			__mem.WriteU8((c.S1 + 24), (byte)c.V0);
			c.V0 = 80; // 0x50
			__mem.WriteU8((c.S1 + 25), (byte)c.V0);
			__mem.WriteU8((c.S1 + 13), (byte)c.V0);
			c.V0 = 96; // 0x60
			__mem.WriteU8((c.S1 + 49), (byte)c.V0);
			__mem.WriteU8((c.S1 + 37), (byte)c.V0);
			c.V0 = 4096; // 0x1000
			__mem.WriteU8((c.S1 + 36), 0);
			__mem.WriteU8((c.S1 + 12), 0);
			__mem.WriteU8((c.S1 + 40), (byte)c.S3);
			__mem.WriteU8((c.S1 + 28), (byte)c.S3);
			__mem.WriteU8((c.S1 + 16), (byte)c.S3);
			__mem.WriteU8((c.S1 + 4), (byte)c.S3);
			__mem.WriteU8((c.S1 + 41), 0);
			__mem.WriteU8((c.S1 + 29), 0);
			__mem.WriteU8((c.S1 + 17), 0);
			__mem.WriteU8((c.S1 + 5), 0);
			__mem.WriteU8((c.S1 + 42), 0);
			__mem.WriteU8((c.S1 + 30), 0);
			__mem.WriteU8((c.S1 + 18), 0);
			__mem.WriteU8((c.S1 + 6), 0);
			__mem.WriteU16((c.V1 + 34), (hword)c.V0);
			__mem.WriteU16((c.V1 + 32), (hword)c.V0);
			c.V1 = __mem.ReadU32(c.S1);
			// Inner index times 512 spaces the eight items' +26 angles evenly over 4096, the GTE's
			// full turn: 0, 512, … 3584.
			c.V0 = c.S5 << 9;
			__mem.WriteU16((c.V1 + 26), (hword)c.V0);
			c.V0 = __mem.ReadU32(c.S1);
			__mem.WriteU16((c.V0 + 44), 0);
			c.V0 = __mem.ReadU32(c.S1);
			__mem.WriteU16((c.V0 + 46), (hword)c.S4);
			c.V1 = __mem.ReadU32(c.S1);
			// Speed starts at 0xfffb0000, which is -5.0 in 16.16, against a radius of 128, so the
			// radius shrinks each frame.
			c.V0 = 4294639616; // 0xfffb0000
			__mem.WriteU32((c.V1 + 12), c.V0);
			c.V0 = __mem.ReadU32(c.S1);
			__mem.WriteU32((c.V0 + 16), 0);
			c.V1 = __mem.ReadU32(c.S1);
			c.V0 = 128; // 0x80
			__mem.WriteU16((c.V1 + 20), (hword)c.V0);
			c.V0 = __mem.ReadU32(c.S1);
			__mem.WriteU16((c.V0 + 10), 0);
			c.V0 = 192; // 0xc0
			__mem.WriteU16((c.S1 + 38), (hword)c.V0);
			c.V0 = 115; // 0x73
			__mem.WriteU16((c.S1 + 50), (hword)c.V0);
			// S1 advances twice per item, from record to partner to the next record, after bit 1
			// of the partner's +50 is cleared.
			c.S1 = __mem.ReadU32(c.S1);
			c.V0 = __mem.ReadU16((c.S1 + 50));
			c.S5 = c.S5 + 1;
			c.V0 = c.V0 & 65533;
			__mem.WriteU16((c.S1 + 50), (hword)c.V0);
			c.V0 = (((int)c.S5 < 8) ? 1u : 0u);
			c.S1 = __mem.ReadU32(c.S1);
			if (c.V0 != 0) goto L_800A4DC0;
			c.S6 = c.S6 + 1;
			c.V0 = (((int)c.S6 < 3) ? 1u : 0u);
			if (c.V0 == 0) goto L_800A4F0C;
			// Both ends of a middle pass add 1344; the value in S2 during a pass goes into each
			// partner's +46 angle.
			c.S2 = c.S2 + 1344;
			goto L_800A4DB0;
		L_800A4F0C: 
			c.S2 = c.S2 + 1344;
			c.S0 = c.S0 + 1;
			c.V0 = (((int)c.S0 < 8) ? 1u : 0u);
			if (c.V0 == 0) goto L_800A4F70;
			c.S6 = 0; // 0x0
			goto L_800A4DA8;
		L_800A4F70: 
			c.S6 = 0; // 0x0
			// After all 192 pairs, another function pointer is called with A0=2002. No line here
			// advances +44.
			c.V0 = 2147745792;
			c.V0 = __mem.ReadU32(c.V0 - 14372);
			c.A0 = 2002; // 0x7d2
			c.RA = 2149395212;
			Dispatcher.Call(c, m, c.V0);
			goto L_800A5194;
		L_800A4ED4: 
			c.V0 = (word)(short)__mem.ReadU16((c.S2 + 134));
			if (c.V0 != 0) {
				c.V1 = 2; // 0x2
			} else {
				c.V1 = 2; // 0x2
				c.V0 = __mem.ReadU16((c.S2 + 136));
				__mem.WriteU16((c.S2 + 134), (hword)c.V1);
				c.V0 = c.V0 + 1;
				__mem.WriteU16((c.S2 + 136), (hword)c.V0);
			}
		L_800A4EFC: 
			c.V0 = __mem.ReadU16((c.S2 + 134));
			c.V1 = (word)(short)__mem.ReadU16((c.S2 + 136));
			c.V0 = c.V0 - 1;
			// When the count reaches 8 it is held at 7 and the step advances; in either case
			// control falls into the drawing code.
			c.V1 = ((int)c.V1 < 8) ? 1u : 0u;
			if (c.V1 != 0) {
				__mem.WriteU16((c.S2 + 134), (hword)c.V0);
			} else {
				__mem.WriteU16((c.S2 + 134), (hword)c.V0);
				c.V0 = __mem.ReadU16((c.S2 + 44));
				c.V1 = 7; // 0x7
				__mem.WriteU16((c.S2 + 136), (hword)c.V1);
				c.V0 = c.V0 + 1;
				__mem.WriteU16((c.S2 + 44), (hword)c.V0);
			}
		L_800A4F20: 
			c.A0 = 512; // 0x200
			c.RA = 2149395304;
			SoTN_main.SetGeomScreen(c, m);
			c.A0 = (word)(short)__mem.ReadU16((c.S2 + 2));
			c.A1 = (word)(short)__mem.ReadU16((c.S2 + 6));
			c.S6 = 0; // 0x0
			__mem.WriteU32((c.SP + 160), 0);
			c.RA = 2149395324;
			SoTN_main.SetGeomOffset(c, m);
			c.V0 = (word)(short)__mem.ReadU16((c.S2 + 136));
			c.S1 = __mem.ReadU32(c.S2 + 124);
			c.V0 = c.V0 + 1;
			// A count of -1 or less leaves no group to draw.
			if ((int)c.V0 <= 0) {
				c.T0 = c.SP + 96;
				goto L_800A4FFC;
			}
			c.T0 = c.SP + 96;
			c.S3 = c.SP + 112;
			__mem.WriteU32((c.SP + 168), c.T0);
		L_800A4F48: 
			Interrupts.Poll(c, m);
			c.V1 = __mem.ReadU32(c.S1);
			c.V0 = (word)(short)__mem.ReadU16((c.V1 + 20));
			c.A0 = (word)(short)__mem.ReadU16((c.V1 + 22));
			c.A1 = __mem.ReadU32((c.V1 + 12));
			// Treats +20:+22 as a 16.16 value and adds the speed at +12. For example, 128.0 plus
			// -5.0 gives 123.0, stored as integer 123 at +20 and fraction 0 at +22.
			c.V0 = c.V0 << 16;
			c.S4 = c.A0 + c.V0;
			c.S4 = c.S4 + c.A1;
			__mem.WriteU16((c.V1 + 22), (hword)c.S4);
			c.V0 = __mem.ReadU32(c.S1);
			c.V1 = (word)(((int)c.S4) >> 16);
			__mem.WriteU16((c.V0 + 20), (hword)c.V1);
			c.A1 = __mem.ReadU32(c.S1);
			c.A0 = __mem.ReadU32((c.A1 + 12));
			// A speed below -16384 (-0.25) eases by 14336 per frame, so -5.0 becomes -4.78125.
			// Once it is at or above -16384 it stops changing.
			c.V0 = ((int)c.A0 < -16384) ? 1u : 0u;
			if (c.V0 == 0) {
				c.S4 = c.V1;
			} else {
				c.S4 = c.V1;
				c.V0 = c.A0 + 14336;
				__mem.WriteU32((c.A1 + 12), c.V0);
			}
			c.V0 = __mem.ReadU32(c.S1);
			c.V0 = (word)(short)__mem.ReadU16((c.V0 + 20));
			// An integer radius below 8 marks the group as collapsed. SP+160 rises, the square
			// size at +132 grows by 4, and the +50 of 48 consecutive 52-byte records is set to 8
			// instead of drawing. S0 counts 47 down to 0, and S1 ends one group further on.
			c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
			if (c.V0 == 0) {
				c.V1 = 8; // 0x8
			} else {
				c.V1 = 8; // 0x8
				c.T0 = __mem.ReadU32((c.SP + 160));
				c.T0 = c.T0 + 1;
				__mem.WriteU32((c.SP + 160), c.T0);
				c.V0 = __mem.ReadU16((c.S2 + 132));
				c.S0 = 47; // 0x2f
				c.V0 = c.V0 + 4;
				__mem.WriteU16((c.S2 + 132), (hword)c.V0);
			L_800A4FD8: 
				Interrupts.Poll(c, m);
				__mem.WriteU16((c.S1 + 50), (hword)c.V1);
				c.S0 = c.S0 - 1;
				if ((int)c.S0 < 0) goto L_800A5028;
				c.S1 = c.S1 + 52;
				goto L_800A4FD8;
			L_800A5028: 
				c.S1 = c.S1 + 52;
				goto L_800A5164;
			}
			
			// Otherwise all 24 pairs of the group are drawn. FP and S7 point at the p and flag
			// outputs shared by both projection calls.
			c.S5 = 0; // 0x0
			c.FP = c.SP + 152;
			c.S7 = c.SP + 156;
		L_800A4FBC: 
			Interrupts.Poll(c, m);
			// Builds the angle vector from the partner's +44, +46 and +26 and loads that rotation
			// with translation (0,0,512). It then projects the point (radius,0,0), giving a screen
			// position at SP+80 and a depth in V0.
			c.V0 = __mem.ReadU32((c.S1 + 0));
			c.V0 = __mem.ReadU16((c.V0 + 44));
			__mem.WriteU16((c.SP + 88), (hword)c.V0);
			c.V0 = __mem.ReadU32((c.S1 + 0));
			c.V0 = __mem.ReadU16((c.V0 + 46));
			__mem.WriteU16((c.SP + 90), (hword)c.V0);
			c.V0 = __mem.ReadU32((c.S1 + 0));
			c.A0 = c.SP + 88;
			c.V0 = __mem.ReadU16((c.V0 + 26));
			c.A1 = c.S3;
			__mem.WriteU16((c.SP + 92), (hword)c.V0);
			c.RA = 2149395596;
			SoTN_main.RotMatrix(c, m);
			c.A0 = c.S3;
			c.A1 = __mem.ReadU32((c.SP + 168));
			c.V0 = 512; // 0x200
			__mem.WriteU32((c.SP + 96), 0);
			__mem.WriteU32((c.SP + 100), 0);
			__mem.WriteU32((c.SP + 104), c.V0);
			c.RA = 2149395624;
			SoTN_main.TransMatrix(c, m);
			c.A0 = c.S3;
			c.RA = 2149395632;
			SoTN_main.SetRotMatrix(c, m);
			c.A0 = c.S3;
			c.RA = 2149395640;
			SoTN_main.SetTransMatrix(c, m);
			c.A0 = c.SP + 144;
			c.A1 = c.SP + 80;
			c.A2 = c.FP;
			c.A3 = c.S7;
			__mem.WriteU16((c.SP + 144), (hword)c.S4);
			__mem.WriteU16((c.SP + 144 + 2), 0);
			__mem.WriteU16((c.SP + 144 + 4), 0);
			c.RA = 2149395672;
			SoTN_main.RotTransPers(c, m);
			// The second matrix is a fixed rotation. It is translated by the screen point minus
			// the entity position, with z set to the depth's low 16 bits times 4 (depth 100 gives
			// 400), then scaled by the partner's +32/+34 and by 4096 in z.
			c.A0 = 2149056512;
			c.A0 = c.A0 + 17116;
			c.A1 = c.S3;
			c.S0 = c.V0;
			c.RA = 2149395692;
			SoTN_main.RotMatrix(c, m);
			c.A0 = c.S3;
			c.S0 = c.S0 << 16;
			c.V0 = (word)(short)__mem.ReadU16((c.SP + 80));
			c.V1 = (word)(short)__mem.ReadU16((c.S2 + 2));
			c.A1 = __mem.ReadU32((c.SP + 168));
			c.V0 = c.V0 - c.V1;
			__mem.WriteU32((c.SP + 96), c.V0);
			c.V0 = (word)(short)__mem.ReadU16((c.SP + 80 + 2));
			c.V1 = (word)(short)__mem.ReadU16((c.S2 + 6));
			c.S0 = (word)(((int)c.S0) >> 14);
			__mem.WriteU32((c.SP + 104), c.S0);
			c.V0 = c.V0 - c.V1;
			__mem.WriteU32((c.SP + 100), c.V0);
			c.RA = 2149395748;
			SoTN_main.TransMatrix(c, m);
			c.V0 = __mem.ReadU32((c.S1 + 0));
			c.V0 = (word)(short)__mem.ReadU16((c.V0 + 32));
			c.A0 = c.S3;
			__mem.WriteU32((c.SP + 96), c.V0);
			c.V0 = __mem.ReadU32((c.S1 + 0));
			c.A1 = __mem.ReadU32((c.SP + 168));
			c.V1 = (word)(short)__mem.ReadU16((c.V0 + 34));
			c.V0 = 4096; // 0x1000
			__mem.WriteU32((c.SP + 104), c.V0);
			__mem.WriteU32((c.SP + 100), c.V1);
			c.RA = 2149395796;
			SoTN_main.ScaleMatrix(c, m);
			c.A0 = c.S3;
			c.RA = 2149395804;
			SoTN_main.SetRotMatrix(c, m);
			c.A0 = c.S3;
			c.RA = 2149395812;
			SoTN_main.SetTransMatrix(c, m);
			// RotTransPers4 projects four fixed vertices, 8 bytes apart, into the record's vertex
			// pairs at +8, +20, +32 and +44. Stack slots SP+16..+36 carry its arguments after the
			// fourth.
			c.A0 = 2149056512;
			c.A0 = c.A0 + 17040;
			c.A1 = 2149056512;
			c.A1 = c.A1 + 17048;
			c.A2 = 2149056512;
			c.A2 = c.A2 + 17056;
			c.A3 = 2149056512;
			c.A3 = c.A3 + 17064;
			c.V0 = c.S1 + 8;
			__mem.WriteU32((c.SP + 16), c.V0);
			c.V0 = c.S1 + 20;
			__mem.WriteU32((c.SP + 20), c.V0);
			c.V0 = c.S1 + 32;
			__mem.WriteU32((c.SP + 24), c.V0);
			c.V0 = c.S1 + 44;
			__mem.WriteU32((c.SP + 28), c.V0);
			__mem.WriteU32((c.SP + 32), c.FP);
			__mem.WriteU32((c.SP + 36), c.S7);
			c.RA = 2149395888;
			SoTN_main.RotTransPers4(c, m);
			// Each frame both scale halves drop by 16 (4096, 4080, …), and the three angles grow
			// by 8, 16 and 32.
			c.V1 = __mem.ReadU32(c.S1);
			c.V0 = __mem.ReadU16((c.V1 + 34));
			c.V0 = c.V0 - 16; // 0x10
			__mem.WriteU16((c.V1 + 34), (hword)c.V0);
			__mem.WriteU16((c.V1 + 32), (hword)c.V0);
			c.V1 = __mem.ReadU32(c.S1);
			c.V0 = __mem.ReadU16((c.V1 + 26));
			c.V0 = c.V0 + 8; // 0x8
			__mem.WriteU16((c.V1 + 26), (hword)c.V0);
			c.V1 = __mem.ReadU32(c.S1);
			c.V0 = __mem.ReadU16((c.V1 + 44));
			c.V0 = c.V0 + 16; // 0x10
			__mem.WriteU16((c.V1 + 44), (hword)c.V0);
			c.V1 = __mem.ReadU32(c.S1);
			c.V0 = __mem.ReadU16((c.V1 + 46));
			c.S5 = c.S5 + 1;
			c.V0 = c.V0 + 32; // 0x20
			__mem.WriteU16((c.V1 + 46), (hword)c.V0);
			c.S1 = __mem.ReadU32(c.S1);
			c.V0 = (((int)c.S5 < 24) ? 1u : 0u);
			c.S1 = __mem.ReadU32(c.S1);
			if (c.V0 != 0) goto L_800A4FBC;
		L_800A5164: 
			c.V0 = (word)(short)__mem.ReadU16((c.S2 + 136));
			c.S6 = c.S6 + 1;
			c.V0 = c.V0 + 1;
			c.V0 = ((int)c.S6 < (int)c.V0) ? 1u : 0u;
			if (c.V0 != 0) goto L_800A4F48;
		L_800A4FFC: 
			c.T0 = __mem.ReadU32((c.SP + 160));
			c.V0 = 8; // 0x8
			if (c.T0 == c.V0) {
				c.V0 = __mem.ReadU16((c.S2 + 44));
				c.V0 = c.V0 + 1;
				__mem.WriteU16((c.S2 + 44), (hword)c.V0);
			}
		L_800A505C: 
			c.V0 = (word)(short)__mem.ReadU16((c.S2 + 132));
			c.S1 = __mem.ReadU32(c.S2 + 128);
			c.S4 = (word)(short)__mem.ReadU16((c.S2 + 2));
			__mem.WriteU32((c.SP + 152), c.V0);
			c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
			goto L_800A50A4;
		L_800A504C: 
			c.RA = 2149396096;
			// The falling step moves the entity and adds 8192 (0.125 in 16.16) to the vertical
			// speed at +12. It then calls a function pointer for the point 4 below the entity,
			// with results written from SP+40.
			MoveEntity_bo4(c, m);
			c.A2 = c.SP + 40;
			c.A3 = 0;
			c.A0 = (word)(short)__mem.ReadU16((c.S2 + 2));
			c.V0 = __mem.ReadU32(c.S2 + 12);
			c.A1 = __mem.ReadU16((c.S2 + 6));
			c.V0 = c.V0 + 8192;
			c.A1 = c.A1 + 4;
			c.A1 = c.A1 << 16;
			__mem.WriteU32((c.S2 + 12), c.V0);
			c.V0 = 2147745792;
			c.V0 = __mem.ReadU32((c.V0 - 14404));
			c.A1 = (word)(((int)c.A1) >> 16);
			c.RA = 2149396152;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = __mem.ReadU32((c.SP + 40));
			// Bit 0 of the result means contact: the speed is zeroed, the halfword at SP+64 is
			// added to y at +6, and +132 drops by 1. If +132 reaches 0, the step becomes 5 at
			// once.
			c.V0 = c.V0 & 1;
			if (c.V0 != 0) {
				c.V0 = __mem.ReadU16((c.S2 + 6));
				__mem.WriteU32((c.S2 + 12), 0);
				c.A0 = __mem.ReadU16((c.SP + 64));
				c.V1 = __mem.ReadU16((c.S2 + 132));
				c.V0 = c.V0 + c.A0;
				c.V1 = c.V1 - 1;
				__mem.WriteU16((c.S2 + 132), (hword)c.V1);
				c.V1 = c.V1 << 16;
				if (c.V1 != 0) {
					__mem.WriteU16((c.S2 + 6), (hword)c.V0);
				} else {
					__mem.WriteU16((c.S2 + 6), (hword)c.V0);
					c.V0 = 5; // 0x5
					__mem.WriteU16((c.S2 + 44), (hword)c.V0);
					goto L_800A5194;
				}
			}
		L_800A50C0: 
			c.V0 = (word)(short)__mem.ReadU16((c.S2 + 132));
			if ((int)c.V0 <= 0) {
				c.V1 = c.V0;
			} else {
				c.V1 = c.V0;
				c.V0 = c.V1 - 32; // 0x20
				__mem.WriteU16((c.S2 + 132), (hword)c.V0);
				goto L_800A50E0;
			}
		L_800A50D8: 
			c.V0 = 16; // 0x10
			__mem.WriteU16((c.S2 + 132), (hword)c.V0);
			c.V0 = 5; // 0x5
			__mem.WriteU16((c.S2 + 44), (hword)c.V0);
		L_800A50E0: 
			c.V0 = (word)(short)__mem.ReadU16((c.S2 + 132));
			c.S1 = __mem.ReadU32((c.S2 + 128));
			c.S4 = (word)(short)__mem.ReadU16((c.S2 + 2));
			__mem.WriteU32((c.SP + 152), c.V0);
			c.V0 = (((int)c.V0) < 225) ? 1u : 0u;
		L_800A50A4: 
			if (c.V0 != 0) {
				c.V0 = 224; // 0xe0
			} else {
				c.V0 = 224; // 0xe0
				__mem.WriteU32((c.SP + 152), c.V0);
			}
		L_800A510C: 
			c.V0 = __mem.ReadU16((c.SP + 152));
			c.V1 = c.S4 - c.V0;
			c.A0 = c.V0 + c.S4;
			__mem.WriteU16((c.S1 + 32), (hword)c.V1);
			__mem.WriteU16((c.S1 + 8), (hword)c.V1);
			__mem.WriteU16((c.S1 + 44), (hword)c.A0);
			__mem.WriteU16((c.S1 + 20), (hword)c.A0);
			c.S4 = (word)(short)__mem.ReadU16((c.S2 + 6));
			c.V1 = c.S4 - c.V0;
			c.V0 = c.V0 + c.S4;
			__mem.WriteU16((c.S1 + 22), (hword)c.V1);
			__mem.WriteU16((c.S1 + 10), (hword)c.V1);
			__mem.WriteU16((c.S1 + 46), (hword)c.V0);
			__mem.WriteU16((c.S1 + 34), (hword)c.V0);
			goto L_800A5194;
			L_800A5150: 
			c.A0 = __mem.ReadU32(c.S2 + 100);
			c.V0 = 2147745792;
			c.V0 = __mem.ReadU32(c.V0 - 14412);
			c.RA = 2149396392;
			Dispatcher.Call(c, m, c.V0);
			c.V1 = __mem.ReadU16((c.S2 + 44));
			c.V0 = __mem.ReadU16((c.S2 + 6));
			c.V1 = c.V1 + 1;
			c.V0 = c.V0 - 4; // 0x4
			__mem.WriteU16((c.S2 + 6), (hword)c.V0);
			__mem.WriteU16((c.S2 + 44), (hword)c.V1);
		L_800A5180: 
			c.V1 = __mem.ReadU16((c.S2 + 48));
			c.V0 = (c.V1 < 17) ? 1u : 0u;
			if (c.V0 != 0) {
				c.V0 = c.V1 << 1;
			} else {
				c.V0 = c.V1 << 1;
				c.V0 = 2147745792;
				// For +48 of 17 or more, a global word decides. Nonzero sets +48 to 23 with code
				// 3. Zero sets code 11, takes +48 from the table entry at its current value, and
				// resets the step without setting bit 15.
				c.V0 = __mem.ReadU32((c.V0 - 13920));
				if (c.V0 == 0) {
					c.V1 = 23; // 0x17
				} else {
					c.V1 = 23; // 0x17
					__mem.WriteU16((c.S2 + 48), (hword)c.V1);
			L_800A51B8: 
					__mem.WriteU16((c.S2 + 48), (hword)c.V1);
					c.V1 = __mem.ReadU16((c.S2 + 48));
					c.V0 = 3; // 0x3
					__mem.WriteU16((c.S2 + 38), (hword)c.V0);
					c.V0 = 2149318656;
					c.V0 = c.V0 - 18444;
					__mem.WriteU32((c.S2 + 40), c.V0);
					c.V0 = 16; // 0x10
					__mem.WriteU16((c.S2 + 82), 0);
					__mem.WriteU16((c.S2 + 80), 0);
					goto L_800A5220;
				}
				c.V0 = 11; // 0xb
				__mem.WriteU16((c.S2 + 38), (hword)c.V0);
				c.V0 = 2149318656;
				c.V0 = c.V0 - 13664;
				__mem.WriteU32((c.S2 + 40), c.V0);
				c.V0 = __mem.ReadU16((c.S2 + 48));
				c.V1 = 16; // 0x10
				__mem.WriteU16((c.S2 + 82), 0);
				__mem.WriteU16((c.S2 + 80), 0);
				__mem.WriteU8((c.S2 + 109), (byte)c.V1);
				c.V0 = c.V0 << 1;
				c.At = 2149056512;
				c.At = c.At + c.V0;
				c.V0 = __mem.ReadU16((c.At + 17072));
				__mem.WriteU16((c.S2 + 44), 0);
				__mem.WriteU16((c.S2 + 48), (hword)c.V0);
				goto L_800A5194;
			}
		L_800A5128: 
			c.At = 2149056512;
			c.At = c.At + c.V0;
			c.V0 = __mem.ReadU16((c.At + 17072));
			c.V1 = c.V0 & 4095;
			__mem.WriteU16((c.S2 + 48), (hword)c.V0);
			c.V0 = (((int)c.V1 < 128) ? 1u : 0u);
			if (c.V0 == 0) {
				c.V0 = 3; // 0x3
			} else {
				c.V0 = 3; // 0x3
				__mem.WriteU16((c.S2 + 38), (hword)c.V0);
				c.V0 = 2149318656;
				c.V0 = c.V0 - 18444;
				__mem.WriteU32((c.S2 + 40), c.V0);
				__mem.WriteU16((c.S2 + 82), 0);
				__mem.WriteU16((c.S2 + 80), 0);
				goto L_800A5214;
			}
			c.V1 = c.V1 - 128; // 0xffffff80
			c.V0 = 10; // 0xa
			__mem.WriteU16((c.S2 + 38), (hword)c.V0);
			c.V0 = 2149318656;
			c.V0 = c.V0 - 15864;
			__mem.WriteU32((c.S2 + 40), c.V0);
		L_800A5214: 
			__mem.WriteU16((c.S2 + 48), (hword)c.V1);
			c.V1 = __mem.ReadU16((c.S2 + 48));
			c.V0 = 16; // 0x10
		L_800A5220: 
			__mem.WriteU8((c.S2 + 109), (byte)c.V0);
			__mem.WriteU16((c.S2 + 44), 0);
			c.V1 = c.V1 | 32768;
			__mem.WriteU16((c.S2 + 48), (hword)c.V1);
		}
		L_800A5194: 
			c.RA = __mem.ReadU32((c.SP + 228));
				c.FP = __mem.ReadU32((c.SP + 224));
				c.S7 = __mem.ReadU32((c.SP + 220));
				c.S6 = __mem.ReadU32((c.SP + 216));
				c.S5 = __mem.ReadU32((c.SP + 212));
				c.S4 = __mem.ReadU32((c.SP + 208));
				c.S3 = __mem.ReadU32((c.SP + 204));
				c.S2 = __mem.ReadU32((c.SP + 200));
				c.S1 = __mem.ReadU32((c.SP + 196));
				c.S0 = __mem.ReadU32((c.SP + 192));
			c.SP += 232;
return;
}
}
