/*
 * Each method operates on emulated MIPS registers held in CpuContext and on PSMemory, using one
 * register convention throughout. Arguments arrive in A0 to A2 and results leave in V0. Methods
 * that call others save RA and the S registers they use in a frame carved from SP, and restore
 * them before returning. Records are addressed by A0, and the per-frame handlers branch on a step
 * halfword at +0x2C; four of them run a step-0 setup that calls SetWeaponProperties in mode 0 and
 * then DestroyEntityWeapon with 1. Shared state lives at fixed addresses: the selector word at
 * 0x80180000-0x2A0C, reference halfwords near 0x80070000+0x33DA, the record pointer at
 * 0x80070000-0x3C48, and function pointers near 0x80040000 that are invoked through
 * Dispatcher.Call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>Recompiled functions from overlay w1_016.</summary>
public static class SoTN_w1_016
{
    /// <summary>
    /// Clears the record whose address is in A0. If bit 0x00800000 of its word at +0x34 is set, it
    /// first calls the function stored at 0x80040000-0x384C with the word at +0x64. It then writes
    /// 47 zero words (188 bytes) starting at the record. S0 carries the record address across that
    /// indirect call and is restored from the 24-byte frame, so callers see their own S0 again
    /// afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Opens a 24-byte frame: S0 is saved at SP+0x10 before it is reused, and RA at SP+0x14.
        c.SP = c.SP - 24u; mem.WriteU32( c.SP + 0x10u, c.S0 );
        c.S0 = c.A0;
        mem.WriteU32( c.SP + 0x14u, c.RA );
        // EntityWeaponAttack writes 0x08800000 to +0x34 once it holds a valid value in +0x64, so
        // records set up that way take this branch and pass +0x64 on before the wipe.
        c.V0 = mem.ReadU32( c.S0 + 0x34u );
        c.V1 = 0x00800000u;
        c.V0 = (c.V0 & c.V1);
        if (c.V0 == 0u) goto block_3;
        { c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x384Cu ); c.A0 = mem.ReadU32( c.S0 + 0x64u ); c.RA = 0x8017D644u; Dispatcher.Call(c, m, c.V0); }
        block_3:
        c.A0 = c.S0;
        c.A1 = 0x0000002Fu;
        c.V1 = 0u;
        block_7:
        Interrupts.Poll(c, m);
        // One word is zeroed per pass and V1 counts 1 to 47, so exactly 47 words at offsets 0
        // through 0xB8 are cleared; Interrupts.Poll runs on every pass.
        mem.WriteU32( c.A0, 0u );
        c.V1 = (c.V1 + 0x00000001u);
        c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
        if (c.V0 == 0u) goto block_8;
        c.A0 = (c.A0 + 0x00000004u);
        goto block_7;
        block_8:
        c.A0 = (c.A0 + 0x00000004u);
        c.RA = mem.ReadU32( c.SP + 0x14u );
        c.S0 = mem.ReadU32( c.SP + 0x10u );
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// Copies 384 halfwords from a source chosen by A0 into a buffer at 0x80070000-0x1234. The
    /// destination is offset by 768 bytes times the selector word at 0x80180000-0x2A0C. The whole
    /// buffer is then passed to SoTN_main.LoadImage. The source is the word at 0x80180000-0x2A14 +
    /// A0*4; when that word is zero, nothing is copied or passed on. Example: A0 = 1 with selector
    /// 1 reads the pointer at 0x80180000-0x2A10 and fills buffer bytes 768 to 1535.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        c.V1 = 0x80180000u; c.V1 = mem.ReadU32( c.V1 - 0x2A0Cu );
        // A0*4 indexes a table of 32-bit source pointers.
        c.A0 = (c.A0 << 2);
        mem.WriteU32( c.SP + 0x18u, c.RA );
        c.At = 0x80180000u; c.At = c.At + c.A0;
        c.A1 = mem.ReadU32( c.At - 0x2A14u );
        // V0 = selector*3, then shifted left 8, giving selector*768 bytes, which is exactly one
        // 384-halfword block.
        c.V0 = (c.V1 + (c.V1 << 1));
        c.V0 = (c.V0 << 8);
        c.V1 = 0x80070000u; c.V1 = c.V1 - 0x1234u;
        // A zero source pointer skips both the copy and the call; V1 is still computed at block_8
        // but is not used.
        if (c.A1 == 0u) goto block_8;
        c.V1 = (c.V0 + c.V1);
        c.A0 = 0u;
        block_4:
        Interrupts.Poll(c, m);
        // Each pass reads a halfword, advances the source, counts, and stores at the destination;
        // the loop stops after the 384th store.
        c.V0 = mem.ReadU16( c.A1 );
        c.A1 = (c.A1 + 0x00000002u);
        c.A0 = (c.A0 + 0x00000001u);
        mem.WriteU16( c.V1, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
        if (c.V0 == 0u) goto block_5;
        c.V1 = (c.V1 + 0x00000002u);
        goto block_4;
        block_5:
        c.V1 = (c.V1 + 0x00000002u);
        // Four halfwords (0, 0xF1, 0x100 and 3) are built at SP+0x10 to SP+0x16, and their address
        // is passed in A0. A1 gets the buffer base rather than the offset block. 0x100 times 3 is
        // 768 halfwords, the size of two 384-halfword blocks, so both selector blocks go out
        // together.
        c.V0 = 0x00000100u;
        mem.WriteU16( c.SP + 0x14u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000003u;
        mem.WriteU16( c.SP + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x000000F1u;
        c.A0 = c.SP + 0x10u;
        c.A1 = 0x80070000u; c.A1 = c.A1 - 0x1234u;
        mem.WriteU16( c.SP + 0x10u, (ushort)0 );
        mem.WriteU16( c.SP + 0x12u, (ushort)((c.V0) & 0xFFFF) );
        c.RA = 0x8017D700u;
        SoTN_main.LoadImage(c, m);
        goto block_9;
        block_8:
        c.V1 = (c.V0 + c.V1);
        block_9:
        c.RA = mem.ReadU32( c.SP + 0x18u );
        c.SP = c.SP + 0x20u;
    }

    /// <summary>
    /// Stores A0 into the structure whose address is the word at 0x80040000-0x3878. The offset is
    /// +0x48 when the selector word at 0x80180000-0x2A0C is nonzero and +0x40 when it is zero. No
    /// frame is built because nothing is called.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80040000u; c.V1 = mem.ReadU32( c.V1 - 0x3878u );
        c.V0 = 0x80180000u; c.V0 = mem.ReadU32( c.V0 - 0x2A0Cu );
        if (c.V0 == 0u) goto block_3;
        // The two additions give 0x40 + 8 = 0x48 on the nonzero-selector path.
        c.V1 = (c.V1 + 0x00000040u);
        c.V1 = (c.V1 + 0x00000008u);
        mem.WriteU32( c.V1, c.A0 );
        return;
        block_3:
        c.V1 = (c.V1 + 0x00000040u);
        mem.WriteU32( c.V1, c.A0 );
    }

    /// <summary>
    /// Stores A0 into the same structure as SetSpriteBank1, four bytes higher: +0x4C when the
    /// selector is nonzero, +0x44 when it is zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80040000u; c.V1 = mem.ReadU32( c.V1 - 0x3878u );
        c.V0 = 0x80180000u; c.V0 = mem.ReadU32( c.V0 - 0x2A0Cu );
        if (c.V0 == 0u) goto block_3;
        c.V1 = (c.V1 + 0x00000044u);
        c.V1 = (c.V1 + 0x00000008u);
        mem.WriteU32( c.V1, c.A0 );
        return;
        block_3:
        c.V1 = (c.V1 + 0x00000044u);
        mem.WriteU32( c.V1, c.A0 );
    }

    /// <summary>
    /// Writes the low byte of A0 to +0xAC of the record whose address is held at 0x80070000-0x3C48,
    /// then clears its halfwords at +0x50 and +0x52. The pointer word is loaded again after the
    /// byte store.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V0 = 0x80070000u; c.V0 = mem.ReadU32( c.V0 - 0x3C48u );
        mem.WriteU8( c.V0 + 0xACu, (byte)(c.A0) );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU32( c.V0 - 0x3C48u );
        mem.WriteU16( c.V0 + 0x52u, (ushort)0 );
        mem.WriteU16( c.V0 + 0x50u, (ushort)0 );
    }

    /// <summary>
    /// Moves the word at +8 of the record at 0x80070000-0x3C48 toward zero by A0, without letting
    /// it cross zero. Example: 0x3000 with A0 = 0x1000 becomes 0x2000. 0x800 would become -0x800
    /// and is stored as 0, and -0x800 would become 0x800 and is also stored as 0. A current value
    /// of exactly 0 takes the nonnegative path, so it stays 0 for any nonnegative A0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateX_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000u; c.V1 = mem.ReadU32( c.V1 - 0x3C48u );
        c.V0 = mem.ReadU32( c.V1 + 0x8u );
        // The sign of the current value picks subtraction (nonnegative) or addition (negative).
        if ((int)c.V0 < 0) goto block_3;
        c.V0 = (uint)((int)c.V0 - (int)(c.A0));
        if ((int)c.V0 < 0) goto block_5;
        mem.WriteU32( c.V1 + 0x8u, c.V0 );
        return;
        // An overshooting result is stored and then overwritten with 0, so only the clamp remains.
        block_5:
        mem.WriteU32( c.V1 + 0x8u, c.V0 );
        mem.WriteU32( c.V1 + 0x8u, 0u );
        return;
        block_3:
        c.V0 = (c.A0 + c.V0);
        if ((int)c.V0 > 0) goto block_8;
        mem.WriteU32( c.V1 + 0x8u, c.V0 );
        return;
        block_8:
        mem.WriteU32( c.V1 + 0x8u, c.V0 );
        mem.WriteU32( c.V1 + 0x8u, 0u );
    }

    /// <summary>
    /// Applies the same move-toward-zero clamp as DecelerateX, but to the word at +0xC of the
    /// record at 0x80070000-0x3C48.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DecelerateY_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x80070000u; c.V1 = mem.ReadU32( c.V1 - 0x3C48u );
        c.V0 = mem.ReadU32( c.V1 + 0xCu );
        if ((int)c.V0 < 0) goto block_3;
        c.V0 = (uint)((int)c.V0 - (int)(c.A0));
        if ((int)c.V0 < 0) goto block_5;
        mem.WriteU32( c.V1 + 0xCu, c.V0 );
        return;
        block_5:
        mem.WriteU32( c.V1 + 0xCu, c.V0 );
        mem.WriteU32( c.V1 + 0xCu, 0u );
        return;
        block_3:
        c.V0 = (c.A0 + c.V0);
        if ((int)c.V0 > 0) goto block_8;
        mem.WriteU32( c.V1 + 0xCu, c.V0 );
        return;
        block_8:
        mem.WriteU32( c.V1 + 0xCu, c.V0 );
        mem.WriteU32( c.V1 + 0xCu, 0u );
    }

    /// <summary>
    /// Stores A0 at +8 of the record at 0x80070000-0x3C48, negated when that record's halfword at
    /// +0x14 equals 1. Example: A0 = 0x18000 with +0x14 = 1 stores 0xFFFE8000 (-0x18000). Any other
    /// +0x14 value stores A0 unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.A1 = 0x80070000u; c.A1 = mem.ReadU32( c.A1 - 0x3C48u );
        c.V1 = mem.ReadU16( c.A1 + 0x14u );
        c.V0 = 0x00000001u;
        if (c.V1 != c.V0) goto block_3;
        c.A0 = (0u - c.A0);
        block_3:
        mem.WriteU32( c.A1 + 0x8u, c.A0 );
    }

    /// <summary>
    /// A0 = 0 always wipes the record at 0x80070000+0x3F98 with DestroyEntity. A0 = 1 wipes it only
    /// when the halfword at 0x80070000+0x2F68 is nonzero, and then clears that halfword. Any other
    /// A0 only builds and drops the frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u; mem.WriteU32( c.SP + 0x10u, c.S0 );
        c.S0 = c.A0;
        // RA is saved on both paths before any call is made.
        if (c.S0 != 0u) goto block_1;
        mem.WriteU32( c.SP + 0x14u, c.RA );
        c.A0 = 0x80070000u; c.A0 = c.A0 + 0x3F98u;
        c.RA = 0x8017D864u;
        DestroyEntity_w1_016(c, m);
        goto block_2;
        block_1:
        mem.WriteU32( c.SP + 0x14u, c.RA );
        block_2:
        c.V0 = 0x00000001u;
        // S0 still holds the original A0 here because DestroyEntity restores S0. After the A0 = 0
        // path it is 0, so this second test does not also fire.
        if (c.S0 != c.V0) goto block_4;
        // S0 is repointed at the flag so it can be cleared once the wipe returns.
        c.S0 = 0x80070000u; c.S0 = c.S0 + 0x2F68u;
        c.V0 = mem.ReadU16( c.S0 );
        if (c.V0 == 0u) goto block_4;
        c.A0 = 0x80070000u; c.A0 = c.A0 + 0x3F98u;
        c.RA = 0x8017D898u;
        DestroyEntity_w1_016(c, m);
        mem.WriteU16( c.S0, (ushort)0 );
        block_4:
        c.RA = mem.ReadU32( c.SP + 0x14u );
        c.S0 = mem.ReadU32( c.SP + 0x10u );
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// A0 is the record and A1 a mode. It calls the function stored at 0x80040000-0x3830 with the
    /// selector word, a stack buffer at SP+0x10 and the signed halfword at record+0xAE. It then
    /// copies fields from that buffer into the record. On every path, +0x3C equal to 4 forces +0x40
    /// to 0xFF, and V0 ends as 0xFF.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 88-byte frame holds the buffer from SP+0x10 up to the saved S0 at SP+0x48, S1 at
        // SP+0x4C and RA at SP+0x50.
        c.SP = c.SP - 88u;
        mem.WriteU32( c.SP + 0x48u, c.S0 );
        c.S0 = c.A0;
        c.A0 = 0x80180000u; c.A0 = mem.ReadU32( c.A0 - 0x2A0Cu );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3830u );
        mem.WriteU32( c.SP + 0x4Cu, c.S1 );
        c.S1 = c.A1;
        mem.WriteU32( c.SP + 0x50u, c.RA );
        c.A2 = (uint)(short)mem.ReadU16( c.S0 + 0xAEu );
        c.A1 = c.SP + 0x10u;
        c.RA = 0x8017D8E4u;
        Dispatcher.Call(c, m, c.V0);
        // Mode dispatch uses signed compares: negative skips, 0 or 1 does the full copy, 2 copies
        // a single field, and anything else skips.
        if ((int)c.S1 < 0) goto block_13;
        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        if (c.V0 != 0u) goto block_7;
        c.V0 = 0x00000002u;
        if (c.S1 != c.V0) goto block_13;
        goto block_4;
        block_7:
        c.V0 = mem.ReadU16( c.SP + 0x18u );
        mem.WriteU16( c.S0 + 0x40u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.SP + 0x1Cu );
        mem.WriteU16( c.S0 + 0x42u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.SP + 0x38u );
        mem.WriteU16( c.S0 + 0x3Cu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU8( c.SP + 0x2Au );
        mem.WriteU8( c.S0 + 0x49u, (byte)(c.V0) );
        c.V0 = mem.ReadU16( c.SP + 0x36u );
        mem.WriteU16( c.S0 + 0x58u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.SP + 0x3Au );
        mem.WriteU16( c.S0 + 0x6Au, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.SP + 0x40u );
        mem.WriteU16( c.S0 + 0x32u, (ushort)((c.V0) & 0xFFFF) );
        // The follow-up call through 0x80040000-0x37FC runs only after the full copy, with the
        // record in A0.
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x37FCu );
        c.A0 = c.S0;
        c.RA = 0x8017D96Cu;
        Dispatcher.Call(c, m, c.V0);
        goto block_13;
        block_4:
        c.V0 = mem.ReadU16( c.SP + 0x18u );
        mem.WriteU16( c.S0 + 0x40u, (ushort)((c.V0) & 0xFFFF) );
        block_13:
        c.V1 = mem.ReadU16( c.S0 + 0x3Cu );
        c.V0 = 0x00000004u;
        if (c.V1 != c.V0) goto block_16;
        mem.WriteU16( c.S0 + 0x40u, (ushort)0xFF );
        block_16:
        c.V0 = 0x000000FFu;
        c.RA = mem.ReadU32( c.SP + 0x50u );
        c.S1 = mem.ReadU32( c.SP + 0x4Cu );
        c.S0 = mem.ReadU32( c.SP + 0x48u );
        c.SP = c.SP + 0x58u;
    }

    /// <summary>
    /// Per-frame handler keyed by the step halfword at +0x2C. Step 0 sets the record up and stores
    /// the result of the function at 0x80040000-0x3848 into +0x64. It fills the 52-byte slot at
    /// 0x80080000+0x6FEC + 52 times that value, then advances to step 1. Step 1 grows the radius
    /// and turns the angle. Every surviving frame then places the record at the slot's stored
    /// position plus a rotated radius. A result of -1 destroys the record at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 40u; mem.WriteU32( c.SP + 0x20u, c.S2 );
        c.S2 = c.A0;
        mem.WriteU32( c.SP + 0x24u, c.RA );
        mem.WriteU32( c.SP + 0x1Cu, c.S1 );
        mem.WriteU32( c.SP + 0x18u, c.S0 );
        // Step 0 goes to block_4, step 1 to block_6, and any other step goes straight to the
        // positioning at block_81.
        c.V1 = mem.ReadU16( c.S2 + 0x2Cu );
        if (c.V1 == 0u) goto block_4;
        c.V0 = 0x00000001u;
        if (c.V1 != c.V0) goto block_81;
        goto block_6;
        block_4:
        c.V0 = 0x00000001u;
        // The routine at 0x8017D710 is called with 0x80180000-0x2FC0; the same call opens the
        // step-0 setup of three more handlers in this class.
        c.A0 = 0x80180000u; c.A0 = c.A0 - 0x2FC0u;
        c.RA = 0x8017D9F4u;
        Dispatcher.Call(c, m, 0x8017D710u);
        // The selector word chooses the values: 0 gives +0x16 = 0x11A, while nonzero gives 0x132
        // and raises +0x5A from 100 to 0x66 and +0x54 from 0x8010 to 0x8012.
        c.V1 = 0x80180000u; c.V1 = mem.ReadU32( c.V1 - 0x2A0Cu );
        c.V0 = 0xFFFF8010u;
        mem.WriteU16( c.S2 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000064u;
        mem.WriteU16( c.S2 + 0x5Au, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x0000011Au;
        if (c.V1 == 0u) goto block_44;
        // On this path the store of 0x11A is immediately replaced by 0x132.
        mem.WriteU16( c.S2 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000132u;
        mem.WriteU16( c.S2 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S2 + 0x54u );
        c.V1 = 0x00000066u;
        mem.WriteU16( c.S2 + 0x5Au, (ushort)((c.V1) & 0xFFFF) );
        c.V0 = (c.V0 + 2u);
        mem.WriteU16( c.S2 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        goto block_45;
        block_44:
        mem.WriteU16( c.S2 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        block_45:
        c.V0 = 0x0000000Eu;
        mem.WriteU16( c.S2 + 0x56u, (ushort)((c.V0) & 0xFFFF) );
        // +0x14 is copied from the halfword at 0x80070000+0x33EC, and +0x24 becomes the halfword
        // at 0x80070000+0x33FC minus 2. Later steps read +0x14 as a zero/nonzero flag that flips X
        // offsets and signs.
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33ECu );
        c.A0 = 0x00000001u;
        mem.WriteU16( c.S2 + 0x14u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33FCu );
        c.V1 = 0x00000004u;
        mem.WriteU8( c.S2 + 0x19u, (byte)(c.V1) );
        c.V0 = (c.V0 - 2u);
        mem.WriteU16( c.S2 + 0x24u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3848u );
        c.A1 = 0x00000001u;
        c.RA = 0x8017DA78u;
        Dispatcher.Call(c, m, c.V0);
        // The call result is sign-extended from 16 bits, so any value whose low half is 0xFFFF
        // counts as -1.
        c.V0 = (uint)((int)(c.V0 << 16) >> 16);
        c.V1 = 0xFFFFFFFFu;
        if (c.V0 != c.V1) goto block_51;
        // On -1 the value is still stored in +0x64 and DestroyEntity clears the record; the jump
        // to block_107 skips the rest of the setup and the positioning.
        mem.WriteU32( c.S2 + 0x64u, c.V0 );
        c.A0 = c.S2;
        c.RA = 0x8017DA94u;
        DestroyEntity_w1_016(c, m);
        goto block_107;
        block_51:
        mem.WriteU32( c.S2 + 0x64u, c.V0 );
        c.V1 = mem.ReadU32( c.S2 + 0x64u );
        c.V0 = 0x08800000u;
        // 0x08800000 includes bit 0x00800000, so a later DestroyEntity of this record calls the
        // function at 0x80040000-0x384C with +0x64.
        mem.WriteU32( c.S2 + 0x34u, c.V0 );
        // Slot address: the shifts compute the value times 3, 12, 13 and then 52, added to
        // 0x80080000+0x6FEC. Example: value 2 gives 0x80086FEC + 104 = 0x80087054.
        c.V0 = (c.V1 + (c.V1 << 1));
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V1 = 0x80080000u; c.V1 = c.V1 + 0x6FECu;
        c.S1 = (c.V0 + c.V1);
        c.V0 = 0x00000008u;
        // The slot captures the record's words at +0 and +4 and halfwords at +2 and +6 before the
        // record's position is recomputed below, so it holds the position the record had on entry.
        mem.WriteU16( c.S1 + 0x32u, (ushort)((c.V0) & 0xFFFF) );
        mem.WriteU16( c.S1 + 0x26u, (ushort)0 );
        c.V0 = mem.ReadU32( c.S2 + 0x4u );
        mem.WriteU32( c.S1 + 0x14u, c.V0 );
        c.V0 = mem.ReadU32( c.S2 + 0x0u );
        mem.WriteU32( c.S1 + 0x10u, c.V0 );
        c.V0 = mem.ReadU16( c.S2 + 0x2u );
        // Slot +0x18 is 0x00038000 when +0x14 is 0 and 0xFFFC8000 (-0x38000) otherwise; on the
        // zero path the 0xFFFC0000 loaded into V0 is never stored.
        c.V1 = 0x00030000u;
        mem.WriteU16( c.S1 + 0x8u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S2 + 0x6u );
        c.V1 = c.V1 | 0x00008000u;
        mem.WriteU32( c.S1 + 0x18u, c.V1 );
        mem.WriteU16( c.S1 + 0xAu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S2 + 0x14u );
        if (c.V0 != 0u) goto block_60;
        c.V0 = 0xFFFC0000u;
        goto block_61;
        block_60:
        c.V0 = 0xFFFC0000u;
        c.V0 = (c.V0 | 0x00008000u);
        mem.WriteU32( c.S1 + 0x18u, c.V0 );
        block_61:
        c.V1 = mem.ReadU16( c.S2 + 0x14u );
        // Angle +0x80 and angle step +0x82 are set by +0x14: 0 gives 0x800 and -0x100 (0xFF00),
        // while nonzero gives 0x800 + 0x800 = 0x1000 and +0x100.
        c.V0 = 0xFFFFFF00u;
        mem.WriteU16( c.S2 + 0x82u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000800u;
        if (c.V1 == 0u) goto block_63;
        mem.WriteU16( c.S2 + 0x80u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S2 + 0x82u );
        c.V1 = mem.ReadU16( c.S2 + 0x80u );
        c.V0 = (0u - c.V0);
        c.V1 = (c.V1 + 0x00000800u);
        mem.WriteU16( c.S2 + 0x82u, (ushort)((c.V0) & 0xFFFF) );
        mem.WriteU16( c.S2 + 0x80u, (ushort)((c.V1) & 0xFFFF) );
        goto block_64;
        block_63:
        mem.WriteU16( c.S2 + 0x80u, (ushort)((c.V0) & 0xFFFF) );
        block_64:
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33DEu );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33EAu );
        c.A0 = (c.V1 + c.V0);
        c.V0 = (c.A0 - 8u);
        mem.WriteU16( c.S2 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x3404u );
        c.V0 = 0x00000002u;
        if (c.V1 == c.V0) goto block_70;
        c.V0 = (c.A0 - 14u);
        mem.WriteU16( c.S2 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        block_70:
        c.V0 = mem.ReadU16( c.S2 + 0x14u );
        if (c.V0 != 0u) goto block_72;
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33DAu );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33E8u );
        c.V0 = (c.V0 + c.V1);
        goto block_75;
        block_72:
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33DAu );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33E8u );
        c.V0 = (c.V0 - c.V1);
        block_75:
        mem.WriteU16( c.S2 + 0x2u, (ushort)((c.V0) & 0xFFFF) );
        // This setup tail recurs in three other handlers with different values:
        // SetWeaponProperties in mode 0, then DestroyEntityWeapon with 1, then bytes +0x46 and
        // +0x47 set. Next comes the function at 0x80040000-0x3824 with an id (0x69E here), then 4
        // written to 0x80070000+0x2F14, and finally the step advances.
        c.A0 = c.S2;
        c.A1 = 0x00000000u;
        c.RA = 0x8017DBD8u;
        SetWeaponProperties_w1_016(c, m);
        c.A0 = 0x00000001u;
        c.RA = 0x8017DBE0u;
        DestroyEntityWeapon_w1_016(c, m);
        c.V0 = 0x00000004u;
        mem.WriteU8( c.S2 + 0x46u, (byte)(c.V0) );
        mem.WriteU8( c.S2 + 0x47u, (byte)(c.V0) );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3824u );
        c.A0 = 0x0000069Eu;
        c.RA = 0x8017DC00u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x00000004u;
        c.At = 0x80070000u; mem.WriteU16( c.At + 0x2F14u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S2 + 0x2Cu );
        c.V0 = (c.V0 + 1u);
        mem.WriteU16( c.S2 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        // After setup the same frame still runs the positioning at block_81, using the new +0x64
        // and angle.
        goto block_81;
        block_6:
        c.V0 = (uint)(short)mem.ReadU16( c.S2 + 0x7Eu );
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 448 ? 1 : 0);
        if (c.V0 == 0u) goto block_82;
        c.V0 = (c.V1 + 8u);
        mem.WriteU16( c.S2 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        goto block_83;
        block_82:
        c.V0 = (c.V1 + 8u);
        block_83:
        c.V1 = mem.ReadU32( c.S2 + 0x64u );
        // A0 = |angle step| (sign-extended, negated if negative) and A1 = the raw step. +0x1E
        // accumulates the magnitude and angle +0x80 accumulates the signed step, both wrapping at
        // 16 bits.
        c.A0 = (uint)(short)mem.ReadU16( c.S2 + 0x82u );
        c.A1 = mem.ReadU16( c.S2 + 0x82u );
        c.V0 = (c.V1 + (c.V1 << 1));
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V1 = 0x80080000u; c.V1 = c.V1 + 0x6FECu;
        c.S1 = (c.V0 + c.V1);
        if ((int)c.A0 >= 0) goto block_84;
        c.A0 = (0u - c.A0);
        block_84:
        c.V0 = mem.ReadU16( c.S2 + 0x1Eu );
        c.V1 = mem.ReadU16( c.S2 + 0x80u );
        c.V0 = (c.V0 + c.A0);
        c.V1 = (c.V1 + c.A1);
        mem.WriteU16( c.S2 + 0x1Eu, (ushort)((c.V0) & 0xFFFF) );
        mem.WriteU16( c.S2 + 0x80u, (ushort)((c.V1) & 0xFFFF) );
        // The halfword at +0x12 lies inside the word at +0x10, so +8 is stored there before that
        // word is read, advanced by slot +0x18 and written back. The updated +0x12 and +0x16
        // halves are then copied back to +8 and +0xA.
        c.V0 = mem.ReadU16( c.S1 + 0x8u );
        c.A0 = mem.ReadU16( c.S1 + 0xAu );
        c.V1 = mem.ReadU32( c.S1 + 0x18u );
        mem.WriteU16( c.S1 + 0x12u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU32( c.S1 + 0x10u );
        mem.WriteU16( c.S1 + 0x16u, (ushort)((c.A0) & 0xFFFF) );
        c.V0 = (c.V0 + c.V1);
        mem.WriteU32( c.S1 + 0x10u, c.V0 );
        c.V0 = mem.ReadU16( c.S1 + 0x16u );
        c.V1 = mem.ReadU16( c.S1 + 0x12u );
        mem.WriteU16( c.S1 + 0xAu, (ushort)((c.V0) & 0xFFFF) );
        mem.WriteU16( c.S1 + 0x8u, (ushort)((c.V1) & 0xFFFF) );
        block_81:
        c.V1 = mem.ReadU32( c.S2 + 0x64u );
        c.S0 = (uint)(short)mem.ReadU16( c.S2 + 0x80u );
        c.V0 = (c.V1 + (c.V1 << 1));
        c.V0 = (c.V0 << 2);
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 << 2);
        c.V1 = 0x80080000u; c.V1 = c.V1 + 0x6FECu;
        c.S1 = (c.V0 + c.V1);
        c.A0 = c.S0;
        c.RA = 0x8017DCECu;
        SoTN_main.rcos(c, m);
        c.V1 = (uint)(short)mem.ReadU16( c.S2 + 0x7Eu );
        c.LO = (uint)((int)c.V0 * (int)c.V1);
        c.HI = (uint)(((long)((int)c.V0) * (int)c.V1) >> 32);
        c.A0 = c.S0;
        c.S0 = c.LO;
        c.RA = 0x8017DD08u;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)mem.ReadU16( c.S2 + 0x7Eu );
        c.V0 = (0u - c.V0);
        c.LO = (uint)((int)c.V0 * (int)c.V1);
        c.HI = (uint)(((long)((int)c.V0) * (int)c.V1) >> 32);
        c.V0 = mem.ReadU32( c.S1 + 0x10u );
        c.V1 = mem.ReadU16( c.S2 + 0x7Cu );
        c.S0 = (c.S0 + c.V0);
        // Bit 0 of the frame counter +0x7C decides the extra call, so it runs on every other
        // frame.
        c.V1 = (c.V1 & 0x00000001u);
        mem.WriteU32( c.S2 + 0x0u, c.S0 );
        c.A0 = mem.ReadU32( c.S1 + 0x14u );
        c.V0 = c.LO;
        c.V0 = (c.V0 + c.A0);
        if (c.V1 == 0u) goto block_105;
        mem.WriteU32( c.S2 + 0x4u, c.V0 );
        // Calls the function at 0x80040000-0x380C with the record, A1 = ((selector+1) << 12) |
        // 0x3A and A2 = 0; selector 0 gives 0x103A and selector 1 gives 0x203A.
        c.A0 = c.S2;
        c.A2 = 0u;
        c.A1 = 0x80180000u; c.A1 = mem.ReadU32( c.A1 - 0x2A0Cu );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x380Cu );
        c.A1 = (c.A1 + 1u);
        c.A1 = (c.A1 << 12);
        c.A1 = (c.A1 | 0x0000003Au);
        c.RA = 0x8017DD64u;
        Dispatcher.Call(c, m, c.V0);
        goto block_106;
        block_105:
        mem.WriteU32( c.S2 + 0x4u, c.V0 );
        block_106:
        c.V0 = mem.ReadU16( c.S2 + 0x7Cu );
        c.V0 = (c.V0 + 1u);
        mem.WriteU16( c.S2 + 0x7Cu, (ushort)((c.V0) & 0xFFFF) );
        block_107:
        c.RA = mem.ReadU32( c.SP + 0x24u );
        c.S2 = mem.ReadU32( c.SP + 0x20u );
        c.S1 = mem.ReadU32( c.SP + 0x1Cu );
        c.S0 = mem.ReadU32( c.SP + 0x18u );
        c.SP = c.SP + 0x28u;
    }

    /// <summary>
    /// On its first call (step 0) it copies +0x54, +0x56, +0x14, +0x16, +0x5A and +0x1E from the
    /// record whose address is in +0x8C. It also sets a 22-frame countdown in +0x7C, byte +0x6C to
    /// 0x80 and the step to 1. Each call, the first included, decrements the countdown and destroys
    /// the record when it reaches 0. Otherwise it lowers +0x6C by 8 while that byte is at least 48.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A2 = c.A0;
        mem.WriteU32( c.SP + 0x10u, c.RA );
        // A2 holds the record for the whole function; no S register is saved.
        c.V0 = mem.ReadU16( c.A2 + 0x2Cu );
        if (c.V0 != 0u) goto block_3;
        c.V0 = mem.ReadU32( c.A2 + 0x8Cu );
        c.V1 = mem.ReadU32( c.A2 + 0x8Cu );
        // A0 holds the step (0 here) and is stored back to +0x2C as 1.
        c.A0 = mem.ReadU16( c.A2 + 0x2Cu );
        c.V0 = mem.ReadU16( c.V0 + 0x54u );
        mem.WriteU16( c.A2 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.V1 + 0x56u );
        c.V1 = mem.ReadU32( c.A2 + 0x8Cu );
        mem.WriteU16( c.A2 + 0x56u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.V1 + 0x14u );
        mem.WriteU16( c.A2 + 0x14u, (ushort)((c.V0) & 0xFFFF) );
        // +0x24 becomes the halfword at 0x80070000+0x33FC minus 4, and +0x34 becomes 0x08000000.
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33FCu );
        c.V0 = 0x08000000u;
        mem.WriteU32( c.A2 + 0x34u, c.V0 );
        c.V0 = mem.ReadU32( c.A2 + 0x8Cu );
        c.V1 = (c.V1 - 4u);
        mem.WriteU16( c.A2 + 0x24u, (ushort)((c.V1) & 0xFFFF) );
        c.V1 = mem.ReadU16( c.V0 + 0x16u );
        c.V0 = mem.ReadU32( c.A2 + 0x8Cu );
        c.A0 = (c.A0 + 1u);
        mem.WriteU16( c.A2 + 0x16u, (ushort)((c.V1) & 0xFFFF) );
        c.A1 = mem.ReadU16( c.V0 + 0x5Au );
        c.V1 = mem.ReadU32( c.A2 + 0x8Cu );
        c.V0 = 0x00000016u;
        mem.WriteU16( c.A2 + 0x7Cu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x0000000Cu;
        mem.WriteU8( c.A2 + 0x19u, (byte)(c.V0) );
        c.V0 = 0x00000010u;
        mem.WriteU8( c.A2 + 0x18u, (byte)(c.V0) );
        mem.WriteU16( c.A2 + 0x5Au, (ushort)((c.A1) & 0xFFFF) );
        c.V1 = mem.ReadU16( c.V1 + 0x1Eu );
        c.V0 = 0x00000080u;
        mem.WriteU8( c.A2 + 0x6Cu, (byte)(c.V0) );
        mem.WriteU16( c.A2 + 0x2Cu, (ushort)((c.A0) & 0xFFFF) );
        mem.WriteU16( c.A2 + 0x1Eu, (ushort)((c.V1) & 0xFFFF) );
        block_3:
        c.V0 = mem.ReadU16( c.A2 + 0x7Cu );
        c.V0 = (c.V0 - 1u);
        mem.WriteU16( c.A2 + 0x7Cu, (ushort)((c.V0) & 0xFFFF) );
        // Only the low 16 bits are tested, matching the halfword; a record entering a later step
        // with +0x7C already 0 wraps to 0xFFFF instead of being destroyed.
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto block_9;
        c.A0 = c.A2;
        c.RA = 0x8017DE64u;
        DestroyEntity_w1_016(c, m);
        goto block_13;
        block_9:
        c.V0 = mem.ReadU8( c.A2 + 0x6Cu );
        c.V0 = (uint)(c.V0 < 48u ? 1 : 0);
        if (c.V0 != 0u) goto block_13;
        c.V0 = mem.ReadU8( c.A2 + 0x6Cu );
        c.V0 = (c.V0 + 248u);
        mem.WriteU8( c.A2 + 0x6Cu, (byte)(c.V0) );
        block_13:
        c.RA = mem.ReadU32( c.SP + 0x10u );
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Step 0 sets the record up 20 units beyond the reference X. Step 1 moves it with velocity =
    /// magnitude +0x80 times (cos, -sin) of angle +0x7C, which turns by +0x7E each frame. S2 is
    /// fixed at entry from bits 0x7F00 of +0x30. It adds one extra call in setup and one extra call
    /// to 0x80040000-0x380C on every step-1 frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 48u; mem.WriteU32( c.SP + 0x24u, c.S1 );
        c.S1 = c.A0;
        mem.WriteU32( c.SP + 0x2Cu, c.RA );
        mem.WriteU32( c.SP + 0x28u, c.S2 );
        mem.WriteU32( c.SP + 0x20u, c.S0 );
        // S2 = 1 when any bit of 0x7F00 is set in the halfword at +0x30, else 0; it is computed
        // before the step test so both setup and movement use it.
        c.V0 = mem.ReadU16( c.S1 + 0x30u );
        c.V1 = mem.ReadU16( c.S1 + 0x2Cu );
        c.V0 = (c.V0 & 0x00007F00u);
        c.V0 = (uint)(0u < c.V0 ? 1 : 0);
        // Step 0 runs setup, step 1 runs movement, and any other step returns.
        if (c.V1 == 0u) goto block_4;
        c.S2 = c.V0;
        c.V0 = 0x00000001u;
        if (c.V1 != c.V0) goto block_88;
        goto block_6;
        block_4:
        c.S2 = c.V0;
        c.A0 = 0x80180000u; c.A0 = c.A0 - 0x2FC0u;
        c.RA = 0x8017DEF4u;
        Dispatcher.Call(c, m, 0x8017D710u);
        c.V1 = 0x80180000u; c.V1 = mem.ReadU32( c.V1 - 0x2A0Cu );
        c.V0 = 0xFFFF8010u;
        mem.WriteU16( c.S1 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000064u;
        mem.WriteU16( c.S1 + 0x5Au, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x0000011Au;
        if (c.V1 == 0u) goto block_43;
        mem.WriteU16( c.S1 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000132u;
        mem.WriteU16( c.S1 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S1 + 0x54u );
        c.V1 = 0x00000066u;
        mem.WriteU16( c.S1 + 0x5Au, (ushort)((c.V1) & 0xFFFF) );
        c.V0 = (c.V0 + 2u);
        mem.WriteU16( c.S1 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        goto block_44;
        block_43:
        mem.WriteU16( c.S1 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        block_44:
        c.V0 = 0x0000000Fu;
        mem.WriteU16( c.S1 + 0x56u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33ECu );
        mem.WriteU16( c.S1 + 0x14u, (ushort)((c.V0) & 0xFFFF) );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33FCu );
        c.V0 = 0x0C000000u;
        mem.WriteU32( c.S1 + 0x34u, c.V0 );
        c.V0 = 0x00000004u;
        mem.WriteU8( c.S1 + 0x19u, (byte)(c.V0) );
        c.V1 = (c.V1 - 2u);
        mem.WriteU16( c.S1 + 0x24u, (ushort)((c.V1) & 0xFFFF) );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33DEu );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33EAu );
        c.A0 = (c.V1 + c.V0);
        mem.WriteU16( c.S1 + 0x6u, (ushort)((c.A0) & 0xFFFF) );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x3404u );
        c.V0 = 0x00000002u;
        if (c.V1 == c.V0) goto block_50;
        c.V0 = (c.A0 - 8u);
        mem.WriteU16( c.S1 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        block_50:
        c.V0 = mem.ReadU16( c.S1 + 0x14u );
        if (c.V0 == 0u) goto block_52;
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33DAu );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33E8u );
        c.V0 = (c.V0 - c.V1);
        c.V0 = (c.V0 - 20u);
        goto block_55;
        block_52:
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33DAu );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33E8u );
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 20u);
        block_55:
        mem.WriteU16( c.S1 + 0x2u, (ushort)((c.V0) & 0xFFFF) );
        c.A0 = c.S1;
        c.A1 = 0x00000000u;
        // Movement starts from angle +0x7C = -32 (0xFFE0), magnitude +0x80 = 72, angle speed +0x7E
        // = 10, timer +0x84 = 0 and +0x1E = 0x400.
        c.V0 = 0xFFFFFFE0u;
        mem.WriteU16( c.S1 + 0x7Cu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000048u;
        mem.WriteU32( c.S1 + 0x80u, c.V0 );
        c.V0 = 0x0000000Au;
        mem.WriteU16( c.S1 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000400u;
        mem.WriteU16( c.S1 + 0x84u, (ushort)0 );
        mem.WriteU16( c.S1 + 0x1Eu, (ushort)((c.V0) & 0xFFFF) );
        c.RA = 0x8017E020u;
        SetWeaponProperties_w1_016(c, m);
        c.A0 = 0x00000001u;
        c.RA = 0x8017E028u;
        DestroyEntityWeapon_w1_016(c, m);
        c.V0 = 0x0000000Cu;
        // S0 keeps the address of the pointer at 0x80040000-0x3824 so it can be reloaded for the
        // optional second call with 0x65B.
        c.S0 = 0x80040000u; c.S0 = c.S0 - 0x3824u;
        mem.WriteU8( c.S1 + 0x47u, (byte)(c.V0) );
        mem.WriteU8( c.S1 + 0x46u, (byte)(c.V0) );
        c.V0 = mem.ReadU32( c.S0 );
        c.A0 = 0x0000069Eu;
        c.RA = 0x8017E04Cu;
        Dispatcher.Call(c, m, c.V0);
        // Both paths write 4 to 0x80070000+0x2F14; the branch only decides whether the second call
        // happens.
        c.V0 = c.S2;
        if (c.V0 != 0u) goto block_63;
        c.V0 = 0x00000004u;
        goto block_64;
        block_63:
        c.V0 = 0x00000004u;
        c.V0 = mem.ReadU32( c.S0 );
        c.A0 = 0x0000065Bu;
        c.RA = 0x8017E068u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x00000004u;
        block_64:
        c.At = 0x80070000u; mem.WriteU16( c.At + 0x2F14u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S1 + 0x2Cu );
        c.V0 = (c.V0 + 1u);
        mem.WriteU16( c.S1 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        goto block_88;
        block_6:
        c.V0 = mem.ReadU16( c.S1 + 0x7Cu );
        c.V1 = mem.ReadU16( c.S1 + 0x7Eu );
        c.V0 = (c.V0 + c.V1);
        mem.WriteU16( c.S1 + 0x7Cu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S1 + 0x1Eu );
        c.S0 = (uint)(short)mem.ReadU16( c.S1 + 0x7Cu );
        c.V0 = (c.V0 - 256u);
        c.A0 = c.S0;
        mem.WriteU16( c.S1 + 0x1Eu, (ushort)((c.V0) & 0xFFFF) );
        c.RA = 0x8017E0B4u;
        // +8 = rcos(angle)*magnitude and +0xC = -rsin(angle)*magnitude, keeping only the low 32
        // bits of each product.
        SoTN_main.rcos(c, m);
        c.V1 = mem.ReadU32( c.S1 + 0x80u );
        c.LO = (uint)((int)c.V0 * (int)c.V1);
        c.HI = (uint)(((long)((int)c.V0) * (int)c.V1) >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        mem.WriteU32( c.S1 + 0x8u, c.V0 );
        c.RA = 0x8017E0D0u;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32( c.S1 + 0x80u );
        c.V0 = (0u - c.V0);
        c.LO = (uint)((int)c.V0 * (int)c.V1);
        c.HI = (uint)(((long)((int)c.V0) * (int)c.V1) >> 32);
        // A nonzero +0x14 subtracts +8 from X and zero adds it; Y always adds +0xC.
        c.V1 = mem.ReadU16( c.S1 + 0x14u );
        c.V0 = c.LO;
        if (c.V1 == 0u) goto block_69;
        mem.WriteU32( c.S1 + 0xCu, c.V0 );
        c.V0 = mem.ReadU32( c.S1 + 0x0u );
        c.V1 = mem.ReadU32( c.S1 + 0x8u );
        c.V0 = (c.V0 - c.V1);
        goto block_71;
        block_69:
        mem.WriteU32( c.S1 + 0xCu, c.V0 );
        c.V0 = mem.ReadU32( c.S1 + 0x0u );
        c.V1 = mem.ReadU32( c.S1 + 0x8u );
        c.V0 = (c.V0 + c.V1);
        block_71:
        mem.WriteU32( c.S1 + 0x0u, c.V0 );
        c.V0 = mem.ReadU32( c.S1 + 0x4u );
        c.A0 = mem.ReadU32( c.S1 + 0xCu );
        // Below timer 35 the angle speed grows by 2; from 36 on, the magnitude grows by 3 and the
        // speed drops by 6 while it is 7 or more, and exactly 35 does neither. Example: 10 grows
        // to 80 over timers 0 to 34, then falls 80, 74, ... 8, 2 and stays at 2.
        c.V1 = (uint)(short)mem.ReadU16( c.S1 + 0x84u );
        c.V0 = (c.V0 + c.A0);
        c.V1 = (uint)((int)c.V1 < 35 ? 1 : 0);
        if (c.V1 == 0u) goto block_73;
        mem.WriteU32( c.S1 + 0x4u, c.V0 );
        c.V0 = mem.ReadU16( c.S1 + 0x7Eu );
        c.V0 = (c.V0 + 2u);
        mem.WriteU16( c.S1 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        goto block_74;
        block_73:
        mem.WriteU32( c.S1 + 0x4u, c.V0 );
        block_74:
        c.V0 = (uint)(short)mem.ReadU16( c.S1 + 0x84u );
        c.V0 = (uint)((int)c.V0 < 36 ? 1 : 0);
        if (c.V0 != 0u) goto block_75;
        c.V0 = mem.ReadU32( c.S1 + 0x80u );
        c.V1 = (uint)(short)mem.ReadU16( c.S1 + 0x7Eu );
        c.V0 = (c.V0 + 3u);
        mem.WriteU32( c.S1 + 0x80u, c.V0 );
        c.V0 = c.V1;
        c.V1 = (uint)((int)c.V1 < 7 ? 1 : 0);
        if (c.V1 != 0u) goto block_76;
        c.V0 = (c.V0 - 6u);
        mem.WriteU16( c.S1 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        goto block_77;
        block_76:
        c.V0 = (c.V0 - 6u);
        block_77:
        c.V1 = (uint)(short)mem.ReadU16( c.S1 + 0x84u );
        c.V0 = 0x00000040u;
        // At timer 64 exactly, the mask 0xFBFFFFFF clears bit 0x04000000 from +0x34, leaving
        // 0x08000000 of the 0x0C000000 set in setup.
        if (c.V1 != c.V0) goto block_80;
        c.V1 = 0xFBFF0000u;
        c.V0 = mem.ReadU32( c.S1 + 0x34u );
        c.V1 = c.V1 | 0x0000FFFFu;
        c.V0 = (c.V0 & c.V1);
        mem.WriteU32( c.S1 + 0x34u, c.V0 );
        goto block_75;
        block_80:
        c.V1 = 0xFBFF0000u;
        block_75:
        c.V0 = (uint)(short)mem.ReadU16( c.S1 + 0x84u );
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V0 < 28673 ? 1 : 0);
        if (c.V0 == 0u) goto block_83;
        c.V0 = (c.V1 + 1u);
        mem.WriteU16( c.S1 + 0x84u, (ushort)((c.V0) & 0xFFFF) );
        goto block_84;
        block_83:
        c.V0 = (c.V1 + 1u);
        block_84:
        c.V0 = mem.ReadU16( c.S1 + 0x84u );
        // An odd timer (after the increment) triggers the call with ((selector+1) << 12) | 0x3A;
        // S2 set triggers another with | 0x6E every frame.
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) goto block_85;
        c.A0 = c.S1;
        c.A2 = 0u;
        c.A1 = 0x80180000u; c.A1 = mem.ReadU32( c.A1 - 0x2A0Cu );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x380Cu );
        c.A1 = (c.A1 + 1u);
        c.A1 = (c.A1 << 12);
        c.A1 = (c.A1 | 0x0000003Au);
        c.RA = 0x8017E1E8u;
        Dispatcher.Call(c, m, c.V0);
        goto block_86;
        block_85:
        c.A0 = c.S1;
        block_86:
        c.V0 = c.S2;
        if (c.V0 == 0u) goto block_87;
        c.A0 = c.S1;
        c.A2 = 0u;
        c.A1 = 0x80180000u; c.A1 = mem.ReadU32( c.A1 - 0x2A0Cu );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x380Cu );
        c.A1 = (c.A1 + 1u);
        c.A1 = (c.A1 << 12);
        c.A1 = (c.A1 | 0x0000006Eu);
        c.RA = 0x8017E218u;
        Dispatcher.Call(c, m, c.V0);
        goto block_88;
        block_87:
        c.A0 = c.S1;
        block_88:
        c.RA = mem.ReadU32( c.SP + 0x2Cu );
        c.S2 = mem.ReadU32( c.SP + 0x28u );
        c.S1 = mem.ReadU32( c.SP + 0x24u );
        c.S0 = mem.ReadU32( c.SP + 0x20u );
        c.SP = c.SP + 0x30u;
    }

    /// <summary>
    /// Step 0 places the record 10 units beyond the reference X and calls the routine at 0x8017D818
    /// with 0x60000. It sets Y speed +0xC to -0x12000. Step 1 adds gravity to +0xC and moves X and
    /// Y by +8 and +0xC. Every call ends by storing ratan2(+0xC, |+8|) in +0x1E.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u; mem.WriteU32( c.SP + 0x10u, c.S0 );
        c.S0 = c.A0;
        mem.WriteU32( c.SP + 0x14u, c.RA );
        // Step 0 runs setup, step 1 goes to block_7 with V0 preloaded to 0x00060000, and any other
        // step goes to block_126, which only updates +0x1E.
        c.V1 = mem.ReadU16( c.S0 + 0x2Cu );
        if (c.V1 == 0u) goto block_5;
        c.V0 = 0x00000001u;
        if (c.V1 != c.V0) goto block_6;
        c.V0 = 0x00060000u;
        goto block_7;
        block_6:
        c.V0 = 0x00060000u;
        goto block_126;
        block_5:
        c.V0 = 0x00000001u;
        c.A0 = 0x80180000u; c.A0 = c.A0 - 0x2FC0u;
        c.RA = 0x8017E274u;
        Dispatcher.Call(c, m, 0x8017D710u);
        c.V1 = 0x80180000u; c.V1 = mem.ReadU32( c.V1 - 0x2A0Cu );
        c.V0 = 0xFFFF8010u;
        mem.WriteU16( c.S0 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000064u;
        mem.WriteU16( c.S0 + 0x5Au, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x0000011Bu;
        if (c.V1 == 0u) goto block_47;
        mem.WriteU16( c.S0 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000133u;
        mem.WriteU16( c.S0 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S0 + 0x54u );
        c.V1 = 0x00000066u;
        mem.WriteU16( c.S0 + 0x5Au, (ushort)((c.V1) & 0xFFFF) );
        c.V0 = (c.V0 + 2u);
        mem.WriteU16( c.S0 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        goto block_48;
        block_47:
        mem.WriteU16( c.S0 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        block_48:
        c.V0 = 0x00000010u;
        mem.WriteU16( c.S0 + 0x56u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33ECu );
        mem.WriteU16( c.S0 + 0x14u, (ushort)((c.V0) & 0xFFFF) );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33FCu );
        c.V0 = 0x08000000u;
        mem.WriteU32( c.S0 + 0x34u, c.V0 );
        c.V0 = 0x00000004u;
        mem.WriteU8( c.S0 + 0x19u, (byte)(c.V0) );
        c.V1 = (c.V1 - 2u);
        mem.WriteU16( c.S0 + 0x24u, (ushort)((c.V1) & 0xFFFF) );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33DEu );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33EAu );
        c.A0 = (c.V1 + c.V0);
        // The Y offset here is 6, or 14 when 0x80070000+0x3404 is not 2; the +0x14 flag picks the
        // sign of the X offsets.
        c.V0 = (c.A0 - 6u);
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x3404u );
        c.V0 = 0x00000002u;
        if (c.V1 == c.V0) goto block_54;
        c.V0 = (c.A0 - 14u);
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        block_54:
        c.V0 = mem.ReadU16( c.S0 + 0x14u );
        if (c.V0 == 0u) goto block_56;
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33DAu );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33E8u );
        c.V0 = (c.V0 - c.V1);
        c.V0 = (c.V0 - 10u);
        goto block_59;
        block_56:
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33DAu );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33E8u );
        c.V0 = (c.V0 + c.V1);
        c.V0 = (c.V0 + 10u);
        block_59:
        mem.WriteU16( c.S0 + 0x2u, (ushort)((c.V0) & 0xFFFF) );
        c.A0 = 0x00060000u;
        c.RA = 0x8017E37Cu;
        Dispatcher.Call(c, m, 0x8017D818u);
        // 0xFFFE0000 | 0xE000 gives 0xFFFEE000, which is -0x12000.
        c.V0 = 0xFFFE0000u;
        c.V0 = (c.V0 | 0x0000E000u);
        c.A0 = c.S0;
        c.A1 = 0x00000000u;
        mem.WriteU32( c.S0 + 0xCu, c.V0 );
        c.RA = 0x8017E394u;
        SetWeaponProperties_w1_016(c, m);
        c.A0 = 0x00000001u;
        c.RA = 0x8017E39Cu;
        DestroyEntityWeapon_w1_016(c, m);
        c.V0 = 0x0000000Cu;
        mem.WriteU8( c.S0 + 0x47u, (byte)(c.V0) );
        mem.WriteU8( c.S0 + 0x46u, (byte)(c.V0) );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3824u );
        c.A0 = 0x0000060Bu;
        c.RA = 0x8017E3BCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x00000004u;
        c.At = 0x80070000u; mem.WriteU16( c.At + 0x2F14u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S0 + 0x2Cu );
        c.V0 = (c.V0 + 1u);
        mem.WriteU16( c.S0 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        goto block_126;
        block_7:
        c.V1 = mem.ReadU32( c.S0 + 0xCu );
        c.V0 = c.V0 | 0x0000FFFFu;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) goto block_119;
        c.V0 = (c.V1 + 3072u);
        mem.WriteU32( c.S0 + 0xCu, c.V0 );
        block_119:
        c.V0 = mem.ReadU32( c.S0 + 0x0u );
        c.A0 = mem.ReadU32( c.S0 + 0x8u );
        c.V1 = mem.ReadU32( c.S0 + 0x4u );
        c.A1 = mem.ReadU32( c.S0 + 0xCu );
        c.V0 = (c.V0 + c.A0);
        c.V1 = (c.V1 + c.A1);
        mem.WriteU32( c.S0 + 0x0u, c.V0 );
        mem.WriteU32( c.S0 + 0x4u, c.V1 );
        block_126:
        c.A1 = mem.ReadU32( c.S0 + 0x8u );
        c.A0 = mem.ReadU32( c.S0 + 0xCu );
        if ((int)c.A1 >= 0) goto block_121;
        c.A1 = (0u - c.A1);
        block_121:
        c.RA = 0x8017E430u;
        SoTN_main.ratan2(c, m);
        mem.WriteU16( c.S0 + 0x1Eu, (ushort)((c.V0) & 0xFFFF) );
        c.RA = mem.ReadU32( c.SP + 0x14u );
        c.S0 = mem.ReadU32( c.SP + 0x10u );
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// The first call (step 0) sets +0x54 = 2, +0x4C = 0x80180000-0x2A50, +0x34 = 0x08100000, Y
    /// speed +0xC = -0x10000 and +0x24 from 0x80070000+0x33FC minus 4. It also shifts Y by -6 to +5
    /// and X by -3 to +4 using rand, increments the shared counter at 0x80180000-0x128C and sets
    /// step 1. Every call moves Y by +0xC and destroys the record once the signed halfword at +0x52
    /// is negative.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        mem.WriteU32( c.SP + 0x10u, c.S0 );
        c.S0 = c.A0;
        mem.WriteU32( c.SP + 0x14u, c.RA );
        c.V0 = mem.ReadU16( c.S0 + 0x2Cu );
        if (c.V0 != 0u) goto block_20;
        c.V0 = 0x00000002u;
        mem.WriteU16( c.S0 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x80180000u; c.V0 = c.V0 - 0x2A50u;
        mem.WriteU32( c.S0 + 0x4Cu, c.V0 );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33FCu );
        c.V0 = 0x08100000u;
        mem.WriteU32( c.S0 + 0x34u, c.V0 );
        c.V0 = 0xFFFF0000u;
        mem.WriteU32( c.S0 + 0xCu, c.V0 );
        // Bit 0 of the shared counter decides whether the function at 0x80040000-0x380C is called;
        // since each setup increments the counter, the call happens on every other setup.
        c.V0 = 0x80180000u; c.V0 = mem.ReadU32( c.V0 - 0x128Cu );
        c.V1 = (c.V1 - 4u);
        c.V0 = (c.V0 & 0x00000001u);
        if (c.V0 != 0u) goto block_7;
        mem.WriteU16( c.S0 + 0x24u, (ushort)((c.V1) & 0xFFFF) );
        c.A1 = 0x000B0000u;
        c.A1 = (c.A1 | 0x00000004u);
        // That function is called with A0 still the record, A1 = 0x000B0004 and A2 = 0. A nonzero
        // return is used as a record address whose +0x26 receives 0xFF (selector nonzero) or 0xEF
        // (selector 0).
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x380Cu );
        c.A2 = 0u;
        c.RA = 0x8017E4C4u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = c.V0;
        if (c.V1 == 0u) goto block_13;
        c.V0 = 0x80180000u; c.V0 = mem.ReadU32( c.V0 - 0x2A0Cu );
        if (c.V0 == 0u) goto block_11;
        c.V0 = 0x000000FFu;
        goto block_12;
        block_11:
        c.V0 = 0x000000FFu;
        // On the zero-selector path 0xFF is loaded and then replaced by 0xEF.
        c.V0 = 0x000000EFu;
        block_12:
        mem.WriteU16( c.V1 + 0x26u, (ushort)((c.V0) & 0xFFFF) );
        goto block_13;
        block_7:
        mem.WriteU16( c.S0 + 0x24u, (ushort)((c.V1) & 0xFFFF) );
        block_13:
        c.RA = 0x8017E4F4u;
        SoTN_main.rand(c, m);
        // This computes rand % 12 by multiplication. HI of rand*0x2AAAAAAB, shifted right 1 and
        // sign-corrected, is rand/12, and subtracting 12 times that leaves the remainder. Example:
        // rand 30 gives HI 5, then 2, then 30 - 24 = 6, so Y ends at Y - 6 + 6.
        c.V1 = 0x2AAA0000u;
        c.V1 = c.V1 | 0x0000AAABu;
        c.LO = (uint)((int)c.V0 * (int)c.V1);
        c.HI = (uint)(((long)((int)c.V0) * (int)c.V1) >> 32);
        c.A1 = mem.ReadU16( c.S0 + 0x6u );
        c.V1 = (uint)((int)c.V0 >> 31);
        c.A1 = (c.A1 - 6u);
        c.A0 = c.HI;
        c.A0 = (uint)((int)c.A0 >> 1);
        c.A0 = (c.A0 - c.V1);
        c.V1 = (c.A0 + (c.A0 << 1));
        c.V1 = (c.V1 << 2);
        c.V0 = (c.V0 - c.V1);
        c.A1 = (c.A1 + c.V0);
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.A1) & 0xFFFF) );
        c.RA = 0x8017E534u;
        SoTN_main.rand(c, m);
        // X gets -3 plus rand & 7, a range of -3 to +4.
        c.V0 = (c.V0 & 0x00000007u);
        c.V1 = mem.ReadU16( c.S0 + 0x2u );
        c.A0 = 0x80180000u; c.A0 = mem.ReadU32( c.A0 - 0x128Cu );
        c.V1 = (c.V1 - 3u);
        c.V1 = (c.V1 + c.V0);
        c.A0 = (c.A0 + 1u);
        mem.WriteU16( c.S0 + 0x2u, (ushort)((c.V1) & 0xFFFF) );
        c.At = 0x80180000u; mem.WriteU32( c.At - 0x128Cu, c.A0 );
        c.RA = 0x8017E564u;
        SoTN_main.rand(c, m);
        // An even rand sets bits 0x70 in byte +0x18; an odd one leaves the byte alone.
        c.V0 = (c.V0 & 0x00000001u);
        if (c.V0 != 0u) goto block_19;
        c.V0 = mem.ReadU8( c.S0 + 0x18u );
        c.V0 = (c.V0 | 0x00000070u);
        mem.WriteU8( c.S0 + 0x18u, (byte)(c.V0) );
        block_19:
        c.V0 = mem.ReadU16( c.S0 + 0x2Cu );
        c.V0 = (c.V0 + 1u);
        mem.WriteU16( c.S0 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        block_20:
        c.V0 = mem.ReadU32( c.S0 + 0x4u );
        c.V1 = mem.ReadU32( c.S0 + 0xCu );
        c.A0 = (uint)(short)mem.ReadU16( c.S0 + 0x52u );
        c.V0 = (c.V0 + c.V1);
        if ((int)c.A0 >= 0) goto block_22;
        mem.WriteU32( c.S0 + 0x4u, c.V0 );
        c.A0 = c.S0;
        c.RA = 0x8017E5B0u;
        DestroyEntity_w1_016(c, m);
        goto block_24;
        block_22:
        mem.WriteU32( c.S0 + 0x4u, c.V0 );
        block_24:
        c.RA = mem.ReadU32( c.SP + 0x14u );
        c.S0 = mem.ReadU32( c.SP + 0x10u );
        c.SP = c.SP + 0x18u;
    }

    /// <summary>
    /// For steps below 5, the word at 0x80180000-0x2A08 + step*4 selects a target. The switch maps
    /// five known addresses to blocks: 0x8017E614 setup, 0x8017E73C movement with three checks
    /// through 0x80040000-0x3844, 0x8017E9C0 movement with checks below and ahead, 0x8017ECE4
    /// countdown and DestroyEntity, and 0x8017ED08 nothing. Steps 5 and above return at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w1_016(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 80u; mem.WriteU32( c.SP + 0x38u, c.S0 );
        c.S0 = c.A0;
        mem.WriteU32( c.SP + 0x4Cu, c.RA );
        mem.WriteU32( c.SP + 0x48u, c.S4 );
        mem.WriteU32( c.SP + 0x44u, c.S3 );
        mem.WriteU32( c.SP + 0x40u, c.S2 );
        mem.WriteU32( c.SP + 0x3Cu, c.S1 );
        c.V1 = mem.ReadU16( c.S0 + 0x2Cu );
        // The compare is unsigned, so only steps 0 to 4 read the table.
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 != 0u) goto block_3;
        goto block_168;
        block_3:
        c.V0 = (c.V1 << 2);
        c.At = 0x80180000u; c.At = c.At + c.V0;
        c.V0 = mem.ReadU32( c.At - 0x2A08u );
        switch (c.V0) {
            case 0x8017E614u: goto block_4;
            case 0x8017E73Cu: goto block_27;
            case 0x8017E9C0u: goto block_100;
            case 0x8017ECE4u: goto block_160;
            case 0x8017ED08u: goto block_168;
            // Any other table word is called through Dispatcher.Call and the handler returns right
            // after it.
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
        block_4:
        c.A0 = 0x80180000u; c.A0 = c.A0 - 0x2FC0u;
        c.RA = 0x8017E624u;
        Dispatcher.Call(c, m, 0x8017D710u);
        c.V1 = 0x80180000u; c.V1 = mem.ReadU32( c.V1 - 0x2A0Cu );
        c.V0 = 0xFFFF8010u;
        mem.WriteU16( c.S0 + 0x54u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000064u;
        mem.WriteU16( c.S0 + 0x5Au, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x0000011Du;
        if (c.V1 == 0u) goto block_12;
        mem.WriteU16( c.S0 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000135u;
        mem.WriteU16( c.S0 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S0 + 0x5Au );
        c.V1 = mem.ReadU16( c.S0 + 0x54u );
        c.V0 = (c.V0 + 2u);
        c.V1 = (c.V1 + 2u);
        mem.WriteU16( c.S0 + 0x5Au, (ushort)((c.V0) & 0xFFFF) );
        mem.WriteU16( c.S0 + 0x54u, (ushort)((c.V1) & 0xFFFF) );
        goto block_13;
        block_12:
        mem.WriteU16( c.S0 + 0x16u, (ushort)((c.V0) & 0xFFFF) );
        block_13:
        c.V0 = 0x00000011u;
        mem.WriteU16( c.S0 + 0x56u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33ECu );
        mem.WriteU16( c.S0 + 0x14u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33FCu );
        c.V1 = 0x08000000u;
        mem.WriteU32( c.S0 + 0x34u, c.V1 );
        c.V0 = (c.V0 - 2u);
        mem.WriteU16( c.S0 + 0x24u, (ushort)((c.V0) & 0xFFFF) );
        c.RA = 0x8017E69Cu;
        SoTN_main.rand(c, m);
        // Y speed = 0xFFFDC000 - (rand & 0x7FFF), which is -0x24000 down to -0x2BFFF.
        c.V1 = 0xFFFD0000u;
        c.V1 = c.V1 | 0x0000C000u;
        c.V0 = c.V0 & 0x00007FFFu;
        c.V1 = (c.V1 - c.V0);
        mem.WriteU32( c.S0 + 0xCu, c.V1 );
        c.RA = 0x8017E6B4u;
        SoTN_main.rand(c, m);
        // The routine at 0x8017D818 then gets 0x14000 + (rand & 0x7FFF), in the range 0x14000 to
        // 0x1BFFF.
        c.A0 = 0x00010000u;
        c.A0 = c.A0 | 0x00004000u;
        c.V0 = c.V0 & 0x00007FFFu;
        c.A0 = (c.V0 + c.A0);
        c.RA = 0x8017E6C8u;
        Dispatcher.Call(c, m, 0x8017D818u);
        c.A0 = c.S0;
        // Only Y (+6) is set here, from the two reference halfwords with no offset; +2 is not
        // written in this block.
        c.V0 = 0x80070000u; c.V0 = mem.ReadU16( c.V0 + 0x33DEu );
        c.V1 = 0x80070000u; c.V1 = mem.ReadU16( c.V1 + 0x33EAu );
        c.A1 = 0x00000000u;
        c.V0 = (c.V0 + c.V1);
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        c.RA = 0x8017E6ECu;
        SetWeaponProperties_w1_016(c, m);
        c.A0 = 0x00000001u;
        c.RA = 0x8017E6F4u;
        DestroyEntityWeapon_w1_016(c, m);
        // Bytes +0x46/+0x47 are set to 8, the call uses id 0x6EE, and +0x7E starts at 0x40 before
        // the write to 0x80070000+0x2F14 and the step advance.
        c.V0 = 0x00000008u;
        mem.WriteU8( c.S0 + 0x46u, (byte)(c.V0) );
        mem.WriteU8( c.S0 + 0x47u, (byte)(c.V0) );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3824u );
        c.A0 = 0x000006EEu;
        c.RA = 0x8017E714u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x00000040u;
        mem.WriteU16( c.S0 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000004u;
        c.At = 0x80070000u; mem.WriteU16( c.At + 0x2F14u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S0 + 0x2Cu );
        c.V0 = (c.V0 + 1u);
        mem.WriteU16( c.S0 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        goto block_168;
        block_27:
        c.A0 = 0x00060000u;
        c.A0 = (c.A0 | 0x0000FFFFu);
        c.V0 = mem.ReadU32( c.S0 + 0x0u );
        c.V1 = mem.ReadU32( c.S0 + 0x8u );
        c.A1 = mem.ReadU32( c.S0 + 0xCu );
        c.V0 = (c.V0 + c.V1);
        mem.WriteU32( c.S0 + 0x0u, c.V0 );
        c.V0 = mem.ReadU32( c.S0 + 0x4u );
        c.V1 = mem.ReadU32( c.S0 + 0xCu );
        c.A0 = (uint)((int)c.A0 < (int)c.A1 ? 1 : 0);
        c.V0 = (c.V0 + c.V1);
        if (c.A0 != 0u) goto block_29;
        mem.WriteU32( c.S0 + 0x4u, c.V0 );
        c.V0 = (c.A1 + 8192u);
        mem.WriteU32( c.S0 + 0xCu, c.V0 );
        goto block_31;
        block_29:
        mem.WriteU32( c.S0 + 0x4u, c.V0 );
        block_31:
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        // S1 is +5 or -5 by the sign of X speed; it offsets the horizontal check and picks which
        // buffer halfword corrects X.
        if ((int)c.V0 < 0) goto block_32;
        c.S1 = 0x00000005u;
        goto block_34;
        block_32:
        c.S1 = 0x00000005u;
        c.S1 = 0xFFFFFFFBu;
        block_34:
        c.A2 = c.SP + 0x10u;
        c.A3 = 0u;
        c.A0 = mem.ReadU16( c.S0 + 0x2u );
        c.A1 = (uint)(short)mem.ReadU16( c.S0 + 0x6u );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3844u );
        c.A0 = (c.S1 + c.A0);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017E7B4u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32( c.SP + 0x10u );
        // When bit 0x2 of the buffer word is set, the functions at 0x80040000-0x3824 (with 0x655)
        // and 0x80040000-0x3840 (with 4) are called. X then shifts by buffer halfword +4 (S1
        // positive) or +0xC (negative). X speed becomes minus half of itself, and +0x14 toggles
        // between 0 and 1.
        c.V0 = c.V0 & 0x00000002u;
        if (c.V0 != 0u) goto block_35;
        c.A2 = c.SP + 0x10u;
        goto block_36;
        block_35:
        c.A2 = c.SP + 0x10u;
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3824u );
        c.A0 = 0x00000655u;
        c.RA = 0x8017E7DCu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3840u );
        c.A0 = 0x00000004u;
        c.RA = 0x8017E7F0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S1 << 16;
        if ((int)c.V0 < 0) goto block_39;
        c.V0 = mem.ReadU16( c.S0 + 0x2u );
        c.V1 = mem.ReadU16( c.SP + 0x14u );
        c.V0 = (c.V0 + c.V1);
        goto block_41;
        block_39:
        c.V0 = mem.ReadU16( c.S0 + 0x2u );
        c.V1 = mem.ReadU16( c.SP + 0x1Cu );
        c.V0 = (c.V0 + c.V1);
        block_41:
        mem.WriteU16( c.S0 + 0x2u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        // Adding the sign bit before the arithmetic shift halves toward zero: -5 becomes -2
        // (stored as 2), and 5 becomes 2 (stored as -2).
        c.V1 = c.V0 >> 31;
        c.V0 = (c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = mem.ReadU16( c.S0 + 0x14u );
        c.V0 = (0u - c.V0);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        c.V1 = (c.V1 + 1u);
        c.V1 = c.V1 & 1u;
        mem.WriteU16( c.S0 + 0x14u, (ushort)((c.V1) & 0xFFFF) );
        c.A2 = c.SP + 0x10u;
        block_36:
        c.A3 = 0u;
        // The second check is at Y-6 with the same X; S1 now holds the pointer's address for the
        // remaining checks.
        c.S1 = 0x80040000u; c.S1 = c.S1 - 0x3844u;
        c.A1 = mem.ReadU16( c.S0 + 0x6u );
        c.A0 = (uint)(short)mem.ReadU16( c.S0 + 0x2u );
        c.V0 = mem.ReadU32( c.S1 + 0x0u );
        c.A1 = (c.A1 - 6u);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8017E878u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32( c.SP + 0x10u );
        // When bit 0x1 is set, the same two calls run. Y speed is then set to 0x10000, Y moves by
        // 1 plus buffer halfword +0x20, and X speed is halved toward zero without changing sign.
        c.V0 = c.V0 & 0x00000001u;
        if (c.V0 != 0u) goto block_44;
        c.A2 = c.SP + 0x10u;
        goto block_45;
        block_44:
        c.A2 = c.SP + 0x10u;
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3824u );
        c.A0 = 0x00000655u;
        c.RA = 0x8017E8A0u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3840u );
        c.A0 = 0x00000004u;
        c.RA = 0x8017E8B4u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = mem.ReadU16( c.S0 + 0x6u );
        c.A0 = mem.ReadU16( c.SP + 0x30u );
        c.V0 = 0x00010000u;
        mem.WriteU32( c.S0 + 0xCu, c.V0 );
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        c.V1 = (c.V1 + 1u);
        c.V1 = (c.V1 + c.A0);
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V1) & 0xFFFF) );
        c.V1 = c.V0 >> 31;
        c.V0 = (c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        c.A2 = c.SP + 0x10u;
        block_45:
        c.A3 = 0u;
        // The third check is at Y+7; if its bit 0x1 is clear, the frame ends here.
        c.A1 = mem.ReadU16( c.S0 + 0x6u );
        c.A0 = (uint)(short)mem.ReadU16( c.S0 + 0x2u );
        c.V0 = mem.ReadU32( c.S1 + 0x0u );
        c.A1 = (c.A1 + 7u);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8017E908u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32( c.SP + 0x10u );
        c.V0 = c.V0 & 0x00000001u;
        if (c.V0 == 0u) goto block_168;
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3824u );
        c.A0 = 0x00000655u;
        c.RA = 0x8017E930u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3840u );
        c.A0 = 0x00000004u;
        c.RA = 0x8017E944u;
        Dispatcher.Call(c, m, c.V0);
        // On a hit Y moves by buffer halfword +0x18. The step advances only when +0x7C is already
        // nonzero, so the first such hit only resets the speeds and the next one advances.
        c.V0 = mem.ReadU16( c.S0 + 0x6u );
        c.V1 = mem.ReadU16( c.SP + 0x28u );
        c.A0 = (uint)(short)mem.ReadU16( c.S0 + 0x7Cu );
        c.V0 = (c.V0 + c.V1);
        if (c.A0 != 0u) goto block_48;
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        goto block_49;
        block_48:
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = mem.ReadU16( c.S0 + 0x2Cu );
        c.V0 = (c.V0 + 1u);
        mem.WriteU16( c.S0 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        block_49:
        c.V0 = 0xFFFE0000u;
        c.V0 = c.V0 | 0x0000E000u;
        c.A0 = c.S0;
        c.A1 = 0x00090000u;
        c.A2 = mem.ReadU16( c.A0 + 0x7Cu );
        c.A1 = c.A1 | 0x0000001Fu;
        mem.WriteU32( c.A0 + 0xCu, c.V0 );
        c.V0 = mem.ReadU32( c.A0 + 0x8u );
        c.A2 = (c.A2 + 1u);
        c.V1 = c.V0 >> 31;
        c.V0 = (c.V0 + c.V1);
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU32( c.A0 + 0x8u, c.V0 );
        mem.WriteU16( c.A0 + 0x7Cu, (ushort)((c.A2) & 0xFFFF) );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x380Cu );
        c.A2 = 0u;
        c.RA = 0x8017E9B8u;
        Dispatcher.Call(c, m, c.V0);
        goto block_168;
        block_100:
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        if (c.V0 != 0u) goto block_101;
        c.A2 = c.SP + 0x10u;
        c.V0 = mem.ReadU16( c.S0 + 0x7Eu );
        c.V0 = (c.V0 - 1u);
        mem.WriteU16( c.S0 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto block_99;
        c.A3 = 0u;
        c.V0 = 0x00000003u;
        mem.WriteU16( c.S0 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000020u;
        mem.WriteU16( c.S0 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000080u;
        mem.WriteU8( c.S0 + 0x19u, (byte)(c.V0) );
        goto block_99;
        block_101:
        c.A2 = c.SP + 0x10u;
        block_99:
        c.A3 = 0u;
        // The check below is at Y+11 (kept in S3); S2 keeps the signed X and S4 the pointer's
        // address.
        c.S4 = 0x80040000u; c.S4 = c.S4 - 0x3844u;
        c.S2 = (uint)(short)mem.ReadU16( c.S0 + 0x2u );
        c.V0 = mem.ReadU16( c.S0 + 0x6u );
        c.A0 = c.S2;
        c.S3 = c.V0 + 11u;
        c.A1 = c.S3 << 16;
        c.V0 = mem.ReadU32( c.S4 + 0x0u );
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8017EA34u;
        Dispatcher.Call(c, m, c.V0);
        c.S1 = mem.ReadU16( c.SP + 0x10u );
        c.V0 = c.S1 & 0x00000001u;
        // When bit 0x1 is clear, block_153 sets step 1, Y speed 0 and +0x46 = 4, then runs the X
        // update at block_154.
        if (c.V0 != 0u) goto block_105;
        c.A0 = c.S2;
        goto block_153;
        block_105:
        c.A0 = c.S2;
        // When bit 0x1 is set, a second check runs at Y + h + 10, where h is buffer halfword +0x18
        // (S2 = h + 4, minus 5). If that one is clear, Y moves by h + 4 and the first check's
        // flags are used below.
        c.A2 = c.SP + 0x10u;
        c.V0 = mem.ReadU16( c.SP + 0x28u );
        c.A3 = 0u;
        c.S2 = c.V0 + 4u;
        c.A1 = c.S3 + c.S2;
        c.A1 = c.A1 - 5u;
        c.A1 = c.A1 << 16;
        c.V0 = mem.ReadU32( c.S4 + 0x0u );
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x8017EA74u;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = mem.ReadU32( c.SP + 0x10u );
        c.V0 = c.V1 & 0x00000001u;
        if (c.V0 != 0u) goto block_110;
        c.V0 = c.V1 & 0x00008000u;
        c.V0 = mem.ReadU16( c.S0 + 0x6u );
        c.V0 = (c.S2 + c.V0);
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V0) & 0xFFFF) );
        goto block_112;
        block_110:
        c.V0 = c.V1 & 0x00008000u;
        if (c.V0 != 0u) goto block_115;
        c.V0 = 0x00000001u;
        mem.WriteU16( c.S0 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000008u;
        mem.WriteU32( c.S0 + 0xCu, 0u );
        mem.WriteU8( c.S0 + 0x46u, (byte)(c.V0) );
        goto block_168;
        block_115:
        c.V0 = 0x00000001u;
        c.V1 = mem.ReadU16( c.S0 + 0x6u );
        c.V0 = mem.ReadU16( c.SP + 0x28u );
        c.V1 = (c.V1 + 3u);
        c.V0 = (c.S2 + c.V0);
        c.V1 = (c.V1 + c.V0);
        mem.WriteU16( c.S0 + 0x6u, (ushort)((c.V1) & 0xFFFF) );
        c.S1 = mem.ReadU16( c.SP + 0x10u );
        block_112:
        c.A1 = c.S1 & 0x0000F000u;
        c.A0 = c.A1;
        c.V0 = 0x0000C000u;
        if (c.A0 == c.V0) goto block_119;
        c.V0 = 0x0000D000u;
        goto block_120;
        block_119:
        c.V0 = 0x0000D000u;
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        mem.WriteU16( c.S0 + 0x14u, (ushort)0 );
        c.V0 = (c.V0 + 1024u);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        c.V0 = 0x0000D000u;
        block_120:
        if (c.A0 == c.V0) goto block_121;
        c.V0 = 0x0000E000u;
        goto block_122;
        block_121:
        c.V0 = 0x0000E000u;
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        mem.WriteU16( c.S0 + 0x14u, (ushort)0 );
        c.V0 = (c.V0 + 768u);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        c.V0 = 0x0000E000u;
        block_122:
        if (c.A0 == c.V0) goto block_123;
        c.V0 = 0x00008000u;
        goto block_124;
        block_123:
        c.V0 = 0x00008000u;
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        mem.WriteU16( c.S0 + 0x14u, (ushort)0 );
        c.V0 = (c.V0 + 512u);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        c.V0 = 0x00008000u;
        block_124:
        if (c.A0 == c.V0) goto block_125;
        c.V0 = 0x00009000u;
        goto block_126;
        block_125:
        c.V0 = 0x00009000u;
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        c.V1 = 0x00000001u;
        mem.WriteU16( c.S0 + 0x14u, (ushort)((c.V1) & 0xFFFF) );
        c.V0 = (c.V0 - 1024u);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        c.V0 = 0x00009000u;
        block_126:
        if (c.A0 == c.V0) goto block_127;
        c.V0 = 0x0000A000u;
        goto block_128;
        block_127:
        c.V0 = 0x0000A000u;
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        c.V1 = 0x00000001u;
        mem.WriteU16( c.S0 + 0x14u, (ushort)((c.V1) & 0xFFFF) );
        c.V0 = (c.V0 - 768u);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        c.V0 = 0x0000A000u;
        block_128:
        if (c.A0 == c.V0) goto block_129;
        c.V1 = 0x00000001u;
        goto block_130;
        block_129:
        c.V1 = 0x00000001u;
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        mem.WriteU16( c.S0 + 0x14u, (ushort)((c.V1) & 0xFFFF) );
        c.V0 = (c.V0 - 512u);
        mem.WriteU32( c.S0 + 0x8u, c.V0 );
        block_130:
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        c.V1 = 0x00010000u;
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0u) goto block_132;
        mem.WriteU32( c.S0 + 0x8u, c.V1 );
        block_132:
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        c.V1 = 0xFFFF0000u;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u) goto block_133;
        // All six codes above include bit 0x8000, so the horizontal check and the call at
        // 0x8017D788 run only for flag values without that bit.
        c.V0 = (c.A1 & 0x00008000u);
        goto block_134;
        block_133:
        c.V0 = (c.A1 & 0x00008000u);
        mem.WriteU32( c.S0 + 0x8u, c.V1 );
        block_134:
        if (c.V0 != 0u) goto block_154;
        // The horizontal check is at X±5 by the sign of X speed. On bit 0x2 with nonzero X speed,
        // 0x80040000-0x3824 (with 0x655) and 0x80040000-0x3840 (with 1) are called. X is corrected
        // by buffer +4 or +0xC whenever bit 0x2 is set.
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        if ((int)c.V0 < 0) goto block_136;
        c.S1 = 0x00000005u;
        goto block_138;
        block_136:
        c.S1 = 0x00000005u;
        c.S1 = 0xFFFFFFFBu;
        block_138:
        c.A2 = c.SP + 0x10u;
        c.A3 = 0u;
        c.A0 = mem.ReadU16( c.S0 + 0x2u );
        c.A1 = (uint)(short)mem.ReadU16( c.S0 + 0x6u );
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3844u );
        c.A0 = (c.S1 + c.A0);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8017EC04u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32( c.SP + 0x10u );
        c.V0 = c.V0 & 0x00000002u;
        if (c.V0 != 0u) goto block_139;
        goto block_140;
        block_139:
        c.V0 = mem.ReadU32( c.S0 + 0x8u );
        if (c.V0 != 0u) goto block_142;
        c.V0 = c.S1 << 16;
        goto block_146;
        block_142:
        c.V0 = c.S1 << 16;
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3824u );
        c.A0 = 0x00000655u;
        c.RA = 0x8017EC3Cu;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000u; c.V0 = mem.ReadU32( c.V0 - 0x3840u );
        c.A0 = 0x00000001u;
        c.RA = 0x8017EC50u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S1 << 16;
        block_146:
        if ((int)c.V0 < 0) goto block_149;
        c.V0 = mem.ReadU16( c.S0 + 0x2u );
        c.V1 = mem.ReadU16( c.SP + 0x14u );
        c.V0 = (c.V0 + c.V1);
        goto block_151;
        block_149:
        c.V0 = mem.ReadU16( c.S0 + 0x2u );
        c.V1 = mem.ReadU16( c.SP + 0x1Cu );
        c.V0 = (c.V0 + c.V1);
        block_151:
        mem.WriteU16( c.S0 + 0x2u, (ushort)((c.V0) & 0xFFFF) );
        block_140:
        c.A0 = 0x00000200u;
        c.RA = 0x8017EC88u;
        Dispatcher.Call(c, m, 0x8017D788u);
        goto block_154;
        block_153:
        c.V0 = 0x00000001u;
        mem.WriteU16( c.S0 + 0x2Cu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = 0x00000004u;
        mem.WriteU32( c.S0 + 0xCu, 0u );
        mem.WriteU8( c.S0 + 0x46u, (byte)(c.V0) );
        block_154:
        c.V0 = mem.ReadU32( c.S0 + 0x0u );
        c.A0 = mem.ReadU32( c.S0 + 0x8u );
        c.V1 = mem.ReadU32( c.S0 + 0x8u );
        c.V0 = (c.V0 + c.A0);
        if ((int)c.V1 >= 0) goto block_157;
        c.V1 = (0u - c.V1);
        block_157:
        mem.WriteU32( c.S0 + 0x0u, c.V0 );
        c.V0 = 0x00007FFFu;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) goto block_159;
        c.V0 = 0x00000008u;
        mem.WriteU8( c.S0 + 0x46u, (byte)(c.V0) );
        goto block_168;
        block_159:
        c.V0 = 0x00000008u;
        mem.WriteU8( c.S0 + 0x46u, (byte)0 );
        goto block_168;
        block_160:
        c.V0 = mem.ReadU16( c.S0 + 0x7Eu );
        c.V0 = (c.V0 - 1u);
        mem.WriteU16( c.S0 + 0x7Eu, (ushort)((c.V0) & 0xFFFF) );
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) goto block_168;
        c.A0 = c.S0;
        c.RA = 0x8017ED08u;
        DestroyEntity_w1_016(c, m);
        block_168:
        c.RA = mem.ReadU32( c.SP + 0x4Cu );
        c.S4 = mem.ReadU32( c.SP + 0x48u );
        c.S3 = mem.ReadU32( c.SP + 0x44u );
        c.S2 = mem.ReadU32( c.SP + 0x40u );
        c.S1 = mem.ReadU32( c.SP + 0x3Cu );
        c.S0 = mem.ReadU32( c.SP + 0x38u );
        c.SP = c.SP + 0x50u;
    }

    /// <summary>
    /// Puts 0x10 (16) in V0 and touches nothing else.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w1_016(CpuContext c, IMemory m)
    {
        c.V0 = 0x00000010u;
    }

    /// <summary>
    /// Returns at once, leaving registers and memory as the caller set them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

    /// <summary>
    /// Returns at once; V0 and every other register keep their incoming values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

    /// <summary>
    /// Returns at once without building a frame or touching memory.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

    /// <summary>
    /// Returns at once; a caller reading V0 gets whatever it held before the call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

    /// <summary>
    /// Returns at once, with no reads or writes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

    /// <summary>
    /// Returns at once; SP and RA are left untouched.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

    /// <summary>
    /// Returns at once without touching the record passed in A0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

    /// <summary>
    /// Returns at once, leaving the CPU context and memory unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w1_016(CpuContext c, IMemory m)
    {
        return;
    }

}
