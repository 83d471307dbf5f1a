/*
 * Two routines work on game memory through a register context and a stack frame below SP.
 * EntityBigRedFireball_mar runs one step for the entity whose address arrives in A0. On that
 * entity's first step it sets up fields and turns an angle and a speed into two velocity words.
 * Every step then moves the entity and may destroy it. UnkRecursivePrimFunc1_mar splits a
 * four-corner primitive into a 3×3 grid and handles each of its four quarters, recursing by depth
 * and filling nodes taken from a linked output list.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mar
{
	/// <summary>
	/// Keeps the entity address in S1 for the whole call. A zero halfword at +44 marks the first
	/// step, which writes the velocity words at +8 and +12 from the angle at +128 and the speed
	/// byte at +133. Later steps skip that setup.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityBigRedFireball_mar(CpuContext c, IMemory m)
	{
		// Opens a 32-byte frame for S0, S1 and RA. The epilogue reads the same offsets back, so
		// any new save slot must stay inside this frame.
		c.SP -= 32;
		m.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A0;
		m.WriteU32(c.SP + 24, c.RA);
		m.WriteU32(c.SP + 16, c.S0);
		c.V0 = m.ReadU16(c.S1 + 44);
		if (c.V0 == 0) {
			c.A0 = 2149056512;
			c.A0 += 936;
			c.RA = 2149143492;
			InitializeEntity_mar(c, m);
			// Byte +24 gets bits 48 ORed in and byte +25 gets bits 12, so bits already set there
			// stay set.
			c.V1 = m.ReadU8(c.S1 + 24);
			c.V0 = 2;
			m.WriteU16(c.S1 + 84, (ushort)c.V0);
			c.V0 = 33206;
			m.WriteU16(c.S1 + 22, (ushort)c.V0);
			c.V0 = 112;
			m.WriteU8(c.S1 + 108, (byte)c.V0);
			c.V0 = 192;
			m.WriteU16(c.S1 + 36, (ushort)c.V0);
			c.V0 = m.ReadU8(c.S1 + 25);
			c.V1 |= 48;
			m.WriteU8(c.S1 + 24, (byte)c.V1);
			c.V1 = m.ReadU8(c.S1 + 132);
			c.V0 |= 12;
			m.WriteU8(c.S1 + 25, (byte)c.V0);
			c.V0 = 1;
			// Byte +132 picks how the angle is adjusted: 1 goes on to a speed check, 2 goes to L0,
			// and any other value goes straight to L1. A0 gets only the upper half of a multiplier
			// on each path, because L1 ORs in the low half.
			if (c.V1 == c.V0) {
				c.V0 = 2;
			} else {
				c.V0 = 2;
				if (c.V1 == c.V0) {
					c.A0 = 715784192;
					goto L0;
				}
				c.A0 = 715784192;
				goto L1;
			}
			c.V0 = m.ReadU8(c.S1 + 133);
			c.V0 = c.V0 < 4 ? 1u : 0u;
			// A speed below 4 leaves things as they are. Otherwise the speed byte drops by 3,
			// since adding 253 wraps in 8 bits (7 becomes 4), and the angle turns by 2048, half of
			// the 0..4095 range kept at L1.
			if (c.V0 != 0) {
				c.A0 = 715784192;
				goto L1;
			}
			c.A0 = 715784192;
			c.V0 = m.ReadU8(c.S1 + 133);
			c.V1 = m.ReadU16(c.S1 + 128);
			c.V0 += 253;
			c.V1 -= 2048;
			m.WriteU8(c.S1 + 133, (byte)c.V0);
			m.WriteU16(c.S1 + 128, (ushort)c.V1);
			goto L1;
		// The angle gains speed × 192, built as (speed·2 + speed) << 6. A speed of 3 adds 576.
		L0:
			c.V0 = m.ReadU8(c.S1 + 133);
			c.V1 = c.V0 << 1;
			c.V1 += c.V0;
			c.V0 = m.ReadU16(c.S1 + 128);
			c.V1 <<= 6;
			c.V0 += c.V1;
			m.WriteU16(c.S1 + 128, (ushort)c.V0);
		// The speed × 320 (speed·4 + speed, shifted left by 6) is multiplied by A0, and S0 keeps
		// the high word shifted right by 2. The sign correction in V1 is always 0 here, because a
		// byte times 320 is at most 81600. A speed of 2 gives 640 as the input.
		L1:
			c.V0 = m.ReadU8(c.S1 + 133);
			c.A0 |= 43691;
			c.V1 = c.V0 << 2;
			c.V1 += c.V0;
			c.V1 <<= 6;
			long product = (long)(int)c.V1 * (int)c.A0;
			c.LO = (uint)product;
			c.HI = (uint)(product >> 32);
			c.V0 = m.ReadU16(c.S1 + 128);
			// Wraps the angle to 0..4095 and stores it at both +128 and +30. rsin and rcos then
			// take the sign-extended value.
			c.V0 &= 4095;
			m.WriteU16(c.S1 + 128, (ushort)c.V0);
			c.A0 = (uint)(short)m.ReadU16(c.S1 + 128);
			c.V1 = (uint)((int)c.V1 >> 31);
			m.WriteU16(c.S1 + 30, (ushort)c.V0);
			c.S0 = c.HI;
			c.S0 = (uint)((int)c.S0 >> 2);
			c.S0 -= c.V1;
			c.RA = 2149143728;
			SoTN_main.rsin(c, m);
			// Word +8 becomes speed × rsin(angle), and word +12 becomes the negated speed ×
			// rcos(angle). Only the low 32 bits of each product are kept.
			long sinProduct = (long)(int)c.S0 * (int)c.V0;
			c.LO = (uint)sinProduct;
			c.HI = (uint)(sinProduct >> 32);
			c.A0 = (uint)(short)m.ReadU16(c.S1 + 128);
			c.V0 = c.LO;
			m.WriteU32(c.S1 + 8, c.V0);
			c.RA = 2149143748;
			SoTN_main.rcos(c, m);
			long cosProduct = (long)(int)c.S0 * (int)c.V0;
			c.LO = (uint)cosProduct;
			c.HI = (uint)(cosProduct >> 32);
			c.V0 = c.LO;
			c.V0 = 0u - c.V0;
			m.WriteU32(c.S1 + 12, c.V0);
		}
		// Once the halfword at +80 reaches 13, both velocity words shrink to three quarters on
		// every step. The +3 bias before the arithmetic shift makes the divide by 4 round toward
		// zero, so -10 gives -2 × 3 = -6 and 10 gives 6.
		c.V0 = m.ReadU16(c.S1 + 80);
		c.V0 = c.V0 < 13 ? 1u : 0u;
		if (c.V0 == 0) {
			c.V1 = m.ReadU32(c.S1 + 8);
			if ((int)(c.V1) < 0)
				c.V1 += 3;
			c.V1 = (uint)((int)c.V1 >> 2);
			c.V0 = c.V1 << 1;
			c.A0 = m.ReadU32(c.S1 + 12);
			c.V0 += c.V1;
			if ((int)(c.A0) >= 0) {
				m.WriteU32(c.S1 + 8, c.V0);
			} else {
				m.WriteU32(c.S1 + 8, c.V0);
				c.A0 += 3;
			}
			c.V1 = (uint)((int)c.A0 >> 2);
			c.V0 = c.V1 << 1;
			c.V0 += c.V1;
			m.WriteU32(c.S1 + 12, c.V0);
		}
		c.RA = 2149143856;
		// After the move, a routine at a fixed address gets a table address in A0 and the entity
		// in A1. A zero result in V0 destroys the entity.
		MoveEntity_mar(c, m);
		c.A0 = 2149056512;
		c.A0 += 4032;
		c.A1 = c.S1;
		c.RA = 2149143872;
		Dispatcher.Call(c, m, 2149123256);
		if (c.V0 == 0) {
			c.A0 = c.S1;
			c.RA = 2149143888;
			DestroyEntity_mar(c, m);
		}
		// Restores S0, S1 and RA from the frame and pops it.
		c.RA = m.ReadU32(c.SP + 24);
		c.S1 = m.ReadU32(c.SP + 20);
		c.S0 = m.ReadU32(c.SP + 16);
		c.SP += 32;
	}
	/// <summary>
	/// Corners arrive as four 8-byte records at A0..A3. The stack arguments give the source
	/// primitive, the depth, the head of a linked list of output nodes and scratch memory. The
	/// routine returns in V0 the next unused output node, or 0 once the list runs out.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void UnkRecursivePrimFunc1_mar(CpuContext c, IMemory m)
	{
		// After the 128-byte frame opens, the caller's stack arguments lie 128 bytes higher: +144
		// is the source, +148 the depth (read later), +152 the output node and +156 the scratch
		// memory.
		c.SP -= 128;
		c.T0 = c.A0;
		c.T3 = m.ReadU32(c.SP + 152);
		c.T4 = m.ReadU32(c.SP + 156);
		c.T5 = m.ReadU32(c.SP + 144);
		c.T1 = c.A1;
		m.WriteU32(c.SP + 124, c.RA);
		m.WriteU32(c.SP + 120, c.FP);
		m.WriteU32(c.SP + 116, c.S7);
		m.WriteU32(c.SP + 112, c.S6);
		m.WriteU32(c.SP + 108, c.S5);
		m.WriteU32(c.SP + 104, c.S4);
		m.WriteU32(c.SP + 100, c.S3);
		m.WriteU32(c.SP + 96, c.S2);
		m.WriteU32(c.SP + 92, c.S1);
		// A null output node means nothing can be written, so the routine returns 0 at once. S0 is
		// still saved first, because the shared epilogue restores it.
		if (c.T3 == 0) {
			m.WriteU32(c.SP + 88, c.S0);
			goto L1;
		}
		// Each call lays out its scratch memory the same way: a 52-byte working copy of the source
		// at the start, a 9-entry grid of 8-byte vertices at +52, and a 9-entry grid of byte pairs
		// at +124. The next depth level gets scratch from +144, so deeper calls never overlap this
		// level's data.
		m.WriteU32(c.SP + 88, c.S0);
		c.T2 = c.T4;
		c.T4 += 52;
		c.S5 = c.T4;
		c.T4 += 72;
		// Unaligned word reads copy the four corner records into grid entries 0, 2, 6 and 8
		// (offsets 0, 16, 48 and 64), the corners of a 3×3 grid.
		c.V0 = m.ReadWordLeft(c.V0, c.T0 + 3);
		c.V0 = m.ReadWordRight(c.V0, c.T0);
		c.V1 = m.ReadWordLeft(c.V1, c.T0 + 7);
		c.V1 = m.ReadWordRight(c.V1, c.T0 + 4);
		m.WriteWordLeft(c.S5 + 3, c.V0);
		m.WriteWordRight(c.S5, c.V0);
		m.WriteWordLeft(c.S5 + 7, c.V1);
		m.WriteWordRight(c.S5 + 4, c.V1);
		c.V0 = m.ReadWordLeft(c.V0, c.T1 + 3);
		c.V0 = m.ReadWordRight(c.V0, c.T1);
		c.V1 = m.ReadWordLeft(c.V1, c.T1 + 7);
		c.V1 = m.ReadWordRight(c.V1, c.T1 + 4);
		m.WriteWordLeft(c.S5 + 19, c.V0);
		m.WriteWordRight(c.S5 + 16, c.V0);
		m.WriteWordLeft(c.S5 + 23, c.V1);
		m.WriteWordRight(c.S5 + 20, c.V1);
		c.V0 = m.ReadWordLeft(c.V0, c.A2 + 3);
		c.V0 = m.ReadWordRight(c.V0, c.A2);
		c.V1 = m.ReadWordLeft(c.V1, c.A2 + 7);
		c.V1 = m.ReadWordRight(c.V1, c.A2 + 4);
		m.WriteWordLeft(c.S5 + 51, c.V0);
		m.WriteWordRight(c.S5 + 48, c.V0);
		m.WriteWordLeft(c.S5 + 55, c.V1);
		m.WriteWordRight(c.S5 + 52, c.V1);
		c.V0 = m.ReadWordLeft(c.V0, c.A3 + 3);
		c.V0 = m.ReadWordRight(c.V0, c.A3);
		c.V1 = m.ReadWordLeft(c.V1, c.A3 + 7);
		c.V1 = m.ReadWordRight(c.V1, c.A3 + 4);
		m.WriteWordLeft(c.S5 + 67, c.V0);
		m.WriteWordRight(c.S5 + 64, c.V0);
		m.WriteWordLeft(c.S5 + 71, c.V1);
		m.WriteWordRight(c.S5 + 68, c.V1);
		c.S6 = c.T4;
		c.T4 += 20;
		c.A3 = c.T2;
		c.A2 = c.T5;
		// Each other entry is the rounded midpoint (a + b + 1) >> 1 of three signed 16-bit
		// components, so -3 and 6 give 2. Entries 1, 7, 3 and 5 are edge midpoints. Entry 4 is the
		// midpoint of entries 3 and 5, so those two must be written first.
		c.T0 = c.A2 + 48;
		c.V0 = (uint)(short)m.ReadU16(c.S5);
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 16);
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 18);
		c.V0 += c.V1;
		c.V0++;
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 2);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 8, (ushort)c.V0);
		c.V0 = (uint)(short)m.ReadU16(c.S5 + 4);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 20);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU16(c.S5 + 10, (ushort)c.V1);
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 48);
		c.V0 += c.A0;
		c.V0++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 64);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 12, (ushort)c.V0);
		c.V0 = (uint)(short)m.ReadU16(c.S5 + 50);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 66);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU16(c.S5 + 56, (ushort)c.V1);
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 52);
		c.V0 += c.A0;
		c.V0++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 68);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 58, (ushort)c.V0);
		c.V0 = (uint)(short)m.ReadU16(c.S5);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 48);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU16(c.S5 + 60, (ushort)c.V1);
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 2);
		c.V0 += c.A0;
		c.V0++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 50);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 24, (ushort)c.V0);
		c.V0 = (uint)(short)m.ReadU16(c.S5 + 4);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 52);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU16(c.S5 + 26, (ushort)c.V1);
		c.V0 += c.A0;
		c.V0++;
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 28, (ushort)c.V0);
		c.V0 = (uint)(short)m.ReadU16(c.S5 + 16);
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 64);
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 66);
		c.V0 += c.V1;
		c.V0++;
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 18);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 40, (ushort)c.V0);
		c.V0 = (uint)(short)m.ReadU16(c.S5 + 20);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 68);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU16(c.S5 + 42, (ushort)c.V1);
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 24);
		c.V0 += c.A0;
		c.V0++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 40);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 44, (ushort)c.V0);
		c.V0 = (uint)(short)m.ReadU16(c.S5 + 42);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = (uint)(short)m.ReadU16(c.S5 + 26);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU16(c.S5 + 32, (ushort)c.V1);
		c.V1 = (uint)(short)m.ReadU16(c.S5 + 44);
		c.A0 += c.V0;
		c.A0++;
		c.V0 = (uint)(short)m.ReadU16(c.S5 + 28);
		c.A0 = (uint)((int)c.A0 >> 1);
		m.WriteU16(c.S5 + 34, (ushort)c.A0);
		c.V0 += c.V1;
		c.V0++;
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU16(c.S5 + 36, (ushort)c.V0);
		// Byte pairs at source offsets 12, 24, 36 and 48 fill the corners of the second grid,
		// which has a 2-byte stride. The same midpoint rule fills its other five entries from
		// unsigned bytes, so 200 and 100 give 150.
		c.V0 = (uint)(sbyte)m.ReadU8(c.T5 + 12);
		c.V1 = (uint)(sbyte)m.ReadU8(c.T5 + 13);
		m.WriteU8(c.S6, (byte)c.V0);
		m.WriteU8(c.S6 + 1, (byte)c.V1);
		c.V0 = (uint)(sbyte)m.ReadU8(c.T5 + 24);
		c.V1 = (uint)(sbyte)m.ReadU8(c.T5 + 25);
		m.WriteU8(c.S6 + 4, (byte)c.V0);
		m.WriteU8(c.S6 + 5, (byte)c.V1);
		c.V0 = (uint)(sbyte)m.ReadU8(c.T5 + 36);
		c.V1 = (uint)(sbyte)m.ReadU8(c.T5 + 37);
		m.WriteU8(c.S6 + 12, (byte)c.V0);
		m.WriteU8(c.S6 + 13, (byte)c.V1);
		c.V0 = (uint)(sbyte)m.ReadU8(c.T5 + 48);
		c.V1 = (uint)(sbyte)m.ReadU8(c.T5 + 49);
		m.WriteU8(c.S6 + 16, (byte)c.V0);
		m.WriteU8(c.S6 + 17, (byte)c.V1);
		c.V0 = m.ReadU8(c.S6);
		c.V1 = m.ReadU8(c.S6 + 4);
		c.A0 = m.ReadU8(c.S6 + 5);
		c.V0 += c.V1;
		c.V0++;
		c.V1 = m.ReadU8(c.S6 + 1);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU8(c.S6 + 2, (byte)c.V0);
		c.V0 = m.ReadU8(c.S6 + 12);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = m.ReadU8(c.S6 + 16);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU8(c.S6 + 3, (byte)c.V1);
		c.V0 += c.A0;
		c.V0++;
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU8(c.S6 + 14, (byte)c.V0);
		c.V0 = m.ReadU8(c.S6 + 13);
		c.V1 = m.ReadU8(c.S6 + 17);
		c.A0 = m.ReadU8(c.S6 + 12);
		c.V0 += c.V1;
		c.V0++;
		c.V1 = m.ReadU8(c.S6);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU8(c.S6 + 15, (byte)c.V0);
		c.V0 = m.ReadU8(c.S6 + 1);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = m.ReadU8(c.S6 + 13);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU8(c.S6 + 6, (byte)c.V1);
		c.V1 = m.ReadU8(c.S6 + 4);
		c.V0 += c.A0;
		c.V0++;
		c.A0 = m.ReadU8(c.S6 + 16);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU8(c.S6 + 7, (byte)c.V0);
		c.V0 = m.ReadU8(c.S6 + 5);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = m.ReadU8(c.S6 + 17);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU8(c.S6 + 10, (byte)c.V1);
		c.V1 = m.ReadU8(c.S6 + 6);
		c.V0 += c.A0;
		c.V0++;
		c.A0 = m.ReadU8(c.S6 + 10);
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU8(c.S6 + 11, (byte)c.V0);
		c.V0 = m.ReadU8(c.S6 + 7);
		c.V1 += c.A0;
		c.V1++;
		c.A0 = m.ReadU8(c.S6 + 11);
		c.V1 = (uint)((int)c.V1 >> 1);
		m.WriteU8(c.S6 + 8, (byte)c.V1);
		c.V0 += c.A0;
		c.V0++;
		c.V0 = (uint)((int)c.V0 >> 1);
		m.WriteU8(c.S6 + 9, (byte)c.V0);
		// Copies the source's first 52 bytes into the working copy: the loop moves 16 bytes at a
		// time until 48 are done, and one more word follows.
		do {
			Interrupts.Poll(c, m);
			c.V0 = m.ReadU32(c.A2);
			c.V1 = m.ReadU32(c.A2 + 4);
			c.A0 = m.ReadU32(c.A2 + 8);
			c.A1 = m.ReadU32(c.A2 + 12);
			m.WriteU32(c.A3, c.V0);
			m.WriteU32(c.A3 + 4, c.V1);
			m.WriteU32(c.A3 + 8, c.A0);
			m.WriteU32(c.A3 + 12, c.A1);
			c.A2 += 16;
			if (c.A2 == c.T0)
				break;
			c.A3 += 16;
		} while (true);
		c.A3 += 16;
		c.V0 = m.ReadU32(c.A2);
		m.WriteU32(c.A3, c.V0);
		// S4 walks a table at a fixed address holding four halfword grid indices per quarter.
		// SP+48 counts quarters 0 to 3, and SP+56 holds the end address for the output copy loop.
		c.S4 = 2149056512;
		c.S4 += 4400;
		m.WriteU32(c.SP + 48, 0);
		c.T6 = c.T2 + 48;
		m.WriteU32(c.SP + 56, c.T6);
	L0:
		Interrupts.Poll(c, m);
		c.S0 = (uint)(short)m.ReadU16(c.S4);
		c.S4 += 2;
		c.S1 = (uint)(short)m.ReadU16(c.S4);
		c.S4 += 2;
		c.S2 = (uint)(short)m.ReadU16(c.S4);
		c.S4 += 2;
		c.S3 = (uint)(short)m.ReadU16(c.S4);
		c.S4 += 2;
		// SP+16..+36 hold the extra arguments for RotTransPers4: four output addresses inside the
		// working copy and two result slots at SP+40 and SP+44. T2, T3 and T4 are spilled to
		// SP+72..+80 because the call can change them.
		c.V0 = c.T2 + 8;
		m.WriteU32(c.SP + 16, c.V0);
		c.V0 = c.T2 + 20;
		m.WriteU32(c.SP + 20, c.V0);
		c.V0 = c.T2 + 32;
		m.WriteU32(c.SP + 24, c.V0);
		c.V0 = c.T2 + 44;
		m.WriteU32(c.SP + 28, c.V0);
		c.V0 = c.SP + 40;
		m.WriteU32(c.SP + 32, c.V0);
		c.V0 = c.SP + 44;
		m.WriteU32(c.SP + 36, c.V0);
		m.WriteU32(c.SP + 72, c.T2);
		m.WriteU32(c.SP + 76, c.T3);
		m.WriteU32(c.SP + 80, c.T4);
		// Each index times 8 picks a grid vertex. The pointers go in A0..A3 for the call and stay
		// in T1, T0, FP and S7 for a possible recursive call.
		c.V0 = c.S0 << 3;
		c.T1 = c.S5 + c.V0;
		c.A0 = c.T1;
		c.V0 = c.S1 << 3;
		c.T0 = c.S5 + c.V0;
		c.A1 = c.T0;
		c.V0 = c.S2 << 3;
		c.FP = c.S5 + c.V0;
		c.A2 = c.FP;
		c.V0 = c.S3 << 3;
		c.S7 = c.S5 + c.V0;
		c.A3 = c.S7;
		m.WriteU32(c.SP + 64, c.T0);
		m.WriteU32(c.SP + 68, c.T1);
		c.RA = 2149145036;
		SoTN_main.RotTransPers4(c, m);
		// Each index times 2 picks that corner's byte pair, which overwrites the pairs at +12,
		// +24, +36 and +48 of the working copy.
		c.S0 <<= 1;
		c.S0 += c.S6;
		c.S1 <<= 1;
		c.S1 += c.S6;
		c.S2 <<= 1;
		c.S2 += c.S6;
		c.S3 <<= 1;
		c.T2 = m.ReadU32(c.SP + 72);
		c.S3 += c.S6;
		c.V1 = (uint)(sbyte)m.ReadU8(c.S0);
		c.A0 = (uint)(sbyte)m.ReadU8(c.S0 + 1);
		m.WriteU8(c.T2 + 12, (byte)c.V1);
		m.WriteU8(c.T2 + 13, (byte)c.A0);
		c.V1 = (uint)(sbyte)m.ReadU8(c.S1);
		c.A0 = (uint)(sbyte)m.ReadU8(c.S1 + 1);
		m.WriteU8(c.T2 + 24, (byte)c.V1);
		m.WriteU8(c.T2 + 25, (byte)c.A0);
		c.V1 = (uint)(sbyte)m.ReadU8(c.S2);
		c.A0 = (uint)(sbyte)m.ReadU8(c.S2 + 1);
		m.WriteU8(c.T2 + 36, (byte)c.V1);
		m.WriteU8(c.T2 + 37, (byte)c.A0);
		c.V1 = (uint)(sbyte)m.ReadU8(c.S3);
		c.A0 = (uint)(sbyte)m.ReadU8(c.S3 + 1);
		m.WriteU8(c.T2 + 48, (byte)c.V1);
		m.WriteU8(c.T2 + 49, (byte)c.A0);
		// The call's V0 result is kept in V1. At depth 1 only a positive result lets the quarter
		// be emitted.
		c.V1 = c.V0;
		c.V0 = 1;
		c.T0 = m.ReadU32(c.SP + 64);
		c.T1 = m.ReadU32(c.SP + 68);
		c.T3 = m.ReadU32(c.SP + 76);
		c.T6 = m.ReadU32(c.SP + 148);
		c.T4 = m.ReadU32(c.SP + 80);
		if (c.T6 != c.V0) {
			c.A0 = c.T1;
			goto L2;
		}
		c.A0 = c.T1;
		if ((int)(c.V1) <= 0) {
			c.A3 = c.T3;
			goto L3;
		}
		c.A3 = c.T3;
		// The node's first word links to the next node. It is read before the 52-byte copy
		// overwrites it and written back afterwards, so the chain stays intact. The next node then
		// becomes current, and a null link ends the whole call with 0.
		c.T0 = m.ReadU32(c.T3);
		c.A2 = c.T2;
		do {
			Interrupts.Poll(c, m);
			c.V0 = m.ReadU32(c.A2);
			c.V1 = m.ReadU32(c.A2 + 4);
			c.A0 = m.ReadU32(c.A2 + 8);
			c.A1 = m.ReadU32(c.A2 + 12);
			m.WriteU32(c.A3, c.V0);
			m.WriteU32(c.A3 + 4, c.V1);
			m.WriteU32(c.A3 + 8, c.A0);
			m.WriteU32(c.A3 + 12, c.A1);
			c.A2 += 16;
			c.T6 = m.ReadU32(c.SP + 56);
			if (c.A2 == c.T6)
				break;
			c.A3 += 16;
		} while (true);
		c.A3 += 16;
		c.V0 = m.ReadU32(c.A2);
		m.WriteU32(c.A3, c.V0);
		m.WriteU32(c.T3, c.T0);
		c.T3 = c.T0;
		if (c.T3 != 0)
			goto L3;
	// Reached when no output node is left. V0 = 0 tells every caller up the recursion that the
	// list is used up.
	L1:
		c.V0 = 0;
		goto L4;
	// Any depth other than 1 recurses. The four sub-corners go in A0..A3, and the working copy,
	// depth − 1, the current node and the deeper scratch area go in SP+16..+28. The callee's V0
	// becomes the current node for the next quarter.
	L2:
		c.A1 = c.T0;
		c.A2 = c.FP;
		c.T6 = m.ReadU32(c.SP + 148);
		c.A3 = c.S7;
		m.WriteU32(c.SP + 16, c.T2);
		m.WriteU32(c.SP + 24, c.T3);
		m.WriteU32(c.SP + 28, c.T4);
		m.WriteU32(c.SP + 72, c.T2);
		m.WriteU32(c.SP + 80, c.T4);
		c.V0 = c.T6 - 1;
		m.WriteU32(c.SP + 20, c.V0);
		c.RA = 2149145324;
		UnkRecursivePrimFunc1_mar(c, m);
		c.T3 = c.V0;
		c.T4 = m.ReadU32(c.SP + 80);
		c.T2 = m.ReadU32(c.SP + 72);
	// Once all four quarters are done, V0 returns the current node, the first one not yet filled.
	L3:
		c.T6 = m.ReadU32(c.SP + 48);
		c.T6++;
		c.V0 = (int)(c.T6) < 4 ? 1u : 0u;
		if (c.V0 != 0) {
			m.WriteU32(c.SP + 48, c.T6);
			goto L0;
		}
		m.WriteU32(c.SP + 48, c.T6);
		c.V0 = c.T3;
	L4:
		c.RA = m.ReadU32(c.SP + 124);
		c.FP = m.ReadU32(c.SP + 120);
		c.S7 = m.ReadU32(c.SP + 116);
		c.S6 = m.ReadU32(c.SP + 112);
		c.S5 = m.ReadU32(c.SP + 108);
		c.S4 = m.ReadU32(c.SP + 104);
		c.S3 = m.ReadU32(c.SP + 100);
		c.S2 = m.ReadU32(c.SP + 96);
		c.S1 = m.ReadU32(c.SP + 92);
		c.S0 = m.ReadU32(c.SP + 88);
		c.SP += 128;
	}
}
