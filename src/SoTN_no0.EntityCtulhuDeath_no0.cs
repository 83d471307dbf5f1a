/*
 * Four routines for stage entities, each run against the emulated CPU context and working on
 * records in PSMemory through raw byte offsets. Each one saves the callee registers it uses on the
 * emulated stack and restores them before it returns. EntityCtulhuDeath_no0 sets an entity up once
 * and then, on every call, passes it to the function at 0x801C7930, destroying it when that
 * returns zero. func_801C4198_no0 builds a chain of nodes from a per-entity table in its first
 * substep, then drives each flagged node through AxeKnightUnkFunc1_no0 and returns 1 in V0 once no
 * node is flagged. func_801C4550_no0 counts a timer down by 3 and picks a random step when the
 * timer runs out.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_no0
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityCtulhuDeath_no0(CpuContext c, IMemory m)
{
	var mem = (PSMemory)m;

	// Reserves 24 bytes and saves S0 and RA, which the calls below overwrite; the last three lines
	// restore them in reverse.
	c.SP -= 24u;
	mem.WriteU32(c.SP + 16u, c.S0);
	c.S0 = c.A0;
	mem.WriteU32(c.SP + 20u, c.RA);
	// The halfword at entity+44 selects the state; it is copied to step because c.V1 is reused
	// before the second check.
	c.V1 = mem.ReadU16(c.S0 + 44u);
	uint step = c.V1;
	c.V0 = 1u;
	// State 0 runs the one-time setup and then falls through into the state-1 code in the same
	// call.
	if (step == 0u) {
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 0xA94u;
		c.RA = 0x801DAE10u;
		InitializeEntity_no0(c, m);
		c.V0 = 14u;
		mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
		c.V0 = 121u;
		mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
		c.V0 = 33486u;
		mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
		c.V0 = 8u;
		mem.WriteU8(c.S0 + 25u, (byte)c.V0);
		c.V0 = mem.ReadU16(c.S0 + 48u);
		c.V1 = 16u;
		// The halfword at +48 picks one of two setups; both put 16 in byte +108.
		if (c.V0 == 0u) {
			mem.WriteU8(c.S0 + 108u, (byte)c.V1);
			c.V0 = mem.ReadU16(c.S0 + 36u);
			c.V1 = 48u;
			mem.WriteU8(c.S0 + 24u, (byte)c.V1);
			c.V0 = c.V0 + 2u;
			// Only this path adds 2 to the halfword at +36.
			mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
		} else {
			mem.WriteU8(c.S0 + 108u, (byte)c.V1);
			// Builds the mask 0xF7FFFFFF, so the word at +52 loses only bit 27 (0x08000000).
			c.V0 = 4160684032u;
			c.V0 = c.V0 | 65535u;
			mem.WriteU8(c.S0 + 108u, (byte)c.V1);
			c.V1 = mem.ReadU32(c.S0 + 52u);
			c.A0 = 80u;
			mem.WriteU8(c.S0 + 24u, (byte)c.A0);
			c.V1 = c.V1 & c.V0;
			mem.WriteU32(c.S0 + 52u, c.V1);
		}
	}

	// Runs on every call in states 0 and 1; any other step value skips straight to the epilogue.
	if (step == 0u || step == 1u) {
		c.A0 = 0x80180000u;
		c.A0 = c.A0 + 0x245Cu;
		// Adding 0xFFFF0000 subtracts 0x10000 from the word at +4, e.g. 0x00500000 becomes
		// 0x004F0000: the upper halfword drops by one and the lower one is unchanged.
		c.V1 = 4294901760u;
		c.V0 = mem.ReadU32(c.S0 + 4u);
		c.A1 = c.S0;
		c.V0 = c.V0 + c.V1;
		mem.WriteU32(c.S0 + 4u, c.V0);
		c.RA = 0x801DAE98u;
		// Indirect call with A0 = 0x8018245C and A1 = the entity; a zero result in V0 ends the
		// entity.
		Dispatcher.Call(c, m, 0x801C7930u);
		if (c.V0 == 0u) {
			c.A0 = c.S0;
			c.RA = 0x801DAEA8u;
			DestroyEntity_no0(c, m);
		}
	}

	c.RA = mem.ReadU32(c.SP + 20u);
	c.S0 = mem.ReadU32(c.SP + 16u);
	c.SP = c.SP + 24u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void AxeKnightUnkFunc1_no0(CpuContext c, IMemory m)
{
	var mem = (PSMemory)m;

	c.SP -= 72u;
	mem.WriteU32(c.SP + 60u, c.S1);
	// S1 is a node whose first word points at the record updated here; most accesses reload that
	// pointer through S1 instead of keeping it across calls.
	c.S1 = c.A0;
	mem.WriteU32(c.SP + 64u, c.RA);
	mem.WriteU32(c.SP + 56u, c.S0);
	c.RA = 0x801DAED4u;
	// UnkPrimHelper_no0 runs first on every call, whatever state the record is in.
	UnkPrimHelper_no0(c, m);
	c.A1 = mem.ReadU32(c.S1);
	c.V1 = mem.ReadU8(c.A1 + 36u);
	c.V0 = 1u;
	// Byte +36 of the record is its state: 0 sets it up, 1 moves it, and any other value does
	// nothing further.
	if (c.V1 == 0u) {
		mem.WriteU32(c.A1 + 12u, 0u);
		c.V1 = mem.ReadU32(c.S1);
		// Setup puts 0xFFFF0000 in the word at +16 and a countdown of 256 in the halfword at +44.
		c.V0 = 4294901760u;
		mem.WriteU32(c.V1 + 16u, c.V0);
		c.V1 = mem.ReadU32(c.S1);
		c.V0 = 1u;
		mem.WriteU8(c.V1 + 36u, (byte)c.V0);
		c.V1 = mem.ReadU32(c.S1);
		c.V0 = 256u;
		mem.WriteU16(c.V1 + 44u, (ushort)c.V0);
	} else {
		c.A0 = 0x55550000u;
		if (c.V1 == c.V0) {
			c.V1 = mem.ReadU16(c.A1 + 30u);
			c.A0 = c.A0 | 0x5556u;
			c.V1 = c.V1 << 16;
			// Divides the signed halfword at +30 by 3 with the 0x55555556 multiply: HI is the
			// value times 1/3 rounded down, and subtracting the sign (-1 or 0) rounds negatives
			// toward zero, e.g. -7 gives HI = -3, then -3 - (-1) = -2.
			c.V0 = (uint)((int)c.V1 >> 16);
			long product = (long)(int)c.V0 * (long)(int)c.A0;
			c.LO = (uint)product;
			c.HI = (uint)(product >> 32);
			c.A2 = c.SP + 0x10u;
			c.A3 = 0u;
			c.V1 = (uint)((int)c.V1 >> 31);
			c.A0 = (uint)(short)mem.ReadU16(c.A1 + 20u);
			c.A1 = mem.ReadU16(c.A1 + 10u);
			c.V0 = c.HI;
			c.V0 = c.V0 - c.V1;
			c.A1 = c.A1 + c.V0;
			c.A1 = c.A1 << 16;
			c.V0 = 2147745792u;
			c.V0 = mem.ReadU32(c.V0 - 0x3844u);
			c.A1 = (uint)((int)c.A1 >> 16);
			c.RA = 0x801DAF74u;
			// Calls the function whose address is stored at 0x8003C7BC with A0 = signed +20, A1 =
			// +10 plus a third of +30 (sign-extended from 16 bits), and A2 = a scratch area at
			// SP+16 that the call fills.
			Dispatcher.Call(c, m, c.V0);
			c.V0 = mem.ReadU32(c.SP + 16u);
			c.V0 = c.V0 & 1u;
			// When bit 0 of the first result word is set, the halfword the call left at SP+40 is
			// added to +10 and the word at +16 is reflected.
			if (c.V0 != 0u) {
				c.A0 = mem.ReadU32(c.S1);
				c.V1 = mem.ReadU16(c.SP + 40u);
				c.V0 = mem.ReadU16(c.A0 + 10u);
				c.V0 = c.V0 + c.V1;
				mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
				c.V1 = mem.ReadU32(c.S1);
				c.V0 = mem.ReadU32(c.V1 + 16u);
				// If the signed word at +16 is below 16384, the countdown is forced to 1 so that
				// the decrement below reaches zero in this same call.
				c.V0 = (uint)((int)c.V0 < 16384 ? 1 : 0);
				if (c.V0 == 0u) {
					c.V0 = 1u;
				} else {
					c.V0 = 1u;
					mem.WriteU16(c.V1 + 44u, (ushort)c.V0);
					c.V1 = mem.ReadU32(c.S1);
				}
				c.V0 = mem.ReadU32(c.V1 + 16u);
				// Negates +16 and then subtracts half of it, truncated toward zero, which halves
				// its size: 0x10000 becomes -65536, then -65536 - (-32768) = -32768.
				c.V0 = 0u - c.V0;
				mem.WriteU32(c.V1 + 16u, c.V0);
				c.A0 = mem.ReadU32(c.S1);
				c.V1 = mem.ReadU32(c.A0 + 16u);
				c.V0 = c.V1 >> 31;
				c.V0 = c.V1 + c.V0;
				c.V0 = (uint)((int)c.V0 >> 1);
				c.V1 = c.V1 - c.V0;
				mem.WriteU32(c.A0 + 16u, c.V1);
			}
			c.V1 = mem.ReadU32(c.S1);
			c.V0 = mem.ReadU32(c.V1 + 16u);
			// Adds 0x1800 to +16 on every state-1 call, whether or not bit 0 was set.
			c.V0 = c.V0 + 0x1800u;
			mem.WriteU32(c.V1 + 16u, c.V0);
			c.V1 = mem.ReadU32(c.S1);
			c.V0 = mem.ReadU16(c.V1 + 44u);
			c.V0 = c.V0 - 1u;
			mem.WriteU16(c.V1 + 44u, (ushort)c.V0);
			c.V0 = mem.ReadU32(c.S1);
			c.V0 = (uint)(short)mem.ReadU16(c.V0 + 44u);
			// At zero it allocates an entity from 0x8007D858 to 0x8007EFD8; if none is returned
			// the copy is skipped, but the call with 1621 and UnkPolyFunc0_no0 still run.
			if (c.V0 == 0u) {
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 0x27A8u;
				c.A1 = c.A0 + 0x1780u;
				c.RA = 0x801DB054u;
				AllocEntity_no0(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u) {
					c.A0 = 2u;
				} else {
					c.A0 = 2u;
					c.A1 = c.S0;
					c.RA = 0x801DB068u;
					// Called with A0 = 2 and A1 = the new entity; afterwards the record's +20 and
					// +10 are copied to the new entity's +2 and +6, and its +48 is cleared.
					CreateEntityFromCurrentEntity_no0(c, m);
					c.V0 = mem.ReadU32(c.S1);
					c.V0 = mem.ReadU16(c.V0 + 20u);
					mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
					c.V0 = mem.ReadU32(c.S1);
					c.V0 = mem.ReadU16(c.V0 + 10u);
					mem.WriteU16(c.S0 + 48u, (ushort)0);
					mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
				}
				c.A0 = 1621u;
				c.RA = 0x801DB098u;
				Dispatcher.Call(c, m, 0x801CC658u);
				c.A0 = c.S1;
				c.RA = 0x801DB0A0u;
				UnkPolyFunc0_no0(c, m);
			}
		}
	}

	c.RA = mem.ReadU32(c.SP + 64u);
	c.S1 = mem.ReadU32(c.SP + 60u);
	c.S0 = mem.ReadU32(c.SP + 56u);
	c.SP = c.SP + 72u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C4198_no0(CpuContext c, IMemory m)
{
	var mem = (PSMemory)m;

	c.SP -= 72u;
	mem.WriteU32(c.SP + 56u, c.S2);
	c.S2 = c.A0;
	mem.WriteU32(c.SP + 64u, c.RA);
	mem.WriteU32(c.SP + 60u, c.S3);
	mem.WriteU32(c.SP + 52u, c.S1);
	mem.WriteU32(c.SP + 48u, c.S0);
	// Halfword +46 is a substep: 0 builds the chain, 1 updates it, and any other value returns 0.
	c.V1 = mem.ReadU16(c.S2 + 46u);
	c.V0 = 1u;
	if (c.V1 == 0u) {
		c.V0 = (uint)(short)mem.ReadU16(c.S2 + 86u);
		c.A0 = 4u;
		c.V0 = c.V0 << 2;
		c.At = 0x801C0000u;
		c.At = c.At + c.V0;
		// Loads a table pointer from the word array at 0x801BEBB0 (0x801C0000 - 5200), indexed by
		// the signed halfword at +86.
		c.S0 = mem.ReadU32(c.At - 5200u);
		c.S3 = 0x80180000u;
		// S3 is the halfword at 0x80180C02, a base that is added to each record's value written to
		// +14.
		c.S3 = mem.ReadU16(c.S3 + 3074u);
		c.A1 = (uint)(short)mem.ReadU16(c.S0);
		c.V0 = 2147745792u;
		c.V0 = mem.ReadU32(c.V0 - 14408u);
		c.A1 = c.A1 << 1;
		c.RA = 0x801DB12Cu;
		// Calls the function stored at 0x8003C7B8 with A0 = 4 and A1 = twice the table's first
		// halfword; if the signed 16-bit result is -1, the method returns 1 without building
		// anything.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.A0 == c.V0) {
			c.V0 = c.A0 << 1;
			c.V0 = 1u;
		} else {
			// Computes ((i*3*4)+i)*4 = 52*i and adds it to 0x80086FEC, e.g. index 2 gives
			// 0x80087054.
			c.V0 = c.A0 << 1;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A0;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.S1 = c.V0 + c.V1;
			c.S0 = c.S0 + 2u;
			c.V0 = mem.ReadU32(c.S2 + 52u);
			c.V1 = 8388608u;
			// Stores the index at +100 and the chain head at +132, and sets bit 23 (0x800000) of
			// the word at +52.
			mem.WriteU32(c.S2 + 100u, c.A0);
			mem.WriteU32(c.S2 + 132u, c.S1);
			c.V0 = c.V0 | c.V1;
			mem.WriteU32(c.S2 + 52u, c.V0);
			if (c.S1 != 0u) {
				// Each pass fills one node from a 22-byte record: the first halfword is skipped
				// and the next ten are read in order, the last four read as their low bytes.
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = c.S1;
					c.RA = 0x801DB184u;
					UnkPolyFunc2_no0(c, m);
					c.V0 = mem.ReadU32(c.S1);
					c.V1 = mem.ReadU16(c.S2 + 2u);
					mem.WriteU16(c.V0 + 20u, (ushort)c.V1);
					c.V0 = mem.ReadU16(c.S2 + 20u);
					// A nonzero entity+20 mirrors the node: record offsets are subtracted from
					// node +20 instead of added.
					if (c.V0 == 0u) {
						c.S0 = c.S0 + 2u;
						c.V0 = mem.ReadU32(c.S1);
						c.A0 = mem.ReadU16(c.S0);
						c.V1 = mem.ReadU16(c.V0 + 20u);
						c.S0 = c.S0 + 2u;
						c.V1 = c.V1 + c.A0;
					} else {
						c.S0 = c.S0 + 2u;
						c.V0 = mem.ReadU32(c.S1);
						c.A0 = mem.ReadU16(c.S0);
						c.V1 = mem.ReadU16(c.V0 + 20u);
						c.S0 = c.S0 + 2u;
						c.V1 = c.V1 - c.A0;
					}
					mem.WriteU16(c.V0 + 20u, (ushort)c.V1);
					c.A0 = mem.ReadU16(c.S0);
					c.S0 = c.S0 + 2u;
					c.V0 = mem.ReadU16(c.S2 + 6u);
					c.V1 = mem.ReadU32(c.S1);
					c.V0 = c.V0 + c.A0;
					mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
					c.V1 = mem.ReadU32(c.S1);
					c.V0 = mem.ReadU16(c.S0);
					mem.WriteU16(c.V1 + 28u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S2 + 20u);
					if (c.V0 == 0u) {
						c.S0 = c.S0 + 2u;
						c.A0 = mem.ReadU32(c.S1);
						c.V0 = mem.ReadU16(c.A0 + 28u);
						c.V0 = c.V0 << 16;
						c.V1 = (uint)((int)c.V0 >> 16);
						c.V0 = c.V0 >> 31;
						c.V1 = c.V1 + c.V0;
						c.V0 = mem.ReadU16(c.A0 + 20u);
						c.V1 = (uint)((int)c.V1 >> 1);
						// Then half of the signed value at +28, truncated toward zero, shifts +20
						// as well: 9 moves it by 4 and -9 by -4.
						c.V0 = c.V0 + c.V1;
					} else {
						c.S0 = c.S0 + 2u;
						c.A0 = mem.ReadU32(c.S1);
						c.V0 = mem.ReadU16(c.A0 + 28u);
						c.V0 = c.V0 << 16;
						c.V1 = (uint)((int)c.V0 >> 16);
						c.V0 = c.V0 >> 31;
						c.V1 = c.V1 + c.V0;
						c.V0 = mem.ReadU16(c.A0 + 20u);
						c.V1 = (uint)((int)c.V1 >> 1);
						c.V0 = c.V0 - c.V1;
					}
					mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
					c.V1 = mem.ReadU32(c.S1);
					c.V0 = mem.ReadU16(c.S0);
					mem.WriteU16(c.V1 + 30u, (ushort)c.V0);
					c.A0 = mem.ReadU32(c.S1);
					c.V0 = mem.ReadU16(c.A0 + 30u);
					c.S0 = c.S0 + 2u;
					c.V0 = c.V0 << 16;
					c.V1 = (uint)((int)c.V0 >> 16);
					c.V0 = c.V0 >> 31;
					c.V1 = c.V1 + c.V0;
					c.V0 = mem.ReadU16(c.A0 + 10u);
					c.V1 = (uint)((int)c.V1 >> 1);
					c.V0 = c.V0 + c.V1;
					mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
					c.V0 = mem.ReadU16(c.S0);
					c.V1 = c.S3 + c.V0;
					mem.WriteU16(c.S1 + 14u, (ushort)c.V1);
					c.V0 = mem.ReadU16(c.S2 + 48u);
					if (c.V0 == 0u) {
						c.S0 = c.S0 + 2u;
					} else {
						c.S0 = c.S0 + 2u;
						// When entity+48 is nonzero, the value at +14 is raised by 2.
						c.V0 = c.V1 + 2u;
						mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
					}
					c.V1 = mem.ReadU16(c.S2 + 90u);
					c.V0 = mem.ReadU16(c.S0);
					c.S0 = c.S0 + 2u;
					c.V1 = c.V1 + c.V0;
					c.A0 = c.V1 & 1u;
					c.V0 = c.A0 << 7;
					// The sum of entity+90 and the record value is split: its low 16 bits shifted
					// right by 2 go to +26, bit 0 gives A1 = 127 or 0 and bit 1 gives V1 = 127 or
					// 0; e.g. a sum of 7 gives +26 = 1 and both equal to 127.
					c.A1 = c.V0 - c.A0;
					c.V0 = c.V1 & 65535u;
					c.V0 = c.V0 >> 2;
					c.V1 = c.V1 & 2u;
					c.V1 = c.V1 >> 1;
					mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
					c.V0 = c.V1 << 7;
					c.A0 = mem.ReadU16(c.S2 + 20u);
					// Both paths read the same four bytes, but the first and third swap places
					// (+36/+12 versus +48/+24) when entity+20 is nonzero.
					if (c.A0 == 0u) {
						c.V1 = c.V0 - c.V1;
						c.V0 = mem.ReadU8(c.S0);
						c.S0 = c.S0 + 2u;
						c.V0 = c.V0 + c.A1;
						mem.WriteU8(c.S1 + 36u, (byte)c.V0);
						mem.WriteU8(c.S1 + 12u, (byte)c.V0);
						c.V0 = mem.ReadU8(c.S0);
						c.S0 = c.S0 + 2u;
						c.V0 = c.V0 + c.V1;
						mem.WriteU8(c.S1 + 25u, (byte)c.V0);
						mem.WriteU8(c.S1 + 13u, (byte)c.V0);
						c.V0 = mem.ReadU8(c.S0);
						c.S0 = c.S0 + 2u;
						c.V0 = c.V0 + c.A1;
						mem.WriteU8(c.S1 + 48u, (byte)c.V0);
						mem.WriteU8(c.S1 + 24u, (byte)c.V0);
					} else {
						c.V1 = c.V0 - c.V1;
						c.V0 = mem.ReadU8(c.S0);
						c.S0 = c.S0 + 2u;
						c.V0 = c.V0 + c.A1;
						mem.WriteU8(c.S1 + 48u, (byte)c.V0);
						mem.WriteU8(c.S1 + 24u, (byte)c.V0);
						c.V0 = mem.ReadU8(c.S0);
						c.S0 = c.S0 + 2u;
						c.V0 = c.V0 + c.V1;
						mem.WriteU8(c.S1 + 25u, (byte)c.V0);
						mem.WriteU8(c.S1 + 13u, (byte)c.V0);
						c.V0 = mem.ReadU8(c.S0);
						c.S0 = c.S0 + 2u;
						c.V0 = c.V0 + c.A1;
						mem.WriteU8(c.S1 + 36u, (byte)c.V0);
						mem.WriteU8(c.S1 + 12u, (byte)c.V0);
					}
					c.V0 = mem.ReadU8(c.S0);
					c.V0 = c.V0 + c.V1;
					mem.WriteU8(c.S1 + 49u, (byte)c.V0);
					mem.WriteU8(c.S1 + 37u, (byte)c.V0);
					c.V1 = mem.ReadU16(c.S2 + 36u);
					c.V0 = 2u;
					// Every node gets 2 at +50 and entity+36 plus 2 at +38.
					mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
					c.V1 = c.V1 + 2u;
					mem.WriteU16(c.S1 + 38u, (ushort)c.V1);
					// The next node is reached by two loads, the node's first word and then the
					// first word it points at; zero ends the chain.
					c.S1 = mem.ReadU32(c.S1);
					c.S1 = mem.ReadU32(c.S1);
					if (c.S1 == 0u) {
						break;
					}
					c.S0 = c.S0 + 2u;
				}
				c.S0 = c.S0 + 2u;
			}
			// After the build, calls 0x801CC658 with 1627, advances the substep to 1 and returns
			// 0.
			c.A0 = 1627u;
			c.RA = 0x801DB3DCu;
			Dispatcher.Call(c, m, 0x801CC658u);
			c.V0 = mem.ReadU16(c.S2 + 46u);
			c.V0 = c.V0 + 1u;
			mem.WriteU16(c.S2 + 46u, (ushort)c.V0);
			c.V0 = 0u;
		}
	} else if (c.V1 == c.V0) {
		// Substep 1 walks the chain from +132, and V1 notes whether any node had bit 3 of byte +43
		// set and was updated.
		c.V0 = 0u;
		c.S1 = mem.ReadU32(c.S2 + 132u);
		c.V1 = 0u;
		if (c.S1 != 0u) {
			do {
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU8(c.S1 + 43u);
				c.V0 = c.V0 & 8u;
				if (c.V0 != 0u) {
					c.A0 = c.S1;
					c.RA = 0x801DB41Cu;
					AxeKnightUnkFunc1_no0(c, m);
					c.V1 = 1u;
				}
				c.S1 = mem.ReadU32(c.S1);
				c.S1 = mem.ReadU32(c.S1);
			} while (c.S1 != 0u);
		}
		// Returns 1 only when no node in the chain had that bit set; otherwise it returns 0.
		c.V0 = c.V1 & 255u;
		if (c.V0 != 0u) {
			c.V0 = 0u;
		} else {
			c.V0 = 0u;
			c.V0 = 1u;
		}
	} else {
		c.V0 = 0u;
	}

	c.RA = mem.ReadU32(c.SP + 64u);
	c.S3 = mem.ReadU32(c.SP + 60u);
	c.S2 = mem.ReadU32(c.SP + 56u);
	c.S1 = mem.ReadU32(c.SP + 52u);
	c.S0 = mem.ReadU32(c.SP + 48u);
	c.SP = c.SP + 72u;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801C4550_no0(CpuContext c, IMemory m)
{
	var mem = (PSMemory)m;

	c.A0 = 2147942400u;
	// Loads the entity pointer stored at 0x8006C3B8 (0x80070000 - 15432).
	c.A0 = mem.ReadU32(c.A0 - 15432u);
	c.SP -= 32u;
	mem.WriteU32(c.SP + 24u, c.RA);
	// The signed halfword at +130 is a timer: above 0 it drops by 3 per call, and at 0 or below a
	// new step is chosen and the timer resets to 256.
	c.V0 = (uint)(short)mem.ReadU16(c.A0 + 130u);
	if ((int)c.V0 <= 0) {
		c.V1 = c.V0;
		c.RA = 0x801DB4A4u;
		// The low 3 bits of Random_no0 index an 8-byte step table at 0x801825AC, and the chosen
		// byte goes to SetStep_no0 in A0.
		Random_no0(c, m);
		c.V0 = c.V0 & 7u;
		c.At = 0x80180000u;
		c.At = c.At + c.V0;
		c.A0 = mem.ReadU8(c.At + 9644u);
		c.RA = 0x801DB4BCu;
		SetStep_no0(c, m);
		c.V1 = 2147942400u;
		// The pointer is reloaded because A0 now holds the step number.
		c.V1 = mem.ReadU32(c.V1 - 15432u);
		c.V0 = 256u;
		mem.WriteU16(c.V1 + 130u, (ushort)c.V0);
	} else {
		c.V1 = c.V0;
		c.V0 = c.V1 - 3u;
		// Starting from 256, the 86th call leaves -2 (stored as 0xFFFE), and the 87th call picks
		// the next step.
		mem.WriteU16(c.A0 + 130u, (ushort)c.V0);
	}

	c.RA = mem.ReadU32(c.SP + 24u);
	c.SP = c.SP + 32u;
}
}
