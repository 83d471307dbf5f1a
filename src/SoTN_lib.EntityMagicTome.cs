/*
 * Runs one update of a state-machine object whose base address arrives in A0 and stays in S1. The
 * u16 at +44 selects a step through a nine-entry address table, and steps with phases keep the
 * phase in the u16 at +46. The steps set up a list of 52-byte records and wait for
 * GetDistanceToPlayerX_lib/Y_lib to report a short distance. They then rise, move along the
 * dominant axis toward the object at a fixed address, and run an open/fire/wait/close sequence, or
 * a death sequence that spawns children and then falls. The attack phase table also resolves to
 * the Spiral labels placed after Epilogue, which act on the object in S2 to build, draw, collapse,
 * move and animate 385 linked records with the SoTN_main geometry calls. All state passes through
 * CpuContext registers and PSMemory, so the order of register writes before each call is how
 * arguments are passed.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_lib{
[MethodImplAttribute(MethodImplOptions.NoInlining)]
public static void EntityMagicTome(CpuContext c, IMemory m){
    // The cast throws for any IMemory implementation other than PSMemory.
    var MEM = (PSMemory)m;
    // Opens a 48-byte frame: S0–S3 and RA sit at SP+24..40 for Epilogue, and SP+16..23 stays free
    // as scratch for AttackAim's argument block.
    c.SP = c.SP - 48u;
    MEM.WriteU32(c.SP + 28u, c.S1);
    // S1 keeps the object base for the whole update, because A0 is overwritten with each call's
    // arguments.
    c.S1 = c.A0;
    MEM.WriteU32(c.SP + 40u, c.RA);
    MEM.WriteU32(c.SP + 36u, c.S3);
    MEM.WriteU32(c.SP + 32u, c.S2);
    MEM.WriteU32(c.SP + 24u, c.S0);
    // If bit 0x100 of the flag word at +52 is set and the step is still below 8, SetStep_lib(8) is
    // called. The step at +44 is read again after the call, so any change made there is dispatched
    // in this same update.
    c.V0 = MEM.ReadU32(c.S1 + 52u);
    c.V0 = c.V0 & 256u;
    if (c.V0 != 0u) {
        c.V0 = MEM.ReadU16(c.S1 + 44u);
        c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
        if (c.V0 != 0u) {
            c.A0 = 8u;
            c.RA = 2149395956u;
            SetStep_lib(c, m);
        }
    }
    // Steps 9 and above match no table entry and go straight to UpdateHitbox. Steps 0–8 index a
    // table of 4-byte addresses; for example, step 3 reads the word 12 bytes past the table start.
    c.V1 = MEM.ReadU16(c.S1 + 44u);
    c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
    if (c.V0 == 0u) {
        c.V0 = c.V1 << 2;
    } else {
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = MEM.ReadU32(c.At - 8588u);
        uint target = c.V0;
        // Known table addresses become gotos to the labels below; grouping the comparisons by
        // range only shortens the search.
        if (target <= 2149396436u) {
            if (target == 2149396000u) goto StepInit;
            if (target == 2149396380u) goto StepWaitForPlayer;
            if (target == 2149396436u) goto StepRise;
        } else if (target <= 2149396820u) {
            if (target == 2149396488u) goto StepApproach;
            if (target == 2149396820u) goto StepAttack;
        } else {
            if (target == 2149397092u) goto StepDeath;
            if (target == 2149397848u) goto UpdateHitbox;
        }
        // Any other table entry is run through Dispatcher.Call, and the method returns at once
        // without passing through Epilogue.
        Dispatcher.Call(c, m, c.V0);
        return;

    // After InitializeEntity_lib, calls the function pointer held at a fixed global with A0 = 4
    // and A1 = 12, matching the 12 records the loop fills. The result is sign-extended from 16
    // bits; −1 destroys the object and jumps to Epilogue, skipping UpdateHitbox.
    StepInit:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2372u;
        c.RA = 2149396016u;
        InitializeEntity_lib(c, m);
        c.A0 = 4u;
        // Clears +60; StepRise later sets it to 3 and the death start clears it again.
        MEM.WriteU16(c.S1 + 60u, (ushort)0);
        c.V0 = 2147745792u;
        c.V0 = MEM.ReadU32(c.V0 - 14408u);
        c.A1 = 12u;
        c.RA = 2149396044u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A1 != c.V0) {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 2149396072u;
            DestroyEntity_lib(c, m);
            goto Epilogue;
        }
        // Turns the returned index i into a byte offset of 52i: 2i, plus i gives 3i, shifted gives
        // 12i, plus i gives 13i, shifted gives 52i. For i = 5 the first record lies 260 bytes past
        // the list base.
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A0 = c.V0 + c.V1;
        c.A2 = 0u;
        // T1 is the multiplier for the remainder test inside the loop; T0 = 606 and T3 = 607 are
        // the two values it chooses between for each record's +14.
        c.T1 = 715784192u;
        c.T1 = c.T1 | 43691u;
        c.T3 = 607u;
        c.T2 = 21u;
        c.A3 = 2149056512u;
        c.A3 = c.A3 + 12556u;
        c.T0 = 606u;
        c.V0 = MEM.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        MEM.WriteU32(c.S1 + 100u, c.A1);
        MEM.WriteU32(c.S1 + 124u, c.A0);
        MEM.WriteU16(c.S1 + 22u, (ushort)c.T0);
        c.V0 = c.V0 | c.V1;
        MEM.WriteU32(c.S1 + 52u, c.V0);
        // Fills 12 records, following each record's first word as the link to the next. A3 walks a
        // table of 4-byte pointers, one per record, each pointing at four source bytes.
        while (true) {
            Interrupts.Poll(c, m);
            // The high word of the signed product, minus the sign of A2, gives q, and A2 − 6q is
            // tested below 2. For A2 = 0..11, q is 0 for 0–5 and 1 for 6–11, so records 0, 1, 6
            // and 7 get 606 and the rest get 607.
            long product = (long)(int)c.A2 * (long)(int)c.T1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A1 = MEM.ReadU32(c.A3);
            c.V0 = (uint)((int)c.A2 >> 31);
            c.V1 = c.HI;
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.A2 - c.V0;
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                MEM.WriteU16(c.A0 + 14u, (ushort)c.T0);
            } else {
                MEM.WriteU16(c.A0 + 14u, (ushort)c.T3);
            }
            MEM.WriteU16(c.A0 + 26u, (ushort)c.T2);
            // Source byte 0 goes to +12 and +36, byte 2 to +24 and +48, byte 1 to +13 and +25, and
            // byte 3 to +37 and +49. Each record also gets 21 at +26, 8 at +50, and the object's
            // +36 copied into +38.
            c.V0 = MEM.ReadU8(c.A1);
            MEM.WriteU8(c.A0 + 36u, (byte)c.V0);
            MEM.WriteU8(c.A0 + 12u, (byte)c.V0);
            c.V0 = MEM.ReadU8(c.A1 + 2u);
            MEM.WriteU8(c.A0 + 48u, (byte)c.V0);
            MEM.WriteU8(c.A0 + 24u, (byte)c.V0);
            c.V0 = MEM.ReadU8(c.A1 + 1u);
            MEM.WriteU8(c.A0 + 25u, (byte)c.V0);
            MEM.WriteU8(c.A0 + 13u, (byte)c.V0);
            c.V0 = MEM.ReadU8(c.A1 + 3u);
            c.A2 = c.A2 + 1u;
            MEM.WriteU8(c.A0 + 49u, (byte)c.V0);
            MEM.WriteU8(c.A0 + 37u, (byte)c.V0);
            c.V1 = MEM.ReadU16(c.S1 + 36u);
            c.V0 = 8u;
            MEM.WriteU16(c.A0 + 50u, (ushort)c.V0);
            // A2 was incremented first, so the test fails on the twelfth pass. The record's link
            // is still loaded into A0 before the break.
            c.V0 = (uint)((int)c.A2 < 12 ? 1 : 0);
            MEM.WriteU16(c.A0 + 38u, (ushort)c.V1);
            c.A0 = MEM.ReadU32(c.A0);
            if (c.V0 == 0u) {
                break;
            }
            c.A3 = c.A3 + 4u;
        }
        c.A3 = c.A3 + 4u;
        // Creates an object from this one into the block at S1+188 with A0 = 62; the 2 written at
        // S1+236 lands at offset 48 of that block.
        c.A0 = 62u;
        c.A1 = c.S1 + 188u;
        c.RA = 2149396340u;
        CreateEntityFromCurrentEntity_lib(c, m);
        c.A0 = 2u;
        c.V0 = 2u;
        MEM.WriteU16(c.S1 + 236u, (ushort)c.V0);
        // Seeds +156 with 1024 and +138 with 768, the starting value StepRise counts down. The
        // move to step 2 still runs UpdateHitbox in this update.
        c.V0 = 1024u;
        MEM.WriteU16(c.S1 + 156u, (ushort)c.V0);
        c.V0 = 768u;
        MEM.WriteU16(c.S1 + 138u, (ushort)c.V0);
        c.RA = 2149396372u;
        SetStep_lib(c, m);
        goto UpdateHitbox;

    // Both distances are compared as signed values, and both must pass: horizontal below 104 and
    // vertical below 96 selects step 3. Otherwise the step repeats next update.
    StepWaitForPlayer:
        c.RA = 2149396388u;
        GetDistanceToPlayerX_lib(c, m);
        c.V0 = (uint)((int)c.V0 < 104 ? 1 : 0);
        if (c.V0 == 0u) goto UpdateHitbox;
        c.RA = 2149396408u;
        GetDistanceToPlayerY_lib(c, m);
        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
        if (c.V0 == 0u) goto UpdateHitbox;
        c.A0 = 3u;
        c.RA = 2149396428u;
        SetStep_lib(c, m);
        goto UpdateHitbox;

    // Lowers +138 by 16 each update and tests the sign of the 16-bit result. From 768 the value is
    // 0 after 48 updates, which still counts as non-negative; the 49th update gives −16, so +138
    // is set to 0, +60 to 3, and step 4 is selected.
    StepRise:
        c.V0 = MEM.ReadU16(c.S1 + 138u);
        c.V0 = c.V0 - 16u;
        MEM.WriteU16(c.S1 + 138u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 >= 0) {
            c.A0 = 4u;
            goto UpdateHitbox;
        }
        c.A0 = 4u;
        c.V0 = 3u;
        MEM.WriteU16(c.S1 + 138u, (ushort)0);
        MEM.WriteU16(c.S1 + 60u, (ushort)c.V0);
        c.RA = 2149396480u;
        SetStep_lib(c, m);
        goto UpdateHitbox;

    // Phase at +46: phase 0 arms 96 in +142 and falls through into phase 1's work in the same
    // update. Phase 1 picks a direction and random offsets, sets the phase to 2, and falls into
    // ApproachMove. Phase 2 only moves. Any other phase value goes to UpdateHitbox.
    StepApproach:
        c.V1 = MEM.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V1 = 96u;
                    goto ApproachStart;
                }
                c.V1 = 96u;
                goto UpdateHitbox;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0) goto UpdateHitbox;
            goto ApproachMove;
        ApproachStart:
            c.V0 = MEM.ReadU16(c.S1 + 46u);
            MEM.WriteU16(c.S1 + 142u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            MEM.WriteU16(c.S1 + 46u, (ushort)c.V0);
        }
        // Takes fields +2 and +6 of the object at the fixed address that AttackAim also passes to
        // GetAngleBetweenEntities_lib, minus this object's +2 and +6, giving dx in S3 and dy in
        // A0.
        c.A1 = 2147942400u;
        c.A1 = (uint)(short)MEM.ReadU16(c.A1 + 13274u);
        c.V1 = (uint)(short)MEM.ReadU16(c.S1 + 2u);
        c.A0 = 2147942400u;
        c.A0 = (uint)(short)MEM.ReadU16(c.A0 + 13278u);
        c.V0 = (uint)(short)MEM.ReadU16(c.S1 + 6u);
        c.S3 = c.A1 - c.V1;
        c.A0 = c.A0 - c.V0;
        if ((int)c.S3 >= 0) {
            c.V1 = c.S3;
        } else {
            c.V1 = c.S3;
            c.V1 = 0u - c.V1;
        }
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.V0 = 0u - c.V0;
        }
        // Speed goes along one axis only. If |dy| < |dx|, +8 gets +131072 or its negation by the
        // sign of dx and +12 is zeroed; otherwise, ties included, +12 is set by dy and +8 is
        // zeroed. A zero difference takes the negative value; dx = −30, dy = 10 gives +8 =
        // −131072.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) {
            if ((int)c.S3 <= 0) {
                MEM.WriteU32(c.S1 + 12u, 0u);
            } else {
                MEM.WriteU32(c.S1 + 12u, 0u);
                c.V0 = 131072u;
                MEM.WriteU32(c.S1 + 8u, c.V0);
                goto RandomizeOffsets;
            }
            c.V0 = 4294836224u;
            MEM.WriteU32(c.S1 + 8u, c.V0);
        } else {
            if ((int)c.A0 <= 0) {
                MEM.WriteU32(c.S1 + 8u, 0u);
            } else {
                MEM.WriteU32(c.S1 + 8u, 0u);
                c.V0 = 131072u;
                goto StoreVelocityY;
            }
            c.V0 = 4294836224u;
        StoreVelocityY:
            MEM.WriteU32(c.S1 + 12u, c.V0);
        }
    RandomizeOffsets:
        c.RA = 2149396696u;
        // Each of the three offsets is Random_lib masked to 0–31 minus 16, giving −16..15, stored
        // at +164, +166 and +168. +128 is reset to 64 and the phase advances.
        Random_lib(c, m);
        c.V0 = c.V0 & 31u;
        c.V0 = c.V0 - 16u;
        MEM.WriteU16(c.S1 + 164u, (ushort)c.V0);
        c.RA = 2149396712u;
        Random_lib(c, m);
        c.V0 = c.V0 & 31u;
        c.V0 = c.V0 - 16u;
        MEM.WriteU16(c.S1 + 166u, (ushort)c.V0);
        c.RA = 2149396728u;
        Random_lib(c, m);
        c.V0 = c.V0 & 31u;
        c.V0 = c.V0 - 16u;
        MEM.WriteU16(c.S1 + 168u, (ushort)c.V0);
        c.V0 = MEM.ReadU16(c.S1 + 46u);
        c.V1 = 64u;
        MEM.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        MEM.WriteU16(c.S1 + 46u, (ushort)c.V0);
    // Moves the object and calls func_us_801D2108, then counts +142 down. Because phase 0 arms 96
    // and counts it in the same update, SetStep_lib(5) happens on the 96th update.
    ApproachMove:
        c.RA = 2149396768u;
        MoveEntity_lib(c, m);
        c.RA = 2149396776u;
        func_us_801D2108(c, m);
        c.V0 = MEM.ReadU16(c.S1 + 142u);
        c.V0 = c.V0 - 1u;
        MEM.WriteU16(c.S1 + 142u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto UpdateHitbox;
        c.A0 = 5u;
        c.RA = 2149396812u;
        SetStep_lib(c, m);
        goto UpdateHitbox;

    // Phases 0–5 index a six-entry address table, and phase 6 and above go to UpdateHitbox. This
    // switch is also the only entry into the Spiral labels from outside that group.
    StepAttack:
        c.V1 = MEM.ReadU16(c.S1 + 46u);
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto UpdateHitbox;
        }
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = MEM.ReadU32(c.At - 8548u);
        target = c.V0;
        if (target <= 2149397052u) {
            if (target <= 2149396968u) {
                if (target == 2149396864u) goto AttackAim;
                if (target == 2149396936u) goto AttackCountdown;
                if (target == 2149396968u) goto AttackOpen;
            } else {
                if (target == 2149397000u) goto AttackFire;
                if (target == 2149397016u) goto AttackWaitFlag;
                if (target == 2149397052u) goto AttackClose;
            }
        } else if (target <= 2149399480u) {
            if (target == 2149398788u) goto SpiralInit;
            if (target == 2149399404u) goto SpiralGrow;
            if (target == 2149399480u) goto SpiralDraw;
        } else if (target <= 2149400408u) {
            if (target == 2149400272u) goto SpiralFall;
            if (target == 2149400408u) goto SpiralShrink;
        } else {
            if (target == 2149400552u) goto SpiralRelease;
            if (target == 2149400600u) goto SpiralAnimate;
        }
        Dispatcher.Call(c, m, c.V0);
        return;

    // Builds four halfwords at SP+16 (640, the angle to the fixed-address object plus 2048, 1088,
    // 32) and passes their address to func_us_801D1F50. It then sets +128 to 32 and falls into the
    // countdown.
    AttackAim:
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272u;
        c.A0 = c.S1;
        c.RA = 2149396880u;
        GetAngleBetweenEntities_lib(c, m);
        c.A0 = c.SP + 16u;
        c.V1 = 640u;
        c.V0 = c.V0 + 2048u;
        MEM.WriteU16(c.SP + 18u, (ushort)c.V0);
        c.V0 = 1088u;
        c.S0 = 32u;
        MEM.WriteU16(c.SP + 16u, (ushort)c.V1);
        MEM.WriteU16(c.SP + 20u, (ushort)c.V0);
        MEM.WriteU16(c.SP + 22u, (ushort)c.S0);
        c.RA = 2149396920u;
        func_us_801D1F50(c, m);
        c.V0 = MEM.ReadU16(c.S1 + 46u);
        MEM.WriteU16(c.S1 + 128u, (ushort)c.S0);
        c.V0 = c.V0 + 1u;
        MEM.WriteU16(c.S1 + 46u, (ushort)c.V0);
    // The phase advances only when the 16-bit count reaches zero. Starting from AttackAim's 32,
    // that happens on the 32nd update, counting the one that set it.
    AttackCountdown:
        c.RA = 2149396944u;
        func_us_801D2108(c, m);
        c.V0 = MEM.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        MEM.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        goto AttackCheckDone;

    // Repeats until func_801CDC80_lib on +130 with A1 = 768 and A2 = 16 returns non-zero, then
    // advances the phase.
    AttackOpen:
        c.A0 = c.S1 + 130u;
        c.A1 = 768u;
        c.A2 = 16u;
        c.RA = 2149396984u;
        func_801CDC80_lib(c, m);
        if (c.V0 != 0u) goto AttackAdvance;
        goto UpdateHitbox;

    // Sets byte +336 to 1 and advances at once. The next phase waits for that byte to read zero,
    // which no line of this method writes.
    AttackFire:
        c.V0 = MEM.ReadU16(c.S1 + 46u);
        c.V1 = 1u;
        MEM.WriteU8(c.S1 + 336u, (byte)c.V1);
        goto AttackIncrement;

    AttackWaitFlag:
        c.V0 = MEM.ReadU8(c.S1 + 336u);
    // Shared tail: a non-zero V0 (count running or +336 set) keeps the phase; zero falls through
    // to increment +46.
    AttackCheckDone:
        if (c.V0 != 0u) goto UpdateHitbox;
    AttackAdvance:
        c.V0 = MEM.ReadU16(c.S1 + 46u);
    AttackIncrement:
        c.V0 = c.V0 + 1u;
        MEM.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto UpdateHitbox;

    // Works like AttackOpen with A1 = 0. Once the call returns non-zero, the object returns to
    // step 4, the same step StepRise selects, so approach and attack repeat.
    AttackClose:
        c.A0 = c.S1 + 130u;
        c.A1 = 0u;
        c.A2 = 16u;
        c.RA = 2149397068u;
        func_801CDC80_lib(c, m);
        if (c.V0 == 0u) goto UpdateHitbox;
        c.A0 = 4u;
        c.RA = 2149397084u;
        SetStep_lib(c, m);
        goto UpdateHitbox;

    // On every update of this step, whatever the phase, there is a 1-in-16 chance (Random_lib & 15
    // == 0) to allocate an object from the range in A0/A1. A zero result skips that spawn.
    StepDeath:
        c.RA = 2149397100u;
        Random_lib(c, m);
        c.V0 = c.V0 & 15u;
        if (c.V0 == 0u) {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149397128u;
            AllocEntity_lib(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149397152u;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = 1u;
                MEM.WriteU16(c.S2 + 48u, (ushort)c.V0);
                // Adds half of the signed +132 and +134 to the child's +2 and +6, halved toward
                // zero by adding the sign bit before the shift. −5 gives (−5 + 1) >> 1 = −2, and 5
                // gives 2.
                c.V0 = MEM.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = MEM.ReadU16(c.S2 + 2u);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                MEM.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = MEM.ReadU16(c.S1 + 134u);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = MEM.ReadU16(c.S2 + 6u);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                MEM.WriteU16(c.S2 + 6u, (ushort)c.V0);
                // Jitters the child by −16..15 on each axis and sets its +36 to 192.
                c.RA = 2149397244u;
                Random_lib(c, m);
                c.V1 = MEM.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 & 31u;
                c.V1 = c.V1 - 16u;
                c.V1 = c.V1 + c.V0;
                MEM.WriteU16(c.S2 + 2u, (ushort)c.V1);
                c.RA = 2149397268u;
                Random_lib(c, m);
                c.A0 = 192u;
                c.V1 = MEM.ReadU16(c.S2 + 6u);
                c.V0 = c.V0 & 31u;
                MEM.WriteU16(c.S2 + 36u, (ushort)c.A0);
                c.V1 = c.V1 - 16u;
                c.V1 = c.V1 + c.V0;
                MEM.WriteU16(c.S2 + 6u, (ushort)c.V1);
            }
        }
        // The same global word gates two things: the sound 1621 when its low four bits are zero,
        // and the second spawn below when its low bit is set.
        c.V0 = 2147745792u;
        c.V0 = MEM.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 15u;
        if (c.V0 == 0u) {
            c.A0 = 1621u;
            c.RA = 2149397328u;
            PlaySfxPositional_lib(c, m);
        }
        // Phases follow the approach layout: 0 prepares and falls into 1, 1 runs the timed body,
        // and 2 falls. Phase 0 writes 64 to +164..+168, 128 to the timer at +128, and 0 to +60.
        c.V1 = MEM.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V0 = 64u;
                    goto DeathStart;
                }
                c.V0 = 64u;
                goto UpdateHitbox;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0) goto UpdateHitbox;
            goto DeathFall;
        DeathStart:
            c.V1 = MEM.ReadU16(c.S1 + 46u);
            MEM.WriteU16(c.S1 + 164u, (ushort)c.V0);
            MEM.WriteU16(c.S1 + 166u, (ushort)c.V0);
            MEM.WriteU16(c.S1 + 168u, (ushort)c.V0);
            c.V0 = 128u;
            MEM.WriteU16(c.S1 + 128u, (ushort)c.V0);
            MEM.WriteU16(c.S1 + 60u, (ushort)0);
            c.V1 = c.V1 + 1u;
            MEM.WriteU16(c.S1 + 46u, (ushort)c.V1);
        }
        // On every phase-0 and phase-1 update, runs func_801CDC80_lib on +130 with 512 and 16,
        // then func_us_801D2108.
        c.A0 = c.S1 + 130u;
        c.A1 = 512u;
        c.A2 = 16u;
        c.RA = 2149397440u;
        func_801CDC80_lib(c, m);
        c.RA = 2149397448u;
        func_us_801D2108(c, m);
        c.V0 = 2147745792u;
        c.V0 = MEM.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149397488u;
            AllocEntity_lib(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0u) {
                c.A0 = 49u;
            } else {
                c.A0 = 49u;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149397512u;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = MEM.ReadU16(c.S1 + 132u);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = MEM.ReadU16(c.S2 + 2u);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                MEM.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = MEM.ReadU16(c.S1 + 134u);
                c.V0 = c.V0 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = c.V0 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V0 = MEM.ReadU16(c.S2 + 6u);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V0 = c.V0 + c.V1;
                MEM.WriteU16(c.S2 + 6u, (ushort)c.V0);
                // The child's angle is ratan2(+134, +132), stored at its +30, and this object's
                // +136 is copied to its +36.
                c.A0 = (uint)(short)MEM.ReadU16(c.S1 + 134u);
                c.A1 = (uint)(short)MEM.ReadU16(c.S1 + 132u);
                c.RA = 2149397608u;
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0;
                MEM.WriteU16(c.S2 + 30u, (ushort)c.S0);
                c.V0 = MEM.ReadU16(c.S1 + 136u);
                MEM.WriteU16(c.S2 + 36u, (ushort)c.V0);
                c.RA = 2149397628u;
                // r = (Random & 31) − 16 is applied along the angle plus 1024: x gains (r × rcos)
                // >> 12 and y gains (r × rsin) >> 12. The shift by 12 matches results where 4096
                // stands for 1, so r = 16 with a cosine of 4096 moves x by 16.
                Random_lib(c, m);
                c.V0 = c.V0 & 31u;
                c.S3 = c.V0 - 16u;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.S0 = c.S0 + 1024u;
                c.A0 = c.S0;
                c.RA = 2149397656u;
                SoTN_main.rcos(c, m);
                long product = (long)(int)c.S3 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A0 = c.S0;
                c.V1 = MEM.ReadU16(c.S2 + 2u);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                MEM.WriteU16(c.S2 + 2u, (ushort)c.V1);
                c.RA = 2149397688u;
                SoTN_main.rsin(c, m);
                product = (long)(int)c.S3 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V1 = MEM.ReadU16(c.S2 + 6u);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V1 = c.V1 + c.V0;
                MEM.WriteU16(c.S2 + 6u, (ushort)c.V1);
            }
        }
        // When the timer's low three bits are zero, starting with 128 itself, the pointer at a
        // fixed global is called with A0 = 1933. After 128 updates the timer is zero, bit
        // 0x80000000 of +52 is set, and the phase becomes 2.
        c.V0 = MEM.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0u) {
            c.V0 = 2147745792u;
            c.V0 = MEM.ReadU32(c.V0 - 14372u);
            c.A0 = 1933u;
            c.RA = 2149397752u;
            Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = MEM.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        MEM.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.A0 = 2147483648u;
            goto UpdateHitbox;
        }
        c.A0 = 2147483648u;
        c.V0 = MEM.ReadU16(c.S1 + 46u);
        c.V1 = MEM.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 + 1u;
        c.V1 = c.V1 | c.A0;
        MEM.WriteU32(c.S1 + 52u, c.V1);
        MEM.WriteU16(c.S1 + 46u, (ushort)c.V0);
        goto UpdateHitbox;

    // Moves the object, runs func_801CDC80_lib on +130 with 1792 and 8, and adds 4096 per update
    // to +12, the word the approach writes as a speed.
    DeathFall:
        c.RA = 2149397816u;
        MoveEntity_lib(c, m);
        c.A0 = c.S1 + 130u;
        c.A1 = 1792u;
        c.A2 = 8u;
        c.RA = 2149397832u;
        func_801CDC80_lib(c, m);
        c.V0 = MEM.ReadU32(c.S1 + 12u);
        c.V0 = c.V0 + 4096u;
        MEM.WriteU32(c.S1 + 12u, c.V0);
    }
// Common tail: after func_us_801D1BCC, +16 and +18 receive half of the signed +132 and +134,
// rounded toward zero (33 gives 16, −33 gives −16).
UpdateHitbox:
    c.RA = 2149397856u;
    func_us_801D1BCC(c, m);
    c.V0 = MEM.ReadU16(c.S1 + 132u);
    c.A0 = MEM.ReadU16(c.S1 + 134u);
    c.V0 = c.V0 << 16;
    c.V1 = (uint)((int)c.V0 >> 16);
    c.V0 = c.V0 >> 31;
    c.V1 = c.V1 + c.V0;
    c.V1 = (uint)((int)c.V1 >> 1);
    c.A0 = c.A0 << 16;
    c.V0 = (uint)((int)c.A0 >> 16);
    c.A0 = c.A0 >> 31;
    c.V0 = c.V0 + c.A0;
    c.V0 = (uint)((int)c.V0 >> 1);
    MEM.WriteU16(c.S1 + 16u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 18u, (ushort)c.V0);
// Restores RA and S0–S3 from the 48-byte frame; StepInit's destroy path also jumps here.
Epilogue:
    c.RA = MEM.ReadU32(c.SP + 40u);
    c.S3 = MEM.ReadU32(c.SP + 36u);
    c.S2 = MEM.ReadU32(c.SP + 32u);
    c.S1 = MEM.ReadU32(c.SP + 28u);
    c.S0 = MEM.ReadU32(c.SP + 24u);
    c.SP = c.SP + 48u;
    return;

// Works on the object in S2. After InitializeEntity_lib it calls a fixed-global pointer with A0 =
// 4 and A1 = 385; −1 sets +44 to 6 and leaves. 385 is the head record plus 8 × 3 × 8 loop passes
// that each use two records.
SpiralInit:
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 2096u;
    c.RA = 2149398804u;
    InitializeEntity_lib(c, m);
    c.A0 = 4u;
    c.V0 = 2u;
    MEM.WriteU16(c.S2 + 84u, (ushort)c.V0);
    MEM.WriteU16(c.S2 + 86u, (ushort)0);
    c.V0 = 2147745792u;
    c.V0 = MEM.ReadU32(c.V0 - 14368u);
    c.A1 = 385u;
    c.RA = 2149398840u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.A0 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.A0 != c.V0) {
        c.V0 = c.A0 << 1;
    } else {
        c.V0 = c.A0 << 1;
        c.V0 = 6u;
        MEM.WriteU16(c.S2 + 44u, (ushort)c.V0);
        goto SpiralEpilogue;
    }
    // Same 52-byte offset as StepInit. The index goes to +100, read back by SpiralRelease, and the
    // head address to +128, read back by the resize code.
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.A0;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 28652u;
    c.S1 = c.V0 + c.V1;
    c.V0 = MEM.ReadU32(c.S2 + 52u);
    c.V1 = 8388608u;
    MEM.WriteU32(c.S2 + 100u, c.A0);
    MEM.WriteU32(c.S2 + 128u, c.S1);
    c.V0 = c.V0 | c.V1;
    MEM.WriteU32(c.S2 + 52u, c.V0);
    c.V0 = 26u;
    MEM.WriteU16(c.S1 + 26u, (ushort)c.V0);
    c.V0 = 415u;
    MEM.WriteU16(c.S1 + 14u, (ushort)c.V0);
    c.V0 = 63u;
    MEM.WriteU8(c.S1 + 48u, (byte)c.V0);
    MEM.WriteU8(c.S1 + 24u, (byte)c.V0);
    c.V0 = 192u;
    MEM.WriteU8(c.S1 + 25u, (byte)c.V0);
    MEM.WriteU8(c.S1 + 13u, (byte)c.V0);
    c.V0 = 255u;
    MEM.WriteU8(c.S1 + 36u, (byte)0);
    MEM.WriteU8(c.S1 + 12u, (byte)0);
    MEM.WriteU8(c.S1 + 49u, (byte)c.V0);
    MEM.WriteU8(c.S1 + 37u, (byte)c.V0);
    // The head record's x fields (+8, +20, +32, +44) and y fields (+10, +22, +34, +46) start at
    // the object's +2 and +6; the resize code later spreads them into a square.
    c.V0 = MEM.ReadU16(c.S2 + 2u);
    c.S0 = 0u;
    MEM.WriteU16(c.S1 + 44u, (ushort)c.V0);
    MEM.WriteU16(c.S1 + 32u, (ushort)c.V0);
    MEM.WriteU16(c.S1 + 20u, (ushort)c.V0);
    MEM.WriteU16(c.S1 + 8u, (ushort)c.V0);
    c.V1 = MEM.ReadU16(c.S2 + 2u);
    c.V0 = 192u;
    MEM.WriteU16(c.S1 + 38u, (ushort)c.V0);
    c.V0 = 51u;
    MEM.WriteU16(c.S1 + 50u, (ushort)c.V0);
    MEM.WriteU16(c.S1 + 46u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 34u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 22u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 10u, (ushort)c.V1);
    // S1 moves to the record linked from the head, and that address is kept at +124 as
    // SpiralDraw's starting point.
    c.S1 = MEM.ReadU32(c.S1);
    c.S3 = 32u;
    MEM.WriteU32(c.S2 + 124u, c.S1);
    c.S6 = 0u;
    // S0 counts 8 sets, S6 counts 3 groups per set, and S5 counts 8 passes per group, for 192
    // passes. S2 is reused as a group offset of 0, 1344 or 2688, so after these loops no object
    // field is touched.
    while (true) {
        Interrupts.Poll(c, m);
        c.S2 = 0u;
        while (true) {
            Interrupts.Poll(c, m);
            c.S5 = 0u;
            c.S4 = c.S2;
            do {
                Interrupts.Poll(c, m);
                // Each pass calls UnkPolyFunc2_lib on the current record and styles it. It then
                // fills the record linked from it: 4096 at +32/+34, S5 × 512 at +26 (0 to 3584),
                // the group offset at +46, −327680 at +12, and 128 at +20.
                c.A0 = c.S1;
                c.RA = 2149399080u;
                UnkPolyFunc2_lib(c, m);
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = 26u;
                MEM.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V0 = 404u;
                MEM.WriteU16(c.S1 + 14u, (ushort)c.V0);
                c.V0 = 16u;
                MEM.WriteU8(c.S1 + 48u, (byte)c.V0);
                MEM.WriteU8(c.S1 + 24u, (byte)c.V0);
                c.V0 = 80u;
                MEM.WriteU8(c.S1 + 25u, (byte)c.V0);
                MEM.WriteU8(c.S1 + 13u, (byte)c.V0);
                c.V0 = 96u;
                MEM.WriteU8(c.S1 + 49u, (byte)c.V0);
                MEM.WriteU8(c.S1 + 37u, (byte)c.V0);
                c.V0 = 4096u;
                MEM.WriteU8(c.S1 + 36u, (byte)0);
                MEM.WriteU8(c.S1 + 12u, (byte)0);
                MEM.WriteU8(c.S1 + 40u, (byte)c.S3);
                MEM.WriteU8(c.S1 + 28u, (byte)c.S3);
                MEM.WriteU8(c.S1 + 16u, (byte)c.S3);
                MEM.WriteU8(c.S1 + 4u, (byte)c.S3);
                MEM.WriteU8(c.S1 + 41u, (byte)0);
                MEM.WriteU8(c.S1 + 29u, (byte)0);
                MEM.WriteU8(c.S1 + 17u, (byte)0);
                MEM.WriteU8(c.S1 + 5u, (byte)0);
                MEM.WriteU8(c.S1 + 42u, (byte)0);
                MEM.WriteU8(c.S1 + 30u, (byte)0);
                MEM.WriteU8(c.S1 + 18u, (byte)0);
                MEM.WriteU8(c.S1 + 6u, (byte)0);
                MEM.WriteU16(c.V1 + 34u, (ushort)c.V0);
                MEM.WriteU16(c.V1 + 32u, (ushort)c.V0);
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = c.S5 << 9;
                MEM.WriteU16(c.V1 + 26u, (ushort)c.V0);
                c.V0 = MEM.ReadU32(c.S1);
                MEM.WriteU16(c.V0 + 44u, (ushort)0);
                c.V0 = MEM.ReadU32(c.S1);
                MEM.WriteU16(c.V0 + 46u, (ushort)c.S4);
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = 4294639616u;
                MEM.WriteU32(c.V1 + 12u, c.V0);
                c.V0 = MEM.ReadU32(c.S1);
                MEM.WriteU32(c.V0 + 16u, 0u);
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = 128u;
                MEM.WriteU16(c.V1 + 20u, (ushort)c.V0);
                c.V0 = MEM.ReadU32(c.S1);
                MEM.WriteU16(c.V0 + 10u, (ushort)0);
                c.V0 = 192u;
                MEM.WriteU16(c.S1 + 38u, (ushort)c.V0);
                c.V0 = 115u;
                MEM.WriteU16(c.S1 + 50u, (ushort)c.V0);
                // The linked record gets bit 2 of +50 cleared and S1 moves past it, so each pass
                // uses two records and a set uses 48.
                c.S1 = MEM.ReadU32(c.S1);
                c.V0 = MEM.ReadU16(c.S1 + 50u);
                c.S5 = c.S5 + 1u;
                c.V0 = c.V0 & 65533u;
                MEM.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.V0 = (uint)((int)c.S5 < 8 ? 1 : 0);
                c.S1 = MEM.ReadU32(c.S1);
            } while (c.V0 != 0u);
            c.S6 = c.S6 + 1u;
            c.V0 = (uint)((int)c.S6 < 3 ? 1 : 0);
            if (c.V0 == 0u) {
                break;
            }
            c.S2 = c.S2 + 1344u;
        }
        c.S2 = c.S2 + 1344u;
        c.S0 = c.S0 + 1u;
        c.V0 = (uint)((int)c.S0 < 8 ? 1 : 0);
        if (c.V0 == 0u) {
            break;
        }
        c.S6 = 0u;
    }
    c.S6 = 0u;
    // Calls the pointer also used by the death sequence, here with A0 = 2002, and leaves through
    // SpiralEpilogue.
    c.V0 = 2147745792u;
    c.V0 = MEM.ReadU32(c.V0 - 14372u);
    c.A0 = 2002u;
    c.RA = 2149399396u;
    Dispatcher.Call(c, m, c.V0);
    goto SpiralEpilogue;

// +134 is a two-update timer: when it reads zero it is reset to 2 and +136 grows by one, then the
// timer drops. So +136 rises every other update; once it reaches 8 it is held at 7 and +44
// advances.
SpiralGrow:
    c.V0 = (uint)(short)MEM.ReadU16(c.S2 + 134u);
    if (c.V0 != 0u) {
        c.V1 = 2u;
    } else {
        c.V1 = 2u;
        c.V0 = MEM.ReadU16(c.S2 + 136u);
        MEM.WriteU16(c.S2 + 134u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        MEM.WriteU16(c.S2 + 136u, (ushort)c.V0);
    }
    c.V0 = MEM.ReadU16(c.S2 + 134u);
    c.V1 = (uint)(short)MEM.ReadU16(c.S2 + 136u);
    c.V0 = c.V0 - 1u;
    c.V1 = (uint)((int)c.V1 < 8 ? 1 : 0);
    if (c.V1 != 0u) {
        MEM.WriteU16(c.S2 + 134u, (ushort)c.V0);
    } else {
        MEM.WriteU16(c.S2 + 134u, (ushort)c.V0);
        c.V0 = MEM.ReadU16(c.S2 + 44u);
        c.V1 = 7u;
        MEM.WriteU16(c.S2 + 136u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        MEM.WriteU16(c.S2 + 44u, (ushort)c.V0);
    }
// Sets the projection distance to 512 and the screen offset to the object's +2/+6. It then walks
// +136 + 1 sets from the address at +124, with SP+160 counting sets that collapse this update.
SpiralDraw:
    c.A0 = 512u;
    c.RA = 2149399488u;
    SoTN_main.SetGeomScreen(c, m);
    c.A0 = (uint)(short)MEM.ReadU16(c.S2 + 2u);
    c.A1 = (uint)(short)MEM.ReadU16(c.S2 + 6u);
    c.S6 = 0u;
    MEM.WriteU32(c.SP + 160u, 0u);
    c.RA = 2149399508u;
    SoTN_main.SetGeomOffset(c, m);
    c.V0 = (uint)(short)MEM.ReadU16(c.S2 + 136u);
    c.S1 = MEM.ReadU32(c.S2 + 124u);
    c.V0 = c.V0 + 1u;
    // A negative +136 such as −1 gives zero sets and skips the loop.
    if ((int)c.V0 <= 0) {
        c.T0 = c.SP + 96u;
    } else {
        c.T0 = c.SP + 96u;
        c.S3 = c.SP + 112u;
        MEM.WriteU32(c.SP + 168u, c.T0);
        do {
            Interrupts.Poll(c, m);
            // The linked record's +20 (high) and +22 (low) form one 32-bit value that gains the
            // word at +12 each update. S4 keeps the new high half as the x of the point projected
            // below.
            c.V1 = MEM.ReadU32(c.S1);
            c.V0 = (uint)(short)MEM.ReadU16(c.V1 + 20u);
            c.A0 = (uint)(short)MEM.ReadU16(c.V1 + 22u);
            c.A1 = MEM.ReadU32(c.V1 + 12u);
            c.V0 = c.V0 << 16;
            c.S4 = c.A0 + c.V0;
            c.S4 = c.S4 + c.A1;
            MEM.WriteU16(c.V1 + 22u, (ushort)c.S4);
            c.V0 = MEM.ReadU32(c.S1);
            c.V1 = (uint)((int)c.S4 >> 16);
            MEM.WriteU16(c.V0 + 20u, (ushort)c.V1);
            c.A1 = MEM.ReadU32(c.S1);
            c.A0 = MEM.ReadU32(c.A1 + 12u);
            // While the step at +12 is below −16384, it rises by 14336 per update. From −327680,
            // 22 updates bring it to −12288, where it stays.
            c.V0 = (uint)((int)c.A0 < -16384 ? 1 : 0);
            if (c.V0 == 0u) {
                c.S4 = c.V1;
            } else {
                c.S4 = c.V1;
                c.V0 = c.A0 + 14336u;
                MEM.WriteU32(c.A1 + 12u, c.V0);
            }
            c.V0 = MEM.ReadU32(c.S1);
            c.V0 = (uint)(short)MEM.ReadU16(c.V0 + 20u);
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            // A set whose high half is below 8 collapses: SP+160 and +132 (by 4) grow, and 48
            // records 52 bytes apart get 8 at +50. This relies on the set's records lying back to
            // back in link order; S1 ends 2496 bytes on, at the next set.
            if (c.V0 == 0u) {
                c.V1 = 8u;
            } else {
                c.V1 = 8u;
                c.T0 = MEM.ReadU32(c.SP + 160u);
                c.T0 = c.T0 + 1u;
                MEM.WriteU32(c.SP + 160u, c.T0);
                c.V0 = MEM.ReadU16(c.S2 + 132u);
                c.S0 = 47u;
                c.V0 = c.V0 + 4u;
                MEM.WriteU16(c.S2 + 132u, (ushort)c.V0);
                while (true) {
                    Interrupts.Poll(c, m);
                    MEM.WriteU16(c.S1 + 50u, (ushort)c.V1);
                    c.S0 = c.S0 - 1u;
                    if ((int)c.S0 < 0) {
                        break;
                    }
                    c.S1 = c.S1 + 52u;
                }
                c.S1 = c.S1 + 52u;
                goto SpiralRingDone;
            }
            // Otherwise draws 24 segments. The linked record's +44, +46 and +26 give the rotation,
            // with translation (0, 0, 512). RotTransPers projects (S4, 0, 0) to SP+80 and returns
            // a value in S0.
            c.S5 = 0u;
            c.FP = c.SP + 152u;
            c.S7 = c.SP + 156u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = MEM.ReadU32(c.S1);
                c.V0 = MEM.ReadU16(c.V0 + 44u);
                MEM.WriteU16(c.SP + 88u, (ushort)c.V0);
                c.V0 = MEM.ReadU32(c.S1);
                c.V0 = MEM.ReadU16(c.V0 + 46u);
                MEM.WriteU16(c.SP + 90u, (ushort)c.V0);
                c.V0 = MEM.ReadU32(c.S1);
                c.A0 = c.SP + 88u;
                c.V0 = MEM.ReadU16(c.V0 + 26u);
                c.A1 = c.S3;
                MEM.WriteU16(c.SP + 92u, (ushort)c.V0);
                c.RA = 2149399780u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = c.S3;
                c.A1 = MEM.ReadU32(c.SP + 168u);
                c.V0 = 512u;
                MEM.WriteU32(c.SP + 96u, 0u);
                MEM.WriteU32(c.SP + 100u, 0u);
                MEM.WriteU32(c.SP + 104u, c.V0);
                c.RA = 2149399808u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 2149399816u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 2149399824u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = c.SP + 144u;
                c.A1 = c.SP + 80u;
                c.A2 = c.FP;
                c.A3 = c.S7;
                MEM.WriteU16(c.SP + 144u, (ushort)c.S4);
                MEM.WriteU16(c.SP + 146u, (ushort)0);
                MEM.WriteU16(c.SP + 148u, (ushort)0);
                c.RA = 2149399856u;
                SoTN_main.RotTransPers(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12776u;
                c.A1 = c.S3;
                // The second matrix uses a fixed rotation vector and a translation made of the
                // screen point relative to the object plus S0's low 16 bits sign-extended times 4
                // (100 gives 400). It is scaled by the linked record's +32 and +34.
                c.S0 = c.V0;
                c.RA = 2149399876u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = c.S3;
                c.S0 = c.S0 << 16;
                c.V0 = (uint)(short)MEM.ReadU16(c.SP + 80u);
                c.V1 = (uint)(short)MEM.ReadU16(c.S2 + 2u);
                c.A1 = MEM.ReadU32(c.SP + 168u);
                c.V0 = c.V0 - c.V1;
                MEM.WriteU32(c.SP + 96u, c.V0);
                c.V0 = (uint)(short)MEM.ReadU16(c.SP + 82u);
                c.V1 = (uint)(short)MEM.ReadU16(c.S2 + 6u);
                c.S0 = (uint)((int)c.S0 >> 14);
                MEM.WriteU32(c.SP + 104u, c.S0);
                c.V0 = c.V0 - c.V1;
                MEM.WriteU32(c.SP + 100u, c.V0);
                c.RA = 2149399932u;
                SoTN_main.TransMatrix(c, m);
                c.V0 = MEM.ReadU32(c.S1);
                c.V0 = (uint)(short)MEM.ReadU16(c.V0 + 32u);
                c.A0 = c.S3;
                MEM.WriteU32(c.SP + 96u, c.V0);
                c.V0 = MEM.ReadU32(c.S1);
                c.A1 = MEM.ReadU32(c.SP + 168u);
                c.V1 = (uint)(short)MEM.ReadU16(c.V0 + 34u);
                c.V0 = 4096u;
                MEM.WriteU32(c.SP + 104u, c.V0);
                MEM.WriteU32(c.SP + 100u, c.V1);
                c.RA = 2149399980u;
                SoTN_main.ScaleMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 2149399988u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S3;
                c.RA = 2149399996u;
                SoTN_main.SetTransMatrix(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 12700u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 12708u;
                c.A2 = 2149056512u;
                c.A2 = c.A2 + 12716u;
                c.A3 = 2149056512u;
                c.A3 = c.A3 + 12724u;
                c.V0 = c.S1 + 8u;
                MEM.WriteU32(c.SP + 16u, c.V0);
                c.V0 = c.S1 + 20u;
                MEM.WriteU32(c.SP + 20u, c.V0);
                c.V0 = c.S1 + 32u;
                MEM.WriteU32(c.SP + 24u, c.V0);
                c.V0 = c.S1 + 44u;
                MEM.WriteU32(c.SP + 28u, c.V0);
                MEM.WriteU32(c.SP + 32u, c.FP);
                MEM.WriteU32(c.SP + 36u, c.S7);
                c.RA = 2149400072u;
                // RotTransPers4 writes the four projected corners directly into the record's xy
                // fields at +8, +20, +32 and +44.
                SoTN_main.RotTransPers4(c, m);
                // Each update, a segment's +32 and +34 both become +34 minus 16, +26 grows by 8,
                // +44 by 16 and +46 by 32, then S1 skips both records.
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = MEM.ReadU16(c.V1 + 34u);
                c.V0 = c.V0 - 16u;
                MEM.WriteU16(c.V1 + 34u, (ushort)c.V0);
                MEM.WriteU16(c.V1 + 32u, (ushort)c.V0);
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = MEM.ReadU16(c.V1 + 26u);
                c.V0 = c.V0 + 8u;
                MEM.WriteU16(c.V1 + 26u, (ushort)c.V0);
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = MEM.ReadU16(c.V1 + 44u);
                c.V0 = c.V0 + 16u;
                MEM.WriteU16(c.V1 + 44u, (ushort)c.V0);
                c.V1 = MEM.ReadU32(c.S1);
                c.V0 = MEM.ReadU16(c.V1 + 46u);
                c.S5 = c.S5 + 1u;
                c.V0 = c.V0 + 32u;
                MEM.WriteU16(c.V1 + 46u, (ushort)c.V0);
                c.S1 = MEM.ReadU32(c.S1);
                c.V0 = (uint)((int)c.S5 < 24 ? 1 : 0);
                c.S1 = MEM.ReadU32(c.S1);
            } while (c.V0 != 0u);
        SpiralRingDone:
            c.V0 = (uint)(short)MEM.ReadU16(c.S2 + 136u);
            c.S6 = c.S6 + 1u;
            c.V0 = c.V0 + 1u;
            c.V0 = (uint)((int)c.S6 < (int)c.V0 ? 1 : 0);
        } while (c.V0 != 0u);
    }
    // When SP+160 reached 8 in this update, the phase at +44 advances.
    c.T0 = MEM.ReadU32(c.SP + 160u);
    c.V0 = 8u;
    if (c.T0 == c.V0) {
        c.V0 = MEM.ReadU16(c.S2 + 44u);
        c.V0 = c.V0 + 1u;
        MEM.WriteU16(c.S2 + 44u, (ushort)c.V0);
    }
    // Passes the size at +132 to the shared clamp, tested here against 257 while SpiralResize uses
    // 225; a size at or above the limit becomes 224.
    c.V0 = (uint)(short)MEM.ReadU16(c.S2 + 132u);
    c.S1 = MEM.ReadU32(c.S2 + 128u);
    c.S4 = (uint)(short)MEM.ReadU16(c.S2 + 2u);
    MEM.WriteU32(c.SP + 152u, c.V0);
    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
    goto SpiralClampSize;

// Moves the object, adds 8192 to +12, and calls a fixed-global pointer with x, y + 4 and the
// buffer at SP+40. If bit 0 of the buffer is set, +12 is zeroed, y gains the halfword at SP+64,
// and +132 drops by one; at zero, +44 becomes 5 and the update ends, otherwise it continues into
// SpiralShrink.
SpiralFall:
    c.RA = 2149400280u;
    MoveEntity_lib(c, m);
    c.A2 = c.SP + 40u;
    c.A3 = 0u;
    c.A0 = (uint)(short)MEM.ReadU16(c.S2 + 2u);
    c.V0 = MEM.ReadU32(c.S2 + 12u);
    c.A1 = MEM.ReadU16(c.S2 + 6u);
    c.V0 = c.V0 + 8192u;
    c.A1 = c.A1 + 4u;
    c.A1 = c.A1 << 16;
    MEM.WriteU32(c.S2 + 12u, c.V0);
    c.V0 = 2147745792u;
    c.V0 = MEM.ReadU32(c.V0 - 14404u);
    c.A1 = (uint)((int)c.A1 >> 16);
    c.RA = 2149400336u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = MEM.ReadU32(c.SP + 40u);
    c.V0 = c.V0 & 1u;
    if (c.V0 != 0u) {
        c.V0 = MEM.ReadU16(c.S2 + 6u);
        MEM.WriteU32(c.S2 + 12u, 0u);
        c.A0 = MEM.ReadU16(c.SP + 64u);
        c.V1 = MEM.ReadU16(c.S2 + 132u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 1u;
        MEM.WriteU16(c.S2 + 132u, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if (c.V1 != 0u) {
            MEM.WriteU16(c.S2 + 6u, (ushort)c.V0);
        } else {
            MEM.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.V0 = 5u;
            MEM.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto SpiralEpilogue;
        }
    }
// Lowers +132 by 32 while it is positive; at zero or below it is set to 16 and +44 becomes 5. From
// 100 the values run 68, 36, 4, −28, then 16.
SpiralShrink:
    c.V0 = (uint)(short)MEM.ReadU16(c.S2 + 132u);
    if ((int)c.V0 <= 0) {
        c.V1 = c.V0;
    } else {
        c.V1 = c.V0;
        c.V0 = c.V1 - 32u;
        MEM.WriteU16(c.S2 + 132u, (ushort)c.V0);
        goto SpiralResize;
    }
    c.V0 = 16u;
    MEM.WriteU16(c.S2 + 132u, (ushort)c.V0);
    c.V0 = 5u;
    MEM.WriteU16(c.S2 + 44u, (ushort)c.V0);
SpiralResize:
    c.V0 = (uint)(short)MEM.ReadU16(c.S2 + 132u);
    c.S1 = MEM.ReadU32(c.S2 + 128u);
    c.S4 = (uint)(short)MEM.ReadU16(c.S2 + 2u);
    MEM.WriteU32(c.SP + 152u, c.V0);
    c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
// The head record becomes a square of half-size s, read back from SP+152, centred on the object:
// x−s at +8/+32, x+s at +20/+44, y−s at +10/+22, y+s at +34/+46. With x = 300 and s = 224, the x
// edges are 76 and 524.
SpiralClampSize:
    if (c.V0 != 0u) {
        c.V0 = 224u;
    } else {
        c.V0 = 224u;
        MEM.WriteU32(c.SP + 152u, c.V0);
    }
    c.V0 = MEM.ReadU16(c.SP + 152u);
    c.V1 = c.S4 - c.V0;
    c.A0 = c.V0 + c.S4;
    MEM.WriteU16(c.S1 + 32u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 8u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 44u, (ushort)c.A0);
    MEM.WriteU16(c.S1 + 20u, (ushort)c.A0);
    c.S4 = (uint)(short)MEM.ReadU16(c.S2 + 6u);
    c.V1 = c.S4 - c.V0;
    c.V0 = c.V0 + c.S4;
    MEM.WriteU16(c.S1 + 22u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 10u, (ushort)c.V1);
    MEM.WriteU16(c.S1 + 46u, (ushort)c.V0);
    MEM.WriteU16(c.S1 + 34u, (ushort)c.V0);
    goto SpiralEpilogue;

// Calls a fixed-global pointer with the index SpiralInit stored at +100, advances +44, subtracts 4
// from y, and falls into SpiralAnimate.
SpiralRelease:
    c.A0 = MEM.ReadU32(c.S2 + 100u);
    c.V0 = 2147745792u;
    c.V0 = MEM.ReadU32(c.V0 - 14412u);
    c.RA = 2149400576u;
    Dispatcher.Call(c, m, c.V0);
    c.V1 = MEM.ReadU16(c.S2 + 44u);
    c.V0 = MEM.ReadU16(c.S2 + 6u);
    c.V1 = c.V1 + 1u;
    c.V0 = c.V0 - 4u;
    MEM.WriteU16(c.S2 + 6u, (ushort)c.V0);
    MEM.WriteU16(c.S2 + 44u, (ushort)c.V1);
// A frame index at +48 below 17 reads a halfword table at a fixed base plus 2 × index, and its low
// 12 bits choose the setting. Below 128, +38 becomes 3 with the first address; otherwise 128 is
// subtracted and +38 becomes 10. A low-12 value of 133 ends as 5 | 0x8000 = 32773.
SpiralAnimate:
    c.V1 = MEM.ReadU16(c.S2 + 48u);
    c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
    if (c.V0 != 0u) {
        c.V0 = c.V1 << 1;
    } else {
        c.V0 = c.V1 << 1;
        // For index 17 and above, a non-zero global forces frame 23 with the first setting. A zero
        // global sets +38 to 11 with a third address and stores the table entry without bit
        // 0x8000.
        c.V0 = 2147745792u;
        c.V0 = MEM.ReadU32(c.V0 - 13920u);
        if (c.V0 == 0u) {
            c.V1 = 23u;
        } else {
            c.V1 = 23u;
            MEM.WriteU16(c.S2 + 48u, (ushort)c.V1);
            MEM.WriteU16(c.S2 + 48u, (ushort)c.V1);
            c.V1 = MEM.ReadU16(c.S2 + 48u);
            c.V0 = 3u;
            MEM.WriteU16(c.S2 + 38u, (ushort)c.V0);
            c.V0 = 2149318656u;
            c.V0 = c.V0 + 25584u;
            MEM.WriteU32(c.S2 + 40u, c.V0);
            c.V0 = 16u;
            MEM.WriteU16(c.S2 + 82u, (ushort)0);
            MEM.WriteU16(c.S2 + 80u, (ushort)0);
            goto SpiralSetPalette;
        }
        c.V0 = 11u;
        MEM.WriteU16(c.S2 + 38u, (ushort)c.V0);
        c.V0 = 2149318656u;
        c.V0 = c.V0 + 30364u;
        MEM.WriteU32(c.S2 + 40u, c.V0);
        c.V0 = MEM.ReadU16(c.S2 + 48u);
        c.V1 = 16u;
        MEM.WriteU16(c.S2 + 82u, (ushort)0);
        MEM.WriteU16(c.S2 + 80u, (ushort)0);
        MEM.WriteU8(c.S2 + 109u, (byte)c.V1);
        c.V0 = c.V0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = MEM.ReadU16(c.At + 12732u);
        MEM.WriteU16(c.S2 + 44u, (ushort)0);
        MEM.WriteU16(c.S2 + 48u, (ushort)c.V0);
        goto SpiralEpilogue;
    }
    c.At = 2149056512u;
    c.At = c.At + c.V0;
    c.V0 = MEM.ReadU16(c.At + 12732u);
    c.V1 = c.V0 & 4095u;
    MEM.WriteU16(c.S2 + 48u, (ushort)c.V0);
    c.V0 = (uint)((int)c.V1 < 128 ? 1 : 0);
    if (c.V0 == 0u) {
        c.V0 = 3u;
    } else {
        c.V0 = 3u;
        MEM.WriteU16(c.S2 + 38u, (ushort)c.V0);
        c.V0 = 2149318656u;
        c.V0 = c.V0 + 25584u;
        MEM.WriteU32(c.S2 + 40u, c.V0);
        MEM.WriteU16(c.S2 + 82u, (ushort)0);
        MEM.WriteU16(c.S2 + 80u, (ushort)0);
        goto SpiralStoreFrame;
    }
    c.V1 = c.V1 - 128u;
    c.V0 = 10u;
    MEM.WriteU16(c.S2 + 38u, (ushort)c.V0);
    c.V0 = 2149318656u;
    c.V0 = c.V0 + 28164u;
    MEM.WriteU32(c.S2 + 40u, c.V0);
SpiralStoreFrame:
    MEM.WriteU16(c.S2 + 48u, (ushort)c.V1);
    c.V1 = MEM.ReadU16(c.S2 + 48u);
    c.V0 = 16u;
// Both table paths end here: +109 gets 16, +44 is cleared, and bit 0x8000 is set on the stored
// frame.
SpiralSetPalette:
    MEM.WriteU8(c.S2 + 109u, (byte)c.V0);
    MEM.WriteU16(c.S2 + 44u, (ushort)0);
    c.V1 = c.V1 | 32768u;
    MEM.WriteU16(c.S2 + 48u, (ushort)c.V1);
// Restores S0–S7, FP and RA from SP+192..228 and releases 232 bytes.
SpiralEpilogue:
    c.RA = MEM.ReadU32(c.SP + 228u);
    c.FP = MEM.ReadU32(c.SP + 224u);
    c.S7 = MEM.ReadU32(c.SP + 220u);
    c.S6 = MEM.ReadU32(c.SP + 216u);
    c.S5 = MEM.ReadU32(c.SP + 212u);
    c.S4 = MEM.ReadU32(c.SP + 208u);
    c.S3 = MEM.ReadU32(c.SP + 204u);
    c.S2 = MEM.ReadU32(c.SP + 200u);
    c.S1 = MEM.ReadU32(c.SP + 196u);
    c.S0 = MEM.ReadU32(c.SP + 192u);
    c.SP = c.SP + 232u;
}
}
