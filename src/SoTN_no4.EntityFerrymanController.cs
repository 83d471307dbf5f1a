using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no4 {

	/// <summary>
	/// Each exit runs every step after it: Velocity writes +8, then Move loads A0, then MoveKeepArg
	/// calls MoveBoat, then Finish clears +148. Return skips all of them, including the +148 clear.
	/// </summary>
	private enum FerrymanExit {
		Velocity,
		Move,
		MoveKeepArg,
		Finish,
		Return
	}

#if false // Left out of the build (see README): needs MoveBoat, which nothing defines
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityFerrymanController(CpuContext c, IMemory m) {
		var ram = (PSMemory)m;
		c.SP = c.SP - 48;
		ram.WriteU32(c.SP + 24, c.S0);
		c.S0 = c.A0;
		ram.WriteU32(c.SP + 28, c.S1);
		// S1 starts as a fixed address that only the bob section uses. It is re-pointed to the
		// entity 188 bytes on before any state step runs.
		c.S1 = 2147942400;
		c.S1 = c.S1 + 13272;
		c.A1 = 36;
		c.A2 = 5;
		c.A3 = 4;
		ram.WriteU32(c.SP + 44, c.RA);
		ram.WriteU32(c.SP + 40, c.S4);
		ram.WriteU32(c.SP + 36, c.S3);
		ram.WriteU32(c.SP + 32, c.S2);
		c.RA = 2149342388;
		Dispatcher.Call(c, m, 2149378748);
		c.S4 = c.V0;
		// Only the low 16 bits of the result count as the flag. Every later use masks S4 the same
		// way.
		c.V0 = c.S4 & 65535;
		if (c.V0 == 0) {
			c.A0 = c.S0;
			c.At = 2147942400;
			ram.WriteU8(c.At + 13584, 0);
		} else {
			// The offset at +2 moves +40, then −80, then +40, so it ends where it started. The two
			// extra calls see positions 40 to either side of it.
			c.A0 = c.S0;
			c.A1 = 4;
			c.A2 = 9;
			c.V0 = ram.ReadU16(c.S0 + 2);
			c.A3 = 9;
			c.V0 = c.V0 + 40;
			ram.WriteU16(c.S0 + 2, (ushort)c.V0);
			c.RA = 2149342432;
			Dispatcher.Call(c, m, 2149378748);
			c.A0 = c.S0;
			c.A1 = 4;
			c.A2 = 9;
			c.V0 = ram.ReadU16(c.S0 + 2);
			c.A3 = 9;
			c.V0 = c.V0 - 80;
			ram.WriteU16(c.S0 + 2, (ushort)c.V0);
			c.RA = 2149342464;
			Dispatcher.Call(c, m, 2149378748);
			c.V0 = ram.ReadU16(c.S0 + 2);
			c.V0 = c.V0 + 40;
			ram.WriteU16(c.S0 + 2, (ushort)c.V0);
			c.V0 = 1;
			c.At = 2147942400;
			ram.WriteU8(c.At + 13584, (byte)c.V0);
		}
		c.V0 = ram.ReadU16(c.S0 + 44);
		// No bobbing in state 0, or while +148 is nonzero.
		if (c.V0 != 0) {
			c.V0 = ram.ReadU32(c.S0 + 148);
			if (c.V0 != 0) {
				c.V0 = c.S4 & 65535;
			} else {
				c.V0 = c.S4 & 65535;
				bool counterRunning = false;
				if (c.V0 != 0) {
					c.V0 = ram.ReadU32(c.S0 + 128);
					counterRunning = c.V0 != 0;
					c.V0 = c.V0 - 1;
					// The counter at +128 restarts at 8 only when the flag is set now and +124,
					// last frame's flag, was zero. A flag held over several frames does not
					// restart it.
					if (!counterRunning) {
						c.V0 = ram.ReadU32(c.S0 + 124);
						if (c.V0 != 0) {
							c.V0 = 8;
						} else {
							c.V0 = 8;
							ram.WriteU32(c.S0 + 128, c.V0);
						}
					}
				}
				if (!counterRunning) {
					c.V0 = ram.ReadU32(c.S0 + 128);
					counterRunning = c.V0 != 0;
					c.V0 = c.V0 - 1;
				}
				if (counterRunning) {
					ram.WriteU32(c.S0 + 128, c.V0);
					// The decremented counter picks a 4-byte table entry. For example, 8 becomes
					// 7, which reads offset 5780 + 28, and the last frame reads entry 0.
					c.V0 = c.V0 << 2;
					c.At = 2149056512;
					c.At = c.At + c.V0;
					c.S2 = ram.ReadU16(c.At + 5780);
					c.V0 = ram.ReadU16(c.S0 + 6);
					c.V0 = c.S2 + c.V0;
					ram.WriteU16(c.S0 + 6, (ushort)c.V0);
					c.V0 = c.S4 & 65535;
					// While the flag is set, the same bob delta is also added to S1+6 and to the
					// fixed halfword at 2148073472 + 29838.
					if (c.V0 != 0) {
						c.V0 = ram.ReadU16(c.S1 + 6);
						c.V1 = 2148073472;
						c.V1 = c.V1 + 29838;
						c.V0 = c.S2 + c.V0;
						ram.WriteU16(c.S1 + 6, (ushort)c.V0);
						c.V0 = ram.ReadU16(c.V1);
						c.V0 = c.S2 + c.V0;
						ram.WriteU16(c.V1, (ushort)c.V0);
					}
				}
			}
		}
		c.V1 = ram.ReadU16(c.S0 + 44);
		c.V0 = c.S4 & 65535;
		// This must come after the bob section, which reads last frame's value from +124.
		ram.WriteU32(c.S0 + 124, c.V0);
		// States 15 and above skip the table and only get the +148 clear. Below 15, the table is
		// indexed by state × 4.
		c.V0 = c.V1 < 15 ? 1u : 0;
		var exit = FerrymanExit.Finish;
		if (c.V0 == 0) {
			// From here on, S1 is the part 188 bytes after this entity. The steps read its +80
			// after AnimateEntity_no4 runs on it.
			c.S1 = c.S0 + 188;
		} else {
			c.S1 = c.S0 + 188;
			c.V0 = c.V1 << 2;
			c.At = 2149318656;
			c.At = c.At + c.V0;
			c.V0 = ram.ReadU32(c.At + 2488);
			bool advance;
			switch (c.V0) {
			case 2149342736:
				c.V0 = ram.ReadU16(c.S0 + 48);
				if (c.V0 == 0) {
					c.V0 = 2148073472;
					c.V0 = ram.ReadU8(c.V0 + 31093);
					c.V0 = c.V0 & 2;
					if (c.V0 == 0) {
						c.A0 = c.S0;
						c.RA = 2149342784;
						// The entity is destroyed and the routine returns without the +148 clear.
						DestroyEntity_no4(c, m);
						exit = FerrymanExit.Return;
						break;
					}
				}
				c.A0 = 2149056512;
				c.A0 = c.A0 + 3004;
				c.RA = 2149342808;
				InitializeEntity_no4(c, m);
				c.V0 = 2147942400;
				// Signed compare. Facing +20 becomes 1 when the halfword at 13274 is below our own
				// +2. For example, 100 against 150 gives 1.
				c.V0 = (uint)(short)ram.ReadU16(c.V0 + 13274);
				c.V1 = (uint)(short)ram.ReadU16(c.S0 + 2);
				c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
				if (c.V0 == 0) {
					c.V0 = 1;
					ram.WriteU16(c.S0 + 20, (ushort)0);
				} else {
					c.V0 = 1;
					ram.WriteU16(c.S0 + 20, (ushort)c.V0);
				}
				c.A0 = 46;
				c.A1 = c.S1;
				// Only the low 16 bits are stored, so +84 gets 0x8001.
				c.V0 = 4294934529;
				ram.WriteU16(c.S0 + 84, (ushort)c.V0);
				c.V0 = 33;
				ram.WriteU16(c.S0 + 86, (ushort)c.V0);
				c.V0 = 154;
				ram.WriteU16(c.S0 + 36, (ushort)c.V0);
				c.V0 = 4;
				ram.WriteU8(c.S0 + 25, (byte)c.V0);
				c.V0 = ram.ReadU32(c.S0 + 52);
				// Sets bit 27 of +52 and keeps its other bits.
				c.V1 = 134217728;
				ram.WriteU32(c.S0 + 128, 0);
				c.V0 = c.V0 | c.V1;
				ram.WriteU32(c.S0 + 52, c.V0);
				c.RA = 2149342912;
				CreateEntityFromCurrentEntity_no4(c, m);
				c.V0 = ram.ReadU16(c.S0 + 20);
				// The facing is copied after the spawn call, so it overrides whatever that call
				// left in the part's +20.
				ram.WriteU16(c.S1 + 20, (ushort)c.V0);
				break;
			case 2149342924:
				c.V0 = c.S4 & 65535;
				// Without the flag this step waits: the state is unchanged, the boat does not
				// move, and +148 is cleared.
				if (c.V0 == 0) {
					c.A0 = 79;
					break;
				}
				c.A0 = 79;
				c.V0 = ram.ReadU16(c.S0 + 44);
				c.A1 = 2148007936;
				c.A1 = c.A1 - 19928;
				c.V0 = c.V0 + 1;
				ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				c.RA = 2149342960;
				CreateEntityFromCurrentEntity_no4(c, m);
				c.V0 = ram.ReadU16(c.S0 + 48);
				c.At = 2148007936;
				// This is +48 of the slot spawned above: −19928 + 48 = −19880.
				ram.WriteU16(c.At - 19880, (ushort)c.V0);
				ram.WriteU32(c.S0 + 148, 0);
				exit = FerrymanExit.Return;
				break;
			case 2149342980:
				c.V0 = 2149449728;
				c.V0 = ram.ReadU32(c.V0 - 2028);
				c.V0 = c.V0 & 128;
				// If bit 0x80 is already set, the state advances by two and none of the writes
				// below happen.
				if (c.V0 != 0) {
					c.V0 = 1;
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V0 = c.V0 + 2;
					ram.WriteU16(c.S0 + 44, (ushort)c.V0);
					break;
				}
				c.V0 = 1;
				c.At = 2147942400;
				ram.WriteU8(c.At + 13584, (byte)c.V0);
				c.V0 = 2147942400;
				c.V0 = ram.ReadU32(c.V0 + 12076);
				c.V1 = 1;
				c.At = 2147745792;
				ram.WriteU32(c.At - 14152, 0);
				c.At = 2148073472;
				ram.WriteU32(c.At + 29696, c.V1);
				c.At = 2147942400;
				ram.WriteU32(c.At + 12028, c.V1);
				c.V0 = c.V0 & 4;
				// +12020 becomes 2 when bit 4 of the word at 12076 is set, and 0 otherwise.
				if (c.V0 == 0) {
					c.V0 = 2;
					c.At = 2147942400;
					ram.WriteU32(c.At + 12020, 0);
				} else {
					c.V0 = 2;
					c.At = 2147942400;
					ram.WriteU32(c.At + 12020, c.V0);
				}
				c.V0 = ram.ReadU16(c.S0 + 44);
				c.V0 = c.V0 + 1;
				ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				break;
			// +12028 = 1 and +12020 = 0 are rewritten every frame while waiting. When bit 0x80
			// appears, the two words written by the earlier step are swapped: 29696 goes to 0 and
			// −14152 goes to 1.
			case 2149343112:
				c.V0 = 2149449728;
				c.V0 = ram.ReadU32(c.V0 - 2028);
				c.V1 = 1;
				c.At = 2147942400;
				ram.WriteU32(c.At + 12028, c.V1);
				c.At = 2147942400;
				ram.WriteU32(c.At + 12020, 0);
				c.V0 = c.V0 & 128;
				if (c.V0 == 0) {
					break;
				}
				c.At = 2148073472;
				ram.WriteU32(c.At + 29696, 0);
				c.V0 = ram.ReadU16(c.S0 + 44);
				c.At = 2147745792;
				ram.WriteU32(c.At - 14152, c.V1);
				c.V0 = c.V0 + 1;
				ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				break;
			case 2149343180:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 5752;
				c.A1 = c.S1;
				c.RA = 2149343196;
				AnimateEntity_no4(c, m);
				// The sound plays only when the result has bit 0x80 and the part's +80 is exactly
				// 2.
				c.V0 = c.V0 & 128;
				if (c.V0 == 0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 == c.V0) {
						c.A0 = 1983;
						c.RA = 2149343232;
						PlaySfxPositional_no4(c, m);
					}
				}
				exit = FerrymanExit.Velocity;
				c.V0 = ram.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 2;
				// The unsigned subtract accepts 2, 3 and 4 in one compare, because 0 and 1 wrap to
				// large values.
				c.V0 = c.V0 < 3u ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					c.V0 = c.V0 | 32768;
					// 4294836224 | 32768 is −98304. The speed drops by 6144 only while it is above
					// −98304, so it can finish below that: −98303 becomes −104447.
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 - 6144;
					} else {
						c.V0 = c.V1 - 6144;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
					break;
				}
				c.V0 = 4294836224;
				c.V0 = ram.ReadU32(c.S0 + 132);
				// Any nonzero speed gets 1536 added.
				if (c.V0 == 0) {
					c.V0 = c.V0 + 1536;
				} else {
					c.V0 = c.V0 + 1536;
					ram.WriteU32(c.S0 + 132, c.V0);
				}
				c.V0 = ram.ReadU16(c.S0 + 48);
				if (c.V0 == 0) {
					c.V0 = 5;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 != c.V0) {
						break;
					}
					// The position is +2 plus the halfword at 12430, compared as a signed 16-bit
					// value.
					c.V0 = ram.ReadU16(c.S0 + 2);
					c.V1 = 2147942400;
					c.V1 = ram.ReadU16(c.V1 + 12430);
					c.V1 = c.V0 + c.V1;
					c.V0 = ram.ReadU16(c.S0 + 20);
					// Facing 0 advances once the position is below 288, and facing 1 once it
					// reaches 3041. Facing 1 also sets the byte at 2147745792 − 16722 to 1 from
					// 2721 on, writing it only while it is still zero.
					if (c.V0 == 0) {
						c.S2 = c.V1;
						c.V0 = c.V1 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (int)c.V0 < 288 ? 1u : 0;
						if (c.V0 == 0) {
							break;
						}
					} else {
						c.S2 = c.V1;
						c.V0 = c.V1 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (int)c.V0 < 2721 ? 1u : 0;
						if (c.V0 != 0) {
							c.V0 = c.S2 << 16;
						} else {
							c.V0 = c.S2 << 16;
							c.V1 = 2147745792;
							c.V1 = c.V1 - 16722;
							c.V0 = ram.ReadU8(c.V1);
							if (c.V0 != 0) {
								c.V0 = c.S2 << 16;
							} else {
								c.V0 = c.S2 << 16;
								c.V0 = 1;
								ram.WriteU8(c.V1, (byte)c.V0);
								c.V0 = c.S2 << 16;
							}
						}
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (int)c.V0 < 3041 ? 1u : 0;
						if (c.V0 != 0) {
							break;
						}
					}
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V0 = c.V0 + 1;
				} else {
					c.V0 = 5;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 != c.V0) {
						break;
					}
					c.V0 = ram.ReadU16(c.S0 + 2);
					c.V1 = 2147942400;
					c.V1 = ram.ReadU16(c.V1 + 12430);
					c.A0 = ram.ReadU16(c.S0 + 20);
					if (c.A0 == 0) {
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (int)c.V0 < 1232 ? 1u : 0;
						if (c.V0 == 0) {
							break;
						}
					} else {
						c.V0 = c.V0 + c.V1;
						c.V0 = c.V0 << 16;
						c.V0 = (uint)((int)c.V0 >> 16);
						c.V0 = (int)c.V0 < 481 ? 1u : 0;
						if (c.V0 != 0) {
							break;
						}
					}
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V0 = c.V0 + 2;
				}
				ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				break;
			case 2149343624:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 5764;
				c.A1 = c.S1;
				c.RA = 2149343640;
				AnimateEntity_no4(c, m);
				c.V0 = c.V0 & 128;
				if (c.V0 == 0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 == c.V0) {
						c.V0 = 2147745792;
						c.V0 = ram.ReadU32(c.V0 - 14372);
						c.A0 = 1983;
						c.RA = 2149343688;
						Dispatcher.Call(c, m, c.V0);
					}
				}
				c.V0 = ram.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 2;
				c.V0 = c.V0 < 3u ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					c.V0 = c.V0 | 32768;
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 - 6144;
					} else {
						c.V0 = c.V1 - 6144;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
				} else {
					c.V0 = 4294836224;
					c.V0 = ram.ReadU32(c.S0 + 132);
					if (c.V0 == 0) {
						c.V0 = c.V0 + 768;
					} else {
						c.V0 = c.V0 + 768;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
				}
				exit = FerrymanExit.Velocity;
				break;
			case 2149343788:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 5764;
				c.A1 = c.S1;
				c.RA = 2149343804;
				AnimateEntity_no4(c, m);
				c.V0 = ram.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 2;
				c.V0 = c.V0 < 3u ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					c.V0 = c.V0 | 32768;
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 - 6144;
					} else {
						c.V0 = c.V1 - 6144;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
				} else {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					// Here decay adds 768 only while the speed is below −65536, so the speed
					// settles around that value.
					c.V0 = 4294901760;
					c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 + 768;
					} else {
						c.V0 = c.V1 + 768;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
				}
				c.V0 = ram.ReadU16(c.S0 + 2);
				c.V1 = 2147942400;
				c.V1 = ram.ReadU16(c.V1 + 12430);
				c.A0 = ram.ReadU16(c.S0 + 20);
				// This step writes the velocity itself, negated for facing 1, instead of using the
				// Velocity exit.
				if (c.A0 == 0) {
					c.V1 = c.V0 + c.V1;
					c.V0 = ram.ReadU32(c.S0 + 132);
					ram.WriteU32(c.S0 + 8, c.V0);
					c.V0 = c.V1 << 16;
					c.V1 = (uint)((int)c.V0 >> 16);
					// Bit 0 of +144 is set within 1216 for facing 0, or from 561 on for facing 1.
					// The state advances 64 further on, at 1152 or 625.
					c.V0 = (int)c.V1 < 1216 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = (int)c.V1 < 1152 ? 1u : 0;
					} else {
						c.V0 = (int)c.V1 < 1152 ? 1u : 0;
						c.V0 = ram.ReadU32(c.S0 + 144);
						c.V0 = c.V0 | 1;
						ram.WriteU32(c.S0 + 144, c.V0);
						c.V0 = (int)c.V1 < 1152 ? 1u : 0;
					}
					advance = c.V0 != 0;
				} else {
					c.V1 = c.V0 + c.V1;
					c.V0 = ram.ReadU32(c.S0 + 132);
					c.V0 = 0u - c.V0;
					ram.WriteU32(c.S0 + 8, c.V0);
					c.V0 = c.V1 << 16;
					c.V1 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V1 < 561 ? 1u : 0;
					if (c.V0 != 0) {
						c.V0 = (int)c.V1 < 625 ? 1u : 0;
					} else {
						c.V0 = (int)c.V1 < 625 ? 1u : 0;
						c.V0 = ram.ReadU32(c.S0 + 144);
						c.V0 = c.V0 | 1;
						ram.WriteU32(c.S0 + 144, c.V0);
						c.V0 = (int)c.V1 < 625 ? 1u : 0;
					}
					advance = c.V0 == 0;
				}
				c.A0 = c.S4 & 65535;
				if (!advance) {
					exit = FerrymanExit.MoveKeepArg;
					break;
				}
				c.V0 = ram.ReadU16(c.S0 + 44);
				c.V0 = c.V0 + 1;
				ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				exit = FerrymanExit.Move;
				break;
			case 2149344060:
				// S3 points at a halfword that is added to +6 to give the vertical position tested
				// below.
				c.S3 = 2147942400;
				c.S3 = c.S3 + 12434;
				c.V0 = ram.ReadU16(c.S0 + 6);
				c.V1 = ram.ReadU16(c.S3);
				c.A1 = ram.ReadU16(c.S0 + 46);
				c.A0 = c.V0 + c.V1;
				c.V0 = 1;
				// Sub-step +46: 0 falls, 1 spawns splashes and starts the rise, and 2 settles at
				// the surface.
				if (c.A1 == c.V0) {
					c.S2 = c.A0;
					c.V0 = ram.ReadU16(c.S0 + 142);
					if (c.V0 == 0) {
						c.V0 = c.S2 << 16;
					} else {
						c.V0 = c.S2 << 16;
						c.A0 = 2148007936;
						c.A0 = c.A0 - 10152;
						c.V0 = ram.ReadU16(c.S0 + 142);
						c.A1 = c.A0 + 6016;
						// +142 is decremented before each spawn. Starting from 3, the spawns use
						// 2, 1 and 0.
						c.V0 = c.V0 - 1;
						ram.WriteU16(c.S0 + 142, (ushort)c.V0);
						c.RA = 2149344468;
						Dispatcher.Call(c, m, 2149376632);
						c.S1 = c.V0;
						if (c.S1 == 0) {
							c.A0 = 23;
						} else {
							c.A0 = 23;
							c.A1 = c.S1;
							c.RA = 2149344488;
							CreateEntityFromCurrentEntity_no4(c, m);
							c.V1 = ram.ReadU16(c.S3);
							c.V0 = 155;
							ram.WriteU16(c.S1 + 36, (ushort)c.V0);
							c.V0 = 288;
							// The splash's +6 is 288 minus the offset, so its tested height is
							// exactly 288.
							c.V0 = c.V0 - c.V1;
							ram.WriteU16(c.S1 + 6, (ushort)c.V0);
							c.V0 = ram.ReadU16(c.S0 + 20);
							if (c.V0 != 0) {
								c.V0 = ram.ReadU16(c.S0 + 142);
								// Builds 22 × n through 3n, 12n, 11n and 22n. Minus 26 gives the x
								// offset: n = 2 → 18, 1 → −4, 0 → −26.
								c.V1 = c.V0 << 1;
								c.V1 = c.V1 + c.V0;
								c.V1 = c.V1 << 2;
								c.V1 = c.V1 - c.V0;
								c.V1 = c.V1 << 1;
								c.V0 = ram.ReadU16(c.S0 + 2);
								c.V1 = c.V1 - 26;
								c.V0 = c.V0 + c.V1;
							} else {
								c.V0 = ram.ReadU16(c.S0 + 142);
								c.V1 = c.V0 << 1;
								c.V1 = c.V1 + c.V0;
								c.V1 = c.V1 << 2;
								c.V1 = c.V1 - c.V0;
								c.V1 = c.V1 << 1;
								c.V0 = ram.ReadU16(c.S0 + 2);
								c.V1 = c.V1 - 26;
								c.V0 = c.V0 - c.V1;
							}
							ram.WriteU16(c.S1 + 2, (ushort)c.V0);
							ram.WriteU16(c.S1 + 48, (ushort)0);
						}
						c.V0 = c.S2 << 16;
					}
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < 288 ? 1u : 0;
					if (c.V0 != 0) {
						c.A0 = 4294901760;
					} else {
						c.A0 = 4294901760;
						c.V1 = ram.ReadU16(c.S0 + 46);
						c.V0 = ram.ReadU32(c.S0 + 12);
						// Adding 0xFFFF6000 subtracts 40960 from the vertical speed. Sub-step 1
						// does this once, on the frame the height reaches 288.
						c.A0 = c.A0 | 24576;
						ram.WriteU32(c.S0 + 8, 0);
						c.V1 = c.V1 + 1;
						c.V0 = c.V0 + c.A0;
						ram.WriteU32(c.S0 + 12, c.V0);
						ram.WriteU16(c.S0 + 46, (ushort)c.V1);
					}
					c.V0 = ram.ReadU16(c.S0 + 30);
					c.V0 = c.V0 + 48;
					ram.WriteU16(c.S0 + 30, (ushort)c.V0);
					exit = FerrymanExit.Move;
					break;
				}
				c.S2 = c.A0;
				c.V0 = (int)c.A1 < 2 ? 1u : 0;
				if (c.V0 != 0) {
					c.A0 = c.S4 & 65535;
					if (c.A1 != 0) {
						exit = FerrymanExit.MoveKeepArg;
						break;
					}
					c.V0 = ram.ReadU16(c.S0 + 20);
					// Facing 1 gains 2048 of horizontal speed each frame, and facing 0 loses 2048.
					if (c.V0 != 0) {
						c.V0 = ram.ReadU32(c.S0 + 8);
						c.V0 = c.V0 + 2048;
					} else {
						c.V0 = ram.ReadU32(c.S0 + 8);
						c.V0 = c.V0 - 2048;
					}
					ram.WriteU32(c.S0 + 8, c.V0);
					c.V0 = 196608;
					c.V1 = ram.ReadU32(c.S0 + 12);
					c.V0 = c.V0 | 65535;
					// The vertical speed gains 16384 only while it is at most 262143, so it can
					// reach at most 278527.
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 != 0) {
						c.V0 = c.S2 << 16;
					} else {
						c.V0 = c.S2 << 16;
						c.V0 = c.V1 + 16384;
						ram.WriteU32(c.S0 + 12, c.V0);
						c.V0 = c.S2 << 16;
					}
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < 265 ? 1u : 0;
					// At height 265, one splash spawns 40 ahead on the facing side. +142 = 3 then
					// queues three more.
					if (c.V0 == 0) {
						c.A0 = 2148007936;
						c.A0 = c.A0 - 10152;
						c.A1 = c.A0 + 6016;
						c.RA = 2149344256;
						Dispatcher.Call(c, m, 2149376632);
						c.S1 = c.V0;
						if (c.S1 == 0) {
							c.A0 = 23;
						} else {
							c.A0 = 23;
							c.A1 = c.S1;
							c.RA = 2149344276;
							CreateEntityFromCurrentEntity_no4(c, m);
							c.V1 = 2147942400;
							c.V1 = ram.ReadU16(c.V1 + 12434);
							c.V0 = 155;
							ram.WriteU16(c.S1 + 36, (ushort)c.V0);
							c.V0 = 288;
							c.V0 = c.V0 - c.V1;
							ram.WriteU16(c.S1 + 6, (ushort)c.V0);
							c.V0 = ram.ReadU16(c.S0 + 20);
							if (c.V0 != 0) {
								c.V0 = ram.ReadU16(c.S0 + 2);
								c.V0 = c.V0 + 40;
							} else {
								c.V0 = ram.ReadU16(c.S0 + 2);
								c.V0 = c.V0 - 40;
							}
							ram.WriteU16(c.S1 + 2, (ushort)c.V0);
							ram.WriteU16(c.S1 + 48, (ushort)0);
						}
						c.V1 = ram.ReadU16(c.S0 + 46);
						c.V0 = 3;
						ram.WriteU16(c.S0 + 142, (ushort)c.V0);
						c.V0 = ram.ReadU16(c.S0 + 30);
						c.V1 = c.V1 + 1;
						c.V0 = c.V0 + 48;
						ram.WriteU16(c.S0 + 30, (ushort)c.V0);
						ram.WriteU16(c.S0 + 46, (ushort)c.V1);
						exit = FerrymanExit.Move;
						break;
					}
					c.V0 = (uint)(short)ram.ReadU16(c.S0 + 30);
					c.V1 = c.V0;
					// +30 is lowered by 8 only while it is −1023 or above.
					c.V0 = (int)c.V0 < -1023 ? 1u : 0;
					if (c.V0 != 0) {
						c.A0 = c.S4 & 65535;
					} else {
						c.A0 = c.S4 & 65535;
						c.V0 = c.V1 - 8;
						ram.WriteU16(c.S0 + 30, (ushort)c.V0);
					}
					exit = FerrymanExit.MoveKeepArg;
					break;
				}
				c.V0 = 2;
				c.V1 = 4294901760;
				if (c.A1 != c.V0) {
					c.A0 = c.S4 & 65535;
					exit = FerrymanExit.MoveKeepArg;
					break;
				}
				c.V0 = ram.ReadU32(c.S0 + 12);
				c.V1 = c.V1 | 24576;
				c.V0 = c.V0 + c.V1;
				ram.WriteU32(c.S0 + 12, c.V0);
				c.V0 = c.A0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				// At height 288 or less, the boat snaps to the surface. Vertical speed, +132 and
				// +46 are cleared, +144 takes A1 (2 here), the part's +80 and +82 are reset, and
				// the state advances.
				c.V0 = (int)c.V0 < 289 ? 1u : 0;
				if (c.V0 == 0) {
					c.V0 = 288;
				} else {
					c.V0 = 288;
					c.A0 = ram.ReadU16(c.S3);
					c.V1 = ram.ReadU16(c.S0 + 44);
					ram.WriteU32(c.S0 + 12, 0);
					ram.WriteU32(c.S0 + 132, 0);
					ram.WriteU32(c.S0 + 144, c.A1);
					ram.WriteU16(c.S0 + 46, (ushort)0);
					c.V1 = c.V1 + 1;
					c.V0 = c.V0 - c.A0;
					ram.WriteU16(c.S0 + 6, (ushort)c.V0);
					ram.WriteU16(c.S0 + 44, (ushort)c.V1);
					ram.WriteU16(c.S1 + 80, (ushort)0);
					ram.WriteU16(c.S1 + 82, (ushort)0);
				}
				c.V0 = ram.ReadU16(c.S0 + 30);
				c.V0 = c.V0 - 8;
				ram.WriteU16(c.S0 + 30, (ushort)c.V0);
				c.V0 = c.V0 << 16;
				// +30 falls by 8 each frame and clamps at 0.
				if ((int)c.V0 >= 0) {
					c.A0 = c.S4 & 65535;
				} else {
					c.A0 = c.S4 & 65535;
					ram.WriteU16(c.S0 + 30, (ushort)0);
				}
				exit = FerrymanExit.MoveKeepArg;
				break;
			case 2149344812:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 5752;
				c.A1 = c.S1;
				c.RA = 2149344828;
				AnimateEntity_no4(c, m);
				c.V0 = c.V0 & 128;
				if (c.V0 == 0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 == c.V0) {
						c.V0 = 2147745792;
						c.V0 = ram.ReadU32(c.V0 - 14372);
						c.A0 = 1983;
						c.RA = 2149344876;
						Dispatcher.Call(c, m, c.V0);
					}
				}
				exit = FerrymanExit.Velocity;
				c.V0 = ram.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 2;
				c.V0 = c.V0 < 3u ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					c.V0 = c.V0 | 32768;
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 - 6144;
					} else {
						c.V0 = c.V1 - 6144;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
					break;
				}
				c.V0 = 4294836224;
				c.V0 = ram.ReadU32(c.S0 + 132);
				if (c.V0 == 0) {
					c.V0 = c.V0 + 1536;
				} else {
					c.V0 = c.V0 + 1536;
					ram.WriteU32(c.S0 + 132, c.V0);
				}
				c.V1 = ram.ReadU16(c.S1 + 80);
				c.V0 = 5;
				if (c.V1 != c.V0) {
					break;
				}
				c.V0 = ram.ReadU16(c.S0 + 2);
				c.V1 = 2147942400;
				c.V1 = ram.ReadU16(c.V1 + 12430);
				c.A0 = ram.ReadU16(c.S0 + 20);
				if (c.A0 == 0) {
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < 864 ? 1u : 0;
					advance = c.V0 != 0;
				} else {
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < 929 ? 1u : 0;
					advance = c.V0 == 0;
				}
				if (advance) {
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V0 = c.V0 + 1;
					ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				}
				break;
			case 2149345084:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 5764;
				c.A1 = c.S1;
				c.RA = 2149345100;
				AnimateEntity_no4(c, m);
				c.V0 = c.V0 & 128;
				if (c.V0 == 0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 == c.V0) {
						c.V0 = 2147745792;
						c.V0 = ram.ReadU32(c.V0 - 14372);
						c.A0 = 1983;
						c.RA = 2149345148;
						Dispatcher.Call(c, m, c.V0);
					}
				}
				exit = FerrymanExit.Velocity;
				c.V0 = ram.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 2;
				c.V0 = c.V0 < 3u ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					c.V0 = c.V0 | 32768;
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 - 6144;
					} else {
						c.V0 = c.V1 - 6144;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
					break;
				}
				c.V0 = 4294836224;
				c.V0 = ram.ReadU32(c.S0 + 132);
				c.V0 = c.V0 + 832;
				// The speed gains 832. Once it turns positive it is zeroed, the state advances,
				// and +124 is set on the entity 564 bytes back (3 × 188, facing 0) or 752 bytes
				// back (4 × 188, facing 1).
				if ((int)c.V0 <= 0) {
					ram.WriteU32(c.S0 + 132, c.V0);
				} else {
					ram.WriteU32(c.S0 + 132, c.V0);
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V1 = ram.ReadU16(c.S0 + 20);
					ram.WriteU32(c.S0 + 132, 0);
					c.V0 = c.V0 + 1;
					if (c.V1 == 0) {
						ram.WriteU16(c.S0 + 44, (ushort)c.V0);
						c.S1 = c.S0 - 564;
					} else {
						ram.WriteU16(c.S0 + 44, (ushort)c.V0);
						c.S1 = c.S0 - 752;
					}
					c.V0 = 1;
					ram.WriteU16(c.S1 + 124, (ushort)c.V0);
				}
				break;
			// This waits for +148 to become nonzero. Finish clears it after this check, so only a
			// value set since the last clear counts.
			case 2149345292:
				c.A0 = c.S4 & 65535;
				c.A1 = c.S0;
				c.RA = 2149345304;
				MoveBoat(c, m);
				c.V0 = ram.ReadU32(c.S0 + 148);
				if (c.V0 != 0) {
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V0 = c.V0 + 1;
					ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				}
				break;
			// This waits for +148 to be zero.
			case 2149345328:
				c.A0 = c.S4 & 65535;
				c.A1 = c.S0;
				c.RA = 2149345340;
				MoveBoat(c, m);
				c.V0 = ram.ReadU32(c.S0 + 148);
				if (c.V0 == 0) {
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V0 = c.V0 + 1;
					ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				}
				break;
			// Same sequence as the earlier sink, but with the surface at 176. Splashes get +48 =
			// 2, +30 is left alone, and +144 is cleared on settling.
			case 2149345376:
				c.S3 = 2147942400;
				c.S3 = c.S3 + 12434;
				c.V0 = ram.ReadU16(c.S0 + 6);
				c.V1 = ram.ReadU16(c.S3);
				c.A0 = c.V0 + c.V1;
				c.V1 = ram.ReadU16(c.S0 + 46);
				c.V0 = 1;
				if (c.V1 == c.V0) {
					c.S2 = c.A0;
					c.V0 = ram.ReadU16(c.S0 + 142);
					if (c.V0 == 0) {
						c.V0 = c.S2 << 16;
					} else {
						c.V0 = c.S2 << 16;
						c.A0 = 2148007936;
						c.A0 = c.A0 - 10152;
						c.V0 = ram.ReadU16(c.S0 + 142);
						c.A1 = c.A0 + 6016;
						c.V0 = c.V0 - 1;
						ram.WriteU16(c.S0 + 142, (ushort)c.V0);
						c.RA = 2149345692;
						Dispatcher.Call(c, m, 2149376632);
						c.S1 = c.V0;
						if (c.S1 == 0) {
							c.A0 = 23;
						} else {
							c.A0 = 23;
							c.A1 = c.S1;
							c.RA = 2149345712;
							CreateEntityFromCurrentEntity_no4(c, m);
							c.V1 = ram.ReadU16(c.S3);
							c.V0 = 155;
							ram.WriteU16(c.S1 + 36, (ushort)c.V0);
							c.V0 = 176;
							c.V0 = c.V0 - c.V1;
							ram.WriteU16(c.S1 + 6, (ushort)c.V0);
							c.V0 = ram.ReadU16(c.S0 + 20);
							if (c.V0 != 0) {
								c.V0 = ram.ReadU16(c.S0 + 142);
								c.V1 = c.V0 << 1;
								c.V1 = c.V1 + c.V0;
								c.V1 = c.V1 << 2;
								c.V1 = c.V1 - c.V0;
								c.V1 = c.V1 << 1;
								c.V0 = ram.ReadU16(c.S0 + 2);
								c.V1 = c.V1 - 26;
								c.V0 = c.V0 + c.V1;
							} else {
								c.V0 = ram.ReadU16(c.S0 + 142);
								c.V1 = c.V0 << 1;
								c.V1 = c.V1 + c.V0;
								c.V1 = c.V1 << 2;
								c.V1 = c.V1 - c.V0;
								c.V1 = c.V1 << 1;
								c.V0 = ram.ReadU16(c.S0 + 2);
								c.V1 = c.V1 - 26;
								c.V0 = c.V0 - c.V1;
							}
							ram.WriteU16(c.S1 + 2, (ushort)c.V0);
							c.V0 = 2;
							ram.WriteU16(c.S1 + 48, (ushort)c.V0);
						}
						c.V0 = c.S2 << 16;
					}
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < 176 ? 1u : 0;
					if (c.V0 != 0) {
						c.A0 = c.S4 & 65535;
						exit = FerrymanExit.MoveKeepArg;
						break;
					}
					c.A0 = c.S4 & 65535;
					c.A0 = 4294901760;
					c.V1 = ram.ReadU16(c.S0 + 46);
					c.V0 = ram.ReadU32(c.S0 + 12);
					c.A0 = c.A0 | 24576;
					ram.WriteU32(c.S0 + 8, 0);
					c.V1 = c.V1 + 1;
					c.V0 = c.V0 + c.A0;
					ram.WriteU32(c.S0 + 12, c.V0);
					ram.WriteU16(c.S0 + 46, (ushort)c.V1);
					exit = FerrymanExit.Move;
					break;
				}
				c.S2 = c.A0;
				c.V0 = (int)c.V1 < 2 ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 196608;
					if (c.V1 != 0) {
						c.A0 = c.S4 & 65535;
						exit = FerrymanExit.MoveKeepArg;
						break;
					}
					c.V1 = ram.ReadU32(c.S0 + 12);
					c.V0 = c.V0 | 65535;
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 != 0) {
						c.V0 = c.A0 << 16;
					} else {
						c.V0 = c.A0 << 16;
						c.V0 = c.V1 + 16384;
						ram.WriteU32(c.S0 + 12, c.V0);
						c.V0 = c.A0 << 16;
					}
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < 161 ? 1u : 0;
					if (c.V0 != 0) {
						c.A0 = c.S4 & 65535;
						exit = FerrymanExit.MoveKeepArg;
						break;
					}
					c.A0 = c.S4 & 65535;
					c.A0 = 2148007936;
					c.A0 = c.A0 - 10152;
					c.A1 = c.A0 + 6016;
					c.RA = 2149345528;
					Dispatcher.Call(c, m, 2149376632);
					c.S1 = c.V0;
					if (c.S1 == 0) {
						c.A0 = 23;
					} else {
						c.A0 = 23;
						c.A1 = c.S1;
						c.RA = 2149345548;
						CreateEntityFromCurrentEntity_no4(c, m);
						c.V1 = ram.ReadU16(c.S3);
						c.V0 = 155;
						ram.WriteU16(c.S1 + 36, (ushort)c.V0);
						c.V0 = 176;
						c.V0 = c.V0 - c.V1;
						ram.WriteU16(c.S1 + 6, (ushort)c.V0);
						c.V0 = ram.ReadU16(c.S0 + 20);
						if (c.V0 != 0) {
							c.V0 = ram.ReadU16(c.S0 + 2);
							c.V0 = c.V0 + 40;
						} else {
							c.V0 = ram.ReadU16(c.S0 + 2);
							c.V0 = c.V0 - 40;
						}
						ram.WriteU16(c.S1 + 2, (ushort)c.V0);
						c.V0 = 2;
						ram.WriteU16(c.S1 + 48, (ushort)c.V0);
					}
					c.V0 = ram.ReadU16(c.S0 + 46);
					c.V1 = 3;
					ram.WriteU16(c.S0 + 142, (ushort)c.V1);
					c.V0 = c.V0 + 1;
					ram.WriteU16(c.S0 + 46, (ushort)c.V0);
					exit = FerrymanExit.Move;
					break;
				}
				c.V0 = 2;
				if (c.V1 != c.V0) {
					c.V1 = 4294901760;
					c.A0 = c.S4 & 65535;
					exit = FerrymanExit.MoveKeepArg;
					break;
				}
				c.V1 = 4294901760;
				c.V0 = ram.ReadU32(c.S0 + 12);
				c.V1 = c.V1 | 24576;
				c.V0 = c.V0 + c.V1;
				ram.WriteU32(c.S0 + 12, c.V0);
				c.V0 = c.A0 << 16;
				c.V0 = (uint)((int)c.V0 >> 16);
				c.V0 = (int)c.V0 < 177 ? 1u : 0;
				exit = FerrymanExit.Move;
				if (c.V0 == 0) {
					c.V0 = 176;
					break;
				}
				c.V0 = 176;
				c.A0 = ram.ReadU16(c.S3);
				c.V1 = ram.ReadU16(c.S0 + 44);
				ram.WriteU32(c.S0 + 12, 0);
				ram.WriteU32(c.S0 + 132, 0);
				ram.WriteU32(c.S0 + 144, 0);
				ram.WriteU16(c.S0 + 46, (ushort)0);
				c.V1 = c.V1 + 1;
				c.V0 = c.V0 - c.A0;
				ram.WriteU16(c.S0 + 6, (ushort)c.V0);
				ram.WriteU16(c.S0 + 44, (ushort)c.V1);
				ram.WriteU16(c.S1 + 80, (ushort)0);
				ram.WriteU16(c.S1 + 82, (ushort)0);
				break;
			case 2149345996:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 5752;
				c.A1 = c.S1;
				c.RA = 2149346012;
				AnimateEntity_no4(c, m);
				c.V0 = c.V0 & 128;
				if (c.V0 == 0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 == c.V0) {
						c.V0 = 2147745792;
						c.V0 = ram.ReadU32(c.V0 - 14372);
						c.A0 = 1983;
						c.RA = 2149346060;
						Dispatcher.Call(c, m, c.V0);
					}
				}
				exit = FerrymanExit.Velocity;
				c.V0 = ram.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 2;
				c.V0 = c.V0 < 3u ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					c.V0 = c.V0 | 32768;
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 - 6144;
					} else {
						c.V0 = c.V1 - 6144;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
					break;
				}
				c.V0 = 4294836224;
				c.V0 = ram.ReadU32(c.S0 + 132);
				if (c.V0 == 0) {
					c.V0 = c.V0 + 1536;
				} else {
					c.V0 = c.V0 + 1536;
					ram.WriteU32(c.S0 + 132, c.V0);
				}
				c.V1 = ram.ReadU16(c.S1 + 80);
				c.V0 = 5;
				if (c.V1 != c.V0) {
					break;
				}
				c.V0 = ram.ReadU16(c.S0 + 2);
				c.V1 = 2147942400;
				c.V1 = ram.ReadU16(c.V1 + 12430);
				c.A0 = ram.ReadU16(c.S0 + 20);
				if (c.A0 == 0) {
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					c.V0 = (int)c.V0 < 864 ? 1u : 0;
					advance = c.V0 != 0;
				} else {
					c.V0 = c.V0 + c.V1;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// Facing 1 waits for 1793 in this step.
					c.V0 = (int)c.V0 < 1793 ? 1u : 0;
					advance = c.V0 == 0;
				}
				if (advance) {
					c.V0 = ram.ReadU16(c.S0 + 44);
					c.V0 = c.V0 + 1;
					ram.WriteU16(c.S0 + 44, (ushort)c.V0);
				}
				break;
			case 2149346268:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 5764;
				c.A1 = c.S1;
				c.RA = 2149346284;
				AnimateEntity_no4(c, m);
				c.V0 = c.V0 & 128;
				if (c.V0 == 0) {
					c.V0 = 2;
				} else {
					c.V0 = 2;
					c.V1 = ram.ReadU16(c.S1 + 80);
					if (c.V1 == c.V0) {
						c.V0 = 2147745792;
						c.V0 = ram.ReadU32(c.V0 - 14372);
						c.A0 = 1983;
						c.RA = 2149346332;
						Dispatcher.Call(c, m, c.V0);
					}
				}
				c.V0 = ram.ReadU16(c.S1 + 80);
				c.V0 = c.V0 - 2;
				c.V0 = c.V0 < 3u ? 1u : 0;
				if (c.V0 != 0) {
					c.V0 = 4294836224;
					c.V1 = ram.ReadU32(c.S0 + 132);
					c.V0 = c.V0 | 32768;
					c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0;
					if (c.V0 == 0) {
						c.V0 = c.V1 - 6144;
					} else {
						c.V0 = c.V1 - 6144;
						ram.WriteU32(c.S0 + 132, c.V0);
					}
				} else {
					c.V0 = 4294836224;
					// Facing 1 decays by 448 and facing 0 by 832, clamping at 0. The state does
					// not change here.
					c.V0 = ram.ReadU16(c.S0 + 20);
					if (c.V0 != 0) {
						c.V0 = ram.ReadU32(c.S0 + 132);
						c.V0 = c.V0 + 448;
					} else {
						c.V0 = ram.ReadU32(c.S0 + 132);
						c.V0 = c.V0 + 832;
					}
					ram.WriteU32(c.S0 + 132, c.V0);
					c.V0 = ram.ReadU32(c.S0 + 132);
					if ((int)c.V0 > 0) {
						ram.WriteU32(c.S0 + 132, 0);
					}
				}
				exit = FerrymanExit.Velocity;
				break;
			default:
				Dispatcher.Call(c, m, c.V0);
				return;
			}
			// Velocity writes +8 as the speed from +132, negated for facing 1.
			if (exit == FerrymanExit.Velocity) {
				c.V0 = ram.ReadU16(c.S0 + 20);
				if (c.V0 != 0) {
					c.V0 = ram.ReadU32(c.S0 + 132);
					c.V0 = 0u - c.V0;
				} else {
					c.V0 = ram.ReadU32(c.S0 + 132);
				}
				ram.WriteU32(c.S0 + 8, c.V0);
				exit = FerrymanExit.Move;
			}
			if (exit == FerrymanExit.Move) {
				c.A0 = c.S4 & 65535;
				exit = FerrymanExit.MoveKeepArg;
			}
			// MoveBoat takes the A0 left by the step, which on every path shown is the masked
			// flag.
			if (exit == FerrymanExit.MoveKeepArg) {
				c.A1 = c.S0;
				c.RA = 2149346500;
				MoveBoat(c, m);
				exit = FerrymanExit.Finish;
			}
		}
		if (exit == FerrymanExit.Finish) {
			// +148 is cleared on every frame that ends here. The destroy and spawn steps return
			// before reaching this.
			ram.WriteU32(c.S0 + 148, 0);
		}
		// Registers are restored from the same slots they were saved to, and the frame is released
		// by the same 48 bytes.
		c.RA = ram.ReadU32(c.SP + 44);
		c.S4 = ram.ReadU32(c.SP + 40);
		c.S3 = ram.ReadU32(c.SP + 36);
		c.S2 = ram.ReadU32(c.SP + 32);
		c.S1 = ram.ReadU32(c.SP + 28);
		c.S0 = ram.ReadU32(c.SP + 24);
		c.SP = c.SP + 48;
	}
#endif
}
