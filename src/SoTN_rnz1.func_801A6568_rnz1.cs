using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rnz1
{
#if false // Left out of the build (see README): needs RNZ1_ReplaceBreakableWithItemDrop, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A6568_rnz1(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
    {
        // The memory passed in must be a PSMemory, or this cast throws InvalidCastException before
        // any state is touched.
        PSMemory ps = (PSMemory)m;
        // Opens a 0x40-byte frame and saves RA and S0–S7 in it. L_Return restores the same slots,
        // so offsets here and there must stay paired.
        c.SP -= 0x40u;
        ps.WriteU32(c.SP + 0x1Cu, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x38u, c.RA);
        ps.WriteU32(c.SP + 0x34u, c.S7);
        ps.WriteU32(c.SP + 0x30u, c.S6);
        ps.WriteU32(c.SP + 0x2Cu, c.S5);
        ps.WriteU32(c.SP + 0x28u, c.S4);
        ps.WriteU32(c.SP + 0x24u, c.S3);
        ps.WriteU32(c.SP + 0x20u, c.S2);
        ps.WriteU32(c.SP + 0x18u, c.S0);
        // The top nibble of the halfword at +0x30 selects the breakable type (0–15) and stays in
        // S2 for the whole call. A zero halfword at +0x2C means the entity has not been set up
        // yet.
        c.V0 = ps.ReadU16(c.S1 + 0x30u);
        c.V1 = ps.ReadU16(c.S1 + 0x2Cu);
        if (c.V1 != 0u)
        {
            c.S2 = c.V0 >> 12;
        }
        else
        {
            c.S2 = c.V0 >> 12;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0xB10u;
            c.RA = 0x801A65B8u;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 0x80090000u;
            c.V0 = ps.ReadU16(c.V0 + 0x7408u);
            c.A0 = c.S2 & 0xFFFFu;
            // Stores the halfword at 0x80097408 minus 20 at +0x24. The subtraction wraps in 16
            // bits, so a stored value below 20 ends up near 0xFFFF.
            c.V0 = c.V0 - 20u;
            ps.WriteU16(c.S1 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            // Per-type tables at 0x80180xxx: the bytes at 0xE90 and 0xE3C are indexed by type, and
            // the halfwords from 0xE68 to 0xE9C by type*2. A type above the table length reads
            // into the neighbouring table.
            c.V0 = ps.ReadU8(c.At + 0xE90u);
            ps.WriteU8(c.S1 + 0x18u, (byte)(c.V0 & 0xFFu));
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU8(c.At + 0xE3Cu);
            c.V1 = c.A0 << 1;
            ps.WriteU8(c.S1 + 0x47u, (byte)(c.V0 & 0xFFu));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = ps.ReadU16(c.At + 0xE68u);
            ps.WriteU16(c.S1 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = ps.ReadU16(c.At + 0xE7Cu);
            ps.WriteU16(c.S1 + 0x5Au, (ushort)(c.V0 & 0xFFFFu));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = ps.ReadU16(c.At + 0xE54u);
            ps.WriteU16(c.S1 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = ps.ReadU16(c.At + 0xE9Cu);
            ps.WriteU16(c.S1 + 0x12u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 1u;
            // Only type 1 gets the extra quad below. Every other type goes straight to the
            // animation step.
            if (c.A0 != c.V0)
            {
                c.S0 = c.S2 & 0xFFFFu;
                goto L_Animate;
            }
            c.S0 = c.S2 & 0xFFFFu;
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 0x3848u);
            c.A1 = 1u;
            c.RA = 0x801A6668u;
            // Calls the function pointer stored at 0x8003C7B8 with A0=4 and A1=1. Its 16-bit
            // result is sign-extended, so 0xFFFF becomes -1, which is stored at +0x64 and destroys
            // the entity.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 == c.V1)
            {
                ps.WriteU32(c.S1 + 0x64u, c.V0);
                goto L_Destroy;
            }
            ps.WriteU32(c.S1 + 0x64u, c.V0);
            c.V1 = ps.ReadU32(c.S1 + 0x64u);
            // Scales the index at +0x64 by 52: ((v*3)<<2 + v)<<2. For example, index 2 gives byte
            // offset 104 from 0x80086FEC.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.A0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S1 + 0x34u);
            // Sets bit 23 of the word at +0x34 while this entity holds the entry at +0x64.
            c.V1 = 0x00800000u;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 0x34u, c.V0);
            c.V0 = 21u;
            ps.WriteU16(c.A0 + 0x1Au, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 200u;
            ps.WriteU8(c.A0 + 0x24u, (byte)(c.V0 & 0xFFu));
            ps.WriteU8(c.A0 + 0xCu, (byte)(c.V0 & 0xFFu));
            c.V0 = 248u;
            ps.WriteU8(c.A0 + 0x30u, (byte)(c.V0 & 0xFFu));
            ps.WriteU8(c.A0 + 0x18u, (byte)(c.V0 & 0xFFu));
            c.V0 = 128u;
            ps.WriteU8(c.A0 + 0x19u, (byte)(c.V0 & 0xFFu));
            ps.WriteU8(c.A0 + 0xDu, (byte)(c.V0 & 0xFFu));
            c.V0 = 160u;
            ps.WriteU8(c.A0 + 0x31u, (byte)(c.V0 & 0xFFu));
            ps.WriteU8(c.A0 + 0x25u, (byte)(c.V0 & 0xFFu));
            // Quad corners come from the X halfword at +0x2 (+23 and -25) and the Y halfword at
            // +0x6 (+23 and -9). For X=100 and Y=50 the corners are (123,73), (75,73), (123,41)
            // and (75,41).
            c.V0 = ps.ReadU16(c.S1 + 0x2u);
            c.V1 = c.V0 + 23u;
            c.V0 = c.V0 - 25u;
            ps.WriteU16(c.A0 + 0x20u, (ushort)(c.V1 & 0xFFFFu));
            ps.WriteU16(c.A0 + 0x8u, (ushort)(c.V1 & 0xFFFFu));
            ps.WriteU16(c.A0 + 0x2Cu, (ushort)(c.V0 & 0xFFFFu));
            ps.WriteU16(c.A0 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = ps.ReadU16(c.S1 + 0x6u);
            c.V1 = c.V0 + 23u;
            c.V0 = c.V0 - 9u;
            ps.WriteU16(c.A0 + 0x16u, (ushort)(c.V1 & 0xFFFFu));
            ps.WriteU16(c.A0 + 0xAu, (ushort)(c.V1 & 0xFFFFu));
            ps.WriteU16(c.A0 + 0x2Eu, (ushort)(c.V0 & 0xFFFFu));
            ps.WriteU16(c.A0 + 0x22u, (ushort)(c.V0 & 0xFFFFu));
            // The halfword written at +0x24 above is copied into the quad at +0x26.
            c.V1 = ps.ReadU16(c.S1 + 0x24u);
            c.V0 = 115u;
            ps.WriteU16(c.A0 + 0x32u, (ushort)(c.V0 & 0xFFFFu));
            ps.WriteU16(c.A0 + 0x26u, (ushort)(c.V1 & 0xFFFFu));
        }
        c.S0 = c.S2 & 0xFFFFu;
    L_Animate:
        c.V0 = c.S0 << 2;
        c.At = 0x80180000u;
        c.At = c.At + c.V0;
        // The animation pointer comes from the word table at 0x80180E14, indexed by type*4.
        c.A0 = ps.ReadU32(c.At + 0xE14u);
        c.A1 = c.S1;
        c.RA = 0x801A6758u;
        RNZ1_AnimateEntity(c, m);
        c.V0 = 1u;
        if (c.S0 == c.V0)
        {
            c.V1 = ps.ReadU32(c.S1 + 0x64u);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x6FECu;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // Bit 1 of the word at 0x8003C998 picks the value written at +0xE of the type-1 quad:
            // 0x228 when the bit is set, 0x229 when it is clear.
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 0x3668u);
            c.V1 = c.V1 & 2u;
            if (c.V1 == 0u)
            {
                c.A0 = c.V0 + c.A0;
            }
            else
            {
                c.A0 = c.V0 + c.A0;
                c.V0 = 0x0228u;
                goto L_SetClut;
            }
            c.V0 = 0x0229u;
        L_SetClut:
            ps.WriteU16(c.A0 + 0xEu, (ushort)(c.V0 & 0xFFFFu));
        }
        // A zero halfword at +0x44 means the breakable was not hit this frame, so only the
        // animation above runs.
        c.V0 = ps.ReadU16(c.S1 + 0x44u);
        if (c.V0 == 0u)
        {
            goto L_Return;
        }
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x27A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801A67CCu;
        // A null result from AllocEntity only skips that spawn. Breaking continues either way, and
        // the same holds for every allocation below.
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 2u;
        }
        else
        {
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 0x801A67E0u;
            RNZ1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = c.S2 & 0xFFFFu;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU8(c.At + 0xE48u);
            // The spawned entity's halfword at +0x30 comes from the byte table at 0x80180E48,
            // indexed by type.
            ps.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
        }
        // Unsigned compare: type 0 wraps S2-1 to 0xFFFFFFFF. Type 0 and types 10–15 therefore skip
        // the table and take the default sound at L_801A69C4.
        c.V1 = c.S2 - 1u;
        c.V0 = (c.V1 < 9u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
            goto L_801A69C4;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000u;
        c.At = c.At + c.V0;
        // Types 1–9 pick a target from a table of nine words at 0x801A5F90. Any address not listed
        // in the switch goes through the dispatcher.
        c.V0 = ps.ReadU32(c.At + 0x5F90u);
        switch (c.V0)
        {
            case 0x801A6820u:
                goto L_801A6820;
            case 0x801A6850u:
                goto L_801A6850;
            case 0x801A692Cu:
                goto L_801A692C;
            case 0x801A696Cu:
                goto L_801A696C;
            case 0x801A69C4u:
                goto L_801A69C4;
            case 0x801A6E08u:
                goto L_801A6E08;
            case 0x801A6EBCu:
                goto L_801A6EBC;
            case 0x801A6EF4u:
                goto L_801A6EF4;
            case 0x801A6F90u:
                goto L_801A6F90;
            case 0x801A70FCu:
                goto L_801A70FC;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    L_801A6820:
        c.A0 = ps.ReadU32(c.S1 + 0x64u);
        c.V0 = 0x80040000u;
        // Calls the function pointer at 0x8003C7B4 with the index from +0x64. The mask 0xFF7FFFFF
        // then clears bit 23 of +0x34, and the entity is replaced by its drop without a sound.
        c.V0 = ps.ReadU32(c.V0 - 0x384Cu);
        c.RA = 0x801A6838u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 0xFF7F0000u;
        c.V0 = ps.ReadU32(c.S1 + 0x34u);
        c.V1 = c.V1 | 0xFFFFu;
        c.V0 = c.V0 & c.V1;
        ps.WriteU32(c.S1 + 0x34u, c.V0);
        goto L_ReplaceWithDrop;
    L_801A6850:
        c.S5 = 3u;
        c.RA = 0x801A6858u;
        RNZ1_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V1 = ps.ReadU16(c.S1 + 0x6u);
        c.A0 = c.S2 & 0xFFFFu;
        ps.WriteU16(c.S1 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = 2u;
        if (c.A0 != c.V0)
        {
            c.S3 = c.V1 + 0x28u;
        }
        else
        {
            // The first pair spawns 0x28 below the breakable's Y, and each further pair 16 higher.
            // Y=100 gives 140, 124 and 108, plus 92 for type 2.
            c.S3 = c.V1 + 0x28u;
            c.S5 = 4u;
        }
        c.V1 = 0x80180000u;
        c.V1 = c.V1 + 0xEB4u;
        c.V0 = 3u;
        if (c.A0 != c.V0)
        {
            c.S2 = 0u;
        }
        else
        {
            c.S2 = 0u;
            // Type 3 starts five halfwords into the table at 0x80180EB4, so it reads a different
            // set of child parameters.
            c.V1 = c.V1 + 0xAu;
        }
        if (c.S5 == 0u)
        {
            c.S4 = c.V1;
            goto L_801A69C4;
        }
        c.S4 = c.V1;
        c.S6 = 0x80080000u;
        c.S6 = c.S6 - 0x27A8u;
        c.S7 = c.S6 + 0x1780u;
        while (true)
        {
            // Polls emulated interrupts once per loop iteration.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.S6;
            c.A1 = c.S7;
            c.RA = 0x801A68B0u;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 0x3Du;
            }
            else
            {
                c.A0 = 0x3Du;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801A68C8u;
                RNZ1_CreateEntityFromEntity(c, m);
                ps.WriteU16(c.S0 + 0x6u, (ushort)(c.S3 & 0xFFFFu));
                c.V0 = ps.ReadU16(c.S4);
                ps.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = ps.ReadU16(c.S1 + 0x14u);
                ps.WriteU16(c.S0 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
            }
            c.A0 = c.S6;
            c.A1 = c.S7;
            c.RA = 0x801A68F0u;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                // S4 advances even when allocation fails, so table entry i always belongs to pair
                // i.
                c.S4 = c.S4 + 2u;
            }
            else
            {
                c.S4 = c.S4 + 2u;
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801A690Cu;
                RNZ1_CreateEntityFromEntity(c, m);
                ps.WriteU16(c.S0 + 0x6u, (ushort)(c.S3 & 0xFFFFu));
                ps.WriteU16(c.S0 + 0x30u, (ushort)0);
            }
            c.S2 = c.S2 + 1u;
            // Signed compare on the pair counter. S5 is 3 or 4 here, so the zero check above never
            // skips the loop.
            c.V0 = ((int)c.S2 < (int)c.S5) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.S3 = c.S3 - 0x10u;
        }
        c.S3 = c.S3 - 0x10u;
        goto L_801A69C4;
    L_801A692C:
        c.A0 = 0x80080000u;
        // Allocates from the range starting at 0x8007A958 rather than 0x8007D858 as the other
        // spawns do.
        c.A0 = c.A0 - 0x56A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801A693Cu;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 != 0u)
        {
            c.A0 = 0x3Du;
            c.A1 = c.S0;
            c.RA = 0x801A6954u;
            RNZ1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = 0x0100u;
            ps.WriteU16(c.S0 + 0x30u, (ushort)(c.V0 & 0xFFFFu));
        }
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
        // Sound 0x61D is played through the function pointer at 0x8003C7DC.
        c.A0 = 0x61Du;
        goto L_PlaySound;
    L_801A696C:
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
        c.A0 = 0x61Du;
        c.RA = 0x801A6980u;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 0x56A8u;
        c.A1 = c.A0 + 0x1780u;
        c.RA = 0x801A6990u;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u)
        {
            c.A0 = 0xCu;
        }
        else
        {
            c.A0 = 0xCu;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801A69A8u;
            RNZ1_CreateEntityFromEntity(c, m);
            ps.WriteU16(c.S0 + 0x30u, (ushort)0);
        }
        c.A0 = c.S1;
        c.RA = 0x801A69B4u;
        // This type is marked so it does not respawn and is destroyed outright, with no item drop.
        RNZ1_PreventEntityFromRespawning(c, m);
    L_Destroy:
        c.A0 = c.S1;
        c.RA = 0x801A69BCu;
        DestroyEntity_rnz1(c, m);
        goto L_Return;
    L_801A69C4:
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 0x3824u);
        // Default break sound for types without their own case.
        c.A0 = 0x634u;
    L_PlaySound:
        c.RA = 0x801A69D8u;
        Dispatcher.Call(c, m, c.V0);
    L_ReplaceWithDrop:
        c.A0 = c.S1;
        c.RA = 0x801A69E0u;
        RNZ1_ReplaceBreakableWithItemDrop(c, m);
    L_Return:
        c.RA = ps.ReadU32(c.SP + 0x38u);
        c.S7 = ps.ReadU32(c.SP + 0x34u);
        c.S6 = ps.ReadU32(c.SP + 0x30u);
        c.S5 = ps.ReadU32(c.SP + 0x2Cu);
        c.S4 = ps.ReadU32(c.SP + 0x28u);
        c.S3 = ps.ReadU32(c.SP + 0x24u);
        c.S2 = ps.ReadU32(c.SP + 0x20u);
        c.S1 = ps.ReadU32(c.SP + 0x1Cu);
        c.S0 = ps.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x40u;
        return;
    L_801A6E08:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0xB28u;
        c.RA = 0x801A6E18u;
        RNZ1_InitializeEntity(c, m);
        // Debris setup reads 12-byte records at 0x80180F1C, indexed by the low nibble of +0x30.
        // For +0x30 = 0x0312 the record is at 0xF34, +0x2C becomes 3, +0x24 becomes 3, and the
        // 0xF0 bits force the override below.
        c.A0 = ps.ReadU16(c.S1 + 0x30u);
        c.V0 = 0x80180000u;
        c.V0 = c.V0 + 0xF1Cu;
        c.A0 = c.A0 & 0xFu;
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V0 = ps.ReadU16(c.V1 + 0x4u);
        // The record's halfword at +4 is offset by 0x2E0 before it is stored at +0x16.
        c.V0 = c.V0 + 0x2E0u;
        ps.WriteU16(c.S1 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = ps.ReadU8(c.V1 + 0x6u);
        ps.WriteU8(c.S1 + 0x18u, (byte)(c.V0 & 0xFFu));
        c.V0 = ps.ReadU16(c.V1);
        ps.WriteU16(c.S1 + 0x54u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = ps.ReadU16(c.V1 + 0x2u);
        ps.WriteU16(c.S1 + 0x5Au, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = ps.ReadU32(c.V1 + 0x8u);
        c.V1 = ps.ReadU16(c.S1 + 0x30u);
        c.A0 = c.A0 + 1u;
        // +0x2C is set to the record index plus one, so it is never zero after this setup.
        ps.WriteU16(c.S1 + 0x2Cu, (ushort)(c.A0 & 0xFFFFu));
        ps.WriteU32(c.S1 + 0x80u, c.V0);
        c.V0 = c.V1 & 0xFF00u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V0 >> 8;
        }
        else
        {
            c.V0 = c.V0 >> 8;
            ps.WriteU16(c.S1 + 0x24u, (ushort)(c.V0 & 0xFFFFu));
        }
        c.V0 = ps.ReadU16(c.S1 + 0x30u);
        c.V0 = c.V0 & 0xF0u;
        // When bits 4–7 of +0x30 are nonzero, +0x16, +0x18 and +0x14 are replaced with 0x819F,
        // 0x10 and 1.
        if (c.V0 == 0u)
        {
            c.V0 = 0x819Fu;
            goto L_Exit;
        }
        c.V0 = 0x819Fu;
        ps.WriteU16(c.S1 + 0x16u, (ushort)(c.V0 & 0xFFFFu));
        c.V0 = 0x10u;
        ps.WriteU8(c.S1 + 0x18u, (byte)(c.V0 & 0xFFu));
        c.V0 = 1u;
        ps.WriteU16(c.S1 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
        goto L_Exit;
    L_801A6EBC:
        c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
        if (c.V0 != 0u)
        {
            c.V1 = 0xFFFF0000u;
        }
        else
        {
            c.V1 = 0xFFFF0000u;
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            // On the first frame only, +0xC gets 0xFFFF2000, which is -0xE000 as a signed 32-bit
            // value.
            c.V1 = c.V1 | 0x2000u;
            ps.WriteU32(c.S1 + 0x0Cu, c.V1);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0 & 0xFFFFu));
        }
        c.RA = 0x801A6EE8u;
        func_801B066C(c, m);
        c.A0 = ps.ReadU32(c.S1 + 0x80u);
        c.A1 = c.S1;
        goto L_AnimateFrame;
    L_801A6EF4:
        c.A0 = ps.ReadU32(c.S1 + 0x80u);
        c.A1 = c.S1;
        c.RA = 0x801A6F00u;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 == 0u)
        {
            c.V0 = 1u;
            goto L_DestroySelf;
        }
        c.V0 = 1u;
        // Step machine on +0x2E. Step 0 sets +0x19=8 and +0x6C=0x80. Step 1 waits until +0x50
        // equals 5. Step 2 lowers +0x6C by 4 per frame. Steps 3 and above do nothing.
        c.V1 = ps.ReadU16(c.S1 + 0x2Eu);
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 8u;
                    goto L_FirstStep;
                }
                c.V0 = 8u;
                goto L_Exit;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0)
            {
                goto L_Exit;
            }
            goto L_FadeOut;
        L_FirstStep:
            ps.WriteU8(c.S1 + 0x19u, (byte)(c.V0 & 0xFFu));
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            c.V1 = 0x80u;
            ps.WriteU8(c.S1 + 0x6Cu, (byte)(c.V1 & 0xFFu));
            goto L_IncrementStep;
        }
        c.V1 = ps.ReadU16(c.S1 + 0x50u);
        c.V0 = 5u;
        if (c.V1 != c.V0)
        {
            goto L_Exit;
        }
        c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
    L_IncrementStep:
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0 & 0xFFFFu));
        goto L_Exit;
    L_FadeOut:
        c.V0 = ps.ReadU8(c.S1 + 0x6Cu);
        // Adding 0xFC in the byte subtracts 4 modulo 256, so 0x80 becomes 0x7C. Values below 4
        // wrap to near 0xFF.
        c.V0 = c.V0 + 0xFCu;
        ps.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0 & 0xFFu));
        goto L_Exit;
    L_801A6F90:
        c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
        long divProduct, sinProduct, cosProduct;
        if (c.V0 == 0u)
        {
            c.V0 = ps.ReadU8(c.S1 + 0x19u);
            c.V1 = ps.ReadU8(c.S1 + 0x88u);
            // First frame only. Mode byte +0x88: mode 1 with +0x89 >= 4 takes 3 from +0x89 and
            // 0x800 from the angle at +0x84. Mode 2 adds +0x89*192 to the angle. Other modes keep
            // the angle.
            c.V0 = c.V0 | 4u;
            ps.WriteU8(c.S1 + 0x19u, (byte)(c.V0 & 0xFFu));
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2u;
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x92490000u;
                    goto L_SpeedUpAngle;
                }
                c.A0 = 0x92490000u;
                goto L_ApplyAngle;
            }
            c.V0 = ps.ReadU8(c.S1 + 0x89u);
            c.V0 = (c.V0 < 4u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.A0 = 0x92490000u;
                goto L_ApplyAngle;
            }
            c.A0 = 0x92490000u;
            c.V0 = ps.ReadU8(c.S1 + 0x89u);
            c.V1 = ps.ReadU16(c.S1 + 0x84u);
            c.V0 = c.V0 + 0xFDu;
            c.V1 = c.V1 - 0x800u;
            ps.WriteU8(c.S1 + 0x89u, (byte)(c.V0 & 0xFFu));
            ps.WriteU16(c.S1 + 0x84u, (ushort)(c.V1 & 0xFFFFu));
            goto L_ApplyAngle;
        L_SpeedUpAngle:
            c.V0 = ps.ReadU8(c.S1 + 0x89u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = ps.ReadU16(c.S1 + 0x84u);
            c.V1 = c.V1 << 6;
            c.V0 = c.V0 + c.V1;
            ps.WriteU16(c.S1 + 0x84u, (ushort)(c.V0 & 0xFFFFu));
        L_ApplyAngle:
            c.V0 = ps.ReadU8(c.S1 + 0x89u);
            // 0x92492493 is a signed magic multiplier: (HI+x)>>4, minus the sign bit, is x/28
            // rounded toward zero. With +0x89=7, 7*320/28 = 80.
            c.A0 = c.A0 | 0x2493u;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 6;
            divProduct = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)divProduct;
            c.HI = (uint)(divProduct >> 32);
            c.V0 = ps.ReadU16(c.S1 + 0x84u);
            // The angle is kept to 12 bits, 0–0xFFF. The sign-extending read that follows is
            // therefore never negative.
            c.V0 = c.V0 & 0xFFFu;
            ps.WriteU16(c.S1 + 0x84u, (ushort)(c.V0 & 0xFFFFu));
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x84u);
            ps.WriteU16(c.S1 + 0x1Eu, (ushort)(c.V0 & 0xFFFFu));
            c.S0 = c.HI;
            c.S0 = c.S0 + c.V1;
            c.S0 = (uint)((int)c.S0 >> 4);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.S0 = c.S0 - c.V1;
            c.RA = 0x801A7064u;
            SoTN_main.rsin(c, m);
            // rsin and rcos are scaled so that 4096 is 1.0. X speed is speed*sin and Y speed is
            // -(speed*cos), with no shift, so the scale carries into +0x8 and +0xC.
            sinProduct = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)sinProduct;
            c.HI = (uint)(sinProduct >> 32);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 0x84u);
            c.V0 = c.LO;
            ps.WriteU32(c.S1 + 0x08u, c.V0);
            c.RA = 0x801A7078u;
            SoTN_main.rcos(c, m);
            cosProduct = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)cosProduct;
            c.HI = (uint)(cosProduct >> 32);
            c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.LO;
            c.V0 = 0u - c.V0;
            ps.WriteU32(c.S1 + 0x0Cu, c.V0);
        }
        c.V0 = ps.ReadU16(c.S1 + 0x50u);
        // From +0x50 >= 13 onward, both velocities lose a quarter per frame. Adding 3 before the
        // shift makes negative values round toward zero: 100 becomes 75, and -100 becomes -75.
        c.V0 = (c.V0 < 13u) ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V1 = ps.ReadU32(c.S1 + 0x08u);
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = ps.ReadU32(c.S1 + 0x0Cu);
            c.V0 = c.V1 - c.V0;
            ps.WriteU32(c.S1 + 0x08u, c.V0);
            if ((int)c.A0 >= 0)
            {
                c.V0 = c.A0;
            }
            else
            {
                c.V0 = c.A0;
                c.V0 = c.A0 + 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.A0 - c.V0;
            ps.WriteU32(c.S1 + 0x0Cu, c.V0);
        }
        c.RA = 0x801A70F0u;
        func_801B066C(c, m);
        c.A0 = ps.ReadU32(c.S1 + 0x80u);
        c.A1 = c.S1;
        goto L_AnimateFrame;
    L_801A70FC:
        c.V0 = ps.ReadU16(c.S1 + 0x2Eu);
        if (c.V0 != 0u)
        {
            c.V0 = 0x0Cu;
        }
        else
        {
            c.V0 = 0x0Cu;
            ps.WriteU8(c.S1 + 0x19u, (byte)(c.V0 & 0xFFu));
            c.V0 = 0x80u;
            ps.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0 & 0xFFu));
            c.RA = 0x801A711Cu;
            // Facing is random bit 0. The start angle is (rand & 0x1F)*16, from 0 to 496, and is
            // negated when facing is 1.
            Random_rnz1(c, m);
            c.V0 = c.V0 & 1u;
            ps.WriteU16(c.S1 + 0x14u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 0x801A7128u;
            Random_rnz1(c, m);
            c.V0 = c.V0 & 0x1Fu;
            c.V1 = c.V0 << 4;
            c.V0 = ps.ReadU16(c.S1 + 0x14u);
            c.S0 = c.V1;
            if (c.V0 == 0u)
            {
                ps.WriteU16(c.S1 + 0x1Eu, (ushort)(c.V1 & 0xFFFFu));
            }
            else
            {
                ps.WriteU16(c.S1 + 0x1Eu, (ushort)(c.V1 & 0xFFFFu));
                c.S0 = 0u - c.V1;
            }
            // Sign-extends the 16-bit angle so that a negated value such as -0x1F0 reaches rsin
            // and rcos as a negative number.
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A7154u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            // Initial velocity is 24 times the fixed-point sine, and minus 24 times the cosine.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            ps.WriteU32(c.S1 + 0x08u, c.V1);
            c.RA = 0x801A716Cu;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = 0u - c.V1;
            ps.WriteU32(c.S1 + 0x0Cu, c.V1);
            c.RA = 0x801A7184u;
            Random_rnz1(c, m);
            c.V0 = c.V0 << 4;
            c.V1 = ps.ReadU16(c.S1 + 0x2Eu);
            // Per-fragment acceleration at +0x8C is rand*16 + 0x4000.
            c.V0 = c.V0 + 0x4000u;
            ps.WriteU32(c.S1 + 0x8Cu, c.V0);
            c.V1 = c.V1 + 1u;
            ps.WriteU16(c.S1 + 0x2Eu, (ushort)(c.V1 & 0xFFFFu));
        }
        c.RA = 0x801A71A4u;
        func_801B066C(c, m);
        c.S0 = ps.ReadU16(c.S1 + 0x1Eu);
        c.V0 = ps.ReadU8(c.S1 + 0x6Cu);
        c.V1 = ps.ReadU16(c.S1 + 0x14u);
        // Adding 0xFF lowers +0x6C by 1 each frame, modulo 256.
        c.V0 = c.V0 + 0xFFu;
        if (c.V1 == 0u)
        {
            ps.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0 & 0xFFu));
        }
        else
        {
            ps.WriteU8(c.S1 + 0x6Cu, (byte)(c.V0 & 0xFFu));
            c.S0 = 0u - c.S0;
        }
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801A71D0u;
        SoTN_main.rsin(c, m);
        c.V1 = ps.ReadU32(c.S1 + 0x8Cu);
        long xProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)xProduct;
        c.HI = (uint)(xProduct >> 32);
        c.A0 = c.S0;
        c.V1 = ps.ReadU32(c.S1 + 0x08u);
        c.V0 = c.LO;
        // Each frame adds (accel*sin)>>12 to X velocity and (-accel*cos)>>12 to Y velocity. The
        // angle stays fixed, so the fragment curves along one direction.
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.S1 + 0x08u, c.V0);
        c.RA = 0x801A71F8u;
        SoTN_main.rcos(c, m);
        c.V1 = ps.ReadU32(c.S1 + 0x8Cu);
        c.V1 = 0u - c.V1;
        long yProduct = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)yProduct;
        c.HI = (uint)(yProduct >> 32);
        c.A1 = c.S1;
        c.A0 = ps.ReadU32(c.S1 + 0x80u);
        c.V1 = ps.ReadU32(c.S1 + 0x0Cu);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + c.V1;
        ps.WriteU32(c.S1 + 0x0Cu, c.V0);
    L_AnimateFrame:
        c.RA = 0x801A722Cu;
        RNZ1_AnimateEntity(c, m);
        // A zero result from AnimateEntity ends the animation and destroys this entity.
        if (c.V0 != 0u)
        {
            goto L_Exit;
        }
    L_DestroySelf:
        c.A0 = c.S1;
        c.RA = 0x801A723Cu;
        DestroyEntity_rnz1(c, m);
    L_Exit:
        c.RA = ps.ReadU32(c.SP + 0x18u);
        c.S1 = ps.ReadU32(c.SP + 0x14u);
        c.S0 = ps.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
    }
#endif
}
