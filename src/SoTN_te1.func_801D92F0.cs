/*
 * Five entity handlers, each taking an entity base address in A0 and branching on the halfword at
 * +44 as a state number. Each one saves the callee-saved registers it uses in a frame on the
 * emulated stack and keeps the entity pointer in an S register so it survives the calls it makes.
 * All of them restore registers at one shared exit. The first spawns a child that stores its
 * parent's address at +136, and the second reads a parent pointer from +136 in the same way. The
 * others spawn groups of entities through TE1_AllocEntity and TE1_CreateEntityFromEntity, set
 * their fields, and later reset or destroy themselves.
 */
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
	public static partial class SoTN_te1 {

/// <summary>
/// Handler for the entity at A0. State 0 sets it up and spawns a linked child of type 88. State 1
/// advances it, probes a callback and may replace the entity with a marked copy of itself. State 2
/// spawns three entities at table offsets and animates until done. Other states return.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D92F0(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
				// Builds an 80-byte frame: S0 to S4 and RA are saved at SP+56 to SP+76, and SP+16
				// is a buffer that the state 1 callback writes into.
				c.SP = c.SP - 80u;
				mem.WriteU32(c.SP + 60, c.S1);
				c.S1 = c.A0;
				mem.WriteU32(c.SP + 76, c.RA);
				mem.WriteU32(c.SP + 72, c.S4);
				mem.WriteU32(c.SP + 68, c.S3);
				mem.WriteU32(c.SP + 64, c.S2);
				mem.WriteU32(c.SP + 56, c.S0);
				// Dispatch on +44: 1 falls through to the update code after this if-else, 0
				// initializes, 2 jumps to L1, and any other value exits through L3.
				c.A0 = mem.ReadU16(c.S1 + 44);
				c.V1 = 1;
				if (c.A0 == c.V1) {
					c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
				}
				else {
					c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
					if (c.V0 != 0) {
						if (c.A0 != 0) {
							goto L3;
						}
					}
					else {
						c.V0 = 2;
						if (c.A0 != c.V0) {
							goto L3;
						}
						goto L1;
					}
					// State 0 setup; this code never writes +44 itself.
					c.A0 = 2149056512;
					c.A0 = c.A0 + 3236;
					c.RA = 2149421916;
					TE1_InitializeEntity(c, m);
					c.V0 = 36;
					mem.WriteU16(c.S1 + 86, (ushort)c.V0);
					// TE1_AllocEntity searches the 6016 bytes starting at A0; state 2 passes the
					// same range.
					c.A0 = 2148007936;
					c.A0 = c.A0 - 11512;
					c.A1 = c.A0 + 6016;
					c.RA = 2149421940;
					TE1_AllocEntity(c, m);
					c.S0 = c.V0;
					// With no free slot the child is skipped, but the setup below still runs.
					if (c.S0 == 0) {
						c.A0 = 88;
					}
					else {
						c.A0 = 88;
						c.A1 = c.S0;
						c.RA = 2149421960;
						TE1_CreateEntityFromCurrentEntity(c, m);
						// The child stores this entity's address at +136 and gets this entity's
						// +36 plus one.
						mem.WriteU32(c.S0 + 136, c.S1);
						c.V0 = mem.ReadU16(c.S1 + 36);
						c.V0 = c.V0 + 1;
						mem.WriteU16(c.S0 + 36, (ushort)c.V0);
					}
					// The word at +8 becomes 0x20000 when +48 is nonzero and 0x10000 otherwise,
					// and +12 becomes 0xFFFE0000 (-0x20000). When +20 is zero, +8 is negated, so
					// +48 = 0 with +20 = 0 gives +8 = -0x10000.
					c.V0 = mem.ReadU16(c.S1 + 48);
					if (c.V0 != 0) {
						c.V0 = 131072;
					}
					else {
						c.V0 = 131072;
						c.V0 = 65536;
					}
					mem.WriteU32(c.S1 + 8, c.V0);
					c.V1 = mem.ReadU16(c.S1 + 20);
					c.V0 = 4294836224;
					if (c.V1 != 0) {
						mem.WriteU32(c.S1 + 12, c.V0);
						goto L3;
					}
					mem.WriteU32(c.S1 + 12, c.V0);
					c.V0 = mem.ReadU32(c.S1 + 8);
					c.V0 = 0 - c.V0;
					mem.WriteU32(c.S1 + 8, c.V0);
					goto L3;
				}
				// State 1: after func_801C3A98, each call adds 8192 to the word at +12 and 128 to
				// the halfword at +30.
				c.RA = 2149422048;
				func_801C3A98(c, m);
				c.V0 = mem.ReadU32(c.S1 + 12);
				c.V1 = 2147745792;
				c.V1 = mem.ReadU32(c.V1 - 14252);
				c.V0 = c.V0 + 8192;
				mem.WriteU32(c.S1 + 12, c.V0);
				c.V0 = mem.ReadU16(c.S1 + 30);
				// Bit 1 of the global word read above picks the value stored at +22: 566 when set,
				// 33126 when clear.
				c.V1 = c.V1 & 2;
				c.V0 = c.V0 + 128;
				if (c.V1 == 0) {
					mem.WriteU16(c.S1 + 30, (ushort)c.V0);
				}
				else {
					mem.WriteU16(c.S1 + 30, (ushort)c.V0);
					c.V0 = 566;
					goto L0;
				}
				c.V0 = 33126;
				L0:
				mem.WriteU16(c.S1 + 22, (ushort)c.V0);
				// Arguments for the callback whose address comes from a global: A0 and A1 are the
				// sign-extended halfwords at +2 and at +6 plus 4, A2 points at the frame buffer,
				// and A3 is 0. Bit 0 of the first word it writes there triggers the fixed-address
				// call with A0 = 2.
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
				c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14664);
				c.A1 = c.A1 + 4;
				c.RA = 2149422140;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = mem.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 1;
				if (c.V0 != 0) {
					c.A0 = 2;
					c.RA = 2149422168;
					Dispatcher.Call(c, m, 2149336440);
				}
				// If +60 is not 2 and the low two bits of the byte at +72 are nonzero, then +8 is
				// negated, +72 is cleared and 0x20000 is taken from +12 before a slot is sought.
				// If TE1_AllocEntity fails, these changes stay and the handler returns.
				c.V1 = mem.ReadU16(c.S1 + 60);
				c.V0 = 2;
				if (c.V1 != c.V0) {
					c.V0 = mem.ReadU8(c.S1 + 72);
					c.V0 = c.V0 & 3;
					if (c.V0 == 0) {
						c.V1 = 4294836224;
					}
					else {
						c.V1 = 4294836224;
						c.A0 = 2147942400;
						c.A0 = c.A0 + 14920;
						c.V0 = mem.ReadU32(c.S1 + 8);
						c.A1 = c.A0 + 3008;
						c.V0 = 0 - c.V0;
						mem.WriteU32(c.S1 + 8, c.V0);
						c.V0 = mem.ReadU32(c.S1 + 12);
						mem.WriteU8(c.S1 + 72, (byte)0);
						c.V0 = c.V0 + c.V1;
						mem.WriteU32(c.S1 + 12, c.V0);
						c.RA = 2149422248;
						TE1_AllocEntity(c, m);
						c.S0 = c.V0;
						if (c.S0 == 0) {
							goto L3;
						}
						c.A0 = c.S0;
						c.RA = 2149422268;
						// The new slot goes through TE1_DestroyEntity before the copy overwrites
						// it.
						TE1_DestroyEntity(c, m);
						c.A3 = c.S0;
						c.A2 = c.S1;
						c.T0 = c.S1 + 176;
						// Copies the entity 16 bytes per pass until the source reaches +176 (11
						// passes, 176 bytes), then copies 12 more bytes, 188 in all. At the break
						// A3 still points at the last block written, hence the extra 16 added
						// next.
						while (true) {
						Interrupts.Poll(c, m);
							c.V0 = mem.ReadU32(c.A2);
							c.V1 = mem.ReadU32(c.A2 + 4);
							c.A0 = mem.ReadU32(c.A2 + 8);
							c.A1 = mem.ReadU32(c.A2 + 12);
							mem.WriteU32(c.A3, c.V0);
							mem.WriteU32(c.A3 + 4, c.V1);
							mem.WriteU32(c.A3 + 8, c.A0);
							mem.WriteU32(c.A3 + 12, c.A1);
							c.A2 = c.A2 + 16;
							if (c.A2 == c.T0) {
								break;
							}
							c.A3 = c.A3 + 16;
						}
						c.A3 = c.A3 + 16;
						c.V0 = mem.ReadU32(c.A2);
						c.V1 = mem.ReadU32(c.A2 + 4);
						c.A0 = mem.ReadU32(c.A2 + 8);
						mem.WriteU32(c.A3, c.V0);
						mem.WriteU32(c.A3 + 4, c.V1);
						mem.WriteU32(c.A3 + 8, c.A0);
						// The copy is marked with +60 = 2, the value that the check above uses to
						// skip the copy path. It also gets fixed values at +66, +73, +88, +106,
						// +178 and +52, plus bit 2 set in its byte at +25.
						c.V0 = 2;
						mem.WriteU16(c.S0 + 60, (ushort)c.V0);
						c.V0 = 32768;
						mem.WriteU16(c.S0 + 66, (ushort)c.V0);
						c.V0 = 16;
						mem.WriteU8(c.S0 + 73, (byte)c.V0);
						c.V0 = 4;
						mem.WriteU16(c.S0 + 88, (ushort)c.V0);
						c.V0 = 1;
						mem.WriteU16(c.S0 + 106, (ushort)c.V0);
						c.V0 = mem.ReadU8(c.S0 + 25);
						c.V1 = 201326592;
						mem.WriteU16(c.S0 + 178, (ushort)0);
						mem.WriteU32(c.S0 + 52, c.V1);
						c.V0 = c.V0 | 4;
						mem.WriteU8(c.S0 + 25, (byte)c.V0);
						// A callback read from a global receives the copy in A0, and then the
						// original destroys itself at L2.
						c.V0 = 2147745792;
						c.V0 = mem.ReadU32(c.V0 - 14592);
						c.A0 = c.S0;
						c.RA = 2149422432;
						Dispatcher.Call(c, m, c.V0);
						goto L2;
					}
				}
				// When no copy is made, a nonzero byte at +72 still triggers the fixed-address
				// call with A0 = 2.
				c.V0 = mem.ReadU8(c.S1 + 72);
				if (c.V0 == 0) {
					goto L3;
				}
				c.A0 = 2;
				c.RA = 2149422464;
				Dispatcher.Call(c, m, 2149336440);
				goto L3;
				// State 2, with V1 still 1 from the dispatch: sub-state +46 of 0 sets up and
				// spawns, 1 only animates, and any other value returns.
				L1:
				c.V0 = mem.ReadU16(c.S1 + 46);
				if (c.V0 != 0) {
					if (c.V0 != c.V1) {
						goto L3;
					}
				}
				else {
					// +22 is 570, or 571 when +60 equals 2, because A0 still holds the state value
					// 2 here.
					c.V1 = mem.ReadU16(c.S1 + 60);
					c.V0 = 4294934557;
					mem.WriteU16(c.S1 + 84, (ushort)c.V0);
					c.V0 = 570;
					if (c.V1 != c.A0) {
						mem.WriteU16(c.S1 + 22, (ushort)c.V0);
					}
					else {
						mem.WriteU16(c.S1 + 22, (ushort)c.V0);
						c.V0 = 571;
						mem.WriteU16(c.S1 + 22, (ushort)c.V0);
					}
					c.S3 = 0;
					c.S4 = 2148007936;
					c.S4 = c.S4 - 11512;
					c.S2 = 0;
					c.V0 = 74;
					mem.WriteU16(c.S1 + 90, (ushort)c.V0);
					c.V0 = 1;
					mem.WriteU16(c.S1 + 86, (ushort)c.V0);
					c.V0 = 48;
					mem.WriteU8(c.S1 + 24, (byte)c.V0);
					c.V0 = 20;
					mem.WriteU8(c.S0 + 25, (byte)0);
					mem.WriteU8(c.S1 + 71, (byte)c.V0);
					mem.WriteU8(c.S1 + 70, (byte)c.V0);
					// Makes three attempts. S3 counts every attempt, whether or not a slot was
					// found, and S2 steps by 4 through halfword pairs at table base +11976. Child
					// n adds the pair at offset 4n to its +2 and +6.
					while (true) {
					Interrupts.Poll(c, m);
						c.A0 = c.S4;
						c.A1 = c.S4 + 6016;
						c.RA = 2149422604;
						TE1_AllocEntity(c, m);
						c.S0 = c.V0;
						if (c.S0 == 0) {
							c.S3 = c.S3 + 1;
						}
						else {
							c.S3 = c.S3 + 1;
							c.A0 = 2;
							c.A1 = c.S1;
							c.A2 = c.S0;
							c.RA = 2149422632;
							TE1_CreateEntityFromEntity(c, m);
							c.V0 = 1;
							mem.WriteU16(c.S0 + 48, (ushort)c.V0);
							c.V0 = mem.ReadU16(c.S0 + 2);
							c.At = 2149056512;
							c.At = c.At + c.S2;
							c.V1 = mem.ReadU16(c.At + 11976);
							c.V0 = c.V0 + c.V1;
							mem.WriteU16(c.S0 + 2, (ushort)c.V0);
							c.V0 = mem.ReadU16(c.S0 + 6);
							c.At = 2149056512;
							c.At = c.At + c.S2;
							c.V1 = mem.ReadU16(c.At + 11978);
							c.V0 = c.V0 + c.V1;
							mem.WriteU16(c.S0 + 6, (ushort)c.V0);
						}
						c.V0 = ((int)c.S3 < 3) ? 1u : 0u;
						if (c.V0 == 0) {
							break;
						}
						c.S2 = c.S2 + 4;
					}
					c.S2 = c.S2 + 4;
					c.A0 = 1623;
					c.RA = 2149422716;
					TE1_PlaySfxPositional(c, m);
					// Raising +46 to 1 stops this setup from running again on later calls.
					c.V0 = mem.ReadU16(c.S1 + 46);
					c.V0 = c.V0 + 1;
					mem.WriteU16(c.S1 + 46, (ushort)c.V0);
				}
				// Once the halfword at +80 is 6 or more (unsigned compare), +60 is cleared.
				c.V0 = mem.ReadU16(c.S1 + 80);
				c.V0 = (c.V0 < 6) ? 1u : 0u;
				if (c.V0 == 0) {
					mem.WriteU16(c.S1 + 60, (ushort)0);
				}
				c.A0 = 2149056512;
				c.A0 = c.A0 + 11924;
				c.A1 = c.S1;
				c.RA = 2149422772;
				// A zero result from TE1_AnimateEntity falls to L2 and destroys the entity; a
				// nonzero result keeps it.
				TE1_AnimateEntity(c, m);
				if (c.V0 != 0) {
					goto L3;
				}
				L2:
				c.A0 = c.S1;
				c.RA = 2149422788;
				TE1_DestroyEntity(c, m);
				L3:
				c.RA = mem.ReadU32(c.SP + 76);
				c.S4 = mem.ReadU32(c.SP + 72);
				c.S3 = mem.ReadU32(c.SP + 68);
				c.S2 = mem.ReadU32(c.SP + 64);
				c.S1 = mem.ReadU32(c.SP + 60);
				c.S0 = mem.ReadU32(c.SP + 56);
				c.SP = c.SP + 80;

		}

		/// <summary>
		/// Follower handler: state 0 initializes and then runs the state 1 body in the same call;
		/// other states return. Each update copies +2, +6 and +20 from the parent at +136 and then
		/// offsets the position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D96E8(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
				c.SP = c.SP - 24u;
				mem.WriteU32(c.SP + 16, c.S0);
				c.S0 = c.A0;
				mem.WriteU32(c.SP + 20, c.RA);
				c.V1 = mem.ReadU16(c.S0 + 44);
				if (c.V1 == 0) {
					c.V0 = 1;
				}
				else {
					c.V0 = 1;
					if (c.V1 != c.V0) {
						goto L2;
					}
					goto L0;
				}
				c.A0 = 2149056512;
				c.A0 = c.A0 + 3224;
				c.RA = 2149422888;
				TE1_InitializeEntity(c, m);
				L0:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 11460;
				c.A1 = c.S0;
				c.RA = 2149422904;
				TE1_AnimateEntity(c, m);
				c.A1 = mem.ReadU32(c.S0 + 136);
				c.V0 = mem.ReadU16(c.A1 + 20);
				mem.WriteU16(c.S0 + 20, (ushort)c.V0);
				c.V0 = mem.ReadU16(c.A1 + 2);
				mem.WriteU16(c.S0 + 2, (ushort)c.V0);
				c.A0 = mem.ReadU16(c.A1 + 6);
				mem.WriteU16(c.S0 + 6, (ushort)c.A0);
				// When the parent's signed +86 is 36, +6 becomes the parent's +6 minus 8 and the
				// handler returns without the +38 check below.
				c.V1 = (uint)(short)mem.ReadU16(c.A1 + 86);
				c.V0 = 36;
				if (c.V1 != c.V0) {
					c.V0 = c.A0 - 8;
				}
				else {
					c.V0 = c.A0 - 8;
					mem.WriteU16(c.S0 + 6, (ushort)c.V0);
					goto L2;
				}
				// Otherwise the parent's +86 indexes a byte table at base +12188, and that byte
				// doubled selects a pair of signed bytes at base +12164. For example, byte 3 uses
				// the pair at +12170. A zero byte also clears this entity's +86.
				c.At = 2149056512;
				c.At = c.At + c.V1;
				c.V1 = mem.ReadU8(c.At + 12188);
				c.A0 = 2149056512;
				c.A0 = c.A0 + 12164;
				if (c.V1 != 0) {
					c.V0 = c.V1 << 1;
				}
				else {
					c.V0 = c.V1 << 1;
					mem.WriteU16(c.S0 + 86, (ushort)0);
				}
				// The first signed byte is subtracted from +2 when the parent's +20 is nonzero and
				// added when it is zero. Shifting left 24 and then arithmetically right 24
				// sign-extends it, so 0xFE becomes -2.
				c.V1 = mem.ReadU16(c.A1 + 20);
				if (c.V1 == 0) {
					c.A0 = c.V0 + c.A0;
				}
				else {
					c.A0 = c.V0 + c.A0;
					c.V1 = mem.ReadU8(c.A0);
					c.A0 = c.A0 + 1;
					c.V0 = mem.ReadU16(c.S0 + 2);
					c.V1 = c.V1 << 24;
					c.V1 = (uint)((int)c.V1 >> 24);
					c.V0 = c.V0 - c.V1;
					goto L1;
				}
				c.V0 = mem.ReadU8(c.A0);
				c.A0 = c.A0 + 1;
				c.V1 = mem.ReadU16(c.S0 + 2);
				c.V0 = c.V0 << 24;
				c.V0 = (uint)((int)c.V0 >> 24);
				c.V0 = c.V0 + c.V1;
				L1:
				mem.WriteU16(c.S0 + 2, (ushort)c.V0);
				// The second signed byte is always added to +6.
				c.V0 = mem.ReadU8(c.A0);
				c.V1 = mem.ReadU16(c.S0 + 6);
				c.V0 = c.V0 << 24;
				c.V0 = (uint)((int)c.V0 >> 24);
				c.V0 = c.V0 + c.V1;
				mem.WriteU16(c.S0 + 6, (ushort)c.V0);
				// The follower destroys itself whenever the parent's halfword at +38 is not 85.
				c.V1 = mem.ReadU16(c.A1 + 38);
				c.V0 = 85;
				if (c.V1 != c.V0) {
					c.A0 = c.S0;
					c.RA = 2149423124;
					TE1_DestroyEntity(c, m);
				}
				L2:
				c.RA = mem.ReadU32(c.SP + 20);
				c.S0 = mem.ReadU32(c.SP + 16);
				c.SP = c.SP + 24;

		}

		/// <summary>
		/// Three-state handler. State 0 sets +8 and +12 as state 0 of func_801D92F0 does and then
		/// runs the state 1 body in the same call. State 1 advances the entity and probes the
		/// global callback. State 2 animates and, when the animation ends, spawns seven type-90
		/// entities and resets itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D9828(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
				c.SP = c.SP - 80u;
				mem.WriteU32(c.SP + 60, c.S1);
				c.S1 = c.A0;
				mem.WriteU32(c.SP + 72, c.RA);
				mem.WriteU32(c.SP + 68, c.S3);
				mem.WriteU32(c.SP + 64, c.S2);
				mem.WriteU32(c.SP + 56, c.S0);
				// Outside state 2, bit 8 of the word at +52 clears +60, plays sound 1601 and makes
				// the fixed-address call with A0 = 2 before the normal dispatch; in state 2 this
				// flag is ignored.
				c.V0 = mem.ReadU32(c.S1 + 52);
				c.V0 = c.V0 & 256;
				if (c.V0 == 0) {
					c.V0 = 2;
				}
				else {
					c.V0 = 2;
					c.V1 = mem.ReadU16(c.S1 + 44);
					if (c.V1 == c.V0) {
						c.V0 = 1;
						goto L0;
					}
					c.V0 = 1;
					mem.WriteU16(c.S1 + 60, (ushort)0);
					c.A0 = 1601;
					c.RA = 2149423220;
					TE1_PlaySfxPositional(c, m);
					c.A0 = 2;
					c.RA = 2149423228;
					Dispatcher.Call(c, m, 2149336440);
				}
				// +44 is re-read so the dispatch below sees the current state on both paths.
				c.V1 = mem.ReadU16(c.S1 + 44);
				c.V0 = 1;
				L0:
				if (c.V1 == c.V0) {
					c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
				}
				else {
					c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
					if (c.V0 != 0) {
						if (c.V1 != 0) {
							goto L2;
						}
					}
					else {
						c.V0 = 2;
						if (c.V1 != c.V0) {
							goto L2;
						}
						goto L1;
					}
					c.A0 = 2149056512;
					c.A0 = c.A0 + 3260;
					c.RA = 2149423304;
					TE1_InitializeEntity(c, m);
					c.V0 = mem.ReadU16(c.S1 + 48);
					if (c.V0 != 0) {
						c.V0 = 131072;
					}
					else {
						c.V0 = 131072;
						c.V0 = 65536;
					}
					mem.WriteU32(c.S1 + 8, c.V0);
					c.V1 = mem.ReadU16(c.S1 + 20);
					c.V0 = 4294836224;
					if (c.V1 != 0) {
						mem.WriteU32(c.S1 + 12, c.V0);
					}
					else {
						mem.WriteU32(c.S1 + 12, c.V0);
						c.V0 = mem.ReadU32(c.S1 + 8);
						c.V0 = 0 - c.V0;
						mem.WriteU32(c.S1 + 8, c.V0);
					}
				}
				// States 0 and 1 reach here: 8192 is added to +12 and the callback probes at +6
				// plus 8. A set bit 0 gives the same sound, +60 clear and call as the +52 flag.
				c.RA = 2149423368;
				func_801C3A98(c, m);
				c.A2 = c.SP + 16;
				c.A3 = 0;
				c.A0 = (uint)(short)mem.ReadU16(c.S1 + 2);
				c.V0 = mem.ReadU32(c.S1 + 12);
				c.A1 = (uint)(short)mem.ReadU16(c.S1 + 6);
				c.V0 = c.V0 + 8192;
				mem.WriteU32(c.S1 + 12, c.V0);
				c.V0 = 2147745792;
				c.V0 = mem.ReadU32(c.V0 - 14664);
				c.A1 = c.A1 + 8;
				c.RA = 2149423416;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = mem.ReadU32(c.SP + 16);
				c.V0 = c.V0 & 1;
				if (c.V0 == 0) {
					goto L2;
				}
				c.A0 = 1601;
				c.RA = 2149423444;
				TE1_PlaySfxPositional(c, m);
				mem.WriteU16(c.S1 + 60, (ushort)0);
				c.A0 = 2;
				c.RA = 2149423456;
				Dispatcher.Call(c, m, 2149336440);
				goto L2;
				L1:
				c.A0 = 2149056512;
				c.A0 = c.A0 + 11596;
				c.A1 = c.S1;
				c.RA = 2149423480;
				TE1_AnimateEntity(c, m);
				if (c.V0 != 0) {
					c.S2 = 0;
				}
				else {
					c.S2 = 0;
					c.S3 = 2148007936;
					c.S3 = c.S3 - 11512;
					c.A0 = c.S3;
					// Makes seven attempts, counted whether or not a slot was found. Each child is
					// created as type 90 and gets a random value from 0 to 7 in +48.
					while (true) {
					Interrupts.Poll(c, m);
						c.A1 = c.S3 + 6016;
						c.RA = 2149423508;
						TE1_AllocEntity(c, m);
						c.S0 = c.V0;
						if (c.S0 == 0) {
							c.S2 = c.S2 + 1;
						}
						else {
							c.S2 = c.S2 + 1;
							c.A0 = 90;
							c.A1 = c.S1;
							c.A2 = c.S0;
							c.RA = 2149423536;
							TE1_CreateEntityFromEntity(c, m);
							c.RA = 2149423544;
							Random_te1(c, m);
							c.V0 = c.V0 & 7;
							mem.WriteU16(c.S0 + 48, (ushort)c.V0);
						}
						c.V0 = ((int)c.S2 < 7) ? 1u : 0u;
						if (c.V0 == 0) {
							break;
						}
						c.A0 = c.S3;
					}
					// After the burst, +44 returns to 0, +48 becomes 19, +80 and +82 are cleared,
					// and +40 is set to a fixed address.
					c.A0 = c.S3;
					c.V0 = 2149318656;
					c.V0 = c.V0 + 23488;
					mem.WriteU32(c.S1 + 40, c.V0);
					c.V0 = 19;
					mem.WriteU16(c.S1 + 44, (ushort)0);
					mem.WriteU16(c.S1 + 48, (ushort)c.V0);
					mem.WriteU16(c.S1 + 80, (ushort)0);
					mem.WriteU16(c.S1 + 82, (ushort)0);
				}
				L2:
				c.RA = mem.ReadU32(c.SP + 72);
				c.S3 = mem.ReadU32(c.SP + 68);
				c.S2 = mem.ReadU32(c.SP + 64);
				c.S1 = mem.ReadU32(c.SP + 60);
				c.S0 = mem.ReadU32(c.SP + 56);
				c.SP = c.SP + 80;

		}

		/// <summary>
		/// Sets +8 and +12 from a random length and angle while +44 is 0; this code never writes
		/// +44. Each call then runs func_801C3A98 and adds 8192 to +12.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D9A0C(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
				c.SP = c.SP - 32u;
				mem.WriteU32(c.SP + 24, c.S2);
				c.S2 = c.A0;
				mem.WriteU32(c.SP + 28, c.RA);
				mem.WriteU32(c.SP + 20, c.S1);
				mem.WriteU32(c.SP + 16, c.S0);
				c.V0 = mem.ReadU16(c.S2 + 44);
				if (c.V0 == 0) {
					c.A0 = 2149056512;
					c.A0 = c.A0 + 3248;
					c.RA = 2149423684;
					TE1_InitializeEntity(c, m);
					c.V0 = mem.ReadU16(c.S2 + 48);
					c.V0 = c.V0 + 72;
					mem.WriteU16(c.S2 + 86, (ushort)c.V0);
					c.RA = 2149423704;
					Random_te1(c, m);
					// (random & 31) + 16 gives a length from 16 to 47.
					c.S1 = c.V0 & 31;
					c.S1 = c.S1 + 16;
					c.RA = 2149423716;
					Random_te1(c, m);
					// Computes random * 6 + 2304 as ((r << 1) + r) << 1, then truncates it to a
					// signed 16-bit value; r = 10 gives 2364.
					c.S0 = c.V0 << 1;
					c.S0 = c.S0 + c.V0;
					c.S0 = c.S0 << 1;
					c.S0 = c.S0 + 2304;
					c.S0 = c.S0 << 16;
					c.S0 = (uint)((int)c.S0 >> 16);
					c.A0 = c.S0;
					c.RA = 2149423748;
					SoTN_main.rcos(c, m);
					// A signed 64-bit product of the length and the rcos result, as the MIPS mult
					// gives, with only the low 32 bits (LO) stored.
					long b = (long)(int)c.S1 * (long)(int)c.V0;
					c.LO = (uint)b;
					c.HI = (uint)(b >> 32);
					c.A0 = c.S0;
					c.V0 = c.LO;
					mem.WriteU32(c.S2 + 8, c.V0);
					c.RA = 2149423768;
					SoTN_main.rsin(c, m);
					// Same product using rsin, stored at +12.
					long e = (long)(int)c.S1 * (long)(int)c.V0;
					c.LO = (uint)e;
					c.HI = (uint)(e >> 32);
					c.V0 = c.LO;
					mem.WriteU32(c.S2 + 12, c.V0);
				}
				c.RA = 2149423788;
				func_801C3A98(c, m);
				c.V0 = mem.ReadU32(c.S2 + 12);
				c.V0 = c.V0 + 8192;
				mem.WriteU32(c.S2 + 12, c.V0);
				c.RA = mem.ReadU32(c.SP + 28);
				c.S2 = mem.ReadU32(c.SP + 24);
				c.S1 = mem.ReadU32(c.SP + 20);
				c.S0 = mem.ReadU32(c.SP + 16);
				c.SP = c.SP + 32;

		}

		/// <summary>
		/// In state 0, picks a 16-byte record by +48 from a table at base +11988 and uses it to set
		/// +8, +12 and a countdown at +128. Each call adds 10240 to +12 and the record's step to
		/// +30. When the countdown hits zero, it plays one of two sounds and resets itself to state
		/// 0 with +48 = 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801D9AD8(CpuContext c, IMemory m) {
			PSMemory mem = (PSMemory)m;
				c.SP = c.SP - 24u;
				mem.WriteU32(c.SP + 16, c.S0);
				c.S0 = c.A0;
				mem.WriteU32(c.SP + 20, c.RA);
				c.V0 = mem.ReadU16(c.S0 + 44);
				if (c.V0 == 0) {
					c.A0 = 2149056512;
					c.A0 = c.A0 + 3248;
					c.RA = 2149423880;
					TE1_InitializeEntity(c, m);
					c.V0 = mem.ReadU16(c.S0 + 48);
					// If bit 8 of +48 is set, +22 gains 2 and +48 is replaced by the byte read at
					// +48.
					c.V0 = c.V0 & 256;
					if (c.V0 != 0) {
						c.V0 = mem.ReadU16(c.S0 + 22);
						c.V1 = mem.ReadU8(c.S0 + 48);
						c.V0 = c.V0 + 2;
						mem.WriteU16(c.S0 + 22, (ushort)c.V0);
						mem.WriteU16(c.S0 + 48, (ushort)c.V1);
					}
					c.V0 = mem.ReadU16(c.S0 + 48);
					c.V1 = 4;
					mem.WriteU8(c.S0 + 25, (byte)c.V1);
					c.V0 = c.V0 + 25;
					mem.WriteU16(c.S0 + 86, (ushort)c.V0);
					c.RA = 2149423944;
					// Bit 0 of TE1_GetSideToPlayer picks +8: 0x10000 when set, 0xFFFF0000
					// (-0x10000) when clear.
					TE1_GetSideToPlayer(c, m);
					c.V0 = c.V0 & 1;
					if (c.V0 != 0) {
						c.V0 = 65536;
					}
					else {
						c.V0 = 65536;
						c.V0 = 4294901760;
					}
					mem.WriteU32(c.S0 + 8, c.V0);
					c.A0 = 2149056512;
					c.A0 = c.A0 + 11988;
					c.V0 = mem.ReadU16(c.S0 + 48);
					c.V1 = mem.ReadU16(c.S0 + 20);
					// The record sits at base +11988 + 16*(+48), so +48 = 2 gives base +12020. Its
					// word at +4 is subtracted from +8 when +20 is nonzero and added when zero,
					// its word at +8 is added to +12, and its halfword at +14 seeds +128.
					c.V0 = c.V0 << 4;
					if (c.V1 == 0) {
						c.A0 = c.V0 + c.A0;
					}
					else {
						c.A0 = c.V0 + c.A0;
						c.V0 = mem.ReadU32(c.S0 + 8);
						c.V1 = mem.ReadU32(c.A0 + 4);
						c.V0 = c.V0 - c.V1;
						goto L0;
					}
					c.V0 = mem.ReadU32(c.S0 + 8);
					c.V1 = mem.ReadU32(c.A0 + 4);
					c.V0 = c.V0 + c.V1;
					L0:
					mem.WriteU32(c.S0 + 8, c.V0);
					c.V0 = mem.ReadU32(c.S0 + 12);
					c.V1 = mem.ReadU32(c.A0 + 8);
					c.V0 = c.V0 + c.V1;
					mem.WriteU32(c.S0 + 12, c.V0);
					c.V0 = mem.ReadU16(c.A0 + 14);
					mem.WriteU16(c.S0 + 128, (ushort)c.V0);
				}
				c.RA = 2149424068;
				func_801C3A98(c, m);
				c.V0 = mem.ReadU32(c.S0 + 12);
				c.V1 = mem.ReadU16(c.S0 + 48);
				c.A0 = mem.ReadU16(c.S0 + 30);
				c.V0 = c.V0 + 10240;
				c.V1 = c.V1 << 4;
				mem.WriteU32(c.S0 + 12, c.V0);
				// The +30 step is read from base +12000 + 16*(+48), which is offset 12 of the same
				// record.
				c.V0 = mem.ReadU16(c.S0 + 128);
				c.At = 2149056512;
				c.At = c.At + c.V1;
				c.V1 = mem.ReadU16(c.At + 12000);
				c.V0 = c.V0 - 1;
				c.A0 = c.A0 + c.V1;
				mem.WriteU16(c.S0 + 128, (ushort)c.V0);
				// Only the low 16 bits of the decremented countdown are tested, so a countdown of
				// 3 fires on the third call, and one starting at 0 wraps to 0xFFFF.
				c.V0 = c.V0 << 16;
				if (c.V0 != 0) {
					mem.WriteU16(c.S0 + 30, (ushort)c.A0);
				}
				else {
					mem.WriteU16(c.S0 + 30, (ushort)c.A0);
					c.RA = 2149424140;
					Random_te1(c, m);
					c.V0 = c.V0 & 1;
					// Bit 0 of the random value picks the sound: 1619 when set, 1623 when clear.
					if (c.V0 == 0) {
						c.A0 = 1623;
					}
					else {
						c.A0 = 1623;
						c.A0 = 1619;
					}
					c.RA = 2149424164;
					TE1_PlaySfxPositional(c, m);
					c.V0 = 2149318656;
					c.V0 = c.V0 + 23488;
					mem.WriteU32(c.S0 + 40, c.V0);
					c.V0 = 1;
					mem.WriteU16(c.S0 + 44, (ushort)0);
					mem.WriteU16(c.S0 + 48, (ushort)c.V0);
					mem.WriteU8(c.S0 + 25, (byte)0);
				}
				c.RA = mem.ReadU32(c.SP + 20);
				c.S0 = mem.ReadU32(c.SP + 16);
				c.SP = c.SP + 24;

		}
	}
}
