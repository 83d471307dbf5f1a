/*
 * Two routines each take an entity address in A0 and keep it in S1 across calls. Each first checks
 * bit 4 of a global word and destroys the entity when that bit is set. Otherwise the entity's
 * halfword at offset 44 selects the work. State zero runs setup through BO7_InitializeEntity, then
 * falls into the shared func_80199E14 and BO7_AnimateEntity calls. Child entities come from
 * BO7_AllocEntity plus BO7_CreateEntityFromEntity, and that step is skipped when allocation
 * returns zero.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo7
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801959E0(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 2149056512u;
        c.V0 = memory.ReadU32(c.V0 + 2120u);
        // A 32-byte frame holds S0 at +16, S1 at +20 and RA at +24; every path ends at L1, which
        // restores all three.
        c.SP -= 32u;
        memory.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24u, c.RA);
        c.V0 &= 4u;
        if (c.V0 == 0u) { goto L0; }
        memory.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149145100u;
        // A0 still holds the entity argument here, so the entity destroys itself.
        DestroyEntity_bo7(c, m);
        goto L1;
        L0:
        memory.WriteU32(c.SP + 16u, c.S0);
        c.V0 = memory.ReadU32(c.S1 + 52u);
        c.V0 &= 256u;
        // Bit 256 of the word at +52 is checked before the state, so a flagged entity never
        // reaches its state handling.
        if (c.V0 != 0u) { goto L2; }
        c.V1 = memory.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u) { goto L3; }
        c.V0 = 1u;
        // Any state other than 0 or 1 goes straight to the exit and does nothing.
        if (c.V1 != c.V0) { goto L1; }
        goto L4;
        L2:
        c.A0 = 2148007936u;
        c.A0 = unchecked(c.A0 - 22184u);
        // A1 is set to A0 + 6016 before allocating the child.
        c.A1 = unchecked(c.A0 + 6016u);
        c.RA = 2149145144u;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) { goto L5; }
        c.A0 = 2u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149145168u;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = 1u;
        // The child gets type 2 and its halfword at +48 is set to 1; the parent is destroyed
        // whether or not a child was made.
        memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
        L5:
        c.A0 = c.S1;
        c.RA = 2149145184u;
        DestroyEntity_bo7(c, m);
        goto L1;
        L3:
        c.V0 = 1u;
        c.A0 = 2149056512u;
        c.A0 = unchecked(c.A0 + 1132u);
        c.RA = 2149145240u;
        BO7_InitializeEntity(c, m);
        c.V0 = memory.ReadU16(c.S1 + 20u);
        // A nonzero halfword at +20 stores +393216 (6 << 16) at +8; zero stores 4294574080, which
        // is -393216 as signed.
        if (c.V0 == 0u) { goto L6; }
        c.V0 = 393216u;
        goto L7;
        L6:
        c.V0 = 393216u;
        c.V0 = 4294574080u;
        L7:
        memory.WriteU32(c.S1 + 8u, c.V0);
        L4:
        c.RA = 2149145272u;
        func_80199E14(c, m);
        c.V0 = memory.ReadU16(c.S1 + 48u);
        // The halfword at +48 indexes a table of words, so it is scaled by 4; the word read from
        // it is passed to BO7_AnimateEntity.
        c.V0 <<= 2;
        c.At = 2149056512u;
        c.At = unchecked(c.At + c.V0);
        c.A0 = memory.ReadU32(c.At + 1980u);
        c.A1 = c.S1;
        c.RA = 2149145304u;
        BO7_AnimateEntity(c, m);
        L1:
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP += 32u;
        return;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_80195AF0(CpuContext c, IMemory m)
    {
        var memory = (PSMemory)m;
        c.V0 = 2149056512u;
        c.V0 = memory.ReadU32(c.V0 + 2120u);
        c.SP -= 32u;
        memory.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 24u, c.RA);
        c.V0 &= 4u;
        if (c.V0 == 0u) { goto L0; }
        memory.WriteU32(c.SP + 16u, c.S0);
        c.RA = 2149145372u;
        DestroyEntity_bo7(c, m);
        goto L1;
        L0:
        memory.WriteU32(c.SP + 16u, c.S0);
        c.V0 = memory.ReadU16(c.S1 + 44u);
        if (c.V0 != 0u) { goto L2; }
        c.A0 = 2149056512u;
        c.A0 = unchecked(c.A0 + 1144u);
        // S0 holds the default angle, -1664 as signed.
        c.S0 = 4294965632u;
        c.RA = 2149145412u;
        BO7_InitializeEntity(c, m);
        c.V0 = 5u;
        memory.WriteU8(c.S1 + 25u, (byte)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 48u);
        c.A0 = memory.ReadU16(c.S1 + 20u);
        c.V1 = 128u;
        memory.WriteU16(c.S1 + 26u, (ushort)c.V1);
        c.V0 <<= 1;
        c.At = 2149056512u;
        c.At = unchecked(c.At + c.V0);
        // The halfword at +48 indexes a halfword table (scaled by 2), and the value read is stored
        // at +22.
        c.V1 = memory.ReadU16(c.At + 1768u);
        c.V0 = 4294966656u;
        memory.WriteU16(c.S1 + 30u, (ushort)c.V0);
        if (c.A0 != 0u) { goto L3; }
        memory.WriteU16(c.S1 + 22u, (ushort)c.V1);
        goto L4;
        L3:
        memory.WriteU16(c.S1 + 22u, (ushort)c.V1);
        // A nonzero halfword at +20 changes the angle to -384.
        c.S0 = 4294966912u;
        L4:
        c.S0 <<= 16;
        // The angle is sign-extended from 16 bits before it is passed to rcos and rsin.
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149145488u;
        SoTN_main.rcos(c, m);
        // A0 is reloaded from S0 because the rcos call may change it.
        c.A0 = c.S0;
        // The result is multiplied by 3, shifted left 17, then arithmetic-shifted right 12, a net
        // ×96. Example: 4096 gives 12288, then 1610612736, then 393216.
        c.V1 = c.V0 << 1;
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 <<= 17;
        c.V1 = (uint)((int)c.V1 >> 12);
        memory.WriteU32(c.S1 + 8u, c.V1);
        c.RA = 2149145516u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = unchecked(c.V1 + c.V0);
        c.V1 <<= 17;
        c.V1 = (uint)((int)c.V1 >> 12);
        memory.WriteU32(c.S1 + 12u, c.V1);
        L2:
        c.RA = 2149145544u;
        func_80199E14(c, m);
        c.A0 = 2149056512u;
        c.A0 = unchecked(c.A0 + 1992u);
        c.A1 = c.S1;
        c.RA = 2149145560u;
        BO7_AnimateEntity(c, m);
        // A zero result from BO7_AnimateEntity destroys the entity.
        if (c.V0 != 0u) { goto L5; }
        c.A0 = c.S1;
        c.RA = 2149145576u;
        DestroyEntity_bo7(c, m);
        L5:
        c.V1 = memory.ReadU32(c.S1 + 80u);
        c.V0 = 8u;
        // A child is spawned only when the word at +80 equals 8.
        if (c.V1 != c.V0) { goto L1; }
        c.A0 = 2148007936u;
        c.A0 = unchecked(c.A0 - 28200u);
        c.A1 = unchecked(c.A0 + 18048u);
        c.RA = 2149145608u;
        BO7_AllocEntity(c, m);
        c.S0 = c.V0;
        // A0 is set to 30 on both paths.
        if (c.S0 == 0u) { c.A0 = 30u; goto L6; }
        c.A0 = 30u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149145632u;
        BO7_CreateEntityFromEntity(c, m);
        c.V0 = memory.ReadU16(c.S1 + 48u);
        // The child copies the parent's halfwords at +48 and +20.
        memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
        c.V0 = memory.ReadU16(c.S1 + 20u);
        memory.WriteU16(c.S0 + 20u, (ushort)c.V0);
        L6:
        L1:
        c.RA = memory.ReadU32(c.SP + 24u);
        c.S1 = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP += 32u;
        return;
    }

}
