/*
 * Weapon-entity helpers that work on records in emulated memory through a shared CPU register
 * context: arguments arrive in A0 to A2, results leave in V0, and S0, S1 and RA are saved on the
 * emulated stack around calls made through Dispatcher.Call. Several methods share state. The word
 * at 0x80180000-0x4F50 is tested for zero by the setters and scales the palette slot. The word at
 * 0x80070000-0x3C48 points to the entity whose speed and animation fields the setters change.
 * EntityWeaponAttack ties these together: it looks up a 16-byte table entry, sets the entity up
 * once, refreshes it on each call, and hands the entity to the routine at 0x8017B0B4 when the
 * attack ends.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static class SoTN_w0_057
{
    /// <summary>
    /// Takes the entity address in A0 and keeps it in S0, which is saved on the stack, so it
    /// survives the dispatched call. When bit 0x800000 of the word at +0x34 is set, the routine
    /// whose address is stored at 0x80040000-0x384C is called with the word at +0x64 before the
    /// record is wiped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.SP = c.SP - 0x18;
        mm.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        mm.WriteU32((c.SP + 0x14), c.RA);
        c.V0 = mm.ReadU32(c.S0 + 0x34);
        c.V1 = 0x800000;
        c.V0 = c.V0 & c.V1;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000;
            c.V0 = mm.ReadU32(c.V0 - 0x384C);
            c.A0 = mm.ReadU32(c.S0 + 0x64);
            c.RA = 0x8017B0EC;
            Dispatcher.Call(c, m, c.V0);
        }
        // Clears 0x2F (47) consecutive words from the entity address, 188 bytes in all; V1 counts
        // the cleared words and the loop stops when it reaches A1. The callback above must run
        // first because it reads +0x64 from this same record.
        c.A0 = c.S0;
        c.A1 = 0x2F;
        c.V1 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            mm.WriteU32((c.A0 + 0x0), 0);
            c.V1 = c.V1 + 1;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.A0 = c.A0 + 4;
        }
        c.A0 = c.A0 + 4;
        c.RA = mm.ReadU32(c.SP + 0x14);
        c.S0 = mm.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }
    /// <summary>
    /// A0 indexes a word table at 0x80180000-0x4F54 (index times 4); a zero entry means nothing is
    /// copied or uploaded. Otherwise 384 halfwords are copied from that source into a buffer at
    /// 0x80070000-4660, offset by the shared word at 0x80180000-0x4F50 times 0x300 bytes. For
    /// example, a shared word of 1 puts the copy at buffer+0x300.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadWeaponPalette_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.SP = c.SP - 32;
        c.V1 = 0x80180000;
        c.V1 = mm.ReadU32(c.V1 - 0x4F50);
        c.A0 = c.A0 << 2;
        mm.WriteU32((c.SP + 0x18), c.RA);
        c.At = 0x80180000;
        c.At = c.At + c.A0;
        c.A1 = mm.ReadU32(c.At - 0x4F54);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 8;
        c.V1 = 0x80070000;
        c.V1 = c.V1 - 4660;
        if (c.A1 == 0)
        {
            c.V1 = c.V0 + c.V1;
        }
        else
        {
            c.V1 = c.V0 + c.V1;
            c.A0 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mm.ReadU16((c.A1 + 0x0));
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                mm.WriteU16((c.V1 + 0x0), (ushort)c.V0);
                // 384 halfwords are 768 (0x300) bytes, exactly the slot stride computed above, so
                // neighbouring slots do not overlap.
                c.V0 = ((int)c.A0 < 384) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;
            // The rectangle built at SP+0x10 holds the halfwords 0, 0xF1, 0x100 and 3, and is
            // passed to LoadImage with the buffer base rather than the slot address, so each
            // upload covers 0x100 × 3 = 768 halfwords, the span of two slots starting at slot 0.
            c.V0 = 0x100;
            mm.WriteU16((c.SP + 0x14), (ushort)c.V0);
            c.V0 = 3;
            mm.WriteU16((c.SP + 0x16), (ushort)c.V0);
            c.V0 = 0xF1;
            c.A0 = c.SP + 0x10;
            c.A1 = 0x80070000;
            c.A1 = c.A1 - 4660;
            mm.WriteU16((c.SP + 0x10), (ushort)0);
            mm.WriteU16((c.SP + 0x12), (ushort)c.V0);
            c.RA = 0x8017B1A8;
            SoTN_main.LoadImage(c, m);
        }
        c.RA = mm.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// Stores A0 into the record pointed to by the word at 0x80040000-0x3878: at +0x40 when the
    /// shared word at 0x80180000-0x4F50 is zero, and at +0x48 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank1_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mm.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 - 0x4F50);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x40;
        }
        else
        {
            c.V1 = c.V1 + 0x40;
            c.V1 = c.V1 + 8;
        }
        mm.WriteU32((c.V1 + 0x0), c.A0);
        return;
    }
    /// <summary>
    /// Same rule as SetSpriteBank1, but the targets are +0x44 and +0x4C.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpriteBank2_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.V1 = 0x80040000;
        c.V1 = mm.ReadU32(c.V1 - 0x3878);
        c.V0 = 0x80180000;
        c.V0 = mm.ReadU32(c.V0 - 0x4F50);
        if (c.V0 == 0)
        {
            c.V1 = c.V1 + 0x44;
        }
        else
        {
            c.V1 = c.V1 + 0x44;
            c.V1 = c.V1 + 8;
        }
        mm.WriteU32((c.V1 + 0x0), c.A0);
        return;
    }
    /// <summary>
    /// Stores the low byte of A0 at +0xAC of the entity pointed to by the word at
    /// 0x80070000-0x3C48, then clears its halfwords at +0x52 and +0x50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponAnimation_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.V0 = 0x80070000;
        c.V0 = mm.ReadU32(c.V0 - 0x3C48);
        mm.WriteU8((c.V0 + 0xAC), (byte)c.A0);
        c.V0 = 0x80070000;
        c.V0 = mm.ReadU32(c.V0 - 0x3C48);
        mm.WriteU16((c.V0 + 0x52), (ushort)0);
        mm.WriteU16((c.V0 + 0x50), (ushort)0);
        return;
    }
    /// <summary>
    /// Moves the signed word at +0x8 of the entity pointed to by 0x80070000-0x3C48 toward zero by
    /// A0 without crossing it. A negative value has A0 added and a non-negative one has A0
    /// subtracted; a result of the opposite sign becomes 0. For example, -0x8000 with A0 = 0x10000
    /// gives 0x8000, which is positive, so 0 is stored; 0x30000 with the same A0 stores 0x20000. A
    /// negative A0 moves the value away from zero instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateX_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU32(c.V1 - 0x3C48);
        c.V0 = mm.ReadU32((c.V1 + 0x8));
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mm.WriteU32((c.V1 + 0x8), c.V0);
                return;
            }
            else
            {
                // The unclamped sum is written first and then overwritten, so only the 0 remains.
                mm.WriteU32((c.V1 + 0x8), c.V0);
                mm.WriteU32((c.V1 + 0x8), 0);
                return;
            }
        }
        else
        {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                mm.WriteU32((c.V1 + 0x8), c.V0);
                return;
            }
            else
            {
                mm.WriteU32((c.V1 + 0x8), c.V0);
                mm.WriteU32((c.V1 + 0x8), 0);
                return;
            }
        }
    }
    /// <summary>
    /// Same rule as DecelerateX, applied to the signed word at +0xC of the same entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DecelerateY_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU32(c.V1 - 0x3C48);
        c.V0 = mm.ReadU32((c.V1 + 0xC));
        if ((int)c.V0 < 0)
        {
            c.V0 = c.A0 + c.V0;
            if ((int)c.V0 <= 0)
            {
                mm.WriteU32((c.V1 + 0xC), c.V0);
                return;
            }
            else
            {
                mm.WriteU32((c.V1 + 0xC), c.V0);
                mm.WriteU32((c.V1 + 0xC), 0);
                return;
            }
        }
        else
        {
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                mm.WriteU32((c.V1 + 0xC), c.V0);
                return;
            }
            else
            {
                mm.WriteU32((c.V1 + 0xC), c.V0);
                mm.WriteU32((c.V1 + 0xC), 0);
                return;
            }
        }
    }
    /// <summary>
    /// Writes A0 to the word at +0x8 of the entity pointed to by 0x80070000-0x3C48, negated when
    /// the halfword at +0x14 equals 1. For example, A0 = 0x20000 with that halfword at 1 stores
    /// 0xFFFE0000 (-0x20000); any other halfword value stores A0 unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetSpeedX_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.A1 = 0x80070000;
        c.A1 = mm.ReadU32(c.A1 - 0x3C48);
        c.V1 = mm.ReadU16((c.A1 + 0x14));
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.A0 = 0 - c.A0;
        }
        mm.WriteU32((c.A1 + 0x8), c.A0);
        return;
    }
    /// <summary>
    /// A0 selects the case. A value of 0 always calls the routine at 0x8017B0B4 on the record at
    /// 0x80073F98. A value of 1 calls it only when the halfword at 0x80072F68 is nonzero and then
    /// clears that halfword, so a repeated call with 1 does nothing until something sets it again.
    /// Any other value does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntityWeapon_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.SP = c.SP - 24;
        mm.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        if (c.S0 != 0)
        {
            mm.WriteU32((c.SP + 0x14), c.RA);
        }
        else
        {
            mm.WriteU32((c.SP + 0x14), c.RA);
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 0x3F98;
            c.RA = 0x8017B30C;
            Dispatcher.Call(c, m, 0x8017B0B4);
        }
        c.V0 = 1;
        if (c.S0 == c.V0)
        {
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x2F68;
            c.V0 = mm.ReadU16(c.S0);
            if (c.V0 != 0)
            {
                c.A0 = 0x80070000;
                c.A0 = c.A0 + 0x3F98;
                c.RA = 0x8017B340;
                Dispatcher.Call(c, m, 0x8017B0B4);
                mm.WriteU16((c.S0 + 0x0), (ushort)0);
            }
        }
        c.RA = mm.ReadU32(c.SP + 0x14);
        c.S0 = mm.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 24;
        return;
    }
    /// <summary>
    /// Takes the entity in A0 (kept in S0) and a mode in A1 (kept in S1). It calls the routine
    /// whose address is at 0x80040000-0x3830 with the shared word at 0x80180000-0x4F50, a stack
    /// buffer at SP+0x10, and the sign-extended halfword at entity+0xAE. The buffer reaches up to
    /// the saved registers at SP+0x48, so the callee has 56 bytes to fill.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWeaponProperties_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        c.SP = c.SP - 88;
        mm.WriteU32((c.SP + 0x48), c.S0);
        c.S0 = c.A0;
        c.A0 = 0x80180000;
        c.A0 = mm.ReadU32(c.A0 - 0x4F50);
        c.V0 = 0x80040000;
        c.V0 = mm.ReadU32(c.V0 - 0x3830);
        mm.WriteU32((c.SP + 0x4C), c.S1);
        c.S1 = c.A1;
        mm.WriteU32((c.SP + 0x50), c.RA);
        c.A2 = unchecked((uint)(short)mm.ReadU16(c.S0 + 0xAE));
        c.A1 = c.SP + 0x10;
        c.RA = 0x8017B38C;
        Dispatcher.Call(c, m, c.V0);
        // Negative modes, and modes above 2, copy nothing; the +0x3C check below still runs for
        // them.
        if ((int)c.S1 < 0)
        {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
        }
        else
        {
            c.V0 = ((int)c.S1 < 2) ? 1u : 0u;
            // Modes 0 and 1 copy seven buffer fields into the entity: offsets 0x08, 0x0C, 0x28,
            // byte 0x1A, 0x26, 0x2A and 0x30 go to +0x40, +0x42, +0x3C, +0x49, +0x58, +0x6A and
            // +0x32. The entity is then passed to the routine whose address is at
            // 0x80040000-0x37FC.
            if (c.V0 != 0)
            {
                c.V0 = 2;
                c.V0 = mm.ReadU16((c.SP + 0x18));
                mm.WriteU16((c.S0 + 0x40), (ushort)c.V0);
                c.V0 = mm.ReadU16((c.SP + 0x1C));
                mm.WriteU16((c.S0 + 0x42), (ushort)c.V0);
                c.V0 = mm.ReadU16((c.SP + 0x38));
                mm.WriteU16((c.S0 + 0x3C), (ushort)c.V0);
                c.V0 = mm.ReadU8(c.SP + 0x2A);
                mm.WriteU8((c.S0 + 0x49), (byte)c.V0);
                c.V0 = mm.ReadU16((c.SP + 0x36));
                mm.WriteU16((c.S0 + 0x58), (ushort)c.V0);
                c.V0 = mm.ReadU16((c.SP + 0x3A));
                mm.WriteU16((c.S0 + 0x6A), (ushort)c.V0);
                c.V0 = mm.ReadU16((c.SP + 0x40));
                mm.WriteU16((c.S0 + 0x32), (ushort)c.V0);
                c.V0 = 0x80040000;
                c.V0 = mm.ReadU32(c.V0 - 0x37FC);
                c.A0 = c.S0;
                c.RA = 0x8017B414;
                Dispatcher.Call(c, m, c.V0);
            }
            else
            {
                c.V0 = 2;
                // Mode 2 copies only buffer offset 0x08 into +0x40.
                if (c.S1 == c.V0)
                {
                    c.V0 = mm.ReadU16((c.SP + 0x18));
                    mm.WriteU16((c.S0 + 0x40), (ushort)c.V0);
                }
            }
        }
        // In every mode, a halfword of 4 at +0x3C forces +0x40 to 255; in modes 0 and 1 this
        // overrides the value just copied.
        c.V1 = mm.ReadU16((c.S0 + 0x3C));
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            c.V0 = 255;
        }
        else
        {
            c.V0 = 255;
            mm.WriteU16((c.S0 + 0x40), (ushort)c.V0);
        }
        c.RA = mm.ReadU32(c.SP + 0x50);
        c.S1 = mm.ReadU32(c.SP + 0x4C);
        c.S0 = mm.ReadU32(c.SP + 0x48);
        c.SP = c.SP + 88;
        return;
    }
    /// <summary>
    /// Handles one call for the entity in A0 (kept in S0). The local flag attacking is set only by
    /// the final dispatched call in the innermost branch, so every earlier exit leads to the
    /// 0x8017B0B4 call with the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponAttack_w0_057(CpuContext c, IMemory m)
    {
        var mm = (PSMemory)m;
        var attacking = false;
        c.V0 = 0x80070000;
        c.V0 = mm.ReadU32(c.V0 + 0x33D8);
        c.SP = c.SP - 32;
        mm.WriteU32((c.SP + 0x10), c.S0);
        c.S0 = c.A0;
        mm.WriteU32((c.SP + 0x18), c.RA);
        mm.WriteU32((c.SP + 0x14), c.S1);
        mm.WriteU32((c.S0 + 0x0), c.V0);
        c.V0 = 0x80070000;
        c.V0 = mm.ReadU32(c.V0 + 0x33DC);
        mm.WriteU32((c.S0 + 0x4), c.V0);
        // The table index comes from the high byte of the halfword at +0x30. Shifting right by 4
        // and masking with 0x7F0 gives the index times 16, for 16-byte entries at
        // 0x80180000-0x4F94; for example, 0x0230 gives 0x20, which is entry 2. S1 keeps the entry
        // address across the calls below.
        c.V0 = mm.ReadU16((c.S0 + 0x30));
        c.V1 = 0x80070000;
        c.V1 = mm.ReadU16(c.V1 + 0x33EC);
        c.V0 = c.V0 >> 4;
        c.V0 = c.V0 & 0x7F0;
        mm.WriteU16((c.S0 + 0x14), (ushort)c.V1);
        c.V1 = 0x80180000;
        c.V1 = c.V1 - 0x4F94;
        c.S1 = c.V0 + c.V1;
        c.A0 = 0x80070000;
        c.A0 = mm.ReadU8(c.A0 + 0x3484);
        c.V1 = mm.ReadU8((c.S1 + 0xC));
        // The byte at 0x80073484 must lie between entry byte +0xC and that value plus 6. With +0xC
        // = 10, a value of 9 ends the attack, 10 to 16 continue, and 17 ends it. The halfword at
        // 0x80072F66 must also be nonzero.
        c.V0 = (c.A0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 7;
        }
        else
        {
            c.V0 = c.V1 + 7;
            c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 0x80070000;
                c.V0 = mm.ReadU16(c.V0 + 0x2F66);
                if (c.V0 != 0)
                {
                    c.V0 = mm.ReadU16((c.S0 + 0x2C));
                    // Setup runs only while +0x2C is zero, and +0x2C is incremented at its end, so
                    // later calls skip setup until +0x2C is cleared again, for example by
                    // DestroyEntity wiping the record.
                    if (c.V0 == 0)
                    {
                        c.A0 = 0x80180000;
                        c.A0 = c.A0 - 0x5FC0;
                        c.RA = 0x8017B504;
                        Dispatcher.Call(c, m, 0x8017B1B8);
                        c.V1 = 0x80180000;
                        c.V1 = mm.ReadU32(c.V1 - 0x4F50);
                        // The starting values are +0x54 = 0x8010, +0x16 = 0x110 and +0x5A = 0x64;
                        // when the shared word at 0x80180000-0x4F50 is nonzero they become 0x8012,
                        // 0x128 and 0x66.
                        c.V0 = 0xFFFF8010;
                        mm.WriteU16((c.S0 + 0x54), (ushort)c.V0);
                        c.V0 = 0x110;
                        mm.WriteU16((c.S0 + 0x16), (ushort)c.V0);
                        c.V0 = 0x64;
                        if (c.V1 == 0)
                        {
                            mm.WriteU16((c.S0 + 0x5A), (ushort)c.V0);
                        }
                        else
                        {
                            mm.WriteU16((c.S0 + 0x5A), (ushort)c.V0);
                            c.V0 = mm.ReadU16((c.S0 + 0x54));
                            c.V1 = mm.ReadU16((c.S0 + 0x5A));
                            c.V0 = c.V0 + 2;
                            mm.WriteU16((c.S0 + 0x54), (ushort)c.V0);
                            c.V0 = mm.ReadU16((c.S0 + 0x16));
                            c.V1 = c.V1 + 2;
                            mm.WriteU16((c.S0 + 0x5A), (ushort)c.V1);
                            c.V0 = c.V0 + 0x18;
                            mm.WriteU16((c.S0 + 0x16), (ushort)c.V0);
                        }
                        // +0x16 then gains entry halfword +0x8, +0x34 becomes 0x60000 (without the
                        // 0x800000 bit DestroyEntity tests), byte +0x18 becomes 0x30, and +0x24
                        // becomes the halfword at 0x800733FC minus 2. The routine at 0x8017B358 is
                        // then called with the entity in A0 and 0 in A1.
                        c.A0 = c.S0;
                        c.A1 = 0;
                        c.V1 = mm.ReadU16((c.S0 + 0x16));
                        c.A2 = mm.ReadU16((c.S1 + 0x8));
                        c.V0 = 0x60000;
                        mm.WriteU32((c.S0 + 0x34), c.V0);
                        c.V1 = c.V1 + c.A2;
                        mm.WriteU16((c.S0 + 0x16), (ushort)c.V1);
                        c.V0 = 0x80070000;
                        c.V0 = mm.ReadU16(c.V0 + 0x33FC);
                        c.V1 = 0x30;
                        mm.WriteU8((c.S0 + 0x18), (byte)c.V1);
                        c.V0 = c.V0 - 2;
                        mm.WriteU16((c.S0 + 0x24), (ushort)c.V0);
                        c.RA = 0x8017B588;
                        Dispatcher.Call(c, m, 0x8017B358);
                        c.V0 = mm.ReadU16((c.S0 + 0x2C));
                        c.V0 = c.V0 + 1;
                        mm.WriteU16((c.S0 + 0x2C), (ushort)c.V0);
                    }
                    // Every call inside the window stores its position in the window, 0 to 6, at
                    // +0xAC.
                    c.V0 = 0x80070000;
                    c.V0 = mm.ReadU8(c.V0 + 0x3484);
                    c.V1 = mm.ReadU8((c.S1 + 0xC));
                    c.V0 = c.V0 - c.V1;
                    mm.WriteU8((c.S0 + 0xAC), (byte)c.V0);
                    c.V1 = 0x80070000;
                    c.V1 = unchecked((uint)(short)mm.ReadU16(c.V1 + 0x342A));
                    c.V0 = 1;
                    // When the signed halfword at 0x8007342A is 1 and the halfword at 0x80073428
                    // equals entry byte +0xD, the routine at 0x80040000-0x3824 is called with
                    // entry halfword +0xA.
                    if (c.V1 == c.V0)
                    {
                        c.V1 = 0x80070000;
                        c.V1 = mm.ReadU16(c.V1 + 0x3428);
                        c.V0 = mm.ReadU8((c.S1 + 0xD));
                        if (c.V1 == c.V0)
                        {
                            c.A0 = mm.ReadU16((c.S1 + 0xA));
                            c.V0 = 0x80040000;
                            c.V0 = mm.ReadU32(c.V0 - 0x3824);
                            c.RA = 0x8017B5F4;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The routine at 0x80040000-0x37EC receives entry words +4 and +0; a negative
                    // result in V0 ends the attack, just as leaving the window does.
                    c.A0 = mm.ReadU32((c.S1 + 0x4));
                    c.A1 = mm.ReadU32((c.S1 + 0x0));
                    c.V0 = 0x80040000;
                    c.V0 = mm.ReadU32(c.V0 - 0x37EC);
                    c.RA = 0x8017B610;
                    Dispatcher.Call(c, m, c.V0);
                    attacking = (int)c.V0 >= 0;
                }
            }
        }
        // While the attack continues, byte +0x19 and halfwords +0x1C and +0x22 are refreshed from
        // globals near 0x800733F0, in the same way as +0x0, +0x4 and +0x14 at the start.
        if (attacking)
        {
            c.V0 = 0x80070000;
            c.V0 = mm.ReadU8(c.V0 + 0x33F1);
            mm.WriteU8((c.S0 + 0x19), (byte)c.V0);
            c.V0 = 0x80070000;
            c.V0 = mm.ReadU16(c.V0 + 0x33F4);
            mm.WriteU16((c.S0 + 0x1C), (ushort)c.V0);
            c.V0 = 0x80070000;
            c.V0 = mm.ReadU16(c.V0 + 0x33FA);
            mm.WriteU16((c.S0 + 0x22), (ushort)c.V0);
        }
        else
        {
            c.A0 = c.S0;
            c.RA = 0x8017B620;
            Dispatcher.Call(c, m, 0x8017B0B4);
        }
        c.RA = mm.ReadU32(c.SP + 0x18);
        c.S1 = mm.ReadU32(c.SP + 0x14);
        c.S0 = mm.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 32;
        return;
    }
    /// <summary>
    /// This method and the similar ones below return without reading or writing anything;
    /// GetWeaponId differs only in returning 0 in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170004_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170008_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_8017000C_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170010_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170014_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetWeaponId_w0_057(CpuContext c, IMemory m)
    {
        c.V0 = 0;
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWeaponShieldSpell_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170024_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_ptr_80170028_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused2C_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused30_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused34_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused38_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WeaponUnused3C_w0_057(CpuContext c, IMemory m)
    {
        return;
    }
}
