/*
 * One method advances a small state machine kept in the record that a fixed global pointer
 * addresses. Byte +132 of that record is the state and byte +133 is a frame counter; both are
 * printed through FntPrint on every call. States below 6 jump through a table to one of six
 * branches. Those branches walk a linked list of nodes whose head is stored at +124, shift and
 * nudge their fields, spawn entities, and call through two global function pointers. Most branches
 * end by changing the state byte.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_lib {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BD268(CpuContext c, IMemory m) {
    PSMemory a = (PSMemory)m;
	bool advanceState = false;
	// The record pointer is reloaded from this global after each call or branch, not held in a
	// register, so callees may change it between reads.
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32(c.V0 -15432);
	// The method reserves a 32-byte frame and saves RA, S1 and S0, because S0 and S1 hold node and
	// entity pointers across the calls below.
	c.SP = c.SP + 4294967264u;
	a.WriteU32(c.SP + 24, c.RA);
	a.WriteU32(c.SP + 20, c.S1);
	a.WriteU32(c.SP + 16, c.S0);
	// The state byte is passed in A1 to the first FntPrint, and the counter at +133 to the second;
	// each uses its own format address.
	c.A1 = a.ReadU8(c.V0 + 132);
	c.A0 = 2149253120u;
	c.A0 = c.A0 + 4294957160u;
	c.RA = 2149307028u;
	Recompiled.SoTN_main.FntPrint(c, m);
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32(c.V0 -15432);
	c.A1 = a.ReadU8(c.V0 + 133);
	c.A0 = 2149253120u;
	c.A0 = c.A0 + 4294957176u;
	c.RA = 2149307060u;
	Recompiled.SoTN_main.FntPrint(c, m);
	c.V0 = 2147942400u;
	c.V0 = a.ReadU32(c.V0 -15432);
	c.V1 = a.ReadU8(c.V0 + 132);
	// States 6 and above skip the jump table, so the method only prints and returns; reaching 7 is
	// how the first branch stops the sequence.
	c.V0 = (c.V1 < 6u) ? 1u : 0u;
	if (c.V0 == 0) {
		c.V0 = c.V1 << 2;
	} else {
		c.V0 = c.V1 << 2;
		c.At = 2149253120u;
		c.At = c.At + c.V0;
		// Each state indexes a 4-byte entry in the table, so state 2 reads the word 8 bytes past
		// the table base, and the switch matches that word.
		c.V0 = a.ReadU32(c.At + 4294957192u);
		switch (c.V0) {
		case 2149307116u:
			// The global function pointer is called with A0 = 3 and A1 = 30, and its 16-bit result
			// becomes a signed index.
			c.A0 = 3u;
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 -14408);
			c.A1 = 30u;
			c.RA = 2149307140u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A1 = (uint)((int)c.V0 >> 16);
			c.V0 = 4294967295u;
			// A result of -1 writes 6 to the state, and the shared increment at the end makes it
			// 7, which halts further branches.
			if (c.A1 == c.V0) {
				c.V0 = c.A1 << 1;
				c.V1 = 2147942400u;
				c.V1 = a.ReadU32(c.V1 -15432);
				c.V0 = 6u;
				a.WriteU8(c.V1 + 132, (byte)c.V0);
				advanceState = true;
				break;
			}
			// The index is multiplied by 52 through shifts and adds: 3n, then 12n, 13n and 52n.
			// For n = 2 the node pointer is base + 104.
			c.V0 = c.A1 << 1;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V0 = c.V0 + c.A1;
			c.V0 = c.V0 << 2;
			c.V1 = 2148007936u;
			c.V1 = c.V1 + 28652u;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 -15432);
			c.S0 = c.V0 + c.V1;
			c.V0 = a.ReadU32(c.A0 + 52);
			c.V1 = 8388608u;
			// The index is kept at +100 for the final branch, and the list head at +124 for every
			// later branch.
			a.WriteU32(c.A0 + 100, c.A1);
			a.WriteU32(c.A0 + 124, c.S0);
			// Bit 0x800000 is set in the flag word at +52, and the final branch clears it again.
			c.V0 = c.V0 | c.V1;
			a.WriteU32(c.A0 + 52, c.V0);
			if (c.S0 != 0) {
				c.V1 = 8u;
				do {
					Interrupts.Poll(c, m);
					c.V0 = 2147942400u;
					c.V0 = a.ReadU32(c.V0 -15432);
					c.V0 = a.ReadU16(c.V0 + 36);
					// Each node gets 8 at +50, 0 at +43, and the record's +36 value plus 8 at +38;
					// the walk ends at a null next pointer in the node's first word.
					a.WriteU16(c.S0 + 50, (ushort)c.V1);
					a.WriteU8(c.S0 + 43, (byte)0);
					c.V0 = c.V0 + 8u;
					a.WriteU16(c.S0 + 38, (ushort)c.V0);
					c.S0 = a.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			advanceState = true;
			break;
		case 2149307304u:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 -15432);
			// This branch sets up only the first two list nodes. It fills their colour bytes with
			// 96 and adds 64 to the +28 and +40 bytes, which makes those two 160.
			c.A2 = 96u;
			c.S0 = a.ReadU32(c.V0 + 124);
			c.V0 = 256u;
			a.WriteU8(c.S0 + 28, (byte)c.A2);
			a.WriteU16(c.S0 + 22, (ushort)c.V0);
			c.V0 = a.ReadU8(c.S0 + 28);
			c.T2 = 2u;
			a.WriteU8(c.S0 + 40, (byte)c.A2);
			c.V1 = a.ReadU8(c.S0 + 40);
			c.T1 = 288u;
			a.WriteU8(c.S0 + 43, (byte)c.T2);
			a.WriteU8(c.S0 + 6, (byte)0);
			a.WriteU8(c.S0 + 5, (byte)0);
			a.WriteU8(c.S0 + 4, (byte)0);
			a.WriteU8(c.S0 + 18, (byte)0);
			a.WriteU8(c.S0 + 17, (byte)0);
			a.WriteU8(c.S0 + 16, (byte)0);
			a.WriteU8(c.S0 + 30, (byte)c.A2);
			a.WriteU8(c.S0 + 29, (byte)c.A2);
			a.WriteU8(c.S0 + 42, (byte)c.A2);
			a.WriteU8(c.S0 + 41, (byte)c.A2);
			c.V0 = c.V0 + 64u;
			c.V1 = c.V1 + 64u;
			a.WriteU8(c.S0 + 28, (byte)c.V0);
			a.WriteU8(c.S0 + 40, (byte)c.V1);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			c.T0 = 320u;
			a.WriteU16(c.S0 + 10, (ushort)c.T1);
			a.WriteU16(c.S0 + 34, (ushort)c.T0);
			a.WriteU16(c.S0 + 46, (ushort)c.T1);
			c.V0 = a.ReadU16(c.V1 + 20);
			c.A3 = 8u;
			// A3 is 8 when +20 is zero and -8 when it is not, so the horizontal offsets mirror
			// with the value at +20.
			if (c.V0 != 0) {
				c.A3 = 4294967288u;
			}
			c.A1 = 1u;
			c.V0 = a.ReadU16(c.V1 + 2);
			c.V1 = c.A3 + 4294967295u;
			a.WriteU8(c.S0 + 13, (byte)c.A1);
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 -15432);
			// For the first node, +8 = x + A3 - 1 and +20 = +8 plus 2. With x = 100 and +20 zero,
			// that gives 107 and 109; +32 and +44 copy them.
			c.V0 = c.V0 + c.V1;
			a.WriteU16(c.S0 + 8, (ushort)c.V0);
			c.V0 = c.V0 + 2u;
			a.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S0 + 8);
			c.V1 = a.ReadU16(c.S0 + 20);
			a.WriteU16(c.S0 + 32, (ushort)c.V0);
			a.WriteU16(c.S0 + 44, (ushort)c.V1);
			c.V1 = a.ReadU16(c.A0 + 36);
			c.V0 = 55u;
			a.WriteU16(c.S0 + 50, (ushort)c.V0);
			a.WriteU8(c.S0 + 24, (byte)c.A1);
			c.V1 = c.V1 + 4u;
			a.WriteU16(c.S0 + 38, (ushort)c.V1);
			c.S0 = a.ReadU32(c.S0);
			a.WriteU8(c.S0 + 28, (byte)c.A2);
			c.V0 = a.ReadU8(c.S0 + 28);
			a.WriteU8(c.S0 + 40, (byte)c.A2);
			c.V1 = a.ReadU8(c.S0 + 40);
			a.WriteU8(c.S0 + 43, (byte)c.T2);
			a.WriteU8(c.S0 + 6, (byte)0);
			a.WriteU8(c.S0 + 5, (byte)0);
			a.WriteU8(c.S0 + 4, (byte)0);
			a.WriteU8(c.S0 + 18, (byte)0);
			a.WriteU8(c.S0 + 17, (byte)0);
			a.WriteU8(c.S0 + 16, (byte)0);
			a.WriteU8(c.S0 + 30, (byte)c.A2);
			a.WriteU8(c.S0 + 29, (byte)c.A2);
			a.WriteU8(c.S0 + 42, (byte)c.A2);
			a.WriteU8(c.S0 + 41, (byte)c.A2);
			c.V0 = c.V0 + 64u;
			c.V1 = c.V1 + 64u;
			a.WriteU8(c.S0 + 28, (byte)c.V0);
			a.WriteU8(c.S0 + 40, (byte)c.V1);
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 -15432);
			c.V0 = a.ReadU16(c.V0 + 2);
			// For the second node, +8 = x + A3 + 1 and +20 = +8 minus 2, so with x = 100 and A3 =
			// 8 the values are 109 and 107, reversing the first node's pair.
			c.V1 = c.A3 + 1u;
			c.V0 = c.V0 + c.V1;
			a.WriteU16(c.S0 + 8, (ushort)c.V0);
			c.V1 = a.ReadU16(c.S0 + 8);
			c.V0 = c.V0 - 2u;
			a.WriteU16(c.S0 + 20, (ushort)c.V0);
			c.A0 = a.ReadU16(c.S0 + 20);
			a.WriteU8(c.S0 + 13, (byte)c.A1);
			c.A1 = 2147942400u;
			c.A1 = a.ReadU32(c.A1 -15432);
			c.V0 = 352u;
			a.WriteU16(c.S0 + 10, (ushort)c.T0);
			a.WriteU16(c.S0 + 22, (ushort)c.T1);
			a.WriteU16(c.S0 + 34, (ushort)c.V0);
			a.WriteU16(c.S0 + 46, (ushort)c.T0);
			a.WriteU16(c.S0 + 32, (ushort)c.V1);
			a.WriteU16(c.S0 + 44, (ushort)c.A0);
			c.V1 = a.ReadU16(c.A1 + 36);
			c.V0 = 23u;
			a.WriteU16(c.S0 + 50, (ushort)c.V0);
			a.WriteU8(c.S0 + 24, (byte)0);
			c.V1 = c.V1 + 4294967294u;
			a.WriteU16(c.S0 + 38, (ushort)c.V1);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			c.V0 = 24u;
			// The counter starts at 24, and the state is set directly to 3 rather than
			// incremented.
			a.WriteU8(c.V1 + 133, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			c.V0 = 3u;
			a.WriteU8(c.V1 + 132, (byte)c.V0);
			break;
		case 2149307764u:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 -15432);
			c.S0 = a.ReadU32(c.V0 + 124);
			if (c.S0 != 0) {
				do {
					Interrupts.Poll(c, m);
					// Each node with a nonzero +43 byte is passed to func_us_801BCFD4 first. The
					// head is then reloaded so that the second walk starts again from the first
					// node.
					c.V0 = a.ReadU8(c.S0 + 43);
					if (c.V0 != 0) {
						c.A0 = c.S0;
						c.RA = 2149307816u;
						Recompiled.SoTN_lib.func_us_801BCFD4(c, m);
					}
					c.S0 = a.ReadU32(c.S0);
				} while (c.S0 != 0);
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 -15432);
				c.S0 = a.ReadU32(c.V0 + 124);
			}
			if (c.S0 != 0) {
				c.A0 = c.V0;
				do {
					Interrupts.Poll(c, m);
					// Only when bit 0 of the record's +128 is set do +8 and +20 move toward each
					// other by 1 or apart by 1, as chosen by the node's +24 byte. The +32 and +44
					// copies keep matching them.
					c.V0 = a.ReadU16(c.A0 + 128);
					c.V0 = c.V0 & 1u;
					if (c.V0 != 0) {
						c.V0 = a.ReadU8(c.S0 + 24);
						if (c.V0 != 0) {
							c.V0 = a.ReadU16(c.S0 + 8);
							c.V1 = a.ReadU16(c.S0 + 20);
							c.V0 = c.V0 - 1u;
							c.V1 = c.V1 + 1u;
						} else {
							c.V0 = a.ReadU16(c.S0 + 8);
							c.V1 = a.ReadU16(c.S0 + 20);
							c.V0 = c.V0 + 1u;
							c.V1 = c.V1 - 1u;
						}
						a.WriteU16(c.S0 + 8, (ushort)c.V0);
						a.WriteU16(c.S0 + 32, (ushort)c.V0);
						a.WriteU16(c.S0 + 20, (ushort)c.V1);
						a.WriteU16(c.S0 + 44, (ushort)c.V1);
					}
					// Every node's +10, +22, +34 and +46 halfwords drop by 8 on every call,
					// whether or not bit 0 of +128 is set.
					c.V0 = a.ReadU16(c.S0 + 10);
					c.V1 = a.ReadU16(c.S0 + 22);
					c.V0 = c.V0 - 8u;
					a.WriteU16(c.S0 + 10, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S0 + 34);
					c.V1 = c.V1 - 8u;
					a.WriteU16(c.S0 + 22, (ushort)c.V1);
					c.V1 = a.ReadU16(c.S0 + 46);
					c.V0 = c.V0 - 8u;
					c.V1 = c.V1 - 8u;
					a.WriteU16(c.S0 + 34, (ushort)c.V0);
					a.WriteU16(c.S0 + 46, (ushort)c.V1);
					c.S0 = a.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			c.V0 = a.ReadU16(c.V1 + 128);
			c.V0 = c.V0 & 1u;
			if (c.V0 == 0) break;
			// The counter falls only while bit 0 of +128 is set. Because it is masked to a byte, a
			// counter at 0 wraps to 255 and does not reach zero.
			c.V0 = a.ReadU8(c.V1 + 133);
			c.V0 = c.V0 - 1u;
			a.WriteU8(c.V1 + 133, (byte)c.V0);
			c.V0 = c.V0 & 255;
			if (c.V0 != 0) break;
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			c.A0 = 2148007936u;
			c.A0 = c.A0 + 4294945112u;
			c.V0 = a.ReadU8(c.V1 + 132);
			c.A1 = c.A0 + 6016u;
			// When the counter reaches zero the state is advanced before the spawn, so a failed
			// allocation still moves the state on.
			c.V0 = c.V0 + 1u;
			a.WriteU8(c.V1 + 132, (byte)c.V0);
			c.RA = 2149308112u;
			Recompiled.SoTN_lib.AllocEntity_lib(c, m);
			c.S0 = c.V0;
			if (c.S0 == 0) break;
			c.RA = 2149308132u;
			Recompiled.SoTN_lib.Random_lib(c, m);
			// The low two random bits choose the value passed in A0: 2 gives 55, 0 or 1 gives 77,
			// and 3 gives 67.
			c.V1 = c.V0 & 3u;
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
				c.S1 = 55u;
				c.A0 = c.S1;
			} else {
				c.V0 = ((int)c.V1 < 3) ? 1u : 0u;
				if (c.V0 != 0) {
					c.V0 = 3u;
					c.A0 = c.S1;
					if ((int)c.V1 >= 0) {
						c.S1 = 77u;
						c.A0 = c.S1;
					}
				} else {
					c.V0 = 3u;
					c.A0 = c.S1;
					if (c.V1 == c.V0) {
						c.S1 = 67u;
						c.A0 = c.S1;
					}
				}
			}
			c.A1 = 2147942400u;
			c.A1 = a.ReadU32(c.A1 -15432);
			c.A2 = c.S0;
			c.RA = 2149308220u;
			Recompiled.SoTN_lib.CreateEntityFromEntity_lib(c, m);
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 -15432);
			c.V1 = a.ReadU16(c.V0 + 20);
			a.WriteU16(c.S0 + 20, (ushort)c.V1);
			c.V0 = a.ReadU16(c.V0 + 20);
			// The new entity copies +20 from the record and is placed 8 units from it: minus 8
			// when +20 is nonzero, plus 8 otherwise. Its +48 is set to 16, and 48 is added to its
			// +6.
			if (c.V0 != 0) {
				c.V0 = a.ReadU16(c.S0 + 2);
				c.V0 = c.V0 - 8u;
			} else {
				c.V0 = a.ReadU16(c.S0 + 2);
				c.V0 = c.V0 + 8u;
			}
			a.WriteU16(c.S0 + 2, (ushort)c.V0);
			c.V0 = a.ReadU16(c.S0 + 6);
			c.V1 = 16u;
			a.WriteU16(c.S0 + 48, (ushort)c.V1);
			c.V0 = c.V0 + 48u;
			a.WriteU16(c.S0 + 6, (ushort)c.V0);
			break;
		case 2149308312u:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 -15432);
			c.S0 = a.ReadU32(c.V0 + 124);
			if (c.S0 != 0) {
				do {
					Interrupts.Poll(c, m);
					c.V0 = a.ReadU8(c.S0 + 43);
					if (c.V0 != 0) {
						c.A0 = c.S0;
						c.RA = 2149308364u;
						Recompiled.SoTN_lib.func_us_801BCFD4(c, m);
					}
					c.S0 = a.ReadU32(c.S0);
				} while (c.S0 != 0);
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 -15432);
				c.S0 = a.ReadU32(c.V0 + 124);
			}
			if (c.S0 != 0) {
				do {
					Interrupts.Poll(c, m);
					c.V0 = a.ReadU16(c.S0 + 10);
					c.V1 = a.ReadU16(c.S0 + 22);
					c.V0 = c.V0 - 8u;
					a.WriteU16(c.S0 + 10, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S0 + 34);
					c.V1 = c.V1 - 8u;
					a.WriteU16(c.S0 + 22, (ushort)c.V1);
					c.V1 = a.ReadU16(c.S0 + 46);
					c.V0 = c.V0 - 8u;
					c.V1 = c.V1 - 8u;
					a.WriteU16(c.S0 + 34, (ushort)c.V0);
					a.WriteU16(c.S0 + 46, (ushort)c.V1);
					c.S0 = a.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			// With the counter already at 0 this branch does nothing further. Otherwise it counts
			// down, and on reaching zero it resets the counter to 24 and steps the state back by
			// one, so two states alternate.
			c.V0 = a.ReadU8(c.V1 + 133);
			if (c.V0 == 0) break;
			c.V0 = a.ReadU8(c.V1 + 133);
			c.V0 = c.V0 - 1u;
			a.WriteU8(c.V1 + 133, (byte)c.V0);
			c.V0 = c.V0 & 255;
			c.At = c.V0;
			c.V0 = 24u;
			if (c.At != 0) break;
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			a.WriteU8(c.V1 + 133, (byte)c.V0);
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			c.V0 = a.ReadU8(c.V1 + 132);
			c.V0 = c.V0 - 1u;
			a.WriteU8(c.V1 + 132, (byte)c.V0);
			break;
		case 2149308576u:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 -15432);
			c.S0 = a.ReadU32(c.V0 + 124);
			if (c.S0 != 0) {
				do {
					Interrupts.Poll(c, m);
					c.V0 = a.ReadU8(c.S0 + 43);
					if (c.V0 != 0) {
						c.A0 = c.S0;
						c.RA = 2149308628u;
						Recompiled.SoTN_lib.func_us_801BCFD4(c, m);
					}
					c.S0 = a.ReadU32(c.S0);
				} while (c.S0 != 0);
				c.V0 = 2147942400u;
				c.V0 = a.ReadU32(c.V0 -15432);
				c.S0 = a.ReadU32(c.V0 + 124);
			}
			if (c.S0 != 0) {
				do {
					Interrupts.Poll(c, m);
					// The nudge here runs every call, not only when bit 0 of +128 is set, and it
					// runs in the direction opposite to the earlier branch for the same +24 value.
					c.V0 = a.ReadU8(c.S0 + 24);
					if (c.V0 != 0) {
						c.V0 = a.ReadU16(c.S0 + 8);
						c.V1 = a.ReadU16(c.S0 + 20);
						c.V0 = c.V0 + 1u;
						c.V1 = c.V1 - 1u;
					} else {
						c.V0 = a.ReadU16(c.S0 + 8);
						c.V1 = a.ReadU16(c.S0 + 20);
						c.V0 = c.V0 - 1u;
						c.V1 = c.V1 + 1u;
					}
					a.WriteU16(c.S0 + 8, (ushort)c.V0);
					a.WriteU16(c.S0 + 32, (ushort)c.V0);
					a.WriteU16(c.S0 + 20, (ushort)c.V1);
					a.WriteU16(c.S0 + 44, (ushort)c.V1);
					c.V0 = a.ReadU16(c.S0 + 10);
					c.V1 = a.ReadU16(c.S0 + 22);
					c.V0 = c.V0 - 8u;
					a.WriteU16(c.S0 + 10, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S0 + 34);
					c.V1 = c.V1 - 8u;
					a.WriteU16(c.S0 + 22, (ushort)c.V1);
					c.V1 = a.ReadU16(c.S0 + 46);
					c.V0 = c.V0 - 8u;
					c.V1 = c.V1 - 8u;
					a.WriteU16(c.S0 + 34, (ushort)c.V0);
					a.WriteU16(c.S0 + 46, (ushort)c.V1);
					c.S0 = a.ReadU32(c.S0);
				} while (c.S0 != 0);
			}
			c.V1 = 2147942400u;
			c.V1 = a.ReadU32(c.V1 -15432);
			c.V0 = a.ReadU8(c.V1 + 133);
			c.V0 = c.V0 + 1u;
			a.WriteU8(c.V1 + 133, (byte)c.V0);
			c.V0 = c.V0 & 255;
			// The counter counts up, and the state advances once the counter reaches 25. Starting
			// from 24, the state advances on the first call.
			c.V0 = (c.V0 < 25u) ? 1u : 0u;
			if (c.V0 != 0) break;
			advanceState = true;
			break;
		case 2149308880u:
			c.V0 = 2147942400u;
			c.V0 = a.ReadU32(c.V0 -15432);
			// The index saved at +100 is passed to the second global function pointer before bit
			// 0x800000 is cleared with the mask 0xFF7FFFFF.
			c.A0 = a.ReadU32(c.V0 + 100);
			c.V0 = 2147745792u;
			c.V0 = a.ReadU32(c.V0 -14412);
			c.RA = 2149308916u;
			Dispatcher.Call(c, m, c.V0);
			c.A1 = 4286513152u;
			c.A0 = 2147942400u;
			c.A0 = a.ReadU32(c.A0 -15432);
			c.A1 = c.A1 | 65535u;
			c.V1 = a.ReadU8(c.A0 + 132);
			c.V0 = a.ReadU32(c.A0 + 52);
			c.V1 = c.V1 + 1u;
			c.V0 = c.V0 & c.A1;
			a.WriteU32(c.A0 + 52, c.V0);
			a.WriteU8(c.A0 + 132, (byte)c.V1);
			break;
		default:
			Dispatcher.Call(c, m, c.V0);
			return;
		}
	}
	// The first and fifth branches share this one-step increment of the state byte.
	if (advanceState) {
		c.V1 = 2147942400u;
		c.V1 = a.ReadU32(c.V1 -15432);
		c.V0 = a.ReadU8(c.V1 + 132);
		c.V0 = c.V0 + 1u;
		a.WriteU8(c.V1 + 132, (byte)c.V0);
	}
	// The saved registers are restored and the 32-byte frame is released.
	c.RA = a.ReadU32(c.SP + 24);
	c.S1 = a.ReadU32(c.SP + 20);
	c.S0 = a.ReadU32(c.SP + 16);
	c.SP = c.SP + 32u;
	}
}
