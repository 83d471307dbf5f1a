/*
 * Shows a number as a chain of digit sprites above an entity, and spawns entities from layout
 * records. RNO4_EntityDamageDisplay keeps its state in the entity passed in A0. The u16 at +44
 * picks setup (0) or countdown (1), +46 counts setup attempts, and +48 holds the value whose low
 * 14 bits are split into decimal digits at +128..+131. Setup gets a chain of 52-byte records and
 * stores its index at +100, and the countdown reuses that index to resize and reposition the
 * records until the timer at +132 runs out. The two range routines first run a hook, then check a
 * layout record against a window and its type bits before RNO4_CreateEntityFromLayout fills a
 * 188-byte slot from it.
 */
using System.Runtime.CompilerServices;

namespace Recompiled { 

public static partial class SoTN_rno4 {

/// <summary>
/// Works on the entity in A0, which S0 holds throughout. Only step values 0 and 1 at +44 do any
/// work; any other step goes straight to the restore. S0, S1, S2 and RA are saved at SP+16..28, and
/// every path leaves through the shared restore at the end.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO4_EntityDamageDisplay(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
	var a = (ZalriVel.Runtime.Memory.PSMemory) m;
	c.SP = (uint)(c.SP - 32u);
	a.WriteU32((uint)(c.SP + 16u), c.S0);
	c.S0 = c.A0;
	a.WriteU32((uint)(c.SP + 28u), c.RA);
	a.WriteU32((uint)(c.SP + 24u), c.S2);
	a.WriteU32((uint)(c.SP + 20u), c.S1);
	// While the u16 at +136 is nonzero, the words at +0 and +4 are reloaded from two global words
	// on each call. The +4 copy is lowered by 0x100000, since adding 0xFFF00000 wraps modulo 2^32.
	c.V0 = a.ReadU16((uint)(c.S0 + 136u));
	if (c.V0 == 0) {
		c.V1 = 4293918720u;
		goto L0;
	}
	c.V1 = 4293918720u;
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32((uint)(c.V0 + 13272u));
	a.WriteU32((uint)(c.S0 + 0u), c.V0);
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32((uint)(c.V0 + 13276u));
	c.V0 = (uint)(c.V0 + c.V1);
	a.WriteU32((uint)(c.S0 + 4u), c.V0);
	L0:;
	// Step dispatch: 0 goes to setup, 1 to the countdown, and anything else to the restore.
	c.V1 = a.ReadU16((uint)(c.S0 + 44u));
	if (c.V1 == 0) {
		c.V0 = 1u;
		goto L2;
	}
	c.V0 = 1u;
	if (c.V1 == c.V0) {
		c.V0 = 65535u;
		goto L1;
	}
	c.V0 = 65535u;
	goto L9;
	L2:;
	// Setup sub-step at +46: 9 destroys the entity, any other nonzero value skips the digit split
	// and only retries the record request, and 0 does the first-time work.
	c.V1 = a.ReadU16((uint)(c.S0 + 46u));
	c.V0 = 9u;
	if (c.V1 == c.V0) {
		goto L3;
	}
	// S1 keeps the value from +48. S2 points at the u16 at +126, which counts the digits shown.
	c.S1 = a.ReadU16((uint)(c.S0 + 48u));
	if (c.V1 != 0) {
		c.S2 = (uint)(c.S0 + 126u);
		goto L4;
	}
	c.S2 = (uint)(c.S0 + 126u);
	c.A0 = 2149056512u;
	c.A0 = (uint)(c.A0 + 2876u);
	c.RA = 2149365704u;
	RNO4_InitializeEntity(c, m);
	c.V1 = c.S1 & 65535u;
	c.V0 = 49152u;
	// The exact value 0xC000 shows no digits. It only adds one to +124 and goes straight to the
	// record request.
	if (c.V1 == c.V0) {
		a.WriteU16((uint)(c.S0 + 44u), (ushort)0u);
		goto L5;
	}
	a.WriteU16((uint)(c.S0 + 44u), (ushort)0u);
	c.V0 = 274857984u;
	c.V0 = (uint)(c.V0 | 19923u);
	// Takes the low 14 bits; the top two bits are flags. Taking the high word of the product with
	// 0x10624DD3 and shifting it right by 6 gives the quotient by 1000, so 1234 gives 1.
	c.A2 = c.S1 & 16383u;
	{
	ulong _dmop_22W_0x8001874c_p = (ulong)c.A2 * (ulong)c.V0;
	c.LO = (uint)_dmop_22W_0x8001874c_p;
	c.HI = (uint)(_dmop_22W_0x8001874c_p >> 32);
	}
	c.V0 = c.HI;
	c.A0 = c.V0 >> 6;
	c.A1 = c.A0 & 65535u;
	// A nonzero thousands digit is shown, so both +124 and +126 go up by one.
	if (c.A1 == 0) {
		c.V0 = c.A1 << 5;
		goto L6;
	}
	c.V0 = c.A1 << 5;
	c.V0 = a.ReadU16((uint)(c.S0 + 124u));
	c.V1 = a.ReadU16((uint)(c.S0 + 126u));
	c.V0 = (uint)(c.V0 + 1u);
	c.V1 = (uint)(c.V1 + 1u);
	a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
	a.WriteU16((uint)(c.S0 + 126u), (ushort)c.V1);
	c.V0 = c.A1 << 5;
	L6:;
	// Builds 1000·q as ((32q − q)·4 + q)·8, so T0 becomes the remainder; for 1234, T0 = 234.
	c.V0 = (uint)(c.V0 - c.A1);
	c.V0 = c.V0 << 2;
	c.V0 = (uint)(c.V0 + c.A1);
	c.V0 = c.V0 << 3;
	c.T0 = (uint)(c.A2 - c.V0);
	// The high word of the product with 0x51EB851F, shifted right by 5, is the quotient by 100, so
	// 234 gives 2.
	c.V1 = 1374355456u;
	c.V1 = (uint)(c.V1 | 34079u);
	c.V0 = c.T0 & 65535u;
	{
	ulong _dmop_36W_0x800187d8_p = (ulong)c.V0 * (ulong)c.V1;
	c.LO = (uint)_dmop_36W_0x800187d8_p;
	c.HI = (uint)(_dmop_36W_0x800187d8_p >> 32);
	}
	// Stores the thousands digit at +128; the hundreds, tens and ones digits follow at +129, +130
	// and +131.
	a.WriteU8((uint)(c.S0 + 128u), (byte)c.A0);
	c.V0 = c.HI;
	c.A0 = c.V0 >> 5;
	c.V0 = c.A0 & 65535u;
	// The hundreds digit is counted when it is nonzero or when a higher digit was already shown
	// (+126 nonzero). Only leading zeros are dropped: 205 shows 2, 0, 5, and 5 shows one digit.
	if (c.V0 == 0) {
		c.V0 = a.ReadU16((uint)(c.S0 + 126u));
		if (c.V0 == 0) {
			c.V1 = c.A0 & 65535u;
			goto L7;
		}
		c.V1 = c.A0 & 65535u;
	}
	c.V0 = a.ReadU16((uint)(c.S0 + 124u));
	c.V1 = a.ReadU16((uint)(c.S0 + 126u));
	c.V0 = (uint)(c.V0 + 1u);
	c.V1 = (uint)(c.V1 + 1u);
	a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
	a.WriteU16((uint)(c.S0 + 126u), (ushort)c.V1);
	c.V1 = c.A0 & 65535u;
	L7:;
	// Subtracts 100·q, built as ((3q)·8 + q)·4, which leaves the last two digits in T0.
	c.V0 = c.V1 << 1;
	c.V0 = (uint)(c.V0 + c.V1);
	c.V0 = c.V0 << 3;
	c.V0 = (uint)(c.V0 + c.V1);
	c.V0 = c.V0 << 2;
	c.T0 = (uint)(c.T0 - c.V0);
	// The high word of the product with 0xCCCCCCCD, shifted right by 3, is the tens digit, so 34
	// gives 3.
	c.V1 = 3435921408u;
	c.V1 = (uint)(c.V1 | 52429u);
	c.V0 = c.T0 & 65535u;
	{
	ulong _dmop_62W_0x80018864_p = (ulong)c.V0 * (ulong)c.V1;
	c.LO = (uint)_dmop_62W_0x80018864_p;
	c.HI = (uint)(_dmop_62W_0x80018864_p >> 32);
	}
	a.WriteU8((uint)(c.S0 + 129u), (byte)c.A0);
	c.V0 = c.HI;
	c.A0 = c.V0 >> 3;
	c.V0 = c.A0 & 65535u;
	// The tens digit follows the same rule: it is counted when nonzero or when +126 already shows
	// a digit.
	if (c.V0 == 0) {
		c.V0 = a.ReadU16((uint)(c.S2 + 0u));
		if (c.V0 == 0) {
			goto L8;
		}
	}
	c.V0 = a.ReadU16((uint)(c.S0 + 124u));
	c.V0 = (uint)(c.V0 + 1u);
	a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
	c.V0 = a.ReadU16((uint)(c.S2 + 0u));
	c.V0 = (uint)(c.V0 + 1u);
	a.WriteU16((uint)(c.S2 + 0u), (ushort)c.V0);
	L8:;
	// The ones digit is always shown, so both counters rise once more; 205 ends with +126 = 3.
	c.V0 = a.ReadU16((uint)(c.S0 + 124u));
	c.V1 = c.A0 & 65535u;
	a.WriteU8((uint)(c.S0 + 130u), (byte)c.A0);
	c.V0 = (uint)(c.V0 + 1u);
	a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
	// T0 minus 10·q leaves the ones digit.
	c.V0 = c.V1 << 2;
	c.V0 = (uint)(c.V0 + c.V1);
	c.V0 = c.V0 << 1;
	c.T0 = (uint)(c.T0 - c.V0);
	c.V1 = a.ReadU16((uint)(c.S2 + 0u));
	// Flag 0x4000 adds one more to +124 only. This reserves a record for a leading glyph without
	// changing the digit count in +126.
	c.V0 = c.S1 & 16384u;
	c.V1 = (uint)(c.V1 + 1u);
	a.WriteU16((uint)(c.S2 + 0u), (ushort)c.V1);
	if (c.V0 == 0) {
		a.WriteU8((uint)(c.S0 + 131u), (byte)c.T0);
		goto L4;
	}
	a.WriteU8((uint)(c.S0 + 131u), (byte)c.T0);
	L5:;
	c.V0 = a.ReadU16((uint)(c.S0 + 124u));
	c.V0 = (uint)(c.V0 + 1u);
	a.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
	L4:;
	// Calls the pointer stored in a global word with A0 = 4 and A1 = the count from +124. The
	// sign-extended 16-bit result is a record index. A result of 0 only bumps +46, so after nine
	// zero results in a row the next call destroys the entity.
	c.V0 = 2147745792u;
	c.V0 = a.ReadU32((uint)(c.V0 - 14408u));
	c.A1 = a.ReadU16((uint)(c.S0 + 124u));
	c.A0 = 4u;
	c.RA = 2149366096u;
	ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
	c.V0 = c.V0 << 16;
	c.A0 = (uint)(((int)c.V0) >> 16);
	if (c.A0 == 0) {
		c.V0 = c.A0 << 1;
		goto L11;
	}
	// Record address is the table base plus index·52, computed as ((3i)·4 + i)·4; index 2 lands
	// 104 bytes in.
	c.V0 = c.A0 << 1;
	c.V0 = (uint)(c.V0 + c.A0);
	c.V0 = c.V0 << 2;
	c.V0 = (uint)(c.V0 + c.A0);
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936u;
	c.V1 = (uint)(c.V1 + 28652u);
	c.A3 = (uint)(c.V0 + c.V1);
	c.T2 = 0u;
	// Keeps the index at +100 for the countdown and sets bit 0x800000 in the word at +52.
	c.V0 = a.ReadU32((uint)(c.S0 + 52u));
	c.V1 = 8388608u;
	a.WriteU32((uint)(c.S0 + 100u), c.A0);
	c.A0 = 4u;
	c.V0 = c.V0 | c.V1;
	a.WriteU32((uint)(c.S0 + 52u), c.V0);
	// A0 = 4 − digit count points at the first shown digit byte, so a count of 3 starts at +129.
	// T0 = −2·count is the first x offset and steps by 4, so three digits sit at −6, −2 and 2.
	c.V1 = a.ReadU16((uint)(c.S2 + 0u));
	c.V0 = a.ReadU16((uint)(c.S2 + 0u));
	c.A0 = (uint)(c.A0 - c.V1);
	c.V0 = c.V0 << 1;
	if (c.A3 == 0) {
		c.T0 = (uint)(0u - c.V0);
		goto L12;
	}
	c.T0 = (uint)(0u - c.V0);
	// T5 and V1 keep the value's flag bits, T3 and T4 are constants written into every record, and
	// T2 counts the passes made.
	c.T5 = c.S1 & 49152u;
	c.T1 = 74u;
	c.A2 = 82u;
	c.T3 = 5u;
	c.T4 = 4294967280u;
	c.V1 = c.S1 & 16384u;
	c.V0 = c.T2 & 65535u;
	while (true) {
	ZalriVel.Runtime.Interrupts.Poll(c, m);
	// Every pass after the first writes a digit.
	if (c.V0 != 0) {
		c.V0 = 49152u;
		goto L10;
	}
	c.V0 = 49152u;
	// When both flag bits are set (0xC000), the first record gets a fixed glyph layout and the
	// chain advances.
	if (c.T5 != c.V0) {
		c.T2 = (uint)(c.T2 + 1u);
		goto L15;
	}
	c.T2 = (uint)(c.T2 + 1u);
	c.V0 = 67u;
	a.WriteU8((uint)(c.A3 + 36u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 12u), (byte)c.V0);
	c.V0 = 89u;
	a.WriteU8((uint)(c.A3 + 48u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 24u), (byte)c.V0);
	c.V0 = 11u;
	a.WriteU8((uint)(c.A3 + 25u), (byte)c.T1);
	a.WriteU8((uint)(c.A3 + 13u), (byte)c.T1);
	a.WriteU8((uint)(c.A3 + 49u), (byte)c.A2);
	a.WriteU8((uint)(c.A3 + 37u), (byte)c.A2);
	a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
	a.WriteU16((uint)(c.A3 + 30u), (ushort)c.T3);
	a.WriteU16((uint)(c.A3 + 16u), (ushort)0u);
	a.WriteU16((uint)(c.A3 + 18u), (ushort)c.T4);
	goto L13;
	L15:;
	// With neither flag bit set, A3 is not advanced, so the first record is used again for the
	// first digit on the next pass. With 0x4000 set, a second fixed glyph layout is written
	// instead.
	if (c.V1 == 0) {
		c.V0 = 32u;
		goto L14;
	}
	c.V0 = 32u;
	a.WriteU8((uint)(c.A3 + 36u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 12u), (byte)c.V0);
	c.V0 = 66u;
	a.WriteU8((uint)(c.A3 + 48u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 24u), (byte)c.V0);
	c.V0 = 17u;
	a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
	c.V0 = 4294967272u;
	a.WriteU8((uint)(c.A3 + 25u), (byte)c.T1);
	a.WriteU8((uint)(c.A3 + 13u), (byte)c.T1);
	a.WriteU8((uint)(c.A3 + 49u), (byte)c.A2);
	a.WriteU8((uint)(c.A3 + 37u), (byte)c.A2);
	a.WriteU16((uint)(c.A3 + 30u), (ushort)c.T3);
	a.WriteU16((uint)(c.A3 + 16u), (ushort)0u);
	a.WriteU16((uint)(c.A3 + 18u), (ushort)c.V0);
	goto L13;
	L10:;
	// Digit record: x offset from T0 and y offset −16. Half sizes at +28/+30 are 3 and 5 when flag
	// 0x4000 is set, and 23 and 0 otherwise.
	a.WriteU16((uint)(c.A3 + 16u), (ushort)c.T0);
	if (c.V1 == 0) {
		a.WriteU16((uint)(c.A3 + 18u), (ushort)c.T4);
		goto L16;
	}
	a.WriteU16((uint)(c.A3 + 18u), (ushort)c.T4);
	c.V0 = 3u;
	a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
	a.WriteU16((uint)(c.A3 + 30u), (ushort)c.T3);
	goto L17;
	L16:;
	c.V0 = 23u;
	a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
	a.WriteU16((uint)(c.A3 + 30u), (ushort)0u);
	L17:;
	// Reads the digit at entity +128 + A0. Digit d writes 8d+24 into +12/+36 and 8d+30 into
	// +24/+48, while digit 0 uses 104 and 110.
	c.V0 = c.A0 & 65535u;
	c.V0 = (uint)(c.S0 + c.V0);
	c.V0 = a.ReadU8((uint)(c.V0 + 128u));
	if (c.V0 == 0) {
		c.V0 = c.V0 << 3;
		goto L18;
	}
	c.V0 = c.V0 << 3;
	c.A1 = (uint)(c.V0 + 24u);
	c.V0 = (uint)(c.V0 + 30u);
	a.WriteU8((uint)(c.A3 + 36u), (byte)c.A1);
	a.WriteU8((uint)(c.A3 + 12u), (byte)c.A1);
	goto L19;
	L18:;
	c.V0 = 104u;
	a.WriteU8((uint)(c.A3 + 36u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 12u), (byte)c.V0);
	c.V0 = 110u;
	L19:;
	a.WriteU8((uint)(c.A3 + 48u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 24u), (byte)c.V0);
	// Moves to the next x slot and the next digit byte.
	c.T0 = (uint)(c.T0 + 4u);
	c.A0 = (uint)(c.A0 + 1u);
	c.V0 = 64u;
	a.WriteU8((uint)(c.A3 + 25u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 13u), (byte)c.V0);
	c.V0 = 73u;
	a.WriteU8((uint)(c.A3 + 49u), (byte)c.V0);
	a.WriteU8((uint)(c.A3 + 37u), (byte)c.V0);
	L13:;
	// These fields are written for every record, glyph or digit, before following the link at +0.
	// A zero link ends the loop.
	c.V0 = 26u;
	a.WriteU16((uint)(c.A3 + 26u), (ushort)c.V0);
	c.V0 = 504u;
	a.WriteU16((uint)(c.A3 + 38u), (ushort)c.V0);
	c.V0 = 8u;
	a.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
	c.A3 = a.ReadU32((uint)(c.A3 + 0u));
	L14:;
	if (c.A3 == 0) {
		goto L20;
	}
	c.V0 = c.T2 & 65535u;
	}
	L20:;
	c.V0 = c.T2 & 65535u;
	L12:;
	// Ends setup: the sub-step is reset, the timer at +132 is set to 64 and the step goes to 1.
	// The following increment leaves +46 at 1.
	c.V0 = a.ReadU16((uint)(c.S0 + 44u));
	c.V1 = 64u;
	a.WriteU16((uint)(c.S0 + 46u), (ushort)0u);
	a.WriteU16((uint)(c.S0 + 132u), (ushort)c.V1);
	c.V0 = (uint)(c.V0 + 1u);
	a.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
	L11:;
	c.V0 = a.ReadU16((uint)(c.S0 + 46u));
	c.V0 = (uint)(c.V0 + 1u);
	a.WriteU16((uint)(c.S0 + 46u), (ushort)c.V0);
	goto L9;
	L1:;
	// Adding 0xFFFF to the u16 timer takes one off it. At 0 the entity is destroyed, so the
	// display lasts 64 calls after setup.
	c.V1 = a.ReadU16((uint)(c.S0 + 132u));
	c.A0 = (uint)(c.V1 + c.V0);
	c.V0 = c.A0;
	a.WriteU16((uint)(c.S0 + 132u), (ushort)c.V0);
	c.V0 = c.V0 & 65535u;
	if (c.V0 != 0) {
		goto L21;
	}
	L3:;
	c.A0 = c.S0;
	c.RA = 2149366636u;
	DestroyEntity_rno4(c, m);
	goto L9;
	L21:;
	// Recomputes the chain head from the index saved at +100, 52 bytes per index.
	c.V1 = a.ReadU32((uint)(c.S0 + 100u));
	c.V0 = c.V1 << 1;
	c.V0 = (uint)(c.V0 + c.V1);
	c.V0 = c.V0 << 2;
	c.V0 = (uint)(c.V0 + c.V1);
	c.V0 = c.V0 << 2;
	c.V1 = 2148007936u;
	c.V1 = (uint)(c.V1 + 28652u);
	c.A3 = (uint)(c.V0 + c.V1);
	// Table index = (bits 15 and 14 of +48 as 4 and 2) | (timer & 1), so the u16 copied into +14
	// of each record alternates between two entries on each call. Flag 0x4000 with an odd timer
	// picks entry 3.
	c.V1 = a.ReadU16((uint)(c.S0 + 48u));
	c.V0 = c.A0 & 1u;
	c.V1 = c.V1 >> 13;
	c.V1 = c.V1 & 6u;
	c.V0 = c.V1 | c.V0;
	c.V0 = c.V0 << 1;
	c.At = 2149056512u;
	c.At = (uint)(c.At + c.V0);
	c.T0 = a.ReadU16((uint)(c.At + 7044u));
	// Indices 0 or 4 (flag 0x4000 clear) use the settling loop; 2 or 6 (0x4000 set) use the pulse
	// loop.
	if (c.V1 == 0) {
		c.V0 = 4u;
		goto L22;
	}
	c.V0 = 4u;
	if (c.V1 != c.V0) {
		if (c.A3 == 0) {
			goto L29;
		}
		c.T1 = 65535u;
		do {
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		// A timer of 60 or more grows the half sizes at +28/+30 by one per call. From 56 to 59
		// they hold, and below 56 they shrink by one.
		c.V1 = a.ReadU16((uint)(c.S0 + 132u));
		c.V0 = ((int)c.V1 < 60) ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = ((int)c.V1 < 56) ? 1u : 0u;
			goto L24;
		}
		c.V0 = ((int)c.V1 < 56) ? 1u : 0u;
		c.V0 = a.ReadU16((uint)(c.A3 + 28u));
		c.V1 = a.ReadU16((uint)(c.A3 + 30u));
		c.V0 = (uint)(c.V0 + 1u);
		c.V1 = (uint)(c.V1 + 1u);
		goto L25;
		L24:;
		if (c.V0 != 0) {
			goto L26;
		}
		c.V0 = a.ReadU16((uint)(c.A3 + 28u));
		c.V1 = a.ReadU16((uint)(c.A3 + 30u));
		c.V0 = (uint)(c.V0 + c.T1);
		c.V1 = (uint)(c.V1 + c.T1);
		L25:;
		a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
		a.WriteU16((uint)(c.A3 + 30u), (ushort)c.V1);
		L26:;
		// Rebuilds the corners from the entity position (+2, +6) plus the record offsets (+16,
		// +18): x−w into +8/+32, x+w into +20/+44, y−h into +10/+22 and y+h into +34/+46.
		c.V1 = a.ReadU16((uint)(c.S0 + 2u));
		c.A2 = a.ReadU16((uint)(c.S0 + 6u));
		c.V0 = a.ReadU16((uint)(c.A3 + 16u));
		c.A1 = a.ReadU16((uint)(c.A3 + 28u));
		c.A0 = a.ReadU16((uint)(c.A3 + 28u));
		c.V1 = (uint)(c.V1 + c.V0);
		c.A1 = (uint)(c.V1 - c.A1);
		c.A0 = (uint)(c.A0 + c.V1);
		c.V0 = a.ReadU16((uint)(c.A3 + 18u));
		c.V1 = a.ReadU16((uint)(c.A3 + 30u));
		a.WriteU16((uint)(c.A3 + 14u), (ushort)c.T0);
		a.WriteU16((uint)(c.A3 + 32u), (ushort)c.A1);
		a.WriteU16((uint)(c.A3 + 8u), (ushort)c.A1);
		a.WriteU16((uint)(c.A3 + 44u), (ushort)c.A0);
		a.WriteU16((uint)(c.A3 + 20u), (ushort)c.A0);
		c.A2 = (uint)(c.A2 + c.V0);
		c.V0 = a.ReadU16((uint)(c.A3 + 30u));
		c.V1 = (uint)(c.V1 + c.A2);
		a.WriteU16((uint)(c.A3 + 46u), (ushort)c.V1);
		a.WriteU16((uint)(c.A3 + 34u), (ushort)c.V1);
		c.V0 = (uint)(c.A2 - c.V0);
		a.WriteU16((uint)(c.A3 + 22u), (ushort)c.V0);
		a.WriteU16((uint)(c.A3 + 10u), (ushort)c.V0);
		// When the timer is below 6, +50 becomes 19; otherwise it is 2.
		c.V0 = a.ReadU16((uint)(c.S0 + 132u));
		c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = 19u;
			goto L27;
		}
		c.V0 = 19u;
		c.V0 = 2u;
		L27:;
		a.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
		c.A3 = a.ReadU32((uint)(c.A3 + 0u));
		} while (c.A3 != 0);
		L29:;
		// With +136 set, the entity's words stay as reloaded at entry; otherwise the word at +4
		// drops by 0x8000.
		c.V0 = a.ReadU16((uint)(c.S0 + 136u));
		if (c.V0 != 0) {
			goto L9;
		}
		goto L23;
	}
	L22:;
	if (c.A3 == 0) {
		goto L23;
	}
	do {
		ZalriVel.Runtime.Interrupts.Poll(c, m);
		// The half width at +28 shrinks by one per call down to 3, and the half height at +30
		// grows by one up to 10.
		c.V0 = a.ReadU16((uint)(c.A3 + 28u));
		c.V0 = ((int)c.V0 < 4) ? 1u : 0u;
		if (c.V0 == 0) {
			c.V0 = a.ReadU16((uint)(c.A3 + 28u));
			c.V0 = (uint)(c.V0 - 1u);
			a.WriteU16((uint)(c.A3 + 28u), (ushort)c.V0);
		}
		c.V0 = a.ReadU16((uint)(c.A3 + 30u));
		c.V0 = ((int)c.V0 < 10) ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = a.ReadU16((uint)(c.A3 + 30u));
			c.V0 = (uint)(c.V0 + 1u);
			a.WriteU16((uint)(c.A3 + 30u), (ushort)c.V0);
		}
		// The top is y + offset − (h − 5) and the bottom adds h back, so the bottom stays at y +
		// offset + 5 as h grows. The outer x corners use ±w, and +32/+44 use a fixed ±3.
		c.A1 = a.ReadU16((uint)(c.S0 + 2u));
		c.A0 = a.ReadU16((uint)(c.S0 + 6u));
		c.V1 = a.ReadU16((uint)(c.A3 + 18u));
		c.V0 = a.ReadU16((uint)(c.A3 + 30u));
		c.A2 = a.ReadU16((uint)(c.A3 + 30u));
		a.WriteU16((uint)(c.A3 + 14u), (ushort)c.T0);
		c.A0 = (uint)(c.A0 + c.V1);
		c.V0 = (uint)(c.V0 - 5u);
		c.A0 = (uint)(c.A0 - c.V0);
		c.A2 = (uint)(c.A2 + c.A0);
		c.V0 = a.ReadU16((uint)(c.A3 + 16u));
		c.V1 = a.ReadU16((uint)(c.A3 + 28u));
		a.WriteU16((uint)(c.A3 + 22u), (ushort)c.A0);
		a.WriteU16((uint)(c.A3 + 10u), (ushort)c.A0);
		a.WriteU16((uint)(c.A3 + 46u), (ushort)c.A2);
		a.WriteU16((uint)(c.A3 + 34u), (ushort)c.A2);
		c.A1 = (uint)(c.A1 + c.V0);
		c.V0 = a.ReadU16((uint)(c.A3 + 28u));
		c.V1 = (uint)(c.A1 + c.V1);
		a.WriteU16((uint)(c.A3 + 20u), (ushort)c.V1);
		c.V0 = (uint)(c.A1 - c.V0);
		a.WriteU16((uint)(c.A3 + 8u), (ushort)c.V0);
		c.V0 = (uint)(c.A1 - 3u);
		c.A1 = (uint)(c.A1 + 3u);
		a.WriteU16((uint)(c.A3 + 32u), (ushort)c.V0);
		a.WriteU16((uint)(c.A3 + 44u), (ushort)c.A1);
		c.V0 = a.ReadU16((uint)(c.S0 + 132u));
		c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
		if (c.V0 != 0) {
			c.V0 = 19u;
			goto L28;
		}
		c.V0 = 19u;
		c.V0 = 2u;
		L28:;
		a.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
		c.A3 = a.ReadU32((uint)(c.A3 + 0u));
	} while (c.A3 != 0);
	L23:;
	// Adding 0xFFFF8000 lowers the word at +4 by 0x8000 on each call.
	c.V0 = a.ReadU32((uint)(c.S0 + 4u));
	c.V1 = 4294934528u;
	c.V0 = (uint)(c.V0 + c.V1);
	a.WriteU32((uint)(c.S0 + 4u), c.V0);
	L9:;
	c.RA = a.ReadU32((uint)(c.SP + 28u));
	c.S2 = a.ReadU32((uint)(c.SP + 24u));
	c.S1 = a.ReadU32((uint)(c.SP + 20u));
	c.S0 = a.ReadU32((uint)(c.SP + 16u));
	c.SP = (uint)(c.SP + 32u);
}

// Function signature: void RNO4_CreateEntityFromLayout(?* param_1, ushort* param_2)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO4_CreateEntityFromLayout(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
	// Fills the entity slot in A0 from the layout record in A1, after DestroyEntity_rno4 clears
	// the slot. The id is the low 10 bits of layout +4 and goes to +38. Read back from +38, it
	// selects a word in a table of 4-byte entries, which is stored at +40.
	var a = (ZalriVel.Runtime.Memory.PSMemory) m;
	c.SP = (uint)(c.SP - 32u);
	a.WriteU32((uint)(c.SP + 16u), c.S0);
	c.S0 = c.A0;
	a.WriteU32((uint)(c.SP + 20u), c.S1);
	a.WriteU32((uint)(c.SP + 24u), c.RA);
	c.S1 = c.A1;
	c.RA = 2149367280u;
	DestroyEntity_rno4(c, m);
	c.V0 = a.ReadU16((uint)(c.S1 + 4u));
	c.V0 = c.V0 & 1023u;
	a.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
	c.V0 = a.ReadU16((uint)(c.S0 + 38u));
	c.V0 = c.V0 << 2;
	c.At = 2149056512u;
	c.At = (uint)(c.At + c.V0);
	c.V0 = a.ReadU32((uint)(c.At + 2396u));
	a.WriteU32((uint)(c.S0 + 40u), c.V0);
	// Position is the layout x/y minus two global u16 values, so +2 and +6 are relative to those
	// globals.
	c.V0 = a.ReadU16((uint)(c.S1 + 0u));
	c.V1 = 2147942400u;
	c.V1 = a.ReadU16((uint)(c.V1 + 12430u));
	c.V0 = (uint)(c.V0 - c.V1);
	a.WriteU16((uint)(c.S0 + 2u), (ushort)c.V0);
	c.V0 = a.ReadU16((uint)(c.S1 + 2u));
	c.V1 = 2147942400u;
	c.V1 = a.ReadU16((uint)(c.V1 + 12434u));
	c.V0 = (uint)(c.V0 - c.V1);
	a.WriteU16((uint)(c.S0 + 6u), (ushort)c.V0);
	// Layout +8 becomes the value later read from +48. +50 takes the high byte of layout +6, and
	// +104 takes bits 10–12 of layout +4.
	c.V0 = a.ReadU16((uint)(c.S1 + 8u));
	a.WriteU16((uint)(c.S0 + 48u), (ushort)c.V0);
	c.V0 = a.ReadU16((uint)(c.S1 + 6u));
	c.V0 = c.V0 >> 8;
	a.WriteU16((uint)(c.S0 + 50u), (ushort)c.V0);
	c.V0 = a.ReadU16((uint)(c.S1 + 4u));
	c.V0 = c.V0 >> 10;
	c.V0 = c.V0 & 7u;
	a.WriteU16((uint)(c.S0 + 104u), (ushort)c.V0);
	c.RA = a.ReadU32((uint)(c.SP + 24u));
	c.S1 = a.ReadU32((uint)(c.SP + 20u));
	c.S0 = a.ReadU32((uint)(c.SP + 16u));
	c.SP = (uint)(c.SP + 32u);
}

// Function signature: void RNO4_CreateEntityWhenInVerticalRange(short* entity_layout)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO4_CreateEntityWhenInVerticalRange(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
	// PreHook.Run is given the widescreen variant first; the default body runs only when it
	// returns true.
	if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) return;
	RNO4_CreateEntityWhenInVerticalRange_Impl(c, m);
}

// Function signature: void RNO4_CreateEntityWhenInVerticalRange(short* entity_layout)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO4_CreateEntityWhenInVerticalRange_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
	// The layout record arrives in A0 and is moved to A1. It spawns only when its signed y at +2
	// lies within [global − 64, global + 288], with the lower bound clamped to 0.
	var a = (ZalriVel.Runtime.Memory.PSMemory) m;
	c.SP = (uint)(c.SP - 24u);
	c.V1 = 2147942400u;
	c.V1 = a.ReadU16((uint)(c.V1 + 12434u));
	c.A1 = c.A0;
	a.WriteU32((uint)(c.SP + 16u), c.RA);
	c.V0 = (uint)(c.V1 - 64u);
	c.A0 = c.V0;
	c.V0 = c.V0 << 16;
	if ((int)c.V0 >= 0) {
		c.A2 = (uint)(c.V1 + 288u);
		goto L0;
	}
	c.A2 = (uint)(c.V1 + 288u);
	c.A0 = 0u;
	L0:;
	// A y outside the window returns without creating anything; a global of 100 gives the window
	// 36..388.
	c.V1 = (uint)(short)a.ReadU16((uint)(c.A1 + 2u));
	c.V0 = c.A0 << 16;
	c.V0 = (uint)(((int)c.V0) >> 16);
	c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
	if (c.V0 != 0) {
		c.V0 = c.A2 << 16;
		goto L2;
	}
	c.V0 = c.A2 << 16;
	c.V0 = (uint)(((int)c.V0) >> 16);
	c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
	if (c.V0 != 0) {
		goto L2;
	}
	// The top three bits of layout +4 pick the rule: 0 spawns only into a free slot, 0xA000 always
	// spawns, and every other value, 0x8000 included, spawns nothing.
	c.V0 = a.ReadU16((uint)(c.A1 + 4u));
	c.V1 = c.V0 & 57344u;
	c.V0 = 32768u;
	if (c.V1 == c.V0) {
		c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
		goto L2;
	}
	c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
	if (c.V0 == 0) {
		if (c.V1 != 0) {
			goto L2;
		}
		goto L3;
	}
	c.V0 = 40960u;
	if (c.V1 != c.V0) {
		goto L2;
	}
	goto L5;
	L3:;
	// Slot address is the base plus (byte at layout +6)·188, built as ((3n)·16 − n)·4; slot 2 is
	// 376 bytes in.
	c.V1 = a.ReadU8((uint)(c.A1 + 6u));
	c.V0 = c.V1 << 1;
	c.V0 = (uint)(c.V0 + c.V1);
	c.V0 = c.V0 << 4;
	c.V0 = (uint)(c.V0 - c.V1);
	c.V0 = c.V0 << 2;
	c.V1 = 2147942400u;
	c.V1 = (uint)(c.V1 + 25304u);
	c.A0 = (uint)(c.V0 + c.V1);
	// A nonzero id at +38 marks the slot as taken, so rule 0 leaves it alone.
	c.V0 = a.ReadU16((uint)(c.A0 + 38u));
	if (c.V0 != 0) {
		goto L2;
	}
	goto L1;
	L5:;
	// Rule 0xA000 computes the same slot and fills it whether or not it is taken.
	c.V0 = a.ReadU8((uint)(c.A1 + 6u));
	c.A0 = c.V0 << 1;
	c.A0 = (uint)(c.A0 + c.V0);
	c.A0 = c.A0 << 4;
	c.A0 = (uint)(c.A0 - c.V0);
	c.A0 = c.A0 << 2;
	c.V0 = 2147942400u;
	c.V0 = (uint)(c.V0 + 25304u);
	c.A0 = (uint)(c.A0 + c.V0);
	L1:;
	c.RA = 2149367712u;
	RNO4_CreateEntityFromLayout(c, m);
	L2:;
	c.RA = a.ReadU32((uint)(c.SP + 16u));
	c.SP = (uint)(c.SP + 24u);
}

// Function signature: void RNO4_CreateEntityWhenInHorizontalRange(ushort* layout, bool param_2)
[MethodImpl(MethodImplOptions.NoInlining)]
public static void RNO4_CreateEntityWhenInHorizontalRange(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
	// The widescreen variant runs first, and the default routine is called only when the hook
	// returns true.
	if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) return;
	RNO4_CreateEntityWhenInHorizontalRange_Impl(c, m);
}

}
} /* namespace Recompiled */
