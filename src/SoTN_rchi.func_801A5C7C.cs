/*
 * Runs one call of an entity's behavior. The entity pointer arrives in A0 and is kept in S1, the
 * halfword at +44 selects a state and the halfword at +46 a sub-step within that state. Before the
 * dispatch, and only outside state 0, func_8019EC4C may be called with 12, 8 or 16, each only when
 * +44 does not already hold that value; +44 is then read again. Each state animates through
 * RCHI_AnimateEntity with a table address, moves or spawns entities, and calls func_8019EC4C or
 * func_8019EC6C when an animation, countdown or random roll finishes. Most paths end at a shared
 * tail that copies a four-byte record, chosen by the signed index at +86, into +16, +18, +70 and
 * +71. The path that destroys the entity skips that tail.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static unsafe partial class SoTN_rchi {
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801A5C7C(CpuContext cpu, IMemory _mem) {
    PSMemory mem = (PSMemory)_mem;
    
    // Reserves a 32-byte frame and saves S1, RA and S0 in it. L_801A68C0 restores them on every
    // path out.
    cpu.SP = cpu.SP - 32u;
    mem.WriteU32(cpu.SP + 20u, cpu.S1);
    // S1 holds the entity pointer for the whole method, so it survives the calls below, which
    // overwrite A0.
    cpu.S1 = cpu.A0;
    mem.WriteU32(cpu.SP + 24u, cpu.RA);
    mem.WriteU32(cpu.SP + 16u, cpu.S0);
    cpu.A0 = mem.ReadU16(cpu.S1 + 44u);
    // +156 is cleared on every call. Only the airborne part of state 8 sets it back to 1.
    if (cpu.A0 == 0u) {
        mem.WriteU8(cpu.S1 + 156u, (byte)0);
    }
    else {
        mem.WriteU8(cpu.S1 + 156u, (byte)0);
        cpu.V0 = mem.ReadU8(cpu.S1 + 134u);
        if (cpu.V0 == 0u) {
            cpu.V0 = 2147745792u;
            // Reads a signed halfword through a global pointer and divides it by 4, rounding
            // toward zero. Adding 3 to a negative value before the arithmetic shift turns -5 into
            // -1 rather than -2.
            cpu.V0 = mem.ReadU32(cpu.V0 - 14328u);
            cpu.V1 = (uint)(short)mem.ReadU16(cpu.V0 + 9724u);
            if ((int)cpu.V1 < 0) {
                cpu.V1 = cpu.V1 + 3u;
            }
            cpu.V0 = (uint)(short)mem.ReadU16(cpu.S1 + 62u);
            cpu.V1 = (uint)((int)cpu.V1 >> 2);
            cpu.V0 = (uint)((int)cpu.V0 < (int)cpu.V1 ? 1 : 0);
            // When the signed halfword at +62 is below that quarter, func_8019EC4C gets 12 unless
            // the state is already 12. For example, 10 against a global value of 100 (quarter 25)
            // triggers it. This check runs only while byte +134 is 0.
            if (cpu.V0 == 0u) {
                cpu.V0 = 12u;
            }
            else {
                cpu.V0 = 12u;
                if (cpu.A0 != cpu.V0) {
                    cpu.A0 = 12u;
                    cpu.RA = 2149211380u;
                    func_8019EC4C(cpu, mem);
                }
            }
        }
        // When either of bits 0 and 1 of byte +72 is set, func_8019EC4C gets 8. The state is read
        // again from +44 first, because the call above may have changed it.
        cpu.V0 = mem.ReadU8(cpu.S1 + 72u);
        cpu.V0 = cpu.V0 & 3u;
        if (cpu.V0 == 0u) {
            cpu.V0 = 8u;
        }
        else {
            cpu.V0 = 8u;
            cpu.V1 = mem.ReadU16(cpu.S1 + 44u);
            if (cpu.V1 != cpu.V0) {
                cpu.A0 = 8u;
                cpu.RA = 2149211424u;
                func_8019EC4C(cpu, mem);
            }
        }
    }
    // Bit 8 of the word at +52 leads to func_8019EC4C with 16. When the state is already 16, the
    // jump to L_801A5D58 still has V1 as the state and V0 as 8, so the dispatch compares exactly
    // as on the other path.
    cpu.V0 = mem.ReadU32(cpu.S1 + 52u);
    cpu.V0 = cpu.V0 & 256u;
    if (cpu.V0 == 0u) {
        cpu.V0 = 16u;
    }
    else {
        cpu.V0 = 16u;
        cpu.V1 = mem.ReadU16(cpu.S1 + 44u);
        if (cpu.V1 == cpu.V0) {
            cpu.V0 = 8u;
            goto L_801A5D58;
        }
        cpu.V0 = 8u;
        cpu.A0 = 16u;
        cpu.RA = 2149211468u;
        func_8019EC4C(cpu, mem);
    }
    // Re-reads the state after any call above, so the dispatch acts on the value they left in the
    // same call.
    cpu.V1 = mem.ReadU16(cpu.S1 + 44u);
    cpu.V0 = 8u;
    L_801A5D58:
    if (cpu.V1 == cpu.V0) {
        cpu.V0 = (uint)((int)cpu.V1 < 9 ? 1 : 0);
    }
    else {
        cpu.V0 = (uint)((int)cpu.V1 < 9 ? 1 : 0);
        if (cpu.V0 == 0u) {
            cpu.A0 = 3u;
        }
        else {
            // The 3 left in A0 here stays live into state 5, whose sub-step dispatch compares
            // against A0 to pick sub-step 3.
            cpu.A0 = 3u;
            if (cpu.V1 == cpu.A0) {
                cpu.V0 = (uint)((int)cpu.V1 < 4 ? 1 : 0);
                goto L_801A5EA0;
            }
            cpu.V0 = (uint)((int)cpu.V1 < 4 ? 1 : 0);
            if (cpu.V0 == 0u) {
                cpu.V0 = 1u;
            }
            else {
                cpu.V0 = 1u;
                if (cpu.V1 == cpu.V0) {
                    cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
                    goto L_801A5E48;
                }
                cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
                if (cpu.V0 == 0u) {
                    goto L_801A5E74;
                }
                if (cpu.V1 != 0u) {
                    goto L_801A6878;
                }
                goto L_801A5E1C;
            }
            cpu.V0 = 5u;
            if (cpu.V1 == cpu.V0) {
                cpu.V0 = (uint)((int)cpu.V1 < 5 ? 1 : 0);
                goto L_801A60C0;
            }
            cpu.V0 = (uint)((int)cpu.V1 < 5 ? 1 : 0);
            if (cpu.V0 != 0u) {
                cpu.V0 = 6u;
                goto L_801A6050;
            }
            cpu.V0 = 6u;
            if (cpu.V1 != cpu.V0) {
                goto L_801A6878;
            }
            goto L_801A6500;
        }
        cpu.V0 = 12u;
        if (cpu.V1 == cpu.V0) {
            cpu.V0 = (uint)((int)cpu.V1 < 13 ? 1 : 0);
            goto L_801A6348;
        }
        cpu.V0 = (uint)((int)cpu.V1 < 13 ? 1 : 0);
        if (cpu.V0 == 0u) {
            cpu.V0 = 10u;
        }
        else {
            cpu.V0 = 10u;
            if (cpu.V1 == cpu.V0) {
                cpu.V0 = (uint)((int)cpu.V1 < 11 ? 1 : 0);
                goto L_801A63A0;
            }
            cpu.V0 = (uint)((int)cpu.V1 < 11 ? 1 : 0);
            if (cpu.V0 != 0u) {
                goto L_801A5EAC;
            }
            goto L_801A63C4;
        }
        cpu.V0 = 16u;
        if (cpu.V1 == cpu.V0) {
            cpu.V0 = (uint)((int)cpu.V1 < 17 ? 1 : 0);
            goto L_801A664C;
        }
        cpu.V0 = (uint)((int)cpu.V1 < 17 ? 1 : 0);
        if (cpu.V0 == 0u) {
            cpu.V0 = 13u;
        }
        else {
            cpu.V0 = 13u;
            if (cpu.V1 == cpu.V0) {
                cpu.V0 = 1u;
                goto L_801A6540;
            }
            cpu.V0 = 1u;
            goto L_801A6878;
        }
        cpu.V0 = 255u;
        if (cpu.V1 != cpu.V0) {
            goto L_801A6878;
        }
        goto L_801A67E4;
        // State 0 calls RCHI_InitializeEntity with a table address and stores a random 0 or 1 into
        // +20. It then calls RCHI_CreateEntityFromCurrentEntity with 23 and the address S1+188,
        // and falls into state 1's code in the same call.
        L_801A5E1C:
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 1524u;
        cpu.RA = 2149211692u;
        RCHI_InitializeEntity(cpu, mem);
        cpu.RA = 2149211700u;
        Random_rchi(cpu, mem);
        cpu.V0 = cpu.V0 & 1u;
        mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
        cpu.A0 = 23u;
        cpu.A1 = cpu.S1 + 188u;
        cpu.RA = 2149211720u;
        RCHI_CreateEntityFromCurrentEntity(cpu, mem);
        // State 1 calls the routine at 2149180444 with a table address. When bit 0 of its result
        // is set, func_8019EC4C gets 2.
        L_801A5E48:
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5176u;
        cpu.RA = 2149211736u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149180444u);
        cpu.V0 = cpu.V0 & 1u;
        if (cpu.V0 == 0u) {
            goto L_801A6878;
        }
        cpu.A0 = 2u;
        cpu.RA = 2149211756u;
        func_8019EC4C(cpu, mem);
        goto L_801A6878;
        // State 2 animates and passes 9 to func_8019EC4C once RCHI_GetDistanceToPlayerX returns a
        // signed value below 80 (79 triggers it, 80 does not).
        L_801A5E74:
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5212u;
        cpu.A1 = cpu.S1;
        cpu.RA = 2149211780u;
        RCHI_AnimateEntity(cpu, mem);
        cpu.RA = 2149211788u;
        RCHI_GetDistanceToPlayerX(cpu, mem);
        cpu.V0 = (uint)((int)cpu.V0 < 80 ? 1 : 0);
        if (cpu.V0 != 0u) {
            goto L_801A620C;
        }
        goto L_801A6878;
        // State 3 uses the same table as state 2 but shares the animate-then-9 code at L_801A61FC
        // with sub-step 3 of state 5. There, 9 is passed when RCHI_AnimateEntity returns 0.
        L_801A5EA0:
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5212u;
        goto L_801A61FC;
        // On sub-step 0, state 9 sets +20 to the inverted side bit and sets +133 to 1 or 0
        // according to whether +132 is nonzero. It also loads the countdown at +128 with 128 and
        // moves to sub-step 1.
        L_801A5EAC:
        cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
        if (cpu.V0 == 0u) {
            cpu.RA = 2149211848u;
            RCHI_GetSideToPlayer(cpu, mem);
            cpu.V0 = cpu.V0 & 1u;
            cpu.V1 = mem.ReadU8(cpu.S1 + 132u);
            cpu.V0 = cpu.V0 ^ 1u;
            if (cpu.V1 == 0u) {
                mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
            }
            else {
                mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
                cpu.V0 = 1u;
                mem.WriteU8(cpu.S1 + 133u, (byte)cpu.V0);
                goto L_801A5EF0;
            }
            mem.WriteU8(cpu.S1 + 133u, (byte)0);
            L_801A5EF0:
            cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
            cpu.V1 = 128u;
            mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V1);
            cpu.V0 = cpu.V0 + 1u;
            mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
        }
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5200u;
        cpu.A1 = cpu.S1;
        cpu.RA = 2149211920u;
        RCHI_AnimateEntity(cpu, mem);
        cpu.RA = 2149211928u;
        RCHI_GetSideToPlayer(cpu, mem);
        cpu.V0 = cpu.V0 & 1u;
        cpu.V0 = cpu.V0 ^ 1u;
        mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
        // The side is refreshed on every call, and +133 picks the horizontal word at +8. It is
        // 49152 when +20 differs from +133, and 0xFFFF0000 | 0x4000 (-49152 as a signed word) when
        // they match.
        cpu.V1 = mem.ReadU16(cpu.S1 + 20u);
        cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
        if (cpu.V1 != cpu.V0) {
            cpu.V0 = 49152u;
        }
        else {
            cpu.V0 = 49152u;
            cpu.V0 = 4294901760u;
            cpu.V0 = cpu.V0 | 16384u;
        }
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5192u;
        mem.WriteU32(cpu.S1 + 8u, cpu.V0);
        cpu.RA = 2149211984u;
        // RCHI_UnkCollisionFunc2 runs after the horizontal word is stored, with a different table
        // address in A0.
        RCHI_UnkCollisionFunc2(cpu, mem);
        // While +133 is 0 and the distance is below 72, a nonzero +132 toggles +133, while a zero
        // +132 sets +128 to 1. When +133 is or has become nonzero and the distance is 113 or more,
        // a zero +132 toggles +133, while a nonzero one sets +128 to 1. Setting +128 to 1 makes
        // the decrement below reach 0 in this same call.
        cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
        if (cpu.V0 == 0u) {
            cpu.RA = 2149212008u;
            RCHI_GetDistanceToPlayerX(cpu, mem);
            cpu.V0 = (uint)((int)cpu.V0 < 72 ? 1 : 0);
            if (cpu.V0 != 0u) {
                cpu.V0 = mem.ReadU8(cpu.S1 + 132u);
                if (cpu.V0 != 0u) {
                    cpu.V0 = 1u;
                }
                else {
                    cpu.V0 = 1u;
                    mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V0);
                    goto L_801A5F80;
                }
                cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
                cpu.V0 = cpu.V0 ^ 1u;
                mem.WriteU8(cpu.S1 + 133u, (byte)cpu.V0);
            }
            L_801A5F80:
            cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
            if (cpu.V0 == 0u) {
                goto L_801A5FE8;
            }
        }
        cpu.RA = 2149212084u;
        RCHI_GetDistanceToPlayerX(cpu, mem);
        cpu.V0 = (uint)((int)cpu.V0 < 113 ? 1 : 0);
        if (cpu.V0 == 0u) {
            cpu.V0 = mem.ReadU8(cpu.S1 + 132u);
            if (cpu.V0 == 0u) {
                cpu.V0 = 1u;
            }
            else {
                cpu.V0 = 1u;
                mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V0);
                goto L_801A5FE8;
            }
            cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
            cpu.V0 = cpu.V0 ^ 1u;
            mem.WriteU8(cpu.S1 + 133u, (byte)cpu.V0);
        }
        L_801A5FE8:
        cpu.RA = 2149212144u;
        // A random value with its low 6 bits zero (about one call in 64) passes 3 to
        // func_8019EC4C. The countdown still runs afterwards in the same call.
        Random_rchi(cpu, mem);
        cpu.V0 = cpu.V0 & 63u;
        if (cpu.V0 == 0u) {
            cpu.A0 = 3u;
            cpu.RA = 2149212164u;
            func_8019EC4C(cpu, mem);
        }
        // Decrements +128 and tests only the low 16 bits through the shift. From 1 it reaches 0
        // and expires, while from 0 it wraps to 0xFFFF and keeps running.
        cpu.V0 = mem.ReadU16(cpu.S1 + 128u);
        cpu.V0 = cpu.V0 - 1u;
        mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V0);
        cpu.V0 = cpu.V0 << 16;
        if (cpu.V0 != 0u) {
            goto L_801A6878;
        }
        // On expiry, 4 is passed when +132 is 0 and 5 otherwise. +132 is then toggled, so the next
        // expiry picks the other value.
        cpu.V0 = mem.ReadU8(cpu.S1 + 132u);
        if (cpu.V0 == 0u) {
            cpu.A0 = 4u;
        }
        else {
            cpu.A0 = 4u;
            cpu.A0 = 5u;
        }
        cpu.RA = 2149212220u;
        func_8019EC4C(cpu, mem);
        cpu.V0 = mem.ReadU8(cpu.S1 + 132u);
        cpu.V0 = cpu.V0 ^ 1u;
        mem.WriteU8(cpu.S1 + 132u, (byte)cpu.V0);
        goto L_801A6878;
        // On sub-step 0, state 4 plays 1801 and advances the sub-step so the sound is not
        // repeated. On each call it animates and passes 9 when the animation returns 0, and it
        // plays 1734 when the word at +80 equals 4.
        L_801A6050:
        cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
        if (cpu.V0 == 0u) {
            cpu.A0 = 1801u;
            cpu.RA = 2149212264u;
            RCHI_PlaySfxPositional(cpu, mem);
            cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
            cpu.V0 = cpu.V0 + 1u;
            mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
        }
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5264u;
        cpu.A1 = cpu.S1;
        cpu.RA = 2149212296u;
        RCHI_AnimateEntity(cpu, mem);
        if (cpu.V0 == 0u) {
            cpu.A0 = 9u;
            cpu.RA = 2149212312u;
            func_8019EC4C(cpu, mem);
        }
        cpu.V1 = mem.ReadU32(cpu.S1 + 80u);
        cpu.V0 = 4u;
        if (cpu.V1 != cpu.V0) {
            goto L_801A6878;
        }
        cpu.A0 = 1734u;
        cpu.RA = 2149212336u;
        RCHI_PlaySfxPositional(cpu, mem);
        goto L_801A6878;
        // Sub-steps 0 and 1 run the animation below, 2 goes to L_801A61CC and 3 goes to
        // L_801A61F4. The last compare uses the 3 left in A0 by the state dispatch, and any other
        // sub-step does nothing.
        L_801A60C0:
        cpu.V1 = mem.ReadU16(cpu.S1 + 46u);
        cpu.V0 = 1u;
        if (cpu.V1 == cpu.V0) {
            cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
        }
        else {
            cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
            if (cpu.V0 != 0u) {
                if (cpu.V1 != 0u) {
                    goto L_801A6878;
                }
            }
            else {
                cpu.V0 = 2u;
                if (cpu.V1 == cpu.V0) {
                    goto L_801A61CC;
                }
                if (cpu.V1 != cpu.A0) {
                    goto L_801A6878;
                }
                goto L_801A61F4;
            }
            // Sub-step 0 sets +20 from the inverted side bit and advances to 1 before animating.
            cpu.RA = 2149212420u;
            RCHI_GetSideToPlayer(cpu, mem);
            cpu.V0 = cpu.V0 & 1u;
            cpu.V1 = mem.ReadU16(cpu.S1 + 46u);
            cpu.V0 = cpu.V0 ^ 1u;
            mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
            cpu.V1 = cpu.V1 + 1u;
            mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V1);
        }
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5224u;
        cpu.A1 = cpu.S1;
        cpu.RA = 2149212460u;
        RCHI_AnimateEntity(cpu, mem);
        if (cpu.V0 != 0u) {
            goto L_801A6878;
        }
        // When the animation returns 0, plays 1680 and calls RCHI_AllocEntity with A0 and A0 +
        // 6016. If an entity comes back, it is initialized through the routine at 2149176032 with
        // 24, this entity and the new one.
        cpu.A0 = 1680u;
        cpu.RA = 2149212476u;
        RCHI_PlaySfxPositional(cpu, mem);
        cpu.A0 = 2148007936u;
        cpu.A0 = cpu.A0 - 22184u;
        cpu.A1 = cpu.A0 + 6016u;
        cpu.RA = 2149212492u;
        RCHI_AllocEntity(cpu, mem);
        cpu.S0 = cpu.V0;
        if (cpu.S0 == 0u) {
            cpu.A0 = 24u;
        }
        else {
            cpu.A0 = 24u;
            cpu.A1 = cpu.S1;
            cpu.A2 = cpu.S0;
            cpu.RA = 2149212516u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149176032u);
            // Moves the new entity's +2 by 68 toward the side in +20 (+68 when +20 is nonzero, -68
            // when zero) and lowers its +6 by 6. It also copies +20 and sets its +36 to this
            // entity's +36 plus 1.
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            if (cpu.V0 != 0u) {
                cpu.V0 = mem.ReadU16(cpu.S0 + 2u);
                cpu.V0 = cpu.V0 + 68u;
            }
            else {
                cpu.V0 = mem.ReadU16(cpu.S0 + 2u);
                cpu.V0 = cpu.V0 - 68u;
            }
            mem.WriteU16(cpu.S0 + 2u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU16(cpu.S0 + 6u);
            cpu.V0 = cpu.V0 - 6u;
            mem.WriteU16(cpu.S0 + 6u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU16(cpu.S1 + 20u);
            mem.WriteU16(cpu.S0 + 20u, (ushort)cpu.V0);
            cpu.V0 = mem.ReadU16(cpu.S1 + 36u);
            cpu.V0 = cpu.V0 + 1u;
            mem.WriteU16(cpu.S0 + 36u, (ushort)cpu.V0);
        }
        // func_8019EC6C gets 2 whether or not allocation returned an entity.
        cpu.A0 = 2u;
        cpu.RA = 2149212612u;
        func_8019EC6C(cpu, mem);
        goto L_801A6878;
        // Sub-step 2 passes 3 to func_8019EC6C once its animation returns 0.
        L_801A61CC:
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5240u;
        cpu.A1 = cpu.S1;
        cpu.RA = 2149212636u;
        RCHI_AnimateEntity(cpu, mem);
        if (cpu.V0 != 0u) {
            goto L_801A6878;
        }
        cpu.A0 = 3u;
        cpu.RA = 2149212652u;
        func_8019EC6C(cpu, mem);
        goto L_801A6878;
        L_801A61F4:
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5252u;
        L_801A61FC:
        cpu.A1 = cpu.S1;
        cpu.RA = 2149212676u;
        RCHI_AnimateEntity(cpu, mem);
        if (cpu.V0 != 0u) {
            goto L_801A6878;
        }
        // Shared exit for states 2 and 3 and for sub-step 3 of state 5.
        L_801A620C:
        cpu.A0 = 9u;
        cpu.RA = 2149212692u;
        func_8019EC4C(cpu, mem);
        goto L_801A6878;
    }
    // In state 8, sub-step 0 waits for bit 0 of the 2149180444 routine and then advances. Sub-step
    // 1 launches, and sub-step 2 continues at L_801A62B8 with V0 set to 65536.
    cpu.V1 = mem.ReadU16(cpu.S1 + 46u);
    cpu.V0 = 1u;
    if (cpu.V1 == cpu.V0) {
        cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
    }
    else {
        cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
        if (cpu.V0 != 0u) {
            if (cpu.V1 != 0u) {
                goto L_801A6878;
            }
        }
        else {
            cpu.V0 = 2u;
            if (cpu.V1 == cpu.V0) {
                cpu.V0 = 65536u;
                goto L_801A62B8;
            }
            cpu.V0 = 65536u;
            goto L_801A6878;
        }
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5176u;
        cpu.RA = 2149212776u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149180444u);
        cpu.V0 = cpu.V0 & 1u;
        if (cpu.V0 != 0u) {
            goto L_801A6780;
        }
        goto L_801A6878;
    }
    // The launch stores -131072 (4294836224 as a signed word) into +12, and 32768 or -32768 into
    // +8 depending on the side bit. It then plays 1804 and advances the sub-step to 2, falling
    // into the airborne code in the same call.
    cpu.V0 = 4294836224u;
    mem.WriteU32(cpu.S1 + 12u, cpu.V0);
    cpu.RA = 2149212808u;
    RCHI_GetSideToPlayer(cpu, mem);
    cpu.V0 = cpu.V0 & 1u;
    if (cpu.V0 != 0u) {
        cpu.V0 = 32768u;
    }
    else {
        cpu.V0 = 32768u;
        cpu.V0 = 4294934528u;
    }
    mem.WriteU32(cpu.S1 + 8u, cpu.V0);
    cpu.A0 = 1804u;
    cpu.RA = 2149212836u;
    RCHI_PlaySfxPositional(cpu, mem);
    cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
    cpu.V0 = cpu.V0 + 1u;
    mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
    cpu.V0 = 65536u;
    L_801A62B8:
    cpu.V1 = mem.ReadU32(cpu.S1 + 12u);
    cpu.V0 = cpu.V0 | 32767u;
    // 65536 | 32767 is 98303. +156 is set to 1 whenever the signed word at +12 is 98303 or less,
    // for example right after launch at -131072.
    cpu.V0 = (uint)((int)cpu.V0 < (int)cpu.V1 ? 1 : 0);
    if (cpu.V0 != 0u) {
        cpu.V0 = 1u;
    }
    else {
        cpu.V0 = 1u;
        mem.WriteU8(cpu.S1 + 156u, (byte)cpu.V0);
    }
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5176u;
    cpu.RA = 2149212896u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149180444u);
    // S0 keeps the routine's result across the animation call, because V0 is overwritten by it.
    cpu.S0 = cpu.V0;
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5296u;
    cpu.V0 = mem.ReadU32(cpu.S1 + 12u);
    cpu.V1 = mem.ReadU8(cpu.S1 + 134u);
    // Subtracts 4096 from +12 on every call. A nonzero +134 selects the table at 5360 instead of
    // 5296.
    cpu.V0 = cpu.V0 - 4096u;
    if (cpu.V1 == 0u) {
        mem.WriteU32(cpu.S1 + 12u, cpu.V0);
    }
    else {
        mem.WriteU32(cpu.S1 + 12u, cpu.V0);
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5360u;
    }
    cpu.A1 = cpu.S1;
    cpu.RA = 2149212944u;
    RCHI_AnimateEntity(cpu, mem);
    if (cpu.V0 != 0u) {
        cpu.V0 = cpu.S0 & 1u;
        goto L_801A6878;
    }
    // Only when the animation returns 0 and bit 0 of the saved result is set, 9 is passed. This is
    // followed by 10 when +134 is nonzero.
    cpu.V0 = cpu.S0 & 1u;
    if (cpu.V0 == 0u) {
        goto L_801A6878;
    }
    cpu.A0 = 9u;
    cpu.RA = 2149212968u;
    func_8019EC4C(cpu, mem);
    cpu.V0 = mem.ReadU8(cpu.S1 + 134u);
    if (cpu.V0 == 0u) {
        goto L_801A6878;
    }
    cpu.A0 = 10u;
    cpu.RA = 2149212992u;
    func_8019EC4C(cpu, mem);
    goto L_801A6878;
    // State 12 passes 10 when the animation returns 0 and bit 0 of the routine's result is set.
    // Separately, +134 becomes 1 once the unsigned halfword at +80 is 2 or more.
    L_801A6348:
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5176u;
    cpu.RA = 2149213016u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149180444u);
    cpu.S0 = cpu.V0;
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5316u;
    cpu.A1 = cpu.S1;
    cpu.RA = 2149213036u;
    RCHI_AnimateEntity(cpu, mem);
    if (cpu.V0 != 0u) {
        cpu.V0 = cpu.S0 & 1u;
    }
    else {
        cpu.V0 = cpu.S0 & 1u;
        if (cpu.V0 != 0u) {
            cpu.A0 = 10u;
            cpu.RA = 2149213060u;
            func_8019EC4C(cpu, mem);
        }
    }
    cpu.V0 = mem.ReadU16(cpu.S1 + 80u);
    cpu.V0 = (uint)(cpu.V0 < 2u ? 1 : 0);
    if (cpu.V0 != 0u) {
        cpu.V0 = 1u;
        goto L_801A6878;
    }
    cpu.V0 = 1u;
    mem.WriteU8(cpu.S1 + 134u, (byte)cpu.V0);
    goto L_801A6878;
    // State 10 passes 11 once its animation returns 0, through the shared call at L_801A663C.
    L_801A63A0:
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5348u;
    cpu.A1 = cpu.S1;
    cpu.RA = 2149213104u;
    RCHI_AnimateEntity(cpu, mem);
    if (cpu.V0 != 0u) {
        goto L_801A6878;
    }
    goto L_801A663C;
    // State 11 follows state 9 with these differences: +133 is forced to 1 at sub-step 0 and +132
    // is never consulted. The close or far distance tests only toggle +133, the 1-in-64 roll
    // passes 10, and countdown expiry passes 6.
    L_801A63C4:
    cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
    if (cpu.V0 == 0u) {
        cpu.RA = 2149213144u;
        RCHI_GetSideToPlayer(cpu, mem);
        cpu.V0 = cpu.V0 & 1u;
        cpu.V0 = cpu.V0 ^ 1u;
        mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
        cpu.V0 = 1u;
        mem.WriteU8(cpu.S1 + 133u, (byte)cpu.V0);
        cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
        cpu.V1 = 128u;
        mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V1);
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
    }
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5336u;
    cpu.A1 = cpu.S1;
    cpu.RA = 2149213200u;
    RCHI_AnimateEntity(cpu, mem);
    cpu.RA = 2149213208u;
    RCHI_GetSideToPlayer(cpu, mem);
    cpu.V0 = cpu.V0 & 1u;
    cpu.V0 = cpu.V0 ^ 1u;
    mem.WriteU16(cpu.S1 + 20u, (ushort)cpu.V0);
    cpu.V1 = mem.ReadU16(cpu.S1 + 20u);
    cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
    if (cpu.V1 != cpu.V0) {
        cpu.V0 = 49152u;
    }
    else {
        cpu.V0 = 49152u;
        cpu.V0 = 4294901760u;
        cpu.V0 = cpu.V0 | 16384u;
    }
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5192u;
    mem.WriteU32(cpu.S1 + 8u, cpu.V0);
    cpu.RA = 2149213264u;
    RCHI_UnkCollisionFunc2(cpu, mem);
    cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
    if (cpu.V0 == 0u) {
        cpu.RA = 2149213288u;
        RCHI_GetDistanceToPlayerX(cpu, mem);
        cpu.V0 = (uint)((int)cpu.V0 < 72 ? 1 : 0);
        if (cpu.V0 != 0u) {
            cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
            cpu.V0 = cpu.V0 ^ 1u;
            mem.WriteU8(cpu.S1 + 133u, (byte)cpu.V0);
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
        if (cpu.V0 == 0u) {
            goto L_801A64B8;
        }
    }
    cpu.RA = 2149213340u;
    RCHI_GetDistanceToPlayerX(cpu, mem);
    cpu.V0 = (uint)((int)cpu.V0 < 113 ? 1 : 0);
    if (cpu.V0 == 0u) {
        cpu.V0 = mem.ReadU8(cpu.S1 + 133u);
        cpu.V0 = cpu.V0 ^ 1u;
        mem.WriteU8(cpu.S1 + 133u, (byte)cpu.V0);
    }
    L_801A64B8:
    cpu.RA = 2149213376u;
    Random_rchi(cpu, mem);
    cpu.V0 = cpu.V0 & 63u;
    if (cpu.V0 == 0u) {
        cpu.A0 = 10u;
        cpu.RA = 2149213396u;
        func_8019EC4C(cpu, mem);
    }
    cpu.V0 = mem.ReadU16(cpu.S1 + 128u);
    cpu.V0 = cpu.V0 - 1u;
    mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V0);
    cpu.V0 = cpu.V0 << 16;
    if (cpu.V0 != 0u) {
        goto L_801A6878;
    }
    cpu.A0 = 6u;
    cpu.RA = 2149213432u;
    func_8019EC4C(cpu, mem);
    goto L_801A6878;
    // State 6 passes 11 when its animation returns 0 and plays 1736 when the word at +80 equals 7.
    L_801A6500:
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5380u;
    cpu.A1 = cpu.S1;
    cpu.RA = 2149213456u;
    RCHI_AnimateEntity(cpu, mem);
    if (cpu.V0 == 0u) {
        cpu.A0 = 11u;
        cpu.RA = 2149213472u;
        func_8019EC4C(cpu, mem);
    }
    cpu.V1 = mem.ReadU32(cpu.S1 + 80u);
    cpu.V0 = 7u;
    if (cpu.V1 != cpu.V0) {
        goto L_801A6878;
    }
    cpu.A0 = 1736u;
    cpu.RA = 2149213496u;
    RCHI_PlaySfxPositional(cpu, mem);
    goto L_801A6878;
    // V0 is still 1 from the dispatch, so sub-step 1 is the equality case here. Sub-step 0
    // continues just below, and sub-step 2 goes to L_801A6608.
    L_801A6540:
    cpu.V1 = mem.ReadU16(cpu.S1 + 46u);
    if (cpu.V1 == cpu.V0) {
        cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
    }
    else {
        cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
        if (cpu.V0 != 0u) {
            if (cpu.V1 != 0u) {
                goto L_801A6878;
            }
        }
        else {
            cpu.V0 = 2u;
            if (cpu.V1 != cpu.V0) {
                goto L_801A6878;
            }
            goto L_801A6608;
        }
        // Sub-step 0 waits until the byte 1661 bytes past the entity pointer is 0. It then zeroes
        // +8 and +12 and advances through L_801A6784 with V0 holding the sub-step.
        cpu.V0 = mem.ReadU8(cpu.S1 + 1661u);
        if (cpu.V0 != 0u) {
            goto L_801A6878;
        }
        cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
        mem.WriteU32(cpu.S1 + 8u, 0u);
        mem.WriteU32(cpu.S1 + 12u, 0u);
        goto L_801A6784;
    }
    // Sub-step 1 animates with the table at 5404 when +134 is nonzero and 5428 otherwise. When bit
    // 0 of the 2149180444 routine is set, it plays 1615, calls through a function pointer loaded
    // from a global word with A0 set to 1, loads +128 with 16 and advances.
    cpu.V0 = mem.ReadU8(cpu.S1 + 134u);
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5428u;
    if (cpu.V0 != 0u) {
        cpu.A0 = 2149056512u;
        cpu.A0 = cpu.A0 + 5404u;
    }
    cpu.A1 = cpu.S1;
    cpu.RA = 2149213632u;
    RCHI_AnimateEntity(cpu, mem);
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5176u;
    cpu.RA = 2149213648u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149180444u);
    cpu.V0 = cpu.V0 & 1u;
    if (cpu.V0 == 0u) {
        goto L_801A6878;
    }
    cpu.A0 = 1615u;
    cpu.RA = 2149213668u;
    RCHI_PlaySfxPositional(cpu, mem);
    cpu.V0 = 2147745792u;
    cpu.V0 = mem.ReadU32(cpu.V0 - 14400u);
    cpu.A0 = 1u;
    cpu.RA = 2149213688u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, cpu.V0);
    cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
    cpu.V1 = 16u;
    mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V1);
    goto L_801A6784;
    // Sub-step 2 counts +128 down with the same 16-bit test as state 9. On reaching 0 it passes 9,
    // followed by 11 when +134 is nonzero.
    L_801A6608:
    cpu.V0 = mem.ReadU16(cpu.S1 + 128u);
    cpu.V0 = cpu.V0 - 1u;
    mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V0);
    cpu.V0 = cpu.V0 << 16;
    if (cpu.V0 != 0u) {
        goto L_801A6878;
    }
    cpu.A0 = 9u;
    cpu.RA = 2149213740u;
    func_8019EC4C(cpu, mem);
    cpu.V0 = mem.ReadU8(cpu.S1 + 134u);
    if (cpu.V0 == 0u) {
        goto L_801A6878;
    }
    L_801A663C:
    cpu.A0 = 11u;
    cpu.RA = 2149213764u;
    func_8019EC4C(cpu, mem);
    goto L_801A6878;
    // On sub-step 0, state 16 clears +60, sets +134 to 1, loads +128 with 64, plays 1687 and
    // advances. Sub-steps 0 and 1 then call the 2149180444 routine and animate on every call.
    L_801A664C:
    cpu.V1 = mem.ReadU16(cpu.S1 + 46u);
    cpu.V0 = 1u;
    if (cpu.V1 == cpu.V0) {
        cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
    }
    else {
        cpu.V0 = (uint)((int)cpu.V1 < 2 ? 1 : 0);
        if (cpu.V0 != 0u) {
            if (cpu.V1 != 0u) {
                goto L_801A6878;
            }
        }
        else {
            cpu.V0 = 2u;
            if (cpu.V1 != cpu.V0) {
                goto L_801A6878;
            }
            goto L_801A6794;
        }
        cpu.V0 = mem.ReadU8(cpu.S1 + 134u);
        if (cpu.V0 != 0u) {
            mem.WriteU16(cpu.S1 + 60u, (ushort)0);
        }
        else {
            mem.WriteU16(cpu.S1 + 60u, (ushort)0);
            cpu.V0 = 1u;
            mem.WriteU8(cpu.S1 + 134u, (byte)cpu.V0);
        }
        cpu.A0 = 1687u;
        cpu.V0 = 64u;
        mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V0);
        cpu.RA = 2149213872u;
        RCHI_PlaySfxPositional(cpu, mem);
        cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
        cpu.V0 = cpu.V0 + 1u;
        mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
    }
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5176u;
    cpu.RA = 2149213904u;
    ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149180444u);
    cpu.A0 = 2149056512u;
    cpu.A0 = cpu.A0 + 5420u;
    cpu.A1 = cpu.S1;
    cpu.RA = 2149213920u;
    RCHI_AnimateEntity(cpu, mem);
    cpu.V0 = 2147745792u;
    cpu.V0 = mem.ReadU32(cpu.V0 - 13928u);
    cpu.V0 = cpu.V0 & 3u;
    // When the low two bits of a global word are 0, an entity is allocated and, if returned,
    // initialized with 2. Its +2 and +6 each get (rand & 31) - 16, a range of -16 to +15, its +48
    // becomes 1 and its +36 becomes this entity's +36 plus 1.
    if (cpu.V0 == 0u) {
        cpu.A0 = 2148007936u;
        cpu.A0 = cpu.A0 - 10152u;
        cpu.A1 = cpu.A0 + 6016u;
        cpu.RA = 2149213960u;
        RCHI_AllocEntity(cpu, mem);
        cpu.S0 = cpu.V0;
        if (cpu.S0 == 0u) {
            cpu.A0 = 2u;
        }
        else {
            cpu.A0 = 2u;
            cpu.A1 = cpu.S1;
            cpu.A2 = cpu.S0;
            cpu.RA = 2149213984u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149176032u);
            cpu.RA = 2149213992u;
            Random_rchi(cpu, mem);
            cpu.V1 = mem.ReadU16(cpu.S0 + 2u);
            cpu.V0 = cpu.V0 & 31u;
            cpu.V1 = cpu.V1 - 16u;
            cpu.V1 = cpu.V1 + cpu.V0;
            mem.WriteU16(cpu.S0 + 2u, (ushort)cpu.V1);
            cpu.RA = 2149214016u;
            Random_rchi(cpu, mem);
            cpu.V1 = mem.ReadU16(cpu.S0 + 6u);
            cpu.V0 = cpu.V0 & 31u;
            cpu.V1 = cpu.V1 - 16u;
            cpu.V1 = cpu.V1 + cpu.V0;
            mem.WriteU16(cpu.S0 + 6u, (ushort)cpu.V1);
            cpu.V0 = mem.ReadU16(cpu.S1 + 36u);
            cpu.V1 = 1u;
            mem.WriteU16(cpu.S0 + 48u, (ushort)cpu.V1);
            cpu.V0 = cpu.V0 + 1u;
            mem.WriteU16(cpu.S0 + 36u, (ushort)cpu.V0);
        }
    }
    // When the countdown expires, the method moves to sub-step 2 through L_801A6780, which
    // re-reads the sub-step before incrementing it.
    cpu.V0 = mem.ReadU16(cpu.S1 + 128u);
    cpu.V0 = cpu.V0 - 1u;
    mem.WriteU16(cpu.S1 + 128u, (ushort)cpu.V0);
    cpu.V0 = cpu.V0 << 16;
    if (cpu.V0 != 0u) {
        goto L_801A6878;
    }
    // Shared sub-step increment. Entering at L_801A6784 instead requires V0 to already hold the
    // value read from +46.
    L_801A6780:
    cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
    L_801A6784:
    cpu.V0 = cpu.V0 + 1u;
    mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V0);
    goto L_801A6878;
    // Sub-step 2 of state 16 allocates one more entity (+48 set to 3, +6 increased by 16) and
    // passes this entity to DestroyEntity_rchi. It then jumps straight to the restore, skipping
    // the tail's writes to +16, +18, +70 and +71.
    L_801A6794:
    cpu.A0 = 2148007936u;
    cpu.A0 = cpu.A0 - 10152u;
    cpu.A1 = cpu.A0 + 6016u;
    cpu.RA = 2149214120u;
    RCHI_AllocEntity(cpu, mem);
    cpu.S0 = cpu.V0;
    if (cpu.S0 == 0u) {
        cpu.A0 = 2u;
    }
    else {
        cpu.A0 = 2u;
        cpu.A1 = cpu.S1;
        cpu.A2 = cpu.S0;
        cpu.RA = 2149214144u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(cpu, mem, 2149176032u);
        cpu.V0 = mem.ReadU16(cpu.S0 + 6u);
        cpu.V1 = 3u;
        mem.WriteU16(cpu.S0 + 48u, (ushort)cpu.V1);
        cpu.V0 = cpu.V0 + 16u;
        mem.WriteU16(cpu.S0 + 6u, (ushort)cpu.V0);
    }
    cpu.A0 = cpu.S1;
    cpu.RA = 2149214172u;
    DestroyEntity_rchi(cpu, mem);
    goto L_801A68C0;
    // State 255 prints the signed index at +86 with FntPrint. Bit 128 of a global halfword then
    // raises +86 by one and bit 32 lowers it by one. +48 and +46 latch each bit, so a bit that
    // stays set over several calls changes the index only once.
    L_801A67E4:
    cpu.A1 = (uint)(short)mem.ReadU16(cpu.S1 + 86u);
    cpu.A0 = 2149187584u;
    cpu.A0 = cpu.A0 - 28500u;
    cpu.RA = 2149214200u;
    SoTN_main.FntPrint(cpu, mem);
    cpu.V0 = 2148073472u;
    cpu.V0 = mem.ReadU16(cpu.V0 + 29848u);
    cpu.V0 = cpu.V0 & 128u;
    if (cpu.V0 != 0u) {
        cpu.V0 = mem.ReadU16(cpu.S1 + 48u);
        // While bit 128 stays latched, this jump to the tail skips the bit 32 check entirely.
        if (cpu.V0 != 0u) {
            goto L_801A6878;
        }
        cpu.V0 = mem.ReadU16(cpu.S1 + 86u);
        cpu.V1 = mem.ReadU16(cpu.S1 + 48u);
        cpu.V0 = cpu.V0 + 1u;
        cpu.V1 = cpu.V1 | 1u;
        mem.WriteU16(cpu.S1 + 86u, (ushort)cpu.V0);
        mem.WriteU16(cpu.S1 + 48u, (ushort)cpu.V1);
    }
    else {
        mem.WriteU16(cpu.S1 + 48u, (ushort)0);
    }
    cpu.V0 = 2148073472u;
    cpu.V0 = mem.ReadU16(cpu.V0 + 29848u);
    cpu.V0 = cpu.V0 & 32u;
    if (cpu.V0 != 0u) {
        cpu.V0 = mem.ReadU16(cpu.S1 + 46u);
        if (cpu.V0 == 0u) {
            cpu.V0 = mem.ReadU16(cpu.S1 + 86u);
            cpu.V1 = mem.ReadU16(cpu.S1 + 46u);
            cpu.V0 = cpu.V0 - 1u;
            cpu.V1 = cpu.V1 | 1u;
            mem.WriteU16(cpu.S1 + 86u, (ushort)cpu.V0);
            mem.WriteU16(cpu.S1 + 46u, (ushort)cpu.V1);
        }
    }
    else {
        mem.WriteU16(cpu.S1 + 46u, (ushort)0);
    }
    // Reads the byte at 2149056512 + 5524 + index (the signed +86), multiplies it by 4 and uses
    // the result to select a four-byte record at 2149056512 + 5460. For example, record bytes F8,
    // 04 give +16 = 0xFFF8 (-8) and +18 = 4.
    L_801A6878:
    cpu.V0 = (uint)(short)mem.ReadU16(cpu.S1 + 86u);
    cpu.At = 2149056512u;
    cpu.At = cpu.At + cpu.V0;
    cpu.V0 = mem.ReadU8(cpu.At + 5524u);
    cpu.V1 = 2149056512u;
    cpu.V1 = cpu.V1 + 5460u;
    cpu.V0 = cpu.V0 << 2;
    cpu.V1 = cpu.V0 + cpu.V1;
    cpu.V0 = mem.ReadU8(cpu.V1);
    cpu.V1 = cpu.V1 + 1u;
    // Shifting left 24 and then arithmetically right 24 sign-extends the byte before the halfword
    // store.
    cpu.V0 = cpu.V0 << 24;
    cpu.V0 = (uint)((int)cpu.V0 >> 24);
    mem.WriteU16(cpu.S1 + 16u, (ushort)cpu.V0);
    cpu.V0 = mem.ReadU8(cpu.V1);
    cpu.V1 = cpu.V1 + 1u;
    cpu.V0 = cpu.V0 << 24;
    cpu.V0 = (uint)((int)cpu.V0 >> 24);
    mem.WriteU16(cpu.S1 + 18u, (ushort)cpu.V0);
    // Bytes 2 and 3 of the record are copied to +70 and +71 without sign extension.
    cpu.V0 = mem.ReadU8(cpu.V1);
    mem.WriteU8(cpu.S1 + 70u, (byte)cpu.V0);
    cpu.V0 = mem.ReadU8(cpu.V1 + 1u);
    mem.WriteU8(cpu.S1 + 71u, (byte)cpu.V0);
    L_801A68C0:
    cpu.RA = mem.ReadU32(cpu.SP + 24u);
    cpu.S1 = mem.ReadU32(cpu.SP + 20u);
    cpu.S0 = mem.ReadU32(cpu.SP + 16u);
    cpu.SP = cpu.SP + 32u;
}
}
