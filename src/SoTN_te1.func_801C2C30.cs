/*
 * These routines work on an emulated register set in CpuContext and a memory image reached through
 * PSMemory. Arguments arrive in registers such as A0 and S0/S1, and results go back to memory.
 * func_801C2C30 fills a linked chain of records, first with fixed entries and then with one entry
 * per nonzero byte of a string on the stack. TE1_EntitySoulStealOrb and func_801C3234 are step
 * functions selected by the halfword at offset 44 of the entity at A0: state 0 sets the entity up
 * and state 1 (in the orb) advances it each call. func_801C3314 repeats the tail of
 * func_801C3234's setup and needs S0, S1, S3 and S4 already set by that setup. Before each call,
 * RA is loaded with a fixed return value so that callees reading RA see it.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using CpuContext = ZalriVel.Runtime.Context.CpuContext;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;
using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
public static partial class SoTN_te1 {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C2C30(CpuContext c, IMemory m) {
		// The cast throws InvalidCastException if m is any other IMemory implementation.
		PSMemory a = (PSMemory)m;
		// V1 is the incoming S0 times 8, so S0 = 3 gives 24.
		c.V1 = c.S0 << 3;
		c.V0 = c.S1 & 255u;
		// The low byte of S1 picks the layout. If it is zero, S0 = V1 and T5 = 212 − V1. Otherwise
		// S0 = V1 | 4 and T5 = 7.
		if (c.V0 == 0u) {
			c.S0 = c.V1;
		} else {
			c.S0 = c.V1;
			c.S0 = c.V1 | 4u;
			c.T5 = 7u;
			goto L0;
		}
		c.V0 = 212u;
		c.T5 = c.V0 - c.V1;
	L0:
		c.V1 = c.T5 + c.S0;
		c.V0 = c.V1 + 32u;
		c.T2 = c.T5 + 10u;
		c.T3 = c.V1 + 24u;
		// T4 must point at the first record. Several fields are written in pairs with the same
		// value (44/20, 22/10, 46/34).
		a.WriteU16(c.T4 + 44u, (ushort)(c.V0));
		a.WriteU16(c.T4 + 20u, (ushort)(c.V0));
		c.V0 = 208u;
		a.WriteU16(c.T4 + 22u, (ushort)(c.V0));
		a.WriteU16(c.T4 + 10u, (ushort)(c.V0));
		c.V0 = 223u;
		a.WriteU16(c.T4 + 46u, (ushort)(c.V0));
		a.WriteU16(c.T4 + 34u, (ushort)(c.V0));
		c.V0 = 494u;
		a.WriteU16(c.T4 + 38u, (ushort)(c.V0));
		c.V0 = 17u;
		c.A1 = 31u;
		c.A0 = 407u;
		a.WriteU16(c.T4 + 50u, (ushort)(c.V0));
		// This is taken before T5 grows by 16. It becomes offset 8 of the second record.
		c.V0 = c.T5 - 6u;
		c.T1 = 203u;
		c.T0 = 16u;
		c.A2 = 24u;
		c.A3 = 495u;
		a.WriteU16(c.T4 + 32u, (ushort)(c.T5));
		a.WriteU16(c.T4 + 8u, (ushort)(c.T5));
		// From here T5 is the running position that each character entry below writes at offset 8.
		c.T5 = c.T5 + 16u;
		// The first word of each record holds the address of the next one, so every record filled
		// here needs a valid link.
		c.T4 = a.ReadU32(c.T4);
		c.V1 = c.V1 + 22u;
		a.WriteU16(c.T4 + 8u, (ushort)(c.V0));
		c.V0 = 128u;
		a.WriteU16(c.T4 + 26u, (ushort)(c.A1));
		a.WriteU16(c.T4 + 14u, (ushort)(c.A0));
		a.WriteU16(c.T4 + 10u, (ushort)(c.T1));
		a.WriteU8(c.T4 + 12u, (byte)(c.V0));
		a.WriteU8(c.T4 + 13u, (byte)(0));
		a.WriteU8(c.T4 + 24u, (byte)(c.T0));
		a.WriteU8(c.T4 + 25u, (byte)(c.A2));
		a.WriteU16(c.T4 + 38u, (ushort)(c.A3));
		a.WriteU16(c.T4 + 50u, (ushort)(0));
		c.T4 = a.ReadU32(c.T4);
		c.V0 = 168u;
		a.WriteU16(c.T4 + 26u, (ushort)(c.A1));
		a.WriteU16(c.T4 + 14u, (ushort)(c.A0));
		a.WriteU16(c.T4 + 8u, (ushort)(c.V1));
		a.WriteU16(c.T4 + 10u, (ushort)(c.T1));
		a.WriteU8(c.T4 + 12u, (byte)(c.V0));
		a.WriteU8(c.T4 + 13u, (byte)(0));
		a.WriteU8(c.T4 + 24u, (byte)(c.T0));
		a.WriteU8(c.T4 + 25u, (byte)(c.A2));
		a.WriteU16(c.T4 + 38u, (ushort)(c.A3));
		a.WriteU16(c.T4 + 50u, (ushort)(0));
		c.T4 = a.ReadU32(c.T4);
		c.V0 = 4u;
		a.WriteU8(c.T4 + 7u, (byte)(c.V0));
		c.V0 = 205u;
		a.WriteU16(c.T4 + 22u, (ushort)(c.V0));
		a.WriteU16(c.T4 + 10u, (ushort)(c.V0));
		c.V0 = 225u;
		a.WriteU16(c.T4 + 46u, (ushort)(c.V0));
		a.WriteU16(c.T4 + 34u, (ushort)(c.V0));
		c.V0 = 152u;
		a.WriteU8(c.T4 + 36u, (byte)(c.V0));
		a.WriteU8(c.T4 + 12u, (byte)(c.V0));
		c.V0 = 156u;
		a.WriteU8(c.T4 + 48u, (byte)(c.V0));
		a.WriteU8(c.T4 + 24u, (byte)(c.V0));
		c.V0 = 2u;
		a.WriteU8(c.T4 + 25u, (byte)(c.V0));
		a.WriteU8(c.T4 + 13u, (byte)(c.V0));
		c.V0 = 22u;
		a.WriteU16(c.T4 + 26u, (ushort)(c.A1));
		a.WriteU16(c.T4 + 14u, (ushort)(c.A0));
		a.WriteU16(c.T4 + 32u, (ushort)(c.T2));
		a.WriteU16(c.T4 + 8u, (ushort)(c.T2));
		a.WriteU16(c.T4 + 44u, (ushort)(c.T3));
		a.WriteU16(c.T4 + 20u, (ushort)(c.T3));
		a.WriteU8(c.T4 + 49u, (byte)(c.V0));
		a.WriteU8(c.T4 + 37u, (byte)(c.V0));
		a.WriteU16(c.T4 + 38u, (ushort)(c.A3));
		a.WriteU16(c.T4 + 50u, (ushort)(0));
		// A zero link after the fourth fixed record skips the loop. A1 walks a byte string stored
		// at SP+16.
		c.T4 = a.ReadU32(c.T4);
		if (c.T4 == 0u) {
			c.A1 = c.SP + 16u;
		} else {
			c.A1 = c.SP + 16u;
			c.T0 = 30u;
			c.A3 = 406u;
			c.A0 = 8u;
			c.A2 = 496u;
			do {
				// Poll runs once per pass, and each pass handles two bytes.
				Poll(c, m);
				// A zero byte uses no record but still moves A1 on.
				c.V1 = a.ReadU8(c.A1);
				if (c.V1 == 0u) {
					c.A1 = c.A1 + 1u;
				} else {
					c.A1 = c.A1 + 1u;
					// The low nibble times 8 goes to offset 12, and the high nibble, masked and
					// shifted right by 1, also lands as nibble times 8 at offset 13. For byte 0x3A
					// that gives 80 and 24.
					c.V0 = c.V1 & 15u;
					c.V0 = c.V0 << 3;
					a.WriteU8(c.T4 + 12u, (byte)(c.V0));
					c.V0 = c.V1 & 240u;
					c.V0 = c.V0 >> 1;
					a.WriteU8(c.T4 + 13u, (byte)(c.V0));
					c.V0 = 212u;
					a.WriteU16(c.T4 + 26u, (ushort)(c.T0));
					a.WriteU16(c.T4 + 14u, (ushort)(c.A3));
					a.WriteU8(c.T4 + 25u, (byte)(c.A0));
					a.WriteU8(c.T4 + 24u, (byte)(c.A0));
					a.WriteU16(c.T4 + 38u, (ushort)(c.A2));
					a.WriteU16(c.T4 + 50u, (ushort)(0));
					a.WriteU16(c.T4 + 8u, (ushort)(c.T5));
					a.WriteU16(c.T4 + 10u, (ushort)(c.V0));
					c.T4 = a.ReadU32(c.T4);
				}
				c.V1 = a.ReadU8(c.A1);
				if (c.V1 == 0u) {
					c.A1 = c.A1 + 1u;
				} else {
					c.A1 = c.A1 + 1u;
					c.V0 = c.V1 & 15u;
					c.V0 = c.V0 << 3;
					a.WriteU8(c.T4 + 12u, (byte)(c.V0));
					c.V0 = c.V1 & 240u;
					c.V0 = c.V0 >> 1;
					a.WriteU8(c.T4 + 13u, (byte)(c.V0));
					// The second byte of each pair is placed at row 204 instead of 212.
					c.V0 = 204u;
					a.WriteU16(c.T4 + 26u, (ushort)(c.T0));
					a.WriteU16(c.T4 + 14u, (ushort)(c.A3));
					a.WriteU8(c.T4 + 25u, (byte)(c.A0));
					a.WriteU8(c.T4 + 24u, (byte)(c.A0));
					a.WriteU16(c.T4 + 38u, (ushort)(c.A2));
					a.WriteU16(c.T4 + 50u, (ushort)(0));
					a.WriteU16(c.T4 + 8u, (ushort)(c.T5));
					a.WriteU16(c.T4 + 10u, (ushort)(c.V0));
					c.T4 = a.ReadU32(c.T4);
				}
				// Only the second byte read decides the advance. (b + 16) & 255 is below 13 only
				// for b from 240 to 252, which gives a step of 12; every other value, zero
				// included, gives a step of 8. For example, 242 maps to 2 and steps 12, while 0x41
				// maps to 81 and steps 8.
				c.V0 = c.V1 + 16u;
				c.V0 = c.V0 & 255u;
				c.V0 = c.V0 < 13u ? 1u : 0u;
				if (c.V0 != 0u) {
					c.T5 = c.T5 + 12u;
				} else {
					c.T5 = c.T5 + 8u;
				}
			} while (c.T4 != 0u);
		}
		// A fixed global word receives 304 before the exit.
		c.V0 = 304u;
		c.At = 2148073472u;
		a.WriteU32(c.At + 28352u, c.V0);
		// The method never lowers SP. It pops a 96-byte frame that must already hold RA, S1 and S0
		// at SP+88, +84 and +80.
		c.RA = a.ReadU32(c.SP + 88u);
		c.S1 = a.ReadU32(c.SP + 84u);
		c.S0 = a.ReadU32(c.SP + 80u);
		c.SP = c.SP + 96u;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C2E88_te1(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		// This only unwinds the same 96-byte frame that func_801C2C30 pops, so the caller must
		// have saved those three registers there.
		c.RA = a.ReadU32(c.SP + 88u);
		c.S1 = a.ReadU32(c.SP + 84u);
		c.S0 = a.ReadU32(c.SP + 80u);
		c.SP = c.SP + 96u;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TE1_EntitySoulStealOrb(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		// S1 keeps the entity pointer across the calls below, which is why S1 is saved first.
		c.SP = c.SP - 32u;
		a.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		a.WriteU32(c.SP + 24u, c.RA);
		a.WriteU32(c.SP + 16u, c.S0);
		// State 0 sets the entity up, state 1 runs the per-call update, and any other state
		// returns at once. V1 = 16 is the tick limit for state 1.
		c.V1 = a.ReadU16(c.S1 + 44u);
		if (c.V1 == 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.V1 = 16u;
				goto Recompiled_801c2cb0_ent;
			}
			c.V1 = 16u;
			goto L3;
		}
		// This calls through a function pointer loaded from a fixed slot, with A0 = 4 and A1 = 1.
		// The result is sign-extended from 16 bits, and −1 sends the entity to destruction.
		c.A0 = 4u;
		c.V0 = 2147745792u;
		c.V0 = a.ReadU32(c.V0 - 14668u);
		c.A1 = 1u;
		c.RA = 2149330668u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S0 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.S0 == c.V0) {
			goto L2;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2396u;
		c.RA = 2149330704u;
		TE1_InitializeEntity(c, m);
		c.A0 = c.S1;
		c.A1 = 2147942400u;
		c.A1 = c.A1 + 11912u;
		// This computes index × 52 through shifts and adds. Index 2 gives 6, 24, 26, 104.
		c.V0 = c.S0 << 1;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S0;
		c.V0 = c.V0 << 2;
		c.V1 = 8u;
		c.At = 2148007936u;
		c.At = c.At + c.V0;
		// The base + 27342 address is offset 50 of the 52-byte record that the update step later
		// finds at base + 27292.
		a.WriteU16(c.At + 27342u, (ushort)(c.V1));
		c.V0 = a.ReadU32(c.S1 + 52u);
		c.V1 = 8388608u;
		a.WriteU32(c.S1 + 100u, c.S0);
		a.WriteU16(c.S1 + 84u, (ushort)(0));
		c.V0 = c.V0 | c.V1;
		a.WriteU32(c.S1 + 52u, c.V0);
		c.RA = 2149330780u;
		TE1_GetAngleBetweenEntities(c, m);
		c.S0 = c.V0;
		c.V1 = (uint)(short)a.ReadU16(c.S1 + 6u);
		c.A0 = 2147942400u;
		c.A0 = (uint)(short)a.ReadU16(c.A0 + 11914u);
		// A2 is set when y (+6) is under 113. If x (+2) is below the x of the target at +11912, A1
		// = A2; otherwise A1 = !A2. For example, y = 100 with x past the target gives A1 = 0, so a
		// table value is added to the angle.
		c.A2 = (int)c.V1 < 113 ? 1u : 0u;
		c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
		c.V1 = (int)c.V1 < (int)c.A0 ? 1u : 0u;
		if (c.V1 == 0u) {
			c.A1 = c.A2 ^ 1u;
		} else {
			c.A1 = c.A2 ^ 1u;
			c.A1 = c.A2;
		}
		c.V0 = c.A1 & 65535u;
		if (c.V0 != 0u) {
			c.RA = 2149330844u;
			Random_te1(c, m);
			// Random & 7 selects one of eight halfwords from the table at +4712.
			c.V0 = c.V0 & 7u;
			c.V0 = c.V0 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU16(c.At + 4712u);
			c.V0 = c.S0 - c.V0;
		} else {
			c.RA = 2149330880u;
			Random_te1(c, m);
			c.V0 = c.V0 & 7u;
			c.V0 = c.V0 << 1;
			c.At = 2149056512u;
			c.At = c.At + c.V0;
			c.V0 = a.ReadU16(c.At + 4712u);
			c.V0 = c.V0 + c.S0;
		}
		a.WriteU16(c.S1 + 124u, (ushort)(c.V0));
		c.V0 = 1024u;
		a.WriteU16(c.S1 + 128u, (ushort)(c.V0));
		a.WriteU16(c.S1 + 126u, (ushort)(0));
		a.WriteU16(c.S1 + 60u, (ushort)(0));
		goto L3;
	Recompiled_801c2cb0_ent:
		c.V0 = a.ReadU16(c.S1 + 130u);
		// The counter at +130 is compared as a signed halfword. Offset 60 becomes 1 on the call
		// where it reaches 16.
		c.V0 = c.V0 + 1u;
		a.WriteU16(c.S1 + 130u, (ushort)(c.V0));
		c.V0 = c.V0 << 16;
		c.V0 = (uint)((int)c.V0 >> 16);
		if (c.V0 != c.V1) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			a.WriteU16(c.S1 + 60u, (ushort)(c.V0));
		}
		// A nonzero byte at +72 destroys the entity. If a global halfword was zero, it is first
		// set to 1 and the halfword after it is set to 8.
		c.V0 = a.ReadU8(c.S1 + 72u);
		if (c.V0 == 0u) {
			goto L5;
		}
		c.V1 = 2147942400u;
		c.V1 = c.V1 + 10794u;
		c.V0 = a.ReadU16(c.V1);
		if (c.V0 != 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			a.WriteU16(c.V1, (ushort)(c.V0));
			c.V0 = 8u;
			c.At = 2147942400u;
			a.WriteU16(c.At + 10796u, (ushort)(c.V0));
		}
	L2:
		c.A0 = c.S1;
		c.RA = 2149331032u;
		TE1_DestroyEntity(c, m);
		goto L3;
	L5:
		c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
		c.V0 = (int)c.V0 < 256 ? 1u : 0u;
		if (c.V0 != 0u) {
			c.V0 = a.ReadU16(c.S1 + 28u);
			c.V0 = c.V0 + 16u;
			a.WriteU16(c.S1 + 28u, (ushort)(c.V0));
			a.WriteU16(c.S1 + 26u, (ushort)(c.V0));
		}
		// Each limit is checked before its add. Starting from 1024, +128 reaches 2048 after 256
		// calls, and +126 climbs from 0 to exactly 512.
		c.V0 = a.ReadU16(c.S1 + 126u);
		c.V0 = c.V0 < 512u ? 1u : 0u;
		if (c.V0 != 0u) {
			c.V0 = a.ReadU16(c.S1 + 126u);
			c.V0 = c.V0 + 2u;
			a.WriteU16(c.S1 + 126u, (ushort)(c.V0));
		}
		c.V0 = a.ReadU16(c.S1 + 128u);
		c.V0 = c.V0 < 2048u ? 1u : 0u;
		if (c.V0 != 0u) {
			c.V0 = a.ReadU16(c.S1 + 128u);
			c.V0 = c.V0 + 4u;
			a.WriteU16(c.S1 + 128u, (ushort)(c.V0));
		}
		c.A1 = 2147942400u;
		c.A1 = c.A1 + 11912u;
		c.A0 = c.S1;
		c.RA = 2149331168u;
		TE1_GetAngleBetweenEntities(c, m);
		c.A0 = a.ReadU16(c.S1 + 126u);
		c.A1 = a.ReadU16(c.S1 + 124u);
		c.A2 = c.V0 & 65535u;
		c.RA = 2149331184u;
		// This receives A0 = +126, A1 = +124 and the target angle. Its 16-bit result replaces +124
		// and feeds TE1_UnkEntityFunc0 together with +128.
		TE1_GetNormalizedAngle(c, m);
		c.A1 = a.ReadU16(c.S1 + 128u);
		c.A0 = c.V0 & 65535u;
		a.WriteU16(c.S1 + 124u, (ushort)(c.V0));
		c.RA = 2149331200u;
		TE1_UnkEntityFunc0(c, m);
		c.A0 = c.S1;
		c.RA = 2149331208u;
		func_801C3A98(c, m);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 4824u;
		c.V1 = a.ReadU32(c.S1 + 100u);
		c.A1 = c.S1;
		c.V0 = c.V1 << 1;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.V1;
		c.V0 = c.V0 << 2;
		c.V1 = 2148007936u;
		c.V1 = c.V1 + 27292u;
		// S0 is the 52-byte record whose index was stored at +100 during setup.
		c.S0 = c.V0 + c.V1;
		c.RA = 2149331260u;
		TE1_AnimateEntity(c, m);
		c.V0 = 24u;
		a.WriteU16(c.S0 + 26u, (ushort)(c.V0));
		c.V0 = 404u;
		a.WriteU16(c.S0 + 14u, (ushort)(c.V0));
		c.V0 = a.ReadU16(c.S1 + 86u);
		c.V1 = 2149056512u;
		c.V1 = c.V1 + 4728u;
		// The frame number at +86 selects a table entry of 8 halfwords, counting from 1. Frame 2
		// gives (16 − 8) × 2 = 16 bytes in.
		c.V0 = c.V0 << 3;
		c.V0 = c.V0 - 8u;
		c.V0 = c.V0 & 65535u;
		c.V0 = c.V0 << 1;
		c.V0 = c.V0 + c.V1;
		c.V1 = a.ReadU16(c.S1 + 2u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		// The first two table values offset the entity's x and y. The next two are added to those
		// results, and the last four halfword slots supply bytes.
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 32u, (ushort)(c.V1));
		a.WriteU16(c.S0 + 8u, (ushort)(c.V1));
		c.V1 = a.ReadU16(c.S1 + 6u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 22u, (ushort)(c.V1));
		a.WriteU16(c.S0 + 10u, (ushort)(c.V1));
		c.V1 = a.ReadU16(c.S0 + 8u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 44u, (ushort)(c.V1));
		a.WriteU16(c.S0 + 20u, (ushort)(c.V1));
		c.V1 = a.ReadU16(c.S0 + 10u);
		c.A0 = a.ReadU16(c.V0);
		c.V0 = c.V0 + 2u;
		c.V1 = c.V1 + c.A0;
		a.WriteU16(c.S0 + 46u, (ushort)(c.V1));
		a.WriteU16(c.S0 + 34u, (ushort)(c.V1));
		c.V1 = a.ReadU8(c.V0);
		c.V0 = c.V0 + 2u;
		a.WriteU8(c.S0 + 36u, (byte)(c.V1));
		a.WriteU8(c.S0 + 12u, (byte)(c.V1));
		c.V1 = a.ReadU8(c.V0);
		c.V0 = c.V0 + 2u;
		a.WriteU8(c.S0 + 25u, (byte)(c.V1));
		a.WriteU8(c.S0 + 13u, (byte)(c.V1));
		c.V1 = a.ReadU8(c.V0);
		a.WriteU8(c.S0 + 48u, (byte)(c.V1));
		a.WriteU8(c.S0 + 24u, (byte)(c.V1));
		c.V0 = a.ReadU8(c.V0 + 2u);
		a.WriteU8(c.S0 + 49u, (byte)(c.V0));
		a.WriteU8(c.S0 + 37u, (byte)(c.V0));
		c.V0 = a.ReadU16(c.S1 + 36u);
		a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
		a.WriteU16(c.S0 + 50u, (ushort)(0));
	L3:
		c.RA = a.ReadU32(c.SP + 24u);
		c.S1 = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP = c.SP + 32u;
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C3234(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		// A 40-byte frame saves S0–S4 and RA. States other than 0 hand off without popping it.
		c.SP = c.SP - 40u;
		a.WriteU32(c.SP + 20u, c.S1);
		c.S1 = c.A0;
		a.WriteU32(c.SP + 36u, c.RA);
		a.WriteU32(c.SP + 32u, c.S4);
		a.WriteU32(c.SP + 28u, c.S3);
		a.WriteU32(c.SP + 24u, c.S2);
		a.WriteU32(c.SP + 16u, c.S0);
		c.V1 = a.ReadU16(c.S1 + 44u);
		if (c.V1 == 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				func_801C346C(c, m);
				return;
			} else {
				Dispatcher.Call(c, m, 2149332672u);
				return;
			}
		}
		// The slot is called with A0 = 17 and A1 = 12. A result of −1 hands off to func_801C3488.
		c.A0 = 17u;
		c.V0 = 2147745792u;
		c.V0 = a.ReadU32(c.V0 - 14628u);
		c.A1 = 12u;
		c.RA = 2149331596u;
		Dispatcher.Call(c, m, c.V0);
		c.V0 = c.V0 << 16;
		c.S2 = (uint)((int)c.V0 >> 16);
		c.V0 = uint.MaxValue;
		if (c.S2 == c.V0) {
			func_801C3488(c, m);
			return;
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 2396u;
		c.S3 = 768u;
		c.RA = 2149331632u;
		TE1_InitializeEntity(c, m);
		c.A0 = 2148007936u;
		c.A0 = c.A0 + 27342u;
		c.V0 = c.S2 << 1;
		c.V0 = c.V0 + c.S2;
		c.V0 = c.V0 << 2;
		c.V0 = c.V0 + c.S2;
		a.WriteU32(c.S1 + 100u, c.S2);
		c.S2 = 12u;
		c.V0 = c.V0 << 2;
		// S0 points at offset 50 of the record, so S0 − 42 is record offset 8 and S0 − 46 is
		// offset 4.
		c.S0 = c.V0 + c.A0;
		c.S4 = a.ReadU16(c.S1 + 48u);
		c.V0 = 1u;
		a.WriteU16(c.S1 + 60u, (ushort)(c.V0));
		c.V0 = 48u;
		a.WriteU16(c.S1 + 124u, (ushort)(c.V0));
		c.V0 = 8u;
		a.WriteU8(c.S1 + 71u, (byte)(c.V0));
		c.V0 = 192u;
		a.WriteU16(c.S1 + 36u, (ushort)(c.V0));
		c.V0 = a.ReadU32(c.S1 + 52u);
		c.V1 = 8388608u;
		a.WriteU16(c.S1 + 84u, (ushort)(0));
		a.WriteU8(c.S1 + 70u, (byte)(0));
		c.V0 = c.V0 | c.V1;
		a.WriteU32(c.S1 + 52u, c.V0);
		c.RA = 2149331740u;
		Random_te1(c, m);
		c.V0 = c.V0 & 7u;
		c.V1 = a.ReadU16(c.S1 + 2u);
		// Random & 7 minus 5 jitters the position by −5 to +2. A roll of 3 gives −2.
		c.V0 = c.V0 - 5u;
		c.V1 = c.V1 + c.V0;
		a.WriteU16(c.S0 - 42u, (ushort)(c.V1));
		c.RA = 2149331764u;
		Random_te1(c, m);
		c.V1 = 4u;
		c.V0 = c.V0 & 7u;
		c.A0 = a.ReadU16(c.S1 + 6u);
		c.V0 = c.V0 - 5u;
		a.WriteU32(c.S0 - 34u, 0u);
		a.WriteU32(c.S0 - 30u, 0u);
		a.WriteU8(c.S0 - 38u, (byte)(c.V1));
		a.WriteU8(c.S0 - 37u, (byte)(c.V1));
		c.A0 = c.A0 + c.V0;
		// When S4 (the halfword at +48) is zero, A0 = 2880 − 768 = 2112; otherwise A0 = 768 + 3264
		// = 4032. Each branch's Random result sets A1 = (r & 15) × 16 + 384, which ranges from 384
		// to 624.
		if (c.S4 == 0u) {
			a.WriteU16(c.S0 - 40u, (ushort)(c.A0));
		} else {
			a.WriteU16(c.S0 - 40u, (ushort)(c.A0));
			c.RA = 2149331816u;
			Random_te1(c, m);
			c.A0 = c.S3 + 3264u;
			goto L2;
		}
		c.RA = 2149331832u;
		Random_te1(c, m);
		c.A0 = 2880u;
		c.A0 = c.A0 - c.S3;
	L2:
		c.V0 = c.V0 & 15u;
		c.V0 = c.V0 << 4;
		c.A1 = c.V0 + 384u;
		c.RA = 2149331856u;
		TE1_UnkEntityFunc0(c, m);
		c.V0 = a.ReadU32(c.S1 + 8u);
		a.WriteU32(c.S0 - 26u, c.V0);
		c.V0 = a.ReadU32(c.S1 + 12u);
		c.A0 = a.ReadU32(c.S0 - 26u);
		// Adding 63 to a negative value makes the shift by 6 round toward zero. For −100 this
		// gives −37 >> 6 = −1 instead of −2.
		if ((int)c.A0 >= 0) {
			a.WriteU32(c.S0 - 22u, c.V0);
		} else {
			a.WriteU32(c.S0 - 22u, c.V0);
			c.A0 = c.A0 + 63u;
		}
		c.V0 = 715784192u;
		c.V1 = a.ReadU32(c.S0 - 22u);
		c.V0 = c.V0 | 43691u;
		// This is the signed 64-bit product, of which only HI is used. For V1 = 480, HI is 80, and
		// 80 >> 3 minus the sign bit gives 10, which is negated and added to 3072 to give 3062.
		long b = (long)((int)c.V1) * (long)((int)c.V0);
		c.LO = (uint)b;
		c.HI = (uint)(b >> 32);
		c.S3 = c.S3 - 64u;
		c.S2 = c.S2 - 1u;
		c.V0 = (uint)((int)c.A0 >> 6);
		c.V0 = 0u - c.V0;
		c.V1 = (uint)((int)c.V1 >> 31);
		a.WriteU32(c.S0 - 10u, c.V0);
		c.V0 = c.HI;
		c.V0 = (uint)((int)c.V0 >> 3);
		c.V0 = c.V0 - c.V1;
		c.V0 = 0u - c.V0;
		c.V0 = c.V0 + 3072u;
		a.WriteU32(c.S0 - 6u, c.V0);
		c.RA = 2149331960u;
		Random_te1(c, m);
		// The two halfwords receive the same random value, from 7 to 14.
		c.V0 = c.V0 & 7u;
		c.V0 = c.V0 + 7u;
		a.WriteU16(c.S0 - 16u, (ushort)(c.V0));
		a.WriteU16(c.S0 - 18u, (ushort)(c.V0));
		c.V0 = 128u;
		a.WriteU8(c.S0 - 46u, (byte)(c.V0));
		c.V0 = 16u;
		a.WriteU8(c.S0 - 44u, (byte)(c.V0));
		a.WriteU8(c.S0 - 45u, (byte)(0));
		c.V1 = a.ReadU16(c.S1 + 36u);
		// The value at +36 passes in V1 to func_801C3420, which continues with S0–S4 and the
		// 40-byte frame still live.
		func_801C3420(c, m);
		return;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801C3314(CpuContext c, IMemory m) {
		PSMemory a = (PSMemory)m;
		// This repeats func_801C3234's setup tail with the same return values. It relies on S1 as
		// the entity, S0 as the record offset-50 pointer, S3, S4 and the saved frame, so entering
		// without that setup writes through whatever S0 holds.
		c.RA = 2149331740u;
		Random_te1(c, m);
		c.V0 = c.V0 & 7u;
		c.V1 = a.ReadU16(c.S1 + 2u);
		c.V0 = c.V0 - 5u;
		c.V1 = c.V1 + c.V0;
		a.WriteU16(c.S0 - 42u, (ushort)(c.V1));
		c.RA = 2149331764u;
		Random_te1(c, m);
		c.V1 = 4u;
		c.V0 = c.V0 & 7u;
		c.A0 = a.ReadU16(c.S1 + 6u);
		c.V0 = c.V0 - 5u;
		a.WriteU32(c.S0 - 34u, 0u);
		a.WriteU32(c.S0 - 30u, 0u);
		a.WriteU8(c.S0 - 38u, (byte)(c.V1));
		a.WriteU8(c.S0 - 37u, (byte)(c.V1));
		c.A0 = c.A0 + c.V0;
		if (c.S4 == 0u) {
			a.WriteU16(c.S0 - 40u, (ushort)(c.A0));
		} else {
			a.WriteU16(c.S0 - 40u, (ushort)(c.A0));
			c.RA = 2149331816u;
			Random_te1(c, m);
			c.A0 = c.S3 + 3264u;
			goto L1;
		}
		c.RA = 2149331832u;
		Random_te1(c, m);
		c.A0 = 2880u;
		c.A0 = c.A0 - c.S3;
	L1:
		c.V0 = c.V0 & 15u;
		c.V0 = c.V0 << 4;
		c.A1 = c.V0 + 384u;
		c.RA = 2149331856u;
		TE1_UnkEntityFunc0(c, m);
		c.V0 = a.ReadU32(c.S1 + 8u);
		a.WriteU32(c.S0 - 26u, c.V0);
		c.V0 = a.ReadU32(c.S1 + 12u);
		c.A0 = a.ReadU32(c.S0 - 26u);
		if ((int)c.A0 >= 0) {
			a.WriteU32(c.S0 - 22u, c.V0);
		} else {
			a.WriteU32(c.S0 - 22u, c.V0);
			c.A0 = c.A0 + 63u;
		}
		c.V0 = 715784192u;
		c.V1 = a.ReadU32(c.S0 - 22u);
		c.V0 = c.V0 | 43691u;
		long b = (long)((int)c.V1) * (long)((int)c.V0);
		c.LO = (uint)b;
		c.HI = (uint)(b >> 32);
		c.S3 = c.S3 - 64u;
		c.S2 = c.S2 - 1u;
		c.V0 = (uint)((int)c.A0 >> 6);
		c.V0 = 0u - c.V0;
		c.V1 = (uint)((int)c.V1 >> 31);
		a.WriteU32(c.S0 - 10u, c.V0);
		c.V0 = c.HI;
		c.V0 = (uint)((int)c.V0 >> 3);
		c.V0 = c.V0 - c.V1;
		c.V0 = 0u - c.V0;
		c.V0 = c.V0 + 3072u;
		a.WriteU32(c.S0 - 6u, c.V0);
		c.RA = 2149331960u;
		Random_te1(c, m);
		c.V0 = c.V0 & 7u;
		c.V0 = c.V0 + 7u;
		a.WriteU16(c.S0 - 16u, (ushort)(c.V0));
		a.WriteU16(c.S0 - 18u, (ushort)(c.V0));
		c.V0 = 128u;
		a.WriteU8(c.S0 - 46u, (byte)(c.V0));
		c.V0 = 16u;
		a.WriteU8(c.S0 - 44u, (byte)(c.V0));
		a.WriteU8(c.S0 - 45u, (byte)(0));
		c.V1 = a.ReadU16(c.S1 + 36u);
		func_801C3420(c, m);
		return;
	}
}
