/*
 * Six routines share one pattern: each takes a CPU register context and emulated memory, and works
 * on entity records addressed by pointers in those registers. Two spawners allocate a run of child
 * entities and fill in position, kind and parameters. Two per-frame updaters initialise an entity
 * while its step field at offset 44 is zero, then move it and destroy it after a tick limit. A
 * fifth routine builds and tracks a linked list of nodes for one entity, and the last applies
 * velocity and a collision test, returning 0 or 1 in V0. Each routine lowers SP for a frame, saves
 * RA and any S registers it uses, and restores them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_rno0;

namespace Recompiled;

public static partial class SoTN_rno0 {
    /// <summary>
    /// Spawns count children of the entity in A0, where count is the low byte of A1. Child i gets x
    /// = parent x + A3 + i*step, y = parent y + the first stack argument, the value 20 at 38, and
    /// the low byte of A2 at 48. It also gets byte base+i at 148 and a table value at 26 and 28.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_EntityExplosionVariantsSpawner(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 64u;
        // The frame is 64 bytes, so SP+80 is the caller's SP+16: the first stack argument, the y
        // offset. SP+84 is the byte base index and SP+88 is the x step.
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
        // Only the low byte of the second stack argument is used as the base index.
        c.S2 = a.ReadU8(c.SP + 84u);
        c.FP = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S3 + 2u);
        c.V1 = a.ReadU32(c.SP + 88u);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S4 & 255u;
        // The count is masked to 0..255, so this test is true only for a zero count, which
        // allocates nothing.
        if ((int)c.V0 <= 0) {
            c.S7 = c.A2;
        }
        else {
            c.S7 = c.A2;
            // S5 is a fixed start address passed as A0 to RNO0_AllocEntity, and S5+6016 is passed
            // as A1. A zero V0 from the call means nothing was allocated.
            c.S5 = 2148007936u;
            c.S5 = c.S5 - 22184u;
            // Sign-extends the low 16 bits of the step; for example 0xFFF0 becomes -16, so
            // children are laid out leftward.
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S5;
                c.A1 = c.S5 + 6016u;
                c.RA = 2149312476u;
                RNO0_AllocEntity(c, m);
                c.A0 = c.V0;
                // A failed allocation skips the writes, but i and x still advance, so later
                // children keep the x they would have had.
                if (c.A0 == 0u) {
                    c.V0 = 20u;
                }
                else {
                    c.V0 = 20u;
                    a.WriteU16(c.A0 + 38u, (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 5772u;
                    a.WriteU32(c.A0 + 40u, c.V0);
                    c.V0 = c.S7 & 255u;
                    a.WriteU16(c.A0 + 48u, (ushort)c.V0);
                    // The byte at 148 is (base + i) truncated to 8 bits; base 2, i 1 gives 3. The
                    // same sum, doubled, indexes the halfword table read next.
                    c.V0 = c.S2 + c.S0;
                    a.WriteU8(c.A0 + 148u, (byte)c.V0);
                    c.V0 = c.S2 + c.S0;
                    c.V0 = c.V0 << 1;
                    a.WriteU16(c.A0 + 2u, (ushort)c.S1);
                    a.WriteU16(c.A0 + 6u, (ushort)c.FP);
                    // Reads the halfword at 2149056512 + 6592 + 2*(base+i) and stores it at 26 and
                    // 28; index 3 reads +6598.
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU16(c.At + 6592u);
                    c.V0 = 3u;
                    a.WriteU8(c.A0 + 25u, (byte)c.V0);
                    a.WriteU16(c.A0 + 26u, (ushort)c.V1);
                    a.WriteU16(c.A0 + 28u, (ushort)c.V1);
                    // The child's field 36 is the parent's field 36 plus one.
                    c.V0 = a.ReadU16(c.S3 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.A0 + 36u, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S4 & 255u;
                // Signed compare; the loop ends once i reaches the masked count.
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                // Advances x by the sign-extended step before the next allocation.
                c.S1 = c.S1 + c.S6;
            }
            c.S1 = c.S1 + c.S6;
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
    }

    /// <summary>
    /// Same scheme as the explosion spawner, but children get 21 at 38, a different fixed address
    /// at 40, and their index i at 48. There is no base byte and no table lookup.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_EntityGreyPuffSpawner(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56u;
        // The frame is 56 bytes, so SP+72 is the caller's SP+16 (y offset) and SP+80 is the
        // caller's SP+24 (x step); the caller's SP+20 is not read.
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
        if ((int)c.V0 <= 0) {
            c.S0 = 0u;
        }
        else {
            c.S0 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 22184u;
            c.V0 = c.V1 << 16;
            c.S5 = (uint)((int)c.V0 >> 16);
            c.S1 = c.A0;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 2149312764u;
                RNO0_AllocEntity(c, m);
                c.V1 = c.V0;
                // A zero result from RNO0_AllocEntity skips this child but still counts it.
                if (c.V1 == 0u) {
                    c.V0 = 21u;
                }
                else {
                    c.V0 = 21u;
                    a.WriteU16(c.V1 + 38u, (ushort)c.V0);
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 - 5532u;
                    a.WriteU32(c.V1 + 40u, c.V0);
                    a.WriteU16(c.V1 + 2u, (ushort)c.S1);
                    a.WriteU16(c.V1 + 6u, (ushort)c.S6);
                    // Stores the loop index, so children get 0, 1, 2 and so on in field 48.
                    a.WriteU16(c.V1 + 48u, (ushort)c.S0);
                    c.V0 = a.ReadU16(c.S2 + 36u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.V1 + 36u, (ushort)c.V0);
                }
                c.S0 = c.S0 + 1u;
                c.V0 = c.S3 & 255u;
                c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S1 = c.S1 + c.S5;
            }
            c.S1 = c.S1 + c.S5;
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
    }

    /// <summary>
    /// Per-frame update for an entity in A0. The first call, with field 44 zero, sets its fields
    /// and moves it to step 1. Later calls move it and destroy it once its tick counter passes a
    /// per-variant limit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_EntityExplosionVariants(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = a.ReadU16(c.A2 + 44u);
        // Any nonzero step goes to the motion code below; only step 0 initialises.
        if (c.V0 != 0u) {
            c.A0 = 201326592u;
        }
        else {
            c.A0 = 201326592u;
            c.A0 = c.A0 | 8192u;
            c.V0 = a.ReadU8(c.A2 + 148u);
            c.V1 = a.ReadU16(c.A2 + 44u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The byte at 148 times 4 indexes a word table at +6648; that word becomes the
            // per-tick subtrahend stored at offset 12.
            c.A1 = a.ReadU32(c.At + 6648u);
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
            // The byte table at +6672 is indexed by field 48 unscaled, and the value seeds field
            // 86.
            c.A0 = a.ReadU8(c.At + 6672u);
            c.V0 = 16u;
            a.WriteU8(c.A2 + 24u, (byte)c.V0);
            a.WriteU16(c.A2 + 44u, (ushort)c.V1);
            a.WriteU16(c.A2 + 86u, (ushort)c.A0);
            goto L0;
        }
        // Each call bumps the counter at 82 and subtracts field 12 from the 32-bit value at offset
        // 4.
        c.V0 = a.ReadU16(c.A2 + 82u);
        c.A0 = a.ReadU32(c.A2 + 12u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.A2 + 82u, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A2 + 4u);
        c.V1 = a.ReadU16(c.A2 + 82u);
        c.V0 = c.V0 - c.A0;
        c.V1 = c.V1 & 1u;
        // Field 86 advances only when the new counter is even, so it moves once every two calls:
        // counter 1 moves only, and counter 2 also increments 86.
        if (c.V1 != 0u) {
            a.WriteU32(c.A2 + 4u, c.V0);
        }
        else {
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
        // The limit is a halfword from the table at +6676 indexed by field 48. With a limit of 10,
        // the entity is destroyed on the call where the counter becomes 11.
        c.V0 = a.ReadU16(c.At + 6676u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = c.A2;
            c.RA = 2149313108u;
            DestroyEntity_rno0(c, m);
        }
        L0:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Grey puff counterpart of the explosion updater. Initialisation writes the same values at 52
    /// and 22, then 5 at 84, 1 at 86, 16 at 24 and 3 at 25. The tick limit is fixed instead of
    /// coming from a table.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_EntityGreyPuff(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16u, c.RA);
        c.V0 = a.ReadU16(c.A1 + 44u);
        if (c.V0 != 0u) {
            c.V0 = 201326592u;
        }
        else {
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
            c.V0 = a.ReadU16(c.A1 + 48u);
            c.V1 = 3u;
            a.WriteU8(c.A1 + 25u, (byte)c.V1);
            c.V1 = a.ReadU16(c.A1 + 48u);
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // Field 48 indexes two tables: a halfword at +6608 (scaled by 2) copied to 26 and 28,
            // and a word at +6624 (scaled by 4) stored at 12.
            c.V0 = a.ReadU16(c.At + 6608u);
            c.V1 = c.V1 << 2;
            a.WriteU16(c.A1 + 26u, (ushort)c.V0);
            a.WriteU16(c.A1 + 28u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 44u);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // The word becomes the amount subtracted from offset 4 on every later call.
            c.V1 = a.ReadU32(c.At + 6624u);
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
        }
        else {
            a.WriteU32(c.A1 + 4u, c.V0);
            c.V0 = a.ReadU16(c.A1 + 86u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A1 + 86u, (ushort)c.V0);
        }
        // The entity is destroyed when the signed counter is no longer below 37: counter 36
        // survives and counter 37 ends it.
        c.V0 = (uint)(short)a.ReadU16(c.A1 + 82u);
        c.V0 = (uint)((int)c.V0 < 37 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A0 = c.A1;
            c.RA = 2149313352u;
            DestroyEntity_rno0(c, m);
        }
        L0:
        c.RA = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Two-step handler keyed by field 44. Step 0 initialises, step 1 updates the node list built
    /// at step 0, and any other step returns at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801BEB58_rno0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 56u;
        a.WriteU32(c.SP + 44u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48u, c.RA);
        a.WriteU32(c.SP + 40u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        // Step 0 falls through to initialisation; 1 goes to L0; anything else goes to L1 and
        // returns.
        if (c.V1 == 0u) {
            c.V0 = 1u;
        }
        else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2640u;
        c.RA = 2149313436u;
        RNO0_InitializeEntity(c, m);
        // Calls the function whose address is stored at 2147745792 - 14408 with A0 2 and A1 1. Its
        // result is used as a 16-bit signed index.
        c.A0 = 2u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149313460u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        // A result of -1 returns without building the list.
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L1;
        }
        // The shifts compute index*52: ((3a)*4 + a)*4. Index 2 gives 104, added to the base at
        // 2148007936 + 28652.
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
        // Keeps the index at 100 for the release call at the end, and the first node pointer at
        // 124 for step 1.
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
        // Walks the list from S0, copying the entity's x to offsets 8 and 20 and y to 10 and 22 of
        // each node. Each node also gets fixed bytes and field 38 = entity field 36 + 1.
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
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
            // The first word of each node links to the next; a zero link ends the walk.
            c.S0 = a.ReadU32(c.S0);
        } while (c.S0 != 0u);
        goto L1;
        L0:
        c.S0 = a.ReadU32(c.S1 + 124u);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6684u;
        c.A1 = 0u;
        c.RA = 2149313672u;
        // Tests offsets from the table at +6684 with A1 0; the low byte of V0 is the result.
        RNO0_CheckColliderOffsets(c, m);
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            // Field 46 latches, so the call to the fixed address, with A1 1, A2 2, A3 0 and stack
            // words 0, 3 and 0, happens at most once.
            c.V0 = a.ReadU16(c.S1 + 46u);
            if (c.V0 != 0u) {
                c.A0 = c.S1;
            }
            else {
                c.A0 = c.S1;
                c.A1 = 1u;
                c.V0 = 3u;
                c.A2 = 2u;
                c.A3 = 0u;
                a.WriteU32(c.SP + 16u, 0u);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, 0u);
                c.RA = 2149313748u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149312348u);
                c.V0 = 1u;
                a.WriteU16(c.S1 + 46u, (ushort)c.V0);
            }
        }
        else {
            // With no hit, the velocity at 12 grows by 1024 per call and is added to the position
            // at 4, so motion accelerates.
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V1 = a.ReadU32(c.S1 + 4u);
            c.V0 = c.V0 + 1024u;
            c.V1 = c.V1 + c.V0;
            a.WriteU32(c.S1 + 12u, c.V0);
            a.WriteU32(c.S1 + 4u, c.V1);
            // Clamps node 22 to within 8 of node 10: node 10 = 100 and node 22 = 90 give a
            // difference of 10, so node 22 becomes 92.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 10u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A0 - 8u;
            }
            else {
                c.V0 = c.A0 - 8u;
                a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
        }
        // Re-syncs node x and node 10 from the entity before the end test, which compares entity y
        // with node 22.
        c.V0 = a.ReadU16(c.S1 + 2u);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22u);
        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 2u);
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6u);
        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        // Once entity y is below node 22, calls the function stored at -14412 with the saved
        // index, then destroys the entity.
        if (c.V0 != 0u) {
            c.A0 = a.ReadU32(c.S1 + 100u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14412u);
            c.RA = 2149313896u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149313904u;
            DestroyEntity_rno0(c, m);
        }
        L1:
        c.RA = a.ReadU32(c.SP + 48u);
        c.S1 = a.ReadU32(c.SP + 44u);
        c.S0 = a.ReadU32(c.SP + 40u);
        c.SP = c.SP + 56u;
    }

    /// <summary>
    /// Moves the object whose pointer is stored at 2147942400 - 15432 by its velocities (12 added
    /// to 4, 8 added to 0). It then probes at the offsets that A0 points to, and returns 1 in V0
    /// only for a bounce whose new velocity is above -0x10000.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO0_UnkCollisionFunc5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 64u;
        a.WriteU32(c.SP + 56u, c.S0);
        a.WriteU32(c.SP + 60u, c.RA);
        c.S0 = c.A0;
        c.RA = 2149313948u;
        // Calls a fixed address before the pointer is loaded, which is why the pointer is read
        // from memory afterwards.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149296928u);
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432u);
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 8u);
        c.V0 = c.V0 + c.V1;
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32(c.A1 + 4u);
        c.V1 = a.ReadU32(c.A1 + 12u);
        c.A0 = a.ReadU32(c.A1 + 12u);
        c.V0 = c.V0 + c.V1;
        // A negative velocity at 12 skips the probe and returns 0.
        if ((int)c.A0 < 0) {
            a.WriteU32(c.A1 + 4u, c.V0);
        }
        else {
            a.WriteU32(c.A1 + 4u, c.V0);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            // Probe coordinates are the position halfwords at 2 and 6 plus the two halfwords at
            // A0, each sign-extended. The result is written into the buffer at SP+16.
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
            c.RA = 2149314068u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            // Bit 0 of the first result word clear means no hit, and 0 is returned.
            if (c.V0 == 0u) {
                c.V0 = 0u;
                goto L0;
            }
            c.V0 = 0u;
            c.A0 = 2147942400u;
            c.A0 = a.ReadU32(c.A0 - 15432u);
            // On a hit, y is corrected by the halfword at buffer offset 24.
            c.A1 = a.ReadU16(c.SP + 40u);
            c.V0 = a.ReadU16(c.A0 + 6u);
            c.V1 = a.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 + c.A1;
            // The velocity is negated and halved, rounding toward zero by adding the sign bit
            // before the shift: 0x18000 becomes -0xC000.
            c.V1 = 0u - c.V1;
            a.WriteU16(c.A0 + 6u, (ushort)c.V0);
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = 4294901760u;
            // -0xC000 is above -0x10000, so this returns 1; 0x30000 gives -0x18000, which is
            // stored with a return of 0.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU32(c.A0 + 12u, c.V1);
            }
            else {
                a.WriteU32(c.A0 + 12u, c.V1);
                c.V0 = 1u;
                goto L0;
            }
        }
        c.V0 = 0u;
        L0:
        c.RA = a.ReadU32(c.SP + 60u);
        c.S0 = a.ReadU32(c.SP + 56u);
        c.SP = c.SP + 64u;
    }
}
