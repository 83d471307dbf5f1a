/*
 * Entity routines that work on a CpuContext register file and emulated PSMemory. Arguments arrive
 * in A0–A3 and in stack slots above SP, and results return in V0. On entry each method saves the
 * callee-saved registers it uses, FP and RA into a frame below SP and reloads them before
 * returning; RA is set to a return address before each call. The two spawners allocate a run of
 * child entities through BO5_AllocEntity and write an id, an address, a position and an index into
 * each one. The update methods step an entity from its init state at +44 through a frame counter
 * until DestroyEntity_bo5, and func_801AE60C_bo5 integrates a velocity and reports in V0 whether a
 * bounce has settled.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;            // Needed for Interrupts.Poll
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;   // Needed for Dispatcher.Call

namespace Recompiled;

public static partial class SoTN_bo5
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO5_EntityExplosionVariantsSpawner(CpuContext context, IMemory _memory)
	{
		var mem = (PSMemory)_memory;
		context.SP = context.SP - 64;
		// Once the 64-byte frame is reserved, SP+80, +84 and +88 are the caller's stack arguments
		// at its SP+16, +20 and +24. They are a Y offset, a base index of which only the low byte
		// is read, and a step whose low halfword is used.
		context.V1 = mem.ReadU32(context.SP + 80);
		mem.WriteU32(context.SP + 36, context.S3);
		context.S3 = context.A0;
		mem.WriteU32(context.SP + 24, context.S0);
		context.S0 = 0;
		mem.WriteU32(context.SP + 40, context.S4);
		context.S4 = context.A1;
		mem.WriteU32(context.SP + 52, context.S7);
		mem.WriteU32(context.SP + 60, context.RA);
		mem.WriteU32(context.SP + 56, context.FP);
		mem.WriteU32(context.SP + 48, context.S6);
		mem.WriteU32(context.SP + 44, context.S5);
		mem.WriteU32(context.SP + 32, context.S2);
		mem.WriteU32(context.SP + 28, context.S1);
		context.V0 = mem.ReadU16(context.S3 + 6);
		context.S2 = mem.ReadU8(context.SP + 84);
		// Every child gets Y = parent halfword at +6 plus the stack Y offset. Its first X (A0) is
		// the parent halfword at +2 plus A3.
		context.FP = context.V0 + context.V1;
		context.V0 = mem.ReadU16(context.S3 + 2);
		context.V1 = mem.ReadU32(context.SP + 88);
		context.A0 = context.V0 + context.A3;
		// Only the low byte of A1 is the child count, so A1 = 0x105 spawns 5 children and a low
		// byte of 0 spawns none.
		context.V0 = context.S4 & 255;
		if ((int)context.V0 <= 0)
		{
			context.S7 = context.A2;
		}
		else
		{
			context.S7 = context.A2;
			// S5 and S5+6016 are passed unchanged as the two BO5_AllocEntity arguments on every
			// pass.
			context.S5 = 2148007936;
			context.S5 = context.S5 - 22184;
			// Shifting left 16 and then arithmetic right 16 sign-extends the step. A word of
			// 0xFFF0 becomes -16, so each later child sits 16 units further left.
			context.V0 = context.V1 << 16;
			context.S6 = (uint)((int)context.V0 >> 16);
			context.S1 = context.A0;
			while (true)
			{
				Interrupts.Poll(context, _memory);
				context.A0 = context.S5;
				context.A1 = context.S5 + 6016;
				context.RA = 2149245024;
				BO5_AllocEntity(context, _memory);
				context.A0 = context.V0;
				// A zero return means no slot was free. That child is skipped, but the index below
				// still advances.
				if (context.A0 == 0)
				{
					context.V0 = 20;
				}
				else
				{
					context.V0 = 20;
					mem.WriteU16(context.A0 + 38, (ushort)context.V0);
					context.V0 = 2149253120;
					context.V0 = context.V0 - 7688;
					mem.WriteU32(context.A0 + 40, context.V0);
					context.V0 = context.S7 & 255;
					mem.WriteU16(context.A0 + 48, (ushort)context.V0);
					// The byte at +148 is base index plus loop index, truncated to 8 bits. Twice
					// the same sum selects the halfword table entry copied to +26 and +28. With
					// base 3 on the second pass (S0 = 1), +148 gets 4 and the entry at byte offset
					// 8 is read.
					context.V0 = context.S2 + context.S0;
					mem.WriteU8(context.A0 + 148, (byte)context.V0);
					context.V0 = context.S2 + context.S0;
					context.V0 = context.V0 << 1;
					mem.WriteU16(context.A0 + 2, (ushort)context.S1);
					mem.WriteU16(context.A0 + 6, (ushort)context.FP);
					context.At = 2149056512;
					context.At = context.At + context.V0;
					context.V1 = mem.ReadU16(context.At + 5816);
					context.V0 = 3;
					mem.WriteU8(context.A0 + 25, (byte)context.V0);
					mem.WriteU16(context.A0 + 26, (ushort)context.V1);
					mem.WriteU16(context.A0 + 28, (ushort)context.V1);
					// The child's +36 is the parent's +36 plus one.
					context.V0 = mem.ReadU16(context.S3 + 36);
					context.V0 = context.V0 + 1;
					mem.WriteU16(context.A0 + 36, (ushort)context.V0);
				}

				// The counter advances after every attempt, so a failed allocation still uses up
				// one index and one X step.
				context.S0 = context.S0 + 1;
				context.V0 = context.S4 & 255;
				context.V0 = (int)context.S0 < (int)context.V0 ? 1u : 0u;
				if (context.V0 == 0)
				{
					break;
				}

				context.S1 = context.S1 + context.S6;
			}

			context.S1 = context.S1 + context.S6;
		}

		context.RA = mem.ReadU32(context.SP + 60);
		context.FP = mem.ReadU32(context.SP + 56);
		context.S7 = mem.ReadU32(context.SP + 52);
		context.S6 = mem.ReadU32(context.SP + 48);
		context.S5 = mem.ReadU32(context.SP + 44);
		context.S4 = mem.ReadU32(context.SP + 40);
		context.S3 = mem.ReadU32(context.SP + 36);
		context.S2 = mem.ReadU32(context.SP + 32);
		context.S1 = mem.ReadU32(context.SP + 28);
		context.S0 = mem.ReadU32(context.SP + 24);
		context.SP = context.SP + 64;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO5_EntityGreyPuffSpawner(CpuContext context, IMemory _memory)
	{
		var mem = (PSMemory)_memory;
		context.SP = context.SP - 56;
		// After the 56-byte frame, SP+72 and SP+80 are the caller's stack slots at SP+16 and
		// SP+24. They give the Y offset and the step; the slot at caller SP+20 is not read here.
		context.V1 = mem.ReadU32(context.SP + 72);
		mem.WriteU32(context.SP + 32, context.S2);
		context.S2 = context.A0;
		mem.WriteU32(context.SP + 24, context.S0);
		mem.WriteU32(context.SP + 52, context.RA);
		mem.WriteU32(context.SP + 48, context.S6);
		mem.WriteU32(context.SP + 44, context.S5);
		mem.WriteU32(context.SP + 40, context.S4);
		mem.WriteU32(context.SP + 36, context.S3);
		mem.WriteU32(context.SP + 28, context.S1);
		context.V0 = mem.ReadU16(context.S2 + 6);
		context.S3 = context.A1;
		context.S6 = context.V0 + context.V1;
		context.V0 = mem.ReadU16(context.S2 + 2);
		context.V1 = mem.ReadU32(context.SP + 80);
		context.A0 = context.V0 + context.A3;
		// As in the other spawner, the low byte of A1 is the count, and a zero count returns at
		// once.
		context.V0 = context.S3 & 255;
		if ((int)context.V0 <= 0)
		{
			context.S0 = 0;
		}
		else
		{
			context.S0 = 0;
			context.S4 = 2148007936;
			context.S4 = context.S4 - 22184;
			context.V0 = context.V1 << 16;
			context.S5 = (uint)((int)context.V0 >> 16);
			context.S1 = context.A0;
			while (true)
			{
				Interrupts.Poll(context, _memory);
				context.A0 = context.S4;
				context.A1 = context.S4 + 6016;
				context.RA = 2149245312;
				BO5_AllocEntity(context, _memory);
				context.V1 = context.V0;
				if (context.V1 == 0)
				{
					context.V0 = 21;
				}
				else
				{
					context.V0 = 21;
					mem.WriteU16(context.V1 + 38, (ushort)context.V0);
					context.V0 = 2149253120;
					context.V0 = context.V0 - 7448;
					mem.WriteU32(context.V1 + 40, context.V0);
					mem.WriteU16(context.V1 + 2, (ushort)context.S1);
					mem.WriteU16(context.V1 + 6, (ushort)context.S6);
					// Each child is numbered with its loop index 0..n-1 at +48. BO5_EntityGreyPuff
					// uses that value to index its tables, so the children differ only by that
					// number and their X.
					mem.WriteU16(context.V1 + 48, (ushort)context.S0);
					context.V0 = mem.ReadU16(context.S2 + 36);
					context.V0 = context.V0 + 1;
					mem.WriteU16(context.V1 + 36, (ushort)context.V0);
				}

				context.S0 = context.S0 + 1;
				context.V0 = context.S3 & 255;
				context.V0 = (int)context.S0 < (int)context.V0 ? 1u : 0u;
				if (context.V0 == 0)
				{
					break;
				}

				context.S1 = context.S1 + context.S5;
			}

			context.S1 = context.S1 + context.S5;
		}

		context.RA = mem.ReadU32(context.SP + 52);
		context.S6 = mem.ReadU32(context.SP + 48);
		context.S5 = mem.ReadU32(context.SP + 44);
		context.S4 = mem.ReadU32(context.SP + 40);
		context.S3 = mem.ReadU32(context.SP + 36);
		context.S2 = mem.ReadU32(context.SP + 32);
		context.S1 = mem.ReadU32(context.SP + 28);
		context.S0 = mem.ReadU32(context.SP + 24);
		context.SP = context.SP + 56;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO5_EntityExplosionVariants(CpuContext context, IMemory _memory)
	{
		var mem = (PSMemory)_memory;
		context.SP = context.SP - 24;
		context.A2 = context.A0;
		mem.WriteU32(context.SP + 16, context.RA);
		// A zero halfword at +44 selects one-time setup. Setup sets +44 to 1, so every later call
		// takes the per-frame branch.
		context.V0 = mem.ReadU16(context.A2 + 44);
		if (context.V0 == 0u)
		{
			context.A0 = 201326592;
			context.A0 = context.A0 | 8192;
			// The byte at +148, written by the spawner, is scaled by 4 to pick a 32-bit table
			// entry. That entry becomes the per-frame amount stored at +12.
			context.V0 = mem.ReadU8(context.A2 + 148);
			context.V1 = mem.ReadU16(context.A2 + 44);
			context.V0 = context.V0 << 2;
			context.At = 2149056512;
			context.At = context.At + context.V0;
			context.A1 = mem.ReadU32(context.At + 5872);
			context.V1 = context.V1 + 1;
			mem.WriteU32(context.A2 + 52, context.A0);
			context.A0 = mem.ReadU16(context.A2 + 48);
			context.V0 = 33173;
			mem.WriteU16(context.A2 + 22, (ushort)context.V0);
			context.V0 = 2;
			mem.WriteU16(context.A2 + 84, (ushort)context.V0);
			mem.WriteU32(context.A2 + 12, context.A1);
			context.At = 2149056512;
			context.At = context.At + context.A0;
			// The byte table is indexed by +48 without scaling, unlike the halfword table read
			// further down. Its value seeds the counter at +86.
			context.A0 = mem.ReadU8(context.At + 5896);
			context.V0 = 16;
			mem.WriteU8(context.A2 + 24, (byte)context.V0);
			mem.WriteU16(context.A2 + 44, (ushort)context.V1);
			mem.WriteU16(context.A2 + 86, (ushort)context.A0);
		}
		else
		{
			context.A0 = 201326592;
			// Per-frame path: the halfword at +82 counts calls. The word at +4 is lowered by the
			// amount at +12 on every call, in both branches below.
			context.V0 = mem.ReadU16(context.A2 + 82);
			context.A0 = mem.ReadU32(context.A2 + 12);
			context.V0 = context.V0 + 1;
			mem.WriteU16(context.A2 + 82, (ushort)context.V0);
			context.V0 = mem.ReadU32(context.A2 + 4);
			context.V1 = mem.ReadU16(context.A2 + 82);
			context.V0 = context.V0 - context.A0;
			// The check uses the counter after its increment, so +86 rises only on even counts,
			// once every second call.
			context.V1 = context.V1 & 1u;
			if (context.V1 != 0u)
			{
				mem.WriteU32(context.A2 + 4, context.V0);
			}
			else
			{
				mem.WriteU32(context.A2 + 4, context.V0);
				context.V0 = mem.ReadU16(context.A2 + 86);
				context.V0 = context.V0 + 1;
				mem.WriteU16(context.A2 + 86, (ushort)context.V0);
			}

			// The lifetime is the halfword table entry at +48*2. The entity is destroyed on the
			// first call where the signed counter exceeds it. A lifetime of 10 ends it on the
			// eleventh per-frame call.
			context.V0 = mem.ReadU16(context.A2 + 48);
			context.V1 = (uint)(short)mem.ReadU16(context.A2 + 82);
			context.V0 = context.V0 << 1;
			context.At = 2149056512;
			context.At = context.At + context.V0;
			context.V0 = mem.ReadU16(context.At + 5900);
			context.V0 = (int)context.V0 < (int)context.V1 ? 1u : 0u;
			if (context.V0 != 0u)
			{
				context.A0 = context.A2;
				context.RA = 2149245656;
				DestroyEntity_bo5(context, _memory);
			}
		}

		context.RA = mem.ReadU32(context.SP + 16);
		context.SP = context.SP + 24;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO5_EntityGreyPuff(CpuContext context, IMemory _memory)
	{
		var mem = (PSMemory)_memory;
		context.SP = context.SP - 24;
		context.A1 = context.A0;
		mem.WriteU32(context.SP + 16, context.RA);
		// Same two-state scheme as BO5_EntityExplosionVariants: step 0 at +44 sets up and moves
		// +44 to 1.
		context.V0 = mem.ReadU16(context.A1 + 44);
		if (context.V0 == 0u)
		{
			context.V0 = 201326592;
			context.V0 = context.V0 | 8192;
			mem.WriteU32(context.A1 + 52, context.V0);
			context.V0 = 33173;
			mem.WriteU16(context.A1 + 22, (ushort)context.V0);
			context.V0 = 5;
			mem.WriteU16(context.A1 + 84, (ushort)context.V0);
			context.V0 = 1;
			mem.WriteU16(context.A1 + 86, (ushort)context.V0);
			context.V0 = 16;
			mem.WriteU8(context.A1 + 24, (byte)context.V0);
			// The index at +48 is read twice, scaled by 2 for a halfword table copied to +26 and
			// +28 and by 4 for a word table copied to +12.
			context.V0 = mem.ReadU16(context.A1 + 48);
			context.V1 = 3;
			mem.WriteU8(context.A1 + 25, (byte)context.V1);
			context.V1 = mem.ReadU16(context.A1 + 48);
			context.V0 = context.V0 << 1;
			context.At = 2149056512;
			context.At = context.At + context.V0;
			context.V0 = mem.ReadU16(context.At + 5832);
			context.V1 = context.V1 << 2;
			mem.WriteU16(context.A1 + 26, (ushort)context.V0);
			mem.WriteU16(context.A1 + 28, (ushort)context.V0);
			context.V0 = mem.ReadU16(context.A1 + 44);
			context.At = 2149056512;
			context.At = context.At + context.V1;
			context.V1 = mem.ReadU32(context.At + 5848);
			context.V0 = context.V0 + 1;
			mem.WriteU16(context.A1 + 44, (ushort)context.V0);
			mem.WriteU32(context.A1 + 12, context.V1);
		}
		else
		{
			context.V0 = 201326592;
			// From here the per-frame update matches BO5_EntityExplosionVariants. The one
			// difference is a fixed lifetime in place of a table lookup.
			context.V0 = mem.ReadU16(context.A1 + 82);
			context.A0 = mem.ReadU32(context.A1 + 12);
			context.V0 = context.V0 + 1;
			mem.WriteU16(context.A1 + 82, (ushort)context.V0);
			context.V0 = mem.ReadU32(context.A1 + 4);
			context.V1 = mem.ReadU16(context.A1 + 82);
			context.V0 = context.V0 - context.A0;
			context.V1 = context.V1 & 1u;
			if (context.V1 != 0u)
			{
				mem.WriteU32(context.A1 + 4, context.V0);
			}
			else
			{
				mem.WriteU32(context.A1 + 4, context.V0);
				context.V0 = mem.ReadU16(context.A1 + 86);
				context.V0 = context.V0 + 1;
				mem.WriteU16(context.A1 + 86, (ushort)context.V0);
			}

			context.V0 = (uint)(short)mem.ReadU16(context.A1 + 82);
			// Destruction happens once the counter reaches 37, so the update branch runs exactly
			// 37 times.
			context.V0 = (int)context.V0 < 37 ? 1u : 0u;
			if (context.V0 == 0)
			{
				context.A0 = context.A1;
				context.RA = 2149245900;
				DestroyEntity_bo5(context, _memory);
			}
		}

		context.RA = mem.ReadU32(context.SP + 16);
		context.SP = context.SP + 24;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void BO5_EntityOlroxDrool(CpuContext context, IMemory _memory)
	{
		var mem = (PSMemory)_memory;
		context.SP = context.SP - 56;
		mem.WriteU32(context.SP + 44, context.S1);
		context.S1 = context.A0;
		mem.WriteU32(context.SP + 48, context.RA);
		mem.WriteU32(context.SP + 40, context.S0);
		// The halfword at +44 picks the state: 0 links the node list, 1 follows it, and any other
		// value does nothing.
		context.V1 = mem.ReadU16(context.S1 + 44);
		if (context.V1 == 0u)
		{
			context.V0 = 1u;
			context.A0 = 2149056512;
			context.A0 = context.A0 + 1132;
			context.RA = 2149245984;
			BO5_InitializeEntity(context, _memory);
			// A fn pointer is read from memory and called with A0 = 2 and A1 = 1. Its V0 is
			// sign-extended from 16 bits, and -1 ends setup with no list attached.
			context.A0 = 2u;
			context.V0 = 2147745792;
			context.V0 = mem.ReadU32(context.V0 - 14408);
			context.A1 = 1u;
			context.RA = 2149246008;
			Dispatcher.Call(context, _memory, context.V0);
			context.V0 = context.V0 << 16;
			context.A0 = (uint)((int)context.V0 >> 16);
			context.V0 = 4294967295u;
			if (context.A0 == context.V0)
			{
				context.V0 = context.A0 << 1;
			}
			else
			{
				// The shifts and adds compute index*52: 2a, 3a, 12a, 13a, 52a. Index 3 gives byte
				// offset 156 into the array at the base address.
				context.V0 = context.A0 << 1;
				context.V0 = context.V0 + context.A0;
				context.V0 = context.V0 << 2;
				context.V0 = context.V0 + context.A0;
				context.V0 = context.V0 << 2;
				context.V1 = 2148007936;
				context.V1 = context.V1 + 28652;
				context.S0 = context.V0 + context.V1;
				context.V0 = mem.ReadU32(context.S1 + 52);
				// The index is kept at +100 for the release call in state 1. The node pointer goes
				// to +124, and bit 0x800000 is ORed into the flags word at +52.
				context.V1 = 8388608u;
				mem.WriteU32(context.S1 + 100, context.A0);
				mem.WriteU16(context.S1 + 60, (ushort)0);
				mem.WriteU32(context.S1 + 124, context.S0);
				context.V0 = context.V0 | context.V1;
				mem.WriteU32(context.S1 + 52, context.V0);
				// The first word of each node links to the next. The loop stamps every node until
				// it reaches a zero link.
				if (context.S0 != 0u)
				{
					context.A0 = 64;
					context.A2 = 255;
					context.A1 = 16;
					do
					{
						Interrupts.Poll(context, _memory);
						context.V0 = mem.ReadU16(context.S1 + 2);
						mem.WriteU16(context.S0 + 20, (ushort)context.V0);
						mem.WriteU16(context.S0 + 8, (ushort)context.V0);
						context.V0 = mem.ReadU16(context.S1 + 6);
						mem.WriteU8(context.S0 + 4, (byte)context.A0);
						mem.WriteU8(context.S0 + 16, (byte)0);
						mem.WriteU8(context.S0 + 5, (byte)context.A0);
						mem.WriteU8(context.S0 + 17, (byte)0);
						mem.WriteU8(context.S0 + 6, (byte)context.A2);
						mem.WriteU8(context.S0 + 18, (byte)context.A1);
						mem.WriteU16(context.S0 + 22, (ushort)context.V0);
						mem.WriteU16(context.S0 + 10, (ushort)context.V0);
						context.V0 = mem.ReadU16(context.S0 + 50);
						// Each node's +38 gets the entity's +36 plus one, and its +50 has bits 55
						// ORed in.
						context.V1 = mem.ReadU16(context.S1 + 36);
						context.V0 = context.V0 | 55u;
						context.V1 = context.V1 + 1u;
						mem.WriteU16(context.S0 + 50, (ushort)context.V0);
						mem.WriteU16(context.S0 + 38, (ushort)context.V1);
						context.S0 = mem.ReadU32(context.S0);
					} while (context.S0 != 0u);
				}
			}
		}
		else
		{
			context.V0 = 1u;
			if (context.V1 == context.V0)
			{
				// Only the first node, from +124, is adjusted in this state.
				context.S0 = mem.ReadU32(context.S1 + 124);
				context.A0 = 2149056512;
				context.A0 = context.A0 + 5908;
				context.A1 = 0u;
				context.RA = 2149246220;
				// BO5_CheckColliderOffsets gets an address and A1 = 0. Only the low byte of its
				// result counts as the hit flag.
				BO5_CheckColliderOffsets(context, _memory);
				context.V0 = context.V0 & 255;
				if (context.V0 != 0u)
				{
					context.V0 = mem.ReadU16(context.S0 + 22);
					context.V0 = context.V0 + 2;
					mem.WriteU16(context.S0 + 22, (ushort)context.V0);
					context.V0 = mem.ReadU16(context.S1 + 46);
					// The halfword at +46 latches, so a hit spawns a single child through
					// BO5_EntityExplosionVariantsSpawner with count 1, +48 value 2, X offset 0 and
					// stack arguments 0, 3 and 0. Later hits only keep moving the node's +22 by 2.
					if (context.V0 != 0u)
					{
						context.A0 = context.S1;
					}
					else
					{
						context.A0 = context.S1;
						context.A1 = 1u;
						context.V0 = 3u;
						context.A2 = 2u;
						context.A3 = 0u;
						mem.WriteU32(context.SP + 16, 0u);
						mem.WriteU32(context.SP + 20, context.V0);
						mem.WriteU32(context.SP + 24, 0u);
						context.RA = 2149246296;
						BO5_EntityExplosionVariantsSpawner(context, _memory);
						context.V0 = 1u;
						mem.WriteU16(context.S1 + 46, (ushort)context.V0);
					}
				}
				else
				{
					// With no hit, +12 grows by 1024 each call and is added to +4, so the step
					// taken by +4 increases every frame.
					context.V0 = mem.ReadU32(context.S1 + 12);
					context.V1 = mem.ReadU32(context.S1 + 4);
					context.V0 = context.V0 + 1024;
					context.V1 = context.V1 + context.V0;
					mem.WriteU32(context.S1 + 12, context.V0);
					mem.WriteU32(context.S1 + 4, context.V1);
					// The node's +22 is kept no more than 8 below its +10. If +10 is 100 and +22
					// is 80, the gap of 20 is at least 9, so +22 becomes 92.
					context.V0 = (uint)(short)mem.ReadU16(context.S0 + 10);
					context.V1 = (uint)(short)mem.ReadU16(context.S0 + 22);
					context.A0 = context.V0;
					context.V0 = context.V0 - context.V1;
					context.V0 = (int)context.V0 < 9 ? 1u : 0u;
					if (context.V0 != 0u)
					{
						context.V0 = context.A0 - 8;
					}
					else
					{
						context.V0 = context.A0 - 8;
						mem.WriteU16(context.S0 + 22, (ushort)context.V0);
					}
				}

				// The node's +8, +20 and +10 are reset to the entity's position on every state-1
				// call, before the compare below.
				context.V0 = mem.ReadU16(context.S1 + 2);
				context.V1 = (uint)(short)mem.ReadU16(context.S0 + 22);
				mem.WriteU16(context.S0 + 8, (ushort)context.V0);
				context.V0 = mem.ReadU16(context.S1 + 2);
				mem.WriteU16(context.S0 + 20, (ushort)context.V0);
				context.V0 = mem.ReadU16(context.S1 + 6);
				mem.WriteU16(context.S0 + 10, (ushort)context.V0);
				context.V0 = context.V0 << 16;
				context.V0 = (uint)((int)context.V0 >> 16);
				// Once the entity Y falls below the node's signed +22, a second fn pointer is
				// called with the saved index from +100 and the entity is destroyed.
				context.V0 = (int)context.V0 < (int)context.V1 ? 1u : 0u;
				if (context.V0 != 0u)
				{
					context.A0 = mem.ReadU32(context.S1 + 100);
					context.V0 = 2147745792;
					context.V0 = mem.ReadU32(context.V0 - 14412);
					context.RA = 2149246444;
					Dispatcher.Call(context, _memory, context.V0);
					context.A0 = context.S1;
					context.RA = 2149246452;
					DestroyEntity_bo5(context, _memory);
				}
			}
		}

		context.RA = mem.ReadU32(context.SP + 48);
		context.S1 = mem.ReadU32(context.SP + 44);
		context.S0 = mem.ReadU32(context.SP + 40);
		context.SP = context.SP + 56;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void func_801AE60C_bo5(CpuContext context, IMemory _memory)
	{
		var mem = (PSMemory)_memory;
		context.SP = context.SP - 64;
		mem.WriteU32(context.SP + 56, context.S0);
		mem.WriteU32(context.SP + 60, context.RA);
		// A0 points at two halfwords, an X and a Y offset, added to the object position before the
		// probe.
		context.S0 = context.A0;
		context.RA = 2149246496;
		Dispatcher.Call(context, _memory, 2149229488);

		// A pointer to a shared object is loaded from memory. Its word at +8 is added to +0 and
		// its word at +12 to +4, and this happens before any test.
		context.A1 = 2147942400;
		context.A1 = mem.ReadU32(context.A1 - 15432);
		context.V0 = mem.ReadU32(context.A1);
		context.V1 = mem.ReadU32(context.A1 + 8);
		context.V0 = context.V0 + context.V1;
		mem.WriteU32(context.A1, context.V0);
		context.V0 = mem.ReadU32(context.A1 + 4);
		context.V1 = mem.ReadU32(context.A1 + 12);
		context.A0 = mem.ReadU32(context.A1 + 12);
		context.V0 = context.V0 + context.V1;
		// With a negative value at +12, no probe is made and V0 returns 0.
		if ((int)context.A0 < 0)
		{
			mem.WriteU32(context.A1 + 4, context.V0);
			context.V0 = 0u;
		}
		else
		{
			mem.WriteU32(context.A1 + 4, context.V0);
			// The probe is called with A0/A1 as the 16-bit sums of the halfwords at +2/+6 and the
			// offsets. A2 points at a result buffer at SP+16 and A3 is 0.
			context.A2 = context.SP + 16;
			context.A3 = 0u;
			context.A0 = mem.ReadU16(context.A1 + 2);
			context.A1 = mem.ReadU16(context.A1 + 6);
			context.V0 = mem.ReadU16(context.S0);
			context.V1 = mem.ReadU16(context.S0 + 2);
			context.A0 = context.A0 + context.V0;
			context.A1 = context.A1 + context.V1;
			context.A0 = context.A0 << 16;
			context.A1 = context.A1 << 16;
			context.A0 = (uint)((int)context.A0 >> 16);
			context.V0 = 2147745792;
			context.V0 = mem.ReadU32(context.V0 - 14404);
			context.A1 = (uint)((int)context.A1 >> 16);
			context.RA = 2149246616;
			Dispatcher.Call(context, _memory, context.V0);
			// Bit 0 of the buffer's first word marks a hit. Without it, V0 is 0 and the object is
			// left as integrated.
			context.V0 = mem.ReadU32(context.SP + 16);
			context.V0 = context.V0 & 1u;
			if (context.V0 == 0u)
			{
				context.V0 = 0u;
			}
			else
			{
				context.V0 = 0u;
				context.A0 = 2147942400;
				context.A0 = mem.ReadU32(context.A0 - 15432);
				// The buffer halfword at SP+40 (buffer offset 24) is added to the object's
				// halfword at +6.
				context.A1 = mem.ReadU16(context.SP + 40);
				context.V0 = mem.ReadU16(context.A0 + 6);
				context.V1 = mem.ReadU32(context.A0 + 12);
				context.V0 = context.V0 + context.A1;
				// The value at +12 is negated and halved. Adding the sign bit before the
				// arithmetic shift rounds toward zero, so 3 becomes -1 and not -2.
				context.V1 = 0u - context.V1;
				mem.WriteU16(context.A0 + 6, (ushort)context.V0);
				context.V0 = context.V1 >> 31;
				context.V1 = context.V1 + context.V0;
				context.V1 = (uint)((int)context.V1 >> 1);
				// V0 is 1 only when the halved value is above -65536. A value at +12 of 0x10000
				// gives -32768 and returns 1, while 0x30000 gives -98304 and returns 0.
				context.V0 = 4294901760u;
				context.V0 = (int)context.V0 < (int)context.V1 ? 1u : 0u;
				if (context.V0 == 0u)
				{
					mem.WriteU32(context.A0 + 12, context.V1);
					context.V0 = 0u;
				}
				else
				{
					mem.WriteU32(context.A0 + 12, context.V1);
					context.V0 = 1u;
				}
			}
		}

		context.RA = mem.ReadU32(context.SP + 60);
		context.S0 = mem.ReadU32(context.SP + 56);
		context.SP = context.SP + 64;
	}
}
