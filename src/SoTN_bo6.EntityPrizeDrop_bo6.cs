/*
 * Runs one frame of an item-drop entity whose record address arrives in A0 and stays in S0, with
 * the +48 halfword minus bit 15 kept in S1 as the item index. Work common to every step runs
 * first: an animation call when the step is nonzero, forcing steps 2–4 to 5 when byte +72 is set,
 * and recomputing halfword +22. The step at +44 then picks a handler from an 8-entry address
 * table. Handlers advance the step, count a byte timer at +128 down, and take or give back 52-byte
 * records at 0x80086FEC whose index is kept at +100. The first group of handlers exits through the
 * 88-byte frame at L_Return. A second group claims one of 32 halfword slots at 0x801D16A8, counts
 * +124 down for BlinkItem_bo6, and exits at L_ExitWide with six saved registers and 96 bytes.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_bo6
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_bo6(CpuContext c, IMemory m)
    {
        // The frame is 88 bytes; S0, S1 and RA are saved at offsets 72, 76 and 80 and restored
        // from that layout at L_Return.
        PSMemory mem = (PSMemory)m;
        c.SP -= 88;
        mem.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 80u, c.RA);
        mem.WriteU32(c.SP + 76u, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // S1 is the item index: the +48 halfword without bit 15, which later handlers test
        // separately (mask 0x8000) to freeze their timers.
        c.S1 = c.V0 & 0x7FFFu;
        // Step 0 skips animation; otherwise the index picks a word from the table at 0x80180EB0 (4
        // bytes per item), passed in A0 with the entity in A1.
        if (c.V1 == 0u) goto L_CheckStep;
        c.V0 = c.S1 << 2;
        c.At = 0x80180000u;
        c.At += c.V0;
        c.A0 = mem.ReadU32(c.At + 0xEB0u);
        c.A1 = c.S0;
        c.RA = 0x801AE9CCu;
        AnimateEntity_bo6(c, m);
        L_CheckStep:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        // Subtracting 2 and testing below 3 unsigned accepts only steps 2, 3 and 4, because steps
        // 0 and 1 wrap to huge values. Example: step 3 gives 1 < 3, so a nonzero byte at +72
        // forces step 5.
        c.V0 -= 2u;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
        if (c.V0 == 0u) goto L_CheckPalette;
        c.V0 = mem.ReadU8(c.S0 + 72u);
        // Setting V0 inside the branch and again on the fall-through keeps V0 identical on both
        // paths; this pattern repeats throughout.
        if (c.V0 == 0u) { c.V0 = 5u; goto L_CheckPalette; }
        c.V0 = 5u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        L_CheckPalette:
        c.V0 = mem.ReadU8(c.S0 + 109u);
        c.V0 = (uint)(c.V0 < 24u ? 1 : 0);
        mem.WriteU16(c.S0 + 22u, (ushort)0);
        if (c.V0 != 0u) goto L_SelectStep;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x373Cu);
        c.V0 = c.V0 & 2u;
        if (c.V0 != 0u) { c.V0 = 1u; goto L_SelectStep; }
        c.V0 = 1u;
        c.V1 = mem.ReadU16(c.S0 + 48u);
        if (c.V1 == c.V0) { c.V0 = 0x815Fu; goto L_SelectStep; }
        c.V0 = 0x815Fu;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        L_SelectStep:
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L_Return; }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At += c.V0;
        c.V0 = mem.ReadU32(c.At + 0x6438u);
        // The loaded word is a code address. Each recognised address jumps to its handler label,
        // and any other goes to the runtime dispatcher, after which this method returns.
        uint _switch_jump_26 = c.V0;
        if (_switch_jump_26 == 0x801AEA64u) goto L_801AEA64;
        if (_switch_jump_26 == 0x801AEAF8u) goto L_801AEAF8;
        if (_switch_jump_26 == 0x801AEBA0u) goto L_801AEBA0;
        if (_switch_jump_26 == 0x801AECD4u) goto L_801AECD4;
        if (_switch_jump_26 == 0x801AED34u) goto L_801AED34;
        if (_switch_jump_26 == 0x801AED6Cu) goto L_801AED6C;
        if (_switch_jump_26 == 0x801AEE14u) goto L_801AEE14;
        if (_switch_jump_26 == 0x801AF420u) goto L_801AF420;
        if (_switch_jump_26 == 0x801AF478u) goto L_801AF478;
        if (_switch_jump_26 == 0x801AF6A0u) goto L_801AF6A0;
        if (_switch_jump_26 == 0x801AF784u) goto L_801AF784;
        if (_switch_jump_26 == 0x801AF7F0u) goto L_801AF7F0;
        if (_switch_jump_26 == 0x801AF860u) goto L_801AF860;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        L_801AEA64:
        c.A0 = 0x80180000u;
        c.A0 += 0x3A0u;
        c.RA = 0x801AEA74u;
        InitializeEntity_bo6(c, m);
        c.V0 = 0x80090000u;
        // Halfword +36 is set to the halfword at 0x80097408 minus 20, and byte +24 is cleared.
        c.V0 = mem.ReadU16(c.V0 + 0x7408u);
        mem.WriteU8(c.S0 + 24u, (byte)0);
        c.V0 -= 20u;
        mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
        // Indices of 24 or more are reset, so +48 and S1 become 0. Example: index 30 becomes 0;
        // then 0 − 14 wraps, fails the below-9 test, and A0 = 0 takes the +70 = 4 path.
        c.V0 = (uint)(c.S1 < 24u ? 1 : 0);
        if (c.V0 != 0u) { c.V0 = c.S1 - 14u; goto L_InitCheckCurrency; }
        c.V0 = c.S1 - 14u;
        mem.WriteU16(c.S0 + 48u, (ushort)0);
        c.S1 = 0u;
        c.V0 = c.S1 - 14u;
        L_InitCheckCurrency:
        c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
        if (c.V0 == 0u) { c.A0 = c.S1 & 0xFFFFu; goto L_InitHitbox; }
        c.A0 = c.S1 & 0xFFFFu;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 0x7BFCu);
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At += c.V0;
        c.V0 = mem.ReadU16(c.At + 0xE4Cu);
        // S1 is set to 1 on both paths, but on a mismatch A0 keeps the original index, so only a
        // match reaches the size test as 1.
        if (c.S1 != c.V0) { c.S1 = 1u; goto L_InitHitbox; }
        c.S1 = 1u;
        mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
        c.A0 = c.S1 & 0xFFFFu;
        L_InitHitbox:
        c.V0 = 2u;
        if (c.A0 == 0u) goto L_InitHitboxSize;
        if (c.A0 != c.V0) goto L_Return;
        L_InitHitboxSize:
        c.V0 = 4u;
        mem.WriteU8(c.S0 + 70u, (byte)c.V0);
        goto L_Return;
        L_801AEAF8:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A3 = 0u;
        c.RA = 0x801AEB18u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        if (c.V0 == 0u) goto L_SpawnFree;
        c.A0 = c.S0;
        c.RA = 0x801AEB34u;
        DestroyEntity_bo6(c, m);
        goto L_SpawnVelocity;
        L_SpawnFree:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 148u);
        c.V0 += 1u;
        c.A2 = c.V1;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        if (c.V1 == 0u) goto L_SpawnVelocity;
        // For value v, n = v − 1 selects byte n >> 3 (through the 16-bit sign-extending shift) and
        // bit n & 7. Example: v = 10 gives n = 9, which is byte 1, mask 2.
        c.A0 = c.A2 - 1u;
        c.A1 = c.A0 << 16;
        c.A1 = (uint)((int)c.A1 >> 19);
        c.A0 = c.A0 & 7u;
        c.V0 = 1u;
        c.At = 0x80040000u;
        c.At += c.A1;
        c.V1 = mem.ReadU8(c.At - 0x4064u);
        c.V0 = c.V0 << ((int)c.A0 & 0x1F);
        c.V1 = c.V1 | c.V0;
        c.At = 0x80040000u;
        c.At += c.A1;
        mem.WriteU8(c.At - 0x4064u, (byte)c.V1);
        L_SpawnVelocity:
        c.V0 = 0xFFFF0000u;
        if (c.S1 != 0u) goto L_Return;
        mem.WriteU32(c.S0 + 132u, c.V0);
        c.V0 = 0x800u;
        mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
        goto L_Return;
        L_801AEBA0:
        c.V0 = mem.ReadU32(c.S0 + 12u);
        c.A2 = c.SP + 16u;
        if ((int)c.V0 >= 0) goto L_FallMove;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 -= 7u;
        c.RA = 0x801AEBD0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0u) goto L_FallMove;
        mem.WriteU32(c.S0 + 12u, 0u);
        L_FallMove:
        c.RA = 0x801AEBF0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AD320u);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 += 7u;
        c.RA = 0x801AEC14u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // Index 0 takes a separate landing rule that ignores the sign of +12.
        if (c.S1 == 0u) goto L_FallHeart;
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0u) goto L_FallGravity;
        // A landing needs both a hit and a positive +12. Then +8 and +12 are zeroed, timer +128 is
        // set to 0xF0, y is adjusted by the probe value and the step advances.
        c.V0 = mem.ReadU32(c.S0 + 12u);
        if ((int)c.V0 <= 0) { c.V0 = 0xF0u; goto L_FallGravity; }
        c.V0 = 0xF0u;
        mem.WriteU32(c.S0 + 8u, 0u);
        mem.WriteU32(c.S0 + 12u, 0u);
        c.A0 = mem.ReadU16(c.SP + 40u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 += 1u;
        c.V0 += c.A0;
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        goto L_FallCollide;
        L_FallGravity:
        c.RA = 0x801AEC74u;
        FallEntity_bo6(c, m);
        L_FallCollide:
        c.A0 = 0x80180000u;
        c.A0 += 0xF10u;
        c.A1 = 2u;
        c.RA = 0x801AEC84u;
        CheckFieldCollision_bo6(c, m);
        goto L_Return;
        L_FallHeart:
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0u) { c.V0 = 0x60u; goto L_FallHeartDrift; }
        c.V0 = 0x60u;
        c.A0 = mem.ReadU16(c.SP + 40u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 += 1u;
        c.V0 += c.A0;
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        goto L_Return;
        L_FallHeartDrift:
        c.RA = 0x801AECCCu;
        PrizeDropFall_bo6(c, m);
        goto L_Return;
        L_801AECD4:
        c.S1 &= 0xFFFFu;
        // PrizeDropFall2_bo6 receives the item index in A0.
        c.A0 = c.S1;
        c.RA = 0x801AECE0u;
        PrizeDropFall2_bo6(c, m);
        // Bit 15 of +48 freezes the timer. Otherwise +128 counts down and, on reaching 0, is
        // reloaded (0x50 for nonzero indices, 0x40 for index 0) as the step advances.
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 0x8000u;
        if (c.V0 != 0u) goto L_Return;
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V0 -= 1u;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 0xFFu;
        if (c.V0 != 0u) goto L_Return;
        c.V0 = 0x50u;
        if (c.S1 != 0u) goto L_LandedTimer;
        c.V0 = 0x40u;
        L_LandedTimer:
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 += 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_Return;
        L_801AED34:
        c.A0 = c.S1;
        c.RA = 0x801AED3Cu;
        PrizeDropFall2_bo6(c, m);
        // Adding 0xFF and keeping the low byte decrements by one. At 0 the entity is destroyed;
        // otherwise +86 is cleared whenever bit 1 of the new count is set, e.g. on counts 7, 6, 3
        // and 2 but not 5, 4 or 1.
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V1 = c.V0 + 0xFFu;
        c.V0 = c.V1;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 0xFFu;
        if (c.V0 == 0u) { c.V0 = c.V1 & 2u; goto L_Destroy; }
        c.V0 = c.V1 & 2u;
        if (c.V0 == 0u) goto L_Return;
        mem.WriteU16(c.S0 + 86u, (ushort)0);
        goto L_Return;
        L_801AED6C:
        c.A0 = c.S1 & 0xFFFFu;
        c.V0 = (uint)(c.A0 < 2u ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = (uint)(c.A0 < 12u ? 1 : 0); goto L_CollectGold; }
        c.V0 = (uint)(c.A0 < 12u ? 1 : 0);
        c.RA = 0x801AED84u;
        CollectHeart_bo6(c, m);
        goto L_Return;
        L_CollectGold:
        if (c.V0 == 0u) { c.V0 = 12u; goto L_CollectHeartVessel; }
        c.V0 = 12u;
        c.RA = 0x801AED9Cu;
        CollectGold_bo6(c, m);
        goto L_Return;
        L_CollectHeartVessel:
        if (c.A0 != c.V0) { c.V0 = (uint)(c.A0 < 14u ? 1 : 0); goto L_CollectDummy; }
        c.V0 = (uint)(c.A0 < 14u ? 1 : 0);
        c.RA = 0x801AEDB4u;
        CollectHeartVessel_bo6(c, m);
        goto L_Return;
        L_CollectDummy:
        if (c.V0 == 0u) { c.V0 = (uint)(c.A0 < 23u ? 1 : 0); goto L_CollectSubweapon; }
        c.V0 = (uint)(c.A0 < 23u ? 1 : 0);
        c.RA = 0x801AEDCCu;
        CollectDummy_bo6(c, m);
        goto L_Return;
        L_CollectSubweapon:
        if (c.V0 == 0u) { c.V0 = 23u; goto L_CollectLifeVessel; }
        c.V0 = 23u;
        c.RA = 0x801AEDE4u;
        CollectSubweapon_bo6(c, m);
        goto L_Return;
        L_CollectLifeVessel:
        if (c.A0 != c.V0) goto L_Destroy;
        c.RA = 0x801AEDFCu;
        CollectLifeVessel_bo6(c, m);
        goto L_Return;
        L_Destroy:
        c.A0 = c.S0;
        c.RA = 0x801AEE0Cu;
        DestroyEntity_bo6(c, m);
        goto L_Return;
        L_801AEE14:
        c.V1 = mem.ReadU16(c.S0 + 46u);
        c.V0 = 1u;
        if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); goto L_VesselMove; }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 == 0u) goto L_VesselCheckFade;
        // V0 = index − 14 is carried into L_VesselInit for the same 14–22 test used at step 0.
        c.V0 = c.S1 - 14u;
        if (c.V1 == 0u) goto L_VesselInit;
        goto L_Return;
        L_VesselCheckFade:
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L_Return;
        goto L_VesselFade;
        L_VesselInit:
        c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
        // +86 is cleared before the range check, and a table match rewrites +48 and S1 to 1 as in
        // the step-0 handler.
        mem.WriteU16(c.S0 + 86u, (ushort)0);
        if (c.V0 == 0u) goto L_VesselNoCurrency;
        c.V0 = 0x80090000u;
        c.V0 = mem.ReadU32(c.V0 + 0x7BFCu);
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At += c.V0;
        c.V0 = mem.ReadU16(c.At + 0xE4Cu);
        c.A0 = 4u;
        if (c.S1 != c.V0) goto L_VesselAllocPrim;
        c.S1 = 1u;
        mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
        L_VesselNoCurrency:
        c.A0 = 4u;
        L_VesselAllocPrim:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
        c.A1 = 1u;
        c.RA = 0x801AEEA4u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0) { c.V0 = c.A0 << 1; goto L_Return; }
        // The record address is 0x80086FEC + index × 52, built as ((i × 3) × 4 + i) × 4. Example:
        // index 3 gives 156, so 0x80087088.
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A1 = c.V0 + c.V1;
        // The index is kept in +100 for later frames, and bit 0x800000 of +52 is set while the
        // record is held.
        c.V0 = mem.ReadU32(c.S0 + 52u);
        c.V1 = 0x800000u;
        mem.WriteU32(c.S0 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = 0x1Au;
        mem.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
        c.V0 = 0x170u;
        mem.WriteU16(c.A1 + 0xEu, (ushort)c.V0);
        c.V0 = 0x20u;
        mem.WriteU8(c.A1 + 0x31u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x25u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x30u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x18u, (byte)c.V0);
        // The twelve 0x80 bytes are three components written to four groups 12 bytes apart
        // (offsets 4–6, 0x10–0x12, 0x1C–0x1E, 0x28–0x2A); the fade sub-step later lowers these
        // same bytes.
        c.V0 = 0x80u;
        mem.WriteU8(c.A1 + 0x2Au, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x1Eu, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x12u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x06u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x29u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x1Du, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x11u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x05u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x28u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x1Cu, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x10u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x04u, (byte)c.V0);
        c.V0 = 8u;
        mem.WriteU8(c.A1 + 0x19u, (byte)0);
        mem.WriteU8(c.A1 + 0x0Du, (byte)0);
        mem.WriteU8(c.A1 + 0x24u, (byte)0);
        mem.WriteU8(c.A1 + 0x0Cu, (byte)0);
        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
        // +0x26 becomes one above the entity's +36 halfword, and the sub-step then moves to 1.
        c.V0 = mem.ReadU16(c.S0 + 36u);
        c.V0 += 1u;
        mem.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 46u);
        c.V0 += 1u;
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        goto L_Return;
        L_VesselMove:
        c.RA = 0x801AEF84u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AD320u);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 += 7u;
        c.RA = 0x801AEFA8u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0u) goto L_VesselGravity;
        c.V0 = mem.ReadU32(c.S0 + 12u);
        if ((int)c.V0 <= 0) goto L_VesselGravity;
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 = mem.ReadU16(c.S0 + 46u);
        mem.WriteU32(c.S0 + 8u, 0u);
        mem.WriteU32(c.S0 + 12u, 0u);
        c.A0 = mem.ReadU16(c.SP + 40u);
        c.V1 += 1u;
        c.V0 += c.A0;
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
        goto L_VesselCollide;
        L_VesselGravity:
        c.RA = 0x801AEFFCu;
        FallEntity_bo6(c, m);
        L_VesselCollide:
        c.A0 = 0x80180000u;
        c.A0 += 0xF10u;
        c.A1 = 2u;
        c.RA = 0x801AF00Cu;
        CheckFieldCollision_bo6(c, m);
        // After collision +86 is cleared. While +138 is nonzero it counts down and the record is
        // not repositioned this frame.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138u);
        mem.WriteU16(c.S0 + 86u, (ushort)0);
        c.V1 = c.V0;
        if (c.V0 == 0u) goto L_VesselPlacePrim;
        c.V0 = c.V1 - 1u;
        mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
        goto L_Return;
        L_VesselPlacePrim:
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.A0 = 0x80080000u;
        c.A0 += 0x6FECu;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = mem.ReadU16(c.S0 + 2u);
        c.A1 = c.V0 + c.A0;
        c.V1 -= 1u;
        mem.WriteU16(c.A1 + 0x20u, (ushort)c.V1);
        mem.WriteU16(c.A1 + 0x08u, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 += 1u;
        mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 -= 1u;
        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x0Au, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 = 0x37u;
        mem.WriteU16(c.A1 + 0x32u, (ushort)c.V1);
        c.V0 += 1u;
        mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
        goto L_Return;
        L_VesselFade:
        c.A0 = c.S1;
        c.RA = 0x801AF0A8u;
        PrizeDropFall2_bo6(c, m);
        // Each frame +138 grows by one to n. The half-size is n up to 16 and 32 − n after that, so
        // the square grows and then shrinks. Example: n = 20 gives half-size 12.
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.A0 = mem.ReadU16(c.S0 + 138u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A1 = c.V0 + c.V1;
        c.A0 += 1u;
        c.V1 = c.A0;
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 17 ? 1 : 0);
        mem.WriteU16(c.S0 + 138u, (ushort)c.V1);
        if (c.V0 != 0u) { c.A2 = c.V1; mem.WriteU16(c.S0 + 86u, (ushort)0); goto L_VesselResize; }
        // Past 16, each of the three components drops by 8 per frame, so from 0x80 the 16 frames
        // from n = 17 to 32 bring it exactly to 0.
        c.V1 = 0x20u;
        c.A2 = c.V1 - c.A0;
        c.V0 = mem.ReadU8(c.A1 + 0x28u);
        c.V1 = mem.ReadU8(c.A1 + 0x29u);
        c.A0 = mem.ReadU8(c.A1 + 0x2Au);
        c.V0 -= 8u;
        c.V1 -= 8u;
        c.A0 -= 8u;
        mem.WriteU8(c.A1 + 0x28u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x1Cu, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x10u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x04u, (byte)c.V0);
        mem.WriteU8(c.A1 + 0x29u, (byte)c.V1);
        mem.WriteU8(c.A1 + 0x1Du, (byte)c.V1);
        mem.WriteU8(c.A1 + 0x11u, (byte)c.V1);
        mem.WriteU8(c.A1 + 0x05u, (byte)c.V1);
        mem.WriteU8(c.A1 + 0x2Au, (byte)c.A0);
        mem.WriteU8(c.A1 + 0x1Eu, (byte)c.A0);
        mem.WriteU8(c.A1 + 0x12u, (byte)c.A0);
        mem.WriteU8(c.A1 + 0x06u, (byte)c.A0);
        L_VesselResize:
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 -= c.A2;
        mem.WriteU16(c.A1 + 0x20u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x08u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 2u);
        c.V0 = c.A2 + c.V0;
        mem.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 -= c.A2;
        mem.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x0Au, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V0 = c.A2 + c.V0;
        mem.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
        mem.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138u);
        c.V0 = 0x20u;
        if (c.V1 != c.V0) goto L_Return;
        // At n = 32 the record index is passed to the pointer at 0x8003C7B4. Timer +128 becomes
        // 0xD0, the step is set to 3 with sub-step 0, and bit 0x800000 of +52 is cleared with mask
        // 0xFF7FFFFF.
        c.A0 = mem.ReadU32(c.S0 + 100u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
        c.RA = 0x801AF1C0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = 0xFF7F0000u;
        c.A0 = c.A0 | 0xFFFFu;
        c.V1 = mem.ReadU32(c.S0 + 52u);
        c.V0 = 0xD0u;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = 3u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 46u, (ushort)0);
        c.V1 = c.V1 & c.A0;
        mem.WriteU32(c.S0 + 52u, c.V1);
        L_Return:
        c.RA = mem.ReadU32(c.SP + 80u);
        c.S1 = mem.ReadU32(c.SP + 76u);
        c.S0 = mem.ReadU32(c.SP + 72u);
        c.SP += 88;
        return;
        L_801AF420:
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3660u);
        c.A0 = 0u;
        if (c.V0 == 0u) goto L_EquipInit;
        c.V0 = 0x801B0000u;
        c.V0 -= 0x1674u;
        mem.WriteU32(c.S0 + 40u, c.V0);
        c.V0 = 3u;
        mem.WriteU16(c.S0 + 48u, (ushort)0);
        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.RA = 0x801AF450u;
        SetStep_bo6(c, m);
        c.A0 = c.S0;
        c.RA = 0x801AF458u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AE98Cu);
        goto L_ExitWide;
        L_EquipInit:
        c.A0 = 0x80180000u;
        c.A0 += 0x3A0u;
        c.RA = 0x801AF470u;
        InitializeEntity_bo6(c, m);
        mem.WriteU16(c.S0 + 124u, (ushort)0);
        goto L_Blink;
        L_801AF478:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A3 = 0u;
        c.RA = 0x801AF498u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7u;
        c.S1 = 0u;
        if (c.V0 != 0u) goto L_DestroyWide;
        c.S5 = 0x801D0000u;
        c.S5 += 0x16A8u;
        c.V0 = c.S1 << 16;
        L_EquipSlotSearch:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V0 += c.S5;
        c.V0 = mem.ReadU16(c.V0);
        if (c.V0 == 0u) { c.V0 = c.S1 + 1u; goto L_EquipSlotFound; }
        c.V0 = c.S1 + 1u;
        c.S1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if (c.V0 == 0u) goto L_EquipSlotEnd;
        c.V0 = c.S1 << 16;
        goto L_EquipSlotSearch;
        L_EquipSlotEnd:
        c.V0 = c.S1 << 16;
        L_EquipSlotFound:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
        if (c.V0 == 0u) goto L_EquipDestroy;
        // This is the same +148 bit marking as in the spawn handler.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148u);
        c.A0 = c.V0;
        if (c.V0 == 0u) goto L_EquipAllocPrim;
        c.A0 -= 1u;
        c.A1 = c.A0 << 16;
        c.A1 = (uint)((int)c.A1 >> 19);
        c.A0 = c.A0 & 7u;
        c.V0 = 1u;
        c.At = 0x80040000u;
        c.At += c.A1;
        c.V1 = mem.ReadU8(c.At - 0x4064u);
        c.V0 = c.V0 << ((int)c.A0 & 0x1F);
        c.V1 = c.V1 | c.V0;
        c.At = 0x80040000u;
        c.At += c.A1;
        mem.WriteU8(c.At - 0x4064u, (byte)c.V1);
        L_EquipAllocPrim:
        c.A0 = 4u;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
        c.A1 = 1u;
        c.RA = 0x801AF558u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;
        c.V1 = 0x800000u;
        if (c.S3 != c.V0) goto L_EquipSetup;
        L_EquipDestroy:
        c.A0 = c.S0;
        c.RA = 0x801AF574u;
        DestroyEntity_bo6(c, m);
        goto L_ExitWide;
        L_EquipSetup:
        c.V0 = mem.ReadU32(c.S0 + 52u);
        mem.WriteU32(c.S0 + 100u, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 += c.S5;
        c.V1 = 0x1E0u;
        mem.WriteU16(c.V0, (ushort)c.V1);
        // The low 16 bits of S2, as the caller left them, choose the table. Below 169 it is the
        // list at the word 0x8003C830 with 52-byte entries (halfwords 0x2C, 0x2E). Otherwise the
        // value minus 169 indexes the list at 0x8003C834 with 32-byte entries (halfwords 0x18,
        // 0x1A). Example: 170 is entry 1 of the second list, 32 bytes in.
        c.V1 = c.S2 & 0xFFFFu;
        c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
        mem.WriteU16(c.S0 + 140u, (ushort)c.S1);
        if (c.V0 == 0u) goto L_EquipRelicIcon;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x37D0u);
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.A0 = mem.ReadU16(c.V0 + 0x2Cu);
        c.A1 = mem.ReadU16(c.V0 + 0x2Eu);
        goto L_EquipLoadIcon;
        L_EquipRelicIcon:
        c.S2 -= 169u;
        c.V0 = c.S2 & 0xFFFFu;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x37CCu);
        c.V0 = c.V0 << 5;
        c.V0 += c.V1;
        c.A0 = mem.ReadU16(c.V0 + 0x18u);
        c.A1 = mem.ReadU16(c.V0 + 0x1Au);
        L_EquipLoadIcon:
        c.V0 = 0x80040000u;
        // The pointer at 0x8003C82C gets those two halfwords, with the slot in A2.
        c.V0 = mem.ReadU32(c.V0 - 0x37D4u);
        c.A2 = c.S4;
        c.RA = 0x801AF610u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 += c.S3;
        c.V0 = c.V0 << 2;
        c.V0 += c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A3 = c.V0 + c.V1;
        // Record bytes come from the slot: (slot & 7) × 16 OR 1 and OR 0xF, and (slot & 0x18) × 2
        // OR 0x81 and OR 0x8F. Example: slot 10 gives 0x21, 0x2F, 0x91 and 0x9F; +0x0E becomes
        // slot + 0x1D0.
        c.V1 = c.S1;
        c.A0 = c.V1 & 7u;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1u;
        c.A0 = c.A0 | 0xFu;
        c.V1 = c.V1 & 0x18u;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 0x81u;
        c.V1 = c.V1 | 0x8Fu;
        c.V0 = 0x1Au;
        mem.WriteU16(c.A3 + 0x1Au, (ushort)c.V0);
        c.V0 = c.S1 + 0x1D0u;
        mem.WriteU8(c.A3 + 0x31u, (byte)c.V1);
        mem.WriteU8(c.A3 + 0x25u, (byte)c.V1);
        c.V1 = 0x80u;
        mem.WriteU16(c.A3 + 0xEu, (ushort)c.V0);
        c.V0 = 6u;
        mem.WriteU8(c.A3 + 0x24u, (byte)c.A1);
        mem.WriteU8(c.A3 + 0x0Cu, (byte)c.A1);
        mem.WriteU8(c.A3 + 0x30u, (byte)c.A0);
        mem.WriteU8(c.A3 + 0x18u, (byte)c.A0);
        mem.WriteU8(c.A3 + 0x19u, (byte)c.A2);
        mem.WriteU8(c.A3 + 0x0Du, (byte)c.A2);
        mem.WriteU16(c.A3 + 0x26u, (ushort)c.V1);
        mem.WriteU16(c.A3 + 0x32u, (ushort)c.V0);
        // +124 starts at 0x80, and the step is advanced through L_NextStep using the +44 value
        // loaded here.
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
        goto L_NextStep;
        L_801AF6A0:
        c.V0 = mem.ReadU32(c.S0 + 12u);
        c.A2 = c.SP + 16u;
        if ((int)c.V0 >= 0) goto L_EquipMove;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 -= 7u;
        c.RA = 0x801AF6D0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0u) goto L_EquipMove;
        mem.WriteU32(c.S0 + 12u, 0u);
        L_EquipMove:
        c.RA = 0x801AF6F0u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AD320u);
        c.A2 = c.SP + 16u;
        c.A3 = 0u;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x3844u);
        c.A1 += 7u;
        c.RA = 0x801AF714u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5u;
        if (c.V0 == 0u) goto L_EquipGravity;
        c.V0 = mem.ReadU32(c.S0 + 12u);
        if ((int)c.V0 <= 0) { c.V0 = 0xF0u; goto L_EquipGravity; }
        c.V0 = 0xF0u;
        mem.WriteU32(c.S0 + 8u, 0u);
        mem.WriteU32(c.S0 + 12u, 0u);
        c.A0 = mem.ReadU16(c.SP + 40u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 += 1u;
        c.V0 += c.A0;
        mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        goto L_EquipCollide;
        L_EquipGravity:
        c.RA = 0x801AF76Cu;
        FallEntity_bo6(c, m);
        L_EquipCollide:
        c.A0 = 0x80180000u;
        c.A0 += 0xF10u;
        c.A1 = 2u;
        c.RA = 0x801AF77Cu;
        CheckFieldCollision_bo6(c, m);
        goto L_Blink;
        L_801AF784:
        c.A0 = 1u;
        c.RA = 0x801AF78Cu;
        PrizeDropFall2_bo6(c, m);
        // With bit 15 of +48 set, the slot entry recorded at +140 is set to 0x10 and the timer is
        // left alone. Otherwise +128 counts down, and at 0 it is reloaded with 0x50 as the step
        // advances.
        c.V0 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 0x8000u;
        c.V1 = 0x10u;
        if (c.V0 != 0u) goto L_EquipReleaseSlot;
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.V0 -= 1u;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 0xFFu;
        c.V1 = 0x50u;
        if (c.V0 != 0u) goto L_Blink;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU8(c.S0 + 128u, (byte)c.V1);
        L_NextStep:
        c.V0 += 1u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        goto L_Blink;
        L_EquipReleaseSlot:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140u);
        c.V0 = c.V0 << 1;
        c.At = 0x801D0000u;
        c.At += c.V0;
        mem.WriteU16(c.At + 0x16A8u, (ushort)c.V1);
        goto L_Blink;
        L_801AF7F0:
        c.A0 = 1u;
        c.RA = 0x801AF7F8u;
        PrizeDropFall2_bo6(c, m);
        // The timer counts down, and at 0 the entity is destroyed. Otherwise record field 0x32
        // alternates between 8 and 2 by bit 1 of the new count, two frames each.
        c.V0 = mem.ReadU8(c.S0 + 128u);
        c.A0 = c.V0 + 0xFFu;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
        c.V0 = c.V0 & 0xFFu;
        if (c.V0 == 0u) goto L_DestroyWide;
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6FECu;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2u;
        if (c.V0 == 0u) { c.V0 = 8u; goto L_EquipDim; }
        c.V0 = 8u;
        mem.WriteU16(c.A3 + 0x32u, (ushort)c.V0);
        goto L_Blink;
        L_EquipDim:
        c.V0 = 2u;
        mem.WriteU16(c.A3 + 0x32u, (ushort)c.V0);
        goto L_Blink;
        L_801AF860:
        c.S1 = 0x80090000u;
        c.S1 += 0x7410u;
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 == 0u) goto L_EquipSound;
        c.A0 = 0x80090000u;
        c.A0 = mem.ReadU32(c.A0 + 0x7414u);
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
        c.RA = 0x801AF894u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        mem.WriteU32(c.S1, 0u);
        L_EquipSound:
        c.V0 = 0x80040000u;
        // The pointer at 0x8003C7DC is called with 0x67C.
        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x67Cu;
        c.RA = 0x801AF8ACu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The same 169 split as in setup picks the entry, with A1 = 0 for the first list and 2 for
        // the second. The entry's first word is kept in S1 for BottomCornerText_bo6.
        c.A0 = c.S2 & 0xFFFFu;
        c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
        if (c.V0 == 0u) { c.V0 = c.A0 << 1; goto L_EquipRelicName; }
        c.V0 = c.A0 << 1;
        c.A1 = 0u;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 += c.A0;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x37D0u);
        c.V0 = c.V0 << 2;
        goto L_EquipShowName;
        L_EquipRelicName:
        c.S2 -= 169u;
        c.A0 = c.S2 & 0xFFFFu;
        c.A1 = 2u;
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x37CCu);
        c.V0 = c.A0 << 5;
        L_EquipShowName:
        c.V0 += c.V1;
        // The pointer at 0x8003C84C gets the entry number and A1. BottomCornerText_bo6 then gets
        // the saved word and 1, and the entity is destroyed.
        c.V1 = 0x80040000u;
        c.V1 = mem.ReadU32(c.V1 - 0x37B4u);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 0x801AF90Cu;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1u;
        c.RA = 0x801AF918u;
        BottomCornerText_bo6(c, m);
        L_DestroyWide:
        c.A0 = c.S0;
        c.RA = 0x801AF920u;
        DestroyEntity_bo6(c, m);
        L_Blink:
        c.V0 = mem.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 != 0u) goto L_ExitWide;
        c.V0 = mem.ReadU16(c.S0 + 124u);
        if (c.V0 == 0u) goto L_BlinkItem;
        c.V0 = mem.ReadU16(c.S0 + 124u);
        c.V0 -= 1u;
        mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
        L_BlinkItem:
        c.A1 = mem.ReadU16(c.S0 + 124u);
        c.A0 = c.S0;
        c.RA = 0x801AF960u;
        BlinkItem_bo6(c, m);
        L_ExitWide:
        c.RA = mem.ReadU32(c.SP + 88u);
        c.S5 = mem.ReadU32(c.SP + 84u);
        c.S4 = mem.ReadU32(c.SP + 80u);
        c.S3 = mem.ReadU32(c.SP + 76u);
        c.S2 = mem.ReadU32(c.SP + 72u);
        c.S1 = mem.ReadU32(c.SP + 68u);
        c.S0 = mem.ReadU32(c.SP + 64u);
        c.SP += 96;
    }
}
