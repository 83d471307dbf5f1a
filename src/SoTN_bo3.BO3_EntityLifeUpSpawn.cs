/*
 * Runs one call's worth of an entity's behaviour as a step machine. The u16 at entity+44 selects
 * one of the labelled blocks through a seven-entry jump table, and most blocks end by advancing,
 * resetting or keeping that step for the next call. The set-up block claims a slot through a
 * function pointer and stores the slot index at +100 and a 52-byte record at +128. It also primes
 * a linked list of records whose head is kept at +124. Later blocks animate that list with the
 * geometry calls in SoTN_main, and size a square quad from the u16 at +132 around the entity
 * position at +2 and +6. All state between calls lives in entity memory, so callee-saved registers
 * are spilled on entry and restored at the shared exit L12.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static unsafe partial class SoTN_bo3
{
	/// <summary>
	/// The entity pointer arrives in A0 and stays in S2 for the whole call, except inside the
	/// set-up block's fill loops, where S2 becomes a counter. A step of 7 or more matches no block
	/// and just returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO3_EntityLifeUpSpawn(CpuContext c, IMemory m)
	{
		var r = (PSMemory)m;
		// Opens a 232-byte frame. Callee-saved registers go to offsets 192..228. Lower offsets
		// hold extra call arguments at 16..36, an out-buffer at 40, vectors and a matrix at
		// 80..148, and per-call counters at 152..168.
		c.SP = c.SP - 232U;
		r.WriteU32(c.SP + 200U, (uint)c.S2);
		c.S2 = c.A0;
		r.WriteU32(c.SP + 228U, (uint)c.RA);
		r.WriteU32(c.SP + 224U, (uint)c.FP);
		r.WriteU32(c.SP + 220U, (uint)c.S7);
		r.WriteU32(c.SP + 216U, (uint)c.S6);
		r.WriteU32(c.SP + 212U, (uint)c.S5);
		r.WriteU32(c.SP + 208U, (uint)c.S4);
		r.WriteU32(c.SP + 204U, (uint)c.S3);
		r.WriteU32(c.SP + 196U, (uint)c.S1);
		r.WriteU32(c.SP + 192U, (uint)c.S0);
		c.V1 = (uint)r.ReadU16((c.S2 + 44U));
		// The compare is unsigned, so any step of 7 or more, including values that would be
		// negative as signed, skips the table and goes straight to L12.
		c.V0 = (uint)(c.V1 < 7U ? 1 : 0);
		if (c.V0 == 0U) {
		c.V0 = (uint)(int)(c.V1 << 2);
		}else {
		c.V0 = (uint)(int)(c.V1 << 2);
		c.At = 2149187584U;
		c.At = c.At + c.V0;
		// Table entries are 4 bytes wide, so step 3 reads the word 12 bytes past the table start.
		// The loaded address is then matched against the seven block addresses below.
		c.V0 = (uint)(r.ReadU32((c.At - 13236U)));
		switch (c.V0)
		{
		case 2149261336U:	goto L0;
		case 2149261952U:	goto L1;
		case 2149262028U:	goto L2;
		case 2149262820U:	goto L4;
		case 2149262956U:	goto L5;
		case 2149263100U:	goto L8;
		case 2149263148U:	goto L9;
		}
		// An entry matching none of the known block addresses is called through the dispatcher as
		// code, and this method returns directly.
		Dispatcher.Call(c,m,c.V0);
		return;
		L0:;
		c.A0 = 2149056512U;
		c.A0 = c.A0 + 1380U;
		c.RA = 2149261352U;
		BO3_InitializeEntity(c,m);
		c.A0 = 4U;
		c.V0 = 2U;
		r.WriteU16((c.S2 + 84U), (ushort)c.V0);
		r.WriteU16((c.S2 + 86U), (ushort)0U);
		c.V0 = 2147745792U;
		c.V0 = r.ReadU32((c.V0 - 14368U));
		c.A1 = 385U;
		c.RA = 2149261388U;
		// Requests a slot through the function pointer stored at that global address, with A0=4
		// and A1=385. The 16-bit result is sign-extended, so 0xFFFF reads as -1; that sets step 6
		// and skips the rest of set-up.
		Dispatcher.Call(c,m,c.V0);
		c.V0 = (uint)((int)c.V0 << 16);
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.A0 != c.V0) {
		c.V0 = (uint)(int)(c.A0 << 1);
		}else {
		c.V0 = (uint)(int)(c.A0 << 1);
		c.V0 = 6U;
		r.WriteU16((c.S2 + 44U), (ushort)c.V0);
		goto L12;
		}
		// Multiplies the slot index by 52: (2i+i)*4 = 12i, plus i = 13i, times 4 = 52i. Slot 3
		// therefore lands 156 bytes past the record array base.
		c.V0 = c.V0 + c.A0;
		c.V0 = (uint)(int)(c.V0 << 2);
		c.V0 = c.V0 + c.A0;
		c.V0 = (uint)(int)(c.V0 << 2);
		c.V1 = 2148007936U;
		c.V1 = c.V1 + 28652U;
		c.S1 = c.V0 + c.V1;
		c.V0 = (uint)(r.ReadU32((c.S2 + 52U)));
		c.V1 = 8388608U;
		// The index at +100 is passed back to a function pointer in L8. The record address at +128
		// is the quad that L7 reshapes.
		r.WriteU32((c.S2 + 100U), (uint)c.A0);
		r.WriteU32((c.S2 + 128U), (uint)c.S1);
		// Sets bit 0x800000 of the flags word at +52 and leaves its other bits as they were.
		c.V0 = (uint)((int)(c.V0 | c.V1));
		r.WriteU32((c.S2 + 52U), (uint)c.V0);
		c.V0 = 26U;
		r.WriteU16((c.S1 + 26U), (ushort)c.V0);
		c.V0 = 415U;
		r.WriteU16((c.S1 + 14U), (ushort)c.V0);
		c.V0 = 63U;
		r.WriteU8((c.S1 + 48U), (byte)c.V0);
		r.WriteU8((c.S1 + 24U), (byte)c.V0);
		c.V0 = 192U;
		r.WriteU8((c.S1 + 25U), (byte)c.V0);
		r.WriteU8((c.S1 + 13U), (byte)c.V0);
		c.V0 = 255U;
		r.WriteU8((c.S1 + 36U), (byte)0U);
		r.WriteU8((c.S1 + 12U), (byte)0U);
		r.WriteU8((c.S1 + 49U), (byte)c.V0);
		r.WriteU8((c.S1 + 37U), (byte)c.V0);
		// Both halves of each of the record's four corner coordinates take the u16 at entity+2
		// here; L7 later rewrites them from +2 and +6.
		c.V0 = (uint)(r.ReadU16((c.S2 + 2U)));
		c.S0 = 0U;
		r.WriteU16((c.S1 + 44U), (ushort)c.V0);
		r.WriteU16((c.S1 + 32U), (ushort)c.V0);
		r.WriteU16((c.S1 + 20U), (ushort)c.V0);
		r.WriteU16((c.S1 + 8U), (ushort)c.V0);
		c.V1 = (uint)(r.ReadU16((c.S2 + 2U)));
		c.V0 = 192U;
		r.WriteU16((c.S1 + 38U), (ushort)c.V0);
		c.V0 = 51U;
		r.WriteU16((c.S1 + 50U), (ushort)c.V0);
		r.WriteU16((c.S1 + 46U), (ushort)c.V1);
		r.WriteU16((c.S1 + 34U), (ushort)c.V1);
		r.WriteU16((c.S1 + 22U), (ushort)c.V1);
		r.WriteU16((c.S1 + 10U), (ushort)c.V1);
		// Word 0 of each record links to the next. The first linked record becomes the list head
		// at +124 that L2 walks from.
		c.S1 = (uint)(r.ReadU32((c.S1)));
		c.S3 = 32U;
		r.WriteU32((c.S2 + 124U), (uint)c.S1);
		c.S6 = 0U;
		// Three nested loops of 8 × 3 × 8 make 192 passes. Each pass consumes two linked records:
		// the first is filled as a drawn record, the second holds motion values. The list is thus
		// laid out as 8 groups of 24 pairs, or 48 records.
		do
		{
			Interrupts.Poll(c,m);
			// S2 no longer holds the entity from here. It steps through 0, 1344 and 2688 and is
			// copied to S4, which becomes the +46 start value of each row of eight pairs.
			c.S2 = 0U;
			do
			{
				Interrupts.Poll(c,m);
				c.S5 = 0U;
				c.S4 = c.S2;
				do
				{
					Interrupts.Poll(c,m);
					c.A0 = c.S1;
					c.RA = 2149261628U;
					BO3_UnkPolyFunc2(c,m);
					c.V1 = (uint)(r.ReadU32((c.S1)));
					c.V0 = 26U;
					r.WriteU16((c.S1 + 26U), (ushort)c.V0);
					c.V0 = 404U;
					r.WriteU16((c.S1 + 14U), (ushort)c.V0);
					c.V0 = 16U;
					r.WriteU8((c.S1 + 48U), (byte)c.V0);
					r.WriteU8((c.S1 + 24U), (byte)c.V0);
					c.V0 = 80U;
					r.WriteU8((c.S1 + 25U), (byte)c.V0);
					r.WriteU8((c.S1 + 13U), (byte)c.V0);
					c.V0 = 96U;
					r.WriteU8((c.S1 + 49U), (byte)c.V0);
					r.WriteU8((c.S1 + 37U), (byte)c.V0);
					c.V0 = 4096U;
					r.WriteU8((c.S1 + 36U), (byte)0U);
					r.WriteU8((c.S1 + 12U), (byte)0U);
					r.WriteU8((c.S1 + 40U), (byte)c.S3);
					r.WriteU8((c.S1 + 28U), (byte)c.S3);
					r.WriteU8((c.S1 + 16U), (byte)c.S3);
					r.WriteU8((c.S1 + 4U), (byte)c.S3);
					r.WriteU8((c.S1 + 41U), (byte)0U);
					r.WriteU8((c.S1 + 29U), (byte)0U);
					r.WriteU8((c.S1 + 17U), (byte)0U);
					r.WriteU8((c.S1 + 5U), (byte)0U);
					r.WriteU8((c.S1 + 42U), (byte)0U);
					r.WriteU8((c.S1 + 30U), (byte)0U);
					r.WriteU8((c.S1 + 18U), (byte)0U);
					r.WriteU8((c.S1 + 6U), (byte)0U);
					r.WriteU16((c.V1 + 34U), (ushort)c.V0);
					r.WriteU16((c.V1 + 32U), (ushort)c.V0);
					c.V1 = (uint)(r.ReadU32((c.S1)));
					// The motion record's +26 starts at S5 << 9, so the eight pairs in a row get
					// 0, 512, …, 3584.
					c.V0 = (uint)((int)(c.S5 << 9));
					r.WriteU16((c.V1 + 26U), (ushort)c.V0);
					c.V0 = (uint)(r.ReadU32((c.S1)));
					r.WriteU16((c.V0 + 44U), (ushort)0U);
					c.V0 = (uint)(r.ReadU32((c.S1)));
					r.WriteU16((c.V0 + 46U), (ushort)c.S4);
					c.V1 = (uint)(r.ReadU32((c.S1)));
					// The motion record's +12 gets 0xFFFB0000, used later as the signed velocity
					// -327680. It is added to the 16.16 value split across +20 (high, set to 128
					// here) and +22 (low).
					c.V0 = 4294639616U;
					r.WriteU32((c.V1 + 12U), (uint)c.V0);
					c.V0 = (uint)(r.ReadU32((c.S1)));
					r.WriteU32((c.V0 + 16U), (uint)0U);
					c.V1 = (uint)(r.ReadU32((c.S1)));
					c.V0 = 128U;
					r.WriteU16((c.V1 + 20U), (ushort)c.V0);
					c.V0 = (uint)(r.ReadU32((c.S1)));
					r.WriteU16((c.V0 + 10U), (ushort)0U);
					c.V0 = 192U;
					r.WriteU16((c.S1 + 38U), (ushort)c.V0);
					c.V0 = 115U;
					r.WriteU16((c.S1 + 50U), (ushort)c.V0);
					// Steps to the motion record, clears bit 1 of its +50 with mask 65533, then
					// steps past it to the next drawn record.
					c.S1 = (uint)(r.ReadU32((c.S1)));
					c.V0 = (uint)(r.ReadU16((c.S1 + 50U)));
					c.S5 = c.S5 + 1U;
					c.V0 = c.V0 & 65533U;
					r.WriteU16((c.S1 + 50U), (ushort)c.V0);
					c.V0 = ((int)c.S5 < 8)?1U:0U;
					c.S1 = (uint)(r.ReadU32((c.S1)));
				}while(c.V0 != 0U);
				c.S6 = c.S6 + 1U;
				c.V0 = ((int)c.S6 < 3)?1U:0U;
				if (c.V0 == 0U)
					break;
				c.S2 = c.S2 + 1344U;
			}while(true);
			c.S2 = c.S2 + 1344U;
			c.S0 = c.S0 + 1U;
			c.V0 = ((int)c.S0 < 8)?1U:0U;
			if (c.V0 == 0U)
				break;
			c.S6 = 0U;
		}while(true);
		c.S6 = 0U;
		c.V0 = 2147745792U;
		c.V0 = r.ReadU32((c.V0 - 14372U));
		c.A0 = 2002U;
		c.RA = 2149261944U;
		// After the fill, a function pointer is called with A0=2002. This block writes no step on
		// the success path.
		Dispatcher.Call(c,m,c.V0);
		goto L12;
		L1:;
		// Two-call timer: +134 counts down, and each time it is found at 0 it is reloaded with 2
		// and +136 is incremented. Trace: 0 becomes 2 then 1, next call 1 becomes 0, so +136 rises
		// every second call. When +136 reaches 8 it is held at 7 and the step advances. Both paths
		// fall into L2.
		c.V0 = (uint)((short)(r.ReadU16((c.S2 + 134U))));
		if (c.V0 != 0U) {
		c.V1 = 2U;
		}else {
		c.V1 = 2U;
		c.V0 = (uint)(r.ReadU16((c.S2 + 136U)));
		r.WriteU16((c.S2 + 134U), (ushort)c.V1);
		c.V0 = c.V0 + 1U;
		r.WriteU16((c.S2 + 136U), (ushort)c.V0);
		}
		c.V0 = (uint)(r.ReadU16((c.S2 + 134U)));
		c.V1 = (uint)((short)(r.ReadU16((c.S2 + 136U))));
		c.V0 = c.V0 - 1U;
		c.V1 = ((int)c.V1 < 8)?1U:0U;
		if (c.V1 != 0U) {
		r.WriteU16((c.S2 + 134U), (ushort)c.V0);
		}else {
		r.WriteU16((c.S2 + 134U), (ushort)c.V0);
		c.V0 = (uint)(r.ReadU16((c.S2 + 44U)));
		c.V1 = 7U;
		r.WriteU16((c.S2 + 136U), (ushort)c.V1);
		c.V0 = c.V0 + 1U;
		r.WriteU16((c.S2 + 44U), (ushort)c.V0);
		}
		L2:;
		// Sets the projection distance to 512 and the screen offset to the entity's +2 and +6, so
		// projected points come out relative to the entity.
		c.A0 = 512U;
		c.RA = 2149262036U;
		SoTN_main.SetGeomScreen(c,m);
		c.A0 = (uint)((short)(r.ReadU16((c.S2 + 2U))));
		c.A1 = (uint)((short)(r.ReadU16((c.S2 + 6U))));
		c.S6 = 0U;
		r.WriteU32((c.SP + 160U), (uint)0U);
		c.RA = 2149262056U;
		SoTN_main.SetGeomOffset(c,m);
		// Processes +136 + 1 groups of 48 records from the list head; +136 = 7 covers all 8
		// groups. A sum of 0 or below skips the loop, leaving the done-count at 0.
		c.V0 = (uint)((short)(r.ReadU16((c.S2 + 136U))));
		c.S1 = (uint)(r.ReadU32((c.S2 + 124U)));
		c.V0 = c.V0 + 1U;
		if ((int)c.V0 <= 0) {
		c.T0 = (uint)(c.SP + 96U);
		}else {
		c.T0 = (uint)(c.SP + 96U);
		c.S3 = (uint)(c.SP + 112U);
		r.WriteU32((c.SP + 168U), (uint)c.T0);
		do
		{
			Interrupts.Poll(c,m);
			// Adds the signed velocity at +12 to the 16.16 value formed from +20 and +22. With
			// +20=128, +22=0 and velocity -327680, the integer part becomes 123.
			c.V1 = (uint)(r.ReadU32((c.S1)));
			c.V0 = (uint)((short)(r.ReadU16((c.V1 + 20U))));
			c.A0 = (uint)((short)(r.ReadU16((c.V1 + 22U))));
			c.A1 = (uint)(r.ReadU32((c.V1 + 12U)));
			c.V0 = (uint)((int)(c.V0 << 16));
			c.S4 = c.A0 + c.V0;
			c.S4 = c.S4 + c.A1;
			r.WriteU16((c.V1 + 22U), (ushort)c.S4);
			c.V0 = (uint)(r.ReadU32((c.S1)));
			c.V1 = (uint)((int)c.S4 >> 16);
			r.WriteU16((c.V0 + 20U), (ushort)c.V1);
			c.A1 = (uint)(r.ReadU32((c.S1)));
			c.A0 = (uint)(r.ReadU32((c.A1 + 12U)));
			// A velocity below -16384 is eased toward zero by 14336 per call, so -327680 becomes
			// -313344.
			c.V0 = ((int)c.A0 < -16384)?1U:0U;
			if (c.V0 == 0U) {
			c.S4 = (uint)(c.V1);
			}else {
			c.S4 = (uint)(c.V1);
			c.V0 = c.A0 + 14336U;
			r.WriteU32((c.A1 + 12U), (uint)c.V0);
			}
			c.V0 = (uint)(r.ReadU32((c.S1)));
			c.V0 = (uint)((short)(r.ReadU16((c.V0 + 20U))));
			// Once the integer part drops below 8, the group counts as done. sp+160 is bumped,
			// entity+132 grows by 4, all 48 of the group's records get +50 = 8, and S1 is left at
			// the next group.
			c.V0 = ((int)c.V0 < 8)?1U:0U;
			if (c.V0 == 0U) {
			c.V1 = 8U;
			}else {
			c.V1 = 8U;
			c.T0 = (uint)(r.ReadU32((c.SP + 160U)));
			c.T0 = c.T0 + 1U;
			r.WriteU32((c.SP + 160U), (uint)c.T0);
			c.V0 = (uint)(r.ReadU16((c.S2 + 132U)));
			c.S0 = 47U;
			c.V0 = c.V0 + 4U;
			r.WriteU16((c.S2 + 132U), (ushort)c.V0);
			do
			{
				Interrupts.Poll(c,m);
				r.WriteU16((c.S1 + 50U), (ushort)c.V1);
				c.S0 = c.S0 - 1U;
				if ((int)c.S0 < 0)
					break;
				c.S1 = c.S1 + 52U;
			}while(true);
			c.S1 = c.S1 + 52U;
			goto L3;
			}
			c.S5 = 0U;
			// FP and S7 point at the two extra outputs at sp+152 and sp+156, which both projection
			// calls share.
			c.FP = (uint)(c.SP + 152U);
			c.S7 = (uint)(c.SP + 156U);
			do
			{
				Interrupts.Poll(c,m);
				// Builds a rotation at sp+112 from the motion record's +44, +46 and +26 with
				// translation (0,0,512). It then projects the point (S4,0,0), where S4 is the
				// integer part just computed.
				c.V0 = (uint)(r.ReadU32((c.S1)));
				c.V0 = (uint)(r.ReadU16((c.V0 + 44U)));
				r.WriteU16((c.SP + 88U), (ushort)c.V0);
				c.V0 = (uint)(r.ReadU32((c.S1)));
				c.V0 = (uint)(r.ReadU16((c.V0 + 46U)));
				r.WriteU16((c.SP + 90U), (ushort)c.V0);
				c.V0 = (uint)(r.ReadU32((c.S1)));
				c.A0 = (uint)(c.SP + 88U);
				c.V0 = (uint)(r.ReadU16((c.V0 + 26U)));
				c.A1 = c.S3;
				r.WriteU16((c.SP + 92U), (ushort)c.V0);
				c.RA = 2149262328U;
				SoTN_main.RotMatrix(c,m);
				c.A0 = c.S3;
				c.A1 = (uint)(r.ReadU32((c.SP + 168U)));
				c.V0 = 512U;
				r.WriteU32((c.SP + 96U), (uint)0U);
				r.WriteU32((c.SP + 100U), (uint)0U);
				r.WriteU32((c.SP + 104U), (uint)c.V0);
				c.RA = 2149262356U;
				SoTN_main.TransMatrix(c,m);
				c.A0 = c.S3;
				c.RA = 2149262364U;
				SoTN_main.SetRotMatrix(c,m);
				c.A0 = c.S3;
				c.RA = 2149262372U;
				SoTN_main.SetTransMatrix(c,m);
				c.A0 = (uint)(c.SP + 144U);
				c.A1 = (uint)(c.SP + 80U);
				c.A2 = c.FP;
				c.A3 = c.S7;
				r.WriteU16((c.SP + 144U), (ushort)c.S4);
				r.WriteU16((c.SP + 146U), (ushort)0U);
				r.WriteU16((c.SP + 148U), (ushort)0U);
				c.RA = 2149262404U;
				SoTN_main.RotTransPers(c,m);
				// A second matrix is rotated from a constant angle vector. Its translation is the
				// projected screen point minus the entity position, and its depth is the low 16
				// bits of RotTransPers's return, sign-extended and multiplied by 4 (100 gives
				// 400).
				c.A0 = 2149056512U;
				c.A0 = c.A0 + 7308U;
				c.A1 = c.S3;
				c.S0 = c.V0;
				c.RA = 2149262424U;
				SoTN_main.RotMatrix(c,m);
				c.A0 = c.S3;
				c.S0 = (uint)((int)(c.S0 << 16));
				c.V0 = (uint)((short)(r.ReadU16((c.SP + 80U))));
				c.V1 = (uint)((short)(r.ReadU16((c.S2 + 2U))));
				c.A1 = (uint)(r.ReadU32((c.SP + 168U)));
				c.V0 = c.V0 - c.V1;
				r.WriteU32((c.SP + 96U), (uint)c.V0);
				c.V0 = (uint)((short)(r.ReadU16((c.SP + 82U))));
				c.V1 = (uint)((short)(r.ReadU16((c.S2 + 6U))));
				c.S0 = (uint)((int)c.S0 >> 14);
				r.WriteU32((c.SP + 104U), (uint)c.S0);
				c.V0 = c.V0 - c.V1;
				r.WriteU32((c.SP + 100U), (uint)c.V0);
				c.RA = 2149262480U;
				SoTN_main.TransMatrix(c,m);
				// Scales by the motion record's +32 and +34, with 4096 on the third axis. Four
				// constant vertices are then projected, and their results are written to the drawn
				// record's corner fields at +8, +20, +32 and +44.
				c.V0 = (uint)(r.ReadU32((c.S1)));
				c.V0 = (uint)((short)(r.ReadU16((c.V0 + 32U))));
				c.A0 = c.S3;
				r.WriteU32((c.SP + 96U), (uint)c.V0);
				c.V0 = (uint)(r.ReadU32((c.S1)));
				c.A1 = (uint)(r.ReadU32((c.SP + 168U)));
				c.V1 = (uint)((short)(r.ReadU16((c.V0 + 34U))));
				c.V0 = 4096U;
				r.WriteU32((c.SP + 104U), (uint)c.V0);
				r.WriteU32((c.SP + 100U), (uint)c.V1);
				c.RA = 2149262528U;
				SoTN_main.ScaleMatrix(c,m);
				c.A0 = c.S3;
				c.RA = 2149262536U;
				SoTN_main.SetRotMatrix(c,m);
				c.A0 = c.S3;
				c.RA = 2149262544U;
				SoTN_main.SetTransMatrix(c,m);
				c.A0 = 2149056512U;
				c.A0 = c.A0 + 7232U;
				c.A1 = 2149056512U;
				c.A1 = c.A1 + 7240U;
				c.A2 = 2149056512U;
				c.A2 = c.A2 + 7248U;
				c.A3 = 2149056512U;
				c.A3 = c.A3 + 7256U;
				c.V0 = (uint)(c.S1 + 8U);
				r.WriteU32((c.SP + 16U), (uint)c.V0);
				c.V0 = (uint)(c.S1 + 20U);
				r.WriteU32((c.SP + 20U), (uint)c.V0);
				c.V0 = (uint)(c.S1 + 32U);
				r.WriteU32((c.SP + 24U), (uint)c.V0);
				c.V0 = (uint)(c.S1 + 44U);
				r.WriteU32((c.SP + 28U), (uint)c.V0);
				r.WriteU32((c.SP + 32U), (uint)c.FP);
				r.WriteU32((c.SP + 36U), (uint)c.S7);
				c.RA = 2149262620U;
				SoTN_main.RotTransPers4(c,m);
				// Per-call drift: both scales shrink by 16, +26 grows by 8, +44 by 16 and +46 by
				// 32. S1 then skips the motion record to reach the next drawn one.
				c.V1 = (uint)(r.ReadU32((c.S1)));
				c.V0 = (uint)(r.ReadU16((c.V1 + 34U)));
				c.V0 = c.V0 - 16U;
				r.WriteU16((c.V1 + 34U), (ushort)c.V0);
				r.WriteU16((c.V1 + 32U), (ushort)c.V0);
				c.V1 = (uint)(r.ReadU32((c.S1)));
				c.V0 = (uint)(r.ReadU16((c.V1 + 26U)));
				c.V0 = c.V0 + 8U;
				r.WriteU16((c.V1 + 26U), (ushort)c.V0);
				c.V1 = (uint)(r.ReadU32((c.S1)));
				c.V0 = (uint)(r.ReadU16((c.V1 + 44U)));
				c.V0 = c.V0 + 16U;
				r.WriteU16((c.V1 + 44U), (ushort)c.V0);
				c.V1 = (uint)(r.ReadU32((c.S1)));
				c.V0 = (uint)(r.ReadU16((c.V1 + 46U)));
				c.S5 = c.S5 + 1U;
				c.V0 = c.V0 + 32U;
				r.WriteU16((c.V1 + 46U), (ushort)c.V0);
				c.S1 = (uint)(r.ReadU32((c.S1)));
				c.V0 = ((int)c.S5 < 24)?1U:0U;
				c.S1 = (uint)(r.ReadU32((c.S1)));
			}while(c.V0 != 0U);
			L3:;
			c.V0 = (uint)((short)(r.ReadU16((c.S2 + 136U))));
			c.S6 = c.S6 + 1U;
			c.V0 = c.V0 + 1U;
			c.V0 = ((int)c.S6 < (int)(c.V0))?1U:0U;
		}while(c.V0 != 0U);
		}
		// The step advances only when exactly 8 groups were found done during this call.
		c.T0 = (uint)(r.ReadU32((c.SP + 160U)));
		c.V0 = 8U;
		if (c.T0 == c.V0) {
		c.V0 = (uint)(r.ReadU16((c.S2 + 44U)));
		c.V0 = c.V0 + 1U;
		r.WriteU16((c.S2 + 44U), (ushort)c.V0);
		}
		// The quad half-size comes from +132. This path compares it against 257 and L6 against
		// 225, but both clamp to 224: 250 passes unchanged from here, while 230 arriving from L6
		// becomes 224.
		c.V0 = (uint)((short)(r.ReadU16((c.S2 + 132U))));
		c.S1 = (uint)(r.ReadU32((c.S2 + 128U)));
		c.S4 = (uint)((short)(r.ReadU16((c.S2 + 2U))));
		r.WriteU32((c.SP + 152U), (uint)c.V0);
		c.V0 = ((int)c.V0 < 257)?1U:0U;
		goto L7;
		L4:;
		c.RA = 2149262828U;
		func_801A9ED0(c,m);
		c.A2 = (uint)(c.SP + 40U);
		c.A3 = 0U;
		c.A0 = (uint)((short)(r.ReadU16((c.S2 + 2U))));
		// Adds 8192 to +12 each call. Then calls a function pointer with the x position, y+4
		// sign-extended to 16 bits, A3=0 and an out-buffer at sp+40.
		c.V0 = (uint)(r.ReadU32((c.S2 + 12U)));
		c.A1 = (uint)(r.ReadU16((c.S2 + 6U)));
		c.V0 = c.V0 + 8192U;
		c.A1 = c.A1 + 4U;
		c.A1 = (uint)((int)(c.A1 << 16));
		r.WriteU32((c.S2 + 12U), (uint)c.V0);
		c.V0 = 2147745792U;
		c.V0 = r.ReadU32((c.V0 - 14404U));
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 2149262884U;
		Dispatcher.Call(c,m,c.V0);
		// When bit 0 of the first out word is set, +12 is cleared, the u16 at sp+64 is added to y,
		// and +132 drops by one. If +132 reaches 0, the step becomes 5 and the call ends. Every
		// other path falls into L5.
		c.V0 = (uint)(r.ReadU32((c.SP + 40U)));
		c.V0 = c.V0 & 1U;
		if (c.V0 != 0U) {
		c.V0 = (uint)((int)(r.ReadU16((c.S2 + 6U))));
		r.WriteU32((c.S2 + 12U), (uint)0U);
		c.A0 = (uint)((int)(r.ReadU16((c.SP + 64U))));
		c.V1 = (uint)((int)(r.ReadU16((c.S2 + 132U))));
		c.V0 = c.V0 + c.A0;
		c.V1 = c.V1 - 1U;
		r.WriteU16((c.S2 + 132U), (ushort)c.V1);
		c.V1 = (uint)((int)(c.V1 << 16));
		if (c.V1 != 0U) {
		r.WriteU16((c.S2 + 6U), (ushort)c.V0);
		}else {
		r.WriteU16((c.S2 + 6U), (ushort)c.V0);
		c.V0 = 5U;
		r.WriteU16((c.S2 + 44U), (ushort)c.V0);
		goto L12;
		}
		}
		L5:;
		// A positive size at +132 shrinks by 32 per call. Zero or below resets it to 16 and sets
		// step 5.
		c.V0 = (uint)((short)(r.ReadU16((c.S2 + 132U))));
		if ((int)c.V0 <= 0) {
		c.V1 = (uint)(c.V0);
		}else {
		c.V1 = (uint)(c.V0);
		c.V0 = c.V1 - 32U;
		r.WriteU16((c.S2 + 132U), (ushort)c.V0);
		goto L6;
		}
		c.V0 = 16U;
		r.WriteU16((c.S2 + 132U), (ushort)c.V0);
		c.V0 = 5U;
		r.WriteU16((c.S2 + 44U), (ushort)c.V0);
		L6:;
		c.V0 = (uint)((short)(r.ReadU16((c.S2 + 132U))));
		c.S1 = (uint)(r.ReadU32((c.S2 + 128U)));
		c.S4 = (uint)((short)(r.ReadU16((c.S2 + 2U))));
		r.WriteU32((c.SP + 152U), (uint)c.V0);
		c.V0 = ((int)c.V0 < 225)?1U:0U;
		L7:;
		if (c.V0 != 0U) {
		c.V0 = 224U;
		}else {
		c.V0 = 224U;
		r.WriteU32((c.SP + 152U), (uint)c.V0);
		}
		// Writes a square of half-size s around the entity as 16-bit corners: (x-s, y-s) at
		// +8/+10, (x+s, y-s) at +20/+22, (x-s, y+s) at +32/+34, and (x+s, y+s) at +44/+46.
		c.V0 = (uint)(r.ReadU16((c.SP + 152U)));
		c.V1 = c.S4 - c.V0;
		c.A0 = c.V0 + c.S4;
		r.WriteU16((c.S1 + 32U), (ushort)c.V1);
		r.WriteU16((c.S1 + 8U), (ushort)c.V1);
		r.WriteU16((c.S1 + 44U), (ushort)c.A0);
		r.WriteU16((c.S1 + 20U), (ushort)c.A0);
		c.S4 = (uint)((short)(r.ReadU16((c.S2 + 6U))));
		c.V1 = c.S4 - c.V0;
		c.V0 = c.V0 + c.S4;
		r.WriteU16((c.S1 + 22U), (ushort)c.V1);
		r.WriteU16((c.S1 + 10U), (ushort)c.V1);
		r.WriteU16((c.S1 + 46U), (ushort)c.V0);
		r.WriteU16((c.S1 + 34U), (ushort)c.V0);
		goto L12;
		L8:;
		// Passes the slot index saved at +100 to a function pointer. Then moves y up by 4 and
		// advances the step before falling into L9.
		c.A0 = (uint)(r.ReadU32((c.S2 + 100U)));
		c.V0 = 2147745792U;
		c.V0 = r.ReadU32((c.V0 - 14412U));
		c.RA = 2149263124U;
		Dispatcher.Call(c,m,c.V0);
		c.V1 = (uint)(r.ReadU16((c.S2 + 44U)));
		c.V0 = (uint)(r.ReadU16((c.S2 + 6U)));
		c.V1 = c.V1 + 1U;
		c.V0 = c.V0 - 4U;
		r.WriteU16((c.S2 + 6U), (ushort)c.V0);
		r.WriteU16((c.S2 + 44U), (ushort)c.V1);
		L9:;
		// +48 indexes a table of u16 entries at a constant base+7264, two bytes each, so index 5
		// reads base+7274. Indices of 17 or more take the other branch.
		c.V1 = (uint)(r.ReadU16((c.S2 + 48U)));
		c.V0 = ((c.V1 < 17U)?1U:0U);
		if (c.V0 != 0U) {
		c.V0 = (uint)(int)(c.V1 << 1);
		}else {
		c.V0 = (uint)(int)(c.V1 << 1);
		c.V0 = 2147745792U;
		c.V0 = r.ReadU32((c.V0 - 13920U));
		// For indices of 17 or more, a nonzero global word selects value 23 with +38 = 3. A zero
		// word gives +38 = 11 and stores the table entry at the current index unmarked.
		if (c.V0 == 0U) {
		c.V1 = 23U;
		}else {
		c.V1 = 23U;
		r.WriteU16((c.S2 + 48U), (ushort)c.V1);
		r.WriteU16((c.S2 + 48U), (ushort)c.V1);
		c.V1 = (uint)(r.ReadU16((c.S2 + 48U)));
		c.V0 = 3U;
		r.WriteU16((c.S2 + 38U), (ushort)c.V0);
		c.V0 = 2149253120U;
		c.V0 = c.V0 - 19140U;
		r.WriteU32((c.S2 + 40U), (uint)c.V0);
		c.V0 = 16U;
		r.WriteU16((c.S2 + 82U), (ushort)0U);
		r.WriteU16((c.S2 + 80U), (ushort)0U);
		goto L11;
		}
		c.V0 = 11U;
		r.WriteU16((c.S2 + 38U), (ushort)c.V0);
		c.V0 = 2149253120U;
		c.V0 = c.V0 - 14360U;
		r.WriteU32((c.S2 + 40U), (uint)c.V0);
		c.V0 = (uint)(r.ReadU16((c.S2 + 48U)));
		c.V1 = 16U;
		r.WriteU16((c.S2 + 82U), (ushort)0U);
		r.WriteU16((c.S2 + 80U), (ushort)0U);
		r.WriteU8((c.S2 + 109U), (byte)c.V1);
		c.V0 = (uint)((int)(c.V0 << 1));
		c.At = 2149056512U;
		c.At = c.At + c.V0;
		c.V0 = (uint)(r.ReadU16((c.At + 7264U)));
		r.WriteU16((c.S2 + 44U), (ushort)0U);
		r.WriteU16((c.S2 + 48U), (ushort)c.V0);
		goto L12;
		}
		c.At = 2149056512U;
		c.At = c.At + c.V0;
		c.V0 = (uint)(r.ReadU16((c.At + 7264U)));
		// Low 12 bits below 128 set +38 = 3 and the first address at +40. Values of 128 or more
		// set +38 = 10 and a second address, and have 128 subtracted, so 0x0085 gives 5.
		c.V1 = (uint)(c.V0 & 4095U);
		r.WriteU16((c.S2 + 48U), (ushort)c.V0);
		c.V0 = ((int)c.V1 < 128)?1U:0U;
		if (c.V0 == 0U) {
		c.V0 = 3U;
		}else {
		c.V0 = 3U;
		r.WriteU16((c.S2 + 38U), (ushort)c.V0);
		c.V0 = 2149253120U;
		c.V0 = c.V0 - 19140U;
		r.WriteU32((c.S2 + 40U), (uint)c.V0);
		r.WriteU16((c.S2 + 82U), (ushort)0U);
		r.WriteU16((c.S2 + 80U), (ushort)0U);
		goto L10;
		}
		c.V1 = c.V1 - 128U;
		c.V0 = 10U;
		r.WriteU16((c.S2 + 38U), (ushort)c.V0);
		c.V0 = 2149253120U;
		c.V0 = c.V0 - 16560U;
		r.WriteU32((c.S2 + 40U), (uint)c.V0);
		L10:;
		r.WriteU16((c.S2 + 48U), (ushort)c.V1);
		c.V1 = (uint)(r.ReadU16((c.S2 + 48U)));
		c.V0 = 16U;
		// +109 becomes 16, the step returns to 0, and the kept value is stored at +48 with bit 15
		// set.
		L11:;
		r.WriteU8((c.S2 + 109U), (byte)c.V0);
		r.WriteU16((c.S2 + 44U), (ushort)0U);
		c.V1 = c.V1 | 32768U;
		r.WriteU16((c.S2 + 48U), (ushort)c.V1);
		}
		// Shared exit for every block except the dispatcher fallback. Restores the callee-saved
		// registers and releases the 232-byte frame.
		L12:;
		c.RA = (uint)(r.ReadU32((c.SP + 228U)));
		c.FP = (uint)(r.ReadU32((c.SP + 224U)));
		c.S7 = (uint)(r.ReadU32((c.SP + 220U)));
		c.S6 = (uint)(r.ReadU32((c.SP + 216U)));
		c.S5 = (uint)(r.ReadU32((c.SP + 212U)));
		c.S4 = (uint)(r.ReadU32((c.SP + 208U)));
		c.S3 = (uint)(r.ReadU32((c.SP + 204U)));
		c.S2 = (uint)(r.ReadU32((c.SP + 200U)));
		c.S1 = (uint)(r.ReadU32((c.SP + 196U)));
		c.S0 = (uint)(r.ReadU32((c.SP + 192U)));
		c.SP = c.SP + 232U;
		return;
	}
}
