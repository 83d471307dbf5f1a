/*
 * Four per-frame update routines. Each takes a record address in A0 and branches on a step number,
 * the halfword at offset 44. Each saves the registers it uses into stack memory at SP on entry and
 * restores them at a shared exit label. func_801D1BF0 and func_801D2264 get an index from a
 * function pointer in a global table, turn it into the address of a 52-byte record, store it at
 * offset 124, and then reach further records through each record's first word. func_801D1BF0 moves
 * ten such records each frame: every other link shifts by a fixed amount and is pulled back to
 * within a set distance of the link before it. func_801D2038 keeps position sums at offsets 128
 * and 132 and, on player contact, adds the frame-to-frame change to a global word.
 */
global using System;
global using System.Runtime.CompilerServices;
using Recompiled;
using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;
using Interrupts = ZalriVel.Runtime.Interrupts;
                    

namespace Recompiled;
public static partial class SoTN_rno0 {
    /// <summary>
    /// Step 0 builds the linked records, 19 marks them, and 22 may spawn a new record and then
    /// destroys this one. Every other step runs the chain motion at L_801D1D98. The record stays in
    /// S5 throughout.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1BF0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        
    L_801D1BF0:
	c.SP = c.SP - 56u;
	a.WriteU32((c.SP + 36u), c.S5);
	c.S5 = c.A0;
	a.WriteU32((c.SP + 52u), c.RA);
	a.WriteU32((c.SP + 48u), c.FP);
	a.WriteU32((c.SP + 44u), c.S7);
	a.WriteU32((c.SP + 40u), c.S6);
	a.WriteU32((c.SP + 32u), c.S4);
	a.WriteU32((c.SP + 28u), c.S3);
	a.WriteU32((c.SP + 24u), c.S2);
	a.WriteU32((c.SP + 20u), c.S1);
	a.WriteU32((c.SP + 16u), c.S0);
	// Step 19 falls to the code after this block and step 22 goes to L_801D1C2C. Step 0 continues
	// into setup, and every other value goes to L_801D1D98.
	c.V1 = a.ReadU16((c.S5 + 44u));
	c.V0 = 19u;
	if (c.V1 == c.V0) {
		c.V0 = ((int)c.V1 < 20 ? 1u : 0u);
	} else {
		c.V0 = ((int)c.V1 < 20 ? 1u : 0u);
		if (c.V0 != 0) {
			if (c.V1 != 0) goto L_801D1D98;
		} else {
			c.V0 = 22u;
			if (c.V1 != c.V0) {
				goto L_801D1D98;
			}
			goto L_801D1C2C;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 3024u;
		c.RA = 2149391468u;
		RNO0_InitializeEntity(c, m);
		c.A0 = 4u;
		c.V0 = 20u;
		a.WriteU16((c.S5 + 86u), (ushort)c.V0);
		c.V0 = 111u;
		a.WriteU16((c.S5 + 36u), (ushort)c.V0);
		c.V0 = 2147745792u;
		// Calls a table function pointer with A0 = 4 and A1 = 10. Its result is sign-extended from
		// 16 bits, and -1 means no index.
		c.V0 = a.ReadU32((c.V0 - 14408u));
		c.A1 = 10u;
		c.RA = 2149391508u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = 4294967295u;
		// An index of -1 skips setup and destroys the record at L_801D1C90.
		if (c.A0 == c.V0) {
			c.V0 = c.A0 << 1;
			goto L_801D1C90;
		}
		// Computes index * 52 with shifts and adds: ((3a)*4 + a)*4 = 52a. For index 2 this gives
		// 104 bytes past the table base.
		c.V0 = c.A0 << 1;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.A0;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S2 = c.V0 + c.V1;
		c.FP = 0u;
		c.S6 = 6u;
		c.V0 = a.ReadU32((c.S5 + 52u));
		c.V1 = 8388608u;
		// The index goes to offset 100 and the first record's address to offset 124, which step 19
		// and the chain motion walk later. Bit 0x800000 is also set in the word at offset 52.
		a.WriteU32((c.S5 + 100u), c.A0);
		a.WriteU32((c.S5 + 124u), c.S2);
		c.V0 = c.V0 | c.V1;
		a.WriteU32((c.S5 + 52u), c.V0);
		// Each pass sets up the record at S2 and the one its first word links to, then advances
		// two links. FP counts passes, so the loop runs four times and covers eight records.
		do {
			Interrupts.Poll(c, m);
			c.A0 = c.S2;
			c.RA = 2149391596u;
			RNO0_UnkPolyFunc2(c, m);
			c.S4 = 19u;
			c.S3 = 562u;
			c.V1 = a.ReadU32(c.S2);
			c.V0 = 30u;
			a.WriteU8((c.S2 + 12u), (byte)c.V0);
			c.V0 = 82u;
			a.WriteU8((c.S2 + 13u), (byte)c.V0);
			c.V0 = 36u;
			a.WriteU8((c.S2 + 24u), (byte)c.V0);
			c.V0 = 78u;
			a.WriteU8((c.S2 + 25u), (byte)c.V0);
			c.V0 = 34u;
			a.WriteU8((c.S2 + 36u), (byte)c.V0);
			c.V0 = 88u;
			a.WriteU8((c.S2 + 37u), (byte)c.V0);
			c.V0 = 40u;
			a.WriteU8((c.S2 + 48u), (byte)c.V0);
			c.V0 = 84u;
			a.WriteU16((c.S2 + 26u), (ushort)c.S4);
			a.WriteU16((c.S2 + 14u), (ushort)c.S3);
			a.WriteU8((c.S2 + 49u), (byte)c.V0);
			// These fields belong to the linked record, reached through S2's first word, not to S2
			// itself.
			a.WriteU16((c.V1 + 28u), (ushort)c.S6);
			c.V0 = a.ReadU32(c.S2);
			c.S1 = 111u;
			a.WriteU16((c.V0 + 30u), (ushort)c.S6);
			c.V1 = a.ReadU32(c.S2);
			c.V0 = a.ReadU16((c.S5 + 2u));
			c.S0 = 2u;
			a.WriteU16((c.V1 + 20u), (ushort)c.V0);
			c.V1 = a.ReadU32(c.S2);
			c.V0 = a.ReadU16((c.S5 + 6u));
			c.FP = c.FP + 1u;
			a.WriteU16((c.V1 + 10u), (ushort)c.V0);
			a.WriteU16((c.S2 + 38u), (ushort)c.S1);
			a.WriteU16((c.S2 + 50u), (ushort)c.S0);
			// Two loads in a row skip over the linked record to the start of the next pair.
			c.S2 = a.ReadU32(c.S2);
			c.V0 = ((int)c.FP < 4 ? 1u : 0u);
			c.S2 = a.ReadU32(c.S2);
		} while (c.V0 != 0);
		// The fifth pair, records nine and ten, gets the same layout with other byte values, and 9
		// and 10 at offsets 28 and 30. S4, S3, S1 and S0 still hold 19, 562, 111 and 2 from the
		// loop.
		c.A0 = c.S2;
		c.RA = 2149391764u;
		RNO0_UnkPolyFunc2(c, m);
		c.A0 = 4u;
		c.V1 = 11u;
		a.WriteU8((c.S2 + 24u), (byte)c.V1);
		a.WriteU8((c.S2 + 48u), (byte)c.V1);
		c.V1 = a.ReadU32(c.S2);
		c.V0 = 43u;
		a.WriteU8((c.S2 + 13u), (byte)c.V0);
		a.WriteU8((c.S2 + 25u), (byte)c.V0);
		c.V0 = 52u;
		a.WriteU8((c.S2 + 37u), (byte)c.V0);
		a.WriteU8((c.S2 + 49u), (byte)c.V0);
		c.V0 = 9u;
		a.WriteU16((c.S2 + 26u), (ushort)c.S4);
		a.WriteU16((c.S2 + 14u), (ushort)c.S3);
		a.WriteU8((c.S2 + 12u), (byte)c.A0);
		a.WriteU8((c.S2 + 36u), (byte)c.A0);
		a.WriteU16((c.V1 + 28u), (ushort)c.V0);
		c.V1 = a.ReadU32(c.S2);
		c.V0 = 10u;
		a.WriteU16((c.V1 + 30u), (ushort)c.V0);
		c.V1 = a.ReadU32(c.S2);
		c.V0 = a.ReadU16((c.S5 + 2u));
		a.WriteU16((c.V1 + 20u), (ushort)c.V0);
		c.V1 = a.ReadU32(c.S2);
		c.V0 = a.ReadU16((c.S5 + 6u));
		a.WriteU16((c.V1 + 10u), (ushort)c.V0);
		a.WriteU16((c.S2 + 38u), (ushort)c.S1);
		a.WriteU16((c.S2 + 50u), (ushort)c.S0);
		goto L_801D22A8;
	}
	// Step 19: the first frame only bumps the halfword at 46 from 0 to 1. Later frames clear
	// offset 86 and set bit 8 at offset 50 of every record reachable one link at a time from
	// offset 124, until a null link.
	c.V0 = a.ReadU16((c.S5 + 46u));
	if (c.V0 == 0) {
		c.V0 = a.ReadU16((c.S5 + 46u));
		c.V0 = c.V0 + 1u;
		a.WriteU16((c.S5 + 46u), (ushort)c.V0);
		goto L_801D22A8;
	}
	c.S2 = a.ReadU32((c.S5 + 124u));
	if (c.S2 == 0) {
		a.WriteU16((c.S5 + 86u), (ushort)0);
		goto L_801D22A8;
	}
	a.WriteU16((c.S5 + 86u), (ushort)0);
	do {
		Interrupts.Poll(c, m);
		c.V0 = a.ReadU16((c.S2 + 50u));
		c.V0 = c.V0 | 8u;
		a.WriteU16((c.S2 + 50u), (ushort)c.V0);
		c.S2 = a.ReadU32(c.S2);
	} while (c.S2 != 0);
	goto L_801D22A8;
L_801D1C2C:
	c.V0 = a.ReadU8((c.S5 - 1332u));
	if (c.V0 == 0) goto L_801D1D98;
	c.A0 = 2148007936u;
	c.A0 = c.A0 - 10152u;
	c.A1 = c.A0 + 6016u;
	c.RA = 2149392012u;
	// RNO0_AllocEntity gets a start address and an end 6016 bytes later. A zero result skips the
	// copy, but this record is still destroyed.
	RNO0_AllocEntity(c, m);
	c.S0 = c.V0;
	if (c.S0 == 0) {
		c.A0 = 2u;
	} else {
		c.A0 = 2u;
		c.A1 = c.S5;
		c.A2 = c.S0;
		c.RA = 2149392036u;
		// The new record is built from this one with 2 in A0, then gets 1 at offset 48 and this
		// record's offset 36 value.
		RNO0_CreateEntityFromEntity(c, m);
		c.V0 = 1u;
		a.WriteU16((c.S0 + 48u), (ushort)c.V0);
		c.V0 = a.ReadU16((c.S5 + 36u));
		a.WriteU16((c.S0 + 36u), (ushort)c.V0);
	}
L_801D1C90:
	c.A0 = c.S5;
	c.RA = 2149392064u;
	SoTN_rno0.DestroyEntity_rno0(c,m);
	goto L_801D22A8;
L_801D1D98:
	c.V0 = a.ReadU16((c.S5 + 46u));
	if (c.V0 != 0) {
		c.V1 = 20u;
	} else {
		c.V1 = 20u;
		c.V0 = a.ReadU16((c.S5 + 46u));
		a.WriteU16((c.S5 + 86u), (ushort)c.V1);
		c.V0 = c.V0 + 1u;
		a.WriteU16((c.S5 + 46u), (ushort)c.V0);
	}
	// The starting point is the word at offset 0 minus 0x40000 when the halfword at 20 is nonzero,
	// and plus 0x40000 when it is zero; 0xFFFC0000 wraps to -0x40000.
	c.V0 = a.ReadU16((c.S5 + 20u));
	c.S6 = a.ReadU32(c.S5);
	if (c.V0 != 0) {
		c.V0 = 4294705152u;
	} else {
		c.V0 = 4294705152u;
		c.V0 = 262144u;
	}
	c.S6 = c.S6 + c.V0;
	c.FP = 0u;
	// S6 and S7 hold the previous point, and each pass replaces them with the link just placed, so
	// each link is measured against the one before it.
	c.S7 = a.ReadU32((c.S5 + 4u));
	c.S2 = a.ReadU32((c.S5 + 124u));
	c.V1 = 65536u;
	while (true) {
		Interrupts.Poll(c, m);
		c.V0 = a.ReadU32(c.S2);
		c.V1 = c.V1 | 32768u;
		// Rebuilds a 16.16 value from the linked record's signed halfword at 20 (upper) and
		// halfword at 22 (lower). It also adds 0x18000 to the word at 8, so every link shifts by
		// that much each frame before the distance check.
		c.S3 = (uint)(short)a.ReadU16((c.V0 + 20u));
		c.S4 = a.ReadU32((c.V0 + 8u));
		c.V0 = a.ReadU16((c.V0 + 22u));
		c.S3 = c.S3 << 16;
		c.S3 = c.S3 + c.V0;
		c.S4 = c.S4 + c.V1;
		c.S1 = c.S3 - c.S6;
		c.S0 = c.S4 - c.S7;
		// ratan2 gets the negated S1 difference and the S0 difference. Its angle in V0 is only
		// used when the link is too far.
		c.A0 = 0u - c.S1;
		c.A1 = c.S0;
		c.RA = 2149392196u;
		SoTN_main.ratan2(c, m);
		// Squares the whole-unit parts of both differences. A sum below 17 (for example 3 and 2
		// give 9 + 4 = 13) leaves the link where it moved.
		c.S1 = (uint)((int)c.S1 >> 16);
		{ long _mul1 = (long)(int)c.S1 * (long)(int)c.S1; c.LO = (uint)_mul1; c.HI = (uint)(_mul1 >> 32); }
		c.V1 = c.LO;
		c.S0 = (uint)((int)c.S0 >> 16);
		{ long _mul2 = (long)(int)c.S0 * (long)(int)c.S0; c.LO = (uint)_mul2; c.HI = (uint)(_mul2 >> 32); }
		c.S0 = c.V0;
		c.V0 = c.LO;
		c.V1 = c.V1 + c.V0;
		c.V1 = ((int)c.V1 < 17 ? 1u : 0u);
		if (c.V1 != 0) {
			c.S0 = c.S0 << 16;
		} else {
			// Otherwise the link is placed from the previous point along that angle, using the
			// negated sine and the cosine each times 64. A result of 4096 would become 0x40000.
			c.S0 = c.S0 << 16;
			c.S0 = (uint)((int)c.S0 >> 16);
			c.A0 = c.S0;
			c.RA = 2149392256u;
			SoTN_main.rsin(c, m);
			c.V0 = c.V0 << 6;
			c.S1 = 0u - c.V0;
			c.A0 = c.S0;
			c.RA = 2149392272u;
			SoTN_main.rcos(c, m);
			c.S0 = c.V0 << 6;
			c.S3 = c.S6 + c.S1;
			c.S4 = c.S7 + c.S0;
		}
		c.S6 = c.S3;
		c.V1 = a.ReadU32(c.S2);
		// The point is written back as halves at offsets 20 and 22 plus the word at 8, then
		// RNO0_UnkPrimHelper gets the record at S2.
		c.V0 = c.S6 >> 16;
		a.WriteU16((c.V1 + 20u), (ushort)c.V0);
		c.V0 = a.ReadU32(c.S2);
		c.S7 = c.S4;
		a.WriteU16((c.V0 + 22u), (ushort)c.S6);
		c.V0 = a.ReadU32(c.S2);
		c.A0 = c.S2;
		a.WriteU32((c.V0 + 8u), c.S7);
		c.RA = 2149392328u;
		RNO0_UnkPrimHelper(c, m);
		// When bit 0x8000 of this record's halfword at 22 is set, its low 12 bits go to offset 14;
		// otherwise 562 is written there.
		c.V1 = a.ReadU16((c.S5 + 22u));
		c.V0 = c.V1 & 32768u;
		if (c.V0 != 0) {
			c.V0 = c.V1 & 4095u;
		} else {
			c.V0 = c.V1 & 4095u;
			c.V0 = 562u;
		}
		a.WriteU16((c.S2 + 14u), (ushort)c.V0);
		c.V0 = 2u;
		c.FP = c.FP + 1u;
		a.WriteU16((c.S2 + 50u), (ushort)c.V0);
		c.S2 = a.ReadU32(c.S2);
		// Five passes over linked pairs cover the ten records built in step 0.
		c.V0 = ((int)c.FP < 5 ? 1u : 0u);
		c.S2 = a.ReadU32(c.S2);
		if (c.V0 == 0) break;
		c.V1 = 65536u;
	}
	c.V1 = 65536u;
L_801D22A8:
	c.RA = a.ReadU32((c.SP + 52u));
	c.FP = a.ReadU32((c.SP + 48u));
	c.S7 = a.ReadU32((c.SP + 44u));
	c.S6 = a.ReadU32((c.SP + 40u));
	c.S5 = a.ReadU32((c.SP + 36u));
	c.S4 = a.ReadU32((c.SP + 32u));
	c.S3 = a.ReadU32((c.SP + 28u));
	c.S2 = a.ReadU32((c.SP + 24u));
	c.S1 = a.ReadU32((c.SP + 20u));
	c.S0 = a.ReadU32((c.SP + 16u));
	c.SP = c.SP + 56u;
    return;
    }
    
    /// <summary>
    /// Step 0 initializes, step 19 counts its halfword at 46 up once and then clears 86, and step
    /// 22 runs the check at L_801D21A4. Every other step goes straight to the collision test at
    /// L_801D21B8 with 12 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D2038(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        
    L_801D2038:
	c.SP = c.SP - 64u;
	a.WriteU32((c.SP + 56u), c.S0);
	c.S0 = c.A0;
	a.WriteU32((c.SP + 60u), c.RA);
	c.V1 = a.ReadU16((c.S0 + 44u));
	c.V0 = 19u;
	if (c.V1 == c.V0) {
		c.V0 = ((int)c.V1 < 20 ? 1u : 0u);
	} else {
		c.V0 = ((int)c.V1 < 20 ? 1u : 0u);
		if (c.V0 != 0) {
			if (c.V1 == 0) {
				c.V0 = 12u;
				goto L_801D20B4;
			}
			c.V0 = 12u;
			goto L_801D21B8;
		}
		c.V0 = 22u;
		if (c.V1 == c.V0) {
			c.V0 = 65536u;
			goto L_801D21A4;
		}
		c.V0 = 65536u;
		c.V0 = 12u;
		goto L_801D21B8;
	L_801D20B4:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 3024u;
		c.RA = 2149392532u;
		RNO0_InitializeEntity(c, m);
		c.V0 = 12u;
		a.WriteU16((c.S0 + 86u), (ushort)c.V0);
		c.V0 = 115u;
		a.WriteU16((c.S0 + 36u), (ushort)c.V0);
		goto L_801D21C0;
	}
	c.V0 = a.ReadU16((c.S0 + 46u));
	if (c.V0 == 0) {
		c.V0 = a.ReadU16((c.S0 + 46u));
		c.V0 = c.V0 + 1u;
		a.WriteU16((c.S0 + 46u), (ushort)c.V0);
		goto L_801D21C0;
	}
	a.WriteU16((c.S0 + 86u), (ushort)0);
	goto L_801D21C0;
L_801D21A4:
	a.WriteU32((c.S0 + 12u), c.V0);
	c.RA = 2149392604u;
	SoTN_rno0.func_801BAAF0(c, m);
	c.A2 = c.SP + 16u;
	c.A3 = 0u;
	c.A0 = (uint)(short)a.ReadU16((c.S0 + 2u));
	c.A1 = (uint)(short)a.ReadU16((c.S0 + 6u));
	c.V0 = 2147745792u;
	c.V0 = a.ReadU32((c.V0 - 14404u));
	c.A1 = c.A1 + 6u;
	c.RA = 2149392640u;
	Dispatcher.Call(c, m, c.V0);
	// If bit 0 of the buffer's first word is set, the record is destroyed and the exit skips
	// L_801D21C0, so offsets 128 and 132 are left unwritten.
	c.V0 = a.ReadU32((c.SP + 16u));
	c.V0 = c.V0 & 1u;
	if (c.V0 == 0) {
		c.V0 = 12u;
	} else {
		c.V0 = 12u;
		c.A0 = c.S0;
		c.RA = 2149392668u;
		SoTN_rno0.DestroyEntity_rno0(c,m);
		goto L_801D21C8;
	}
L_801D21B8:
	a.WriteU16((c.S0 + 86u), (ushort)c.V0);
	c.A0 = c.S0;
	c.A1 = 16u;
	c.A2 = 8u;
	c.A3 = 4u;
	c.RA = 2149392700u;
	// A nonzero collision result adds the gap between this frame's sum and the previous frame's
	// sum at offset 128 to the global word at 13272, and increments the halfword at 13278. For
	// example, 1000 last frame and 1003 now adds 3.
	RNO0_GetPlayerCollisionWith(c, m);
	if (c.V0 != 0) {
		c.V0 = 2147942400u;
		c.V0 = a.ReadU32((c.V0 + 12428u));
		c.V1 = a.ReadU32(c.S0);
		c.A0 = a.ReadU32((c.S0 + 128u));
		c.V0 = c.V0 + c.V1;
		c.A1 = c.V0 - c.A0;
		c.A0 = 2147942400u;
		c.A0 = c.A0 + 13272u;
		c.V0 = a.ReadU32(c.A0);
		c.V1 = 2147942400u;
		c.V1 = a.ReadU16((c.V1 + 13278u));
		c.V0 = c.A1 + c.V0;
		c.V1 = c.V1 + 1u;
		a.WriteU32(c.A0, c.V0);
		c.At = 2147942400u;
		a.WriteU16((c.At + 13278u), (ushort)c.V1);
	}
L_801D21C0:
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32((c.V0 + 12428u));
	c.V1 = a.ReadU32(c.S0);
	c.V0 = c.V0 + c.V1;
	a.WriteU32((c.S0 + 128u), c.V0);
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32((c.V0 + 12432u));
	c.V1 = a.ReadU32((c.S0 + 4u));
	c.V0 = c.V0 + c.V1;
	a.WriteU32((c.S0 + 132u), c.V0);
L_801D21C8:
	c.RA = a.ReadU32((c.SP + 60u));
	c.S0 = a.ReadU32((c.SP + 56u));
	c.SP = c.SP + 64u;
    return;
    }
    
    /// <summary>
    /// Step 0 initializes and sets offsets 36 and 22, plus the word at 12 to 0xFFFF4000 (-0xC000
    /// signed). Step 1 runs func_801BAAF0, then a routine at a fixed address with a table address
    /// and the record, and destroys the record when it returns 0. Any other step does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D21C8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        
    L_801D21C8:
	c.SP = c.SP - 24u;
	a.WriteU32((c.SP + 16u), c.S0);
	c.S0 = c.A0;
	a.WriteU32((c.SP + 20u), c.RA);
	c.V1 = a.ReadU16((c.S0 + 44u));
	if (c.V1 == 0) {
		c.V0 = 1u;
	} else {
		c.V0 = 1u;
		if (c.V1 != c.V0) {
			goto L_801D22E8;
		}
		goto L_801D2280;
	}
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 3024u;
	c.RA = 2149392904u;
	RNO0_InitializeEntity(c, m);
	c.V0 = 4294901760u;
	c.V0 = c.V0 | 16384u;
	c.V1 = 114u;
	a.WriteU16((c.S0 + 36u), (ushort)c.V1);
	c.V1 = 33333u;
	a.WriteU16((c.S0 + 22u), (ushort)c.V1);
	a.WriteU32((c.S0 + 12u), c.V0);
	goto L_801D22E8;
L_801D2280:
	c.RA = 2149392944u;
	SoTN_rno0.func_801BAAF0(c, m);
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 13116u;
	c.A1 = c.S0;
	c.RA = 2149392960u;
	Dispatcher.Call(c, m, 2149296236u);
	if (c.V0 == 0) {
		c.A0 = c.S0;
		c.RA = 2149392976u;
		SoTN_rno0.DestroyEntity_rno0(c,m);
	}
L_801D22E8:
	c.RA = a.ReadU32((c.SP + 20u));
	c.S0 = a.ReadU32((c.SP + 16u));
	c.SP = c.SP + 24u;
    return;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D2264(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
        
    L_801D2264:
	c.SP = c.SP - 32u;
	a.WriteU32((c.SP + 20u), c.S1);
	c.S1 = c.A0;
	a.WriteU32((c.SP + 24u), c.RA);
	a.WriteU32((c.SP + 16u), c.S0);
	c.V1 = a.ReadU16((c.S1 + 44u));
	if (c.V1 == 0) {
		c.V0 = 1u;
	} else {
		c.V0 = 1u;
		if (c.V1 != c.V0) {
			goto L_801D2464;
		}
		goto L_801D2330;
	}
	c.A0 = 2149056512u;
	c.A0 = c.A0 + 3048u;
	c.RA = 2149393064u;
	RNO0_InitializeEntity(c, m);
	// The word at 8 becomes -0x18000 when the halfword at 20 is zero and 0x18000 otherwise; the
	// first store is overwritten in the nonzero case.
	c.A0 = 4294836224u;
	c.A0 = c.A0 | 32768u;
	c.V1 = a.ReadU16((c.S1 + 20u));
	c.V0 = 3u;
	a.WriteU8((c.S1 + 25u), (byte)c.V0);
	a.WriteU16((c.S1 + 28u), (ushort)0);
	a.WriteU16((c.S1 + 26u), (ushort)0);
	if (c.V1 == 0) {
		a.WriteU32((c.S1 + 8u), c.A0);
	} else {
		a.WriteU32((c.S1 + 8u), c.A0);
		c.V0 = 65536u;
		c.V0 = c.V0 | 32768u;
		a.WriteU32((c.S1 + 8u), c.V0);
	}
	c.A0 = 4u;
	c.V0 = 2147745792u;
	c.V0 = a.ReadU32((c.V0 - 14408u));
	c.A1 = 2u;
	c.RA = 2149393136u;
	// Requests with A0 = 4 and A1 = 2. A result of -1 destroys the record at once. Otherwise the
	// index is scaled by 52 as in func_801D1BF0 and kept at offsets 100 and 124.
	Dispatcher.Call(c, m, c.V0);
	c.V0 = c.V0 << 16;
	c.A1 = (uint)((int)c.V0 >> 16);
	c.V0 = 4294967295u;
	if (c.A1 == c.V0) {
		c.V0 = c.A1 << 1;
		goto L_801D244C;
	}
	c.V0 = c.A1 << 1;
	c.V0 = c.V0 + c.A1;
	c.V0 = c.V0 << 2;
	c.V0 = c.V0 + c.A1;
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936u;
	c.V1 = c.V1 + 28652u;
	c.S0 = c.V0 + c.V1;
	c.A0 = c.S0;
	c.V0 = a.ReadU32((c.S1 + 52u));
	c.V1 = 8388608u;
	a.WriteU32((c.S1 + 100u), c.A1);
	a.WriteU32((c.S1 + 124u), c.S0);
	c.V0 = c.V0 | c.V1;
	a.WriteU32((c.S1 + 52u), c.V0);
	c.RA = 2149393216u;
	RNO0_UnkPolyFunc2(c, m);
	c.V0 = 26u;
	a.WriteU16((c.S0 + 26u), (ushort)c.V0);
	c.V0 = 412u;
	c.A0 = 224u;
	a.WriteU16((c.S0 + 14u), (ushort)c.V0);
	c.V0 = 255u;
	a.WriteU8((c.S0 + 48u), (byte)c.V0);
	a.WriteU8((c.S0 + 24u), (byte)c.V0);
	c.V0 = 64u;
	a.WriteU8((c.S0 + 25u), (byte)c.V0);
	a.WriteU8((c.S0 + 13u), (byte)c.V0);
	c.V0 = 95u;
	a.WriteU8((c.S0 + 49u), (byte)c.V0);
	a.WriteU8((c.S0 + 37u), (byte)c.V0);
	// The linked record starts with 768 at offsets 32 and 34, 224 in byte 42, and 32 at offsets 28
	// and 30. Setup then falls into the step 1 code in the same call.
	c.V0 = a.ReadU32(c.S0);
	c.V1 = 32u;
	a.WriteU8((c.S0 + 36u), (byte)c.A0);
	a.WriteU8((c.S0 + 12u), (byte)c.A0);
	a.WriteU16((c.V0 + 28u), (ushort)c.V1);
	c.V0 = a.ReadU32(c.S0);
	a.WriteU16((c.V0 + 30u), (ushort)c.V1);
	c.V0 = a.ReadU32(c.S0);
	a.WriteU8((c.V0 + 42u), (byte)c.A0);
	c.V0 = a.ReadU32(c.S0);
	a.WriteU16((c.V0 + 24u), (ushort)0);
	c.V0 = a.ReadU8((c.S0 + 43u));
	c.V1 = a.ReadU32(c.S0);
	c.V0 = c.V0 | 16u;
	a.WriteU8((c.S0 + 43u), (byte)c.V0);
	c.V0 = 768u;
	a.WriteU16((c.V1 + 34u), (ushort)c.V0);
	a.WriteU16((c.V1 + 32u), (ushort)c.V0);
	c.V1 = a.ReadU16((c.S1 + 36u));
	c.V0 = 23u;
	a.WriteU16((c.S0 + 50u), (ushort)c.V0);
	a.WriteU16((c.S0 + 38u), (ushort)c.V1);
// Step 1 copies the halfwords at 2 and 6 to the linked record. It then adds 96 to offset 32
// (mirrored into 34), 32 to offset 26, and 250 to byte 42, which as a byte subtracts 6.
L_801D2330:
	c.RA = 2149393380u;
	SoTN_rno0.func_801BAAF0(c, m);
	c.S0 = a.ReadU32((c.S1 + 124u));
	c.V0 = a.ReadU16((c.S1 + 2u));
	c.V1 = a.ReadU32(c.S0);
	a.WriteU16((c.V1 + 20u), (ushort)c.V0);
	c.V1 = a.ReadU32(c.S0);
	c.V0 = a.ReadU16((c.S1 + 6u));
	a.WriteU16((c.V1 + 10u), (ushort)c.V0);
	c.V1 = a.ReadU32(c.S0);
	c.V0 = a.ReadU16((c.V1 + 32u));
	c.V0 = c.V0 + 96u;
	a.WriteU16((c.V1 + 32u), (ushort)c.V0);
	c.V1 = a.ReadU32(c.S0);
	c.V0 = a.ReadU16((c.V1 + 32u));
	a.WriteU16((c.V1 + 34u), (ushort)c.V0);
	c.V1 = a.ReadU32(c.S0);
	c.V0 = a.ReadU8((c.V1 + 42u));
	c.V0 = c.V0 + 250u;
	a.WriteU8((c.V1 + 42u), (byte)c.V0);
	c.V1 = a.ReadU32(c.S0);
	c.V0 = a.ReadU16((c.V1 + 26u));
	c.V0 = c.V0 + 32u;
	a.WriteU16((c.V1 + 26u), (ushort)c.V0);
	c.V1 = a.ReadU32(c.S0);
	c.V0 = a.ReadU8((c.V1 + 42u));
	// Byte 42 has a floor of 64. From 224 it reaches 62 on the 27th update and is raised to 64,
	// and each later 58 is raised again.
	c.V0 = ((int)c.V0 < 64 ? 1u : 0u);
	if (c.V0 == 0) {
		c.V0 = 64u;
	} else {
		c.V0 = 64u;
		a.WriteU8((c.V1 + 42u), (byte)c.V0);
	}
	c.A0 = c.S0;
	c.RA = 2149393548u;
	RNO0_UnkPrimHelper(c, m);
	// The record is destroyed once the signed halfword at 32 reaches 3585. Starting at 768 and
	// adding 96 per update, that happens on the 30th update (3648), counting the one in the setup
	// call.
	c.V0 = a.ReadU32(c.S0);
	c.V0 = (uint)(short)a.ReadU16((c.V0 + 32u));
	c.V0 = ((int)c.V0 < 3585 ? 1u : 0u);
	if (c.V0 != 0) {
		goto L_801D2464;
	}
L_801D244C:
	c.A0 = c.S1;
	c.RA = 2149393584u;
	SoTN_rno0.DestroyEntity_rno0(c,m);
L_801D2464:
	c.RA = a.ReadU32((c.SP + 24u));
	c.S1 = a.ReadU32((c.SP + 20u));
	c.S0 = a.ReadU32((c.SP + 16u));
	c.SP = c.SP + 32u;
    return;
    }
    
}
