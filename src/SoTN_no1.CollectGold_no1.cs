/*
 * Each routine handles one pickup by updating counters in emulated memory, making calls through
 * function pointers stored near 0x8003C7DC, and then, on most paths, passing the entity pointer
 * kept at 0x8006C3B8 to DestroyEntity_no1. Registers live in CpuContext. Each routine builds a
 * stack frame in guest memory, saves RA and any S registers it uses before its calls, and reloads
 * them at the end. CollectGold_no1 and CollectSubweapon_no1 take an index in A0 and look it up in
 * tables near 0x80182000.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled;

public static partial class SoTN_no1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectGold_no1(CpuContext c, IMemory m)
    {
        // The cast requires a PSMemory; any other IMemory throws InvalidCastException.
        var p = (PSMemory)m;

        c.SP -= 0x20;
        p.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        // The address 0x80040000 - 0x3824 is 0x8003C7DC. The pointer stored there is called with
        // A0 = 0x6A9, and RA is set first so the callee returns to the right place.
        c.V0 = p.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x6A9;
        p.WriteU32(c.SP + 0x18, c.RA);
        p.WriteU32(c.SP + 0x14, c.S1);
        c.RA = 0x801C588C;
        Call(c, m, c.V0);
        // The index is rebased by 2 and cut to 16 bits, and S1 becomes a byte offset into word
        // tables. For example, A0 = 5 gives S0 = 3 and S1 = 12, so the amount is read from
        // 0x801821F0 and the text argument from 0x801821C8.
        c.S0 -= 2;
        c.A1 = 0xF0000;
        c.A0 = 0x80090000;
        c.A0 += 0x7BF0;
        c.S0 = (ushort)(c.S0);
        c.S1 = (uint) ((int)c.S0 << 2);
        c.V0 = p.ReadU32(c.A0);
        c.At = 0x80180000;
        c.At += c.S1;
        c.V1 = p.ReadU32(c.At + 0x21E4);
        // A1 is 0xF0000 | 0x423F = 0xF423F, which is 999999, the cap for the counter at
        // 0x80097BF0.
        c.A1 = c.A1 | 0x423F;
        c.V0 += c.V1;
        p.WriteU32(c.A0, c.V0);
        // The sum is already stored, so an over-cap value is overwritten at once. The comparison
        // is signed.
        c.V0 = (uint) ((int) c.A1 < (int) c.V0 ? 1 : 0);
        if (c.V0 != 0)
        {
            p.WriteU32(c.A0, c.A1);
        }

        // A nonzero word at 0x80097410 triggers a call through 0x8003C7B4 with the word at
        // 0x80097414. The flag is then cleared so this runs once.
        c.S0 = 0x80090000;
        c.S0 += 0x7410;
        c.V0 = p.ReadU32(c.S0);
        if (c.V0 != 0) {
            c.A0 = 0x80090000;
            c.A0 = p.ReadU32(c.A0 + 0x7414);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x384C);
            c.RA = 0x801C5904;
            Call(c, m, c.V0);
            p.WriteU32(c.S0, 0);
        }

        // The same S1 offset selects BottomCornerText_no1's argument from a second table at
        // 0x801821BC.
        c.At = 0x80180000;
        c.At += c.S1;
        c.A0 = p.ReadU32(c.At + 0x21BC);
        c.A1 = 1;
        c.RA = 0x801C591C;
        BottomCornerText_no1(c, m);
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801C592C;
        DestroyEntity_no1(c, m);
        c.RA = p.ReadU32(c.SP + 0x18);
        c.S1 = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_no1(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        c.SP -= 0x18;
        p.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3824);
        p.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67C;
        c.RA = 0x801C5964;
        Call(c, m, c.V0);
        c.V1 = 0x80090000;
        c.V1 = c.V1 + 0x7BFC;
        // The index is doubled to address the halfword table at 0x80182178. The new value replaces
        // the one at 0x80097BFC, and the previous value stays in A0 for comparison.
        c.S0 = (ushort)(c.S0);
        c.S0 = c.S0 << 1;
        c.A0 = p.ReadU16(c.V1);
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = p.ReadU16(c.At + 0x2178);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x33D8;
        p.WriteU32(c.V1, c.V0);
        c.V1 = (ushort)(c.A0);
        // If the new value equals the previous one, A0 becomes 1 and byte 0x10 is chosen, so the
        // entity is always kept. Otherwise A0 comes from 0x801821A8 indexed by the previous value
        // (previous 3 reads 0x801821AE), and 0x60 is chosen.
        if (c.V1 != c.V0) {
            c.V0 = c.V1 << 1;
        } else {
            c.V0 = c.V1 << 1;
            c.A0 = 1;
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32(c.V1 - 0x3C48);
            c.V0 = 0x10;
            goto L0;
        }
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = p.ReadU16(c.At + 0x21A8);
        c.V1 = 0x80070000;
        c.V1 = p.ReadU32(c.V1 - 0x3C48);
        c.V0 = 0x60;
        L0:
        if (c.A0 == 0) {
            p.WriteU8(c.V1 + 0x6D, (byte)(c.V0));
        } else {
            p.WriteU8(c.V1 + 0x6D, (byte)(c.V0));
            c.V1 = 0x80070000;
            c.V1 = p.ReadU32(c.V1 - 0x3C48);
            // The entity is kept, with A0 at +0x30 and the halfword from 0x800733DE plus 12 at
            // +0x06, then SetStep_no1 is called with A0 = 7.
            p.WriteU16(c.V1 + 0x30, (ushort)(c.A0));
            c.V0 = p.ReadU16(c.S0 + 0x6);
            c.A0 = 7;
            c.V0 += 0xC;
            p.WriteU16(c.V1 + 0x6, (ushort)(c.V0));
            c.RA = 0x801C59F4;
            SetStep_no1(c, m);
            c.V0 = 0xFFFD0000;
            c.A0 = 0x80070000;
            c.A0 = p.ReadU32(c.A0 - 0x3C48);
            // 0xFFFD8000 is -0x28000 as a signed value.
            c.V0 = c.V0 | 0x8000;
            p.WriteU32(c.A0 + 0x0C, c.V0);
            c.V0 = 0x5;
            p.WriteU16(c.A0 + 0x56, (ushort)(0));
            p.WriteU16(c.A0 + 0x8A, (ushort)(c.V0));
            c.V1 = p.ReadU16(c.S0 + 0x14);
            c.V0 = 1;
            // A halfword of 1 at 0x800733EC stores +0x20000 at +0x08. Any other value stores
            // -0x20000, and the routine returns without destroying.
            if (c.V1 == c.V0) {
                c.V0 = 0xFFFE0000;
            } else {
                c.V0 = 0xFFFE0000;
                p.WriteU32(c.A0 + 0x8, c.V0);
                goto L1;
            }
            c.V0 = 0x20000;
            p.WriteU32(c.A0 + 0x8, c.V0);
            goto L1;
        }
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801C5A48;
        DestroyEntity_no1(c, m);
        L1:
        c.RA = p.ReadU32(c.SP + 0x14);
        c.S0 = p.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_no1(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3660);
        c.SP -= 0x18;
        // The word at 0x8003C9A0 selects between the counter path and the call path.
        if (c.V0 == 0) {
            p.WriteU32(c.SP + 0x10, c.RA);
        } else {
            p.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = 0x80040000;
            c.V0 = p.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67A;
            c.RA = 0x801C5A84;
            Call(c, m, c.V0);
            c.V1 = 0x80090000;
            c.V1 = c.V1 + 0x7BA8;
            c.V0 = p.ReadU32(c.V1);
            c.A0 = 0x80090000;
            c.A0 = p.ReadU32(c.A0 + 0x7BAC);
            // The counter at 0x80097BA8 grows by 30 and is clamped to the limit stored at
            // 0x80097BAC. For example, 80 with a limit of 99 becomes 110, then 99.
            c.V0 = c.V0 + 0x1E;
            p.WriteU32(c.V1, c.V0);
            c.V0 = (uint) ((int) c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) {
                goto L0;
            }
            p.WriteU32(c.V1, c.A0);
            goto L0;
        }
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x67A;
        c.RA = 0x801C5AC8;
        Call(c, m, c.V0);
        c.A0 = 5;
        c.V0 = 0x80040000;
        // This path calls the pointer at 0x8003C848 with A0 = 5 and A1 = 0x4000.
        c.V0 = p.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x4000;
        c.RA = 0x801C5AE0;
        Call(c, m, c.V0);
        L0:
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801C5AF0;
        DestroyEntity_no1(c, m);
        c.RA = p.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_no1(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        c.SP -= 0x18;
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x3824);
        p.WriteU32(c.SP + 0x10, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x801C5B18;
        Call(c, m, c.V0);
        c.A0 = 5;
        c.V0 = 0x80040000;
        c.V0 = p.ReadU32(c.V0 - 0x37B8);
        // The sequence matches CollectHeartVessel_no1's zero path, except that A1 is 0x8000.
        c.A1 = 0x8000;
        c.RA = 0x801C5B30;
        Call(c, m, c.V0);
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801C5B40;
        DestroyEntity_no1(c, m);
        c.RA = p.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CollectDummy_no1(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        
        c.A0 = 0x80070000;
        c.A0 = p.ReadU32(c.A0 - 0x3C48);
        // A frame is built only to keep RA across the DestroyEntity_no1 call.
        c.SP -= 0x18;
        p.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x801C5B68;
        DestroyEntity_no1(c, m);
        c.RA = p.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
