/*
 * Runs one update of a state machine for the entity whose record address arrives in A0 and stays
 * in S1 throughout. The state halfword at +0x2c, when below 6, picks a handler through a jump
 * table, and the handlers advance it. The handlers set up the entity and a linked list of nodes
 * found at 0x80086FEC plus 52 times the index at +0x64. They step the value at +0x84 by 0x20 per
 * call between limits, toggle bit 0x8 in each node's +0x32, and write shared words at 0x80072EF4
 * and 0x80072EFC. Bit 0x100 of the halfword at +0x30 selects mirrored values everywhere, and
 * unless the entity was destroyed or a handler leaves early, a common tail lays out every unmarked
 * node from +0x84 and writes four halfwords into a grid based at the word in 0x80073084.
 */
namespace Recompiled;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_bo0 {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void BO0_EntityRedDoor(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		// The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
		// here.
		var _m = (ZalriVel.Runtime.Memory.PSMemory)m;
		// Opens a 0x40-byte frame: S0–S7, FP and RA go to +0x18..+0x3c and are reloaded from the
		// same slots at the end, while +0x10 later holds the T1 flag across calls.
		c.SP -= 0x40;
		_m.WriteU32(c.SP + 0x1c, c.S1);
		c.S1 = c.A0;
		_m.WriteU32(c.SP + 0x3c, c.RA);
		_m.WriteU32(c.SP + 0x38, c.FP);
		_m.WriteU32(c.SP + 0x34, c.S7);
		_m.WriteU32(c.SP + 0x30, c.S6);
		_m.WriteU32(c.SP + 0x2c, c.S5);
		_m.WriteU32(c.SP + 0x28, c.S4);
		_m.WriteU32(c.SP + 0x24, c.S3);
		_m.WriteU32(c.SP + 0x20, c.S2);
		_m.WriteU32(c.SP + 0x18, c.S0);
		// V1 is the state at +0x2c; values 0–5 use the jump table, and any larger value goes
		// straight to the common tail with V1 still holding it.
		c.V1 = _m.ReadU16(c.S1 + 0x2c);
		c.V0 = (c.V1 < 0x6) ? 1U : 0U;
		bool skipToEpilogue = false;
		if (c.V0 == 0) {
			c.V0 = c.V1 << 2;
		} else {
			c.V0 = c.V1 << 2;
			// The table entry lives at 0x801B0000 - 0x6918 + state*4 = 0x801A96E8 + 4*state, so
			// state 3 reads 0x801A96F4; the word found there is matched against the handler
			// addresses below.
			c.At = 0x801B0000;
			c.At = unchecked(c.At + c.V0);
			c.V0 = _m.ReadU32(c.At - 0x6918);
			uint target = c.V0;
			switch (target) {
			case 0x801BE918:
				// Initialization runs first, so the fields written below are set on top of
				// whatever it leaves in the record.
				c.A0 = 0x80180000;
				c.A0 = unchecked(c.A0 + 0x648);
				c.RA = 0x801BE928;
				BO0_InitializeEntity(c, m);
				c.V0 = 0x7;
				_m.WriteU16(c.S1 + 0x54, (ushort)c.V0);
				c.V0 = 0x1;
				_m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
				// +0x24 becomes the halfword at 0x800733FC minus 0x20, +0x14 is cleared, and +0x6
				// grows by 0x1F.
				c.V0 = 0x80070000;
				c.V0 = _m.ReadU16(c.V0 + 0x33FC);
				c.V1 = _m.ReadU16(c.S1 + 0x30);
				_m.WriteU16(c.S1 + 0x14, 0);
				c.V0 -= 0x20;
				_m.WriteU16(c.S1 + 0x24, (ushort)c.V0);
				c.V0 = _m.ReadU16(c.S1 + 0x6);
				c.V1 &= 0x100;
				c.V0 += 0x1F;
				_m.WriteU16(c.S1 + 0x6, (ushort)c.V0);
				// +0x86 is 4 with bit 0x100 clear, else 0xFFFFFFFC, which the 16-bit write stores
				// as 0xFFFC (-4); it is added to +0x2 here and subtracted again in the tail.
				if (c.V1 == 0) {
					c.V0 = 0x4;
				} else {
					c.V0 = 0xFFFFFFFC;
				}
				_m.WriteU16(c.S1 + 0x86, (ushort)c.V0);
				c.V0 = _m.ReadU16(c.S1 + 0x2);
				c.V1 = _m.ReadU16(c.S1 + 0x86);
				c.A0 = 0x4;
				c.V0 += c.V1;
				_m.WriteU16(c.S1 + 0x2, (ushort)c.V0);
				// Calls the routine whose address is stored at 0x8003C7B8 with A0=4, A1=3, and
				// sign-extends its result from 16 bits, so a return of 0xFFFF becomes 0xFFFFFFFF
				// and is treated as -1.
				c.V0 = 0x80040000;
				c.V0 = _m.ReadU32(c.V0 - 0x3848);
				c.A1 = 0x3;
				c.RA = 0x801BE99C;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.V0 <<= 16;
				c.V0 = unchecked((uint)((int)c.V0 >> 16));
				c.V1 = 0xFFFFFFFF;
				_m.WriteU32(c.S1 + 0x64, c.V0);
				// On -1 the entity is destroyed and skipToEpilogue bypasses all node code and the
				// common tail.
				if (c.V0 == c.V1) {
					c.A0 = c.S1;
					c.RA = 0x801BE9B8;
					DestroyEntity_bo0(c, m);
					skipToEpilogue = true;
					break;
				}
				c.T0 = 0x80180000;
				c.T0 = unchecked(c.T0 + 0x1864);
				c.S2 = 0;
				c.V1 = _m.ReadU32(c.S1 + 0x64);
				c.A0 = _m.ReadU16(c.S1 + 0x6);
				// V0 = 52 * index: 2v+v = 3v, <<2 = 12v, +v = 13v, <<2 = 52v. For index 2, S0 =
				// 0x80086FEC + 104 = 0x80087054; every later state recomputes this same address.
				c.V0 = c.V1 << 1;
				c.V0 += c.V1;
				c.V0 <<= 2;
				c.V0 += c.V1;
				c.V0 <<= 2;
				c.V1 = 0x80080000;
				c.V1 = unchecked(c.V1 + 0x6FEC);
				c.S0 = unchecked(c.V0 + c.V1);
				// A3 and A2 are the already raised +0x6 minus and plus 0x1F, that is, the value
				// before the +0x1F step and that value plus 0x3E.
				c.A3 = unchecked(c.A0 - 0x1f);
				c.V0 = _m.ReadU32(c.S1 + 0x34);
				// Bit 0x800000 of the word at +0x34 is set whether or not the list has any nodes.
				c.V1 = 0x800000;
				c.V0 = unchecked(c.V0 | c.V1);
				_m.WriteU32(c.S1 + 0x34, c.V0);
				// Walks the node list: each node's word at +0x0 points to the next and 0 ends it,
				// with S2 counting from 0. T0 and A0 (T0+7) advance by 8 per node, so node n
				// copies bytes 8n..8n+7 of the table at 0x80181864 into its eight byte slots.
				if (c.S0 != 0) {
					c.A2 = unchecked(c.A0 + 0x1F);
					c.A1 = 0x7F;
					c.A0 = unchecked(c.T0 + 0x7);
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = _m.ReadU8(c.T0);
						_m.WriteU8(c.S0 + 0xc, (byte)c.V0);
						c.V0 = _m.ReadU8(c.A0 + 0xfffffffa);
						_m.WriteU8(c.S0 + 0x18, (byte)c.V0);
						c.V0 = _m.ReadU8(c.A0 + 0xfffffffb);
						_m.WriteU8(c.S0 + 0x24, (byte)c.V0);
						c.V0 = _m.ReadU8(c.A0 + 0xfffffffc);
						_m.WriteU8(c.S0 + 0x30, (byte)c.V0);
						c.V0 = _m.ReadU8(c.A0 + 0xfffffffd);
						_m.WriteU8(c.S0 + 0xd, (byte)c.V0);
						c.V0 = _m.ReadU8(c.A0 + 0xfffffffe);
						_m.WriteU8(c.S0 + 0x19, (byte)c.V0);
						c.V0 = _m.ReadU8(c.A0 + 0xffffffff);
						_m.WriteU8(c.S0 + 0x25, (byte)c.V0);
						c.V1 = _m.ReadU8(c.A0);
						// Fixed per-node values: 0x1F at +0x1a and 0x198 at +0xe; A3 goes to
						// +0x16/+0xa, A2 to +0x2e/+0x22, and +0x26 gets the same global minus 0x20
						// as the entity's +0x24.
						c.V0 = 0x1F;
						_m.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
						c.V0 = 0x198;
						_m.WriteU16(c.S0 + 0xe, (ushort)c.V0);
						_m.WriteU8(c.S0 + 0x31, (byte)c.V1);
						c.V0 = 0x80070000;
						c.V0 = _m.ReadU16(c.V0 + 0x33FC);
						_m.WriteU16(c.S0 + 0x16, (ushort)c.A3);
						_m.WriteU16(c.S0 + 0xa, (ushort)c.A3);
						_m.WriteU16(c.S0 + 0x2e, (ushort)c.A2);
						_m.WriteU16(c.S0 + 0x22, (ushort)c.A2);
						c.V0 -= 0x20;
						_m.WriteU16(c.S0 + 0x26, (ushort)c.V0);
						if (c.S2 == 0) {
							_m.WriteU16(c.S0 + 0x16, (ushort)c.A3);
							_m.WriteU16(c.S0 + 0xa, (ushort)c.A3);
							_m.WriteU16(c.S0 + 0x2e, (ushort)c.A2);
							_m.WriteU16(c.S0 + 0x22, (ushort)c.A2);
						}
						// +0x32 starts as 6 with bit 0x8 clear, and the twelve bytes at
						// +0x4..+0x6, +0x10..+0x12, +0x1c..+0x1e and +0x28..+0x2a are set to 0x7F.
						c.V0 = 0x6;
						_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
						c.V0 = 0x2;
						_m.WriteU8(c.S0 + 0x5, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x6, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x4, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x11, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x12, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x10, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x1d, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x1e, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x1c, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x29, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x2a, (byte)c.A1);
						_m.WriteU8(c.S0 + 0x28, (byte)c.A1);
						// Bit 0x8 is then set on node 2 when bit 0x100 of the entity's +0x30 is
						// clear, or on node 1 when it is set; node 0 stays clear, so with three or
						// more nodes exactly one of nodes 1 and 2 is marked.
						if (c.S2 == c.V0) {
							c.V0 = _m.ReadU16(c.S1 + 0x30);
							c.V0 &= 0x100;
							if (c.V0 == 0) {
								c.V0 = _m.ReadU16(c.S0 + 0x32);
								c.V0 |= 0x8;
								_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							}
						}
						c.V0 = 0x1;
						c.A0 = unchecked(c.A0 + 0x8);
						if (c.S2 == c.V0) {
							c.V0 = _m.ReadU16(c.S1 + 0x30);
							c.V0 &= 0x100;
							if (c.V0 != 0) {
								c.V0 = _m.ReadU16(c.S0 + 0x32);
								c.V0 |= 0x8;
								_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							}
						}
						c.S2 = unchecked(c.S2 + 1);
						c.S0 = _m.ReadU32(c.S0 + 0x0);
						if (c.S0 == 0) {
							break;
						}
						c.T0 = unchecked(c.T0 + 0x8);
					}
					c.T0 = unchecked(c.T0 + 0x8);
				}
				// A zero return from func_801BE844 sets +0x84 to 0xC00 and marks up to the first
				// three nodes with bit 0x8; a nonzero return calls the routine stored at
				// 0x8003C858 instead.
				c.A0 = c.S1;
				c.RA = 0x801BEB68;
				func_801BE844(c, m);
				if (c.V0 == 0) {
					c.V0 = 0xC00;
					c.V1 = _m.ReadU32(c.S1 + 0x64);
					_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					c.V0 = c.V1 << 1;
					c.V0 += c.V1;
					c.V0 <<= 2;
					c.V0 += c.V1;
					c.V0 <<= 2;
					c.V1 = 0x80080000;
					c.V1 = unchecked(c.V1 + 0x6FEC);
					c.S0 = unchecked(c.V0 + c.V1);
					c.S2 = 0;
					if (c.S0 != 0) {
						// The do-loop stops after three nodes because S2 reaches 3 before the next
						// pointer is read, or earlier at the end of the list.
						c.V1 = 0x3;
						do {
							ZalriVel.Runtime.Interrupts.Poll(c, m);
							c.V0 = _m.ReadU16(c.S0 + 0x32);
							c.S2 = unchecked(c.S2 + 1);
							c.V0 |= 0x8;
							_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							if (c.S2 == c.V1) {
								break;
							}
							c.S0 = _m.ReadU32(c.S0 + 0x0);
						} while (c.S0 != 0);
					}
				} else {
					// Nonzero path: with bit 0x100 clear the routine at 0x8003C858 gets A0=0x642,
					// A1=0x60, A2=-6 and +0x84 becomes 0x1000; with it set it gets A2=6 and +0x84
					// becomes 0x800. The flag is re-read after the first call, and the second call
					// runs whenever that re-read finds it set.
					c.V0 = _m.ReadU16(c.S1 + 0x30);
					c.V0 &= 0x100;
					if (c.V0 != 0) {
						c.A0 = 0x642;
					} else {
						c.A0 = 0x642;
						c.A1 = 0x60;
						c.V0 = 0x80040000;
						c.V0 = _m.ReadU32(c.V0 - 0x37A8);
						c.A2 = 0xFFFFFFFA;
						c.RA = 0x801BEB9C;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
						c.V0 = _m.ReadU16(c.S1 + 0x30);
						c.V1 = 0x1000;
						c.V0 &= 0x100;
						_m.WriteU16(c.S1 + 0x84, (ushort)c.V1);
						if (c.V0 != 0) {
							c.A0 = 0x642;
						}
					}
					if (c.V0 != 0) {
						c.A1 = 0x60;
						c.V0 = 0x80040000;
						c.V0 = _m.ReadU32(c.V0 - 0x37A8);
						c.A2 = 0x6;
						c.RA = 0x801BEBCC;
						ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
						c.V0 = 0x800;
						_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					}
					// This path ends in state 4 with +0x56 cleared, 0x800733E4 and 0x80072EF4
					// zeroed and 0x80072EFC set to 0x18.
					c.V0 = 0x4;
					_m.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
					c.V0 = 0x18;
					_m.WriteU16(c.S1 + 0x56, 0);
					c.At = 0x80070000;
					_m.WriteU32(c.At + 0x33E4, 0U);
					c.At = 0x80070000;
					_m.WriteU32(c.At + 0x2EF4, 0U);
					c.At = 0x80070000;
					_m.WriteU32(c.At + 0x2EFC, c.V0);
				}
				break;
			case 0x801BEC64: {
				// S0 takes the halfword at 0x800733EC and is compared with the return of the
				// routine at 0x801BF864; if they are equal, this state changes nothing.
				c.S0 = 0x80070000;
				c.S0 = _m.ReadU16(c.S0 + 0x33EC);
				c.RA = 0x801BEC74;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BF864);
				if (c.S0 == c.V0) {
					c.V0 = 0x19;
					break;
				}
				// Otherwise it goes on only if the halfword at 0x80073404 is 1, or is 0x19 while
				// the word at 0x8003C9A0 is nonzero, and then only if func_801BE844 also returns
				// nonzero.
				c.V0 = 0x19;
				c.V1 = 0x80070000;
				c.V1 = _m.ReadU16(c.V1 + 0x3404);
				bool proceed;
				if (c.V1 != c.V0) {
					c.V0 = 0x1;
					proceed = c.V1 == c.V0;
				} else {
					c.V0 = 0x80040000;
					c.V0 = _m.ReadU32(c.V0 - 0x3660);
					proceed = c.V0 != 0;
					c.V0 = 0x1;
				}
				if (!proceed) {
					break;
				}
				c.A0 = c.S1;
				c.RA = 0x801BECB4;
				func_801BE844(c, m);
				if (c.V0 == 0) {
					break;
				}
				// Same call pattern as the setup state: A0=0x642, A1=0x60, with A2=-6 when bit
				// 0x100 is clear and A2=6 when it is set.
				c.V0 = _m.ReadU16(c.S1 + 0x30);
				c.V0 &= 0x100;
				if (c.V0 != 0) {
					c.A0 = 0x642;
				} else {
					c.A0 = 0x642;
					c.A1 = 0x60;
					c.V0 = 0x80040000;
					c.V0 = _m.ReadU32(c.V0 - 0x37A8);
					c.A2 = 0xFFFFFFFA;
					c.RA = 0x801BECE8;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
					c.V0 = _m.ReadU16(c.S1 + 0x30);
					c.V0 &= 0x100;
					c.A0 = 0x642;
				}
				if (c.V0 != 0) {
					c.A1 = 0x60;
					c.V0 = 0x80040000;
					c.V0 = _m.ReadU32(c.V0 - 0x37A8);
					c.A2 = 0x6;
					c.RA = 0x801BED14;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				}
				// Clears bit 0x8 on node 0, on node 1 when bit 0x100 is clear and on node 2 when
				// it is set, undoing the marks left by the setup state; nodes past index 2 are
				// untouched.
				c.V0 = _m.ReadU32(c.S1 + 0x64);
				c.V1 = c.V0 << 1;
				c.V1 += c.V0;
				c.V1 <<= 2;
				c.V1 += c.V0;
				c.V1 <<= 2;
				c.V0 = 0x80080000;
				c.V0 = unchecked(c.V0 + 0x6FEC);
				c.S0 = unchecked(c.V1 + c.V0);
				c.S2 = 0;
				if (c.S0 != 0) {
					c.A0 = 0x1;
					c.V1 = 0x2;
					while (true) {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						if (c.S2 == c.A0) {
							c.V0 = _m.ReadU16(c.S1 + 0x30);
							c.V0 &= 0x100;
							if (c.V0 == 0) {
								c.V0 = _m.ReadU16(c.S0 + 0x32);
								c.V0 &= 0xFFF7;
								_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							}
						}
						if (c.S2 == c.V1) {
							c.V0 = _m.ReadU16(c.S1 + 0x30);
							c.V0 &= 0x100;
							if (c.V0 != 0) {
								c.V0 = _m.ReadU16(c.S0 + 0x32);
								c.V0 &= 0xFFF7;
								_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
							}
						}
						if (c.S2 == 0) {
							c.V0 = _m.ReadU16(c.S0 + 0x32);
							c.V0 &= 0xFFF7;
							_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
						}
						c.S0 = _m.ReadU32(c.S0 + 0x0);
						if (c.S0 == 0) {
							break;
						}
						c.S2 = unchecked(c.S2 + 1);
					}
					c.S2 = unchecked(c.S2 + 1);
				}
				// Then +0x56 = 0, 0x80072EF4 = 0, 0x80072EFC = 2, and the state advances by one.
				c.V0 = 0x2;
				_m.WriteU16(c.S1 + 0x56, 0);
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EF4, 0U);
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EFC, c.V0);
				c.V0 = _m.ReadU16(c.S1 + 0x2c);
				c.V0 = unchecked(c.V0 + 0x1);
				_m.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
				break;
			}
			case 0x801BEDF0:
				// Each call moves +0x84 by 0x20 toward 0x1000 (bit 0x100 clear) or toward 0x800
				// (set), clamping at the limit, and advances the state once the limit is reached;
				// from 0xC00, 0x400/0x20 = 32 calls reach 0x1000.
				c.V0 = 0x18;
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EF4, 0U);
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EFC, c.V0);
				c.V0 = _m.ReadU16(c.S1 + 0x30);
				c.V0 &= 0x100;
				if (c.V0 == 0) {
					c.V0 = _m.ReadU16(c.S1 + 0x84);
					c.V0 = unchecked(c.V0 + 0x20);
					_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					// Compared as a sign-extended 16-bit value: anything not below 0x1000 is
					// rewritten as exactly 0x1000.
					c.V0 <<= 16;
					c.V0 = unchecked((uint)((int)c.V0 >> 16));
					c.V0 = ((int)c.V0 < 0x1000) ? 1U : 0U;
					if (c.V0 != 0) {
						c.V0 = 0x1000;
					} else {
						c.V0 = 0x1000;
						_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					}
					c.V1 = (uint)(short)_m.ReadU16(c.S1 + 0x84);
					c.V0 = 0x1000;
				} else {
					c.V0 = _m.ReadU16(c.S1 + 0x84);
					c.V0 = unchecked(c.V0 - 0x20);
					_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					c.V0 <<= 16;
					c.V0 = unchecked((uint)((int)c.V0 >> 16));
					// 0x801 and above keep the decrement; 0x800 or less is rewritten as 0x800.
					c.V0 = ((int)c.V0 < 0x801) ? 1U : 0U;
					if (c.V0 == 0) {
						c.V0 = 0x800;
					} else {
						c.V0 = 0x800;
						_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					}
					c.V1 = (uint)(short)_m.ReadU16(c.S1 + 0x84);
					c.V0 = 0x800;
				}
				if (c.V1 != c.V0) {
					break;
				}
				c.V0 = _m.ReadU16(c.S1 + 0x2c);
				c.V0 = unchecked(c.V0 + 0x1);
				_m.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
				break;
			case 0x801BEEA0:
				// While the signed word at 0x80072EFC is 4 or more, skipToEpilogue leaves without
				// the common tail; otherwise 0x80072EF4 gets 0x2000 (bit 0x100 set) or 0x8000,
				// 0x80072EFC gets 3, and the state stays as it is.
				c.V0 = 0x80070000;
				c.V0 = _m.ReadU32(c.V0 + 0x2EFC);
				c.V0 = ((int)c.V0 < 4) ? 1U : 0U;
				if (c.V0 == 0) {
					skipToEpilogue = true;
					break;
				}
				c.V0 = _m.ReadU16(c.S1 + 0x30);
				c.V0 &= 0x100;
				if (c.V0 != 0) {
					c.V0 = 0x2000;
				} else {
					c.V0 = 0x8000;
				}
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EF4, c.V0);
				c.V0 = 0x3;
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EFC, c.V0);
				break;
			case 0x801BEEEC:
				// Writes the opposite pair from the state above: 0x8000 when bit 0x100 is set,
				// else 0x2000, with 4 in 0x80072EFC; the state advances only when func_801BE844
				// returns 0.
				c.V0 = _m.ReadU16(c.S1 + 0x30);
				c.V0 &= 0x100;
				if (c.V0 != 0) {
					c.V0 = 0x8000;
				} else {
					c.V0 = 0x2000;
				}
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EF4, c.V0);
				c.V0 = 0x4;
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EFC, c.V0);
				c.A0 = c.S1;
				c.RA = 0x801BEF20;
				func_801BE844(c, m);
				if (c.V0 != 0) {
					break;
				}
				c.V0 = _m.ReadU16(c.S1 + 0x2c);
				c.V0 = unchecked(c.V0 + 0x1);
				_m.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
				break;
			case 0x801BEF34:
				// Moves +0x84 by 0x20 back toward 0xC00 from either side and clamps there, so 32
				// calls bring 0x1000 or 0x800 back; nothing else happens until it equals 0xC00.
				c.V0 = 0x4;
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EF4, 0U);
				c.At = 0x80070000;
				_m.WriteU32(c.At + 0x2EFC, c.V0);
				c.V0 = _m.ReadU16(c.S1 + 0x30);
				c.V0 &= 0x100;
				if (c.V0 == 0) {
					c.V0 = _m.ReadU16(c.S1 + 0x84);
					c.V0 = unchecked(c.V0 - 0x20);
					_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					c.V0 <<= 16;
					c.V0 = unchecked((uint)((int)c.V0 >> 16));
					// Values of 0xC00 and below are rewritten as 0xC00.
					c.V0 = ((int)c.V0 < 0xC01) ? 1U : 0U;
					if (c.V0 == 0) {
						c.V0 = 0xC00;
					} else {
						c.V0 = 0xC00;
						_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					}
				} else {
					c.V0 = _m.ReadU16(c.S1 + 0x84);
					c.V0 = unchecked(c.V0 + 0x20);
					_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					c.V0 <<= 16;
					c.V0 = unchecked((uint)((int)c.V0 >> 16));
					c.V0 = ((int)c.V0 < 0xC00) ? 1U : 0U;
					if (c.V0 != 0) {
						c.V0 = 0xC00;
					} else {
						c.V0 = 0xC00;
						_m.WriteU16(c.S1 + 0x84, (ushort)c.V0);
					}
				}
				c.V1 = (uint)(short)_m.ReadU16(c.S1 + 0x84);
				c.V0 = 0xC00;
				if (c.V1 != c.V0) {
					break;
				}
				// At 0xC00 every node in the list gets bit 0x8, not just the first three as in the
				// setup state.
				c.V0 = _m.ReadU32(c.S1 + 0x64);
				c.V1 = c.V0 << 1;
				c.V1 += c.V0;
				c.V1 <<= 2;
				c.V1 += c.V0;
				c.V1 <<= 2;
				c.V0 = 0x80080000;
				c.V0 = unchecked(c.V0 + 0x6FEC);
				c.S0 = unchecked(c.V1 + c.V0);
				if (c.S0 != 0) {
					do {
						ZalriVel.Runtime.Interrupts.Poll(c, m);
						c.V0 = _m.ReadU16(c.S0 + 0x32);
						c.V0 |= 0x8;
						_m.WriteU16(c.S0 + 0x32, (ushort)c.V0);
						c.S0 = _m.ReadU32(c.S0 + 0x0);
					} while (c.S0 != 0);
				}
				// Calls 0x8003C858 with A0=0x64F, A1=0x60 and A2=-6 or 6 by bit 0x100, the same
				// pattern the other states use with 0x642.
				c.V0 = _m.ReadU16(c.S1 + 0x30);
				c.V0 &= 0x100;
				if (c.V0 != 0) {
					c.A0 = 0x64F;
				} else {
					c.A0 = 0x64F;
					c.A1 = 0x60;
					c.V0 = 0x80040000;
					c.V0 = _m.ReadU32(c.V0 - 0x37A8);
					c.A2 = 0xFFFFFFFA;
					c.RA = 0x801BF03C;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
					c.V0 = _m.ReadU16(c.S1 + 0x30);
					c.V0 &= 0x100;
					c.A0 = 0x64F;
				}
				if (c.V0 != 0) {
					c.A1 = 0x60;
					c.V0 = 0x80040000;
					c.V0 = _m.ReadU32(c.V0 - 0x37A8);
					c.A2 = 0x6;
					c.RA = 0x801BF068;
					ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				}
				// Both +0x56 and the state at +0x2c become 1.
				c.V0 = 0x1;
				_m.WriteU16(c.S1 + 0x56, (ushort)c.V0);
				_m.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
				break;
			default:
				// Any other table target is called through the dispatcher, and the method returns
				// right after.
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				return;
			}
			if (!skipToEpilogue) {
				// V1 takes the state as it stands after the handler, for the state-1 test below.
				c.V1 = _m.ReadU16(c.S1 + 0x2c);
			}
		}
		if (!skipToEpilogue) {
			// Unless the state is 1, the routines stored at 0x8003C820 (A0=1, A1=0x20) and
			// 0x8003C824 (A0=1, A1=1) are called on this update.
			c.V0 = 0x1;
			if (c.V1 == c.V0) {
				c.A0 = 0x1;
			} else {
				c.A0 = 0x1;
				c.V0 = 0x80040000;
				c.V0 = _m.ReadU32(c.V0 - 0x37E0);
				c.A1 = 0x20;
				c.RA = 0x801BF098;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.A0 = 0x1;
				c.V0 = 0x80040000;
				c.V0 = _m.ReadU32(c.V0 - 0x37DC);
				c.A1 = 0x1;
				c.RA = 0x801BF0B0;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			}
			// S4 = +0x2 minus +0x86, plus 1 with bit 0x100 clear or minus 1 with it set; with +0x2
			// = 0x64 and +0x86 = 4 and the flag clear, S4 = 0x61.
			c.A0 = _m.ReadU16(c.S1 + 0x2);
			c.V1 = _m.ReadU16(c.S1 + 0x86);
			c.V0 = _m.ReadU16(c.S1 + 0x30);
			c.V0 &= 0x100;
			if (c.V0 == 0) {
				c.A0 = unchecked(c.A0 - c.V1);
				c.S4 = unchecked(c.A0 + 0x1);
			} else {
				c.A0 = unchecked(c.A0 - c.V1);
				c.S4 = unchecked(c.A0 - 0x1);
			}
			c.V0 = _m.ReadU32(c.S1 + 0x64);
			c.V1 = c.V0 << 1;
			c.V1 += c.V0;
			c.V1 <<= 2;
			c.V1 += c.V0;
			c.V1 <<= 2;
			c.V0 = 0x80080000;
			c.V0 = unchecked(c.V0 + 0x6FEC);
			c.S0 = unchecked(c.V1 + c.V0);
			c.V1 = _m.ReadU16(c.S1 + 0x84);
			c.S2 = 0;
			if (c.S0 != 0) {
				// S3 is +0x84 sign-extended; the flag S3 < 0xE01 is kept in the frame at SP+0x10
				// and reloaded after the rcos and rsin calls.
				c.V0 = c.V1 << 16;
				c.S3 = unchecked((uint)((int)c.V0 >> 16));
				c.T1 = ((int)c.S3 < 0xE01) ? 1U : 0U;
				_m.WriteU32(c.SP + 0x10, c.T1);
				// FP = (+0x84 & 0x3FF) >> 4, so it lies in 0..63, with S6 = FP and S5 = FP + 0x3F.
				// For 0xD40, 0x140 >> 4 = 20 and S5 = 83; at 0x800, 0xC00 and 0x1000 FP is 0.
				c.V0 = c.V1 & 0x3FF;
				c.FP = c.V0 >> 4;
				c.S6 = c.FP;
				c.S5 = unchecked(c.FP + 0x3F);
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					// Nodes with bit 0x8 in +0x32 are skipped entirely but still counted by S2, so
					// the node 0 cases below mean list position 0.
					c.V0 = _m.ReadU16(c.S0 + 0x32);
					c.V0 &= 0x8;
					if (c.V0 == 0) {
						c.V0 = _m.ReadU16(c.S1 + 0x30);
						c.V0 &= 0x100;
						// Flag-clear layout: node 0 computes S7 from rcos, and each later node
						// writes S4 to +0x20/+0x8 and the S7 last computed to +0x2c/+0x14.
						if (c.V0 == 0) {
							c.V0 = 0x1000;
							if (c.S2 != 0) {
								_m.WriteU16(c.S0 + 0x20, (ushort)c.S4);
								_m.WriteU16(c.S0 + 0x8, (ushort)c.S4);
								_m.WriteU16(c.S0 + 0x2c, (ushort)c.S7);
								_m.WriteU16(c.S0 + 0x14, (ushort)c.S7);
								// Later nodes' bytes +0x4..+0x6 and +0x1c..+0x1e take FP, or 0x3F
								// when S3 is exactly 0x1000.
								if (c.S3 != c.V0) {
									_m.WriteU8(c.S0 + 0x5, (byte)c.S6);
									_m.WriteU8(c.S0 + 0x6, (byte)c.S6);
									_m.WriteU8(c.S0 + 0x4, (byte)c.S6);
									_m.WriteU8(c.S0 + 0x1d, (byte)c.S6);
									_m.WriteU8(c.S0 + 0x1e, (byte)c.S6);
									_m.WriteU8(c.S0 + 0x1c, (byte)c.S6);
								} else {
									c.V0 = 0x3F;
									_m.WriteU8(c.S0 + 0x5, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x6, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x4, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x1d, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x1e, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x1c, (byte)c.V0);
								}
							} else {
								// S7 = S4 + ((rcos(S3) >> 8) << 1) with an arithmetic shift; a
								// return of 0x1000 gives 16 << 1 = 32, so S7 = S4 + 32.
								c.A0 = c.S3;
								c.RA = 0x801BF164;
								SoTN_main.rcos(c, m);
								c.V0 = unchecked((uint)((int)c.V0 >> 8));
								c.V0 <<= 1;
								c.V0 = unchecked(c.S4 + c.V0);
								c.S7 = c.V0;
								c.A0 = c.S3;
								_m.WriteU16(c.S0 + 0x20, (ushort)c.S7);
								_m.WriteU16(c.S0 + 0x8, (ushort)c.S7);
								c.RA = 0x801BF184;
								SoTN_main.rsin(c, m);
								// The rsin term is ((r >> 4) * 3) >> 7: a return of 0x800 gives
								// 128 * 3 = 384, then >> 7 = 3, so +0x2c/+0x14 = +0x8 - 3; for S3
								// of 0xF81 and above it is replaced by +0x8 + 1.
								c.V0 = unchecked((uint)((int)c.V0 >> 4));
								c.V1 = c.V0 << 1;
								c.V1 += c.V0;
								c.V0 = _m.ReadU16(c.S0 + 0x8);
								c.V1 = unchecked((uint)((int)c.V1 >> 7));
								c.V0 = unchecked(c.V0 - c.V1);
								_m.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
								_m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
								c.V0 = ((int)c.S3 < 0xF81) ? 1U : 0U;
								if (c.V0 == 0) {
									c.V0 = _m.ReadU16(c.S0 + 0x8);
									c.V0 = unchecked(c.V0 + 0x1);
									_m.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
									_m.WriteU16(c.S0 + 0x14, (ushort)c.V0);
								}
								// Byte pairs +0x24/+0xc and +0x30/+0x18 become 0xB1 and 0xB7 while
								// S3 < 0xE01, else 0xB2 and 0xB6.
								c.T1 = _m.ReadU32(c.SP + 0x10);
								if (c.T1 != 0) {
									c.V0 = 0xB1;
									_m.WriteU8(c.S0 + 0x24, (byte)c.V0);
									_m.WriteU8(c.S0 + 0xc, (byte)c.V0);
									c.V0 = 0xB7;
								} else {
									c.V0 = 0xB2;
									_m.WriteU8(c.S0 + 0x24, (byte)c.V0);
									_m.WriteU8(c.S0 + 0xc, (byte)c.V0);
									c.V0 = 0xB6;
								}
								_m.WriteU8(c.S0 + 0x30, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x18, (byte)c.V0);
								// Bytes +0x10..+0x12 and +0x28..+0x2a become 0x7F - FP, or 0x3F
								// when S3 is exactly 0x1000.
								c.V0 = 0x1000;
								if (c.S3 != c.V0) {
									c.V0 = 0x7F;
									c.V0 = unchecked(c.V0 - c.FP);
								} else {
									c.V0 = 0x3F;
								}
								_m.WriteU8(c.S0 + 0x11, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x12, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x10, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x29, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x2a, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x28, (byte)c.V0);
							}
						} else {
							// Flag-set layout mirrors the other: later nodes get S7 - 1 at
							// +0x20/+0x8 and S4 at +0x2c/+0x14, with the +0x10 and +0x28 byte
							// groups set to 0x3F - FP, or 0x3F when S3 is 0x800.
							c.V0 = unchecked(c.S7 - 0x1);
							if (c.S2 != 0) {
								_m.WriteU16(c.S0 + 0x20, (ushort)c.V0);
								_m.WriteU16(c.S0 + 0x8, (ushort)c.V0);
								c.V0 = 0x800;
								_m.WriteU16(c.S0 + 0x2c, (ushort)c.S4);
								_m.WriteU16(c.S0 + 0x14, (ushort)c.S4);
								if (c.S3 != c.V0) {
									c.V0 = 0x3F;
									c.V0 = unchecked(c.V0 - c.FP);
								} else {
									c.V0 = 0x3F;
								}
								_m.WriteU8(c.S0 + 0x11, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x12, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x10, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x29, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x2a, (byte)c.V0);
								_m.WriteU8(c.S0 + 0x28, (byte)c.V0);
							} else {
								// Node 0 here puts S7 at +0x2c/+0x14 instead of +0x20/+0x8.
								c.A0 = c.S3;
								c.RA = 0x801BF258;
								SoTN_main.rcos(c, m);
								c.V0 = unchecked((uint)((int)c.V0 >> 8));
								c.V0 <<= 1;
								c.V0 = unchecked(c.S4 + c.V0);
								c.S7 = c.V0;
								c.A0 = c.S3;
								_m.WriteU16(c.S0 + 0x2c, (ushort)c.S7);
								_m.WriteU16(c.S0 + 0x14, (ushort)c.S7);
								c.RA = 0x801BF278;
								SoTN_main.rsin(c, m);
								// The rsin term is added to +0x14 to give +0x20/+0x8, and when S3
								// is below 0x880 that is replaced by +0x14 - 1.
								c.V0 = unchecked((uint)((int)c.V0 >> 4));
								c.V1 = c.V0 << 1;
								c.V1 += c.V0;
								c.V0 = _m.ReadU16(c.S0 + 0x14);
								c.V1 = unchecked((uint)((int)c.V1 >> 7));
								c.V0 = unchecked(c.V0 + c.V1);
								_m.WriteU16(c.S0 + 0x20, (ushort)c.V0);
								_m.WriteU16(c.S0 + 0x8, (ushort)c.V0);
								c.V0 = ((int)c.S3 < 0x880) ? 1U : 0U;
								if (c.V0 != 0) {
									c.V0 = _m.ReadU16(c.S0 + 0x14);
									c.V0 = unchecked(c.V0 - 0x1);
									_m.WriteU16(c.S0 + 0x20, (ushort)c.V0);
									_m.WriteU16(c.S0 + 0x8, (ushort)c.V0);
								}
								// Below 0xA00 the bytes are 0xB2/0xB6 and above 0xA00 they are
								// 0xB1/0xB7; at exactly 0xA00 neither test writes, so these bytes
								// keep their previous values.
								c.V0 = ((int)c.S3 < 0xA00) ? 1U : 0U;
								if (c.V0 != 0) {
									c.V0 = 0xB2;
									_m.WriteU8(c.S0 + 0x24, (byte)c.V0);
									_m.WriteU8(c.S0 + 0xc, (byte)c.V0);
									c.V0 = 0xB6;
									_m.WriteU8(c.S0 + 0x30, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x18, (byte)c.V0);
								}
								c.V0 = ((int)c.S3 < 0xA01) ? 1U : 0U;
								if (c.V0 == 0) {
									c.V0 = 0xB1;
									_m.WriteU8(c.S0 + 0x24, (byte)c.V0);
									_m.WriteU8(c.S0 + 0xc, (byte)c.V0);
									c.V0 = 0xB7;
									_m.WriteU8(c.S0 + 0x30, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x18, (byte)c.V0);
								}
								// Bytes +0x4..+0x6 and +0x1c..+0x1e get S5 = FP + 0x3F, or 0x7F
								// when S3 is exactly 0x800.
								c.V0 = 0x800;
								if (c.S3 != c.V0) {
									c.V0 = 0x7F;
									_m.WriteU8(c.S0 + 0x5, (byte)c.S5);
									_m.WriteU8(c.S0 + 0x6, (byte)c.S5);
									_m.WriteU8(c.S0 + 0x4, (byte)c.S5);
									_m.WriteU8(c.S0 + 0x1d, (byte)c.S5);
									_m.WriteU8(c.S0 + 0x1e, (byte)c.S5);
									_m.WriteU8(c.S0 + 0x1c, (byte)c.S5);
								} else {
									c.V0 = 0x7F;
									_m.WriteU8(c.S0 + 0x5, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x6, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x4, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x1d, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x1e, (byte)c.V0);
									_m.WriteU8(c.S0 + 0x1c, (byte)c.V0);
								}
							}
						}
					}
					// The next node comes from +0x0; S2 grows only when another node follows.
					c.S0 = _m.ReadU32(c.S0 + 0x0);
					if (c.S0 == 0) {
						break;
					}
					c.S2 = unchecked(c.S2 + 1);
				}
				c.S2 = unchecked(c.S2 + 1);
			}
			// +0x56 picks half of a 16-byte table row: nonzero reads halfwords +0..+6 and zero
			// reads +8..+0xE. The row starts at 0x8018075C + 16 * the byte at +0x30.
			c.V0 = (uint)(short)_m.ReadU16(c.S1 + 0x56);
			c.A0 = _m.ReadU8(c.S1 + 0x30);
			c.S2 = 0;
			if (c.V0 != 0) {
				c.A3 = 0x80070000;
				c.A3 = unchecked(c.A3 + 0x308E);
				c.V1 = 0x80180000;
				c.V1 = unchecked(c.V1 + 0x75C);
				c.V0 = c.A0 << 4;
				c.A2 = unchecked(c.V0 + c.V1);
				// A1 steps through -0x18, -0x08, 0x08 and 0x18 over exactly four passes, ending
				// when S2 reaches 4, and offsets +0x6 for one table halfword each.
				c.A1 = 0xFFFFFFE8;
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					// Row = sext16(+0x6 + A1 + halfword at 0x80073092) >> 4, multiplied by the
					// word at 0x800730A4 with the 64-bit product split into LO/HI; column =
					// sext16(+0x2 + halfword at 0x8007308E) >> 4.
					c.V0 = _m.ReadU16(c.S1 + 0x6);
					c.V1 = _m.ReadU16(c.A3 + 0x4);
					c.V0 = unchecked(c.V0 + c.A1);
					c.V0 = unchecked(c.V0 + c.V1);
					c.V0 <<= 16;
					c.V1 = _m.ReadU32(c.A3 + 0x16);
					c.V0 = unchecked((uint)((int)c.V0 >> 20));
					long product = unchecked((long)(int)c.V0 * (int)c.V1);
					c.LO = unchecked((uint)product);
					c.HI = unchecked((uint)(product >> 32));
					c.A0 = _m.ReadU16(c.A2 + 0x0);
					c.A2 = unchecked(c.A2 + 0x2);
					c.S2 = unchecked(c.S2 + 1);
					c.S4 = _m.ReadU16(c.S1 + 0x2);
					c.V1 = _m.ReadU16(c.A3 + 0x0);
					c.V1 = unchecked(c.S4 + c.V1);
					c.V1 <<= 16;
					c.V1 = unchecked((uint)((int)c.V1 >> 20));
					// The halfword goes to base + 2 * ((LO << 4) + column), base being the word at
					// 0x80073084; row 6, width 4 and column 3 give 2 * (6*4*16 + 3) = 774 bytes
					// past base.
					c.V0 = c.LO;
					c.V0 <<= 4;
					c.V0 = unchecked(c.V1 + c.V0);
					c.V1 = 0x80070000;
					c.V1 = _m.ReadU32(c.V1 + 0x3084);
					c.V0 <<= 1;
					c.V0 = unchecked(c.V0 + c.V1);
					_m.WriteU16(c.V0 + 0x0, (ushort)c.A0);
					c.V0 = ((int)c.S2 < 0x4) ? 1U : 0U;
					if (c.V0 == 0) {
						break;
					}
					c.A1 = unchecked(c.A1 + 0x10);
				}
				c.A1 = unchecked(c.A1 + 0x10);
			} else {
				// The same four writes as the branch above, but taking halfwords from +0x8 of the
				// row.
				c.A3 = 0x80070000;
				c.A3 = unchecked(c.A3 + 0x308E);
				c.V1 = 0x80180000;
				c.V1 = unchecked(c.V1 + 0x75C);
				c.V0 = c.A0 << 4;
				c.A2 = unchecked(c.V0 + c.V1);
				c.A1 = 0xFFFFFFE8;
				while (true) {
					ZalriVel.Runtime.Interrupts.Poll(c, m);
					c.V0 = _m.ReadU16(c.S1 + 0x6);
					c.V1 = _m.ReadU16(c.A3 + 0x4);
					c.V0 = unchecked(c.V0 + c.A1);
					c.V0 = unchecked(c.V0 + c.V1);
					c.V0 <<= 16;
					c.V1 = _m.ReadU32(c.A3 + 0x16);
					c.V0 = unchecked((uint)((int)c.V0 >> 20));
					long product = unchecked((long)(int)c.V0 * (int)c.V1);
					c.LO = unchecked((uint)product);
					c.HI = unchecked((uint)(product >> 32));
					c.A0 = _m.ReadU16(c.A2 + 0x8);
					c.A2 = unchecked(c.A2 + 0x2);
					c.S2 = unchecked(c.S2 + 1);
					c.S4 = _m.ReadU16(c.S1 + 0x2);
					c.V1 = _m.ReadU16(c.A3 + 0x0);
					c.V1 = unchecked(c.S4 + c.V1);
					c.V1 <<= 16;
					c.V1 = unchecked((uint)((int)c.V1 >> 20));
					c.V0 = c.LO;
					c.V0 <<= 4;
					c.V0 = unchecked(c.V1 + c.V0);
					c.V1 = 0x80070000;
					c.V1 = _m.ReadU32(c.V1 + 0x3084);
					c.V0 <<= 1;
					c.V0 = unchecked(c.V0 + c.V1);
					_m.WriteU16(c.V0 + 0x0, (ushort)c.A0);
					c.V0 = ((int)c.S2 < 0x4) ? 1U : 0U;
					if (c.V0 == 0) {
						break;
					}
					c.A1 = unchecked(c.A1 + 0x10);
				}
				c.A1 = unchecked(c.A1 + 0x10);
			}
		}
		// Reloads RA, FP and S0–S7 from the frame and pops 0x40; the skipToEpilogue paths also end
		// here.
		c.RA = _m.ReadU32(c.SP + 0x3c);
		c.FP = _m.ReadU32(c.SP + 0x38);
		c.S7 = _m.ReadU32(c.SP + 0x34);
		c.S6 = _m.ReadU32(c.SP + 0x30);
		c.S5 = _m.ReadU32(c.SP + 0x2c);
		c.S4 = _m.ReadU32(c.SP + 0x28);
		c.S3 = _m.ReadU32(c.SP + 0x24);
		c.S2 = _m.ReadU32(c.SP + 0x20);
		c.S1 = _m.ReadU32(c.SP + 0x1c);
		c.S0 = _m.ReadU32(c.SP + 0x18);
		c.SP = unchecked(c.SP + 0x40);
	}
}
