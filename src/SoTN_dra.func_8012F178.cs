/*
 * Updates a chain of six linked nodes from a table of five 12-byte state entries, keeping its
 * working values in a fixed block whose base goes in A3. func_8012F178 walks the first five nodes
 * in step with the entries: each entry's word 0 is a state (0 initialise, 2 place, 3 fade, 1 idle
 * refresh) and word 4 a fade countdown, while the entry at index A1 is restarted. The sixth node
 * is then either only flagged (A2 zero) or placed and shaded from a level read from the global
 * area at 0x80070000. func_8012F83C is an independent distance test returning 1 or 0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
	/// <summary>
	/// Expects A0 = first node (each node's word 0 links to the next), A1 = index of the entry to
	/// restart, A2 = whether to set up the last node. Block at A3: +4 loop index, later a shade
	/// level; +8/+12 x and y; +16/+20 their steps; +24 the A1 index; +28 current node; +32 current
	/// entry; +51/+52 two shade bytes.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_8012F178(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		PSMemory a = (PSMemory) m;
		c.A3 = 528482304u;
		// 65530 is -6 as a 16-bit value, so adding it to a halfword and storing 16 bits subtracts
		// 6.
		c.T3 = 65530u;
		c.T1 = 2147942400u;
		c.T1 = c.T1 + 13308u;
		// T2 = T1 - 16 is the same halfword the tail reads at 0x80070000+13292.
		c.T2 = c.T1 - 16u;
		// 128 is the start value of all twelve shade bytes when a node is placed.
		c.T0 = 128u;
		// Address of the first of five 12-byte entries; +32 advances by 12 per node.
		c.V0 = 2148204544u;
		c.V0 = c.V0 + 2252u;
		c.At = 528482304u;
		a.WriteU32(c.At + 28u, c.A0);
		c.At = 528482304u;
		a.WriteU32(c.At + 24u, c.A1);
		c.At = 528482304u;
		a.WriteU32(c.At + 32u, c.V0);
		c.At = 528482304u;
		// The index must start at 0 because it is also compared with the stored A1 to pick the
		// entry to restart.
		a.WriteU32(c.At + 4u, 0u);
		while(true) {
			Interrupts.Poll(c, m);
			c.V1 = a.ReadU32(c.A3 + 4u);
			c.V0 = a.ReadU32(c.A3 + 24u);
			// The entry whose index equals A1 is put back to state 2; an entry still in state 0 is
			// left alone so it initialises first.
			if(c.V1 == c.V0) {
				c.V1 = a.ReadU32(c.A3 + 32u);
				c.V0 = a.ReadU32(c.V1);
				if(c.V0 == 0/*0x0*/) {
					c.V0 = 2u;
				} else {
					c.V0 = 2u;
					a.WriteU32(c.V1, c.V0);
				}
			}
			// Dispatch on the entry state, compared as signed: 1 only refreshes, 0 initialises, 2
			// places, 3 fades; negative or above 3 only advance.
			c.A0 = a.ReadU32(c.A3 + 32u);
			c.V1 = a.ReadU32(c.A0);
			c.V0 = 1u;
			if(c.V1 != c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if(c.V0 != 0/*0x0*/) {
					if(c.V1 != 0/*0x0*/) goto next_entry;
				} else {
					c.V0 = 2u;
					if(c.V1 == c.V0) {
						c.V0 = 3u;
						goto setup_position;
					}
					c.V0 = 3u;
					if(c.V1 != c.V0) goto next_entry;
					goto fade_step;
				}
				// State 0 sets the node's fixed bytes and halfwords and flags 319 (which already
				// contains 8), then moves to state 1 and falls into the refresh below.
				c.V0 = a.ReadU32(c.A3 + 28u);
				a.WriteU8(c.V0 + 36u, (byte) 0/*0x0*/);
				a.WriteU8(c.V0 + 12u, (byte) 0/*0x0*/);
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = 63u;
				a.WriteU8(c.V1 + 48u, (byte) c.V0);
				a.WriteU8(c.V1 + 24u, (byte) c.V0);
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = 192u;
				a.WriteU8(c.V1 + 25u, (byte) c.V0);
				a.WriteU8(c.V1 + 13u, (byte) c.V0);
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = 255u;
				a.WriteU8(c.V1 + 49u, (byte) c.V0);
				a.WriteU8(c.V1 + 37u, (byte) c.V0);
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = 280u;
				a.WriteU16(c.V1 + 26u, (ushort) c.V0);
				c.V0 = a.ReadU16(c.T1);
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = c.V0 + c.T3;
				a.WriteU16(c.V1 + 38u, (ushort) c.V0);
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = 319u;
				a.WriteU16(c.V1 + 50u, (ushort) c.V0);
				c.V1 = a.ReadU32(c.A3 + 32u);
				c.V0 = a.ReadU32(c.V1);
				c.V0 = c.V0 + 1/*0x1*/;
				a.WriteU32(c.V1, c.V0);
			}
			// Refresh shared by states 0 and 1: halfword +38 gets the T1 halfword minus 6 (e.g.
			// 100 gives 94) and the 8 flag is set at +50.
			c.V0 = a.ReadU16(c.T1);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = c.V0 + c.T3;
			a.WriteU16(c.V1 + 38u, (ushort) c.V0);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU16(c.V1 + 50u);
			c.V0 = c.V0 | 8u;
			goto store_flags;
			// State 2 stores the side halfword at T2 in entry +8 and loads x and y as
			// sign-extended halfwords from T2-18 and T2-14.
			setup_position:
			c.V0 = a.ReadU16(c.T2);
			a.WriteU32(c.A0 + 8u, c.V0);
			c.V0 = (uint)(short)a.ReadU16(c.T2 - 18u);
			c.V1 = (uint)(short)a.ReadU16(c.T2 - 14u);
			c.A0 = a.ReadU16(c.T2);
			a.WriteU32(c.A3 + 8u, c.V0);
			// X step is -20 when the side halfword is nonzero and -44 when zero; Y step is always
			// -24. E.g. x=100, y=50, side 0 gives x=56, y=26.
			if(c.A0 != 0/*0x0*/) {
				a.WriteU32(c.A3 + 12u, c.V1);
			} else {
				a.WriteU32(c.A3 + 12u, c.V1);
				c.V0 = 4294967252u;
				goto store_step;
			}
			c.V0 = 4294967276u;
			store_step:
			a.WriteU32(c.A3 + 16u, c.V0);
			c.V1 = a.ReadU32(c.A3 + 8u);
			c.A0 = a.ReadU32(c.A3 + 16u);
			c.V0 = 4294967272u;
			a.WriteU32(c.A3 + 20u, c.V0);
			c.V0 = a.ReadU32(c.A3 + 12u);
			c.A1 = a.ReadU32(c.A3 + 28u);
			c.V1 = c.V1 + c.A0;
			c.A0 = a.ReadU32(c.A3 + 20u);
			a.WriteU32(c.A3 + 8u, c.V1);
			c.V1 = a.ReadU16(c.A3 + 8u);
			c.V0 = c.V0 + c.A0;
			a.WriteU32(c.A3 + 12u, c.V0);
			// x goes to +8 and +32, x+63 to +20 and +44, y to +10 and +22, y+63 to +34 and +46;
			// only the low 16 bits are kept, so x=56, y=26 give 56/119 and 26/89.
			a.WriteU16(c.A1 + 32u, (ushort) c.V1);
			a.WriteU16(c.A1 + 8u, (ushort) c.V1);
			c.V0 = a.ReadU16(c.A3 + 8u);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = c.V0 + 63u;
			a.WriteU16(c.V1 + 44u, (ushort) c.V0);
			a.WriteU16(c.V1 + 20u, (ushort) c.V0);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU16(c.A3 + 12u);
			a.WriteU16(c.V1 + 22u, (ushort) c.V0);
			a.WriteU16(c.V1 + 10u, (ushort) c.V0);
			c.V0 = a.ReadU16(c.A3 + 12u);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = c.V0 + 63u;
			a.WriteU16(c.V1 + 46u, (ushort) c.V0);
			a.WriteU16(c.V1 + 34u, (ushort) c.V0);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU16(c.V1 + 50u);
			// 65527 is 0xFFF7, clearing the 8 flag that states 0 and 1 set.
			c.V0 = c.V0 & 65527u;
			a.WriteU16(c.V1 + 50u, (ushort) c.V0);
			c.V0 = a.ReadU32(c.A3 + 28u);
			// All twelve shade bytes at +4..+6, +16..+18, +28..+30 and +40..+42 start at 128.
			a.WriteU8(c.V0 + 41u, (byte) c.T0);
			a.WriteU8(c.V0 + 42u, (byte) c.T0);
			a.WriteU8(c.V0 + 40u, (byte) c.T0);
			a.WriteU8(c.V0 + 29u, (byte) c.T0);
			a.WriteU8(c.V0 + 30u, (byte) c.T0);
			a.WriteU8(c.V0 + 28u, (byte) c.T0);
			a.WriteU8(c.V0 + 17u, (byte) c.T0);
			a.WriteU8(c.V0 + 18u, (byte) c.T0);
			a.WriteU8(c.V0 + 16u, (byte) c.T0);
			a.WriteU8(c.V0 + 5u, (byte) c.T0);
			a.WriteU8(c.V0 + 6u, (byte) c.T0);
			a.WriteU8(c.V0 + 4u, (byte) c.T0);
			c.V0 = a.ReadU16(c.T1);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = c.V0 + c.T3;
			a.WriteU16(c.V1 + 38u, (ushort) c.V0);
			c.V1 = a.ReadU32(c.A3 + 32u);
			// Countdown 32 and state 2 to 3, so the fade runs 32 passes before the entry returns
			// to state 1.
			c.V0 = 32u;
			a.WriteU32(c.V1 + 4u, c.V0);
			c.V1 = a.ReadU32(c.A3 + 32u);
			c.V0 = a.ReadU32(c.V1);
			c.V0 = c.V0 + 1/*0x1*/;
			a.WriteU32(c.V1, c.V0);
			goto next_entry;
			fade_step:
			c.V0 = a.ReadU32(c.A0 + 8u);
			if(c.V0 != 0/*0x0*/) {
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = a.ReadU8(c.V1 + 29u);
				c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
				if(c.V0 == 0/*0x0*/) {
					c.V0 = a.ReadU8(c.V1 + 29u);
					// Adding 250 and keeping the low byte subtracts 6; adding 244 subtracts 12.
					c.V0 = c.V0 + 250u;
					a.WriteU8(c.V1 + 29u, (byte) c.V0);
				} else {
					a.WriteU8(c.V1 + 29u, (byte) 0/*0x0*/);
				}
				c.V1 = a.ReadU32(c.A3 + 28u);
				c.V0 = a.ReadU8(c.V1 + 41u);
				c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
				if(c.V0 != 0/*0x0*/) goto clear_right;
				c.V0 = a.ReadU8(c.V1 + 41u);
				c.V0 = c.V0 + 244u;
				a.WriteU8(c.V1 + 41u, (byte) c.V0);
				goto fade_done;
			}
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU8(c.V1 + 29u);
			c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
			if(c.V0 == 0/*0x0*/) {
				c.V0 = a.ReadU8(c.V1 + 29u);
				c.V0 = c.V0 + 244u;
				a.WriteU8(c.V1 + 29u, (byte) c.V0);
			} else {
				a.WriteU8(c.V1 + 29u, (byte) 0/*0x0*/);
			}
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU8(c.V1 + 41u);
			c.V0 = (uint)(c.V0 < 13u ? 1 : 0);
			if(c.V0 == 0/*0x0*/) {
				c.V0 = a.ReadU8(c.V1 + 41u);
				c.V0 = c.V0 + 250u;
				a.WriteU8(c.V1 + 41u, (byte) c.V0);
				goto fade_done;
			}
			clear_right:
			a.WriteU8(c.V1 + 41u, (byte) 0/*0x0*/);
			fade_done:
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU8(c.V1 + 29u);
			a.WriteU8(c.V1 + 30u, (byte) c.V0);
			a.WriteU8(c.V1 + 28u, (byte) c.V0);
			a.WriteU8(c.V1 + 5u, (byte) c.V0);
			a.WriteU8(c.V1 + 6u, (byte) c.V0);
			a.WriteU8(c.V1 + 4u, (byte) c.V0);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU8(c.V1 + 41u);
			a.WriteU8(c.V1 + 42u, (byte) c.V0);
			a.WriteU8(c.V1 + 40u, (byte) c.V0);
			a.WriteU8(c.V1 + 17u, (byte) c.V0);
			a.WriteU8(c.V1 + 18u, (byte) c.V0);
			a.WriteU8(c.V1 + 16u, (byte) c.V0);
			c.V0 = a.ReadU16(c.T1);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = c.V0 + c.T3;
			a.WriteU16(c.V1 + 38u, (ushort) c.V0);
			c.V1 = a.ReadU32(c.A3 + 32u);
			// When the countdown reaches 0 the state goes back to 1.
			c.V0 = a.ReadU32(c.V1 + 4u);
			c.V0 = c.V0 - 1/*0x1*/;
			if(c.V0 != 0/*0x0*/) {
				a.WriteU32(c.V1 + 4u, c.V0);
			} else {
				a.WriteU32(c.V1 + 4u, c.V0);
				c.V1 = a.ReadU32(c.A3 + 32u);
				c.V0 = 1u;
				a.WriteU32(c.V1, c.V0);
			}
			// store_flags is shared with the refresh path, which arrives with V1 already holding
			// the node.
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU16(c.V1 + 50u);
			c.V0 = c.V0 & 65527u;
			store_flags:
			a.WriteU16(c.V1 + 50u, (ushort) c.V0);
			next_entry:
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU32(c.A3 + 4u);
			c.A0 = a.ReadU32(c.V1);
			c.V0 = c.V0 + 1/*0x1*/;
			a.WriteU32(c.A3 + 4u, c.V0);
			c.V0 = a.ReadU32(c.A3 + 32u);
			c.V1 = a.ReadU32(c.A3 + 4u);
			c.V0 = c.V0 + 12u;
			c.V1 = (uint)((int)c.V1 < 5 ? 1 : 0);
			a.WriteU32(c.A3 + 32u, c.V0);
			if(c.V1 == 0/*0x0*/) break;
			a.WriteU32(c.A3 + 28u, c.A0);
		}
		a.WriteU32(c.A3 + 28u, c.A0);
		// With A2 zero the sixth node only gets the 8 flag set.
		if(c.A2 == 0/*0x0*/) {
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU16(c.V1 + 50u);
			c.V0 = c.V0 | 8u;
			a.WriteU16(c.V1 + 50u, (ushort) c.V0);
			return;
		}
		// Otherwise the sixth node is initialised like state 0, but +38 takes the T1 halfword
		// unchanged and flags become 821, then it is placed like state 2 using the sixth entry.
		c.V0 = a.ReadU32(c.A3 + 28u);
		a.WriteU8(c.V0 + 36u, (byte) 0/*0x0*/);
		a.WriteU8(c.V0 + 12u, (byte) 0/*0x0*/);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = 63u;
		a.WriteU8(c.V1 + 48u, (byte) c.V0);
		a.WriteU8(c.V1 + 24u, (byte) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = 192u;
		a.WriteU8(c.V1 + 25u, (byte) c.V0);
		a.WriteU8(c.V1 + 13u, (byte) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = 255u;
		a.WriteU8(c.V1 + 49u, (byte) c.V0);
		a.WriteU8(c.V1 + 37u, (byte) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = 280u;
		a.WriteU16(c.V1 + 26u, (ushort) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = 2147942400u;
		c.V0 = a.ReadU16(c.V0 + 13308u);
		a.WriteU16(c.V1 + 38u, (ushort) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = 821u;
		a.WriteU16(c.V1 + 50u, (ushort) c.V0);
		c.V1 = a.ReadU32(c.A3 + 32u);
		c.V0 = 2147942400u;
		c.V0 = a.ReadU16(c.V0 + 13292u);
		a.WriteU32(c.V1 + 8u, c.V0);
		c.V0 = 2147942400u;
		c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274u);
		c.V1 = 2147942400u;
		c.V1 = (uint)(short)a.ReadU16(c.V1 + 13278u);
		c.A0 = 2147942400u;
		c.A0 = a.ReadU16(c.A0 + 13292u);
		a.WriteU32(c.A3 + 8u, c.V0);
		if(c.A0 != 0/*0x0*/) {
			a.WriteU32(c.A3 + 12u, c.V1);
		} else {
			a.WriteU32(c.A3 + 12u, c.V1);
			c.V0 = 4294967252u;
			goto store_final_step;
		}
		c.V0 = 4294967276u;
		store_final_step:
		a.WriteU32(c.A3 + 16u, c.V0);
		c.V1 = a.ReadU32(c.A3 + 8u);
		c.A0 = a.ReadU32(c.A3 + 16u);
		c.V0 = 4294967272u;
		a.WriteU32(c.A3 + 20u, c.V0);
		c.V0 = a.ReadU32(c.A3 + 12u);
		c.A1 = a.ReadU32(c.A3 + 28u);
		c.V1 = c.V1 + c.A0;
		c.A0 = a.ReadU32(c.A3 + 20u);
		a.WriteU32(c.A3 + 8u, c.V1);
		c.V1 = a.ReadU16(c.A3 + 8u);
		c.V0 = c.V0 + c.A0;
		a.WriteU32(c.A3 + 12u, c.V0);
		a.WriteU16(c.A1 + 32u, (ushort) c.V1);
		a.WriteU16(c.A1 + 8u, (ushort) c.V1);
		c.V0 = a.ReadU16(c.A3 + 8u);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = c.V0 + 63u;
		a.WriteU16(c.V1 + 44u, (ushort) c.V0);
		a.WriteU16(c.V1 + 20u, (ushort) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = a.ReadU16(c.A3 + 12u);
		c.A0 = 2147942400u;
		c.A0 = c.A0 + 13280u;
		a.WriteU16(c.V1 + 22u, (ushort) c.V0);
		a.WriteU16(c.V1 + 10u, (ushort) c.V0);
		c.V0 = a.ReadU16(c.A3 + 12u);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = c.V0 + 63u;
		a.WriteU16(c.V1 + 46u, (ushort) c.V0);
		a.WriteU16(c.V1 + 34u, (ushort) c.V0);
		// Shade level from the word at 0x80070000+13280: absolute value, plus -196608, arithmetic
		// shift right 8, capped at 127. E.g. 212992 gives 16384 >> 8 = 64, so +52 = 192 and +51 =
		// 64; a level of 128 or more caps to 127, giving 255 and 1.
		c.V0 = a.ReadU32(c.A0);
		c.A1 = 4294770688u;
		if((int)c.V0 < 0) {
			c.V0 = 0u - c.V0;
		}
		c.V0 = c.V0 + c.A1;
		c.V0 = (uint)((int)c.V0 >> 8);
		a.WriteU32(c.A3 + 4u, c.V0);
		c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
		if(c.V0 != 0/*0x0*/) {
			c.V0 = 127u;
		} else {
			c.V0 = 127u;
			a.WriteU32(c.A3 + 4u, c.V0);
		}
		// Only the low byte of +4 is used; the level is then computed a second time the same way.
		c.V1 = a.ReadU8(c.A3 + 4u);
		c.V0 = a.ReadU32(c.A0);
		c.V1 = c.V1 + 128u;
		if((int)c.V0 < 0) {
			c.V0 = 0u - c.V0;
		}
		c.V0 = c.V0 + c.A1;
		c.V0 = (uint)((int)c.V0 >> 8);
		a.WriteU32(c.A3 + 4u, c.V0);
		c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
		if(c.V0 != 0/*0x0*/) {
			a.WriteU8(c.A3 + 52u, (byte) c.V1);
		} else {
			a.WriteU8(c.A3 + 52u, (byte) c.V1);
			c.V0 = 127u;
			a.WriteU32(c.A3 + 4u, c.V0);
		}
		c.V1 = 128u;
		c.V0 = a.ReadU8(c.A3 + 4u);
		c.A0 = a.ReadU32(c.A3 + 32u);
		// +51 is 128 minus the low byte of the capped level.
		c.A1 = c.V1 - c.V0;
		a.WriteU8(c.A3 + 51u, (byte) c.A1);
		// A nonzero side word puts +52 in +29 and +6 and +51 in +41; zero puts +51 in +29 and +18
		// and +52 in +41. The remaining bytes among +6, +18, +30 and +42 become 255.
		c.V0 = a.ReadU32(c.A0 + 8u);
		if(c.V0 == 0/*0x0*/) {
			c.V0 = c.A1;
		} else {
			c.V0 = c.A1;
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU8(c.A3 + 52u);
			a.WriteU8(c.V1 + 29u, (byte) c.V0);
			a.WriteU8(c.V1 + 6u, (byte) c.V0);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = a.ReadU8(c.A3 + 51u);
			a.WriteU8(c.V1 + 41u, (byte) c.V0);
			c.V1 = a.ReadU32(c.A3 + 28u);
			c.V0 = 255u;
			a.WriteU8(c.V1 + 42u, (byte) c.V0);
			a.WriteU8(c.V1 + 30u, (byte) c.V0);
			a.WriteU8(c.V1 + 18u, (byte) c.V0);
			goto colors_done;
		}
		c.V1 = a.ReadU32(c.A3 + 28u);
		a.WriteU8(c.V1 + 29u, (byte) c.V0);
		a.WriteU8(c.V1 + 18u, (byte) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = a.ReadU8(c.A3 + 52u);
		a.WriteU8(c.V1 + 41u, (byte) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = 255u;
		a.WriteU8(c.V1 + 42u, (byte) c.V0);
		a.WriteU8(c.V1 + 30u, (byte) c.V0);
		a.WriteU8(c.V1 + 6u, (byte) c.V0);
		colors_done:
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = a.ReadU8(c.V1 + 29u);
		a.WriteU8(c.V1 + 28u, (byte) c.V0);
		a.WriteU8(c.V1 + 5u, (byte) c.V0);
		a.WriteU8(c.V1 + 4u, (byte) c.V0);
		c.V1 = a.ReadU32(c.A3 + 28u);
		c.V0 = a.ReadU8(c.V1 + 41u);
		a.WriteU8(c.V1 + 40u, (byte) c.V0);
		a.WriteU8(c.V1 + 17u, (byte) c.V0);
		a.WriteU8(c.V1 + 16u, (byte) c.V0);
		return;
	}

	/// <summary>
	/// Returns V0 = 1 when the distance from (A0,A1) to (A2,A3) is at least the fifth argument at
	/// the caller's SP+16, else 0. Only the low 32 bits of each square are kept; the summed squares
	/// are multiplied by 4096 before the square root call and its result is shifted right 12 after.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void func_8012F83C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
		PSMemory a = (PSMemory) m;
		c.A0 = c.A0 - c.A2;
		long b = (long)(int)c.A0 * (long)(int)c.A0;
		c.LO = (uint)b;
		c.HI = (uint)(b >> 32);
		c.A0 = c.LO;
		c.A1 = c.A1 - c.A3;
		long e = (long)(int)c.A1 * (long)(int)c.A1;
		c.LO = (uint)e;
		c.HI = (uint)(e >> 32);
		// A 24-byte frame saves S0 and RA, so the caller's fifth argument is at SP+40.
		c.SP = c.SP - 24u;
		a.WriteU32(c.SP + 16u, c.S0);
		c.S0 = a.ReadU32(c.SP + 40u);
		a.WriteU32(c.SP + 20u, c.RA);
		c.V0 = c.LO;
		c.A0 = c.A0 + c.V0;
		c.A0 = c.A0 << 12;
		c.RA = 2148726900u;
		SoTN_main.SquareRoot12(c, m);
		c.V0 = (uint)((int)c.V0 >> 12);
		// Signed less-than flipped by XOR with 1, so a distance equal to the limit gives 1.
		c.V0 = (uint)((int)c.V0 < (int)c.S0 ? 1 : 0);
		c.V0 = c.V0 ^ 1u;
		c.RA = a.ReadU32(c.SP + 20u);
		c.S0 = a.ReadU32(c.SP + 16u);
		c.SP = c.SP + 24u;
		return;
	}
}
