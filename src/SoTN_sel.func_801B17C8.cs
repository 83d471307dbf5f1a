/*
 * Routines of the sel module run against an emulated CPU context and memory. Each one takes its
 * arguments in c.A0–c.A3, with a fifth argument on the stack at c.SP + 16, and returns any result
 * in c.V0. A routine that makes calls builds a frame on c.SP, saves RA and the S registers it uses
 * there, and restores them before returning. The routines cover a step machine driven by the word
 * at 0x800978F8, resets of shared state words, setup of the two draw/display environment pairs at
 * 0x8003CB0C and 0x80054300, per-vertex grey colouring of primitives, and filling a 768-entry CLUT
 * index table. Entry points with a PreHook run the hook first and reach their _Impl body only when
 * every hook returns true.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using Recompiled.Translation;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_sel
{
// Function: func_801B17C8
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B17C8(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    // The step in D_800978F8 picks the branch. Step 1 calls 0x801B3A54, step 0 tests two words
    // against -1, step 2 calls 0x801B3A94, and any other value returns with nothing changed.
    c.V1 = 0x80090000; // Load ui32 from: D_800978F8
    c.V1 = ma.ReadU32(c.V1 + 0x78F8);
    c.SP -= 0x18;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    // S0 keeps 1 for the rest of the routine; step 2 stores it into D_800978C4 when its call
    // succeeds.
    c.S0 = 0x1;
    if (c.V1 == c.S0)
    {
        ma.WriteU32(c.SP + 20u, (uint)(c.RA));
    }
    else
    {
        ma.WriteU32(c.SP + 20u, (uint)(c.RA));
        // Step 0 works as follows. If both D_80097924 and D_8006C378 differ from -1, the step
        // becomes 1 and D_800978C4 is cleared. If either one is -1, the counter D_80073060 is
        // advanced instead and the step stays 0.
        if (c.V1 == 0)
        {
            c.V0 = 0x2;
        }
        else
        {
            c.V0 = 0x2;
            if (c.V1 != c.V0)
            {
                goto L_801B1608;
            }
            goto L_801B15C0;
        }
        c.V0 = 0x80090000; // Load ui32 from: D_80097924
        c.V0 = ma.ReadU32(c.V0 + 0x7924);
        c.A0 = 0xFFFFFFFF;
        if (c.V0 != c.A0)
        {
            c.V0 = 0x80070000; // Load ui32 from: D_8006C378
            c.V0 = ma.ReadU32(c.V0 - 0x3C88);
            if (c.V0 != c.A0)
            {
                // With the step at 0 this gives 1, the step value written at L_801B1598.
                c.V0 = c.V1 + 0x1;
                goto L_801B1598;
            }
            c.V0 = c.V1 + 0x1;
        }
        // Reached when either word is -1. Counter D_80073060 + 1 is written at L_801B15AC, so a
        // count of 4 becomes 5.
        c.V0 = 0x80070000; // Load ui32 from: D_80073060
        c.V0 = ma.ReadU32(c.V0 + 0x3060);
        c.V0 = c.V0 + 0x1;
        goto L_801B15AC;
L_801B1598:
        c.At = 0x80090000; // Load address of D_800978C4
        ma.WriteU32(c.At + 0x78C4, 0x0);
        c.At = 0x80090000; // Load address of D_800978F8
        ma.WriteU32(c.At + 0x78F8, (uint)(c.V0));
        goto L_801B1608;
    }
    // Step 1 passes both words to the routine at 0x801B3A54 as its two arguments, whatever their
    // values.
    c.A0 = 0x80090000; // Load ui32 from: D_80097924
    c.A0 = ma.ReadU32(c.A0 + 0x7924);
    c.A1 = 0x80070000; // Load ui32 from: D_8006C378
    c.A1 = ma.ReadU32(c.A1 - 0x3C88);
    c.RA = 0x801B1864;
    Dispatcher.Call(c, m, 0x801B3A54);
    // The step is read again from memory after the call, so any change the callee made to
    // D_800978F8 is what gets incremented; if it is still 1, it becomes 2.
    c.V0 = 0x80090000; // Load ui32 from: D_800978F8
    c.V0 = ma.ReadU32(c.V0 + 0x78F8);
    c.V0 = c.V0 + 0x1;
    c.At = 0x80090000; // Load address of D_800978F8
    ma.WriteU32(c.At + 0x78F8, (uint)(c.V0));
    goto L_801B1608;
// Step 2 clears D_800978C4 before calling 0x801B3A94 with A0 = 1. A zero result returns and leaves
// it 0. A non-zero result sets it to 1 from S0 and advances the counter D_80073060.
L_801B15C0:
    c.At = 0x80090000; // Load address of D_800978C4
    ma.WriteU32(c.At + 0x78C4, 0x0);
    c.A0 = 0x1;
    c.RA = 0x801B1894;
    Dispatcher.Call(c, m, 0x801B3A94);
    if (c.V0 == 0)
    {
        goto L_801B1608;
    }
    c.V0 = 0x80070000; // Load ui32 from: D_80073060
    c.V0 = ma.ReadU32(c.V0 + 0x3060);
    c.At = 0x80090000; // Load address of D_800978C4
    ma.WriteU32(c.At + 0x78C4, (uint)(c.S0));
    c.V0 = c.V0 + 0x1;
L_801B15AC:
    c.At = 0x80070000; // Load address of D_80073060
    ma.WriteU32(c.At + 0x3060, (uint)(c.V0));
// Common exit: RA and S0 come back from the frame slots written on entry, and SP is restored by
// the same 0x18 bytes.
L_801B1608:
    c.RA = ma.ReadU32(c.SP + 20u);
    c.S0 = ma.ReadU32(c.SP + 16u);
    c.SP += 0x18;
    return;
}

// Function: SetGameState_sel
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetGameState_sel(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    // Stores A0 into D_8003C734 and zeroes D_80073060, D_8006C39C and D_8006C3A0. This restarts
    // from 0 the counter that func_801B17C8 advances. No frame is built because no call is made.
    c.At = 0x80040000; // Load address of D_8003C734
    ma.WriteU32(c.At - 0x38CC, (uint)(c.A0));
    c.At = 0x80070000; // Load address of D_80073060
    ma.WriteU32(c.At + 0x3060, 0x0);
    c.At = 0x80070000; // Load address of D_8006C39C
    ma.WriteU32(c.At - 0x3C64, 0x0);
    c.At = 0x80070000; // Load address of D_8006C3A0
    ma.WriteU32(c.At - 0x3C60, 0x0);
}

// Function: SEL_ClearBackbuffer
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SEL_ClearBackbuffer(CpuContext c, IMemory m)
{
    // A false result from PreHook.Run returns at once, so SEL_ClearBackbuffer_Impl never runs.
    if (!PreHook.Run(ScriptFunctions_sel.SEL_ClearBackbuffer, c, m))
    {
        return;
    }
    SEL_ClearBackbuffer_Impl(c, m);
}

// Function: SEL_ClearBackbuffer_Impl
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SEL_ClearBackbuffer_Impl(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x18;
    ma.WriteU32(c.SP + 16u, (uint)(c.RA));
    // ClearImage gets the structure address 0x801825A4 in A0 and zero in A1, A2 and A3. In
    // libgpu's ClearImage(rect, r, g, b) form, that fills the rectangle described at 0x801825A4
    // with colour 0, 0, 0.
    c.A0 = 0x80180000; // Load address of D_801825A4
    c.A0 = c.A0 + 0x25A4u;
    c.A1 = 0x0;
    c.A2 = 0x0;
    c.A3 = 0x0;
    c.RA = 0x801B1914;
    SoTN_main.ClearImage(c, m);
    c.RA = ma.ReadU32(c.SP + 16u);
    c.SP += 0x18;
    return;
}

// Function: SetDisplayBufferColorsToBlack_sel
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetDisplayBufferColorsToBlack_sel(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    // Zeroes bytes 0x19–0x1B past both environment bases, 0x8003CB0C and 0x80054300. In the libgpu
    // DRAWENV layout these bytes are the r0, g0, b0 background colour.
    c.At = 0x80040000; // Load address of D_8003CB25
    ma.WriteU8(c.At - 0x34DB, (byte)(0x0));
    c.At = 0x80040000; // Load address of D_8003CB26
    ma.WriteU8(c.At - 0x34DA, (byte)(0x0));
    c.At = 0x80040000; // Load address of D_8003CB27
    ma.WriteU8(c.At - 0x34D9, (byte)(0x0));
    c.At = 0x80050000; // Load address of D_80054319
    ma.WriteU8(c.At + 0x4319, (byte)(0x0));
    c.At = 0x80050000; // Load address of D_8005431A
    ma.WriteU8(c.At + 0x431A, (byte)(0x0));
    c.At = 0x80050000; // Load address of D_8005431B
    ma.WriteU8(c.At + 0x431B, (byte)(0x0));
}

// Function: func_801B195C
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B195C(CpuContext c, IMemory m)
{
    // When the widescreen hook returns false, func_801B195C_Impl is skipped.
    if (!PreHook.Run(WidescreenPatch.ConfigStageClipWide, c, m))
    {
        return;
    }
    func_801B195C_Impl(c, m);
}

// Function: func_801B195C_Impl
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B195C_Impl(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x18;
    // After the SetDef calls in func_801B19F4_Impl, this overwrites fields of both draw
    // environments. 0x14 goes to offset 2 of the first environment and 0xCF to its offset 6.
    c.V1 = 0x14;
    c.V0 = 0xCF;
    ma.WriteU32(c.SP + 16u, (uint)(c.RA));
    c.At = 0x80040000; // Load address of D_8003CB0E
    ma.WriteU16(c.At - 0x34F2, (ushort)(c.V1));
    c.At = 0x80040000; // Load address of D_8003CB12
    ma.WriteU16(c.At - 0x34EE, (ushort)(c.V0));
    // A0 changes only the second environment's offset-2 halfword: a non-zero A0 gives 0x114, and
    // zero gives 0x14 like the first. Offset 6 gets 0xCF in both cases.
    if (c.A0 != 0)
    {
        c.V0 = 0x114;
    }
    else
    {
        c.V0 = 0x114;
        c.At = 0x80050000; // Load address of D_80054302
        ma.WriteU16(c.At + 0x4302, (ushort)(c.V1));
        c.V0 = 0xCF;
        goto L_801B1A08;
    }
    c.At = 0x80050000; // Load address of D_80054302
    ma.WriteU16(c.At + 0x4302, (ushort)(c.V0));
    c.V0 = 0xCF;
L_801B1A08:
    c.At = 0x80050000; // Load address of D_80054306
    ma.WriteU16(c.At + 0x4306, (ushort)(c.V0));
    // 1 goes to offset 0x18 of both environments (isbg in the DRAWENV layout), and the call then
    // zeroes the background colour bytes after it.
    c.V0 = 0x1;
    c.At = 0x80050000; // Load address of D_80054318
    ma.WriteU8(c.At + 0x4318, (byte)(c.V0));
    c.At = 0x80040000; // Load address of D_8003CB24
    ma.WriteU8(c.At - 0x34DC, (byte)(c.V0));
    c.RA = 0x801B19C4;
    SetDisplayBufferColorsToBlack_sel(c, m);
    // Zeroes offsets 0x16 and 0x6D of both bases. Offset 0x6D lies 0x11 bytes into the display
    // environment that starts at +0x5C.
    c.At = 0x80050000; // Load address of D_80054316
    ma.WriteU8(c.At + 0x4316, (byte)(0x0));
    c.At = 0x80040000; // Load address of D_8003CB22
    ma.WriteU8(c.At - 0x34DE, (byte)(0x0));
    c.At = 0x80050000; // Load address of D_8005436D
    ma.WriteU8(c.At + 0x436D, (byte)(0x0));
    c.At = 0x80040000; // Load address of D_8003CB79
    ma.WriteU8(c.At - 0x3487, (byte)(0x0));
    c.RA = ma.ReadU32(c.SP + 16u);
    c.SP += 0x18;
    return;
}

// Function: func_801B19F4
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B19F4(CpuContext c, IMemory m)
{
    // A false result from the display-mode hook skips func_801B19F4_Impl.
    if (!PreHook.Run(DisplayModeHooks.PreStageDisplayBuffer, c, m))
    {
        return;
    }
    func_801B19F4_Impl(c, m);
}

// Function: func_801B19F4_Impl
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B19F4_Impl(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x28;
    ma.WriteU32(c.SP + 28u, (uint)(c.S1));
    // Positions are crossed between the two pairs. The pair at 0x8003CB0C draws at x = 0 and
    // displays at x = 0x100, while the pair at 0x80054300 draws at x = 0x100 and displays at x =
    // 0, so each draws where the other is shown.
    c.S1 = 0x80040000; // Load address of D_8003CB0C
    c.S1 = c.S1 - 0x34F4u;
    c.A0 = c.S1;
    c.A1 = 0x0;
    c.A2 = 0x0;
    c.A3 = 0x100;
    ma.WriteU32(c.SP + 24u, (uint)(c.S0));
    // S0 holds 0xF0, the fifth argument of every SetDef call, which goes on the stack at SP + 16.
    // It is written again before each call because the callee may reuse that argument slot.
    c.S0 = 0xF0;
    ma.WriteU32(c.SP + 32u, (uint)(c.RA));
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1A28;
    SoTN_main.SetDefDrawEnv(c, m);
    c.A0 = 0x80050000; // Load address of D_80054300
    c.A0 = c.A0 + 0x4300u;
    c.A1 = 0x100;
    c.A2 = 0x0;
    c.A3 = 0x100;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1A44;
    SoTN_main.SetDefDrawEnv(c, m);
    // S1 still holds 0x8003CB0C because S registers survive calls. Adding 0x5C addresses the
    // display environment that follows the draw environment.
    c.A0 = c.S1 + 0x5Cu;
    c.A1 = 0x100;
    c.A2 = 0x0;
    c.A3 = 0x100;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1A5C;
    SoTN_main.SetDefDispEnv(c, m);
    c.A0 = 0x80050000; // Load address of D_8005435C
    c.A0 = c.A0 + 0x435Cu;
    c.A1 = 0x0;
    c.A2 = 0x0;
    c.A3 = 0x100;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1A78;
    SoTN_main.SetDefDispEnv(c, m);
    // The call goes through the hooked wrapper func_801B195C, so its widescreen hook runs too. A0
    // = 0 gives both draw environments 0x14 at offset 2.
    c.A0 = 0x0;
    c.RA = 0x801B1A80;
    func_801B195C(c, m);
    c.RA = ma.ReadU32(c.SP + 32u);
    c.S1 = ma.ReadU32(c.SP + 28u);
    c.S0 = ma.ReadU32(c.SP + 24u);
    c.SP += 0x28;
    return;
}

// Function: SetTitleDisplayBuffer_sel
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetTitleDisplayBuffer_sel(CpuContext c, IMemory m)
{
    // Both hooks must return true for the body to run, and the widescreen hook runs only after the
    // display-mode hook has returned true.
    if (!PreHook.Run(DisplayModeHooks.PreTitleDisplayBuffer, c, m))
    {
        return;
    }
    if (!PreHook.Run(WidescreenPatch.SetTitleDisplayBufferWide, c, m))
    {
        return;
    }
    SetTitleDisplayBuffer_sel_Impl(c, m);
}

// Function: SetTitleDisplayBuffer_sel_Impl
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetTitleDisplayBuffer_sel_Impl(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x28;
    ma.WriteU32(c.SP + 28u, (uint)(c.S1));
    // The pairs match func_801B19F4_Impl but are split vertically with width 0x200. The 0x8003CB0C
    // pair draws at y = 0 and displays at y = 0x100, and the 0x80054300 pair draws at y = 0x100
    // and displays at y = 0.
    c.S1 = 0x80040000; // Load address of D_8003CB0C
    c.S1 = c.S1 - 0x34F4u;
    c.A0 = c.S1;
    c.A1 = 0x0;
    c.A2 = 0x0;
    c.A3 = 0x200;
    ma.WriteU32(c.SP + 24u, (uint)(c.S0));
    c.S0 = 0xF0;
    ma.WriteU32(c.SP + 32u, (uint)(c.RA));
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1ACC;
    SoTN_main.SetDefDrawEnv(c, m);
    c.A0 = 0x80050000; // Load address of D_80054300
    c.A0 = c.A0 + 0x4300u;
    c.A1 = 0x0;
    c.A2 = 0x100;
    c.A3 = 0x200;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1AE8;
    SoTN_main.SetDefDrawEnv(c, m);
    c.A0 = c.S1 + 0x5Cu;
    c.A1 = 0x0;
    c.A2 = 0x100;
    c.A3 = 0x200;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1B00;
    SoTN_main.SetDefDispEnv(c, m);
    c.A0 = 0x80050000; // Load address of D_8005435C
    c.A0 = c.A0 + 0x435Cu;
    c.A1 = 0x0;
    c.A2 = 0x0;
    c.A3 = 0x200;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1B1C;
    SoTN_main.SetDefDispEnv(c, m);
    // Offsets 2 and 6 are written here directly rather than through func_801B195C. The second
    // environment gets 0x100 and 0xF0 and the first gets 0 and 0xF0, matching each one's draw y
    // and the fifth SetDef argument.
    c.V0 = 0x100;
    c.At = 0x80050000; // Load address of D_80054302
    ma.WriteU16(c.At + 0x4302, (ushort)(c.V0));
    c.V0 = 0xF0;
    c.At = 0x80050000; // Load address of D_80054306
    ma.WriteU16(c.At + 0x4306, (ushort)(c.V0));
    c.At = 0x80040000; // Load address of D_8003CB12
    ma.WriteU16(c.At - 0x34EE, (ushort)(c.V0));
    c.V0 = 0x1;
    c.At = 0x80040000; // Load address of D_8003CB0E
    ma.WriteU16(c.At - 0x34F2, (ushort)(0x0));
    c.At = 0x80050000; // Load address of D_80054318
    ma.WriteU8(c.At + 0x4318, (byte)(c.V0));
    c.At = 0x80040000; // Load address of D_8003CB24
    ma.WriteU8(c.At - 0x34DC, (byte)(c.V0));
    // Unlike func_801B195C_Impl, this leaves the offset-0x16 bytes as the SetDef calls set them.
    c.RA = 0x801B1B60;
    SetDisplayBufferColorsToBlack_sel(c, m);
    c.At = 0x80050000; // Load address of D_8005436D
    ma.WriteU8(c.At + 0x436D, (byte)(0x0));
    c.At = 0x80040000; // Load address of D_8003CB79
    ma.WriteU8(c.At - 0x3487, (byte)(0x0));
    c.RA = ma.ReadU32(c.SP + 32u);
    c.S1 = ma.ReadU32(c.SP + 28u);
    c.S0 = ma.ReadU32(c.SP + 24u);
    c.SP += 0x28;
    return;
}

// Function: SetTitleDisplayBuffer256
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetTitleDisplayBuffer256(CpuContext c, IMemory m)
{
    // Shares the display-mode hook with SetTitleDisplayBuffer_sel but uses its own widescreen
    // hook.
    if (!PreHook.Run(DisplayModeHooks.PreTitleDisplayBuffer, c, m))
    {
        return;
    }
    if (!PreHook.Run(WidescreenPatch.SetTitleDisplayBuffer256Wide, c, m))
    {
        return;
    }
    SetTitleDisplayBuffer256_Impl(c, m);
}

// Function: SetTitleDisplayBuffer256_Impl
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetTitleDisplayBuffer256_Impl(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x28;
    ma.WriteU32(c.SP + 28u, (uint)(c.S1));
    // Identical to SetTitleDisplayBuffer_sel_Impl, except that every SetDef call gets 0x180
    // instead of 0x200 in A3.
    c.S1 = 0x80040000; // Load address of D_8003CB0C
    c.S1 = c.S1 - 0x34F4u;
    c.A0 = c.S1;
    c.A1 = 0x0;
    c.A2 = 0x0;
    c.A3 = 0x180;
    ma.WriteU32(c.SP + 24u, (uint)(c.S0));
    c.S0 = 0xF0;
    ma.WriteU32(c.SP + 32u, (uint)(c.RA));
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1BBC;
    SoTN_main.SetDefDrawEnv(c, m);
    c.A0 = 0x80050000; // Load address of D_80054300
    c.A0 = c.A0 + 0x4300u;
    c.A1 = 0x0;
    c.A2 = 0x100;
    c.A3 = 0x180;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1BD8;
    SoTN_main.SetDefDrawEnv(c, m);
    c.A0 = c.S1 + 0x5Cu;
    c.A1 = 0x0;
    c.A2 = 0x100;
    c.A3 = 0x180;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1BF0;
    SoTN_main.SetDefDispEnv(c, m);
    c.A0 = 0x80050000; // Load address of D_8005435C
    c.A0 = c.A0 + 0x435Cu;
    c.A1 = 0x0;
    c.A2 = 0x0;
    c.A3 = 0x180;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.RA = 0x801B1C0C;
    SoTN_main.SetDefDispEnv(c, m);
    c.V0 = 0x100;
    c.At = 0x80050000; // Load address of D_80054302
    ma.WriteU16(c.At + 0x4302, (ushort)(c.V0));
    c.V0 = 0xF0;
    c.At = 0x80050000; // Load address of D_80054306
    ma.WriteU16(c.At + 0x4306, (ushort)(c.V0));
    c.At = 0x80040000; // Load address of D_8003CB12
    ma.WriteU16(c.At - 0x34EE, (ushort)(c.V0));
    c.V0 = 0x1;
    c.At = 0x80040000; // Load address of D_8003CB0E
    ma.WriteU16(c.At - 0x34F2, (ushort)(0x0));
    c.At = 0x80050000; // Load address of D_80054318
    ma.WriteU8(c.At + 0x4318, (byte)(c.V0));
    c.At = 0x80040000; // Load address of D_8003CB24
    ma.WriteU8(c.At - 0x34DC, (byte)(c.V0));
    c.RA = 0x801B1C50;
    SetDisplayBufferColorsToBlack_sel(c, m);
    c.At = 0x80050000; // Load address of D_8005436D
    ma.WriteU8(c.At + 0x436D, (byte)(0x0));
    c.At = 0x80040000; // Load address of D_8003CB79
    ma.WriteU8(c.At - 0x3487, (byte)(0x0));
    c.RA = ma.ReadU32(c.SP + 32u);
    c.S1 = ma.ReadU32(c.SP + 28u);
    c.S0 = ma.ReadU32(c.SP + 24u);
    c.SP += 0x28;
    return;
}

// Function: SetPrimVertexGrey
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetPrimVertexGrey(CpuContext c, IMemory m)
{
    // A0 is the primitive address, A1 the value (only its low byte is stored) and A2 the vertex
    // index. For index 0–3 the three bytes written start at 4 + 0xC × index, giving 4, 0x10, 0x1C
    // or 0x28. Any other index, negative ones included, writes nothing.
    PSMemory ma = (PSMemory)m;
    c.V0 = 0x1;
    // Index 1 is tested first. The signed compare then splits the rest: below 2 means 0 or
    // negative, and otherwise the index is 2, 3 or larger.
    if (c.A2 == c.V0)
    {
        c.V0 = (uint)((int)c.A2 < 0x2 ? 1 : 0);
    }
    else
    {
        c.V0 = (uint)((int)c.A2 < 0x2 ? 1 : 0);
        if (c.V0 != 0)
        {
            // Negative indices return here.
            if (c.A2 != 0)
            {
                goto L_801B1EF0;
            }
        }
        else
        {
            c.V0 = 0x2;
            if (c.A2 == c.V0)
            {
                c.V0 = 0x3;
                goto L_801B1E94;
            }
            c.V0 = 0x3;
            if (c.A2 != c.V0)
            {
                goto L_801B1EF0;
            }
            goto L_801B1EC0;
        }
        // Index 0 writes bytes 4–6 from the highest down; the order does not matter because they
        // are separate bytes.
        ma.WriteU8(c.A0 + 0x6u, (byte)(c.A1));
        ma.WriteU8(c.A0 + 0x5u, (byte)(c.A1));
        ma.WriteU8(c.A0 + 0x4u, (byte)(c.A1));
        return;
    }
    ma.WriteU8(c.A0 + 0x12u, (byte)(c.A1));
    ma.WriteU8(c.A0 + 0x11u, (byte)(c.A1));
    ma.WriteU8(c.A0 + 0x10u, (byte)(c.A1));
    return;
L_801B1E94:
    ma.WriteU8(c.A0 + 0x1Eu, (byte)(c.A1));
    ma.WriteU8(c.A0 + 0x1Du, (byte)(c.A1));
    ma.WriteU8(c.A0 + 0x1Cu, (byte)(c.A1));
    return;
L_801B1EC0:
    ma.WriteU8(c.A0 + 0x2Au, (byte)(c.A1));
    ma.WriteU8(c.A0 + 0x29u, (byte)(c.A1));
    ma.WriteU8(c.A0 + 0x28u, (byte)(c.A1));
L_801B1EF0:
    return;
}

// Function: SetPrimGrey
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SetPrimGrey(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x20;
    ma.WriteU32(c.SP + 0x14u, (uint)(c.S1));
    // The primitive address and the masked value stay in S1 and S0 because A registers are not
    // preserved across calls. Both are reloaded into A0 and A1 before each of the four calls for
    // vertices 0 to 3.
    c.S1 = c.A0;
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    // Because of this mask, A1 = 0x1FF stores 0xFF in all twelve colour bytes.
    c.S0 = c.A1 & 0xFF;
    c.A1 = c.S0;
    ma.WriteU32(c.SP + 24u, (uint)(c.RA));
    c.A2 = 0x0;
    c.RA = 0x801B1D20;
    SetPrimVertexGrey(c, m);
    c.A0 = c.S1;
    c.A1 = c.S0;
    c.A2 = 0x1;
    c.RA = 0x801B1D30;
    SetPrimVertexGrey(c, m);
    c.A0 = c.S1;
    c.A1 = c.S0;
    c.A2 = 0x2;
    c.RA = 0x801B1D40;
    SetPrimVertexGrey(c, m);
    c.A0 = c.S1;
    c.A1 = c.S0;
    c.A2 = 0x3;
    c.RA = 0x801B1D50;
    SetPrimVertexGrey(c, m);
    c.RA = ma.ReadU32(c.SP + 24u);
    c.S1 = ma.ReadU32(c.SP + 0x14u);
    c.S0 = ma.ReadU32(c.SP + 16u);
    c.SP += 0x20;
}

// Function: func_801B1D68
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B1D68(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x18;
    ma.WriteU32(c.SP + 16u, (uint)(c.RA));
    // A0 is left unchanged, so the caller's primitive address goes straight to SetPrimGrey with
    // value 0.
    c.A1 = 0x0;
    c.RA = 0x801B1D78;
    SetPrimGrey(c, m);
    c.RA = ma.ReadU32(c.SP + 16u);
    c.SP += 0x18;
    return;
}

// Function: func_801B1D88
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B1D88(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x18;
    ma.WriteU32(c.SP + 16u, (uint)(c.RA));
    // Same as func_801B1D68, but every vertex gets the value 0x80.
    c.A1 = 0x80;
    c.RA = 0x801B1D98;
    SetPrimGrey(c, m);
    c.RA = ma.ReadU32(c.SP + 16u);
    c.SP += 0x18;
    return;
}

// Function: SEL_InitClutIndices
[MethodImpl(MethodImplOptions.NoInlining)]
public static void SEL_InitClutIndices(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x28;
    ma.WriteU32(c.SP + 28u, (uint)(c.S3));
    // S3 is the running entry index across all three passes and is never reset, so the second pass
    // starts at entry 256 and the third at 512.
    c.S3 = 0x0;
    ma.WriteU32(c.SP + 24u, (uint)(c.S2));
    c.S2 = 0xF0;
    ma.WriteU32(c.SP + 32u, (uint)(c.S4));
    // Fills 768 consecutive 16-bit entries at 0x8003C104 with GetClut(x, y) results, in three
    // passes over rows y = 0xF0 to 0xFF with x stepping by 0x10. The passes use x 0x200–0x2F0,
    // then 0–0xF0, then 0x100–0x1F0, and each writes 16 × 16 = 256 entries.
    c.S4 = 0x80040000; // Load address of D_8003C104
    c.S4 = c.S4 - 0x3EFCu;
    ma.WriteU32(c.SP + 36u, (uint)(c.RA));
    ma.WriteU32(c.SP + 20u, (uint)(c.S1));
    ma.WriteU32(c.SP + 16u, (uint)(c.S0));
    c.S0 = 0x200;
L_801B1FE4:
    Interrupts.Poll(c, m);
    c.V0 = c.S3 << 1;
    // The write pointer is recomputed as S4 + 2 × S3 for each row, which is where the inner loop
    // left off.
    c.S1 = c.V0 + c.S4;
L_801B1FEC:
    Interrupts.Poll(c, m);
    c.A0 = c.S0;
    c.A1 = c.S2;
    c.RA = 0x801B1E44;
    SoTN_main.GetClut(c, m);
    // For example, index 17 holds GetClut(0x210, 0xF1) at 0x8003C104 + 0x22.
    ma.WriteU16(c.S1 + 0x0u, (ushort)(c.V0));
    c.S1 = c.S1 + 0x2u;
    c.S0 = c.S0 + 0x10;
    // Signed compare: the inner loop ends once x reaches 0x300, after 16 entries in the row.
    c.V0 = (uint)((int)c.S0 < 0x300 ? 1 : 0);
    if (c.V0 == 0)
    {
        goto L_801B2054;
    }
    c.S3 = c.S3 + 0x1;
    goto L_801B1FEC;
L_801B2054:
    c.S3 = c.S3 + 0x1;
    c.S2 = c.S2 + 0x1;
    // Rows continue while y < 0x100, and S0 is reset to the pass's starting x before each new row.
    c.V0 = (uint)((int)c.S2 < 0x100 ? 1 : 0);
    if (c.V0 != 0)
    {
        c.S0 = 0x200;
        goto L_801B1FE4;
    }
    c.S0 = 0x200;
    c.S2 = 0xF0;
    c.S4 = 0x80040000; // Load address of D_8003C104
    c.S4 = c.S4 - 0x3EFCu;
    // Second pass: x restarts at 0 and y at 0xF0, while S3 carries on from 256.
    c.S0 = 0x0;
L_801B208C:
    Interrupts.Poll(c, m);
    c.V0 = c.S3 << 1;
    c.S1 = c.V0 + c.S4;
L_801B2094:
    Interrupts.Poll(c, m);
    c.A0 = c.S0;
    c.A1 = c.S2;
    c.RA = 0x801B1E90;
    SoTN_main.GetClut(c, m);
    ma.WriteU16(c.S1 + 0x0u, (ushort)(c.V0));
    c.S1 = c.S1 + 0x2u;
    c.S0 = c.S0 + 0x10;
    c.V0 = (uint)((int)c.S0 < 0x100 ? 1 : 0);
    if (c.V0 == 0)
    {
        goto L_801B20F4;
    }
    c.S3 = c.S3 + 0x1;
    goto L_801B2094;
L_801B20F4:
    c.S3 = c.S3 + 0x1;
    c.S2 = c.S2 + 0x1;
    c.V0 = (uint)((int)c.S2 < 0x100 ? 1 : 0);
    if (c.V0 != 0)
    {
        c.S0 = 0x0;
        goto L_801B208C;
    }
    c.S0 = 0x0;
    c.S2 = 0xF0;
    c.S4 = 0x80040000; // Load address of D_8003C104
    c.S4 = c.S4 - 0x3EFCu;
    // Third pass: x starts at 0x100, and the last entry, 767, is GetClut(0x1F0, 0xFF) at byte
    // offset 0x5FE.
    c.S0 = 0x100;
TAG_801B212C:
    Interrupts.Poll(c, m);
    c.V0 = c.S3 << 1;
    c.S1 = c.V0 + c.S4;
TAG_801B2134:
    Interrupts.Poll(c, m);
    c.A0 = c.S0;
    c.A1 = c.S2;
    c.RA = 0x801B1EDC;
    SoTN_main.GetClut(c, m);
    ma.WriteU16(c.S1 + 0x0u, (ushort)(c.V0));
    c.S1 = c.S1 + 0x2u;
    c.S0 = c.S0 + 0x10;
    c.V0 = (uint)((int)c.S0 < 0x200 ? 1 : 0);
    if (c.V0 == 0)
    {
        goto L_801B2194;
    }
    c.S3 = c.S3 + 0x1;
    goto TAG_801B2134;
L_801B2194:
    c.S3 = c.S3 + 0x1;
    c.S2 = c.S2 + 0x1;
    c.V0 = (uint)((int)c.S2 < 0x100 ? 1 : 0);
    if (c.V0 != 0)
    {
        c.S0 = 0x100;
        goto TAG_801B212C;
    }
    c.S0 = 0x100;
    c.RA = ma.ReadU32(c.SP + 36u);
    c.S4 = ma.ReadU32(c.SP + 32u);
    c.S3 = ma.ReadU32(c.SP + 28u);
    c.S2 = ma.ReadU32(c.SP + 24u);
    c.S1 = ma.ReadU32(c.SP + 20u);
    c.S0 = ma.ReadU32(c.SP + 16u);
    c.SP += 0x28;
    return;
}

// Function: func_801B1ED0
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B1ED0(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    // Zeroes 16 words going downward from 0x801BC3D4. V1 counts down from 15, and the loop stops
    // after the write that takes V1 to -1, so the last word cleared is 0x801BC3D4 − 15 × 4 =
    // 0x801BC398.
    c.V1 = 0xF;
    c.V0 = 0x801C0000; // Load address of D_801BC3D4
    c.V0 = c.V0 - 0x3C2Cu;
L_801B21C4:
    Interrupts.Poll(c, m);
    ma.WriteU32(c.V0 + 0x0u, (uint)(0x0));
    c.V1 = c.V1 - 0x1;
    if ((int)c.V1 >= 0)
    {
        c.V0 = c.V0 - 0x4;
        goto L_801B21C4;
    }
    c.V0 = c.V0 - 0x4;
    return;
}

// Function: func_801B1EF4
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B1EF4(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    c.SP -= 0x18;
    ma.WriteU32(c.SP + 16u, (uint)(c.RA));
    // When bit 7 is clear, the low nibble moves up: V0 = (A0 << 4) & 0xF0. So 0x05 gives 0x50 and
    // 0x1F gives 0xF0.
    c.V0 = c.A0 & 0x80;
    if (c.V0 != 0)
    {
        c.V1 = c.A0;
    }
    else
    {
        c.V1 = c.A0;
        c.V0 = c.V1 << 0x4;
        c.V0 = c.V0 & 0xF0;
        goto L_801B2228;
    }
    // When bit 7 is set, the routine recurses on (A0 & 0x7F) + 3, so 0x85 becomes 0x08 and returns
    // 0x80. Only low-seven-bit values 0x7D–0x7F give another bit-7 value (0x80–0x82), and that
    // becomes 3–5, so recursion is at most two levels deep.
    c.A0 = c.A0 & 0x7F;
    c.A0 = c.A0 + 0x3;
    c.RA = 0x801B1F20;
    func_801B1EF4(c, m);
    c.V0 = c.V0 & 0xFF;
L_801B2228:
    c.RA = ma.ReadU32(c.SP + 16u);
    c.SP += 0x18;
    return;
}

// Function: func_801B1F34
[MethodImpl(MethodImplOptions.NoInlining)]
public static void func_801B1F34(CpuContext c, IMemory m)
{
    PSMemory ma = (PSMemory)m;
    // Stores the address 0x80080FE4 itself, not a value read from it, into the word at 0x801BAFD0.
    // No frame is built because no call is made.
    c.V0 = 0x80080000; // Load address of D_80080FE4
    c.V0 = c.V0 + 0xFE4u;
    c.At = 0x801C0000; // Load address of D_801BAFD0
    ma.WriteU32(c.At - 0x5030, (uint)(c.V0));
}

}
