/*
 * Advances one entity by one update. The entity record's address arrives in A0 and is kept in S2.
 * The halfword at +44 picks a handler address from a table in memory, and the matching label runs
 * that step's logic. A shared tail at L22 then shifts the +2 coordinate when the +20 halfword
 * changed and loads box sizes chosen by +86. The CpuContext registers carry arguments and results
 * to and from the _are helpers: each call sets A0–A3, and for the explosion spawner also stack
 * words at SP+16..24, then reads V0. Steps hand off through ParanthropusSetStep, and counters at
 * +46, +124, +126, +127 and +133 carry sequencing between calls. The blocks from L24 onward work
 * on an entity held in S1 or S0 and return through their own restore sequences at L37 and L50
 * instead of L23.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_are {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void EntityParanthropus(CpuContext c, IMemory m) {
		// Memory access below goes through the PSMemory view, while the IMemory m is still passed
		// unchanged to every callee.
		PSMemory memory = (PSMemory)m;
		// Reserves a 112-byte frame; the callee-saved registers and RA stored into it are reloaded
		// from the same slots at L23, so changing the frame size means moving both sets of offsets
		// together.
		c.SP = c.SP - 112u;
		memory.WriteU32(c.SP + 88u, c.S2);
		// S2 holds the entity pointer from here on because S registers keep their value across the
		// helper calls; the field offsets below are relative to it.
		c.S2 = c.A0;
		memory.WriteU32(c.SP + 104u, c.RA);
		memory.WriteU32(c.SP + 100u, c.S5);
		memory.WriteU32(c.SP + 96u, c.S4);
		memory.WriteU32(c.SP + 92u, c.S3);
		memory.WriteU32(c.SP + 84u, c.S1);
		memory.WriteU32(c.SP + 80u, c.S0);
		// Bit 0x100 of the +52 flags word decides whether the forced switch to step 7 below runs.
		c.V0 = memory.ReadU32(c.S2 + 52u);
		c.V1 = memory.ReadU8(c.S2 + 20u);
		c.V0 = c.V0 & 256u;
		if (c.V0 == 0u) {
			// Both branches store the low byte of +20 in +125 before any step runs, so the tail at
			// L22 can tell whether this call changed +20.
			memory.WriteU8(c.S2 + 125u, (byte)c.V1);
		} else {
			memory.WriteU8(c.S2 + 125u, (byte)c.V1);
			c.V0 = memory.ReadU16(c.S2 + 44u);
			// Only steps 0 to 6 are interrupted; a step of 7 or higher skips the forced switch.
			c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
			if (c.V0 != 0u) {
				c.A0 = 7u;
				// RA is loaded with a return address before each call so the callee sees the
				// register value it expects.
				c.RA = 2149375304u;
				ParanthropusSetStep(c, m);
				c.A0 = 2148007936u;
				// A0 and A1 = A0 + 6016 bound the address range AllocEntity_are searches; a V0 of
				// 0 is treated as no free entity.
				c.A0 = c.A0 - 22184u;
				c.A1 = c.A0 + 6016u;
				memory.WriteU16(c.S2 + 60u, (ushort)0u);
				memory.WriteU16(c.S2 + 248u, (ushort)0u);
				c.RA = 2149375328u;
				AllocEntity_are(c, m);
				c.S0 = c.V0;
				if (c.S0 != 0u) {
					c.A0 = c.S0;
					c.RA = 2149375348u;
					// The allocated entity goes through DestroyEntity_are before
					// CreateEntityFromEntity_are fills it as id 60 copied from this entity.
					DestroyEntity_are(c, m);
					c.A0 = 60u;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 2149375364u;
					CreateEntityFromEntity_are(c, m);
					c.V1 = memory.ReadU16(c.S0 + 6u);
					c.V0 = memory.ReadU16(c.S2 + 20u);
					// Lowers the child's +6 by 24 from what CreateEntityFromEntity_are set, and
					// copies this entity's +20 into the child.
					c.V1 = c.V1 - 24u;
					memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
					memory.WriteU16(c.S0 + 6u, (ushort)c.V1);
					c.V0 = memory.ReadU16(c.S2 + 20u);
					// The child's +2 offset follows +20: nonzero adds 16, zero subtracts 16, so
					// 100 becomes 116 or 84.
					if (c.V0 != 0u) {
						c.V0 = memory.ReadU16(c.S0 + 2u);
						c.V0 = c.V0 + 16u;
					} else {
						c.V0 = memory.ReadU16(c.S0 + 2u);
						c.V0 = c.V0 - 16u;
					}
					memory.WriteU16(c.S0 + 2u, (ushort)c.V0);
					// Gives the child 11 in +48, the same value the L0 block tests +48 against to
					// choose its alternate setup.
					c.V0 = 11u;
					memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
				}
			}
		}
		c.V1 = memory.ReadU16(c.S2 + 44u);
		// Steps 12 and above run no step block and fall straight through to the shared tail at
		// L22.
		c.V0 = (uint)(c.V1 < 12u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = c.V1 << 2;
		} else {
			// Otherwise the step times 4 indexes a table of 32-bit handler addresses; step 3, for
			// example, reads the word at table base + 12.
			c.V0 = c.V1 << 2;
			c.At = 2149253120u;
			c.At = c.At + c.V0;
			c.V0 = memory.ReadU32(c.At + 22364u);
			// Each listed table word maps to one label below, so this mapping has to match the
			// table contents.
			switch (c.V0) {
				case 2149375480u: goto L0;
				case 2149375656u: goto L1;
				case 2149375716u: goto L2;
				case 2149375760u: goto L4;
				case 2149376300u: goto L8;
				case 2149376636u: goto L10;
				case 2149376836u: goto L12;
				case 2149377400u: goto L14;
				case 2149377516u: goto L15;
				case 2149378028u: goto L16;
				case 2149378472u: goto L20;
				case 2149378536u: goto L21;
				case 2149379680u: goto L24;
				case 2149379732u: goto L25;
				case 2149379780u: goto L26;
				case 2149379888u: goto L27;
				case 2149380268u: goto L30;
				case 2149380696u: goto L34;
				case 2149381044u: goto L35;
				case 2149381080u: goto L36;
				case 2149381224u: goto L37;
				case 2149381988u: goto L38;
				case 2149382076u: goto L40;
				case 2149382148u: goto L42;
				case 2149382164u: goto L43;
				case 2149382508u: goto L49;
				default: break;
			}
			// A table word not listed above is handed to Dispatcher.Call with the same context,
			// and this method returns as soon as that call does.
			ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
			return;
			// Initializes the entity from the data at base+3060, then sets +20 to the inverted low
			// bit of GetSideToPlayer_are's result.
			L0:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 3060u;
			c.RA = 2149375496u;
			InitializeEntity_are(c, m);
			c.RA = 2149375504u;
			GetSideToPlayer_are(c, m);
			c.V0 = c.V0 & 1u;
			c.V1 = memory.ReadU16(c.S2 + 48u);
			c.V0 = c.V0 ^ 1u;
			memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			c.V0 = 11u;
			// A +48 of 11 takes the alternate path: +86 becomes 42, +25 becomes 4, the step jumps
			// straight to 11, +36 rises by one and a fixed mask is ORed into +52; no children are
			// created on that path.
			if (c.V1 != c.V0) {
				c.A0 = 61u;
			} else {
				c.A0 = 61u;
				c.A0 = 3223322624u;
				c.V0 = 42u;
				memory.WriteU16(c.S2 + 86u, (ushort)c.V0);
				c.V0 = 4u;
				memory.WriteU8(c.S2 + 25u, (byte)c.V0);
				c.V0 = 11u;
				memory.WriteU16(c.S2 + 44u, (ushort)c.V0);
				c.V0 = memory.ReadU16(c.S2 + 36u);
				c.V1 = memory.ReadU32(c.S2 + 52u);
				c.A0 = c.A0 | 8192u;
				memory.WriteU16(c.S2 + 60u, (ushort)0u);
				c.V0 = c.V0 + 1u;
				c.V1 = c.V1 | c.A0;
				memory.WriteU16(c.S2 + 36u, (ushort)c.V0);
				memory.WriteU32(c.S2 + 52u, c.V1);
				goto L22;
			}
			// Normal setup: +26 and +28 both become 256 and the low two bits of +25 are set.
			// Children with ids 61 and 62 are then created into the records at S2+188 and S2+376;
			// A0 still holds 61 from the branch above.
			c.A1 = c.S2;
			c.A2 = c.S2 + 188u;
			c.V0 = memory.ReadU8(c.S2 + 25u);
			c.V1 = 256u;
			memory.WriteU16(c.S2 + 28u, (ushort)c.V1);
			memory.WriteU16(c.S2 + 26u, (ushort)c.V1);
			c.V0 = c.V0 | 3u;
			memory.WriteU8(c.S2 + 25u, (byte)c.V0);
			c.RA = 2149375632u;
			CreateEntityFromEntity_are(c, m);
			c.A0 = 62u;
			c.A1 = c.S2;
			c.A2 = c.S2 + 376u;
			c.RA = 2149375648u;
			CreateEntityFromEntity_are(c, m);
			goto L22;
			// Calls a fixed routine through Dispatcher with the data at base+10360, whose V0 is
			// not used here. It then faces the player and goes to step 3 via L3 once the signed X
			// distance to the player is below 96.
			L1:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10360u;
			c.RA = 2149375672u;
			Dispatcher.Call(c, m, 2149302012u);
			c.RA = 2149375680u;
			GetSideToPlayer_are(c, m);
			c.V0 = c.V0 & 1u;
			c.V0 = c.V0 ^ 1u;
			memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
			c.RA = 2149375696u;
			GetDistanceToPlayerX_are(c, m);
			c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
			if (c.V0 == 0u) {
				c.A0 = 3u;
				goto L22;
			}
			c.A0 = 3u;
			goto L3;
			// Plays the animation at base+10504; a 0 from AnimateEntity_are is taken as its end
			// and switches to step 3.
			L2:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10504u;
			c.A1 = c.S2;
			c.RA = 2149375732u;
			AnimateEntity_are(c, m);
			if (c.V0 != 0u) {
				c.A0 = 3u;
				goto L22;
			}
			c.A0 = 3u;
			// Shared entry to step 3: clearing +46 makes the walk block re-face the player on its
			// next call, and clearing +133 restarts the rotation read after the walk.
			L3:
			memory.WriteU16(c.S2 + 46u, (ushort)0u);
			memory.WriteU8(c.S2 + 133u, (byte)0u);
			c.RA = 2149375752u;
			ParanthropusSetStep(c, m);
			goto L22;
			// Walking block: +46 acts as a first-call flag, so the player side is sampled only
			// when the step starts and +46 is then counted up.
			L4:
			c.V0 = memory.ReadU16(c.S2 + 46u);
			if (c.V0 == 0u) {
				c.RA = 2149375784u;
				GetSideToPlayer_are(c, m);
				c.V0 = c.V0 & 1u;
				c.V1 = memory.ReadU16(c.S2 + 46u);
				c.V0 = c.V0 ^ 1u;
				memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
				c.V1 = c.V1 + 1u;
				memory.WriteU16(c.S2 + 46u, (ushort)c.V1);
			}
			c.V0 = memory.ReadU8(c.S2 + 126u);
			// +126 gates movement: when it is 0 it is set to 1 just below and no move happens on
			// this call.
			if (c.V0 == 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				// A nonzero signed +82 also skips the move and goes straight to the animation.
				c.V0 = (uint)(short)memory.ReadU16(c.S2 + 82u);
				if (c.V0 != 0u) {
					goto L6;
				}
				c.V0 = memory.ReadU16(c.S2 + 20u);
				if (c.V0 != 0u) {
					// The move amount is a halfword from a table indexed by signed +86 times 2. It
					// is added to +2 when +20 is nonzero and subtracted when +20 is 0; +86 = 3,
					// for example, reads the halfword at table base + 6.
					c.V0 = (uint)(short)memory.ReadU16(c.S2 + 86u);
					c.V1 = memory.ReadU16(c.S2 + 2u);
					c.V0 = c.V0 << 1;
					c.At = 2149056512u;
					c.At = c.At + c.V0;
					c.V0 = memory.ReadU16(c.At + 10660u);
					c.V1 = c.V1 + c.V0;
				} else {
					c.V0 = (uint)(short)memory.ReadU16(c.S2 + 86u);
					c.V1 = memory.ReadU16(c.S2 + 2u);
					c.V0 = c.V0 << 1;
					c.At = 2149056512u;
					c.At = c.At + c.V0;
					c.V0 = memory.ReadU16(c.At + 10660u);
					c.V1 = c.V1 - c.V0;
				}
				memory.WriteU16(c.S2 + 2u, (ushort)c.V1);
				c.V1 = memory.ReadU16(c.S2 + 80u);
				c.V0 = 3u;
				// Only +80 values 3 and 6 play sound 1607; any other value goes straight to the
				// probe at L5.
				if (c.V1 == c.V0) {
					c.V0 = 6u;
				} else {
					c.V0 = 6u;
					if (c.V1 != c.V0) {
						c.A2 = c.SP + 32u;
						goto L5;
					}
					c.A2 = c.SP + 32u;
				}
				c.A0 = 1607u;
				c.RA = 2149375956u;
				PlaySfxPositional_are(c, m);
				c.A2 = c.SP + 32u;
				// Raises +6 by 4, then calls a routine whose address is read from a fixed memory
				// word. Its arguments are A0 = +2, A1 = the old +6 plus 31 sign-extended to 16
				// bits, A2 = a result buffer at SP+32 and A3 = 0.
				L5:
				c.A3 = 0u;
				c.A1 = memory.ReadU16(c.S2 + 6u);
				c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2u);
				c.V0 = c.A1 + 4u;
				c.A1 = c.A1 + 31u;
				// The shift pair keeps only the low 16 bits with sign: +6 = 0xFFF0 gives 0x1000F,
				// which becomes 15.
				c.A1 = c.A1 << 16;
				memory.WriteU16(c.S2 + 6u, (ushort)c.V0);
				c.V0 = 2147745792u;
				c.V0 = memory.ReadU32(c.V0 - 14404u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2149376008u;
				Dispatcher.Call(c, m, c.V0);
				// Bit 0 of the buffer's first word signals a hit, and the halfword at SP+56
				// (buffer offset 24) is then added to +6.
				c.V0 = memory.ReadU32(c.SP + 32u);
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0u) {
					goto L6;
				}
				c.V0 = memory.ReadU16(c.S2 + 6u);
				c.V1 = memory.ReadU16(c.SP + 56u);
				c.V0 = c.V0 + c.V1;
				memory.WriteU16(c.S2 + 6u, (ushort)c.V0);
				goto L6;
			}
			memory.WriteU8(c.S2 + 126u, (byte)c.V0);
			// Each time the walk animation at base+10392 returns 0, the entity re-faces the player
			// and +124 counts one more completed cycle.
			L6:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10392u;
			c.A1 = c.S2;
			c.RA = 2149376072u;
			AnimateEntity_are(c, m);
			if (c.V0 == 0u) {
				c.RA = 2149376088u;
				GetSideToPlayer_are(c, m);
				c.V0 = c.V0 & 1u;
				c.V1 = memory.ReadU8(c.S2 + 124u);
				c.V0 = c.V0 ^ 1u;
				memory.WriteU16(c.S2 + 20u, (ushort)c.V0);
				c.V1 = c.V1 + 1u;
				memory.WriteU8(c.S2 + 124u, (byte)c.V1);
			}
			c.V0 = memory.ReadU8(c.S2 + 124u);
			// Fewer than 2 completed cycles keeps walking; after that the walk ends only when the
			// player is within 96 units in X.
			c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
			if (c.V0 != 0u) {
				goto L22;
			}
			c.RA = 2149376140u;
			GetDistanceToPlayerX_are(c, m);
			c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
			if (c.V0 == 0u) {
				c.V0 = 1u;
				goto L22;
			}
			c.V0 = 1u;
			// +133 selects what follows: 0 goes to step 4, 1 to step 5, 2 to the setup at L7, and
			// any other value keeps walking. The L8 and L10 blocks set +133 to 1 and 2 when their
			// animations end.
			c.V1 = memory.ReadU8(c.S2 + 133u);
			if (c.V1 == c.V0) {
				memory.WriteU16(c.S2 + 46u, (ushort)0u);
			} else {
				memory.WriteU16(c.S2 + 46u, (ushort)0u);
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				if (c.V0 != 0u) {
					if (c.V1 != 0u) {
						goto L22;
					}
				} else {
					c.V0 = 2u;
					if (c.V1 != c.V0) {
						goto L22;
					}
					goto L7;
				}
				c.A0 = 4u;
				c.RA = 2149376224u;
				ParanthropusSetStep(c, m);
				goto L22;
			}
			c.A0 = 5u;
			c.RA = 2149376240u;
			ParanthropusSetStep(c, m);
			goto L22;
			// Sets +8 to 0x20000, negated when +20 is 0, and +12 to a fixed negative value before
			// switching to step 6.
			L7:
			c.V0 = memory.ReadU16(c.S2 + 20u);
			if (c.V0 != 0u) {
				c.V0 = 131072u;
			} else {
				c.V0 = 131072u;
				c.V0 = 4294836224u;
			}
			memory.WriteU32(c.S2 + 8u, c.V0);
			c.V0 = 4294508544u;
			c.V0 = c.V0 | 49152u;
			memory.WriteU32(c.S2 + 12u, c.V0);
			c.A0 = 6u;
			c.RA = 2149376292u;
			ParanthropusSetStep(c, m);
			goto L22;
			// Uses the same +126/+82 gate and table-driven +2 move as the walk, without the sound
			// or probe.
			L8:
			c.V0 = memory.ReadU8(c.S2 + 126u);
			if (c.V0 == 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				c.V0 = (uint)(short)memory.ReadU16(c.S2 + 82u);
				if (c.V0 != 0u) {
					goto L9;
				}
				c.V0 = memory.ReadU16(c.S2 + 20u);
				if (c.V0 != 0u) {
					c.V0 = (uint)(short)memory.ReadU16(c.S2 + 86u);
					c.V1 = memory.ReadU16(c.S2 + 2u);
					c.V0 = c.V0 << 1;
					c.At = 2149056512u;
					c.At = c.At + c.V0;
					c.V0 = memory.ReadU16(c.At + 10660u);
					c.V1 = c.V1 + c.V0;
					memory.WriteU16(c.S2 + 2u, (ushort)c.V1);
					goto L9;
				}
				c.V0 = (uint)(short)memory.ReadU16(c.S2 + 86u);
				c.V1 = memory.ReadU16(c.S2 + 2u);
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = memory.ReadU16(c.At + 10660u);
				c.V1 = c.V1 - c.V0;
				memory.WriteU16(c.S2 + 2u, (ushort)c.V1);
				goto L9;
			}
			memory.WriteU8(c.S2 + 126u, (byte)c.V0);
			L9:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10436u;
			c.A1 = c.S2;
			c.RA = 2149376448u;
			// Plays base+10436; when it ends, +133 becomes 1 and the step returns to 3.
			AnimateEntity_are(c, m);
			if (c.V0 != 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				memory.WriteU8(c.S2 + 133u, (byte)c.V0);
				c.A0 = 3u;
				c.RA = 2149376468u;
				ParanthropusSetStep(c, m);
			}
			// While signed +86 equals 23, +124 limits the spawn to one try: it is set to 1 after
			// the attempt even when no entity was free, and reset to 0 on any other +86.
			c.V1 = (uint)(short)memory.ReadU16(c.S2 + 86u);
			c.V0 = 23u;
			if (c.V1 == c.V0) {
				c.V0 = memory.ReadU8(c.S2 + 124u);
				if (c.V0 != 0u) {
					goto L22;
				}
				c.A0 = 2148007936u;
				c.A0 = c.A0 - 22184u;
				c.A1 = c.A0 + 6016u;
				c.RA = 2149376516u;
				AllocEntity_are(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u) {
					c.V0 = 1u;
				} else {
					c.V0 = 1u;
					// Plays sound 1736, then creates child id 63 with its +6 32 lower than set and
					// its +2 moved 24 toward the +20 side.
					c.A0 = 1736u;
					c.RA = 2149376536u;
					PlaySfxPositional_are(c, m);
					c.A0 = 63u;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 2149376552u;
					CreateEntityFromEntity_are(c, m);
					c.V1 = memory.ReadU16(c.S0 + 6u);
					c.V0 = memory.ReadU16(c.S2 + 20u);
					c.V1 = c.V1 - 32u;
					memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
					memory.WriteU16(c.S0 + 6u, (ushort)c.V1);
					c.V0 = memory.ReadU16(c.S2 + 20u);
					if (c.V0 != 0u) {
						c.V0 = memory.ReadU16(c.S0 + 2u);
						c.V0 = c.V0 + 24u;
					} else {
						c.V0 = memory.ReadU16(c.S0 + 2u);
						c.V0 = c.V0 - 24u;
					}
					memory.WriteU16(c.S0 + 2u, (ushort)c.V0);
					c.V0 = 1u;
				}
				memory.WriteU8(c.S2 + 124u, (byte)c.V0);
				goto L22;
			}
			memory.WriteU8(c.S2 + 124u, (byte)0u);
			goto L22;
			// Same gate and move again. If the 32-bit word at +80 is 7, sound 1621 plays, and when
			// the animation at base+10408 ends, +133 becomes 2 and the step returns to 3.
			L10:
			c.V0 = memory.ReadU8(c.S2 + 126u);
			if (c.V0 == 0u) {
				c.V0 = 1u;
			} else {
				c.V0 = 1u;
				c.V0 = (uint)(short)memory.ReadU16(c.S2 + 82u);
				if (c.V0 != 0u) {
					goto L11;
				}
				c.V0 = memory.ReadU16(c.S2 + 20u);
				if (c.V0 != 0u) {
					c.V0 = (uint)(short)memory.ReadU16(c.S2 + 86u);
					c.V1 = memory.ReadU16(c.S2 + 2u);
					c.V0 = c.V0 << 1;
					c.At = 2149056512u;
					c.At = c.At + c.V0;
					c.V0 = memory.ReadU16(c.At + 10660u);
					c.V1 = c.V1 + c.V0;
					memory.WriteU16(c.S2 + 2u, (ushort)c.V1);
					goto L11;
				}
				c.V0 = (uint)(short)memory.ReadU16(c.S2 + 86u);
				c.V1 = memory.ReadU16(c.S2 + 2u);
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = memory.ReadU16(c.At + 10660u);
				c.V1 = c.V1 - c.V0;
				memory.WriteU16(c.S2 + 2u, (ushort)c.V1);
				goto L11;
			}
			memory.WriteU8(c.S2 + 126u, (byte)c.V0);
			L11:
			c.V1 = memory.ReadU32(c.S2 + 80u);
			c.V0 = 7u;
			if (c.V1 == c.V0) {
				c.A0 = 1621u;
				c.RA = 2149376792u;
				PlaySfxPositional_are(c, m);
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10408u;
			c.A1 = c.S2;
			c.RA = 2149376808u;
			AnimateEntity_are(c, m);
			if (c.V0 != 0u) {
				c.V0 = 2u;
				goto L22;
			}
			c.V0 = 2u;
			memory.WriteU8(c.S2 + 133u, (byte)c.V0);
			c.A0 = 3u;
			c.RA = 2149376828u;
			ParanthropusSetStep(c, m);
			goto L22;
			// The Dispatcher call with base+10360 returns a flag in bit 0; while it is clear, only
			// the animation at base+10456 runs.
			L12:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10360u;
			c.RA = 2149376852u;
			Dispatcher.Call(c, m, 2149302012u);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u) {
				// When the flag is set, seven explosions are spawned with stack arguments 27, 0
				// and a third value that starts at 4 and switches to -4 partway through. The A3
				// offsets are 32, 24, 16, 8, 0, 0, -8 for a nonzero +20, and the negated, reversed
				// 8, 0, 0, -8, -16, -24, -32 when +20 is 0.
				c.V0 = memory.ReadU16(c.S2 + 20u);
				if (c.V0 == 0u) {
					c.A0 = c.S2;
				} else {
					c.A0 = c.S2;
					c.A1 = 5u;
					c.A2 = 3u;
					c.A3 = 32u;
					c.S0 = 27u;
					c.S1 = 4u;
					memory.WriteU32(c.SP + 16u, c.S0);
					memory.WriteU32(c.SP + 20u, 0u);
					memory.WriteU32(c.SP + 24u, c.S1);
					c.RA = 2149376916u;
					EntityExplosionVariantsSpawner_are(c, m);
					c.A0 = c.S2;
					c.A1 = 4u;
					c.A2 = 3u;
					c.A3 = 24u;
					memory.WriteU32(c.SP + 16u, c.S0);
					memory.WriteU32(c.SP + 20u, 0u);
					memory.WriteU32(c.SP + 24u, c.S1);
					c.RA = 2149376948u;
					EntityExplosionVariantsSpawner_are(c, m);
					c.A0 = c.S2;
					c.A1 = 3u;
					c.A2 = 3u;
					c.A3 = 16u;
					memory.WriteU32(c.SP + 16u, c.S0);
					memory.WriteU32(c.SP + 20u, 0u);
					memory.WriteU32(c.SP + 24u, c.S1);
					c.RA = 2149376980u;
					EntityExplosionVariantsSpawner_are(c, m);
					c.A0 = c.S2;
					c.A1 = 2u;
					c.A2 = 3u;
					c.A3 = 8u;
					memory.WriteU32(c.SP + 16u, c.S0);
					memory.WriteU32(c.SP + 20u, 0u);
					memory.WriteU32(c.SP + 24u, c.S1);
					c.RA = 2149377012u;
					EntityExplosionVariantsSpawner_are(c, m);
					c.A0 = c.S2;
					c.A1 = 2u;
					c.A2 = 3u;
					c.A3 = 0u;
					memory.WriteU32(c.SP + 16u, c.S0);
					memory.WriteU32(c.SP + 20u, 0u);
					memory.WriteU32(c.SP + 24u, c.S1);
					c.RA = 2149377044u;
					EntityExplosionVariantsSpawner_are(c, m);
					c.A0 = c.S2;
					c.A1 = 2u;
					c.A2 = 3u;
					c.A3 = 0u;
					c.S1 = 4294967292u;
					memory.WriteU32(c.SP + 16u, c.S0);
					memory.WriteU32(c.SP + 20u, 0u);
					memory.WriteU32(c.SP + 24u, c.S1);
					c.RA = 2149377080u;
					EntityExplosionVariantsSpawner_are(c, m);
					c.A0 = c.S2;
					c.A1 = 5u;
					c.A2 = 3u;
					c.A3 = 4294967288u;
					goto L13;
				}
				c.A1 = 5u;
				c.A2 = 3u;
				c.A3 = 8u;
				c.S0 = 27u;
				c.S1 = 4u;
				memory.WriteU32(c.SP + 16u, c.S0);
				memory.WriteU32(c.SP + 20u, 0u);
				memory.WriteU32(c.SP + 24u, c.S1);
				c.RA = 2149377136u;
				EntityExplosionVariantsSpawner_are(c, m);
				c.A0 = c.S2;
				c.A1 = 2u;
				c.A2 = 3u;
				c.A3 = 0u;
				memory.WriteU32(c.SP + 16u, c.S0);
				memory.WriteU32(c.SP + 20u, 0u);
				memory.WriteU32(c.SP + 24u, c.S1);
				c.RA = 2149377168u;
				EntityExplosionVariantsSpawner_are(c, m);
				c.A0 = c.S2;
				c.A1 = 2u;
				c.A2 = 3u;
				c.A3 = 0u;
				c.S1 = 4294967292u;
				memory.WriteU32(c.SP + 16u, c.S0);
				memory.WriteU32(c.SP + 20u, 0u);
				memory.WriteU32(c.SP + 24u, c.S1);
				c.RA = 2149377204u;
				EntityExplosionVariantsSpawner_are(c, m);
				c.A0 = c.S2;
				c.A1 = 2u;
				c.A2 = 3u;
				c.A3 = 4294967288u;
				memory.WriteU32(c.SP + 16u, c.S0);
				memory.WriteU32(c.SP + 20u, 0u);
				memory.WriteU32(c.SP + 24u, c.S1);
				c.RA = 2149377236u;
				EntityExplosionVariantsSpawner_are(c, m);
				c.A0 = c.S2;
				c.A1 = 3u;
				c.A2 = 3u;
				c.A3 = 4294967280u;
				memory.WriteU32(c.SP + 16u, c.S0);
				memory.WriteU32(c.SP + 20u, 0u);
				memory.WriteU32(c.SP + 24u, c.S1);
				c.RA = 2149377268u;
				EntityExplosionVariantsSpawner_are(c, m);
				c.A0 = c.S2;
				c.A1 = 4u;
				c.A2 = 3u;
				c.A3 = 4294967272u;
				memory.WriteU32(c.SP + 16u, c.S0);
				memory.WriteU32(c.SP + 20u, 0u);
				memory.WriteU32(c.SP + 24u, c.S1);
				c.RA = 2149377300u;
				EntityExplosionVariantsSpawner_are(c, m);
				c.A0 = c.S2;
				c.A1 = 5u;
				c.A2 = 3u;
				c.A3 = 4294967264u;
				L13:
				memory.WriteU32(c.SP + 16u, c.S0);
				memory.WriteU32(c.SP + 20u, 0u);
				memory.WriteU32(c.SP + 24u, c.S1);
				c.RA = 2149377332u;
				EntityExplosionVariantsSpawner_are(c, m);
				c.V0 = 2147745792u;
				c.V0 = memory.ReadU32(c.V0 - 14400u);
				c.A0 = 1u;
				c.RA = 2149377352u;
				ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
				c.A0 = 1623u;
				c.RA = 2149377360u;
				PlaySfxPositional_are(c, m);
				c.A0 = 2u;
				c.RA = 2149377368u;
				ParanthropusSetStep(c, m);
				goto L22;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10456u;
			c.A1 = c.S2;
			c.RA = 2149377392u;
			AnimateEntity_are(c, m);
			goto L22;
			// MoveEntity_are applies the velocity, then 0x4000 is added to the +12 word on each
			// call.
			L14:
			c.RA = 2149377408u;
			MoveEntity_are(c, m);
			c.A2 = c.SP + 32u;
			c.A3 = 0u;
			c.V0 = memory.ReadU32(c.S2 + 12u);
			c.A0 = (uint)(short)memory.ReadU16(c.S2 + 2u);
			c.A1 = (uint)(short)memory.ReadU16(c.S2 + 6u);
			c.V0 = c.V0 + 16384u;
			memory.WriteU32(c.S2 + 12u, c.V0);
			c.V0 = 2147745792u;
			c.V0 = memory.ReadU32(c.V0 - 14404u);
			// The probe point is 27 past +6. On a hit, the halfword at SP+56 adjusts +6, sound
			// 1577 plays and the step becomes 8.
			c.A1 = c.A1 + 27u;
			c.RA = 2149377456u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = memory.ReadU32(c.SP + 32u);
			c.V0 = c.V0 & 1u;
			if (c.V0 == 0u) {
				c.A0 = 1577u;
				goto L22;
			}
			c.A0 = 1577u;
			c.V0 = memory.ReadU16(c.S2 + 6u);
			c.V1 = memory.ReadU16(c.SP + 56u);
			c.V0 = c.V0 + c.V1;
			memory.WriteU16(c.S2 + 6u, (ushort)c.V0);
			c.RA = 2149377500u;
			PlaySfxPositional_are(c, m);
			c.A0 = 8u;
			c.RA = 2149377508u;
			ParanthropusSetStep(c, m);
			goto L22;
			// S5 is a signed +2 offset for the new record: 27 when +20 is nonzero, -27 otherwise.
			L15:
			c.V0 = memory.ReadU16(c.S2 + 20u);
			if (c.V0 == 0u) {
				c.S5 = 4294967269u;
			} else {
				c.S5 = 4294967269u;
				c.S5 = 27u;
			}
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10536u;
			c.A1 = c.S2;
			c.RA = 2149377552u;
			AnimateEntity_are(c, m);
			if (c.V0 != 0u) {
				c.A0 = 4u;
				goto L22;
			}
			c.A0 = 4u;
			// Once the animation at base+10536 ends, a routine pointer from a fixed word is called
			// with A0 = 4 and A1 = 1. Its 16-bit signed result is a record index, with -1 meaning
			// none.
			c.V0 = 2147745792u;
			c.V0 = memory.ReadU32(c.V0 - 14408u);
			c.A1 = 1u;
			c.RA = 2149377580u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = c.V0 << 16;
			c.A0 = (uint)((int)c.V0 >> 16);
			c.V0 = 4294967295u;
			if (c.A0 == c.V0) {
				c.V0 = c.A0 << 1;
			} else {
				c.V0 = c.A0 << 1;
				// The shift-and-add chain multiplies the index by 52 (3n, 12n, 13n, 52n), so index
				// 2 gives byte offset 104 into the record array.
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V0 = c.V0 + c.A0;
				c.V0 = c.V0 << 2;
				c.V1 = 2148007936u;
				c.V1 = c.V1 + 28652u;
				c.A2 = c.V0 + c.V1;
				c.V0 = memory.ReadU32(c.S2 + 52u);
				c.V1 = 8388608u;
				// The index and record address go to +100 and +128, and bit 0x800000 of +52 is
				// set; L16 and L20 read the record back through +128.
				memory.WriteU32(c.S2 + 100u, c.A0);
				memory.WriteU32(c.S2 + 128u, c.A2);
				c.V0 = c.V0 | c.V1;
				memory.WriteU32(c.S2 + 52u, c.V0);
				c.V0 = 26u;
				memory.WriteU16(c.A2 + 26u, (ushort)c.V0);
				c.V0 = 368u;
				memory.WriteU16(c.A2 + 14u, (ushort)c.V0);
				c.V0 = 31u;
				memory.WriteU8(c.A2 + 12u, (byte)0u);
				memory.WriteU8(c.A2 + 24u, (byte)c.V0);
				memory.WriteU8(c.A2 + 36u, (byte)0u);
				memory.WriteU8(c.A2 + 48u, (byte)c.V0);
				memory.WriteU8(c.A2 + 13u, (byte)0u);
				memory.WriteU8(c.A2 + 25u, (byte)0u);
				memory.WriteU8(c.A2 + 37u, (byte)c.V0);
				memory.WriteU8(c.A2 + 49u, (byte)c.V0);
				// All four points at +8, +20, +32 and +44 start as one point: +2 plus S5 and +6
				// plus 24, copied as one 32-bit word from +8.
				c.V0 = memory.ReadU16(c.S2 + 2u);
				c.V0 = c.S5 + c.V0;
				memory.WriteU16(c.A2 + 8u, (ushort)c.V0);
				c.V0 = memory.ReadU16(c.S2 + 6u);
				c.V0 = c.V0 + 24u;
				memory.WriteU16(c.A2 + 10u, (ushort)c.V0);
				c.V0 = memory.ReadU32(c.A2 + 8u);
				c.V1 = memory.ReadU32(c.A2 + 8u);
				c.A1 = memory.ReadU32(c.A2 + 8u);
				c.A0 = 9u;
				// The twelve bytes at 4–6, 16–18, 28–30 and 40–42 start at 0; L16 later overwrites
				// them with +127.
				memory.WriteU8(c.A2 + 40u, (byte)0u);
				memory.WriteU8(c.A2 + 28u, (byte)0u);
				memory.WriteU8(c.A2 + 16u, (byte)0u);
				memory.WriteU8(c.A2 + 4u, (byte)0u);
				memory.WriteU8(c.A2 + 41u, (byte)0u);
				memory.WriteU8(c.A2 + 29u, (byte)0u);
				memory.WriteU8(c.A2 + 17u, (byte)0u);
				memory.WriteU8(c.A2 + 5u, (byte)0u);
				memory.WriteU8(c.A2 + 42u, (byte)0u);
				memory.WriteU32(c.A2 + 20u, c.V0);
				memory.WriteU32(c.A2 + 32u, c.V1);
				memory.WriteU32(c.A2 + 44u, c.A1);
				memory.WriteU8(c.A2 + 30u, (byte)0u);
				memory.WriteU8(c.A2 + 18u, (byte)0u);
				memory.WriteU8(c.A2 + 6u, (byte)0u);
				c.V0 = memory.ReadU16(c.S2 + 36u);
				c.V1 = memory.ReadU16(c.A2 + 50u);
				c.V0 = c.V0 + 2u;
				c.V1 = c.V1 | 87u;
				memory.WriteU16(c.A2 + 38u, (ushort)c.V0);
				memory.WriteU16(c.A2 + 50u, (ushort)c.V1);
				c.RA = 2149377840u;
				// A0 is still 9 from above, so the step becomes 9. +124 = 0, +127 = 1 and +132 = 0
				// reset the counters L16 relies on.
				ParanthropusSetStep(c, m);
				c.V0 = 1u;
				memory.WriteU8(c.S2 + 124u, (byte)0u);
				memory.WriteU8(c.S2 + 127u, (byte)c.V0);
				memory.WriteU8(c.S2 + 132u, (byte)0u);
				goto L22;
			}
			// No record was available: +36 drops by 2 and six id-2 children are spawned instead,
			// then this entity destroys itself at L19.
			c.S5 = 4294967280u;
			c.V0 = memory.ReadU16(c.S2 + 36u);
			c.V1 = memory.ReadU16(c.S2 + 20u);
			c.V0 = c.V0 - 2u;
			if (c.V1 == 0u) {
				memory.WriteU16(c.S2 + 36u, (ushort)c.V0);
			} else {
				memory.WriteU16(c.S2 + 36u, (ushort)c.V0);
				c.S5 = 16u;
			}
			c.S3 = 0u;
			c.S4 = 2148007936u;
			c.S4 = c.S4 - 22184u;
			c.S1 = 0u;
			// Each pass polls interrupts and tries one allocation. S3 counts passes whether or not
			// the allocation succeeded, so the loop stops after 6, and S1 steps by 4 through a
			// table of halfword pairs at base+10596.
			while (true) {
				Interrupts.Poll(c, m);
				c.A0 = c.S4;
				c.A1 = c.S4 + 6016u;
				c.RA = 2149377916u;
				AllocEntity_are(c, m);
				c.S0 = c.V0;
				if (c.S0 == 0u) {
					c.S3 = c.S3 + 1u;
				} else {
					c.S3 = c.S3 + 1u;
					c.A0 = 2u;
					c.A1 = c.S2;
					c.A2 = c.S0;
					c.RA = 2149377944u;
					CreateEntityFromEntity_are(c, m);
					c.V0 = 2u;
					memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
					c.At = 2149056512u;
					c.At = c.At + c.S1;
					c.V0 = memory.ReadU16(c.At + 10596u);
					c.V1 = memory.ReadU16(c.S0 + 2u);
					// The child's +2 gets S5 (16 or -16 by +20) plus the table's first halfword,
					// and its +6 gets the table's second halfword.
					c.V0 = c.S5 + c.V0;
					c.V1 = c.V1 + c.V0;
					c.V0 = memory.ReadU16(c.S0 + 6u);
					memory.WriteU16(c.S0 + 2u, (ushort)c.V1);
					c.At = 2149056512u;
					c.At = c.At + c.S1;
					c.V1 = memory.ReadU16(c.At + 10598u);
					c.V0 = c.V0 + c.V1;
					memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
				}
				c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
				if (c.V0 == 0u) {
					break;
				}
				c.S1 = c.S1 + 4u;
			}
			c.S1 = c.S1 + 4u;
			goto L19;
			// +124 flips on each call and the body runs only when it becomes 0, so on every second
			// call.
			L16:
			c.V0 = memory.ReadU8(c.S2 + 124u);
			c.V0 = c.V0 ^ 1u;
			memory.WriteU8(c.S2 + 124u, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 124u);
			if (c.V0 != 0u) {
				goto L22;
			}
			c.V0 = memory.ReadU8(c.S2 + 126u);
			// With +126 set, +127 counts down. While signed +26 is 9 or more, it drops by 8, the
			// +4 word grows by 53248, and the +0 word moves 53248 toward the +20 side; +28 then
			// copies +26.
			if (c.V0 != 0u) {
				c.V0 = memory.ReadU8(c.S2 + 127u);
				c.V1 = (uint)(short)memory.ReadU16(c.S2 + 26u);
				c.V0 = c.V0 - 1u;
				memory.WriteU8(c.S2 + 127u, (byte)c.V0);
				c.V0 = c.V1;
				c.V1 = (uint)((int)c.V1 < 9 ? 1 : 0);
				if (c.V1 != 0u) {
					c.V0 = c.V0 - 8u;
				} else {
					c.V0 = c.V0 - 8u;
					c.A0 = 53248u;
					memory.WriteU16(c.S2 + 26u, (ushort)c.V0);
					c.V0 = memory.ReadU32(c.S2 + 4u);
					c.V1 = memory.ReadU16(c.S2 + 20u);
					c.V0 = c.V0 + c.A0;
					if (c.V1 == 0u) {
						memory.WriteU32(c.S2 + 4u, c.V0);
					} else {
						memory.WriteU32(c.S2 + 4u, c.V0);
						c.V0 = memory.ReadU32(c.S2 + 0u);
						c.V0 = c.V0 + c.A0;
						goto L17;
					}
					c.V0 = memory.ReadU32(c.S2 + 0u);
					c.V0 = c.V0 - c.A0;
					L17:
					memory.WriteU32(c.S2 + 0u, c.V0);
				}
				c.V0 = memory.ReadU16(c.S2 + 26u);
				memory.WriteU16(c.S2 + 28u, (ushort)c.V0);
			} else {
				// With +126 clear, +127 counts up; the call that raises it from 57 to 58 plays
				// sound 1650 and sets +126, reversing the direction.
				c.V0 = memory.ReadU8(c.S2 + 127u);
				c.V1 = c.V0 + 1u;
				c.V0 = (uint)(c.V0 < 57u ? 1 : 0);
				if (c.V0 != 0u) {
					memory.WriteU8(c.S2 + 127u, (byte)c.V1);
				} else {
					memory.WriteU8(c.S2 + 127u, (byte)c.V1);
					c.A0 = 1650u;
					c.RA = 2149378208u;
					PlaySfxPositional_are(c, m);
					c.V0 = 1u;
					memory.WriteU8(c.S2 + 126u, (byte)c.V0);
				}
			}
			// A0 and A1 are the steps applied to the record's points. Growing uses A0 = 1 and A1 =
			// +127 & 1; shrinking uses A0 = -1 and A1 = -(+127 & 1). At +127 = 58 while shrinking,
			// this gives A0 = -1 and A1 = 0.
			c.V0 = memory.ReadU8(c.S2 + 126u);
			if (c.V0 == 0u) {
				c.A0 = 4294967295u;
			} else {
				c.A0 = 4294967295u;
				c.V0 = memory.ReadU8(c.S2 + 127u);
				c.V0 = c.V0 & 1u;
				c.A1 = 0u - c.V0;
				goto L18;
			}
			c.V0 = memory.ReadU8(c.S2 + 127u);
			c.A0 = 1u;
			c.A1 = c.V0 & 1u;
			L18:
			c.A2 = memory.ReadU32(c.S2 + 128u);
			c.V0 = memory.ReadU16(c.A2 + 8u);
			c.V1 = memory.ReadU16(c.A2 + 20u);
			c.V0 = c.V0 - c.A0;
			memory.WriteU16(c.A2 + 8u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.A2 + 32u);
			c.V1 = c.A0 + c.V1;
			memory.WriteU16(c.A2 + 20u, (ushort)c.V1);
			c.V1 = memory.ReadU16(c.A2 + 44u);
			c.V0 = c.V0 - c.A0;
			memory.WriteU16(c.A2 + 32u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.A2 + 10u);
			c.V1 = c.A0 + c.V1;
			memory.WriteU16(c.A2 + 44u, (ushort)c.V1);
			c.V1 = memory.ReadU16(c.A2 + 22u);
			c.V0 = c.V0 - c.A1;
			memory.WriteU16(c.A2 + 10u, (ushort)c.V0);
			c.V0 = memory.ReadU16(c.A2 + 34u);
			c.V1 = c.V1 - c.A1;
			memory.WriteU16(c.A2 + 22u, (ushort)c.V1);
			c.V1 = memory.ReadU16(c.A2 + 46u);
			c.V0 = c.A1 + c.V0;
			c.V1 = c.A1 + c.V1;
			memory.WriteU16(c.A2 + 34u, (ushort)c.V0);
			memory.WriteU16(c.A2 + 46u, (ushort)c.V1);
			// +127 is written into all twelve byte fields of the record.
			c.V0 = memory.ReadU8(c.S2 + 127u);
			memory.WriteU8(c.A2 + 40u, (byte)c.V0);
			memory.WriteU8(c.A2 + 28u, (byte)c.V0);
			memory.WriteU8(c.A2 + 16u, (byte)c.V0);
			memory.WriteU8(c.A2 + 4u, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 127u);
			memory.WriteU8(c.A2 + 41u, (byte)c.V0);
			memory.WriteU8(c.A2 + 29u, (byte)c.V0);
			memory.WriteU8(c.A2 + 17u, (byte)c.V0);
			memory.WriteU8(c.A2 + 5u, (byte)c.V0);
			c.V0 = memory.ReadU8(c.S2 + 127u);
			memory.WriteU8(c.A2 + 42u, (byte)c.V0);
			memory.WriteU8(c.A2 + 30u, (byte)c.V0);
			memory.WriteU8(c.A2 + 18u, (byte)c.V0);
			memory.WriteU8(c.A2 + 6u, (byte)c.V0);
			// When +127 has counted back down to 0, the entity destroys itself at L19.
			c.V0 = memory.ReadU8(c.S2 + 127u);
			if (c.V0 != 0u) {
				goto L22;
			}
			L19:
			c.A0 = c.S2;
			c.RA = 2149378464u;
			DestroyEntity_are(c, m);
			goto L22;
			// Refreshes the twelve record bytes from +127 without moving any points.
			L20:
			c.A2 = memory.ReadU32(c.S2 + 128u);
			c.V0 = memory.ReadU8(c.S2 + 127u);
			memory.WriteU8(c.A2 + 40u, (byte)c.V0);
			memory.WriteU8(c.A2 + 28u, (byte)c.V0);
			memory.WriteU8(c.A2 + 16u, (byte)c.V0);
			memory.WriteU8(c.A2 + 4u, (byte)c.V0);
			memory.WriteU8(c.A2 + 41u, (byte)c.V0);
			memory.WriteU8(c.A2 + 29u, (byte)c.V0);
			memory.WriteU8(c.A2 + 17u, (byte)c.V0);
			memory.WriteU8(c.A2 + 5u, (byte)c.V0);
			memory.WriteU8(c.A2 + 42u, (byte)c.V0);
			memory.WriteU8(c.A2 + 30u, (byte)c.V0);
			memory.WriteU8(c.A2 + 18u, (byte)c.V0);
			memory.WriteU8(c.A2 + 6u, (byte)c.V0);
			goto L22;
			// When the Dispatcher call with base+10376 returns 0, +30 increases by 16.
			L21:
			c.A0 = 2149056512u;
			c.A0 = c.A0 + 10376u;
			c.RA = 2149378552u;
			Dispatcher.Call(c, m, 2149302012u);
			if (c.V0 == 0u) {
				c.V0 = memory.ReadU16(c.S2 + 30u);
				c.V0 = c.V0 + 16u;
				memory.WriteU16(c.S2 + 30u, (ushort)c.V0);
			}
		}
		// If +20 differs from the value saved in +125 at entry, +2 shifts by 16: a change to
		// nonzero subtracts 16 and a change to 0 adds 16, so 200 becomes 184 when +20 goes from 0
		// to 1.
		L22:
		c.V1 = memory.ReadU16(c.S2 + 20u);
		c.V0 = memory.ReadU8(c.S2 + 125u);
		if (c.V1 != c.V0) {
			if (c.V1 != 0u) {
				c.V0 = memory.ReadU16(c.S2 + 2u);
				c.V0 = c.V0 - 16u;
			} else {
				c.V0 = memory.ReadU16(c.S2 + 2u);
				c.V0 = c.V0 + 16u;
			}
			memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
		}
		c.V0 = memory.ReadU16(c.S2 + 86u);
		// Subtracting 29 and comparing unsigned accepts only +86 values 29 to 33, since smaller
		// values wrap to large numbers.
		c.V0 = c.V0 - 29u;
		c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = 18u;
		} else {
			c.V0 = 18u;
			c.V0 = memory.ReadU8(c.S2 + 86u);
			c.V0 = c.V0 - 29u;
			// The index times 4 selects a table row. +86 = 31 gives offset 8, filling +70 and +71
			// from the bytes at base+10648 and base+10650, and +16 and +18 from the halfwords at
			// base+10628 and base+10630.
			c.V1 = c.V0 & 255u;
			c.V1 = c.V1 << 2;
			c.At = 2149056512u;
			c.At = c.At + c.V1;
			c.V0 = memory.ReadU8(c.At + 10640u);
			memory.WriteU8(c.S2 + 70u, (byte)c.V0);
			c.At = 2149056512u;
			c.At = c.At + c.V1;
			c.V0 = memory.ReadU8(c.At + 10642u);
			memory.WriteU8(c.S2 + 71u, (byte)c.V0);
			c.At = 2149056512u;
			c.At = c.At + c.V1;
			c.V0 = memory.ReadU16(c.At + 10620u);
			memory.WriteU16(c.S2 + 16u, (ushort)c.V0);
			c.At = 2149056512u;
			c.At = c.At + c.V1;
			c.V0 = memory.ReadU16(c.At + 10622u);
			memory.WriteU16(c.S2 + 18u, (ushort)c.V0);
			goto L23;
		}
		// Any other +86 gets 18 and 24 in +70 and +71, with +16 and +18 zeroed.
		memory.WriteU8(c.S2 + 70u, (byte)c.V0);
		c.V0 = 24u;
		memory.WriteU8(c.S2 + 71u, (byte)c.V0);
		memory.WriteU16(c.S2 + 16u, (ushort)0u);
		memory.WriteU16(c.S2 + 18u, (ushort)0u);
		// Reloads the registers from the slots written at entry and releases the 112-byte frame.
		L23:
		c.RA = memory.ReadU32(c.SP + 104u);
		c.S5 = memory.ReadU32(c.SP + 100u);
		c.S4 = memory.ReadU32(c.SP + 96u);
		c.S3 = memory.ReadU32(c.SP + 92u);
		c.S2 = memory.ReadU32(c.SP + 88u);
		c.S1 = memory.ReadU32(c.SP + 84u);
		c.S0 = memory.ReadU32(c.SP + 80u);
		c.SP = c.SP + 112u;
		return;
		// From here to L37 the entity pointer is S1. This block initializes from base+3096,
		// creates child id 65 into S1+188 and sets bits 0x30 in +24.
		L24:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 3096u;
		c.RA = 2149379696u;
		InitializeEntity_are(c, m);
		c.A0 = 65u;
		c.A1 = c.S1;
		c.A2 = c.S1 + 188u;
		c.RA = 2149379712u;
		CreateEntityFromEntity_are(c, m);
		c.V0 = memory.ReadU8(c.S1 + 24u);
		c.V0 = c.V0 | 48u;
		memory.WriteU8(c.S1 + 24u, (byte)c.V0);
		goto L37;
		// Advances +44 by one when the Dispatcher call with base+11132 returns bit 0 set.
		L25:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11132u;
		c.RA = 2149379748u;
		Dispatcher.Call(c, m, 2149302012u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			goto L37;
		}
		c.V0 = memory.ReadU16(c.S1 + 44u);
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
		goto L37;
		// Animates with base+11112 and faces the player. Once the player is within 112 units in X,
		// +8 gets 0x20000 signed by +20, +12 a negative value, +124, +80 and +82 are cleared, and
		// the step becomes 3.
		L26:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11112u;
		c.A1 = c.S1;
		c.RA = 2149379796u;
		AnimateEntity_are(c, m);
		c.RA = 2149379804u;
		GetSideToPlayer_are(c, m);
		c.V0 = c.V0 & 1u;
		c.V0 = c.V0 ^ 1u;
		memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
		c.RA = 2149379820u;
		GetDistanceToPlayerX_are(c, m);
		c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
		if (c.V0 == 0u) {
			goto L37;
		}
		c.V0 = memory.ReadU16(c.S1 + 20u);
		if (c.V0 != 0u) {
			c.V0 = 131072u;
		} else {
			c.V0 = 131072u;
			c.V0 = 4294836224u;
		}
		memory.WriteU32(c.S1 + 8u, c.V0);
		c.V0 = 4294934528u;
		memory.WriteU32(c.S1 + 12u, c.V0);
		c.V0 = 3u;
		memory.WriteU8(c.S1 + 124u, (byte)0u);
		memory.WriteU16(c.S1 + 80u, (ushort)0u);
		memory.WriteU16(c.S1 + 82u, (ushort)0u);
		memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
		goto L37;
		// With +12 at 0 and +124 set, the entity animates with base+11124, and
		// UnkCollisionFunc2_are's result is kept in S0 for the checks at L29.
		L27:
		c.V0 = memory.ReadU32(c.S1 + 12u);
		if (c.V0 == 0u) {
			c.V0 = memory.ReadU8(c.S1 + 124u);
			if (c.V0 != 0u) {
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 11124u;
				c.A1 = c.S1;
				c.RA = 2149379936u;
				AnimateEntity_are(c, m);
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 11148u;
				c.RA = 2149379952u;
				UnkCollisionFunc2_are(c, m);
				// +125 counts calls. Each time its low two bits are 0 (every fourth call), an
				// explosion is spawned with stack arguments 16, 3 and -2 for a nonzero +20 or 2
				// for zero, and the counter restarts at 0.
				c.V1 = memory.ReadU8(c.S1 + 125u);
				c.V1 = c.V1 + 1u;
				memory.WriteU8(c.S1 + 125u, (byte)c.V1);
				c.V1 = memory.ReadU8(c.S1 + 125u);
				c.V1 = c.V1 & 3u;
				if (c.V1 != 0u) {
					c.S0 = c.V0;
				} else {
					c.S0 = c.V0;
					c.V0 = memory.ReadU16(c.S1 + 20u);
					if (c.V0 == 0u) {
						c.A0 = c.S1;
					} else {
						c.A0 = c.S1;
						c.A1 = 1u;
						c.A2 = 1u;
						c.A3 = 0u;
						c.V0 = 16u;
						memory.WriteU32(c.SP + 16u, c.V0);
						c.V0 = 3u;
						memory.WriteU32(c.SP + 20u, c.V0);
						c.V0 = 4294967294u;
						goto L28;
					}
					c.A1 = 1u;
					c.A2 = 1u;
					c.A3 = 0u;
					c.V0 = 16u;
					memory.WriteU32(c.SP + 16u, c.V0);
					c.V0 = 3u;
					memory.WriteU32(c.SP + 20u, c.V0);
					c.V0 = 2u;
					L28:
					memory.WriteU32(c.SP + 24u, c.V0);
					c.RA = 2149380080u;
					EntityExplosionVariantsSpawner_are(c, m);
					memory.WriteU8(c.S1 + 125u, (byte)0u);
				}
				c.RA = 2149380092u;
				// A random value with low 5 bits of 0 clears +124 and sets +12 to -0x20000.
				// Otherwise, a player within 64 units in X clears +80, +82 and +46 and switches to
				// step 4.
				Random_are(c, m);
				c.V0 = c.V0 & 31u;
				if (c.V0 != 0u) {
					c.V0 = 4294836224u;
				} else {
					c.V0 = 4294836224u;
					memory.WriteU8(c.S1 + 124u, (byte)0u);
					memory.WriteU32(c.S1 + 12u, c.V0);
					goto L29;
				}
				c.RA = 2149380124u;
				GetDistanceToPlayerX_are(c, m);
				c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
				if (c.V0 == 0u) {
					c.V0 = 4u;
				} else {
					c.V0 = 4u;
					memory.WriteU16(c.S1 + 80u, (ushort)0u);
					memory.WriteU16(c.S1 + 82u, (ushort)0u);
					memory.WriteU16(c.S1 + 46u, (ushort)0u);
					memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
				}
				L29:
				c.V0 = c.S0 & 128u;
				if (c.V0 == 0u) {
					c.V0 = c.S0 & 15u;
					goto L37;
				}
				c.V0 = c.S0 & 15u;
				if (c.V0 == 0u) {
					c.V0 = 4u;
				} else {
					c.V0 = 4u;
					c.V0 = memory.ReadU16(c.S1 + 20u);
					c.V0 = c.V0 ^ 1u;
					memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
					c.V0 = 4u;
				}
				memory.WriteU16(c.S1 + 80u, (ushort)0u);
				memory.WriteU16(c.S1 + 82u, (ushort)0u);
				goto L32;
			}
		}
		// Otherwise, once the Dispatcher call with base+11132 reports bit 0, +8 gets 0x20000
		// signed by +20 and +124 is set, which lets the branch above run on later calls.
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11132u;
		c.RA = 2149380220u;
		Dispatcher.Call(c, m, 2149302012u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			goto L37;
		}
		c.V0 = memory.ReadU16(c.S1 + 20u);
		if (c.V0 != 0u) {
			c.V0 = 131072u;
		} else {
			c.V0 = 131072u;
			c.V0 = 4294836224u;
		}
		memory.WriteU32(c.S1 + 8u, c.V0);
		c.V0 = 1u;
		memory.WriteU8(c.S1 + 124u, (byte)c.V0);
		goto L37;
		// On the step's first call (+46 = 0), +8 gets 0x20000 signed by +20, and a random bit
		// picks one of two setups, each with its own +12 value and sound (1610 or 1609).
		L30:
		c.V0 = memory.ReadU16(c.S1 + 46u);
		if (c.V0 == 0u) {
			c.V0 = memory.ReadU16(c.S1 + 20u);
			if (c.V0 != 0u) {
				c.V0 = 131072u;
			} else {
				c.V0 = 131072u;
				c.V0 = 4294836224u;
			}
			memory.WriteU32(c.S1 + 8u, c.V0);
			c.RA = 2149380312u;
			Random_are(c, m);
			c.V0 = c.V0 & 1u;
			if (c.V0 == 0u) {
				c.V0 = 4294705152u;
			} else {
				c.V0 = 4294705152u;
				c.V1 = memory.ReadU32(c.S1 + 8u);
				c.V0 = c.V0 | 32768u;
				// The +3 bias on negative values makes the shift by 2 divide +8 by 4 rounding
				// toward zero: -0x20000 becomes -0x8000.
				if ((int)c.V1 >= 0) {
					memory.WriteU32(c.S1 + 12u, c.V0);
				} else {
					memory.WriteU32(c.S1 + 12u, c.V0);
					c.V1 = c.V1 + 3u;
				}
				c.V0 = (uint)((int)c.V1 >> 2);
				memory.WriteU32(c.S1 + 8u, c.V0);
				c.A0 = 1610u;
				goto L31;
			}
			c.V0 = 4294508544u;
			memory.WriteU32(c.S1 + 12u, c.V0);
			c.A0 = 1609u;
			L31:
			c.RA = 2149380380u;
			PlaySfxPositional_are(c, m);
			c.V0 = memory.ReadU16(c.S1 + 46u);
			memory.WriteU8(c.S1 + 132u, (byte)0u);
			c.V0 = c.V0 + 1u;
			memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
		}
		c.V0 = memory.ReadU32(c.S1 + 8u);
		// The probe uses +2 plus 16 when +8 is positive, minus 16 when negative, and +2 unchanged
		// when +8 is 0.
		c.S2 = (uint)(short)memory.ReadU16(c.S1 + 2u);
		if ((int)c.V0 > 0) {
			c.S2 = c.S2 + 16u;
		}
		if ((int)c.V0 >= 0) {
			c.A2 = c.SP + 32u;
		} else {
			c.A2 = c.SP + 32u;
			c.S2 = c.S2 - 16u;
		}
		c.A0 = c.S2;
		c.A3 = 0u;
		c.S3 = 2147745792u;
		c.S3 = c.S3 - 14404u;
		c.S0 = (uint)(short)memory.ReadU16(c.S1 + 6u);
		c.V0 = memory.ReadU32(c.S3);
		c.A1 = c.S0;
		c.RA = 2149380464u;
		// A hit at +6 zeroes +8; while +12 is negative, a second probe at +6 minus 16 zeroes +12
		// on a hit.
		Dispatcher.Call(c, m, c.V0);
		c.V0 = memory.ReadU32(c.SP + 32u);
		c.V0 = c.V0 & 1u;
		if (c.V0 != 0u) {
			memory.WriteU32(c.S1 + 8u, 0u);
		}
		c.V0 = memory.ReadU32(c.S1 + 12u);
		if ((int)c.V0 >= 0) {
			c.A0 = c.S2;
		} else {
			c.A0 = c.S2;
			c.A1 = c.S0 - 16u;
			c.A2 = c.SP + 32u;
			c.V0 = memory.ReadU32(c.S3);
			c.A3 = 0u;
			c.RA = 2149380528u;
			Dispatcher.Call(c, m, c.V0);
			c.V0 = memory.ReadU32(c.SP + 32u);
			c.V0 = c.V0 & 1u;
			if (c.V0 != 0u) {
				memory.WriteU32(c.S1 + 12u, 0u);
			}
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11132u;
		c.RA = 2149380568u;
		// When the Dispatcher call with base+11132 reports bit 0, the step becomes 2 through L32,
		// which also clears +46.
		Dispatcher.Call(c, m, 2149302012u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			c.V0 = 2u;
			goto L33;
		}
		c.V0 = 2u;
		L32:
		memory.WriteU16(c.S1 + 46u, (ushort)0u);
		memory.WriteU16(c.S1 + 44u, (ushort)c.V0);
		goto L37;
		// +86 follows +12: below -4095 it is 7, from -4095 to 4096 it is 8, above 4096 it is 9.
		// Sound 1736 plays once per step, the first time +86 is set to 8, guarded by +132.
		L33:
		c.V0 = memory.ReadU32(c.S1 + 12u);
		if ((int)c.V0 >= 0) {
			c.V0 = (uint)((int)c.V0 < -4095 ? 1 : 0);
		} else {
			c.V0 = (uint)((int)c.V0 < -4095 ? 1 : 0);
			c.V0 = 7u;
			memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
			c.V0 = memory.ReadU32(c.S1 + 12u);
			c.V0 = (uint)((int)c.V0 < -4095 ? 1 : 0);
		}
		if (c.V0 != 0u) {
			c.V0 = 8u;
		} else {
			c.V0 = 8u;
			c.V1 = memory.ReadU8(c.S1 + 132u);
			if (c.V1 != 0u) {
				memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
			} else {
				memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
				c.A0 = 1736u;
				c.RA = 2149380660u;
				PlaySfxPositional_are(c, m);
				c.V0 = 1u;
				memory.WriteU8(c.S1 + 132u, (byte)c.V0);
			}
		}
		c.V0 = memory.ReadU32(c.S1 + 12u);
		c.V0 = (uint)((int)c.V0 < 4097 ? 1 : 0);
		if (c.V0 != 0u) {
			c.V0 = 9u;
			goto L37;
		}
		c.V0 = 9u;
		memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
		goto L37;
		// Plays 1738 and spawns up to six id-64 children, each with bits 0xC0000000 set in +52,
		// +86 = 10 + i, the parent's +20 and step 9. Each also gets a velocity pair from a table
		// with 8-byte rows at base+11156, its +8 negated when +20 is 0.
		L34:
		c.A0 = 1738u;
		c.RA = 2149380704u;
		PlaySfxPositional_are(c, m);
		c.S3 = 0u;
		c.S4 = 2148007936u;
		c.S4 = c.S4 - 10152u;
		c.S2 = 0u;
		while (true) {
			Interrupts.Poll(c, m);
			c.A0 = c.S4;
			c.A1 = c.S4 + 6016u;
			c.RA = 2149380732u;
			AllocEntity_are(c, m);
			c.S0 = c.V0;
			if (c.S0 != 0u) {
				c.A0 = c.S0;
				c.RA = 2149380752u;
				DestroyEntity_are(c, m);
				c.A0 = 64u;
				c.A1 = c.S1;
				c.A2 = c.S0;
				c.RA = 2149380768u;
				MakeEntityFromId_are(c, m);
				c.V0 = memory.ReadU32(c.S0 + 52u);
				c.V1 = 3221225472u;
				c.V0 = c.V0 | c.V1;
				memory.WriteU32(c.S0 + 52u, c.V0);
				c.V1 = memory.ReadU16(c.S1 + 20u);
				c.V0 = c.S3 + 10u;
				memory.WriteU16(c.S0 + 86u, (ushort)c.V0);
				memory.WriteU16(c.S0 + 20u, (ushort)c.V1);
				c.V0 = memory.ReadU16(c.S1 + 20u);
				if (c.V0 != 0u) {
					c.At = 2149056512u;
					c.At = c.At + c.S2;
					c.V0 = memory.ReadU32(c.At + 11156u);
					memory.WriteU32(c.S0 + 8u, c.V0);
				} else {
					c.At = 2149056512u;
					c.At = c.At + c.S2;
					c.V0 = memory.ReadU32(c.At + 11156u);
					c.V0 = 0u - c.V0;
					memory.WriteU32(c.S0 + 8u, c.V0);
				}
				c.At = 2149056512u;
				c.At = c.At + c.S2;
				c.V1 = memory.ReadU32(c.At + 11160u);
				c.V0 = 9u;
				memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
				memory.WriteU32(c.S0 + 12u, c.V1);
			}
			c.S3 = c.S3 + 1u;
			c.V0 = (uint)((int)c.S3 < 6 ? 1 : 0);
			if (c.V0 == 0u) {
				break;
			}
			c.S2 = c.S2 + 8u;
		}
		c.S2 = c.S2 + 8u;
		// Only the last child from the loop gets bit 4 of +25, and only if that last allocation
		// succeeded.
		if (c.S0 != 0u) {
			c.V0 = memory.ReadU8(c.S0 + 25u);
			c.V0 = c.V0 | 4u;
			memory.WriteU8(c.S0 + 25u, (byte)c.V0);
		}
		// One more child, id 2 with +48 = 1, is created. This entity's +52 is then overwritten, +8
		// and +25 are cleared, +44 returns to 0, and +40 gets a fixed address.
		c.A0 = 2148007936u;
		c.A0 = c.A0 - 10152u;
		c.A1 = c.A0 + 6016u;
		c.RA = 2149380940u;
		AllocEntity_are(c, m);
		c.S0 = c.V0;
		if (c.S0 == 0u) {
			c.V0 = 134217728u;
		} else {
			c.V0 = 134217728u;
			c.A0 = c.S0;
			c.RA = 2149380960u;
			DestroyEntity_are(c, m);
			c.A0 = 2u;
			c.A1 = c.S1;
			c.A2 = c.S0;
			c.RA = 2149380976u;
			CreateEntityFromEntity_are(c, m);
			c.V0 = 1u;
			memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
			c.V0 = 134217728u;
		}
		memory.WriteU32(c.S1 + 52u, c.V0);
		c.V0 = 16u;
		memory.WriteU16(c.S1 + 124u, (ushort)c.V0);
		c.V0 = 32767u;
		memory.WriteU16(c.S1 + 62u, (ushort)c.V0);
		c.V0 = 66u;
		memory.WriteU16(c.S1 + 38u, (ushort)c.V0);
		c.V0 = 2149384192u;
		c.V0 = c.V0 - 2356u;
		memory.WriteU32(c.S1 + 8u, 0u);
		memory.WriteU8(c.S1 + 25u, (byte)0u);
		memory.WriteU16(c.S1 + 44u, (ushort)0u);
		memory.WriteU32(c.S1 + 40u, c.V0);
		goto L37;
		// Moves, then adds 256 to +30 and 0x4000 to the +12 word on each call.
		L35:
		c.RA = 2149381052u;
		MoveEntity_are(c, m);
		c.V0 = memory.ReadU16(c.S1 + 30u);
		c.V1 = memory.ReadU32(c.S1 + 12u);
		c.V0 = c.V0 + 256u;
		c.V1 = c.V1 + 16384u;
		memory.WriteU16(c.S1 + 30u, (ushort)c.V0);
		memory.WriteU32(c.S1 + 12u, c.V1);
		goto L37;
		// Bit 0x80 of a halfword at a fixed address raises +86 by one only on the call where that
		// bit first reads set, with +48 as the held marker. On the following calls while the bit
		// stays set, the 0x20 check below is skipped.
		L36:
		c.V0 = 2148073472u;
		c.V0 = memory.ReadU16(c.V0 + 29840u);
		c.V0 = c.V0 & 128u;
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU16(c.S1 + 48u);
			if (c.V0 != 0u) {
				goto L37;
			}
			c.V0 = memory.ReadU16(c.S1 + 86u);
			c.V1 = memory.ReadU16(c.S1 + 48u);
			c.V0 = c.V0 + 1u;
			c.V1 = c.V1 | 1u;
			memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
			memory.WriteU16(c.S1 + 48u, (ushort)c.V1);
		} else {
			memory.WriteU16(c.S1 + 48u, (ushort)0u);
		}
		// Bit 0x20 lowers +86 by one the same way, using +46 as its held marker.
		c.V0 = 2148073472u;
		c.V0 = memory.ReadU16(c.V0 + 29840u);
		c.V0 = c.V0 & 32u;
		if (c.V0 != 0u) {
			c.V0 = memory.ReadU16(c.S1 + 46u);
			if (c.V0 == 0u) {
				c.V0 = memory.ReadU16(c.S1 + 86u);
				c.V1 = memory.ReadU16(c.S1 + 46u);
				c.V0 = c.V0 - 1u;
				c.V1 = c.V1 | 1u;
				memory.WriteU16(c.S1 + 86u, (ushort)c.V0);
				memory.WriteU16(c.S1 + 46u, (ushort)c.V1);
			}
		} else {
			memory.WriteU16(c.S1 + 46u, (ushort)0u);
		}
		// Reloads S0–S4 and RA from SP+72..92 and releases a 96-byte frame.
		L37:
		c.RA = memory.ReadU32(c.SP + 92u);
		c.S4 = memory.ReadU32(c.SP + 88u);
		c.S3 = memory.ReadU32(c.SP + 84u);
		c.S2 = memory.ReadU32(c.SP + 80u);
		c.S1 = memory.ReadU32(c.SP + 76u);
		c.S0 = memory.ReadU32(c.SP + 72u);
		c.SP = c.SP + 96u;
		return;
		// From here on the entity pointer is S0. Initialization from base+3120 sets +86 to 16. Bit
		// 0 of +48 selects step 2 with +20 = 1, +8 = 320 and +12 = 160, otherwise step 1; a
		// nonzero signed +124 then replaces the step with 3.
		L38:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 3120u;
		c.RA = 2149382004u;
		InitializeEntity_are(c, m);
		c.V0 = memory.ReadU16(c.S0 + 48u);
		c.V1 = 16u;
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			memory.WriteU16(c.S0 + 86u, (ushort)c.V1);
		} else {
			memory.WriteU16(c.S0 + 86u, (ushort)c.V1);
			c.V0 = 1u;
			memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
			c.V0 = 320u;
			memory.WriteU32(c.S0 + 8u, c.V0);
			c.V0 = 160u;
			memory.WriteU32(c.S0 + 12u, c.V0);
			c.V0 = 2u;
			goto L39;
		}
		c.V0 = 1u;
		L39:
		memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
		c.V0 = (uint)(short)memory.ReadU16(c.S0 + 124u);
		goto L41;
		// Animates with base+11260 and switches to step 3 when the player is within 96 in X and 64
		// in Y.
		L40:
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11260u;
		c.A1 = c.S0;
		c.RA = 2149382092u;
		AnimateEntity_are(c, m);
		c.RA = 2149382100u;
		UpdateFacingDirection_are(c, m);
		c.RA = 2149382108u;
		GetDistanceToPlayerX_are(c, m);
		c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
		if (c.V0 == 0u) {
			goto L50;
		}
		c.RA = 2149382128u;
		GetDistanceToPlayerY_are(c, m);
		c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
		L41:
		if (c.V0 == 0u) {
			c.V0 = 3u;
			goto L50;
		}
		c.V0 = 3u;
		memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
		goto L50;
		// Clears +36 and applies the velocity.
		L42:
		memory.WriteU16(c.S0 + 36u, (ushort)0u);
		c.RA = 2149382156u;
		MoveEntity_are(c, m);
		goto L50;
		// Picks a move index A0 from 0 to 4. A nonzero +68 below 4 forces 2; otherwise a random
		// 0–7 value and the unsigned X distance choose it, and L46 loads the velocity.
		L43:
		c.RA = 2149382172u;
		UpdateFacingDirection_are(c, m);
		c.V0 = memory.ReadU16(c.S0 + 68u);
		if (c.V0 == 0u) {
			c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
			goto L45;
		}
		c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
		if (c.V0 == 0u) {
			goto L45;
		}
		L44:
		Interrupts.Poll(c, m);
		c.A0 = 2u;
		goto L46;
		L45:
		c.RA = 2149382212u;
		Random_are(c, m);
		c.S1 = c.V0 & 7u;
		c.RA = 2149382220u;
		GetDistanceToPlayerX_are(c, m);
		c.A1 = c.V0;
		// Under 80 units: random 2 gives 2, 0 or 1 gives 3, 3 gives 1, and 4 to 7 gives 0.
		c.V0 = (uint)(c.A1 < 80u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V1 = c.S1 & 255u;
		} else {
			c.V1 = c.S1 & 255u;
			c.V0 = 2u;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
				goto L44;
			}
			c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
			if (c.V0 != 0u) {
				c.V0 = 3u;
			} else {
				c.V0 = 3u;
				if (c.V1 == c.V0) {
					c.A0 = 1u;
					goto L46;
				}
				c.A0 = 1u;
				c.A0 = 0u;
				goto L46;
			}
			if ((int)c.V1 < 0) {
				c.A0 = 0u;
				goto L46;
			}
			c.A0 = 0u;
			c.A0 = 3u;
			goto L46;
		}
		// From 80 to 127: 1 gives 2, 0 gives 3, 2 gives 0, and 3 to 7 give 1 when +20 equals the
		// halfword at a fixed address, else 0. At 128 or more the index is 4.
		c.V0 = (uint)(c.A1 < 128u ? 1 : 0);
		if (c.V0 == 0u) {
			c.V0 = 1u;
		} else {
			c.V0 = 1u;
			if (c.V1 == c.V0) {
				c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
				goto L44;
			}
			c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
			if (c.V0 != 0u) {
				if (c.V1 == 0u) {
					c.A0 = 3u;
					goto L46;
				}
				c.A0 = 3u;
			} else {
				c.V0 = 2u;
				if (c.V1 == c.V0) {
					c.A0 = 0u;
					goto L46;
				}
				c.A0 = 0u;
			}
			c.V0 = memory.ReadU16(c.S0 + 20u);
			c.V1 = 2147942400u;
			c.V1 = memory.ReadU16(c.V1 + 13292u);
			c.V0 = c.V0 ^ c.V1;
			c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
			c.A0 = c.V0;
			goto L46;
		}
		c.A0 = 4u;
		// +8 comes from a 32-bit table at base+11220, negated when +20 is 0, and +12 from the
		// table at base+11240; A0 = 3 reads offset 12 of each.
		L46:
		c.V0 = c.A0 << 2;
		c.V1 = memory.ReadU16(c.S0 + 20u);
		c.At = 2149056512u;
		c.At = c.At + c.V0;
		c.A1 = memory.ReadU32(c.At + 11220u);
		if (c.V1 == 0u) {
			c.V0 = 0u - c.A1;
		} else {
			c.V0 = 0u - c.A1;
			memory.WriteU32(c.S0 + 8u, c.V0);
			goto L47;
		}
		memory.WriteU32(c.S0 + 8u, c.A1);
		L47:
		c.V1 = c.A0 & 255u;
		c.V0 = c.V1 << 2;
		c.At = 2149056512u;
		c.At = c.At + c.V0;
		c.V0 = memory.ReadU32(c.At + 11240u);
		memory.WriteU32(c.S0 + 12u, c.V0);
		c.V0 = 1u;
		// Index 1 plays sound 1728, indices 0 and 2 play 1729, and the others play nothing; the
		// step then advances by one.
		if (c.V1 == c.V0) {
			c.A0 = 1728u;
		} else {
			c.A0 = 1728u;
			if (c.V1 == 0u) {
				c.A0 = 1729u;
			} else {
				c.A0 = 1729u;
				c.V0 = 2u;
				if (c.V1 != c.V0) {
					goto L48;
				}
			}
		}
		c.RA = 2149382488u;
		PlaySfxPositional_are(c, m);
		L48:
		c.V0 = memory.ReadU16(c.S0 + 44u);
		c.V0 = c.V0 + 1u;
		memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
		goto L50;
		// +86 follows +12 through a biased unsigned test: -16383 to 16383 gives 19, 16384 or more
		// gives 18, and -16384 or less gives 20.
		L49:
		c.V1 = memory.ReadU32(c.S0 + 12u);
		c.V0 = c.V1 + 16383u;
		c.V0 = (uint)(c.V0 < 32767u ? 1 : 0);
		if (c.V0 != 0u) {
			c.A0 = 19u;
		} else if ((int)c.V1 >= 0) {
			c.A0 = 18u;
		} else {
			c.A0 = 18u;
			c.A0 = 20u;
		}
		memory.WriteU16(c.S0 + 86u, (ushort)c.A0);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11272u;
		c.RA = 2149382572u;
		// Bit 0 from the Dispatcher call with base+11272 switches to step 3; the two
		// field-collision checks below run on every call either way.
		Dispatcher.Call(c, m, 2149302012u);
		c.V0 = c.V0 & 1u;
		if (c.V0 == 0u) {
			c.V0 = 3u;
		} else {
			c.V0 = 3u;
			memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
		}
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11288u;
		c.A1 = 3u;
		c.RA = 2149382604u;
		CheckFieldCollisionY_are(c, m);
		c.A0 = 2149056512u;
		c.A0 = c.A0 + 11300u;
		c.A1 = 2u;
		c.RA = 2149382620u;
		CheckFieldCollision_are(c, m);
		// Reloads S0, S1 and RA and releases a 40-byte frame.
		L50:
		c.RA = memory.ReadU32(c.SP + 32u);
		c.S1 = memory.ReadU32(c.SP + 28u);
		c.S0 = memory.ReadU32(c.SP + 24u);
		c.SP = c.SP + 40u;
	}
}
