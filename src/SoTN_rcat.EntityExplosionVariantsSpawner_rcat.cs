/*
 * Creates and updates short-lived entities by driving the emulated CPU registers in CpuContext and
 * reading and writing memory through PSMemory at fixed addresses. The two spawner methods allocate
 * new entities beside a parent and seed their id, position halfwords at +2 and +6, and a table
 * index. On their first call, the matching update methods fill in those entities from tables at
 * offsets of one shared base address. On later calls they move them by a stored velocity, count
 * calls at +82 and destroy them at a limit. EntityOlroxDrool_rcat seeds and moves a linked chain
 * of nodes and can call the explosion spawner through stack arguments in its own frame, while
 * UnkCollisionFunc5_rcat moves the current entity and reports a bounce. Every method saves RA and
 * the S registers it changes in a stack frame and restores them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
	public static partial class SoTN_rcat {
		/// <summary>
		/// Spawns the low byte of A1 entities beside the parent in A0. The low byte of A2 goes to
		/// +48 of each new entity, and A3 is added to the parent's +2 halfword. Three stack words
		/// give the +6 offset, a base index and a signed 16-bit step along +2.
		/// EntityOlroxDrool_rcat passes count 1, A2 = 2, A3 = 0 and stack words 0, 3, 0, which
		/// gives one entity at the parent's position with index byte 3.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityExplosionVariantsSpawner_rcat (CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			// The 64-byte frame sits below the caller's stack arguments, so SP + 80, +84 and +88
			// here are the caller's SP + 16, +20 and +24.
			c.SP = c.SP - 64u;
			c.V1 = a.ReadU32(c.SP + 80u);
			a.WriteU32(c.SP + 36u, c.S3);
			c.S3 = c.A0;
			a.WriteU32(c.SP + 24u, c.S0);
			c.S0 = 0u;
			a.WriteU32(c.SP + 40u, c.S4);
			c.S4 = c.A1;
			a.WriteU32(c.SP + 52u, c.S7);
			a.WriteU32(c.SP + 60u, c.RA);
			a.WriteU32(c.SP + 56u, c.FP);
			a.WriteU32(c.SP + 48u, c.S6);
			a.WriteU32(c.SP + 44u, c.S5);
			a.WriteU32(c.SP + 32u, c.S2);
			a.WriteU32(c.SP + 28u, c.S1);
			c.V0 = a.ReadU16(c.S3 + 6u);
			c.S2 = a.ReadU8(c.SP + 84u);
			c.FP = c.V0 + c.V1;
			c.V0 = a.ReadU16(c.S3 + 2u);
			c.V1 = a.ReadU32(c.SP + 88u);
			c.A0 = c.V0 + c.A3;
			c.V0 = c.S4 & 255u;
			// A zero count skips the loop and only restores registers.
			if ((int)c.V0 > 0) {
				c.S7 = c.A2;
				c.S5 = 2148007936u;
				c.S5 = c.S5 - 22184u;
				c.V0 = c.V1 << 16;
				// Shifting left and then arithmetic-right sign-extends the low 16 bits, so a step
				// word of 65535 becomes -1.
				c.S6 = (uint)((int)c.V0 >> 16);
				c.S1 = c.A0;
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = c.S5;
					// AllocEntity_rcat gets a fixed range start in A0 and that start plus 6016 in
					// A1; a zero result in V0 skips all setup for that slot.
					c.A1 = c.S5 + 6016u;
					c.RA = 2149299208u;
					AllocEntity_rcat(c, m);
					c.A0 = c.V0;
					// A failed allocation still counts toward the loop and still advances S1 by
					// the step, so later entities keep their spacing.
					if (c.A0 == 0) {
						c.V0 = 20u;
					} else {
						c.V0 = 20u;
						a.WriteU16(c.A0 + 38u, (ushort)c.V0);
						c.V0 = 2149318656u;
						c.V0 = c.V0 - 19040u;
						a.WriteU32(c.A0 + 40u, c.V0);
						c.V0 = c.S7 & 255u;
						a.WriteU16(c.A0 + 48u, (ushort)c.V0);
						// +148 gets base index plus loop counter. Twice that sum selects a
						// halfword at offset 7868 of the shared base, copied into +26 and +28;
						// with base 3, the first entity reads offset 7874.
						c.V0 = c.S2 + c.S0;
						a.WriteU8(c.A0 + 148u, (byte)c.V0);
						c.V0 = c.S2 + c.S0;
						c.V0 = c.V0 << 1;
						a.WriteU16(c.A0 + 2u, (ushort)c.S1);
						a.WriteU16(c.A0 + 6u, (ushort)c.FP);
						c.At = 2149056512u;
						c.At = c.At + c.V0;
						c.V1 = a.ReadU16(c.At + 7868u);
						c.V0 = 3u;
						a.WriteU8(c.A0 + 25u, (byte)c.V0);
						a.WriteU16(c.A0 + 26u, (ushort)c.V1);
						a.WriteU16(c.A0 + 28u, (ushort)c.V1);
						// The new entity's +36 is one more than the parent's +36.
						c.V0 = a.ReadU16(c.S3 + 36u);
						c.V0 = c.V0 + 1u;
						a.WriteU16(c.A0 + 36u, (ushort)c.V0);
					}
					c.S0 = c.S0 + 1u;
					c.V0 = c.S4 & 255u;
					// The counter is compared signed against the count, so the loop body runs
					// exactly count times.
					c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					c.S1 = c.S1 + c.S6;
				}
				c.S1 = c.S1 + c.S6;
			} else {
				c.S7 = c.A2;
			}
			c.RA = a.ReadU32(c.SP + 60u);
			c.FP = a.ReadU32(c.SP + 56u);
			c.S7 = a.ReadU32(c.SP + 52u);
			c.S6 = a.ReadU32(c.SP + 48u);
			c.S5 = a.ReadU32(c.SP + 44u);
			c.S4 = a.ReadU32(c.SP + 40u);
			c.S3 = a.ReadU32(c.SP + 36u);
			c.S2 = a.ReadU32(c.SP + 32u);
			c.S1 = a.ReadU32(c.SP + 28u);
			c.S0 = a.ReadU32(c.SP + 24u);
			c.SP = c.SP + 64u;
			return;
		}

		/// <summary>
		/// Works like EntityExplosionVariantsSpawner_rcat, but gives each entity id 21 and writes
		/// its loop index into +48. The +6 offset comes from SP + 72 and the step from SP + 80,
		/// which are the caller's SP + 16 and SP + 24.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityGreyPuffSpawner_rcat (CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 56u;
			c.V1 = a.ReadU32(c.SP + 72u);
			a.WriteU32(c.SP + 32u, c.S2);
			c.S2 = c.A0;
			a.WriteU32(c.SP + 24u, c.S0);
			a.WriteU32(c.SP + 52u, c.RA);
			a.WriteU32(c.SP + 48u, c.S6);
			a.WriteU32(c.SP + 44u, c.S5);
			a.WriteU32(c.SP + 40u, c.S4);
			a.WriteU32(c.SP + 36u, c.S3);
			a.WriteU32(c.SP + 28u, c.S1);
			c.V0 = a.ReadU16(c.S2 + 6u);
			c.S3 = c.A1;
			c.S6 = c.V0 + c.V1;
			c.V0 = a.ReadU16(c.S2 + 2u);
			c.V1 = a.ReadU32(c.SP + 80u);
			c.A0 = c.V0 + c.A3;
			c.V0 = c.S3 & 255u;
			if ((int)c.V0 > 0) {
				c.S0 = 0u;
				c.S4 = 2148007936u;
				c.S4 = c.S4 - 22184u;
				c.V0 = c.V1 << 16;
				c.S5 = (uint)((int)c.V0 >> 16);
				c.S1 = c.A0;
				while (true) {
					Interrupts.Poll(c, m);
					c.A0 = c.S4;
					c.A1 = c.S4 + 6016u;
					c.RA = 2149299496u;
					AllocEntity_rcat(c, m);
					c.V1 = c.V0;
					if (c.V1 == 0) {
						c.V0 = 21u;
					} else {
						c.V0 = 21u;
						a.WriteU16(c.V1 + 38u, (ushort)c.V0);
						c.V0 = 2149318656u;
						c.V0 = c.V0 - 18800u;
						a.WriteU32(c.V1 + 40u, c.V0);
						a.WriteU16(c.V1 + 2u, (ushort)c.S1);
						a.WriteU16(c.V1 + 6u, (ushort)c.S6);
						// EntityGreyPuff_rcat uses this loop index to pick per-entity table
						// entries.
						a.WriteU16(c.V1 + 48u, (ushort)c.S0);
						c.V0 = a.ReadU16(c.S2 + 36u);
						c.V0 = c.V0 + 1u;
						a.WriteU16(c.V1 + 36u, (ushort)c.V0);
					}
					c.S0 = c.S0 + 1u;
					c.V0 = c.S3 & 255u;
					c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
					if (c.V0 == 0) {
						break;
					}
					c.S1 = c.S1 + c.S5;
				}
				c.S1 = c.S1 + c.S5;
			} else {
				c.S0 = 0u;
			}
			c.RA = a.ReadU32(c.SP + 52u);
			c.S6 = a.ReadU32(c.SP + 48u);
			c.S5 = a.ReadU32(c.SP + 44u);
			c.S4 = a.ReadU32(c.SP + 40u);
			c.S3 = a.ReadU32(c.SP + 36u);
			c.S2 = a.ReadU32(c.SP + 32u);
			c.S1 = a.ReadU32(c.SP + 28u);
			c.S0 = a.ReadU32(c.SP + 24u);
			c.SP = c.SP + 56u;
			return;
		}

		/// <summary>
		/// On the first call (+44 = 0) it fills fields from tables and increments +44. Later calls
		/// bump the counter at +82, subtract +12 from the word at +4, and destroy the entity once a
		/// per-variant limit is passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityExplosionVariants_rcat (CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24u;
			c.A2 = c.A0;
			a.WriteU32(c.SP + 16u, c.RA);
			c.V0 = a.ReadU16(c.A2 + 44u);
			if (c.V0 != 0) {
				c.A0 = 201326592u;
				c.V0 = a.ReadU16(c.A2 + 82u);
				c.A0 = a.ReadU32(c.A2 + 12u);
				// The counter at +82 is incremented before the parity test and the limit check, so
				// both see the new value.
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.A2 + 82u, (ushort)c.V0);
				c.V0 = a.ReadU32(c.A2 + 4u);
				c.V1 = a.ReadU16(c.A2 + 82u);
				c.V0 = c.V0 - c.A0;
				c.V1 = c.V1 & 1u;
				// +86 advances only when the counter is even, which is every second call.
				if (c.V1 != 0) {
					a.WriteU32(c.A2 + 4u, c.V0);
				} else {
					a.WriteU32(c.A2 + 4u, c.V0);
					c.V0 = a.ReadU16(c.A2 + 86u);
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.A2 + 86u, (ushort)c.V0);
				}
				c.V0 = a.ReadU16(c.A2 + 48u);
				c.V1 = (uint)(short)a.ReadU16(c.A2 + 82u);
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				// The limit is a halfword at offset 7952 indexed by twice +48. Destruction happens
				// when limit < counter; with a limit of 10 and a counter starting at 0, the 11th
				// later call destroys it.
				c.V0 = a.ReadU16(c.At + 7952u);
				c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
				if (c.V0 != 0) {
					c.A0 = c.A2;
					c.RA = 2149299840u;
					DestroyEntity_rcat(c, m);
				}
			} else {
				c.A0 = 201326592u;
				c.A0 = c.A0 | 8192u;
				// The spawner wrote byte +148; four times it selects the word at offset 7924 that
				// becomes +12, so index 3 reads offset 7936.
				c.V0 = a.ReadU8(c.A2 + 148u);
				c.V1 = a.ReadU16(c.A2 + 44u);
				c.V0 = c.V0 << 2;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.A1 = a.ReadU32(c.At + 7924u);
				c.V1 = c.V1 + 1u;
				a.WriteU32(c.A2 + 52u, c.A0);
				c.A0 = a.ReadU16(c.A2 + 48u);
				c.V0 = 33173u;
				a.WriteU16(c.A2 + 22u, (ushort)c.V0);
				c.V0 = 2u;
				a.WriteU16(c.A2 + 84u, (ushort)c.V0);
				a.WriteU32(c.A2 + 12u, c.A1);
				c.At = 2149056512u;
				c.At = c.At + c.A0;
				// +86 starts from a byte table at offset 7948 indexed by +48 with no scaling.
				c.A0 = a.ReadU8(c.At + 7948u);
				c.V0 = 16u;
				a.WriteU8(c.A2 + 24u, (byte)c.V0);
				a.WriteU16(c.A2 + 44u, (ushort)c.V1);
				a.WriteU16(c.A2 + 86u, (ushort)c.A0);
			}
			c.RA = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}

		/// <summary>
		/// Follows the same update pattern as EntityExplosionVariants_rcat, but with a fixed limit.
		/// Once the signed counter at +82 reaches 37 the entity is destroyed, so from 0 that
		/// happens on the 37th call after setup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityGreyPuff_rcat (CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 24u;
			c.A1 = c.A0;
			a.WriteU32(c.SP + 16u, c.RA);
			c.V0 = a.ReadU16(c.A1 + 44u);
			if (c.V0 != 0) {
				c.V0 = 201326592u;
				c.V0 = a.ReadU16(c.A1 + 82u);
				c.A0 = a.ReadU32(c.A1 + 12u);
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.A1 + 82u, (ushort)c.V0);
				c.V0 = a.ReadU32(c.A1 + 4u);
				c.V1 = a.ReadU16(c.A1 + 82u);
				c.V0 = c.V0 - c.A0;
				c.V1 = c.V1 & 1u;
				if (c.V1 != 0) {
					a.WriteU32(c.A1 + 4u, c.V0);
				} else {
					a.WriteU32(c.A1 + 4u, c.V0);
					c.V0 = a.ReadU16(c.A1 + 86u);
					c.V0 = c.V0 + 1u;
					a.WriteU16(c.A1 + 86u, (ushort)c.V0);
				}
				c.V0 = (uint)(short)a.ReadU16(c.A1 + 82u);
				c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
				if (c.V0 == 0) {
					c.A0 = c.A1;
					c.RA = 2149300084u;
					DestroyEntity_rcat(c, m);
				}
			} else {
				c.V0 = 201326592u;
				c.V0 = c.V0 | 8192u;
				a.WriteU32(c.A1 + 52u, c.V0);
				c.V0 = 33173u;
				a.WriteU16(c.A1 + 22u, (ushort)c.V0);
				c.V0 = 5u;
				a.WriteU16(c.A1 + 84u, (ushort)c.V0);
				c.V0 = 1u;
				a.WriteU16(c.A1 + 86u, (ushort)c.V0);
				c.V0 = 16u;
				a.WriteU8(c.A1 + 24u, (byte)c.V0);
				// The spawn index in +48 selects a halfword at offset 7884 for +26 and +28 and a
				// word at offset 7900 for +12.
				c.V0 = a.ReadU16(c.A1 + 48u);
				c.V1 = 3u;
				a.WriteU8(c.A1 + 25u, (byte)c.V1);
				c.V1 = a.ReadU16(c.A1 + 48u);
				c.V0 = c.V0 << 1;
				c.At = 2149056512u;
				c.At = c.At + c.V0;
				c.V0 = a.ReadU16(c.At + 7884u);
				c.V1 = c.V1 << 2;
				a.WriteU16(c.A1 + 26u, (ushort)c.V0);
				a.WriteU16(c.A1 + 28u, (ushort)c.V0);
				c.V0 = a.ReadU16(c.A1 + 44u);
				c.At = 2149056512u;
				c.At = c.At + c.V1;
				c.V1 = a.ReadU32(c.At + 7900u);
				c.V0 = c.V0 + 1u;
				a.WriteU16(c.A1 + 44u, (ushort)c.V0);
				a.WriteU32(c.A1 + 12u, c.V1);
			}
			c.RA = a.ReadU32(c.SP + 16u);
			c.SP = c.SP + 24u;
			return;
		}

		/// <summary>
		/// When +44 is 0, it initializes the entity, obtains an index from a routine at a stored
		/// address, and seeds each node of a linked chain from the entity's +2 and +6. When +44 is
		/// 1, it moves the first node's +22 or the entity, syncs the node to the entity, and tears
		/// down once the entity's +6 drops below the node's +22.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void EntityOlroxDrool_rcat (CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 56u;
			a.WriteU32(c.SP + 44u, c.S1);
			c.S1 = c.A0;
			a.WriteU32(c.SP + 48u, c.RA);
			a.WriteU32(c.SP + 40u, c.S0);
			c.V1 = a.ReadU16(c.S1 + 44u);
			if (c.V1 == 0) {
				c.V0 = 1u;
				c.A0 = 2149056512u;
				c.A0 = c.A0 + 4036u;
				c.RA = 2149300168u;
				InitializeEntity_rcat(c, m);
				c.A0 = 2u;
				c.V0 = 2147745792u;
				c.V0 = a.ReadU32(c.V0 - 14408u);
				c.A1 = 1u;
				c.RA = 2149300192u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = c.V0 << 16;
				c.A0 = (uint)((int)c.V0 >> 16);
				c.V0 = 4294967295u;
				// A sign-extended result of -1 skips the rest of setup and leaves +124 unwritten.
				if (c.A0 == c.V0) {
					c.V0 = c.A0 << 1;
				} else {
					// The shifts and adds compute index times 52 (2A, 3A, 12A, 13A, 52A); index 2
					// gives byte offset 104 into the array at the fixed base.
					c.V0 = c.A0 << 1;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V0 = c.V0 + c.A0;
					c.V0 = c.V0 << 2;
					c.V1 = 2148007936u;
					c.V1 = c.V1 + 28652u;
					c.S0 = c.V0 + c.V1;
					c.V0 = a.ReadU32(c.S1 + 52u);
					c.V1 = 8388608u;
					// The index is kept in +100 so the routine called at teardown receives it.
					a.WriteU32(c.S1 + 100u, c.A0);
					a.WriteU16(c.S1 + 60u, (ushort)0);
					a.WriteU32(c.S1 + 124u, c.S0);
					c.V0 = c.V0 | c.V1;
					// The 8388608 bit is ORed into +52 whether or not the node pointer is zero.
					if (c.S0 == 0) {
						a.WriteU32(c.S1 + 52u, c.V0);
					} else {
						a.WriteU32(c.S1 + 52u, c.V0);
						c.A0 = 64u;
						c.A2 = 255u;
						c.A1 = 16u;
						do {
							Interrupts.Poll(c, m);
							c.V0 = a.ReadU16(c.S1 + 2u);
							a.WriteU16(c.S0 + 20u, (ushort)c.V0);
							a.WriteU16(c.S0 + 8u, (ushort)c.V0);
							c.V0 = a.ReadU16(c.S1 + 6u);
							a.WriteU8(c.S0 + 4u, (byte)c.A0);
							a.WriteU8(c.S0 + 16u, (byte)0);
							a.WriteU8(c.S0 + 5u, (byte)c.A0);
							a.WriteU8(c.S0 + 17u, (byte)0);
							a.WriteU8(c.S0 + 6u, (byte)c.A2);
							a.WriteU8(c.S0 + 18u, (byte)c.A1);
							a.WriteU16(c.S0 + 22u, (ushort)c.V0);
							a.WriteU16(c.S0 + 10u, (ushort)c.V0);
							c.V0 = a.ReadU16(c.S0 + 50u);
							c.V1 = a.ReadU16(c.S1 + 36u);
							c.V0 = c.V0 | 55u;
							c.V1 = c.V1 + 1u;
							a.WriteU16(c.S0 + 50u, (ushort)c.V0);
							a.WriteU16(c.S0 + 38u, (ushort)c.V1);
							// The first word of each node links to the next, and a zero link ends
							// the walk.
							c.S0 = a.ReadU32(c.S0);
						} while (c.S0 != 0);
					}
				}
			} else {
				c.V0 = 1u;
				// Any +44 other than 0 or 1 does nothing, and this method never writes +44 itself.
				if (c.V1 == c.V0) {
					c.S0 = a.ReadU32(c.S1 + 124u);
					c.A0 = 2149056512u;
					c.A0 = c.A0 + 7960u;
					c.A1 = 0u;
					c.RA = 2149300404u;
					// The routine at a fixed address gets offset 7960 of the shared base and 0,
					// and only the low byte of its result is tested.
					Dispatcher.Call(c, m, 2149298568u);
					c.V0 = c.V0 & 255u;
					if (c.V0 != 0) {
						c.V0 = a.ReadU16(c.S0 + 22u);
						c.V0 = c.V0 + 2u;
						a.WriteU16(c.S0 + 22u, (ushort)c.V0);
						c.V0 = a.ReadU16(c.S1 + 46u);
						if (c.V0 != 0) {
							c.A0 = c.S1;
						} else {
							c.A0 = c.S1;
							c.A1 = 1u;
							c.V0 = 3u;
							c.A2 = 2u;
							c.A3 = 0u;
							a.WriteU32(c.SP + 16u, 0u);
							a.WriteU32(c.SP + 20u, c.V0);
							a.WriteU32(c.SP + 24u, 0u);
							c.RA = 2149300480u;
							// These arguments spawn one explosion entity at this entity's position
							// with index byte 3.
							EntityExplosionVariantsSpawner_rcat(c, m);
							c.V0 = 1u;
							// Setting +46 to 1 makes the spawn happen only once.
							a.WriteU16(c.S1 + 46u, (ushort)c.V0);
						}
					} else {
						c.V0 = a.ReadU32(c.S1 + 12u);
						c.V1 = a.ReadU32(c.S1 + 4u);
						// +12 grows by 1024 before it is added to +4; from 0, successive calls add
						// 1024, 2048, 3072.
						c.V0 = c.V0 + 1024u;
						c.V1 = c.V1 + c.V0;
						a.WriteU32(c.S1 + 12u, c.V0);
						a.WriteU32(c.S1 + 4u, c.V1);
						c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
						c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
						c.A0 = c.V0;
						c.V0 = c.V0 - c.V1;
						// Keeps the node's +22 within 8 of its previous +10. With +10 = 100 and
						// +22 = 80 the gap of 20 is at least 9, so +22 becomes 92.
						c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
						if (c.V0 != 0) {
							c.V0 = c.A0 - 8u;
						} else {
							c.V0 = c.A0 - 8u;
							a.WriteU16(c.S0 + 22u, (ushort)c.V0);
						}
					}
					c.V0 = a.ReadU16(c.S1 + 2u);
					c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
					a.WriteU16(c.S0 + 8u, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 2u);
					a.WriteU16(c.S0 + 20u, (ushort)c.V0);
					c.V0 = a.ReadU16(c.S1 + 6u);
					a.WriteU16(c.S0 + 10u, (ushort)c.V0);
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// The comparison is signed; when the entity's +6 is smaller, +100 is passed to
					// the routine at a second stored address and the entity is destroyed.
					c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
					if (c.V0 != 0) {
						c.A0 = a.ReadU32(c.S1 + 100u);
						c.V0 = 2147745792u;
						c.V0 = a.ReadU32(c.V0 - 14412u);
						c.RA = 2149300628u;
						Dispatcher.Call(c, m, c.V0);
						c.A0 = c.S1;
						c.RA = 2149300636u;
						DestroyEntity_rcat(c, m);
					}
				}
			}
			c.RA = a.ReadU32(c.SP + 48u);
			c.S1 = a.ReadU32(c.SP + 44u);
			c.S0 = a.ReadU32(c.SP + 40u);
			c.SP = c.SP + 56u;
			return;
		}

		/// <summary>
		/// Moves the entity whose pointer is read from a fixed location and probes below it. A0
		/// points to two halfword offsets that are added to the probe position. V0 returns 1 only
		/// after a contact whose halved bounce velocity is above -65536, and 0 otherwise.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void UnkCollisionFunc5_rcat (CpuContext c, IMemory m) {
			PSMemory a = (PSMemory)m;
			c.SP = c.SP - 64u;
			a.WriteU32(c.SP + 56u, c.S0);
			a.WriteU32(c.SP + 60u, c.RA);
			c.S0 = c.A0;
			c.RA = 2149300680u;
			// FallEntity_rcat runs with the caller's A0, which S0 keeps for the offset reads.
			FallEntity_rcat(c, m);
			c.A1 = 2147942400u;
			c.A1 = a.ReadU32(c.A1 - 15432u);
			c.V0 = a.ReadU32(c.A1);
			c.V1 = a.ReadU32(c.A1 + 8u);
			// The words at +0 and +4 advance by +8 and +12; their upper halfwords at +2 and +6
			// feed the probe.
			c.V0 = c.V0 + c.V1;
			a.WriteU32(c.A1, c.V0);
			c.V0 = a.ReadU32(c.A1 + 4u);
			c.V1 = a.ReadU32(c.A1 + 12u);
			c.A0 = a.ReadU32(c.A1 + 12u);
			c.V0 = c.V0 + c.V1;
			// A negative +12 skips the probe and returns 0.
			if ((int)c.A0 >= 0) {
				a.WriteU32(c.A1 + 4u, c.V0);
				c.A2 = c.SP + 16u;
				c.A3 = 0u;
				c.A0 = a.ReadU16(c.A1 + 2u);
				c.A1 = a.ReadU16(c.A1 + 6u);
				c.V0 = a.ReadU16(c.S0);
				c.V1 = a.ReadU16(c.S0 + 2u);
				c.A0 = c.A0 + c.V0;
				c.A1 = c.A1 + c.V1;
				c.A0 = c.A0 << 16;
				c.A1 = c.A1 << 16;
				c.A0 = (uint)((int)c.A0 >> 16);
				c.V0 = 2147745792u;
				// The routine at this stored address gets the sign-extended probe coordinates, a
				// result buffer at SP + 16, and 0.
				c.V0 = a.ReadU32(c.V0 - 14404u);
				c.A1 = (uint)((int)c.A1 >> 16);
				c.RA = 2149300800u;
				Dispatcher.Call(c, m, c.V0);
				c.V0 = a.ReadU32(c.SP + 16u);
				// When bit 0 of the first result word is set, the halfword 24 bytes into the
				// buffer is added to +6.
				c.V0 = c.V0 & 1u;
				if (c.V0 == 0) {
					c.V0 = 0u;
				} else {
					c.V0 = 0u;
					c.A0 = 2147942400u;
					c.A0 = a.ReadU32(c.A0 - 15432u);
					c.A1 = a.ReadU16(c.SP + 40u);
					c.V0 = a.ReadU16(c.A0 + 6u);
					c.V1 = a.ReadU32(c.A0 + 12u);
					c.V0 = c.V0 + c.A1;
					c.V1 = 0u - c.V1;
					a.WriteU16(c.A0 + 6u, (ushort)c.V0);
					// Negates +12 and halves it toward zero: adding the sign bit before the
					// arithmetic shift turns -3 into -1 rather than -2.
					c.V0 = c.V1 >> 31;
					c.V1 = c.V1 + c.V0;
					c.V1 = (uint)((int)c.V1 >> 1);
					c.V0 = 4294901760u;
					// A velocity of 100000 becomes -50000 and returns 1; 196608 becomes -98304 and
					// returns 0.
					c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
					if (c.V0 == 0) {
						a.WriteU32(c.A0 + 12u, c.V1);
					} else {
						a.WriteU32(c.A0 + 12u, c.V1);
						c.V0 = 1u;
					}
				}
			} else {
				a.WriteU32(c.A1 + 4u, c.V0);
				c.V0 = 0u;
			}
			c.RA = a.ReadU32(c.SP + 60u);
			c.S0 = a.ReadU32(c.SP + 56u);
			c.SP = c.SP + 64u;
			return;
		}
	}
}
