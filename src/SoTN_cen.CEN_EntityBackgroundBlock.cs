/*
 * Per-frame entity routines written against the register-and-memory model of CpuContext and
 * PSMemory. Each routine receives an entity address in A0, reads its step halfword at 0x2C and its
 * params halfword at 0x30, does one-time setup through InitializeEntity_cen while the step is 0,
 * and otherwise does its per-frame work. Callee-saved registers and RA are spilled to a frame
 * below SP on entry and restored before returning. CEN_EntityBreakable spawns pieces with params 0
 * to 6, which are the values CEN_EntityBreakableDebris branches on, and both take entity slots
 * from the same range at 0x8007D858.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_cen
{
    /// <summary>
    /// On the first update the entity is set up from a 20-byte record chosen by params. On every
    /// update, that record's last word and the entity are passed to the routine at 0x80194394.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CEN_EntityBackgroundBlock (CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The 0x20-byte frame holds S0 at +0x10, S1 at +0x14 and RA at +0x18. S0 and S1 are used
        // because their values must survive the calls below.
        c.SP -= 0x20;
        p.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x18, c.RA);
        p.WriteU32(c.SP + 0x14, c.S1);
        c.V1 = p.ReadU16(c.S0 + 0x30);
        c.A0 = p.ReadU16(c.S0 + 0x2C);
        // params * 20 is built as ((p << 2) + p) << 2. With params 2 this gives 40, so the record
        // starts at 0x80180490 + 40 = 0x801804B8.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x490;
        // S1 is assigned on both branches, so the record address is ready for the call after the
        // if at any step.
        if (c.A0 != 0)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            // Setup runs only at step 0, and the argument to InitializeEntity_cen is the table
            // address 0x80180458.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x458;
            c.RA = 0x8018D648;
            InitializeEntity_cen(c, m);
            // In the record, halfwords 0, 2, 4 and 6 go to entity offsets 0x54, 0x24, 0x5A and
            // 0x16, and bytes 8 and 10 go to 0x19 and 0x18. Bytes 9 and 11 are never read.
            c.V0 = p.ReadU16(c.S1 + 0);
            p.WriteU16((uint)(c.S0 + 0x54), (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 2);
            p.WriteU16((uint)(c.S0 + 0x24), (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 4);
            p.WriteU16((uint)(c.S0 + 0x5A), (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 6);
            p.WriteU16((uint)(c.S0 + 0x16), (ushort)c.V0);
            c.V0 = p.ReadU8(c.S1 + 8);
            p.WriteU8((uint)(c.S0 + 0x19), (byte)c.V0);
            c.V0 = p.ReadU8(c.S1 + 10);
            p.WriteU8((uint)(c.S0 + 0x18), (byte)c.V0);
            // A zero word at record offset 12 leaves the entity word at 0x34 unchanged rather than
            // clearing it.
            c.V0 = p.ReadU32(c.S1 + 12);
            if (c.V0 != 0)
            {
                p.WriteU32((uint)(c.S0 + 0x34), c.V0);
            }
            // Only params 1 gets 0x200 stored in both halfwords 0x1A and 0x1C. V0 is set to 0x200
            // on both branches, but other params write nothing.
            c.V1 = p.ReadU16(c.S0 + 0x30);
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x200;
            }
            else
            {
                c.V0 = 0x200;
                p.WriteU16((uint)(c.S0 + 0x1C), (ushort)c.V0);
                p.WriteU16((uint)(c.S0 + 0x1A), (ushort)c.V0);
            }
        }
        // The word at record offset 16 is passed with the entity on every update, including the
        // first. S1 is callee-saved, so it still holds the record address after the setup calls.
        c.A0 = p.ReadU32(c.S1 + 16);
        c.A1 = (uint)c.S0;
        c.RA = 0x8018D6C8;
        Dispatcher.Call(c, m, 0x80194394);
        // The epilogue restores RA, S1 and S0 from the frame and releases the 0x20 bytes taken on
        // entry.
        c.RA = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// On the first update two bytes are picked from params-indexed tables. Later updates decide,
    /// by params, whether to copy four halfwords from a params-indexed table into the words at
    /// 0x800730C0 through 0x800730CC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CEN_EntityLockCamera (CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.SP -= 0x20;
        p.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x18, c.RA);
        p.WriteU32(c.SP + 0x14, c.S1);
        // S1 keeps params across the calls, and its low 16 bits index every table below.
        c.S1 = p.ReadU16(c.S0 + 0x30);
        c.V0 = p.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0)
        {
            // Byte 0x6D is cleared on both paths on every update.
            p.WriteU8((uint)(c.S0 + 0x6D), (byte)0);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x44C;
            c.RA = 0x8018D830;
            InitializeEntity_cen(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            // The byte at 0x801804DC + params selects the arrangement. When it is zero, 0x10 goes
            // to byte 0x46 and the byte from 0x801804D4 + params goes to byte 0x47; when it is
            // nonzero, the two swap. The flag itself is stored in halfword 0x7C, where it later
            // picks the side bit.
            c.V0 = p.ReadU8(c.At + 0x4DC);
            if (c.V0 == 0)
            {
                p.WriteU16((uint)(c.S0 + 0x7C), (ushort)c.V0);
                c.V0 = 0x10;
                p.WriteU8((uint)(c.S0 + 0x46), (byte)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = p.ReadU8(c.At + 0x4D4);
                p.WriteU8((uint)(c.S0 + 0x47), (byte)c.V0);
            }
            else
            {
                p.WriteU16((uint)(c.S0 + 0x7C), (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = p.ReadU8(c.At + 0x4D4);
                c.V0 = 0x10;
                p.WriteU8((uint)(c.S0 + 0x47), (byte)c.V0);
                p.WriteU8((uint)(c.S0 + 0x46), (byte)c.V1);
            }
        }
        else
        {
            p.WriteU8((uint)(c.S0 + 0x6D), (byte)0);
            // setLock starts true. It is cleared only for params 4 or 5 when the word at
            // 0x800730C0 is nonzero, or for params 6 when bit 0x10 of the halfword at 0x80097490
            // is set.
            var setLock = true;
            c.V1 = c.S1 & 0xFFFF;
            // These compares split params into four groups: below 4 and above 6 go straight to the
            // copy, while 4 to 5 and exactly 6 each get their own test.
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // The 6 in V0 is overwritten at once, so only the zero test of the word at
                    // 0x800730C0 decides.
                    c.V0 = 6;
                    c.V0 = 0x80070000;
                    c.V0 = p.ReadU32(c.V0 + 0x30C0);
                    setLock = c.V0 == 0;
                }
                else
                {
                    c.V0 = 6;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x80090000;
                        c.V0 = p.ReadU16(c.V0 + 0x7490);
                        c.V0 = c.V0 & 0x10;
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x500;
                        }
                        else
                        {
                            // When the bit is set, the word at 0x800730C0 is zeroed, 0x500 is
                            // stored at 0x800730C8, and the step is advanced by one, which skips
                            // the copy on this update.
                            c.V0 = 0x500;
                            c.At = 0x80070000;
                            p.WriteU32((uint)(c.At + 0x30C0), 0);
                            c.At = 0x80070000;
                            p.WriteU32((uint)(c.At + 0x30C8), c.V0);
                            c.V0 = p.ReadU16(c.S0 + 0x2C);
                            c.V0 = c.V0 + 1;
                            p.WriteU16((uint)(c.S0 + 0x2C), (ushort)c.V0);
                            setLock = false;
                        }
                    }
                }
            }
            if (setLock)
            {
                c.V0 = p.ReadU16(c.S0 + 0x44);
                // Nothing is copied while halfword 0x44 is zero.
                if (c.V0 != 0)
                {
                    c.RA = 0x8018D7A0;
                    GetSideToPlayer_cen(c, m);
                    // The flag in 0x7C selects which side bit counts: bit 1 when the flag is set,
                    // bit 0 when it is clear. Either way the result is 0 or 4, which chooses the
                    // first or second group of four halfwords.
                    c.V1 = p.ReadU16(c.S0 + 0x7C);
                    if (c.V1 != 0)
                    {
                        c.V0 = c.V0 & 2;
                        c.V1 = c.V0 << 1;
                    }
                    else
                    {
                        c.V0 = c.V0 & 1;
                        c.V1 = c.V0 << 2;
                    }
                    // index = params * 8 + 0 or 4, and the halfwords start at 0x801804E4 + index *
                    // 2. For params 2 with the side bit set, index is 20 and the group starts at
                    // 0x8018050C.
                    c.V0 = c.S1 << 3;
                    c.S1 = c.V1 + c.V0;
                    c.V0 = c.S1 & 0xFFFF;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80180000;
                    c.V1 = c.V1 + 0x4E4;
                    c.V0 = c.V0 + c.V1;
                    // Each halfword is zero-extended into a full word at 0x800730C0, C4, C8 and
                    // CC, in that order.
                    c.V1 = p.ReadU16(c.V0 + 0);
                    c.V0 = c.V0 + 2;
                    c.At = 0x80070000;
                    p.WriteU32((uint)(c.At + 0x30C0), c.V1);
                    c.V1 = p.ReadU16(c.V0 + 0);
                    c.V0 = c.V0 + 2;
                    c.At = 0x80070000;
                    p.WriteU32((uint)(c.At + 0x30C4), c.V1);
                    c.V1 = p.ReadU16(c.V0 + 0);
                    c.At = 0x80070000;
                    p.WriteU32((uint)(c.At + 0x30C8), c.V1);
                    c.V0 = p.ReadU16(c.V0 + 2);
                    c.At = 0x80070000;
                    p.WriteU32((uint)(c.At + 0x30CC), c.V0);
                }
            }
        }
        c.RA = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// The first update configures this entity from the top four bits of params and rebuilds the
    /// entity slot 0xBC bytes after it. Every update then runs the routine at 0x80194394. Once
    /// halfword 0x44 is nonzero, it spawns pieces, hands itself to ReplaceBreakableWithItemDrop_cen
    /// and destroys the follower slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CEN_EntityBreakable (CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The 0x30-byte frame saves S0 to S5 and RA because six values must survive many calls.
        c.SP -= 0x30;
        p.WriteU32(c.SP + 0x1C, c.S3);
        c.S3 = c.A0;
        p.WriteU32(c.SP + 0x28, c.RA);
        p.WriteU32(c.SP + 0x24, c.S5);
        p.WriteU32(c.SP + 0x20, c.S4);
        p.WriteU32(c.SP + 0x18, c.S2);
        p.WriteU32(c.SP + 0x14, c.S1);
        p.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = p.ReadU16(c.S3 + 0x30);
        c.V1 = p.ReadU16(c.S3 + 0x2C);
        if (c.V1 != 0)
        {
            // S5 is the top four bits of params. It indexes the byte tables directly, the halfword
            // table at 0x801805A4 scaled by 2, and the word table at 0x80180574 scaled by 4.
            c.S5 = c.V0 >> 12;
        }
        else
        {
            c.S5 = c.V0 >> 12;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x404;
            c.S0 = c.S5 & 0xFFFF;
            c.RA = 0x8018D8E4;
            InitializeEntity_cen(c, m);
            c.V0 = 0xB0;
            p.WriteU16((uint)(c.S3 + 0x24), (ushort)c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU8(c.At + 0x5B4);
            p.WriteU8((uint)(c.S3 + 0x18), (byte)c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU8(c.At + 0x594);
            // S1 is the entity 0xBC bytes past this one. It is destroyed and then recreated
            // through CreateEntityFromEntity_cen with 0x11 before its fields are adjusted.
            c.S1 = c.S3 + 0xBC;
            p.WriteU8((uint)(c.S3 + 0x47), (byte)c.V0);
            c.V0 = c.S0 << 1;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU16(c.At + 0x5A4);
            c.A0 = (uint)c.S1;
            p.WriteU16((uint)(c.S3 + 0x54), (ushort)c.V0);
            c.RA = 0x8018D930;
            DestroyEntity_cen(c, m);
            c.A0 = 0x11;
            c.A1 = (uint)c.S3;
            c.A2 = (uint)c.S1;
            c.RA = 0x8018D940;
            CreateEntityFromEntity_cen(c, m);
            // The follower's halfword 6 (this entity's offset 0xC2) is reduced by 0x20 when the
            // top bits are nonzero and by 0x10 when they are zero. Its params are then set to 1.
            if (c.S0 != 0)
            {
                c.V0 = p.ReadU16(c.S3 + 0xC2);
                c.V0 = c.V0 - 0x20;
            }
            else
            {
                c.V0 = p.ReadU16(c.S3 + 0xC2);
                c.V0 = c.V0 - 0x10;
            }
            p.WriteU16((uint)(c.S3 + 0xC2), (ushort)c.V0);
            c.V0 = 1;
            p.WriteU16((uint)(c.S1 + 0x30), (ushort)c.V0);
        }
        // S0 is recomputed here because the setup branch that also sets it runs only at step 0.
        c.S0 = c.S5 & 0xFFFF;
        c.V0 = c.S0 << 2;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = p.ReadU32(c.At + 0x574);
        c.A1 = (uint)c.S3;
        c.RA = 0x8018D988;
        Dispatcher.Call(c, m, 0x80194394);
        c.V0 = p.ReadU16(c.S3 + 0x44);
        if (c.V0 != 0)
        {
            // The function pointer stored at 0x8003C7DC is called with 0x634 before any piece is
            // spawned.
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x634;
            c.RA = 0x8018D9AC;
            Dispatcher.Call(c, m, c.V0);
            // Slots are searched from 0x8007D858 over the 0x1780 bytes that follow. A zero result
            // from AllocEntity_cen skips that spawn's setup.
            c.S4 = 0x80080000;
            c.S4 = c.S4 - 0x27A8;
            c.A0 = (uint)c.S4;
            c.A1 = c.S4 + 0x1780;
            c.RA = 0x8018D9C0;
            AllocEntity_cen(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.S2 = 0;
            }
            else
            {
                c.S2 = 0;
                c.A0 = 2;
                c.A1 = (uint)c.S1;
                c.RA = 0x8018D9D8;
                // The first spawned slot is passed with 2 to the routine at 0x801934C4. It is then
                // given params from the byte table at 0x8018059C with bit 0x10 set.
                Dispatcher.Call(c, m, 0x801934C4);
                c.At = 0x80180000;
                c.At = c.At + c.S0;
                c.V0 = p.ReadU8(c.At + 0x59C);
                c.V0 = c.V0 | 0x10;
                p.WriteU16((uint)(c.S1 + 0x30), (ushort)c.V0);
            }
            // S0 walks a table of halfword pairs at 0x801805BC: each piece adds the first value to
            // its halfword 2 and the second to its halfword 6. The pointer advances only when a
            // slot was obtained, so a piece following a failed allocation uses the pair meant for
            // the skipped one.
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 0x5BC;
            c.A0 = (uint)c.S4;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A1 = c.S4 + 0x1780;
                c.RA = 0x8018DA04;
                AllocEntity_cen(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 0x80;
                }
                else
                {
                    c.A0 = 0x80;
                    c.A1 = (uint)c.S3;
                    c.A2 = (uint)c.S1;
                    c.RA = 0x8018DA1C;
                    CreateEntityFromEntity_cen(c, m);
                    c.V0 = p.ReadU16(c.S1 + 2);
                    c.V1 = p.ReadU16(c.S0 + 0);
                    c.V0 = c.V0 + c.V1;
                    c.V1 = p.ReadU16(c.S1 + 6);
                    c.S0 = c.S0 + 2;
                    p.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S0 + 0);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V1 + c.V0;
                    // With nonzero top bits, each of the first four pieces has halfword 6 reduced
                    // by a further 0x14.
                    if (c.S5 == 0)
                    {
                        p.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
                    }
                    else
                    {
                        p.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
                        c.V0 = c.V0 - 0x14;
                        p.WriteU16((uint)(c.S1 + 6), (ushort)c.V0);
                    }
                    // Pieces get params 0 to 3 from the counter S2.
                    p.WriteU16((uint)(c.S1 + 0x30), (ushort)c.S2);
                }
                c.S2 = c.S2 + 1;
                c.V0 = (uint)((int)c.S2 < 4 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = (uint)c.S4;
            }
            c.A0 = (uint)c.S4;
            // Three more pieces are spawned only when the top bits are nonzero. They get params 4
            // to 6 and keep reading the pair table where the first loop stopped.
            if (c.S5 != 0)
            {
                c.S2 = 0;
                c.S4 = 0x80080000;
                c.S4 = c.S4 - 0x27A8;
                c.A0 = (uint)c.S4;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A1 = c.S4 + 0x1780;
                    c.RA = 0x8018DA88;
                    AllocEntity_cen(c, m);
                    c.S1 = c.V0;
                    if (c.S1 == 0)
                    {
                        c.A0 = 0x80;
                    }
                    else
                    {
                        c.A0 = 0x80;
                        c.A1 = (uint)c.S3;
                        c.A2 = (uint)c.S1;
                        c.RA = 0x8018DAA0;
                        CreateEntityFromEntity_cen(c, m);
                        c.V0 = p.ReadU16(c.S1 + 2);
                        c.V1 = p.ReadU16(c.S0 + 0);
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V0 + c.V1;
                        p.WriteU16((uint)(c.S1 + 2), (ushort)c.V0);
                        c.A0 = p.ReadU16(c.S0 + 0);
                        c.S0 = c.S0 + 2;
                        c.V1 = p.ReadU16(c.S1 + 6);
                        c.V0 = c.S2 + 4;
                        p.WriteU16((uint)(c.S1 + 0x30), (ushort)c.V0);
                        c.V1 = c.V1 + c.A0;
                        p.WriteU16((uint)(c.S1 + 6), (ushort)c.V1);
                    }
                    c.S2 = c.S2 + 1;
                    c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = (uint)c.S4;
                }
                c.A0 = (uint)c.S4;
            }
            // ReplaceBreakableWithItemDrop_cen receives this entity, and afterwards the follower
            // slot at 0xBC is destroyed.
            c.A0 = (uint)c.S3;
            c.RA = 0x8018DAE8;
            ReplaceBreakableWithItemDrop_cen(c, m);
            c.A0 = (uint)c.S3 + 0xBC;
            c.RA = 0x8018DAF0;
            DestroyEntity_cen(c, m);
        }
        c.RA = p.ReadU32(c.SP + 0x28);
        c.S5 = p.ReadU32(c.SP + 0x24);
        c.S4 = p.ReadU32(c.SP + 0x20);
        c.S3 = p.ReadU32(c.SP + 0x1C);
        c.S2 = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x30;
    }

    /// <summary>
    /// Setup picks starting values from params, the side bit of GetSideToPlayer_cen and two random
    /// numbers, and params 0 also takes a primitive. At step 1 the entity moves, reacts to the
    /// result of the call at 0x8003C7BC, and fades its primitive. Step 2 and any later steps do
    /// nothing here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CEN_EntityBreakableDebris (CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The 0x48-byte frame leaves a buffer at SP+0x10 that the call at step 1 fills.
        c.SP -= 0x48;
        p.WriteU32(c.SP + 0x3C, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 0x40, c.RA);
        p.WriteU32(c.SP + 0x38, c.S0);
        c.V1 = p.ReadU16(c.S1 + 0x2C);
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x404;
            c.RA = 0x8018DB5C;
            InitializeEntity_cen(c, m);
            c.V0 = 0xB0;
            p.WriteU16((uint)(c.S1 + 0x24), (ushort)c.V0);
            c.V0 = p.ReadU16(c.S1 + 0x30);
            c.V1 = 4;
            p.WriteU8((uint)(c.S1 + 0x19), (byte)c.V1);
            // Halfword 0x56 is set to params + 0x1C, so each piece number gets its own value
            // there.
            c.V0 = c.V0 + 0x1C;
            p.WriteU16((uint)(c.S1 + 0x56), (ushort)c.V0);
            c.RA = 0x8018DB7C;
            GetSideToPlayer_cen(c, m);
            c.S0 = c.V0 & 1;
            c.RA = 0x8018DB84;
            Random_cen(c, m);
            // (r & 0x1E) + 8 is even and lies between 8 and 38. It is negated when halfword 0x14
            // is nonzero and negated again for params 4 and above, so the two conditions together
            // cancel out.
            c.V0 = c.V0 & 0x1E;
            c.V1 = p.ReadU16(c.S1 + 0x14);
            c.V0 = c.V0 + 8;
            if (c.V1 == 0)
            {
                p.WriteU16((uint)(c.S1 + 0x80), (ushort)c.V0);
            }
            else
            {
                p.WriteU16((uint)(c.S1 + 0x80), (ushort)c.V0);
                c.V0 = (0 - c.V0);
                p.WriteU16((uint)(c.S1 + 0x80), (ushort)c.V0);
            }
            c.V0 = p.ReadU16(c.S1 + 0x30);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = p.ReadU16(c.S1 + 0x80);
                c.V0 = (0 - c.V0);
                p.WriteU16((uint)(c.S1 + 0x80), (ushort)c.V0);
            }
            // Word 8 starts at 0x10000 or 0xFFFF0000, chosen by bit 0 of the GetSideToPlayer_cen
            // result.
            if (c.S0 != 0)
            {
                c.V0 = 0x10000;
            }
            else
            {
                c.V0 = 0x10000;
                c.V0 = 0xFFFF0000;
            }
            p.WriteU32((uint)(c.S1 + 0x8), c.V0);
            c.RA = 0x8018DBD8;
            Random_cen(c, m);
            // Word 8 becomes start + 0x8000 - (random << 8). Word 0xC becomes 0xFFFD0000 + (params
            // >> 1) * 0x6000, built as ((p >> 1) * 3) << 13; for example, params 5 gives
            // 0xFFFDC000.
            c.A1 = 0xFFFD0000;
            c.A0 = 0x8000;
            c.V1 = p.ReadU32(c.S1 + 0x8);
            c.V0 = c.V0 << 8;
            p.WriteU32((uint)(c.S1 + 0xC), c.A1);
            c.V1 = c.V1 + c.A0;
            c.A0 = p.ReadU16(c.S1 + 0x30);
            c.V1 = c.V1 - c.V0;
            p.WriteU32((uint)(c.S1 + 0x8), c.V1);
            c.V1 = p.ReadU16(c.S1 + 0x30);
            c.A0 = c.A0 >> 1;
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 13;
            c.V0 = c.V0 + c.A1;
            p.WriteU32((uint)(c.S1 + 0xC), c.V0);
            c.V0 = 6;
            // Params 6 has both words cleared and its step set to 2.
            if (c.V1 != c.V0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                p.WriteU32((uint)(c.S1 + 0x8), 0);
                p.WriteU32((uint)(c.S1 + 0xC), 0);
                p.WriteU16((uint)(c.S1 + 0x2C), (ushort)c.V0);
            }
            // Word 0x64 holds a primitive index, with 0 meaning none is held. Only params 0
            // requests one.
            c.V0 = p.ReadU16(c.S1 + 0x30);
            if (c.V0 != 0)
            {
                p.WriteU32((uint)(c.S1 + 0x64), 0);
            }
            else
            {
                p.WriteU32((uint)(c.S1 + 0x64), 0);
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x3848);
                c.A1 = 2;
                c.RA = 0x8018DC58;
                // The pointer at 0x8003C7B8 is called with 4 and 2. Its low halfword,
                // sign-extended, is the index, and -1 leaves the entity without one.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 == c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    // index * 0x34 is built as ((i * 3) << 2 + i) << 2. Index 3 gives 0x80086FEC +
                    // 156 = 0x80087088.
                    c.V0 = c.A1 << 1;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = (uint)c.S0;
                    c.V0 = p.ReadU32(c.S1 + 0x34);
                    c.V1 = 0x800000;
                    p.WriteU32((uint)(c.S1 + 0x64), c.A1);
                    // Bit 0x800000 of word 0x34 is set while a primitive is held and cleared when
                    // it is released.
                    c.V0 = c.V0 | c.V1;
                    p.WriteU32((uint)(c.S1 + 0x34), c.V0);
                    c.RA = 0x8018DCA4;
                    UnkPolyFunc2_cen(c, m);
                    c.V0 = 0x1A;
                    p.WriteU16((uint)(c.S0 + 0x1A), (ushort)c.V0);
                    c.V0 = 0x159;
                    p.WriteU16((uint)(c.S0 + 0xE), (ushort)c.V0);
                    c.V0 = 0x40;
                    p.WriteU8((uint)(c.S0 + 0x24), (byte)c.V0);
                    p.WriteU8((uint)(c.S0 + 0xC), (byte)c.V0);
                    c.V0 = 0x60;
                    p.WriteU8((uint)(c.S0 + 0x30), (byte)c.V0);
                    p.WriteU8((uint)(c.S0 + 0x18), (byte)c.V0);
                    c.V0 = 0x20;
                    p.WriteU8((uint)(c.S0 + 0x19), (byte)0);
                    p.WriteU8((uint)(c.S0 + 0xD), (byte)0);
                    p.WriteU8((uint)(c.S0 + 0x31), (byte)c.V0);
                    p.WriteU8((uint)(c.S0 + 0x25), (byte)c.V0);
                    // The structure addressed by the primitive's first word is filled as follows:
                    // halfword 2 + 4 goes to 0x14, halfword 6 - 8 to 0xA, 0x20 to 0x1C and 0x1E,
                    // and 0x10 to byte 0x2A. Step 1 later grows 0x1C/0x1E and counts 0x2A down.
                    c.V0 = p.ReadU16(c.S1 + 0x2);
                    c.V1 = p.ReadU32(c.S0 + 0x0);
                    c.V0 = c.V0 + 4;
                    p.WriteU16((uint)(c.V1 + 0x14), (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 0x6);
                    c.V1 = p.ReadU32(c.S0 + 0x0);
                    c.V0 = c.V0 - 8;
                    p.WriteU16((uint)(c.V1 + 0xA), (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S0 + 0x0);
                    c.V1 = 0x20;
                    p.WriteU16((uint)(c.V0 + 0x1C), (ushort)c.V1);
                    c.V0 = p.ReadU32(c.S0 + 0x0);
                    p.WriteU16((uint)(c.V0 + 0x1E), (ushort)c.V1);
                    c.V1 = p.ReadU32(c.S0 + 0x0);
                    c.V0 = 0x10;
                    p.WriteU8((uint)(c.V1 + 0x2A), (byte)c.V0);
                    c.V0 = 0xB2;
                    p.WriteU16((uint)(c.S0 + 0x26), (ushort)c.V0);
                    c.V0 = 0x37;
                    p.WriteU16((uint)(c.S0 + 0x32), (ushort)c.V0);
                }
            }
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.RA = 0x8018DD40;
                MoveEntity_cen(c, m);
                // The call at 0x8003C7BC receives halfword 2, halfword 6 + 6 (both sign-extended),
                // the buffer at SP+0x10, and 0 in A3.
                c.A2 = c.SP + 0x10;
                c.A1 = (uint)(short)p.ReadU16(c.S1 + 0x6);
                c.A0 = (uint)(short)p.ReadU16(c.S1 + 0x2);
                c.V0 = p.ReadU16(c.S1 + 0x1E);
                c.A3 = p.ReadU16(c.S1 + 0x80);
                c.V1 = p.ReadU32(c.S1 + 0xC);
                c.A1 = c.A1 + 6;
                c.V0 = c.V0 + c.A3;
                c.V1 = c.V1 + 0x4000;
                p.WriteU16((uint)(c.S1 + 0x1E), (ushort)c.V0);
                p.WriteU32((uint)(c.S1 + 0xC), c.V1);
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 0x3844);
                c.A3 = 0;
                c.RA = 0x8018DD80;
                Dispatcher.Call(c, m, c.V0);
                // alive is cleared only after DestroyEntity_cen, so the primitive code below is
                // skipped once the entity is gone.
                var alive = true;
                c.V0 = p.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 1;
                // Bit 0 of the first buffer word triggers the response; without it, words 8 and
                // 0xC keep their values.
                if (c.V0 == 0)
                {
                    c.V0 = 0x55550000;
                }
                else
                {
                    c.V0 = 0x55550000;
                    c.V0 = c.V0 | 0x5556;
                    c.A2 = 0xFFFF0000;
                    c.A1 = p.ReadU32(c.S1 + 0x8);
                    c.A2 = c.A2 | 0x6000;
                    // The signed high product with 0x55555556, minus the sign of word 8, equals
                    // word 8 divided by 3 toward zero. Word 8 then loses that third, so 0x30000
                    // becomes 0x20000.
                    long b = (long)(int)c.A1 * (long)(int)c.V0;
                    c.LO = (uint)b;
                    c.HI = (uint)(b >> 32);
                    c.V1 = p.ReadU16(c.S1 + 0x6);
                    // Halfword 6 is adjusted by the halfword at SP+0x28, which is 0x18 bytes into
                    // the buffer.
                    c.A0 = p.ReadU16(c.SP + 0x28);
                    c.V0 = p.ReadU32(c.S1 + 0xC);
                    c.V1 = c.V1 + c.A0;
                    p.WriteU16((uint)(c.S1 + 0x6), (ushort)c.V1);
                    // Word 0xC is negated and halved toward zero by adding its sign bit before the
                    // arithmetic shift, so 0x30000 becomes -0x18000.
                    c.V0 = 0 - c.V0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = (uint)((int)c.V0 >> 1);
                    c.V1 = (uint)((int)c.A1 >> 31);
                    p.WriteU32((uint)(c.S1 + 0xC), c.V0);
                    c.V0 = c.HI;
                    c.V0 = c.V0 - c.V1;
                    c.V1 = p.ReadU32(c.S1 + 0xC);
                    c.A1 = c.A1 - c.V0;
                    // When the new word 0xC is above -0xA000 (for example, 0x10000 becomes
                    // -0x8000), the piece ends. If a slot is free, it spawns an entity through
                    // CreateEntityFromEntity_cen with 6 and params 0x10, then destroys itself.
                    c.A2 = (uint)((int)c.A2 < (int)c.V1 ? 1 : 0);
                    if (c.A2 == 0)
                    {
                        p.WriteU32((uint)(c.S1 + 0x8), c.A1);
                    }
                    else
                    {
                        p.WriteU32((uint)(c.S1 + 0x8), c.A1);
                        c.A0 = 0x80080000;
                        c.A0 = c.A0 - 0x27A8;
                        c.A1 = c.A0 + 0x1780;
                        c.RA = 0x8018DE00;
                        AllocEntity_cen(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0)
                        {
                            c.A0 = 6;
                        }
                        else
                        {
                            c.A0 = 6;
                            c.A1 = (uint)c.S1;
                            c.A2 = (uint)c.S0;
                            c.RA = 0x8018DE18;
                            CreateEntityFromEntity_cen(c, m);
                            c.V0 = 0x10;
                            p.WriteU16((uint)(c.S0 + 0x30), (ushort)c.V0);
                        }
                        c.A0 = (uint)c.S1;
                        c.RA = 0x8018DE28;
                        DestroyEntity_cen(c, m);
                        alive = false;
                    }
                }
                if (alive)
                {
                    // A primitive is updated only when word 0x64 holds a nonzero index.
                    c.V1 = p.ReadU32(c.S1 + 0x64);
                    if (c.V1 == 0)
                    {
                        c.V0 = c.V1 << 1;
                    }
                    else
                    {
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.S0 = c.V0 + c.V1;
                        c.A0 = (uint)c.S0;
                        c.RA = 0x8018DE64;
                        UnkPrimHelper_cen(c, m);
                        c.V1 = p.ReadU32(c.S0 + 0x0);
                        c.V0 = p.ReadU16(c.V1 + 0x1E);
                        c.V0 = c.V0 + 4;
                        // Halfwords 0x1E and 0x1C grow together by 4 on each update. Starting from
                        // 0x20 with only these additions, the value first reaches 65 or more on
                        // the ninth update (68). From then on byte 0x2A drops by 4, so its 0x10
                        // reaches zero on the twelfth update.
                        p.WriteU16((uint)(c.V1 + 0x1E), (ushort)c.V0);
                        p.WriteU16((uint)(c.V1 + 0x1C), (ushort)c.V0);
                        c.V1 = p.ReadU32(c.S0 + 0x0);
                        c.V0 = (uint)(short)p.ReadU16(c.V1 + 0x1C);
                        c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = p.ReadU8(c.V1 + 0x2A);
                            // Adding 0xFC to the byte subtracts 4 modulo 256.
                            c.V0 = c.V0 + 0xFC;
                            p.WriteU8((uint)(c.V1 + 0x2A), (byte)c.V0);
                            c.V0 = p.ReadU32(c.S0 + 0x0);
                            c.V0 = p.ReadU8(c.V0 + 0x2A);
                            if (c.V0 == 0)
                            {
                                c.A0 = p.ReadU32(c.S1 + 0x64);
                                c.V0 = 0x80040000;
                                // When the byte reaches zero, the index is passed to the pointer
                                // at 0x8003C7B4. Word 0x64 is then cleared, and bit 0x800000 of
                                // word 0x34 is cleared with mask 0xFF7FFFFF.
                                c.V0 = p.ReadU32(c.V0 - 0x384C);
                                c.RA = 0x8018DEDC;
                                Dispatcher.Call(c, m, c.V0);
                                c.V1 = 0xFF7F0000;
                                c.V0 = p.ReadU32(c.S1 + 0x34);
                                c.V1 = c.V1 | 0xFFFF;
                                p.WriteU32((uint)(c.S1 + 0x64), 0);
                                c.V0 = c.V0 & c.V1;
                                p.WriteU32((uint)(c.S1 + 0x34), c.V0);
                            }
                        }
                    }
                }
            }
        }
        c.RA = p.ReadU32(c.SP + 0x40);
        c.S1 = p.ReadU32(c.SP + 0x3C);
        c.S0 = p.ReadU32(c.SP + 0x38);
        c.SP += 0x48;
    }

    /// <summary>
    /// CutsceneUnk1_cen_Impl runs only when PreHook.Run returns true for this function's entry in
    /// ScriptFunctions_cen; a false result skips the body.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_cen (CpuContext c, IMemory m)
    {
        if (!PreHook.Run(Translation.ScriptFunctions_cen.CutsceneUnk1_cen, c, m))
            return;
        CutsceneUnk1_cen_Impl(c, m);
    }

    /// <summary>
    /// Resets a block of globals just below 0x801A0000 and sets the halfword at 0x8019D37E to the
    /// halfword at 0x8019D380 plus 0x14.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_cen_Impl (CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // The halfwords at 0x8019D384 and 0x8019D382 get 2, and those at 0x8019D386 and 0x8019D38A
        // get 0. The bytes at 0x8019D38E and 0x8019D38F get 0 and 8.
        c.V0 = 2;
        c.At = 0x801A0000;
        p.WriteU16((uint)(c.At - 0x2C7C), (ushort)c.V0);
        c.At = 0x801A0000;
        p.WriteU16((uint)(c.At - 0x2C7E), (ushort)c.V0);
        c.V0 = 0x801A0000;
        c.V0 = p.ReadU16(c.V0 - 0x2C80);
        c.V1 = 8;
        c.At = 0x801A0000;
        p.WriteU16((uint)(c.At - 0x2C7A), (ushort)0);
        c.At = 0x801A0000;
        p.WriteU16((uint)(c.At - 0x2C76), (ushort)0);
        c.At = 0x801A0000;
        p.WriteU8((uint)(c.At - 0x2C72), (byte)0);
        c.At = 0x801A0000;
        p.WriteU8((uint)(c.At - 0x2C71), (byte)c.V1);
        // The source halfword is not among the addresses written here, so the order of these
        // stores does not change the sum.
        c.V0 = c.V0 + 0x14;
        c.At = 0x801A0000;
        p.WriteU16((uint)(c.At - 0x2C82), (ushort)c.V0);
    }
}
