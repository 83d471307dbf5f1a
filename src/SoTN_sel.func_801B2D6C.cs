/*
 * Resets and later refreshes four words at 0x801BAFDC, 0x801BAFE0, 0x801BAFE4 and 0x801BAFE8. The
 * default body behind the pre-hook calls MemcardInit_sel and zeroes all four words. func_801B2DAC
 * tests the third word. When that test passes, func_801B2DF4 calls func_800E9880_sel with the
 * fourth word and stores the result in the first word, and in the second word when it is nonzero.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
    /// <summary>
    /// Replace the palette the menu text uses.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2D6C(CpuContext c, IMemory m)
    {
        // Calls to this function are intercepted and replaced with our custom translation
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.FontPatches.PrepareMenuPalette, c, m)) return;
        // The default body runs only when PreHook.Run returns true.
        func_801B2D6C_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2D6C_Impl(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        {
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.RA = 0x801B2D7C;
        }
        MemcardInit_sel(c, m); goto after_0;
        after_0:;
        {
            c.At = 0x801C0000;
            // These stores follow the MemcardInit_sel call, so all four words are 0 on return
            // whatever that call did. With the third word at 0, func_801B2DAC then returns 1.
            mem.WriteU32(c.At - 0x5024, 0x0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5020, 0x0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x501C, 0x0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5018, 0x0);
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2DAC(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.V1 = 0x801C0000;
        c.V1 = mem.ReadU32(c.V1 - 0x501C);
        // Returns 1 when the third word is 0, 1 or 2, and 0 otherwise. The compare is unsigned, so
        // a negative value counts as large.
        c.V0 = (uint)(c.V1 < 0x2U ? 1 : 0);
        c.A0 = 0;
        if (c.V0 != 0) goto branch_0;
        c.V0 = 0x2;
        if (c.V1 != c.V0) goto loc_801B2DE0;
    branch_0:
        c.A0 = 0x1;
    loc_801B2DE0:
        c.V0 = c.A0;
        return;
    }

    /// <summary>
    /// This method has an empty body, so the three calls to it and the next two in func_801B2DF4
    /// change no state.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2DDC(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2DE4(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2DEC(CpuContext c, IMemory m)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B2DF4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 0x18;
        {
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.RA = 0x801B2E04;
        }
        func_801B2DAC(c, m); goto after_0;
        after_0:;
        {
            if (c.V0 == 0) goto loc_801B2E68; else goto after_1;
        }
    after_1:;
        {
            c.A0 = 0x801C0000;
            c.A0 = mem.ReadU32(c.A0 - 0x5018);
            c.A1 = 0x0;
            c.RA = 0x801B2E1C;
        }
        func_800E9880_sel(c, m); goto after_2;
        after_2:;
        {
            c.At = 0x801C0000;
            // The result is stored in the first word even when it is 0; only a nonzero result is
            // copied to the second word.
            mem.WriteU32(c.At - 0x5024, c.V0);
            if (c.V0 == 0) goto loc_801B2E68; else goto after_3;
        }
    after_3:;
        {
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 0x5020, c.V0);
        }
    loc_801B2E68:
        {
            // This point is reached on every path, whether or not the test or the call succeeded.
            c.RA = 0x801B2E3C;
        }
        func_801B2DDC(c, m); goto after_4;
        after_4:;
        {
            c.RA = 0x801B2E44;
        }
        func_801B2DE4(c, m); goto after_5;
        after_5:;
        {
            c.RA = 0x801B2E4C;
        }
        func_801B2DEC(c, m); goto after_6;
        after_6:;
        {
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
            return;
        }
    }
}
