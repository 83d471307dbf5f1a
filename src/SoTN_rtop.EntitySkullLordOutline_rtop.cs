/*
 * Three per-frame handlers each take an entity record address in A0, keep RA and S0–S2 in a
 * 32-byte stack frame, and branch on the 16-bit step at offset 44. EntitySkullLordOutline_rtop
 * follows a record 188 bytes below its own, copies its position, jitters it, moves a pair of
 * 16-bit fields around 480, and spawns a copy of itself every 16 frames.
 * EntitySkullLordFlames_rtop follows a record 376 bytes below, claims a 52-byte record by an index
 * from a table call, and rewrites four coordinate pairs in it each frame.
 * EntitySkullLordPieces_rtop seeds offsets 8 and 12 from random factors and an angle, then steps
 * them every frame.
 */
namespace Recompiled {
using global::ZalriVel.Runtime.Context;
using global::ZalriVel.Runtime.Memory;
using global::ZalriVel.Runtime.Dispatch;
public static partial class SoTN_rtop {
    /// <summary>
    /// Step 0 initialises and, when offset 48 is zero, runs the step-1 update in the same call.
    /// Step 1 runs the follow-and-spawn update. Step 2 counts byte 108 down by 4. Any other step
    /// returns at once. S0–S2 and RA are saved at SP+16..28 and restored at the shared exit.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySkullLordOutline_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
    // Step 1 goes straight to the update. For other values the 16-bit read is never negative, so
    // the "<2" test holds only for 0. Any value above 2 returns untouched.
    if (c.V1 == c.V0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
    } else {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0u) {
            if (c.V1 != 0u) {
            goto L_0_0_7;
            }
        } else {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
            goto L_0_0_7;
            }
        goto L_0_0_4;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1532u;
        c.RA = 2149247408u;
        SoTN_rtop.InitializeEntity_rtop(c, m);
        // Step 0 uses the parameter at offset 48 to pick a mode. If it is zero, offsets 26 and 28
        // start at 480 and the update runs now. If it is nonzero, the step jumps to 2, byte 25
        // becomes 3|8 = 11, and the parameter is saved at offset 86.
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = 3u;
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 112u;
        mem.WriteU16(c.S0 + 60u, 0);
    if (c.V1 == 0u) {
        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
    } else {
        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 2u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 25u);
        c.V1 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 | 8u;
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        mem.WriteU16(c.S0 + 86u, (ushort)c.V1);
    goto L_0_0_7;
    }
        c.V0 = 480u;
        mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
    }
        // AnimateEntity_rtop gets a table address in A0 and the entity in A1.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5404u;
        c.A1 = c.S0;
        c.RA = 2149247496u;
        SoTN_rtop.AnimateEntity_rtop(c, m);
        // S1 is the record 188 bytes below, so S0-150 is its offset 38. Any value other than 38
        // ends this entity through DestroyEntity_rtop.
        c.V1 = mem.ReadU16(c.S0 - 150u);
        c.V0 = 38u;
        if (c.V1 != c.V0) {
        c.S1 = c.S0 - 188u;
        goto L_0_0_5;
        }
        // Offsets 2, 6 and 20 are copied from the followed record each frame, and the counter at
        // 128 is incremented.
        c.S1 = c.S0 - 188u;
        c.V1 = mem.ReadU16(c.S0 - 168u);
        c.A0 = mem.ReadU16(c.S0 - 186u);
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.A1 = mem.ReadU16(c.S0 - 182u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 128u, (ushort)c.V0);
        c.V0 = c.V0 & 2u;
        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 2u, (ushort)c.A0);
    // Bit 1 of the new counter shifts x by +3 or -3, flipping every two frames. Counters 1, 2, 3
    // and 4 give -3, +3, +3 and -3.
    if (c.V0 == 0u) {
        mem.WriteU16(c.S0 + 6u, (ushort)c.A1);
    } else {
        mem.WriteU16(c.S0 + 6u, (ushort)c.A1);
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 + 3u;
    goto L_0_0_0;
    }
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 3u;
    L_0_0_0: ;
        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
        // The sub-state at offset 46 works as follows. Value 0 follows the cosine of the counter,
        // 1 raises byte 108 by 2, and 2 shrinks offsets 26 and 28. Any other value skips to the
        // spawn check.
        c.V1 = mem.ReadU16(c.S0 + 46u);
        c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
    } else {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0u) {
            if (c.V1 != 0u) {
            goto L_0_0_3;
            }
        } else {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
            goto L_0_0_3;
            }
        goto L_0_0_2;
        }
        // rcos of the sign-extended counter is scaled by 64/4096 (<<6 then >>12) and added to 480,
        // and the result goes to offset 28 only. A cosine of 4096 gives 544, and -4096 gives 416.
        // S2 = 128 later becomes a spawned copy's byte 108.
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 128u);
        c.S2 = 128u;
        c.RA = 2149247656u;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 6;
        c.V1 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V1 + 480u;
        mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
        // If bit 8 of the followed record's flags at 52 is set, offsets 26 and 28 reset to 480,
        // byte 108 becomes 128 and the sub-state advances.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
        c.V0 = 480u;
        goto L_0_0_3;
        }
        c.V0 = 480u;
        mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 46u);
        c.V1 = 128u;
        mem.WriteU8(c.S0 + 108u, (byte)c.V1);
    goto L_0_0_1;
    }
        // S2 keeps the byte's value from before the +2. Once the new value reaches 241 or more,
        // the sub-state advances. Starting from 128, that takes 57 frames (128+114 = 242).
        c.V0 = mem.ReadU8(c.S0 + 108u);
        c.S2 = mem.ReadU8(c.S0 + 108u);
        c.V0 = c.V0 + 2u;
        mem.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 108u);
        c.V0 = (c.V0 < 241u) ? 1u : 0;
    if (c.V0 != 0u) {
    goto L_0_0_3;
    }
        c.V0 = mem.ReadU16(c.S0 + 46u);
    L_0_0_1: ;
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
    goto L_0_0_3;
    L_0_0_2: ;
        // Byte 108 drops by 1 (add 255, then truncate). Offsets 26 and 28 each drop by 8, clamped
        // at 0. V0 is set if the byte reaches 0 or either field goes below 0; then offset 28 is
        // stored and the entity is destroyed.
        c.V0 = mem.ReadU8(c.S0 + 108u);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 26u);
        c.V0 = c.V0 + 255u;
        mem.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 108u);
        c.V1 = c.V1 - 8u;
    if ((int)c.V1 >= 0) {
        c.V0 = (c.V0 < 1u) ? 1u : 0;
    } else {
        c.V0 = (c.V0 < 1u) ? 1u : 0;
        c.V0 = 1u;
        c.V1 = 0u;
    }
        mem.WriteU16(c.S0 + 26u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 28u);
        c.V1 = c.V1 - 8u;
    if ((int)c.V1 < 0) {
        c.V0 = 1u;
        c.V1 = 0u;
    }
    if (c.V0 != 0u) {
        mem.WriteU16(c.S0 + 28u, (ushort)c.V1);
    goto L_0_0_5;
    }
        mem.WriteU16(c.S0 + 28u, (ushort)c.V1);
    L_0_0_3: ;
        // A copy is considered only when the counter's low 4 bits are zero, i.e. at 16, 32 and so
        // on. A zero result from AllocEntity_rtop skips the spawn.
        c.V0 = mem.ReadU16(c.S0 + 128u);
        c.V0 = c.V0 & 15u;
    if (c.V0 != 0u) {
    goto L_0_0_7;
    }
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149247888u;
        SoTN_rtop.AllocEntity_rtop(c, m);
        c.S1 = c.V0;
    if (c.S1 == 0u) {
        c.A0 = 39u;
    goto L_0_0_7;
    }
        // The copy is made with 39 in A0. It takes this entity's offset 86 as its offset 48, plus
        // offsets 20, 26, 28 and 36, and byte 108 from the low byte of S2.
        c.A0 = 39u;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 2149247912u;
        SoTN_rtop.CreateEntityFromEntity_rtop(c, m);
        c.V0 = mem.ReadU16(c.S0 + 86u);
        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 20u);
        mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 26u);
        mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 28u);
        mem.WriteU8(c.S1 + 108u, (byte)c.S2);
        mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 36u);
        mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
    goto L_0_0_7;
    L_0_0_4: ;
        // Step 2 lowers byte 108 by 4 and stores it while the result stays above 0. From 128 it is
        // stored 31 times (124 down to 4), and the entity is destroyed on the next call.
        c.V1 = mem.ReadU8(c.S0 + 108u);
        c.V1 = c.V1 - 4u;
    if ((int)c.V1 > 0) {
    goto L_0_0_6;
    }
    L_0_0_5: ;
        c.A0 = c.S0;
        c.RA = 2149248000u;
        SoTN_rtop.DestroyEntity_rtop(c, m);
    goto L_0_0_7;
    L_0_0_6: ;
        mem.WriteU8(c.S0 + 108u, (byte)c.V1);
    L_0_0_7: ;
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Step 0 initialises and falls into the step-1 follow code. Step 2 spawns a new entity and
    /// destroys this one. Other steps return.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySkullLordFlames_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 44u);
        c.V0 = 1u;
    if (c.V1 == c.V0) {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
    } else {
        c.V0 = ((int)c.V1 < 2) ? 1u : 0;
        if (c.V0 != 0u) {
            if (c.V1 != 0u) {
            goto L_1_0_3;
            }
        } else {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
            goto L_1_0_3;
            }
        goto L_1_0_1;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1532u;
        c.RA = 2149248140u;
        SoTN_rtop.InitializeEntity_rtop(c, m);
        // A 32-bit function pointer is loaded from a global table and called through
        // Dispatcher.Call with A0 = 6 and A1 = 1. The low 16 bits of its result, sign-extended,
        // are an index. An index of -1 destroys the entity at once.
        c.A0 = 6u;
        c.V0 = 463u;
        mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
        c.V0 = 4u;
        mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149248180u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFFu;
    if (c.A0 == c.V0) {
        c.V0 = c.A0 << 1;
    goto L_1_0_2;
    }
        // The shifts and adds compute index*52: (2a+a)*4+a = 13a, then *4. Index 3 gives byte
        // offset 156 into the array. The entity keeps the index at offset 100 and the record
        // address at 124, and bit 23 (0x800000) is set in its flags at 52.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;           // =0x6FEC
        c.A2 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S2 + 100u, c.A0);
        mem.WriteU32(c.S2 + 124u, c.A2);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 52u, c.V0);
        c.V0 = 4u;
        mem.WriteU8(c.A2 + 7u, (byte)c.V0);
        c.V0 = 19u;
        mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
        c.V0 = 365u;
        mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
        c.V0 = 64u;
        mem.WriteU8(c.A2 + 36u, (byte)c.V0);
        mem.WriteU8(c.A2 + 12u, (byte)c.V0);
        c.V0 = 71u;
        mem.WriteU8(c.A2 + 48u, (byte)c.V0);
        mem.WriteU8(c.A2 + 24u, (byte)c.V0);
        c.V0 = 112u;
        mem.WriteU8(c.A2 + 25u, (byte)c.V0);
        mem.WriteU8(c.A2 + 13u, (byte)c.V0);
        c.V0 = 119u;
        mem.WriteU8(c.A2 + 49u, (byte)c.V0);
        mem.WriteU8(c.A2 + 37u, (byte)c.V0);
        // The record's offset 38 is set to one more than the entity's offset 36.
        c.V0 = mem.ReadU16(c.S2 + 36u);
        c.V1 = 2u;
        mem.WriteU16(c.A2 + 50u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
    }
        // S0 is the record 376 bytes below. Its x at S0+2, offset 20 and offset 86 are read. When
        // offset 86 is 1, x moves by 2 and y is its offset 6 minus 5. Otherwise x moves by 1 and y
        // is its offset 6 minus 9. A nonzero offset 20 picks the positive direction.
        c.S1 = mem.ReadU16(c.S2 - 374u);
        c.V0 = mem.ReadU16(c.S2 - 356u);
        c.V1 = mem.ReadU16(c.S2 - 290u);
        c.V1 = (uint)(short)c.V1;
        c.S1 = (uint)(short)c.S1;
        mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
        c.V0 = 1u;
    if (c.V1 != c.V0) {
        c.S0 = c.S2 - 376u;
    } else {
        c.S0 = c.S2 - 376u;
        c.V0 = mem.ReadU16(c.S2 - 356u);
    if (c.V0 != 0u) {
        c.S1 = c.S1 + 2u;
    } else {
        c.S1 = c.S1 - 2u;
    }
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 = (uint)(short)c.V0;
        c.V1 = c.V0 - 5u;
    goto L_1_0_0;
    }
        c.V0 = mem.ReadU16(c.S2 - 356u);
    if (c.V0 != 0u) {
        c.S1 = c.S1 + 1u;
    } else {
        c.S1 = c.S1 - 1u;
    }
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 = (uint)(short)c.V0;
        c.V1 = c.V0 - 9u;
    L_1_0_0: ;
        mem.WriteU16(c.S2 + 2u, (ushort)c.S1);
        mem.WriteU16(c.S2 + 6u, (ushort)c.V1);
        // As in the outline handler, any offset-38 value but 38 destroys the entity. Bit 8 of the
        // followed flags increments this entity's step, but the rest of this frame still runs.
        c.V1 = mem.ReadU16(c.S0 + 38u);
        c.V0 = 38u;
    if (c.V1 != c.V0) {
    goto L_1_0_2;
    }
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
    if (c.V0 != 0u) {
        c.V0 = mem.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
    }
        // The angle to a fixed address drives both axes. rcos*4/4096 goes into S1. Adding the sign
        // bit before the arithmetic >>1 makes the halving round toward zero. x advances by the
        // half, and S1 becomes the new x plus the full amount. With rcos 4096: full 4, half 2, x+2
        // is stored, and the centre is x+6.
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272u;           // =0x33D8
        c.A0 = c.S2;
        c.RA = 2149248528u;
        SoTN_rtop.GetAngleBetweenEntities_rtop(c, m);
        c.S0 = c.V0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149248544u;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 2;
        c.S1 = (uint)((int)c.V0 >> 12);
        c.A0 = c.S0;
        c.V0 = c.V0 >> 31;
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.S2 + 2u);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.S1 = c.S1 + c.V0;
        mem.WriteU16(c.S2 + 2u, (ushort)c.V1);
        c.RA = 2149248596u;
        // rsin/4096, without the *4, is added to y. The record's four (x, y) pairs at 12-byte
        // strides become the centre ±3 on each axis.
        SoTN_main.rsin(c, m);
        c.A0 = c.S1 - 3u;
        c.A1 = c.S1 + 3u;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = mem.ReadU16(c.S2 + 6u);
        c.A2 = mem.ReadU32(c.S2 + 124u);
        c.V1 = (uint)(short)c.V1;
        c.V1 = c.V1 + c.V0;
        c.V0 = c.V1 - 3u;
        c.V1 = c.V1 + 3u;
        mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
        mem.WriteU16(c.A2 + 44u, (ushort)c.A1);
        mem.WriteU16(c.A2 + 20u, (ushort)c.A1);
        mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
        mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
        mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
    goto L_1_0_3;
    // A new entity is made with 2 in A0 and given offset 48 = 2 and this entity's offset 36. This
    // entity is then destroyed even if the allocation failed.
    L_1_0_1: ;
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149248680u;
        SoTN_rtop.AllocEntity_rtop(c, m);
        c.S0 = c.V0;
    if (c.S0 == 0u) {
        c.A0 = 2u;
    goto L_1_0_2;
    }
        c.A0 = 2u;
        c.A1 = c.S2;
        c.A2 = c.S0;
        c.RA = 2149248704u;
        SoTN_rtop.CreateEntityFromEntity_rtop(c, m);
        c.V1 = mem.ReadU16(c.S2 + 36u);
        c.V0 = 2u;
        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 36u, (ushort)c.V1);
    L_1_0_2: ;
        c.A0 = c.S2;
        c.RA = 2149248728u;
        SoTN_rtop.DestroyEntity_rtop(c, m);
    L_1_0_3: ;
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
    /// <summary>
    /// Step 0 initialises, step 1 moves, and every other step returns without a change.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntitySkullLordPieces_rtop(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP -= 32u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 28u, c.RA);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16(c.S2 + 44u);
    if (c.V1 == 0u) {
        c.V0 = 1u;
    } else {
        c.V0 = 1u;
        if (c.V1 != c.V0) {
        goto L_3_0_2;
        }
    goto L_3_0_0;
    }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1532u;
        c.RA = 2149248828u;
        SoTN_rtop.InitializeEntity_rtop(c, m);
        // Bit 31 of the flags at 52 is set. Random&3 maps 3 to 2, so offset 86 gets 9, 10 or 11,
        // with 11 twice as likely.
        c.V0 = mem.ReadU32(c.S2 + 52u);
        c.V1 = 2147483648u;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S2 + 52u, c.V0);
        c.RA = 2149248848u;
        SoTN_rtop.Random_rtop(c, m);
        c.S1 = c.V0 & 3u;
        c.V0 = 3u;
    if (c.S1 == c.V0) {
        c.S1 = 2u;
    }
        // Offset 130, sign-extended, is the angle for both rcos and rsin.
        c.S0 = mem.ReadU16(c.S2 + 130u);
        c.V0 = c.S1 + 9u;
        mem.WriteU16(c.S2 + 86u, (ushort)c.V0);
        c.RA = 2149248884u;
        SoTN_rtop.Random_rtop(c, m);
        // Offset 8 = rcos*(2+Random&15), a factor of 2..17. Offset 12 = rsin*-(32-Random&31), a
        // factor of -1..-32. Only the low 32 bits in LO are stored. For example, rcos 4096 with
        // factor 7 gives 28672.
        c.V0 = c.V0 & 15u;
        c.S1 = c.V0 + 2u;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149248908u;
        SoTN_main.rcos(c, m);
        {
            long __mult = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)__mult;
            c.HI = (uint)(__mult >> 32);
        }
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 8u, c.V0);
        c.RA = 2149248924u;
        SoTN_rtop.Random_rtop(c, m);
        c.V0 = c.V0 & 31u;
        c.V1 = 32u;
        c.S1 = c.V1 - c.V0;
        c.A0 = c.S0;
        c.RA = 2149248944u;
        SoTN_main.rsin(c, m);
        c.V1 = 0u - c.S1;
        {
            long __mult = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)__mult;
            c.HI = (uint)(__mult >> 32);
        }
        c.V0 = 48u;
        mem.WriteU8(c.S2 + 24u, (byte)c.V0);
        c.V0 = 4u;
        mem.WriteU8(c.S2 + 25u, (byte)c.V0);
        c.V0 = c.LO;
        mem.WriteU32(c.S2 + 12u, c.V0);
    goto L_3_0_2;
    L_3_0_0: ;
        // A0 still holds the entity from entry when MoveEntity_rtop runs. After the call, offset
        // 12 grows by 8192. Offset 30 changes by +128 when offset 8 is positive, and by -128
        // otherwise.
        c.RA = 2149248988u;
        SoTN_rtop.MoveEntity_rtop(c, m);
        c.V0 = mem.ReadU32(c.S2 + 12u);
        c.V1 = mem.ReadU32(c.S2 + 8u);
        c.V0 = c.V0 + 8192u;
    if ((int)c.V1 <= 0) {
        mem.WriteU32(c.S2 + 12u, c.V0);
    } else {
        mem.WriteU32(c.S2 + 12u, c.V0);
        c.V0 = mem.ReadU16(c.S2 + 30u);
        c.V0 = c.V0 + 128u;
    goto L_3_0_1;
    }
        c.V0 = mem.ReadU16(c.S2 + 30u);
        c.V0 = c.V0 - 128u;
    L_3_0_1: ;
        mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
    L_3_0_2: ;
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
}
