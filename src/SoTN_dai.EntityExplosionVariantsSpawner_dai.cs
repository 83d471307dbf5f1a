/*
 * Two spawner routines each allocate a batch of child entities in a loop, and two per-call update
 * routines read the fields those spawners fill. EntityOlroxDrool_dai runs a small state machine on
 * its entity and walks a chain of linked records. UnkCollisionFunc5_dai applies a step of motion
 * to a shared pointed-to structure, probes a collision callback, and reports a bounce in V0. Every
 * routine follows the same register convention: arguments in A0–A3, further arguments in the
 * caller's stack area from SP+16, and results in V0. Callee-saved registers are spilled to the
 * frame and reloaded before SP is restored. Other code is reached through direct calls or
 * Dispatcher.Call, using fixed addresses or addresses read from memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
namespace Recompiled;

public static partial class SoTN_dai {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariantsSpawner_dai(CpuContext c, IMemory m) {
        // The memory must be a PSMemory; the cast throws InvalidCastException for any other
        // IMemory.
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 64u;
        // With the 64-byte frame, SP+80 is the caller's SP+16, the fifth argument. Here it is a y
        // offset added to the parent's halfword at offset 6.
        c.V1 = a.ReadU32(c.SP + 80u);
        // *SD save
        a.WriteU32(c.SP + 36u, c.S3);
        // The parent pointer moves into S3 so that it survives the allocation calls inside the
        // loop.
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
        // The low byte of the sixth argument is the base index that is combined with the loop
        // counter.
        c.S2 = a.ReadU8(c.SP + 84u);
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2u);
        c.V1 = a.ReadU32(c.SP + 88u);
        // The first child's x is the parent's halfword at offset 2 plus A3.
        c.A0 = c.V0 + c.A3;
        // The count is the low byte of A1, so it ranges from 0 to 255; a count of zero skips the
        // loop and spawns nothing.
        c.V0 = c.S4 & 255u;
        if ((int)c.V0 <= 0) {
            c.S7 = c.A2;
        } else {
            c.S7 = c.A2;
            // S5 and S5+6016 are passed to AllocEntity_dai in A0 and A1 on every iteration.
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 22184u;
            c.V0 = c.V1 << 16;
            // The seventh argument's low 16 bits are sign-extended as the x step. For example,
            // 0xFFF8 becomes -8, so children are placed leftward.
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 2149372992u;
                SoTN_dai.AllocEntity_dai(c, m);
                // A zero result skips this child's setup, but the counter and x position still
                // advance.
                c.A0 = c.V0;
                if (c.A0 == 0u) {
                    c.V0 = 20u;
                } else {
                    c.V0 = 20u;
                    a.WriteU16(c.A0 + 38u, (ushort)c.V0);
                    c.V0 = 2149384192u;
                    c.V0 = c.V0 - 10792u;
                    a.WriteU32(c.A0 + 40u, c.V0);
                    // The low byte of A2 goes to offset 48, which EntityExplosionVariants_dai uses
                    // as a table index.
                    c.V0 = c.S7 & 255u;
                    a.WriteU16(c.A0 + 48u, (ushort)c.V0);
                    // The byte at 148 receives base+counter. The same sum, doubled, selects a
                    // halfword from the table at 2149056512+6600. For example, base 4 and counter
                    // 1 give 5, read at byte offset 10.
                    c.V0 = c.S2 + c.S0;
                    a.WriteU8(c.A0 + 148u, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    a.WriteU16(c.A0 + 2u, (ushort)c.S1);
                    // Every child in the batch gets the same y (FP); only x varies.
                    a.WriteU16(c.A0 + 6u, (ushort)c.FP);
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU16(c.At + 6600u);
                    c.V0 = 3u;
                    a.WriteU8(c.A0 + 25u, (byte)c.V0);
                    a.WriteU16(c.A0 + 26u, (ushort)c.V1);
                    a.WriteU16(c.A0 + 28u, (ushort)c.V1);
                    // The child's halfword at 36 is the parent's value plus one.
                    c.V0 = a.ReadU16(c.S3 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A0 + 36u, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S4 & 255u;
                // This is a signed compare against the count. For count 3, S0 goes 1, 2, 3 and the
                // loop exits after three children, at x = start, start+step, start+2·step.
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
        }
        // *SD restore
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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_dai(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56u;
        // With the 56-byte frame, SP+72 is the fifth argument: the y offset for every puff.
        c.V1 = a.ReadU32(c.SP + 72u);
        // *SD save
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
        // SP+80 is the caller's SP+24, the seventh argument, used as the x step. The sixth
        // argument is not read.
        c.V1 = a.ReadU32(c.SP + 80u);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 255u;
        if ((int)c.V0 <= 0) {
            c.S0 = 0u;
        } else {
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
                c.RA = 2149373280u;
                SoTN_dai.AllocEntity_dai(c, m);
                // The allocation result is kept in V1 for the stores below.
                c.V1 = c.V0;
                if (c.V1 == 0u) {
                    c.V0 = 21u;
                } else {
                    c.V0 = 21u;
                    a.WriteU16(c.V1 + 38u, (ushort)c.V0);
                    c.V0 = 2149384192u;
                    c.V0 = c.V0 - 10552u;
                    a.WriteU32(c.V1 + 40u, c.V0);
                    a.WriteU16(c.V1 + 2u, (ushort)c.S1);
                    a.WriteU16(c.V1 + 6u, (ushort)c.S6);
                    // Each puff stores its position in the batch (0, 1, 2…) at offset 48.
                    // EntityGreyPuff_dai uses this value to index its tables.
                    a.WriteU16(c.V1 + 48u, (ushort)c.S0);
                    c.V0 = a.ReadU16(c.S2 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.V1 + 36u, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S3 & 255u;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
        }
        // *SD restore
        c.RA = a.ReadU32(c.SP + 52u);
        c.S6 = a.ReadU32(c.SP + 48u);
        c.S5 = a.ReadU32(c.SP + 44u);
        c.S4 = a.ReadU32(c.SP + 40u);
        c.S3 = a.ReadU32(c.SP + 36u);
        c.S2 = a.ReadU32(c.SP + 32u);
        c.S1 = a.ReadU32(c.SP + 28u);
        c.S0 = a.ReadU32(c.SP + 24u);
        c.SP = c.SP + 56u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_dai(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        // The entity pointer is held in A2 for the whole routine.
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16u, c.RA);
        // A zero halfword at 44 marks the first call. Setup runs, then the routine returns without
        // an update step.
        c.V0 = a.ReadU16(c.A2 + 44u);
        if (c.V0 != 0u) {
            c.A0 = 201326592u;
        } else {
            c.A0 = 201326592u;
            c.A0 = c.A0 | 8192u;
            c.V0 = a.ReadU8(c.A2 + 148u);
            c.V1 = a.ReadU16(c.A2 + 44u);
            // The byte at 148, set by the spawner, is scaled by 4 to select a word from the table
            // at +6656. That word is stored at 12 and subtracted from the word at 4 on every later
            // call.
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = a.ReadU32(c.At + 6656u);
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
            // The entity's halfword at 48, used unscaled, selects the byte table entry that gives
            // the starting value at 86.
            c.A0 = a.ReadU8(c.At + 6680u);
            c.V0 = 16u;
            a.WriteU8(c.A2 + 24u, (byte)c.V0);
            // Setting 44 to 1 sends every later call down the update path.
            a.WriteU16(c.A2 + 44u, (ushort)c.V1);
            a.WriteU16(c.A2 + 86u, (ushort)c.A0);
            goto L0;
        }
        // The halfword at 82 counts update calls.
        c.V0 = a.ReadU16(c.A2 + 82u);
        c.A0 = a.ReadU32(c.A2 + 12u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A2 + 82u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A2 + 4u);
        c.V1 = a.ReadU16(c.A2 + 82u);
        c.V0 = c.V0 - c.A0;
        // The halfword at 86 advances only when the counter is even (2, 4, 6…), so once every two
        // updates.
        c.V1 = c.V1 & 1u;
        if (c.V1 != 0u) {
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
        // The limit comes from the halfword table at +6684, indexed by 48·2. The fixed-address
        // call fires once the limit is below the counter; with a limit of 12, that is the 13th
        // update.
        c.V0 = a.ReadU16(c.At + 6684u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = c.A2;
            c.RA = 2149373624u;
            // The entity is passed in A0. GreyPuff and OlroxDrool make the same final call.
            Dispatcher.Call(c, m, 2149356448u);
        }
    L0:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_dai(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = a.ReadU16(c.A1 + 44u);
        if (c.V0 != 0u) {
            c.V0 = 201326592u;
        } else {
            c.V0 = 201326592u;
            // The setup mirrors the explosion setup, except that 84=5, 86=1 and 25=3 are written.
            // Offsets 26/28 come from the halfword table at +6616 indexed by 48·2, and offset 12
            // comes from the word table at +6632 indexed by 48·4.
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
            c.V0 = a.ReadU16(c.A1 + 48u);
            c.V1 = 3u;
            a.WriteU8(c.A1 + 25u, (byte)c.V1);
            c.V1 = a.ReadU16(c.A1 + 48u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 6616u);
            c.V1 = c.V1 << 2;
            a.WriteU16(c.A1 + 26u, (ushort)c.V0);
            a.WriteU16(c.A1 + 28u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 44u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU32(c.At + 6632u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A1 + 44u, (ushort)c.V0);
            a.WriteU32(c.A1 + 12u, c.V1);
            goto L0;
        }
        c.V0 = a.ReadU16(c.A1 + 82u);
        c.A0 = a.ReadU32(c.A1 + 12u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A1 + 82u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A1 + 4u);
        c.V1 = a.ReadU16(c.A1 + 82u);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1u;
        if (c.V1 != 0u) {
            a.WriteU32(c.A1 + 4u, c.V0);
        } else {
            a.WriteU32(c.A1 + 4u, c.V0);
            c.V0 = a.ReadU16(c.A1 + 86u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A1 + 86u, (ushort)c.V0);
        }
        c.V0 = (uint)(short)a.ReadU16(c.A1 + 82u);
        // The limit is fixed: the final call fires once the signed counter at 82 reaches 37 or
        // more.
        c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A0 = c.A1;
            c.RA = 2149373868u;
            Dispatcher.Call(c, m, 2149356448u);
        }
    L0:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_dai(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56u;
        a.WriteU32(c.SP + 44u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48u, c.RA);
        a.WriteU32(c.SP + 40u, c.S0);
        // The state at 44 selects the path: 0 runs setup, 1 runs the update at L0, and any other
        // value returns immediately.
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) goto L1;
            goto L0;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2384u;
        c.RA = 2149373952u;
        SoTN_dai.InitializeEntity_dai(c, m);
        c.A0 = 2u;
        c.V0 = 2147745792u;
        // A function pointer is read from memory and called with A0=2 and A1=1. Its result is
        // sign-extended from 16 bits, and -1 ends setup with no records prepared.
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149373976u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L1;
        }
        // These shifts and adds compute n·52: ((3n)·4 + n)·4. For example, n=3 gives 156, which is
        // the offset of record n from the base below.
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
        // n is kept at 100 so that it can be passed to a second pointer call when the drool
        // finishes. The first record's address goes to 124, and bit 0x800000 is set in the word at
        // 52.
        a.WriteU32(c.S1 + 100u, c.A0);
        a.WriteU16(c.S1 + 60u, (ushort)0);
        a.WriteU32(c.S1 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0u) {
            a.WriteU32(c.S1 + 52u, c.V0);
            goto L1;
        }
        a.WriteU32(c.S1 + 52u, c.V0);
        c.A0 = 64u;
        c.A2 = 255u;
        c.A1 = 16u;
        // The loop follows the word at offset 0 of each record until it reaches zero. Each record
        // gets the entity's x at 8/20, its y at 10/22, and fixed bytes at 4–6 and 16–18.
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
            // Each record gets 55 ORed into 50 and the parent's 36 plus one at 38.
            a.WriteU16(c.S0 + 38u, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
        } while (c.S0 != 0u);
        goto L1;
    L0:
        c.S0 = a.ReadU32(c.S1 + 124u);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6692u;
        c.A1 = 0u;
        c.RA = 2149374188u;
        // CheckColliderOffsets_dai is given a table address and A1=0, and a nonzero low byte in
        // its result selects the first branch.
        SoTN_dai.CheckColliderOffsets_dai(c, m);
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 + 2u;
            // While that check holds, the record's 22 moves down by 2 per call.
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46u);
            // The flag at 46 limits the call below to a single time; the flag is set right after
            // the call.
            if (c.V0 != 0u) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.A1 = 1u;
                c.V0 = 3u;
                c.A2 = 2u;
                c.A3 = 0u;
                // SP+16..24 carry the fifth to seventh arguments (0, 3, 0) for the fixed-address
                // call.
                a.WriteU32(c.SP + 16u, 0u);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, 0u);
                c.RA = 2149374264u;
                Dispatcher.Call(c, m, 2149372864u);
                c.V0 = 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
        } else {
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V1 = a.ReadU32(c.S1 + 4u);
            // The word at 12 grows by 1024 on each call and is added to 4, so the motion speeds
            // up. Starting from 0, the word at 4 grows by 1024, then 2048, then 3072.
            c.V0 = c.V0 + 1024u;
            c.V1 = c.V1 + c.V0;
            a.WriteU32(c.S1 + 12u, c.V0);
            a.WriteU32(c.S1 + 4u, c.V1);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            // The old values at 10 and 22 are compared. If 10−22 is 9 or more, 22 is pulled up to
            // 10−8; for example, 100 and 80 become 100 and 92.
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A0 - 8u;
            } else {
                c.V0 = c.A0 - 8u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
        }
        // The record's 8, 20 and 10 are resynced to the entity's current x and y, while 22 keeps
        // its computed value.
        c.V0 = a.ReadU16(c.S1 + 2u);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 2u);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6u);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // When the entity's signed y is below the record's 22, the pointer call at −14412 receives
        // n from 100, and then the fixed-address call ends the entity.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = a.ReadU32(c.S1 + 100u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412u);
            c.RA = 2149374412u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149374420u;
            Dispatcher.Call(c, m, 2149356448u);
        }
    L1:
        c.RA = a.ReadU32(c.SP + 48u);
        c.S1 = a.ReadU32(c.SP + 44u);
        c.S0 = a.ReadU32(c.SP + 40u);
        c.SP = c.SP + 56u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_dai(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 64u;
        a.WriteU32(c.SP + 56u, c.S0);
        a.WriteU32(c.SP + 60u, c.RA);
        // A0 points to two halfwords, read at 0 and 2 as x and y offsets, and is kept in S0 across
        // the calls.
        c.S0 = c.A0;
        c.RA = 2149374464u;
        // FallEntity_dai runs before the move, so the step below uses the values it leaves.
        SoTN_dai.FallEntity_dai(c, m);
        c.A1 = 2147942400u;
        // A pointer P is read from a fixed address. The word at P+8 is added to P+0, and the word
        // at P+12 is added to P+4.
        c.A1 = a.ReadU32(c.A1 - 15432u);
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 8u);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32(c.A1 + 4u);
        c.V1 = a.ReadU32(c.A1 + 12u);
        c.A0 = a.ReadU32(c.A1 + 12u);
        c.V0 = c.V0 + c.V1;
        // A negative word at P+12 returns 0 without probing for a collision.
        if ((int)c.A0 < 0) {
            a.WriteU32(c.A1 + 4u, c.V0);
        } else {
            a.WriteU32(c.A1 + 4u, c.V0);
            // SP+16 is a result buffer for the pointer call. A0 and A1 are the sign-extended
            // 16-bit sums of P's halfwords at 2/6 and the offsets.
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
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149374584u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // If bit 0 of the buffer's first word is clear, no collision occurred and the routine
            // returns 0.
            if (c.V0 == 0u) {
                c.V0 = 0u;
                goto L0;
            }
            c.V0 = 0u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            // SP+40 is buffer offset 24, and that halfword is added to P's halfword at 6.
            c.A1 = a.ReadU16(c.SP + 40u);
            c.V0 = a.ReadU16(c.A0 + 6u);
            c.V1 = a.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 + c.A1;
            // The value at P+12 is negated and halved toward zero by adding the sign bit before
            // the arithmetic shift. For example, 196609 becomes −196609, then −196608, then
            // −98304.
            c.V1 = 0u - c.V1;
            a.WriteU16(c.A0 + 6u, (ushort)c.V0);
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = 4294901760u;
            // The new value is stored in both cases. The routine returns 1 only if that value is
            // above −65536: for example, 100000 gives −50000 and returns 1, while 196609 gives
            // −98304 and returns 0.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.A0 + 12u, c.V1);
            } else {
                a.WriteU32(c.A0 + 12u, c.V1);
                c.V0 = 1u;
                goto L0;
            }
        }
        // V0 holds the result: 0 on the non-collision paths, and 1 only for the small-rebound case
        // above.
        c.V0 = 0u;
    L0:
        c.RA = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
    }
}
