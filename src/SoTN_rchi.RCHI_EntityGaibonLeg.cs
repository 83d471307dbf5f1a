/*
 * Per-frame update routines for four entity kinds, each taking an entity base address in A0 and
 * working on its fields through PSMemory at fixed byte offsets. Each routine reserves a stack
 * frame, keeps the entity address in a saved register (S0, or S1 in RCHI_EntityThornweed), and
 * restores those registers and SP on its normal exit. The u16 at +44 works as a step counter. In
 * the leg and projectile routines a step of 0 calls RCHI_InitializeEntity with a per-kind address,
 * and later steps animate through RCHI_AnimateEntity. Entities sit 188 bytes apart: the leg
 * routine reads from the entity 188 bytes below itself, and the thornweed routine writes into the
 * one 188 bytes above. Bit 0x100 of the word at +52 turns the projectile and thornweed routines
 * away from their normal steps.
 */
using System.Runtime.CompilerServices;
using System.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rchi
{
    /// <summary>
    /// Mirrors fields of the entity 188 bytes below onto this one each frame, maps that entity's
    /// +86 into its own +86, and destroys itself once that entity's +38 is no longer 25.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityGaibonLeg(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        // The 24-byte frame holds S0 at SP+16 and RA at SP+20; the same slots are read back at the
        // end.
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, (uint)c.RA);
        // A zero step triggers one-time setup; +60 is cleared after RCHI_InitializeEntity, so
        // whatever that call leaves there is overwritten.
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u) {
            goto L_2;
        }
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1560u;
        c.RA = 0x801A7D50;
        RCHI_InitializeEntity(c, m);
        a.WriteU16(c.S0 + 60u, (ushort)0);
        L_2:
        c.V1 = a.ReadU16(c.S0 - 166u);
        c.V0 = a.ReadU16(c.S0 - 168u);
        c.A0 = a.ReadU16(c.S0 - 186u);
        c.A1 = a.ReadU16(c.S0 - 182u);
        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
        // The value is sign-extended, so a negative +86 becomes a huge unsigned number, fails
        // every range test below and leaves the 0 written next.
        c.V1 = (uint)((short)(a.ReadU16(c.S0 - 102u)));
        a.WriteU16(c.S0 + 86u, (ushort)0);
        a.WriteU16(c.S0 + 2u, (ushort)c.A0);
        c.A0 = c.S0 - 188u;
        a.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = c.V1 - 32u;
        // Subtract-then-unsigned-compare is a range test: 32..34 give 38, 35 gives 39, 36..37 give
        // 40, and anything else keeps 0. Example: 33-32 = 1 < 3, so +86 becomes 38.
        c.V0 = (c.V0 < 3u) ? 1u : 0u;
        if (c.V0 == 0u) {
            goto L_3;
        }
        // +6 is stored on both sides of the branch, so it is copied whichever range matched.
        a.WriteU16(c.S0 + 6u, (ushort)c.A1);
        c.V0 = 38u;
        goto L_4;
        L_3:
        a.WriteU16(c.S0 + 6u, (ushort)c.A1);
        c.V0 = 35u;
        if (c.V1 != c.V0) {
            goto L_5;
        }
        c.V0 = 39u;
        goto L_4;
        L_5:
        c.V0 = c.V1 - 36u;
        c.V0 = (c.V0 < 2u) ? 1u : 0u;
        if (c.V0 == 0u) {
            goto L_6;
        }
        c.V0 = 40u;
        L_4:
        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
        L_6:
        c.V1 = a.ReadU16(c.A0 + 38u);
        c.V0 = 25u;
        if (c.V1 == c.V0) {
            goto L_1;
        }
        c.A0 = c.S0;
        c.RA = 0x801A7DD0;
        DestroyEntity_rchi(c, m);
        L_1:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Sets a fixed velocity from the angle at +30 on its first frame, then runs func_8019E3C0 and
    /// animates on steps 0 and 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntitySmallGaibonProjectile(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, (uint)c.RA);
        // When bit 0x100 of +52 is set, the routine stores 0x801A02A0 at +40, sets +38 to 2 and
        // clears +25, +44 and +48. It then returns without animating.
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            goto L_1;
        }
        c.V0 = 0x801A0000u;
        c.V0 = c.V0 + 672u;
        a.WriteU32(c.S0 + 40u, c.V0);
        c.V0 = 2u;
        a.WriteU8(c.S0 + 25u, (byte)0);
        a.WriteU16(c.S0 + 44u, (ushort)0);
        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
        a.WriteU16(c.S0 + 48u, (ushort)0);
        goto L_2;
        L_1:
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == 0u) {
            goto L_3;
        }
        c.V0 = 1u;
        if (c.V1 != c.V0) {
            goto L_2;
        }
        goto L_4;
        L_3:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1572u;
        c.RA = 0x801A7E5C;
        RCHI_InitializeEntity(c, m);
        // The signed angle at +30 is reloaded before each trig call rather than kept in A0 across
        // the call.
        c.A0 = (uint)((short)(a.ReadU16(c.S0 + 30u)));
        c.V0 = 2u;
        a.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 1u;
        a.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 5u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 192u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.RA = 0x801A7E84;
        SoTN_main.rcos(c, m);
        // (V0<<2)+V0 is 5*V0, and the <<15 then arithmetic >>12 pair multiplies by 8 keeping the
        // sign while |5*V0| stays within 65535. Example: V0 = 4096 gives 20480, then 671088640,
        // then 163840, which is 40*4096.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 15;
        c.A0 = (uint)((short)(a.ReadU16(c.S0 + 30u)));
        c.V1 = (uint)((int)((int)c.V1 >> 12));
        a.WriteU32(c.S0 + 8u, c.V1);
        c.RA = 0x801A7EA0;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 15;
        c.V0 = a.ReadU16(c.S0 + 30u);
        c.V1 = (uint)((int)((int)c.V1 >> 12));
        a.WriteU32(c.S0 + 12u, c.V1);
        c.V1 = 33206u;
        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
        // +30 is lowered by 1024 with 16-bit wrap only after both trig calls, so the velocity uses
        // the angle from before the change.
        c.V0 = c.V0 - 1024u;
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        L_4:
        c.RA = 0x801A7ED0;
        func_8019E3C0(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5960u;
        c.A1 = c.S0;
        c.RA = 0x801A7EE0;
        RCHI_AnimateEntity(c, m);
        L_2:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Step 0 picks one of two setups by +48; step 1 moves, animates and sometimes spawns a child;
    /// step 2 counts two fields down and ends the entity when its animation finishes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityLargeGaibonProjectile(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, (uint)c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        // Same bit-0x100 handling as the small projectile, except +48 is set to 1 instead of
        // cleared.
        c.V0 = a.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            goto L_1;
        }
        c.V0 = 0x801A0000u;
        c.V0 = c.V0 + 672u;
        a.WriteU32(c.S0 + 40u, c.V0);
        c.V0 = 2u;
        a.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 1u;
        a.WriteU8(c.S0 + 25u, (byte)0);
        a.WriteU16(c.S0 + 44u, (ushort)0);
        a.WriteU16(c.S0 + 48u, (ushort)c.V0);
        goto L_2;
        L_1:
        c.V1 = a.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            goto L_3;
        }
        c.V0 = (c.V1 < 2u) ? 1u : 0u;
        if (c.V0 == 0u) {
            goto L_4;
        }
        if (c.V1 != 0u) {
            goto L_2;
        }
        goto L_5;
        L_4:
        c.V0 = 2u;
        c.A1 = c.S0;
        if (c.V1 == c.V0) {
            goto L_6;
        }
        goto L_2;
        L_5:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1584u;
        c.RA = 0x801A7F90;
        RCHI_InitializeEntity(c, m);
        // A zero +48 sets a velocity and returns without animating; a nonzero +48 jumps straight
        // to step 2.
        c.V0 = a.ReadU16(c.S0 + 48u);
        if (c.V0 != 0u) {
            goto L_7;
        }
        c.A0 = (uint)((short)(a.ReadU16(c.S0 + 30u)));
        c.V0 = 2u;
        a.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 4u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.RA = 0x801A7FB8;
        SoTN_main.rcos(c, m);
        // (V0<<3)-V0 is 7*V0, and the shift pair multiplies by 8, so +8 gets 56 times the rcos
        // result. Example: V0 = 2048 gives 14336, then 469762048, then 114688.
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 15;
        c.A0 = (uint)((short)(a.ReadU16(c.S0 + 30u)));
        c.V1 = (uint)((int)((int)c.V1 >> 12));
        a.WriteU32(c.S0 + 8u, c.V1);
        c.RA = 0x801A7FD4;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 15;
        c.V0 = a.ReadU16(c.S0 + 30u);
        c.V1 = (uint)((int)((int)c.V1 >> 12));
        a.WriteU32(c.S0 + 12u, c.V1);
        c.V1 = 33206u;
        a.WriteU16(c.S0 + 22u, (ushort)c.V1);
        c.V0 = c.V0 - 1024u;
        a.WriteU16(c.S0 + 30u, (ushort)c.V0);
        goto L_2;
        L_7:
        c.V0 = 14u;
        c.V1 = a.ReadU32(c.S0 + 52u);
        a.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 121u;
        a.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = 13u;
        a.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 256u;
        a.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 128u;
        a.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = 33267u;
        a.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = 48u;
        a.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 2u;
        a.WriteU16(c.S0 + 44u, (ushort)c.V0);
        a.WriteU16(c.S0 + 60u, (ushort)0);
        c.V1 = c.V1 | 8192u;
        a.WriteU32(c.S0 + 52u, c.V1);
        goto L_2;
        L_3:
        c.RA = 0x801A8058;
        func_8019E3C0(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5972u;
        c.A1 = c.S0;
        c.RA = 0x801A8068;
        RCHI_AnimateEntity(c, m);
        // Only the low two bits of the word at 0x80040000-13928 are tested, so a spawn is tried
        // only when it is a multiple of 4.
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 3u;
        if (c.V0 != 0u) {
            goto L_2;
        }
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 0x801A8090;
        RCHI_AllocEntity(c, m);
        c.S1 = c.V0;
        c.A0 = 28u;
        // A zero from RCHI_AllocEntity skips the spawn.
        if (c.S1 == 0u) {
            goto L_2;
        }
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801A80A8;
        // The call gets 28 in A0, this entity in A1 and the new one in A2. The new entity then
        // gets +48 = 1, the value that makes step 0 of this routine take the second setup, plus
        // this entity's +30 and its +36 plus one.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0u);
        c.V0 = 1u;
        a.WriteU16(c.S1 + 48u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 30u);
        a.WriteU16(c.S1 + 30u, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S0 + 36u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 36u, (ushort)c.V0);
        goto L_2;
        L_6:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5988u;
        c.V0 = a.ReadU8(c.S0 + 108u);
        c.V1 = a.ReadU16(c.S0 + 26u);
        c.V0 = c.V0 + 254u;
        c.V1 = c.V1 - 4u;
        a.WriteU8(c.S0 + 108u, (byte)c.V0);
        a.WriteU16(c.S0 + 26u, (ushort)c.V1);
        c.RA = 0x801A80F4;
        RCHI_AnimateEntity(c, m);
        // A zero result from RCHI_AnimateEntity destroys the entity.
        if (c.V0 != 0u) {
            goto L_2;
        }
        c.A0 = c.S0;
        c.RA = 0x801A8104;
        DestroyEntity_rchi(c, m);
        L_2:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Runs a table-selected step, spawns children through the 0x8019D2E0 call, writes into the
    /// entity 188 bytes above, and finishes each frame by loading +16, +18, +70 and +71 from a row
    /// chosen by +86.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RCHI_EntityThornweed(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(m);
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, (uint)c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        // With bit 0x100 of +52 set and +44 below 6, the steps are replaced. If +48 and the byte
        // at +134 are both nonzero, func_8019EC4C gets 6 and the table dispatch still runs;
        // otherwise a child is spawned and the entity is destroyed.
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            goto L_1;
        }
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = (c.V0 < 6u) ? 1u : 0u;
        if (c.V0 == 0u) {
            goto L_1;
        }
        c.V0 = a.ReadU16(c.S1 + 48u);
        if (c.V0 == 0u) {
            goto L_3;
        }
        // In this routine +134 is set to 1 only by the branch that spawns into the entity 188
        // bytes above.
        c.V0 = a.ReadU8(c.S1 + 134u);
        if (c.V0 == 0u) {
            goto L_3;
        }
        c.A0 = 6u;
        c.RA = 0x801A8180;
        func_8019EC4C(c, m);
        goto L_1;
        L_3:
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 0x801A8198;
        RCHI_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 2u;
        // A failed allocation still reaches the call and destroy at L_4, so the entity is removed
        // with or without a child.
        if (c.S0 == 0u) {
            goto L_4;
        }
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801A81B0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0u);
        // The child's +6 is lowered by 4 here and by 12 on the other spawn path; both share the
        // store at L_5.
        c.V0 = a.ReadU16(c.S0 + 6u);
        a.WriteU16(c.S0 + 48u, (ushort)0);
        c.V0 = c.V0 - 4u;
        L_5:
        a.WriteU16(c.S0 + 6u, (ushort)c.V0);
        L_4:
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 14372u);
        c.A0 = 1681u;
        c.RA = 0x801A8404;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.A0 = c.S1;
        c.RA = 0x801A840C;
        DestroyEntity_rchi(c, m);
        goto L_19;
        L_1:
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = (c.V1 < 7u) ? 1u : 0u;
        if (c.V0 == 0u) {
            goto L_6;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At - 28452u);
        uint switchVar1 = c.V0;
        if (switchVar1 == 0x801A81ECu) goto L_7;
        if (switchVar1 == 0x801A8220u) goto L_8;
        if (switchVar1 == 0x801A824Cu) goto L_9;
        if (switchVar1 == 0x801A8270u) goto L_10;
        if (switchVar1 == 0x801A82ACu) goto L_11;
        if (switchVar1 == 0x801A835Cu) goto L_12;
        if (switchVar1 == 0x801A8414u) goto L_6;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        return;
        L_7:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 1620u;
        c.RA = 0x801A81FC;
        RCHI_InitializeEntity(c, m);
        c.V0 = a.ReadU16(c.S1 + 48u);
        if (c.V0 != 0u) {
            goto L_13;
        }
        c.V0 = 1u;
        goto L_14;
        L_13:
        c.V0 = 9u;
        L_14:
        a.WriteU16(c.S1 + 86u, (ushort)c.V0);
        goto L_6;
        L_8:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 6016u;
        c.RA = 0x801A8230;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019E41Cu);
        // Only bit 0 of the result of the 0x8019E41C call is tested; when set, func_8019EC4C gets
        // 2.
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto L_6;
        }
        c.A0 = 2u;
        c.RA = 0x801A8244;
        func_8019EC4C(c, m);
        goto L_6;
        L_9:
        c.RA = 0x801A8254;
        RCHI_GetDistanceToPlayerX(c, m);
        // The comparison is signed, so any distance below 80, negatives included, calls
        // func_8019EC4C with 3.
        c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
        if (c.V0 == 0u) {
            goto L_6;
        }
        c.A0 = 3u;
        c.RA = 0x801A8268;
        func_8019EC4C(c, m);
        goto L_6;
        L_10:
        c.V0 = a.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.A0 = a.ReadU32(c.At + 6108u);
        c.A1 = c.S1;
        c.RA = 0x801A8290;
        RCHI_AnimateEntity(c, m);
        if (c.V0 != 0u) {
            goto L_6;
        }
        c.V0 = 64u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.A0 = 4u;
        c.RA = 0x801A82A4;
        func_8019EC4C(c, m);
        goto L_6;
        L_11:
        c.V0 = a.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u) {
            goto L_17;
        }
        c.V0 = a.ReadU16(c.S1 + 48u);
        if (c.V0 == 0u) {
            goto L_15;
        }
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
            goto L_16;
        }
        c.A0 = 35u;
        goto L_17;
        L_16:
        c.A0 = 35u;
        // The spawn targets S1+188, the entity right above. The side bit from RCHI_GetSideToPlayer
        // then goes to that entity's +20 at S1+208, and this entity gets +58 = 158 and +134 = 1.
        c.A1 = c.S1;
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.A2 = c.S1 + 188u;
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        c.RA = 0x801A8300;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0u);
        c.RA = 0x801A8308;
        RCHI_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        a.WriteU16(c.S1 + 208u, (ushort)c.V0);
        c.V0 = 158u;
        a.WriteU16(c.S1 + 58u, (ushort)c.V0);
        c.V0 = 1u;
        a.WriteU8(c.S1 + 134u, (byte)c.V0);
        goto L_17;
        L_15:
        c.V0 = a.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        L_17:
        c.V0 = a.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        // This animation table sits 8 bytes past the one in the earlier branch and is also indexed
        // by +48.
        c.A0 = a.ReadU32(c.At + 6116u);
        c.A1 = c.S1;
        c.RA = 0x801A8354;
        RCHI_AnimateEntity(c, m);
        goto L_6;
        L_12:
        c.V0 = a.ReadU16(c.S1 + 46u);
        if (c.V0 != 0u) {
            goto L_18;
        }
        c.V0 = 128u;
        a.WriteU8(c.S1 + 108u, (byte)c.V0);
        c.A0 = a.ReadU16(c.S1 + 46u);
        c.V0 = a.ReadU32(c.S1 + 240u);
        c.V1 = a.ReadU8(c.S1 + 25u);
        a.WriteU16(c.S1 + 60u, (ushort)0);
        c.A0 = c.A0 + 1u;
        c.V0 = c.V0 | 256u;
        c.V1 = c.V1 | 8u;
        a.WriteU32(c.S1 + 240u, c.V0);
        a.WriteU8(c.S1 + 25u, (byte)c.V1);
        a.WriteU16(c.S1 + 46u, (ushort)c.A0);
        L_18:
        c.V0 = a.ReadU8(c.S1 + 108u);
        c.V0 = c.V0 - 1u;
        a.WriteU8(c.S1 + 108u, (byte)c.V0);
        c.V0 = c.V0 & 255u;
        if (c.V0 != 0u) {
            goto L_6;
        }
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 0x801A83C4;
        RCHI_AllocEntity(c, m);
        c.S0 = c.V0;
        c.A0 = 2u;
        if (c.S0 == 0u) {
            goto L_4;
        }
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801A83DC;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x8019D2E0u);
        // The child gets +48 = 2 and +6 lowered by 12. L_4 then destroys this entity whether or
        // not allocation succeeded.
        c.V0 = a.ReadU16(c.S0 + 6u);
        c.V1 = 2u;
        a.WriteU16(c.S0 + 48u, (ushort)c.V1);
        c.V0 = c.V0 - 12u;
        goto L_5;
        L_6:
        c.V0 = (uint)((short)(a.ReadU16(c.S1 + 86u)));
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU8(c.At + 6168u);
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 6124u;
        c.V0 = c.V0 << 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)((int)c.V0 >> 24));
        a.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)((int)c.V0 >> 24));
        a.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = a.ReadU8(c.V1 + 1u);
        a.WriteU8(c.S1 + 71u, (byte)c.V0);
        L_19:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
