/*
 * Clears and sets fields on linked drawing nodes and reads and writes a shared state block reached
 * through a pointer at a fixed global address. PrimResetNext_lib, UnkPolyFunc2_lib and
 * UnkPolyFunc0_lib work on a node and the node its first word points to, and
 * PrimDecreaseBrightness_lib lowers twelve bytes of one node. func_us_801D1BCC loads rotation and
 * translation into the GTE from the state block and projects four-vertex shapes from a pointer
 * table into twelve list nodes. func_us_801D2148 walks a table of target records, calling
 * func_us_801D1F50 once per record to split the distance into per-step deltas and func_us_801D2108
 * on every stepping call to apply one step. func_801CDC80_lib moves one halfword toward a target
 * by a fixed step. Arguments arrive in A0–A2, results come back in V0, and memory is reached only
 * through the PSMemory cast of m.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
public static partial class SoTN_lib {
	/// <summary>
	/// Treats A0 as a node whose first word links to a second node. Clears three bytes of the first
	/// node spaced 12 apart (0x13, 0x1F, 0x2B) and zeroes halfword and byte fields between 0x8 and
	/// 0x2A of the second. V0 is left holding the second node's address.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrimResetNext_lib(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU8(c.A0 + 0x13u, unchecked((byte)(0u)));
		mem.WriteU8(c.A0 + 0x1Fu, unchecked((byte)(0u)));
		mem.WriteU8(c.A0 + 0x2Bu, unchecked((byte)(0u)));
		mem.WriteU16(c.V0 + 0x14u, unchecked((ushort)(0u)));
		// The link is reloaded before every store, so each store goes through whatever the link
		// word holds at that moment and the effects keep memory order even if the two nodes
		// overlap.
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x16u, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0xAu, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x8u, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0xEu, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0xCu, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x12u, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x10u, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x18u, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x1Au, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x1Cu, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x1Eu, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU8(c.V0 + 0x24u, unchecked((byte)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU8(c.V0 + 0x25u, unchecked((byte)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU8(c.V0 + 0x28u, unchecked((byte)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU8(c.V0 + 0x2Au, unchecked((byte)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x20u, unchecked((ushort)(0u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x22u, unchecked((ushort)(0u)));
		return;
	}
	
	/// <summary>
	/// Resets the node pair at A0 with PrimResetNext_lib, then sets byte 0x2B of the first node to
	/// 8 and, on the linked node, byte 0x2B to 1, byte 7 to 2 and halfword 0x32 to 10. S0 keeps A0
	/// across the call and is saved with RA in a 0x18-byte frame; V0 ends at 10.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkPolyFunc2_lib(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 0x18u;
		mem.WriteU32(c.SP + 16u, c.S0);
		mem.WriteU32(c.SP + 20u, c.RA);
		c.S0 = c.A0;
		c.RA = 0x801D1AFCu;
		PrimResetNext_lib(c, m);
		// These stores must follow the reset, which zeroes byte 0x2B of the first node; the linked
		// node is reread from the link word rather than taken from the call's V0.
		c.V1 = mem.ReadU32(c.S0);
		c.V0 = 8u;
		mem.WriteU8(c.S0 + 0x2Bu, unchecked((byte)(0x8u)));
		c.V0 = 1u;
		mem.WriteU8(c.V1 + 0x2Bu, unchecked((byte)(0x1u)));
		c.V1 = mem.ReadU32(c.S0);
		c.V0 = 2u;
		mem.WriteU8(c.V1 + 0x7u, unchecked((byte)(0x2u)));
		c.V1 = mem.ReadU32(c.S0);
		c.V0 = 0xAu;
		mem.WriteU16(c.V1 + 0x32u, unchecked((ushort)(0xAu)));
		c.RA = mem.ReadU32(c.SP + 20u);
		c.S0 = mem.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}
	
	/// <summary>
	/// Marks the node pair at A0 without a reset: on the first node byte 0x2B is cleared and
	/// halfword 0x32 set to 8; on the linked node byte 0x2B is cleared, byte 7 set to 4 and
	/// halfword 0x32 set to 8. V0 ends holding the linked node's address and A1 holds 8.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkPolyFunc0_lib(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.V0 = mem.ReadU32(c.A0);
		c.A1 = 8u;
		mem.WriteU8(c.A0 + 0x2Bu, unchecked((byte)(0u)));
		mem.WriteU16(c.A0 + 0x32u, unchecked((ushort)(0x8u)));
		mem.WriteU8(c.V0 + 0x2Bu, unchecked((byte)(0u)));
		c.V1 = mem.ReadU32(c.A0);
		c.V0 = 4u;
		mem.WriteU8(c.V1 + 0x7u, unchecked((byte)(0x4u)));
		c.V0 = mem.ReadU32(c.A0);
		mem.WriteU16(c.V0 + 0x32u, unchecked((ushort)(0x8u)));
	}
	
	/// <summary>
	/// Subtracts the low byte of A1 from three bytes at each of 0x4, 0x10, 0x1C and 0x28 of the
	/// node at A0, storing zero where the result would go below zero. V0 returns 1 if any byte was
	/// at least the amount beforehand and 0 when every byte was smaller, so a caller can repeat
	/// until 0. A0 ends 0x34 past its start.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void PrimDecreaseBrightness_lib(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.A2 = 0u;
		c.A0 = c.A0 + 0x4u;
		c.T0 = 0u;
		// Only the low 8 bits of the amount count; with an amount of 0 nothing changes and V0 is
		// 1.
		c.A1 = c.A1 & 0xFFu;
		while (true) {
			Interrupts.Poll(c, m);
			c.V1 = c.A0;
			c.A3 = c.A0 + 0x3u;
			do {
				Interrupts.Poll(c, m);
				c.V0 = mem.ReadU8(c.V1);
				c.V0 = c.V0 - c.A1;
				// Bytes are read unsigned, so the difference is negative exactly when the byte is
				// below the amount. With amount 0x20: 0x10 is stored as 0 without setting the
				// flag, 0x30 becomes 0x10 and sets it, 0x20 becomes 0 and also sets it.
				if ((int)c.V0 < 0) {
					c.V0 = 0u;
				} else {
					c.A2 = c.A2 | 1u;
				}
				mem.WriteU8(c.V1, unchecked((byte)(c.V0)));
				c.V1 = c.V1 + 1u;
				c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
			} while (c.V0 != 0u);
			c.T0 = c.T0 + 1u;
			c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
			if (c.V0 == 0u) break;
			c.A0 = c.A0 + 0xCu;
		}
		c.A0 = c.A0 + 0xCu;
		c.V0 = c.A2;
	}
	
	/// <summary>
	/// Loads the GTE from the state block and projects shapes into the list whose head is at offset
	/// 0x7C of that block. Each of two passes handles six nodes, taking four vertex pointers per
	/// node from a table of 16-byte entries and writing screen coordinates, a facing flag at 0x32
	/// and a depth at 0x26. One more vertex is then projected and its position and depth are
	/// written back into the state block. S0–S6 and RA are saved in a 0x68-byte frame.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_us_801D1BCC(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 0x68u;
		c.A0 = 0x200u;
		mem.WriteU32(c.SP + 100u, c.RA);
		mem.WriteU32(c.SP + 96u, c.S6);
		mem.WriteU32(c.SP + 92u, c.S5);
		mem.WriteU32(c.SP + 88u, c.S4);
		mem.WriteU32(c.SP + 84u, c.S3);
		mem.WriteU32(c.SP + 80u, c.S2);
		mem.WriteU32(c.SP + 76u, c.S1);
		mem.WriteU32(c.SP + 72u, c.S0);
		c.RA = 0x801D1BF8u;
		SoTN_main.SetGeomScreen(c, m);
		c.V0 = 0x80070000u;
		c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
		// S6 and S3 address two consecutive words of a fixed memory area that hold GTE results for
		// the reads and compares below.
		c.S6 = 0x1F800000u;
		// The geometry offset comes from halfwords 2 and 6 of the state block; the end of this
		// method subtracts the same two values.
		c.A0 = (uint)(short)mem.ReadU16(c.V0 + 0x2u);
		c.A1 = (uint)(short)mem.ReadU16(c.V0 + 0x6u);
		c.S3 = 0x1F800000u;
		c.RA = 0x801D1C14u;
		SoTN_main.SetGeomOffset(c, m);
		c.S3 = c.S3 | 0x4u;
		c.V1 = 0x80070000u;
		c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
		// S2 walks the table of entries holding four pointers to two-word vertices; it advances 16
		// bytes per node, shown or hidden.
		c.S2 = 0x80180200u;
		c.S2 = c.S2 + 0x2FCCu;
		c.V0 = mem.ReadU16(c.V1 + 0x9Cu);
		c.S4 = 0x0u;
		// Builds a three-halfword angle vector at SP+16 from halfwords 0x9C, 0x9E and 0xA0;
		// RotMatrix turns it into the matrix at SP+40.
		mem.WriteU16(c.SP + 16u, (ushort)(c.V0));
		c.V0 = mem.ReadU16(c.V1 + 0x9Eu);
		c.A0 = c.SP + 16u;
		mem.WriteU16(c.SP + 18u, (ushort)(c.V0));
		c.A2 = mem.ReadU16(c.V1 + 0xA0u);
		c.S0 = c.SP + 40u;
		mem.WriteU16(c.SP + 20u, (ushort)(c.A2));
		c.V1 = mem.ReadU16(c.V1 + 0x82u);
		c.A1 = c.S0;
		// Halves the signed step at 0x82, rounding toward zero by adding the sign bit before the
		// shift: -5 gives (-5+1)>>1 = -2 and 5 gives 2. The third angle starts half a step back,
		// so the two passes sit on either side of the value at 0xA0.
		c.V1 = c.V1 << 16;
		c.V0 = (uint)(((int)c.V1) >> 16);
		c.V1 = c.V1 >> 31;
		c.V0 = c.V0 + c.V1;
		c.V0 = (uint)(((int)c.V0) >> 1);
		c.A2 = c.A2 - c.V0;
		mem.WriteU16(c.SP + 20u, (ushort)(c.A2));
		c.RA = 0x801D1C74u;
		SoTN_main.RotMatrix(c, m);
		c.A0 = c.S0;
		c.RA = 0x801D1C7Cu;
		SoTN_main.SetRotMatrix(c, m);
		c.V0 = 0x80070000u;
		c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
		c.A0 = c.S0;
		// The translation vector at SP+24 is (0, 0, signed halfword 0x8A + 0x200), stored as three
		// words.
		mem.WriteU32(c.SP + 24u, 0u);
		mem.WriteU32(c.SP + 28u, 0u);
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x8Au);
		c.A1 = c.SP + 24u;
		c.V0 = c.V0 + 0x200u;
		mem.WriteU32(c.SP + 32u, c.V0);
		c.RA = 0x801D1CA4u;
		SoTN_main.TransMatrix(c, m);
		c.A0 = c.S0;
		c.RA = 0x801D1CACu;
		SoTN_main.SetTransMatrix(c, m);
		c.V0 = 0x80070000u;
		c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
		// S5 holds 8, the value written to 0x32 for hidden or back-facing nodes; S0 starts at the
		// list head.
		c.S5 = 0x8u;
		c.S0 = mem.ReadU32(c.V0 + 0x7Cu);
		c.A2 = 0u;
		while (true) {
			Interrupts.Poll(c, m);
			c.A1 = c.S2 + 0xCu;
			c.V0 = 0x5u;
			while (true) {
				Interrupts.Poll(c, m);
				bool hidden = false;
				// On the sixth node of a pass, a zero step at 0x82 hides it: its table entry is
				// skipped and 0x32 is set to 8 without projecting.
				if (c.A2 == c.V0) {
					c.V0 = 0x80070000u;
					c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
					c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x82u);
					if (c.V0 == 0u) {
						c.A1 = c.A1 + 0x10u;
						c.S2 = c.S2 + 0x10u;
						mem.WriteU16(c.S0 + 0x32u, unchecked((ushort)(c.S5)));
						hidden = true;
					}
				}
				if (!hidden) {
					// Loads the entry's first three vertices into GTE data registers 0–5, an XY
					// word and a Z word each, and projects them together with Rtpt; screen
					// coordinates come back in registers 12–14.
					c.T0 = mem.ReadU32(c.S2);
					c.T1 = mem.ReadU32(c.A1 - 0x8u);
					c.A3 = mem.ReadU32(c.A1 - 0x4u);
					uint temp_t4 = mem.ReadU32(c.T0);
					ZalriVel.Runtime.Gte.Write(0, temp_t4);
					uint temp_t3 = mem.ReadU32(c.T0 + 0x4u);
					ZalriVel.Runtime.Gte.Write(1, temp_t3);
					uint temp_t2 = mem.ReadU32(c.T1);
					ZalriVel.Runtime.Gte.Write(2, temp_t2);
					uint temp_t1 = mem.ReadU32(c.T1 + 0x4u);
					ZalriVel.Runtime.Gte.Write(3, temp_t1);
					uint temp_t0 = mem.ReadU32(c.A3);
					ZalriVel.Runtime.Gte.Write(4, temp_t0);
					uint temp_a0 = mem.ReadU32(c.A3 + 0x4u);
					ZalriVel.Runtime.Gte.Write(5, temp_a0);
					ZalriVel.Runtime.Gte.Rtpt(12, false);
					c.V0 = 0x80070000u;
					c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
					// With bit 15 of halfword 0x16 set, its low 12 bits go to node halfword 0xE;
					// otherwise the raw value does, plus one from pass index 2 on. Example: 0x0123
					// gives 0x0123 for indices 0–1 and 0x0124 for 2–5; 0x8123 gives 0x0123 for
					// all.
					c.V1 = mem.ReadU16(c.V0 + 0x16u);
					c.V0 = c.V1 & 0x8000u;
					if (c.V0 != 0u) {
						c.V0 = c.V1 & 0xFFFu;
						mem.WriteU16(c.S0 + 0xEu, unchecked((ushort)(c.V0)));
					} else {
						c.V0 = c.V1 & 0xFFFu;
						c.V0 = (uint)(((int)c.A2 < 2) ? 1 : 0);
						mem.WriteU16(c.S0 + 0xEu, unchecked((ushort)(c.V1)));
						if (c.V0 == 0u) {
							c.V0 = c.V1 + 0x1u;
							mem.WriteU16(c.S0 + 0xEu, unchecked((ushort)(c.V0)));
						}
					}
					// Screen positions go to 0x8, 0x14 and 0x20, and the fourth vertex's to 0x2C,
					// so coordinates sit 12 bytes apart.
					uint temp_a3 = ZalriVel.Runtime.Gte.Read(12);
					mem.WriteU32(c.S0 + 0x8u, temp_a3);
					uint temp_a2 = ZalriVel.Runtime.Gte.Read(13);
					mem.WriteU32(c.S0 + 0x14u, temp_a2);
					uint temp_v1 = ZalriVel.Runtime.Gte.Read(14);
					mem.WriteU32(c.S0 + 0x20u, temp_v1);
					// Nclip leaves the signed winding of the three screen points in register 24;
					// it is parked in the S6 word, and a non-negative value sets 0x32 to 2, a
					// negative one to 8.
					ZalriVel.Runtime.Gte.Nclip();
					uint temp_a0_2 = ZalriVel.Runtime.Gte.Read(24);
					mem.WriteU32(c.S6, temp_a0_2);
					c.V0 = mem.ReadU32(c.S6);
					c.V0 = 0x2u;
					if ((int)mem.ReadU32(c.S6) >= 0) {
						mem.WriteU16(c.S0 + 0x32u, unchecked((ushort)(c.V0)));
					} else {
						mem.WriteU16(c.S0 + 0x32u, unchecked((ushort)(c.S5)));
					}
					// Projects the fourth vertex alone with Rtps, after which Avsz4 averages the
					// four vertex depths into register 7.
					c.T0 = mem.ReadU32(c.A1);
					uint temp_a2_2 = mem.ReadU32(c.T0);
					ZalriVel.Runtime.Gte.Write(0, temp_a2_2);
					uint temp_v1_2 = mem.ReadU32(c.T0 + 0x4u);
					ZalriVel.Runtime.Gte.Write(1, temp_v1_2);
					ZalriVel.Runtime.Gte.Rtps(12, false);
					c.V0 = c.S0 + 0x2Cu;
					uint temp_v1_3 = ZalriVel.Runtime.Gte.Read(14);
					mem.WriteU32(c.V0, temp_v1_3);
					ZalriVel.Runtime.Gte.Avsz4();
					uint temp_v1_4 = ZalriVel.Runtime.Gte.Read(7);
					mem.WriteU32(c.S3, temp_v1_4);
					// Depth is (signed 0x8A + 0x200) divided by 4 rounding toward zero (3 is added
					// first when negative), minus the average, plus 0x90. Example: 0x8A = 0x200
					// and average 0x40 give 0x100 - 0x40 + 0x90 = 0x150.
					c.V0 = 0x80070000u;
					c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
					c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x8Au);
					c.A0 = c.V0 + 0x200u;
					c.A1 = c.A1 + 0x10u;
					if ((int)c.A0 < 0) {
						c.A0 = c.V0 + 0x203u;
					}
					c.S2 = c.S2 + 0x10u;
					c.V1 = mem.ReadU16(c.S3);
					c.V0 = (uint)(((int)c.A0) >> 2);
					c.V0 = c.V0 - c.V1;
					c.V0 = c.V0 + 0x90u;
					mem.WriteU16(c.S0 + 0x26u, unchecked((ushort)(c.V0)));
				}
				// Follows the node's link word, so the list needs twelve nodes starting at the
				// head.
				c.S0 = mem.ReadU32(c.S0);
				c.A2 = c.A2 + 0x1u;
				c.V0 = (uint)(((int)c.A2 < 6) ? 1 : 0);
				if (c.V0 == 0u) break;
				c.V0 = 0x5u;
			}
			c.V0 = 0x5u;
			c.A0 = c.SP + 16u;
			c.S1 = c.SP + 40u;
			c.A1 = c.S1;
			c.V1 = 0x80070000u;
			c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
			// Between passes the third angle advances by the step at 0x82 and the rotation matrix
			// is rebuilt.
			c.V0 = mem.ReadU16(c.SP + 20u);
			c.V1 = mem.ReadU16(c.V1 + 0x82u);
			c.S4 = c.S4 + 0x1u;
			c.V0 = c.V0 + c.V1;
			mem.WriteU16(c.SP + 20u, (ushort)(c.V0));
			c.RA = 0x801D1E48u;
			SoTN_main.RotMatrix(c, m);
			c.A0 = c.S1;
			c.RA = 0x801D1E50u;
			SoTN_main.SetRotMatrix(c, m);
			c.V0 = (uint)(((int)c.S4 < 2) ? 1 : 0);
			if (c.V0 == 0u) break;
			c.A2 = 0x0u;
		}
		// The closing projection uses the angle at 0xA0 itself, without the half-step shift.
		c.A2 = 0x0u;
		c.V0 = 0x80070000u;
		c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
		c.A0 = c.SP + 16u;
		c.V0 = mem.ReadU16(c.V0 + 0xA0u);
		c.A1 = c.S1;
		mem.WriteU16(c.SP + 20u, (ushort)(c.V0));
		c.RA = 0x801D1E78u;
		SoTN_main.RotMatrix(c, m);
		c.A0 = c.S1;
		c.RA = 0x801D1E80u;
		SoTN_main.SetRotMatrix(c, m);
		// Projects the vertex stored 8 bytes before the shape table and writes its screen XY word
		// to offset 0x84 of the state block.
		c.T1 = 0x80180200u;
		c.T1 = c.T1 + 0x2FC4u;
		uint temp_a0_3 = mem.ReadU32(c.T1);
		ZalriVel.Runtime.Gte.Write(0, temp_a0_3);
		uint temp_a1 = mem.ReadU32(c.T1 + 0x4u);
		ZalriVel.Runtime.Gte.Write(1, temp_a1);
		ZalriVel.Runtime.Gte.Rtps(12, false);
		c.V0 = 0x80070000u;
		c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
		c.V0 = c.V0 + 0x84u;
		uint temp_v1_5 = ZalriVel.Runtime.Gte.Read(14);
		mem.WriteU32(c.V0, temp_v1_5);
		c.V0 = 0x80070000u;
		c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
		// Subtracts the geometry offset from X and Y at 0x84 and 0x86, making them relative to it.
		c.V1 = mem.ReadU16(c.V0 + 0x84u);
		c.A1 = mem.ReadU16(c.V0 + 0x2u);
		c.A0 = mem.ReadU16(c.V0 + 0x86u);
		c.A2 = mem.ReadU16(c.V0 + 0x6u);
		c.V1 = c.V1 - c.A1;
		c.A0 = c.A0 - c.A2;
		mem.WriteU16(c.V0 + 0x84u, unchecked((ushort)(c.V1)));
		mem.WriteU16(c.V0 + 0x86u, unchecked((ushort)(c.A0)));
		// Register 19 is the last projected vertex's depth; a quarter of it replaces the average
		// in the same depth formula, written to halfword 0x88.
		c.T4 = ZalriVel.Runtime.Gte.Read(19);
		c.T4 = (uint)(((int)c.T4) >> 2);
		mem.WriteU32(c.S3, c.T4);
		c.A0 = 0x80070000u;
		c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
		c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x8Au);
		c.V0 = c.V1 + 0x200u;
		if ((int)c.V0 < 0) {
			c.V0 = c.V1 + 0x203u;
		}
		c.V1 = mem.ReadU16(c.S3);
		c.V0 = (uint)(((int)c.V0) >> 2);
		c.V0 = c.V0 - c.V1;
		c.V0 = c.V0 + 0x90u;
		mem.WriteU16(c.A0 + 0x88u, unchecked((ushort)(c.V0)));
		c.RA = mem.ReadU32(c.SP + 100u);
		c.S6 = mem.ReadU32(c.SP + 96u);
		c.S5 = mem.ReadU32(c.SP + 92u);
		c.S4 = mem.ReadU32(c.SP + 88u);
		c.S3 = mem.ReadU32(c.SP + 84u);
		c.S2 = mem.ReadU32(c.SP + 80u);
		c.S1 = mem.ReadU32(c.SP + 76u);
		c.S0 = mem.ReadU32(c.SP + 72u);
		c.SP = c.SP + 104u;
	}
	
	/// <summary>
	/// Prepares a move toward the record at A0: target halfwords at 0, 2, 4 and a step count at 6.
	/// Each difference from state halfwords 0x9C, 0x9E, 0xA0 is wrapped round a 0x1000-unit circle,
	/// divided by the count and stored at 0xA4, 0xA6, 0xA8 for func_us_801D2108.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_us_801D1F50(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.A1 = 0x80070000u;
		c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
		c.V0 = mem.ReadU16(c.A0);
		c.V1 = mem.ReadU16(c.A1 + 0x9Cu);
		c.V0 = c.V0 - c.V1;
		mem.WriteU16(c.A1 + 0xA4u, (ushort)(c.V0));
		c.V0 = mem.ReadU16(c.A0 + 0x2u);
		c.V1 = mem.ReadU16(c.A1 + 0x9Eu);
		c.T0 = (uint)(short)mem.ReadU16(c.A1 + 0xA4u);
		c.V0 = c.V0 - c.V1;
		// Wrapping adds 0x2000, takes the remainder by 0x1000 truncating toward zero (0xFFF added
		// first when negative) and lowers anything above 0x800 by 0x1000. For differences of at
		// least -0x2000 the result lies in -0x7FF..0x800; 0xF00 and -0x100 both become -0x100.
		c.A2 = c.T0 + 0x2000u;
		mem.WriteU16(c.A1 + 0xA6u, (ushort)(c.V0));
		c.V0 = mem.ReadU16(c.A0 + 0x4u);
		c.V1 = mem.ReadU16(c.A1 + 0xA0u);
		c.A3 = c.A2;
		c.V0 = c.V0 - c.V1;
		mem.WriteU16(c.A1 + 0xA8u, (ushort)(c.V0));
		if ((int)c.A2 < 0) {
			c.A3 = c.T0 + 0x2FFFu;
		}
		c.V0 = (uint)((int)(c.A3) >> 12);
		c.V0 = c.V0 << 12;
		c.V1 = c.A2 - c.V0;
		c.V0 = c.V1 << 16;
		c.V0 = (uint)((int)(c.V0) >> 16);
		c.V0 = (uint)(((int)c.V0 < 0x801) ? 1 : 0);
		mem.WriteU16(c.A1 + 0xA4u, (ushort)(c.V1));
		if (c.V0 == 0u) {
			c.V0 = c.V1 - 0x1000u;
			mem.WriteU16(c.A1 + 0xA4u, (ushort)(c.V0));
		}
		c.A2 = (uint)(short)mem.ReadU16(c.A1 + 0xA6u);
		c.V1 = c.A2 + 0x2000u;
		c.V0 = c.V1;
		if ((int)c.V1 < 0) {
			c.V0 = c.A2 + 0x2FFFu;
		}
		c.V0 = (uint)((int)(c.V0) >> 12);
		c.V0 = c.V0 << 12;
		c.V1 = c.V1 - c.V0;
		c.V0 = c.V1 << 16;
		c.V0 = (uint)((int)(c.V0) >> 16);
		c.V0 = (uint)(((int)c.V0 < 0x801) ? 1 : 0);
		mem.WriteU16(c.A1 + 0xA6u, (ushort)(c.V1));
		if (c.V0 == 0u) {
			c.V0 = c.V1 - 0x1000u;
			mem.WriteU16(c.A1 + 0xA6u, (ushort)(c.V0));
		}
		c.A2 = (uint)(short)mem.ReadU16(c.A1 + 0xA8u);
		c.V1 = c.A2 + 0x2000u;
		c.V0 = c.V1;
		if ((int)c.V1 < 0) {
			c.V0 = c.A2 + 0x2FFFu;
		}
		c.V0 = (uint)((int)(c.V0) >> 12);
		c.V0 = c.V0 << 12;
		c.V1 = c.V1 - c.V0;
		c.V0 = c.V1 << 16;
		c.V0 = (uint)((int)(c.V0) >> 16);
		c.V0 = (uint)(((int)c.V0 < 0x801) ? 1 : 0);
		mem.WriteU16(c.A1 + 0xA8u, (ushort)(c.V1));
		if (c.V0 == 0u) {
			c.V0 = c.V1 - 0x1000u;
			mem.WriteU16(c.A1 + 0xA8u, (ushort)(c.V0));
		}
		// Division truncates toward zero: -0x100 over 8 steps gives -0x20 and -250 gives -31, so
		// the steps can fall short of the target by the remainder.
		c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0xA4u);
		c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x6u);
		if (c.V1 != 0u) {
			if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu) {
				c.LO = 0x80000000u;
				c.HI = 0u;
			} else {
				c.LO = (uint)((int)c.V0 / (int)c.V1);
				c.HI = (uint)((int)c.V0 % (int)c.V1);
			}
		}
		// A zero count computes no quotient and calls Bios.Break; LO keeps its earlier value,
		// which is then stored.
		if (c.V1 == 0u) {
			Bios.Break(c, m);
		}
		c.At = 0xFFFFFFFFu;
		if (c.V1 != c.At) {
			c.At = 0x80000000u;
		} else {
			c.At = 0x80000000u;
			if (c.V0 == c.At) {
				Bios.Break(c, m);
			}
		}
		c.V0 = c.LO;
		mem.WriteU16(c.A1 + 0xA4u, (ushort)(c.V0));
		c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0xA6u);
		c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x6u);
		if (c.V1 != 0u) {
			if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu) {
				c.LO = 0x80000000u;
				c.HI = 0u;
			} else {
				c.LO = (uint)((int)c.V0 / (int)c.V1);
				c.HI = (uint)((int)c.V0 % (int)c.V1);
			}
		}
		if (c.V1 == 0u) {
			Bios.Break(c, m);
		}
		c.At = 0xFFFFFFFFu;
		if (c.V1 != c.At) {
			c.At = 0x80000000u;
		} else {
			c.At = 0x80000000u;
			if (c.V0 == c.At) {
				Bios.Break(c, m);
			}
		}
		c.V0 = c.LO;
		mem.WriteU16(c.A1 + 0xA6u, (ushort)(c.V0));
		c.V0 = (uint)(short)mem.ReadU16(c.A1 + 0xA8u);
		c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x6u);
		if (c.V1 != 0u) {
			if (c.V0 == 0x80000000u && c.V1 == 0xFFFFFFFFu) {
				c.LO = 0x80000000u;
				c.HI = 0u;
			} else {
				c.LO = (uint)((int)c.V0 / (int)c.V1);
				c.HI = (uint)((int)c.V0 % (int)c.V1);
			}
		}
		if (c.V1 == 0u) {
			Bios.Break(c, m);
		}
		c.At = 0xFFFFFFFFu;
		if (c.V1 != c.At) {
			c.At = 0x80000000u;
		} else {
			c.At = 0x80000000u;
			if (c.V0 == c.At) {
				Bios.Break(c, m);
			}
		}
		c.V0 = c.LO;
		mem.WriteU16(c.A1 + 0xA8u, (ushort)(c.V0));
	}
	
	/// <summary>
	/// Applies one step, adding halfwords 0xA4, 0xA6, 0xA8 of the state block to 0x9C, 0x9E, 0xA0
	/// with 16-bit wraparound.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_us_801D2108(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.V1 = 0x80070000u;
		c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
		c.V0 = mem.ReadU16(c.V1 + 0x9Cu);
		c.A0 = mem.ReadU16(c.V1 + 0xA4u);
		c.A1 = mem.ReadU16(c.V1 + 0xA6u);
		c.A2 = mem.ReadU16(c.V1 + 0xA8u);
		c.V0 = c.V0 + c.A0;
		mem.WriteU16(c.V1 + 0x9Cu, (ushort)(c.V0));
		c.V0 = mem.ReadU16(c.V1 + 0x9Eu);
		c.A0 = mem.ReadU16(c.V1 + 0xA0u);
		c.V0 = c.V0 + c.A1;
		c.A0 = c.A0 + c.A2;
		mem.WriteU16(c.V1 + 0x9Eu, (ushort)(c.V0));
		mem.WriteU16(c.V1 + 0xA0u, (ushort)(c.A0));
	}
	
	/// <summary>
	/// Runs a script over a table of 8-byte records at A0, with the record index at state halfword
	/// 0x50 and steps left at 0x52. When no steps are left, a record with count 0 ends the script
	/// with V0 = 0; otherwise func_us_801D1F50 computes its deltas and 0x52 takes the count. Each
	/// stepping call decrements 0x52, moves to the next record at zero, applies a step and returns
	/// 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_us_801D2148(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.V0 = 0x80070000u;
		c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
		c.SP = c.SP - 0x18u;
		mem.WriteU32(c.SP + 20u, c.RA);
		mem.WriteU32(c.SP + 16u, c.S0);
		c.V1 = mem.ReadU16(c.V0 + 0x50u);
		c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x52u);
		c.V1 = c.V1 << 3;
		c.S0 = c.A0 + c.V1;
		bool stepping = true;
		if (c.V0 == 0u) {
			c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x6u);
			// At an end record the index stays put, so later calls keep returning 0.
			stepping = c.V0 != 0u;
			c.V0 = 0x0u;
			if (stepping) {
				c.A0 = c.S0;
				c.RA = 0x801D2188u;
				func_us_801D1F50(c, m);
				c.V1 = 0x80070000u;
				c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
				c.V0 = mem.ReadU16(c.S0 + 0x6u);
				mem.WriteU16(c.V1 + 0x52u, unchecked((ushort)(c.V0)));
			}
		}
		if (stepping) {
			c.V1 = 0x80070000u;
			c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
			c.V0 = mem.ReadU16(c.V1 + 0x52u);
			c.V0 = c.V0 - 0x1u;
			mem.WriteU16(c.V1 + 0x52u, unchecked((ushort)(c.V0)));
			c.V0 = c.V0 << 16;
			// Only the low 16 bits are tested. With count 4 the first call sets up and leaves 3
			// and the fourth reaches 0 and bumps the index, giving four steps per record.
			if (c.V0 == 0u) {
				c.V0 = mem.ReadU16(c.V1 + 0x50u);
				c.V0 = c.V0 + 0x1u;
				mem.WriteU16(c.V1 + 0x50u, unchecked((ushort)(c.V0)));
			}
			c.RA = 0x801D21DCu;
			func_us_801D2108(c, m);
			c.V0 = 0x1u;
		}
		c.RA = mem.ReadU32(c.SP + 20u);
		c.S0 = mem.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
	}
	
	/// <summary>
	/// Moves the signed halfword at A0 toward the target in A1 by the step in A2. Within less than
	/// one step it stores the target and returns 1; otherwise it moves one step and returns 0.
	/// Example: value 100, target 10, step 30 gives 70 and 0; value 20 gives 10 and 1. A step of 0
	/// or less never snaps.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801CDC80_lib(CpuContext c, IMemory m) {
		PSMemory mem = (PSMemory)m;
		c.SP = c.SP - 0x10u;
		c.A3 = (uint)(short)mem.ReadU16(c.A0);
		c.T1 = c.A1;
		c.A1 = c.A1 << 16;
		c.A1 = (uint)(((int)c.A1) >> 16);
		c.V0 = c.A2 << 16;
		c.V0 = (uint)(((int)c.V0) >> 16);
		c.V1 = c.A3 - c.A1;
		if ((int)c.V1 < 0) {
			c.V1 = 0u - c.V1;
		}
		c.V1 = (((int)c.V1) < ((int)c.V0)) ? 1u : 0u;
		c.T0 = c.A3;
		if (c.V1 != 0u) {
			mem.WriteU16(c.A0, unchecked((ushort)(c.T1)));
			c.V0 = 0x1u;
		} else {
			// At most one adjustment applies: a value above the target stays at least the target
			// after one step, because the distance was at least the step.
			c.V0 = (uint)((int)c.A1 < (int)c.A3 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = c.T0 - c.A2;
				mem.WriteU16(c.A0, unchecked((ushort)(c.V0)));
			} else {
				c.V0 = c.T0 - c.A2;
			}
			c.V0 = (uint)(short)mem.ReadU16(c.A0);
			c.V1 = c.V0;
			c.V0 = (((int)c.V0) < ((int)c.A1)) ? 1u : 0u;
			if (c.V0 != 0u) {
				c.V0 = c.A2 + c.V1;
				mem.WriteU16(c.A0, unchecked((ushort)(c.V0)));
			} else {
				c.V0 = c.A2 + c.V1;
			}
			c.V0 = 0x0u;
		}
		c.SP = c.SP + 0x10u;
	}
};
}
