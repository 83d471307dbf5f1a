/*
 * Handles pickups for the entity whose pointer is stored at 0x8006C3B8. Every routine except
 * func_8019EBA8 first calls the function whose address is stored at 0x8003C7DC, passing 0x67C or
 * 0x67A in A0. RBO8_CollectSubweapon replaces the halfword at 0x80097BFC with a table entry and
 * then either rewrites the entity's fields or frees it. The vessel routines raise a capped counter
 * or call the pointer at 0x8003C848, then free the entity through DestroyEntity_rbo8. All state
 * passes through absolute addresses and CpuContext registers, and each routine restores SP and RA,
 * plus S0 where it saved it.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo8
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO8_CollectSubweapon(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 0x18-byte frame with S0 at SP+0x10 and RA at SP+0x14; both are restored at L1,
        // so every path must end there.
        c.SP -= 0x18;
        memory.WriteU32(c.SP + 0x10, c.S0);
        // S0 holds the argument across the dispatched call, since that call may overwrite A0.
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        // 0x80040000 - 0x3824 = 0x8003C7DC; the word stored there is the address that
        // Dispatcher.Call jumps to.
        c.V0 = memory.ReadU32(c.V0 - 0x3824);
        memory.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67C;
        c.RA = 0x8019E9BC;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 0x80090000;
        c.V1 = c.V1 + 0x7BFC;
        // Masks the argument to 16 bits and doubles it into an offset into the halfword table at
        // 0x80181F10; an argument of 3 reads 0x80181F16.
        c.S0 = c.S0 & 0xFFFF;
        c.S0 = c.S0 << 1;
        c.A0 = memory.ReadU16(c.V1);
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = memory.ReadU16(c.At + 0x1F10);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 0x33D8;
        // A 32-bit store of a zero-extended halfword, so it also zeroes the halfword at
        // 0x80097BFE.
        memory.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 0xFFFF;
        var oldDiffersFromNew = c.V1 != c.V0;
        // If the values are equal, A0 becomes 1 and 0x10 goes to entity+0x6D. If they differ, A0
        // is read from 0x80181F40 plus twice the old value and 0x60 goes to +0x6D.
        if (oldDiffersFromNew)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.A0 = 0x1;
            c.V1 = 0x80070000;
            // 0x80070000 - 0x3C48 = 0x8006C3B8, which holds the entity pointer.
            c.V1 = memory.ReadU32(c.V1 - 0x3C48);
            c.V0 = 0x10u;
        }
        if (!oldDiffersFromNew)
        {
            goto L0;
        }
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = memory.ReadU16(c.At + 0x1F40);
        c.V1 = 0x80070000;
        c.V1 = memory.ReadU32(c.V1 - 0x3C48);
        c.V0 = 0x60;
    L0:
        var nothingToDrop = c.A0 == 0x0;
        if (nothingToDrop)
        {
            memory.WriteU8(c.V1 + 0x6D, (byte)c.V0);
        }
        else
        {
            memory.WriteU8(c.V1 + 0x6D, (byte)c.V0);
            c.V1 = 0x80070000;
            c.V1 = memory.ReadU32(c.V1 - 0x3C48);
            memory.WriteU16(c.V1 + 0x30, (ushort)c.A0);
            // S0 now points at 0x800733D8; its halfword at +6, plus 12, becomes the entity's +6
            // field.
            c.V0 = memory.ReadU16(c.S0 + 0x6);
            c.A0 = 0x7;
            c.V0 = c.V0 + 0xC;
            memory.WriteU16(c.V1 + 0x6, (ushort)c.V0);
            c.RA = 0x8019EA4C;
            func_8019DDF0(c, m);

            c.V0 = 0xFFFD0000;
            c.A0 = 0x80070000;
            // The entity pointer is reloaded because func_8019DDF0 may change V1.
            c.A0 = memory.ReadU32(c.A0 - 0x3C48);
            // 0xFFFD0000 | 0x8000 = 0xFFFD8000, which is -0x28000 as a signed word.
            c.V0 = c.V0 | 0x8000;
            memory.WriteU32(c.A0 + 0xC, c.V0);
            c.V0 = 0x5;
            memory.WriteU16(c.A0 + 0x56, (ushort)0);
            memory.WriteU16(c.A0 + 0x8A, (ushort)c.V0);
            c.V1 = memory.ReadU16(c.S0 + 0x14);
            c.V0 = 0x1;
            var halfword14IsOne = c.V1 == c.V0;
            // If the halfword at 0x800733EC equals 1, +0x8 receives 0x20000; otherwise it receives
            // 0xFFFE0000 (-0x20000).
            if (halfword14IsOne)
            {
                c.V0 = 0xFFFE0000;
            }
            else
            {
                c.V0 = 0xFFFE0000;
                memory.WriteU32(c.A0 + 0x8, c.V0);
                goto L1;
            }
            c.V0 = 0x20000;
            memory.WriteU32(c.A0 + 0x8, c.V0);
            goto L1;
        }
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x8019EAA0;
        DestroyEntity_rbo8(c, m);
    L1:
        c.RA = memory.ReadU32(c.SP + 0x14);
        c.S0 = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO8_CollectHeartVessel(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3660);
        c.SP = c.SP - 0x18;
        // A nonzero word at 0x8003C9A0 selects the counter path; zero selects the call with A1 =
        // 0x4000.
        var wordIsZero = c.V0 == 0x0;
        if (wordIsZero)
        {
            memory.WriteU32(c.SP + 0x10, c.RA);
        }
        else
        {
            memory.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67A;
            c.RA = 0x8019EADC;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80090000;
            c.V1 = c.V1 + 0x7BA8;
            c.V0 = memory.ReadU32(c.V1);
            c.A0 = 0x80090000;
            c.A0 = memory.ReadU32(c.A0 + 0x7BAC);
            // Adds 30 to the word at 0x80097BA8, then clamps it with a signed compare to the limit
            // at 0x80097BAC: 90 with limit 100 becomes 120, then 100.
            c.V0 = c.V0 + 0x1E;
            memory.WriteU32(c.V1, c.V0);
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            var withinLimit = c.V0 == 0x0;
            if (!withinLimit)
            {
                memory.WriteU32(c.V1, c.A0);
                goto L0;
            }
            goto L0;
        }
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3824);
        c.A0 = 0x67A;
        c.RA = 0x8019EB20;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x5;
        c.V0 = 0x80040000;
        // 0x8003C848 holds the second callee, called here with A0 = 5.
        c.V0 = memory.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x4000;
        c.RA = 0x8019EB38;
        Dispatcher.Call(c, m, c.V0);
    L0:
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x8019EB48;
        DestroyEntity_rbo8(c, m);
        c.RA = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO8_CollectLifeVessel(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 0x18;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x3824);
        memory.WriteU32(c.SP + 0x10, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x8019EB70;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x5;
        c.V0 = 0x80040000;
        c.V0 = memory.ReadU32(c.V0 - 0x37B8);
        // Same call as the heart path's zero case, but with 0x8000 in A1.
        c.A1 = 0x8000;
        c.RA = 0x8019EB88;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80070000;
        c.A0 = memory.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x8019EB98;
        DestroyEntity_rbo8(c, m);
        c.RA = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019EBA8(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.A0 = 0x80070000;
        // Frees the current entity with no other effect.
        c.A0 = memory.ReadU32(c.A0 - 0x3C48);
        c.SP = c.SP - 0x18;
        memory.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x8019EBC0;
        DestroyEntity_rbo8(c, m);
        c.RA = memory.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
    }
}
