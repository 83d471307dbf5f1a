/*
 * Three per-call entity routines written against a register set (CpuContext) and PSMemory. Each
 * takes the entity address in A0, branches on the halfword state at +44 (zero means not yet set
 * up), and keeps the S registers and RA in a stack frame that is restored before return.
 * EntitySoulStealOrb_rcat sets up an orb and each call turns its heading toward the entity at a
 * fixed address. EntityEnemyBlood_rcat fills and then steps twelve 52-byte records in a shared
 * table. EntityRoomForeground_rcat copies a 20-byte table row into the entity and animates it.
 * Helpers are called directly or through Dispatcher.Call on function pointers read from memory,
 * with arguments in A0–A2 and results in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
	/// <summary>
	/// One call of the orb: state 0 sets it up, state 1 moves or ends it, and any other state
	/// returns unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntitySoulStealOrb_rcat(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)m;
		// Saves S0, S1 and RA in a 32-byte frame; S1 keeps the entity address across every call
		// below.
		c.SP -= 32u;
		a.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		a.WriteU32(c.SP + 24u, c.RA);
		a.WriteU32(c.SP + 16u, c.S0);
		c.V1 = a.ReadU16(c.S1 + 44u);
		if (c.V1 == 0u)
		{
			c.V0 = 1u;
		}
		else
		{
			c.V0 = 1u;
			if (c.V1 == c.V0)
			{
				c.V1 = 16u;
				goto l_00110b64;
			}
			c.V1 = 16u;
			goto l_00111124;
		}

		c.A0 = 4u;
		c.V0 = 2147745792u;
		c.V0 = a.ReadU32(c.V0 - 14408u);
		c.A1 = 1u;
		c.RA = 2149311428u;
		// Function pointer call with A0=4 and A1=1. V0 is sign-extended from 16 bits; -1 destroys
		// the orb with no setup, and any other value is used as a record index.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S0 = (uint)(((int)c.V0) >> 16);
		c.V0 = 4294967295u;
		if (c.S0 == c.V0)
		{
			goto l_00110dec;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 4024u;
		c.RA = 2149311464u;
		InitializeEntity_rcat(c, m);
		c.A0 = c.S1;
		c.A1 = 2147942400u;
		c.A1 = c.A1 + 13272u;
		// Computes index*52 with shifts and adds (3i, 12i, 13i, 52i). Index 3 gives 156, so
		// records are 52 bytes apart.
		c.V0 = c.S0 << 1;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V1 = 8u;
		c.At = 2148007936u;
		c.At = c.At + c.V0;
		a.WriteU16(c.At + 28702u, (ushort)c.V1);
		c.V0 = a.ReadU32(c.S1 + 52u);
		c.V1 = 8388608u;
		// Stores the record index at +100 so the update state finds the same record, then sets bit
		// 23 of the 32-bit flags at +52.
		a.WriteU32(c.S1 + 100u, c.S0);
		a.WriteU16(c.S1 + 84u, 0);
		c.V0 = c.V0 | c.V1;
		a.WriteU32(c.S1 + 52u, c.V0);
		c.RA = 2149311540u;
		GetAngleBetweenEntities_rcat(c, m);
		c.S0 = c.V0;
		c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
		c.A0 = 2147942400u;
		c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274u);
		// A2 is 1 when the signed halfword at +6 is below 113. V1 is 1 when +2 is below the other
		// entity's matching field. The branch makes A1 equal to A2 when V1 is 1 and to its inverse
		// otherwise, so A1 is nonzero exactly when both tests agree.
		c.A2 = ((int)c.V1 < 113) ? 1u : 0u;
		c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
		c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
		if (c.V1 == 0u)
		{
			c.A1 = c.A2 ^ 1u;
		}
		else
		{
			c.A1 = c.A2 ^ 1u;
			c.A1 = c.A2;
		}

		c.V0 = c.A1 & 65535u;
		// Random&7, doubled, picks one of eight halfwords in a table (byte offsets 0–14). That
		// value is subtracted from the angle when A1 is nonzero and added otherwise, giving the
		// starting heading at +124.
		if (c.V0 != 0u)
		{
			c.RA = 2149311604u;
			Random_rcat(c, m);
			c.V0 = c.V0 & 7u;
			c.V0 = c.V0 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU16(c.At + 8052u);
			c.V0 = c.S0 - c.V0;
		}
		else
		{
			c.RA = 2149311640u;
			Random_rcat(c, m);
			c.V0 = c.V0 & 7u;
			c.V0 = c.V0 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU16(c.At + 8052u);
			c.V0 = c.V0 + c.S0;
		}

		a.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.V0 = 1024u;
		a.WriteU16(c.S1 + 128u, (ushort)c.V0);
		a.WriteU16(c.S1 + 126u, 0);
		a.WriteU16(c.S1 + 60u, 0);
		goto l_00111124;
	// State 1: counts calls in +130, and on the call where the sign-extended count reaches 16, +60
	// becomes 1.
	l_00110b64:
		c.V0 = a.ReadU16(c.S1 + 130u);
		c.V0 = c.V0 + 1u;
		a.WriteU16(c.S1 + 130u, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		c.V0 = (uint)(((int)c.V0) >> 16);
		if (c.V0 != c.V1)
		{
			c.V0 = 1u;
		}
		else
		{
			c.V0 = 1u;
			a.WriteU16(c.S1 + 60u, (ushort)c.V0);
		}

		// A nonzero byte at +72 ends the orb. If the global halfword at offset 12150 is still
		// zero, it becomes 1 and its neighbour at 12152 becomes 8, then the orb is destroyed. A
		// failed setup also lands on this destroy call.
		c.V0 = a.ReadU8(c.S1 + 72u);
		if (c.V0 == 0u)
		{
			goto l_00110d38;
		}
		c.V1 = 2147942400u;
		c.V1 = c.V1 + 12150u;
		c.V0 = a.ReadU16(c.V1);
		if (c.V0 != 0u)
		{
			c.V0 = 1u;
		}
		else
		{
			c.V0 = 1u;
			a.WriteU16(c.V1, (ushort)c.V0);
			c.V0 = 8u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 12152u, (ushort)c.V0);
		}

		l_00110dec:
		c.A0 = c.S1;
		c.RA = 2149311792u;
		DestroyEntity_rcat(c, m);
		goto l_00111124;
	l_00110d38:
		c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
		c.V0 = ((int)c.V0 < 256) ? 1u : 0u;
		if (c.V0 != 0u)
		{
			c.V0 = a.ReadU16(c.S1 + 28u);
			c.V0 = c.V0 + 16u;
			a.WriteU16(c.S1 + 28u, (ushort)c.V0);
			a.WriteU16(c.S1 + 26u, (ushort)c.V0);
		}

		// +126 grows by 2 until it reaches 512, and +128 by 4 until it reaches 2048. The compares
		// are unsigned, so each stops at the first value at or above its limit.
		c.V0 = a.ReadU16(c.S1 + 126u);
		c.V0 = (c.V0 < 512u) ? 1u : 0u;
		if (c.V0 != 0u)
		{
			c.V0 = a.ReadU16(c.S1 + 126u);
			c.V0 = c.V0 + 2u;
			a.WriteU16(c.S1 + 126u, (ushort)c.V0);
		}

		c.V0 = a.ReadU16(c.S1 + 128u);
		c.V0 = (c.V0 < 2048u) ? 1u : 0u;
		if (c.V0 != 0u)
		{
			c.V0 = a.ReadU16(c.S1 + 128u);
			c.V0 = c.V0 + 4u;
			a.WriteU16(c.S1 + 128u, (ushort)c.V0);
		}

		c.A1 = 2147942400u;
		c.A1 = c.A1 + 13272u;
		c.A0 = c.S1;
		c.RA = 2149311928u;
		// Recomputes the angle to the same entity and passes +126, the heading +124 and that angle
		// to GetNormalizedAngle. The result becomes the new heading and goes, with +128, to
		// UnkEntityFunc0 before MoveEntity.
		GetAngleBetweenEntities_rcat(c, m);
		c.A0 = a.ReadU16(c.S1 + 126u);
		c.A1 = a.ReadU16(c.S1 + 124u);
		c.A2 = c.V0 & 65535u;
		c.RA = 2149311944u;
		GetNormalizedAngle_rcat(c, m);
		c.A1 = a.ReadU16(c.S1 + 128u);
		c.A0 = c.V0 & 65535u;
		a.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.RA = 2149311960u;
		UnkEntityFunc0_rcat(c, m);
		c.A0 = c.S1;
		c.RA = 2149311968u;
		MoveEntity_rcat(c, m);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 8164u;
		c.V1 = a.ReadU32(c.S1 + 100u);
		c.A1 = c.S1;
		// Uses the same 52-byte stride as setup, but based at offset 28652, with the index read
		// back from +100.
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 28652u;
		c.S0 = c.V0 + c.V1;
		c.RA = 2149312020u;
		AnimateEntity_rcat(c, m);
		c.V0 = 24u;
		a.WriteU16(c.S0 + 26u, (ushort)c.V0);
		c.V0 = 404u;
		a.WriteU16(c.S0 + 14u, (ushort)c.V0);
		// Row offset from halfword +86: (n*8-8) masked to 16 bits and doubled, so each row holds
		// eight 16-bit entries and row n starts at (n-1)*16 bytes. For n=2 that is 16.
		c.V0 = a.ReadU16(c.S1 + 86u);
		c.V1 = 2149056512u;
		c.V1 = c.V1 + 8068u;
		c.V0 = c.V0 << 3;
		c.V0 = c.V0 - 8u;
		c.V0 = c.V0 & 65535u;
		c.V0 = c.V0 << 1;
		c.V0 = c.V0 + c.V1;
		// The first four entries are added to +2, +6 and to the record fields just written at +8
		// and +10, and each sum goes to two record fields.
		c.V1 = a.ReadU16(c.S1 + 2u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 32u, (ushort)c.V1);
		a.WriteU16(c.S0 + 8u, (ushort)c.V1);
		c.V1 = a.ReadU16(c.S1 + 6u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 22u, (ushort)c.V1);
		a.WriteU16(c.S0 + 10u, (ushort)c.V1);
		c.V1 = a.ReadU16(c.S0 + 8u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 44u, (ushort)c.V1);
		a.WriteU16(c.S0 + 20u, (ushort)c.V1);
		c.V1 = a.ReadU16(c.S0 + 10u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 46u, (ushort)c.V1);
		a.WriteU16(c.S0 + 34u, (ushort)c.V1);
		// The next four entries are read as single bytes at 2-byte steps, and each is copied into
		// a pair of record bytes.
		c.V1 = a.ReadU8(c.V0);
		c.V0 = c.V0 + 2u;
		a.WriteU8(c.S0 + 36u, (byte)c.V1);
		a.WriteU8(c.S0 + 12u, (byte)c.V1);
		c.V1 = a.ReadU8(c.V0);
		c.V0 = c.V0 + 2u;
		a.WriteU8(c.S0 + 25u, (byte)c.V1);
		a.WriteU8(c.S0 + 13u, (byte)c.V1);
		c.V1 = a.ReadU8(c.V0);
		a.WriteU8(c.S0 + 48u, (byte)c.V1);
		a.WriteU8(c.S0 + 24u, (byte)c.V1);
		c.V0 = a.ReadU8(c.V0 + 2u);
		a.WriteU8(c.S0 + 49u, (byte)c.V0);
		a.WriteU8(c.S0 + 37u, (byte)c.V0);
		c.V0 = a.ReadU16(c.S1 + 36u);
		a.WriteU16(c.S0 + 38u, (ushort)c.V0);
		a.WriteU16(c.S0 + 50u, 0);
	l_00111124:
		c.RA = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP += 32u;
		return;
	}

	/// <summary>
	/// One call of the effect: state 0 fills twelve records, state 1 ages and steps them, and other
	/// states return unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityEnemyBlood_rcat(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)m;
		c.SP -= 40u;
		a.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		a.WriteU32(c.SP + 36u, c.RA);
		a.WriteU32(c.SP + 32u, c.S4);
		a.WriteU32(c.SP + 28u, c.S3);
		a.WriteU32(c.SP + 24u, c.S2);
		a.WriteU32(c.SP + 16u, c.S0);
		c.V1 = a.ReadU16(c.S1 + 44u);
		if (c.V1 == 0u)
		{
			c.V0 = 1u;
		}
		else
		{
			c.V0 = 1u;
			if (c.V1 != c.V0)
			{
				goto l_001113d0;
			}
			goto l_00111118;
		}

		c.A0 = 17u;
		c.V0 = 2147745792u;
		c.V0 = a.ReadU32(c.V0 - 14368u);
		c.A1 = 12u;
		c.RA = 2149312356u;
		// Function pointer call with A0=17 and A1=12. A result of -1 after 16-bit sign extension
		// destroys the entity; any other value is the first record's index.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S2 = (uint)(((int)c.V0) >> 16);
		c.V0 = 4294967295u;
		if (c.S2 == c.V0)
		{
			goto l_00111158;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 4024u;
		// S3 falls by 64 per record: 768, 704, ..., 64 across the twelve.
		c.S3 = 768u;
		c.RA = 2149312392u;
		InitializeEntity_rcat(c, m);
		c.A0 = 2148007936u;
		c.A0 = c.A0 + 28702u;
		c.V0 = c.S2 << 1;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S2;
		a.WriteU32(c.S1 + 100u, c.S2);
		c.S2 = 12u;
		c.V0 = c.V0 << 2;
		// S0 is base+28702 plus index*52, and record fields are addressed at negative offsets from
		// it. S4 holds +48, which picks the angle formula below.
		c.S0 = c.V0 + c.A0;
		c.S4 = a.ReadU16(c.S1 + 48u);
		c.V0 = 1u;
		a.WriteU16(c.S1 + 60u, (ushort)c.V0);
		c.V0 = 48u;
		a.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.V0 = 8u;
		a.WriteU8(c.S1 + 71u, (byte)c.V0);
		c.V0 = 192u;
		a.WriteU16(c.S1 + 36u, (ushort)c.V0);
		c.V0 = a.ReadU32(c.S1 + 52u);
		c.V1 = 8388608u;
		a.WriteU16(c.S1 + 84u, 0);
		a.WriteU8(c.S1 + 70u, 0);
		c.V0 = c.V0 | c.V1;
		a.WriteU32(c.S1 + 52u, c.V0);
	// Per record: the halfwords at -42 and -40 get the entity's +2 and +6 plus Random&7-5, an
	// offset of -5..+2.
	l_00111074:
		Interrupts.Poll(c, m);
		c.RA = 2149312500u;
		Random_rcat(c, m);
		c.V0 = c.V0 & 7u;
		c.V1 = a.ReadU16(c.S1 + 2u);
		c.V0 = c.V0 - 5u;
		c.V1 = c.V1 + c.V0;
		a.WriteU16(c.S0 - 42u, (ushort)c.V1);
		c.RA = 2149312524u;
		Random_rcat(c, m);
		c.V1 = 4u;
		c.V0 = c.V0 & 7u;
		c.A0 = a.ReadU16(c.S1 + 6u);
		c.V0 = c.V0 - 5u;
		a.WriteU32(c.S0 - 34u, 0u);
		a.WriteU32(c.S0 - 30u, 0u);
		a.WriteU8(c.S0 - 38u, (byte)c.V1);
		a.WriteU8(c.S0 - 37u, (byte)c.V1);
		c.A0 = c.A0 + c.V0;
		// A nonzero +48 uses angle S3+3264 (4032 down to 3328); zero uses 2880-S3 (2112 up to
		// 2816). The second Random gives A1 = (r&15)*16+384, from 384 to 624.
		if (c.S4 == 0u)
		{
			a.WriteU16(c.S0 - 40u, (ushort)c.A0);
		}
		else
		{
			a.WriteU16(c.S0 - 40u, (ushort)c.A0);
			c.RA = 2149312576u;
			Random_rcat(c, m);
			c.A0 = c.S3 + 3264u;
			goto l_00110f00;
		}

		c.RA = 2149312592u;
		Random_rcat(c, m);
		c.A0 = 2880u;
		c.A0 = c.A0 - c.S3;
	l_00110f00:
		c.V0 = c.V0 & 15u;
		c.V0 = c.V0 << 4;
		c.A1 = c.V0 + 384u;
		c.RA = 2149312616u;
		UnkEntityFunc0_rcat(c, m);
		c.V0 = a.ReadU32(c.S1 + 8u);
		a.WriteU32(c.S0 - 26u, c.V0);
		c.V0 = a.ReadU32(c.S1 + 12u);
		c.A0 = a.ReadU32(c.S0 - 26u);
		// Adding 63 to a negative value before the arithmetic shift by 6 makes it a divide by 64
		// that rounds toward zero. The negated quotient goes to -10.
		if ((int)c.A0 >= 0)
		{
			a.WriteU32(c.S0 - 22u, c.V0);
		}
		else
		{
			a.WriteU32(c.S0 - 22u, c.V0);
			c.A0 = c.A0 + 63u;
		}

		// The high word of v*0x2AAAAAAB, shifted right 3 and minus the sign bit, is v/48 truncated
		// toward zero, and -6 receives 3072 - v/48. For v = 4800: high word 800, shifted to 100,
		// stored 2972.
		c.V0 = 715784192u;
		c.V1 = a.ReadU32(c.S0 - 22u);
		c.V0 = c.V0 | 43691u;
		{
			var lb = (long)((int)c.V1) * (long)((int)c.V0);
			c.LO = (uint)(lb);
			c.HI = (uint)(lb >> 32);
		}

		c.S3 = c.S3 - 64u;
		c.S2 = c.S2 - 1u;
		c.V0 = (uint)(((int)c.A0) >> 6);
		c.V0 = 0u - c.V0;
		c.V1 = (uint)(((int)c.V1) >> 31);
		a.WriteU32(c.S0 - 10u, c.V0);
		c.V0 = c.HI;
		c.V0 = (uint)(((int)c.V0) >> 3);
		c.V0 = c.V0 - c.V1;
		c.V0 = 0u - c.V0;
		c.V0 = c.V0 + 3072u;
		a.WriteU32(c.S0 - 6u, c.V0);
		c.RA = 2149312720u;
		Random_rcat(c, m);
		// The timer at -18 and its reload at -16 both get Random&7+7, from 7 to 14.
		c.V0 = c.V0 & 7u;
		c.V0 = c.V0 + 7u;
		a.WriteU16(c.S0 - 16u, (ushort)c.V0);
		a.WriteU16(c.S0 - 18u, (ushort)c.V0);
		c.V0 = 128u;
		a.WriteU8(c.S0 - 46u, (byte)c.V0);
		c.V0 = 16u;
		a.WriteU8(c.S0 - 44u, (byte)c.V0);
		a.WriteU8(c.S0 - 45u, 0);
		c.V1 = a.ReadU16(c.S1 + 36u);
		c.V0 = 2u;
		a.WriteU16(c.S0, (ushort)c.V0);
		if (c.S2 == 0u)
		{
			goto l_001110f8;
		}
		a.WriteU16(c.S0 - 12u, (ushort)c.V1);
		c.S0 = c.S0 + 52u;
		goto l_00111074;
	l_001110f8:
		a.WriteU16(c.S0 - 12u, (ushort)c.V1);
		// Entity +8 gets 0x14000 with +128 = -512 when +48 is nonzero, or 0xFFFEC000 with +128 =
		// 512 otherwise. The update adds +128 to +8 on each moving call.
		if (c.S4 == 0u)
		{
			c.V0 = 65536u;
		}
		else
		{
			c.V0 = 65536u;
			c.V0 = c.V0 | 16384u;
			a.WriteU32(c.S1 + 8u, c.V0);
			c.V0 = 4294966784u;
			goto l_001111e8;
		}

		c.V0 = 4294836224u;
		c.V0 = c.V0 | 49152u;
		a.WriteU32(c.S1 + 8u, c.V0);
		c.V0 = 512u;
	l_001111e8:
		a.WriteU32(c.S1 + 128u, c.V0);
		a.WriteU32(c.S1 + 12u, 0u);
		goto l_001113d0;
	// Decrements +124, which starts at 48; at zero the entity is destroyed.
	l_00111118:
		c.V0 = a.ReadU16(c.S1 + 124u);
		c.V0 = c.V0 - 1u;
		a.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.V0 = c.V0 & 65535u;
		if (c.V0 != 0u)
		{
			goto l_001111a4;
		}
	l_00111158:
		c.A0 = c.S1;
		c.RA = 2149312872u;
		DestroyEntity_rcat(c, m);
		goto l_001113d0;
	l_001111a4:
		c.V0 = a.ReadU16(c.S1 + 60u);
		if (c.V0 == 0u)
		{
			c.V1 = 33554432u;
		}
		else
		{
			c.V1 = 33554432u;
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 + 12076u);
			c.V0 = c.V0 & c.V1;
			if (c.V0 == 0u)
			{
				c.A0 = c.S1;
			}
			else
			{
				c.A0 = c.S1;
				// Keeps +2 from before MoveEntity and takes the size of its change, using the sign
				// of the low 16 bits.
				c.V0 = a.ReadU32(c.S1 + 8u);
				c.V1 = a.ReadU32(c.S1 + 128u);
				c.S0 = a.ReadU16(c.S1 + 2u);
				c.V0 = c.V0 + c.V1;
				a.WriteU32(c.S1 + 8u, c.V0);
				c.RA = 2149312944u;
				MoveEntity_rcat(c, m);
				c.V0 = a.ReadU16(c.S1 + 2u);
				c.V1 = c.S0 - c.V0;
				c.V0 = c.V1 << 16;
				if ((int)c.V0 >= 0)
				{
					c.S0 = c.V1;
				}
				else
				{
					c.S0 = c.V1;
					c.S0 = 0u - c.V1;
				}

				// While +124 is 17 or more, the change accumulates in +126, with byte +70 = +126/2
				// and +71 = +126/4+8. Below 17, +60 is cleared.
				c.V0 = a.ReadU16(c.S1 + 124u);
				c.V0 = (c.V0 < 17u) ? 1u : 0u;
				if (c.V0 == 0u)
				{
					c.V0 = a.ReadU16(c.S1 + 126u);
					c.V0 = c.S0 + c.V0;
					a.WriteU16(c.S1 + 126u, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 126u);
					c.V1 = a.ReadU16(c.S1 + 126u);
					c.V0 = c.V0 >> 1;
					c.V1 = c.V1 >> 2;
					c.V1 = c.V1 + 8u;
					a.WriteU8(c.S1 + 70u, (byte)c.V0);
					a.WriteU8(c.S1 + 71u, (byte)c.V1);
				}
				else
				{
					a.WriteU16(c.S1 + 60u, 0);
				}

				// On a nonzero +72, the first such event sets global 12150 to 1 and 12152 to 8,
				// then calls a pointer with A0=60 and A1=4; a nonzero result doubles 8 to 16. The
				// counter at 12080 is then incremented and +60 cleared, and a zero +72 skips both
				// steps.
				c.V0 = a.ReadU8(c.S1 + 72u);
				if (c.V0 == 0u)
				{
					goto l_001113c4;
				}
				c.V1 = 2147942400u;
				c.V1 = c.V1 + 12150u;
				c.V0 = a.ReadU16(c.V1);
				if (c.V0 != 0u)
				{
					c.A0 = 60u;
				}
				else
				{
					c.A0 = 60u;
					c.V0 = 1u;
					a.WriteU16(c.V1, (ushort)c.V0);
					c.V1 = 2147745792u;
					c.V1 = a.ReadU32(c.V1 - 14236u);
					c.V0 = 8u;
					c.At = 2147942400u;
					a.WriteU16(c.At + 12152u, (ushort)c.V0);
					c.A1 = 4u;
					c.RA = 2149313120u;
					Dispatcher.Call(c, m, c.V1);
					if (c.V0 != 0u)
					{
						c.V0 = 2147942400u;
						c.V0 = a.ReadU16(c.V0 + 12152u);
						c.V0 = c.V0 << 1;
						c.At = 2147942400u;
						a.WriteU16(c.At + 12152u, (ushort)c.V0);
					}
				}

				c.V1 = 2147942400u;
				c.V1 = c.V1 + 12080u;
				c.V0 = a.ReadU32(c.V1);
				c.V0 = c.V0 + 1u;
				a.WriteU32(c.V1, c.V0);
			}

			a.WriteU16(c.S1 + 60u, 0);
		}

	l_001113c4:
		c.A0 = 2148007936u;
		c.A0 = c.A0 + 28684u;
		c.V1 = a.ReadU32(c.S1 + 100u);
		c.S2 = 12u;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.A2 = c.V0 + c.A0;
	l_00111248:
		Interrupts.Poll(c, m);
		c.V0 = a.ReadU16(c.A2 - 24u);
		c.V1 = a.ReadU16(c.A2 - 22u);
		c.A0 = a.ReadU32(c.A2 + 8u);
		c.A1 = a.ReadU32(c.A2 + 12u);
		// The halfwords at -14 and -10 overlap the 32-bit values at -16 and -12. Writing -24 and
		// -22 into them first resyncs those values before the step.
		a.WriteU16(c.A2 - 14u, (ushort)c.V0);
		c.V0 = a.ReadU32(c.A2 - 8u);
		a.WriteU16(c.A2 - 10u, (ushort)c.V1);
		c.V1 = a.ReadU32(c.A2 - 4u);
		// Each pass, -8 and -4 gain +8 and +12, then -16 and -12 gain -8 and -4, and the
		// overlapping halfwords are copied back to -24 and -22.
		c.V0 = c.V0 + c.A0;
		a.WriteU32(c.A2 - 8u, c.V0);
		c.V0 = a.ReadU32(c.A2 - 16u);
		c.A0 = a.ReadU32(c.A2 - 8u);
		c.V1 = c.V1 + c.A1;
		a.WriteU32(c.A2 - 4u, c.V1);
		c.V1 = a.ReadU32(c.A2 - 12u);
		c.A1 = a.ReadU32(c.A2 - 4u);
		c.V0 = c.V0 + c.A0;
		a.WriteU32(c.A2 - 16u, c.V0);
		c.A0 = a.ReadU16(c.A2 - 14u);
		c.V0 = a.ReadU16(c.A2);
		c.V1 = c.V1 + c.A1;
		a.WriteU32(c.A2 - 12u, c.V1);
		c.V1 = a.ReadU16(c.A2 - 10u);
		c.V0 = c.V0 - 1u;
		a.WriteU16(c.A2, (ushort)c.V0);
		c.V0 = c.V0 << 16;
		a.WriteU16(c.A2 - 24u, (ushort)c.A0);
		// When the timer reaches zero and byte -20 is nonzero, -20 and -19 drop by one. Whenever
		// -20 becomes even, -24 and -22 each rise by 1, and the timer reloads from A2+2.
		if (c.V0 != 0u)
		{
			a.WriteU16(c.A2 - 22u, (ushort)c.V1);
		}
		else
		{
			a.WriteU16(c.A2 - 22u, (ushort)c.V1);
			c.V0 = a.ReadU8(c.A2 - 20u);
			if (c.V0 != 0u)
			{
				c.V0 = a.ReadU8(c.A2 - 19u);
				c.V1 = a.ReadU8(c.A2 - 20u);
				c.V0 = c.V0 - 1u;
				c.V1 = c.V1 + 255u;
				a.WriteU8(c.A2 - 20u, (byte)c.V1);
				c.V1 = c.V1 & 1u;
				if (c.V1 != 0u)
				{
					a.WriteU8(c.A2 - 19u, (byte)c.V0);
				}
				else
				{
					a.WriteU8(c.A2 - 19u, (byte)c.V0);
					c.V0 = a.ReadU16(c.A2 - 24u);
					c.V1 = a.ReadU16(c.A2 - 22u);
					c.V0 = c.V0 + 1u;
					c.V1 = c.V1 + 1u;
					a.WriteU16(c.A2 - 24u, (ushort)c.V0);
					a.WriteU16(c.A2 - 22u, (ushort)c.V1);
				}

				c.V0 = a.ReadU16(c.A2 + 2u);
				a.WriteU16(c.A2, (ushort)c.V0);
			}
		}

		c.S2 = c.S2 - 1u;
		if (c.S2 == 0u)
		{
			goto l_0011130c;
		}
		c.A2 = c.A2 + 52u;
		goto l_00111248;
	l_0011130c:
		c.A2 = c.A2 + 52u;
	l_001113d0:
		c.RA = a.ReadU32(c.SP + 36u);
		c.S4 = a.ReadU32(c.SP + 32u);
		c.S3 = a.ReadU32(c.SP + 28u);
		c.S2 = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP += 40u;
		return;
	}

	/// <summary>
	/// Picks the row at 8200 + 20*(+48) from a table; index 3 gives byte offset 60. State 0 copies
	/// row fields into the entity, and every call animates with the row's pointer at +16.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityRoomForeground_rcat(CpuContext c, IMemory m)
	{
		PSMemory a = (PSMemory)m;
		c.SP -= 32u;
		a.WriteU32(c.SP + 16u, c.S0);
		c.S0 = c.A0;
		a.WriteU32(c.SP + 24u, c.RA);
		a.WriteU32(c.SP + 20u, c.S1);
		c.V1 = a.ReadU16(c.S0 + 48u);
		c.A0 = a.ReadU16(c.S0 + 44u);
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2149056512u;
		c.V1 = c.V1 + 8200u;
		if (c.A0 != 0u)
		{
			c.S1 = c.V0 + c.V1;
		}
		else
		{
			c.S1 = c.V0 + c.V1;
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 4096u;
			c.RA = 2149313540u;
			InitializeEntity_rcat(c, m);
			c.V0 = a.ReadU16(c.S1 + 0u);
			a.WriteU16(c.S0 + 84u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 2u);
			a.WriteU16(c.S0 + 36u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 4u);
			a.WriteU16(c.S0 + 90u, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S1 + 6u);
			a.WriteU16(c.S0 + 22u, (ushort)c.V0);
			c.V0 = a.ReadU8(c.S1 + 8u);
			a.WriteU8(c.S0 + 25u, (byte)c.V0);
			c.V0 = a.ReadU8(c.S1 + 10u);
			a.WriteU8(c.S0 + 24u, (byte)c.V0);
			// The row's 32-bit field at +12 replaces +52 only when nonzero; a zero keeps what
			// InitializeEntity left there.
			c.V0 = a.ReadU32(c.S1 + 12u);
			if (c.V0 != 0u)
			{
				a.WriteU32(c.S0 + 52u, c.V0);
			}

			c.V0 = a.ReadU16(c.S0 + 48u);
			// Index 5 or higher also gets +30 = 2048 and bit 2 set in byte +25.
			c.V0 = (c.V0 < 5u) ? 1u : 0u;
			if (c.V0 != 0u)
			{
				c.V1 = 2048u;
			}
			else
			{
				c.V1 = 2048u;
				c.V0 = a.ReadU8(c.S0 + 25u);
				a.WriteU16(c.S0 + 30u, (ushort)c.V1);
				c.V0 = c.V0 | 4u;
				a.WriteU8(c.S0 + 25u, (byte)c.V0);
			}
		}

		// Runs on every call, including the setup call.
		c.A0 = a.ReadU32(c.S1 + 16u);
		c.A1 = c.S0;
		c.RA = 2149313680u;
		AnimateEntity_rcat(c, m);
		c.RA = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP += 32u;
		return;
	}
}
