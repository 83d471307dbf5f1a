/*
 * Three step handlers, each run once per call, keep MIPS-style register and stack conventions on
 * CpuContext and store state in emulated memory through PSMemory. Each one first calls
 * BO6_RicCheckInput with its own mask, and a nonzero V0 from that call leaves the handler with
 * nothing more changed. Otherwise they adjust speed through DecelerateX_bo6 and BO6_RicSetSpeedX,
 * branch on BO6_RicCheckFacing, and may set an animation or dispatch to 0x801BBDC0. They share a
 * halfword counter at 0x80076306: BO6_RicStepRun checks it, BO6_RicStepJump moves it through 0x40,
 * 0x41 and 0x42 or resets it to zero, and BO6_RicStepFall only acts when it is zero.
 * BO6_RicStepJump and BO6_RicStepRun also share a flags halfword at 0x801D165C and a word at
 * 0x800762E4.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo6
{
    /// <summary>
    /// First stores 8 into two halfwords, then runs the input check. On a zero check result it
    /// decelerates with 0x2000. After that it either stands, or sets speed 0x24000 when facing
    /// reports a change and the counter at 0x80076306 is zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepRun(CpuContext c, IMemory m)
    {
        // The typed reads and writes below need PSMemory; a cast on any other IMemory
        // implementation throws InvalidCastException.
        PSMemory ctx = (PSMemory)m;
        // Builds a 0x18-byte frame and saves RA at SP+0x10, because every call below overwrites
        // c.RA; the epilogue restores both.
        c.SP = c.SP - 0x18u;
        // The two halfwords receive 8 before the input check, so they are set even when the check
        // ends the step early.
        c.V0 = 0x8u;
        ctx.WriteU32(c.SP + 0x10u, c.RA);
        c.At = 0x801D0000u;
        ctx.WriteU16(c.At + 0x1608u, (ushort)c.V0);
        c.At = 0x801D0000u;
        ctx.WriteU16(c.At + 0x15FAu, (ushort)c.V0);
        c.A0 = 0x305Cu;
        // Each call is preceded by loading RA with the return address of that call site, so a
        // callee that reads or saves RA sees the value the jal convention would give.
        c.RA = 0x801B6ECCu;
        BO6_RicCheckInput(c, m);
        // A nonzero V0 skips straight to the epilogue.
        if (c.V0 == 0x0u)
        {
            c.A0 = 0x2000u;
            c.RA = 0x801B6EDCu;
            DecelerateX_bo6(c, m);
            c.RA = 0x801B6EE4u;
            BO6_RicCheckFacing(c, m);
            // A zero result takes the stand path; a nonzero result takes the speed path instead.
            if (c.V0 == 0x0u)
            {
                c.A0 = 0x0u;
                c.RA = 0x801B6EF4u;
                BO6_RicSetStand(c, m);
                c.V0 = 0x801D0000u;
                // The halfword is sign-extended, but only zero versus nonzero matters; nonzero
                // clears the word at 0x800762E0 instead of going on to the animation test.
                c.V0 = (uint)(short)ctx.ReadU16(c.V0 + 0x160Eu);
                if (c.V0 == 0x0u)
                {
                    c.V0 = 0x801D0000u;
                    c.V0 = ctx.ReadU32(c.V0 + 0x1618u);
                    // Animation and dispatch run only when bits 2 and 3 of the word at 0x801D1618
                    // are both clear; a value of 0x4 or 0x8 skips them.
                    c.V0 = c.V0 & 0xCu;
                    if (c.V0 == 0x0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x1F24u;
                        c.RA = 0x801B6F30u;
                        BO6_RicSetAnimation(c, m);
                        c.A0 = 0x80070000u;
                        // 0x80070000 minus 0x3C48 is 0x8006C3B8; the word loaded from there
                        // becomes the first argument of the dispatched call.
                        c.A0 = ctx.ReadU32(c.A0 - 0x3C48u);
                        c.A1 = 0x0u;
                        c.A2 = 0x0u;
                        c.RA = 0x801B6F44u;
                        // The call goes through Dispatcher by address, with A1 and A2 both zero
                        // here; BO6_RicStepJump makes the same call with A1 set to 0x11.
                        Dispatcher.Call(c, m, 0x801BBDC0u);
                    }
                }
                else
                {
                    c.At = 0x80070000u;
                    ctx.WriteU32(c.At + 0x62E0u, 0x0u);
                }
            }
            else
            {
                c.V0 = 0x80070000u;
                c.V0 = ctx.ReadU16(c.V0 + 0x6306u);
                // BO6_RicSetSpeedX is called only when the counter halfword is zero, with A0 =
                // 0x20000 | 0x4000 = 0x24000.
                if (c.V0 != 0x0u)
                {
                    c.A0 = 0x20000u;
                }
                else
                {
                    c.A0 = 0x20000u;
                    c.A0 = c.A0 | 0x4000u;
                    c.RA = 0x801B6F78u;
                    BO6_RicSetSpeedX(c, m);
                }
            }
        }
        // Epilogue: restores the saved RA and releases the frame.
        c.RA = ctx.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
        return;
    }

    /// <summary>
    /// Optionally clamps the word at 0x800762E4 first. Then, if the input check returns zero, it
    /// branches on the counter halfword at 0x80076306: 0 (speed and flag updates, possibly starting
    /// phase 2), 0x40, 0x41 and 0x42. Any other value leaves everything unchanged. RA, S0 and S1
    /// are saved because the code uses S0 and S1 as address holders across calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepJump(CpuContext c, IMemory m)
    {
        PSMemory ctx = (PSMemory)m;
        c.V0 = 0x801D0000u;
        // The word is read before the frame is built; only bit 1 (mask 2) is used, to decide
        // whether the clamp below runs.
        c.V0 = ctx.ReadU32(c.V0 + 0x1618u);
        c.SP = c.SP - 0x20u;
        ctx.WriteU32(c.SP + 0x18u, c.RA);
        ctx.WriteU32(c.SP + 0x14u, c.S1);
        c.V0 = c.V0 & 0x2u;
        if (c.V0 == 0x0u)
        {
            ctx.WriteU32(c.SP + 0x10u, c.S0);
        }
        else
        {
            // S0 is saved on both paths; only the placement differs.
            ctx.WriteU32(c.SP + 0x10u, c.S0);
            c.A0 = 0x80070000u;
            c.A0 = c.A0 + 0x62E4u;
            c.V0 = ctx.ReadU32(c.A0);
            c.V1 = 0xFFFF0000u;
            // Signed compare: 0xFFFE0000 (-0x20000) is below 0xFFFF0000 (-0x10000), so it is
            // replaced with 0xFFFFC000 (-0x4000), and bit 0x20 is set in the flags halfword at
            // 0x801D165C. A value such as -0x8000 is left unchanged.
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            c.V1 = 0xFFFFC000u;
            if (c.V0 != 0x0u)
            {
                c.V0 = 0x801D0000u;
                c.V0 = ctx.ReadU16(c.V0 + 0x165Cu);
                ctx.WriteU32(c.A0, c.V1);
                c.V0 = c.V0 | 0x20u;
                c.At = 0x801D0000u;
                ctx.WriteU16(c.At + 0x165Cu, (ushort)c.V0);
            }
        }
        c.A0 = 0x10000u;
        // The mask passed to the input check is 0x11009; a nonzero result skips every counter
        // phase.
        c.A0 = c.A0 | 0x1009u;
        c.RA = 0x801B6FE8u;
        BO6_RicCheckInput(c, m);
        if (c.V0 != 0x0u)
        {
            c.V0 = 0x40u;
        }
        else
        {
            c.V0 = 0x40u;
            c.S1 = 0x80070000u;
            // S1 keeps the counter address so that later stores through S1 still reach 0x80076306
            // after the intervening calls.
            c.S1 = c.S1 + 0x6306u;
            c.V1 = ctx.ReadU16(c.S1);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 0x41) ? 1 : 0);
                c.A0 = 0x1u;
                c.A1 = 0x1u;
                c.RA = 0x801B7138u;
                // The call gets A0 = 1 and A1 = 1, as in the other phases.
                BO6_DisableAfterImage(c, m);
                c.V0 = 0x80070000u;
                c.V0 = ctx.ReadU16(c.V0 + 0x6328u);
                // An unsigned halfword at 0x80076328 below 3 (0, 1 or 2) uses the facing check; 3
                // and above uses the bits of the word at 0x801D15E0.
                c.V0 = (uint)((c.V0 < 0x3u) ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    c.RA = 0x801B7158u;
                    BO6_RicCheckFacing(c, m);
                    if (c.V0 != 0x0u)
                    {
                        c.V0 = 0x801D0000u;
                        c.V0 = ctx.ReadU16(c.V0 + 0x165Cu);
                        c.V0 = c.V0 & 0x10u;
                        // Bit 0x10 of the flags selects the speed: clear gives 0x10000 | 0x4000 =
                        // 0x14000, set gives 0x24000.
                        if (c.V0 == 0x0u)
                        {
                            c.A0 = 0x10000u;
                        }
                        else
                        {
                            c.A0 = 0x20000u;
                        }
                        c.A0 = c.A0 | 0x4000u;
                        c.RA = 0x801B7184u;
                        BO6_RicSetSpeedX(c, m);
                        c.V1 = 0x801D0000u;
                        c.V1 = c.V1 + 0x165Cu;
                        c.V0 = ctx.ReadU16(c.V1);
                        // 0xFFFB clears bit 2 and 0xFFEF clears bit 4. V1 keeps the flags address
                        // and V0 the new value, and all four branches share the single store after
                        // them.
                        c.V0 = c.V0 & 0xFFFBu;
                    }
                    else
                    {
                        c.V1 = 0x801D0000u;
                        c.V1 = c.V1 + 0x165Cu;
                        c.V0 = ctx.ReadU16(c.V1);
                        c.V0 = c.V0 & 0xFFEFu;
                    }
                }
                else
                {
                    c.V1 = 0x801D0000u;
                    c.V1 = ctx.ReadU32(c.V1 + 0x15E0u);
                    c.V0 = c.V1 & 0x2000u;
                    // pushing becomes true when bit 0x2000 is set and the halfword at 0x800762EC
                    // is zero, or when bit 0x8000 is set and that halfword is nonzero. For
                    // example, 0x8000 with a halfword of 3 gives true, and 0x2000 with a halfword
                    // of 3 gives false.
                    bool pushing = false;
                    if (c.V0 != 0x0u)
                    {
                        c.V0 = c.V1 & 0x8000u;
                        c.V0 = 0x80070000u;
                        c.V0 = ctx.ReadU16(c.V0 + 0x62ECu);
                        pushing = c.V0 == 0x0u;
                    }
                    c.V0 = c.V1 & 0x8000u;
                    if (!pushing && c.V0 != 0x0u)
                    {
                        c.V0 = 0x80070000u;
                        c.V0 = ctx.ReadU16(c.V0 + 0x62ECu);
                        pushing = c.V0 != 0x0u;
                    }
                    if (pushing)
                    {
                        c.V0 = 0x801D0000u;
                        c.V0 = ctx.ReadU16(c.V0 + 0x165Cu);
                        c.V0 = c.V0 & 0x10u;
                        if (c.V0 == 0x0u)
                        {
                            c.A0 = 0x10000u;
                        }
                        else
                        {
                            c.A0 = 0x20000u;
                        }
                        c.A0 = c.A0 | 0x4000u;
                        c.RA = 0x801B7204u;
                        BO6_RicSetSpeedX(c, m);
                        c.A0 = 0x10000u;
                        c.A0 = c.A0 | 0x4000u;
                        c.RA = 0x801B7210u;
                        BO6_RicSetSpeedX(c, m);
                        c.V1 = 0x801D0000u;
                        c.V1 = c.V1 + 0x165Cu;
                        c.V0 = ctx.ReadU16(c.V1);
                        c.V0 = c.V0 & 0xFFFBu;
                    }
                    else
                    {
                        c.V1 = 0x801D0000u;
                        c.V1 = c.V1 + 0x165Cu;
                        c.V0 = ctx.ReadU16(c.V1);
                        c.V0 = c.V0 & 0xFFEFu;
                    }
                }
                // Shared store of the updated flags halfword, reached from all four branches
                // above.
                ctx.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = 0x80070000u;
                c.V0 = (uint)(short)ctx.ReadU16(c.V0 + 0x632Au);
                // A negative sign-extended halfword at 0x8007632A ends this phase; otherwise the
                // counter stays at 0x40.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0x801D0000u;
                    c.V0 = ctx.ReadU32(c.V0 + 0x15E0u);
                    c.V0 = c.V0 & 0x80u;
                    c.V1 = 0x2u;
                    // Bit 0x80 of the word at 0x801D15E0 picks the outcome. Clear resets
                    // 0x801D165E and the counter to 0 and sets animation 0x801820B0. Set stores 2
                    // at 0x801D165E, advances the counter, sets animation 0x801822C8 and
                    // dispatches.
                    if (c.V0 == 0x0u)
                    {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x20B0u;
                        c.At = 0x801D0000u;
                        ctx.WriteU16(c.At + 0x165Eu, (ushort)0x0u);
                        c.At = 0x80070000u;
                        ctx.WriteU16(c.At + 0x6306u, (ushort)0x0u);
                        c.RA = 0x801B742Cu;
                        BO6_RicSetAnimation(c, m);
                    }
                    else
                    {
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x22C8u;
                        c.V0 = 0x80070000u;
                        c.V0 = ctx.ReadU16(c.V0 + 0x6306u);
                        c.At = 0x801D0000u;
                        ctx.WriteU16(c.At + 0x165Eu, (ushort)c.V1);
                        // The counter read here is 0x40 on this path, so it becomes 0x41; the
                        // store keeps 16 bits.
                        c.V0 = c.V0 + 0x1u;
                        c.At = 0x80070000u;
                        ctx.WriteU16(c.At + 0x6306u, (ushort)c.V0);
                        c.RA = 0x801B7294u;
                        BO6_RicSetAnimation(c, m);
                        c.A1 = 0x11u;
                        c.A0 = 0x80070000u;
                        c.A0 = ctx.ReadU32(c.A0 - 0x3C48u);
                        c.A2 = 0x0u;
                        c.RA = 0x801B72A8u;
                        Dispatcher.Call(c, m, 0x801BBDC0u);
                    }
                }
            }
            else
            {
                // Signed test for values below 0x41; within that range only 0 does anything, and 1
                // through 0x3F leave everything unchanged.
                c.V0 = (uint)(((int)c.V1 < 0x41) ? 1 : 0);
                if (c.V0 != 0x0u)
                {
                    if (c.V1 == 0x0u)
                    {
                        // Phase 0 decelerates with 0x1000, the same amount BO6_RicStepFall uses.
                        c.A0 = 0x1000u;
                        c.RA = 0x801B7044u;
                        DecelerateX_bo6(c, m);
                        c.RA = 0x801B704Cu;
                        BO6_RicCheckFacing(c, m);
                        if (c.V0 != 0x0u)
                        {
                            c.V0 = 0x801D0000u;
                            c.V0 = ctx.ReadU16(c.V0 + 0x165Cu);
                            c.V0 = c.V0 & 0x10u;
                            if (c.V0 == 0x0u)
                            {
                                c.A0 = 0x10000u;
                            }
                            else
                            {
                                c.A0 = 0x20000u;
                            }
                            c.A0 = c.A0 | 0x4000u;
                            c.RA = 0x801B7078u;
                            BO6_RicSetSpeedX(c, m);
                            c.V1 = 0x801D0000u;
                            c.V1 = c.V1 + 0x165Cu;
                            c.V0 = ctx.ReadU16(c.V1);
                            c.V0 = c.V0 & 0xFFFBu;
                            ctx.WriteU16(c.V1, (ushort)c.V0);
                        }
                        else
                        {
                            c.S0 = 0x801D0000u;
                            // S0 holds the flags address across the store and the 32-bit read that
                            // follows.
                            c.S0 = c.S0 + 0x165Cu;
                            c.V0 = ctx.ReadU16(c.S0);
                            c.V1 = 0x80070000u;
                            c.V1 = ctx.ReadU16(c.V1 + 0x6328u);
                            c.V0 = c.V0 & 0xFFEFu;
                            // Both outcomes store the flags with bit 4 cleared; only a halfword at
                            // 0x80076328 below 2 goes on to the further test.
                            c.V1 = (uint)((c.V1 < 0x2u) ? 1 : 0);
                            if (c.V1 == 0x0u)
                            {
                                ctx.WriteU16(c.S0, (ushort)c.V0);
                            }
                            else
                            {
                                ctx.WriteU16(c.S0, (ushort)c.V0);
                                // A 32-bit read starting at the flags address, just after the
                                // halfword store. The test (word & 0xC) == 4 requires bit 2 set
                                // and bit 3 clear: 0x4 and 0x14 pass, 0xC and 0x8 do not.
                                c.V0 = ctx.ReadU32(c.S0);
                                c.V1 = 0x4u;
                                c.V0 = c.V0 & 0xCu;
                                if (c.V0 == c.V1)
                                {
                                    c.V0 = 0x801D0000u;
                                    c.V0 = ctx.ReadU32(c.V0 + 0x15E4u);
                                    c.V0 = c.V0 & 0x40u;
                                    // Everything in this block runs only when bit 0x40 of the word
                                    // at 0x801D15E4 is also set.
                                    if (c.V0 != 0x0u)
                                    {
                                        c.A0 = 0x80180000u;
                                        c.A0 = c.A0 + 0x20E4u;
                                        c.RA = 0x801B70F4u;
                                        BO6_RicSetAnimation(c, m);
                                        c.A0 = 0xFFFE0000u;
                                        // 0xFFFE8000 is -0x18000 as a signed value; it is passed
                                        // to BO6_RicSetSpeedX after animation 0x801820E4 is set.
                                        c.A0 = c.A0 | 0x8000u;
                                        c.RA = 0x801B7100u;
                                        BO6_RicSetSpeedX(c, m);
                                        c.V0 = 0xFFFD0000u;
                                        // Stores 0xFFFD6000 (-0x2A000) into the word at
                                        // 0x800762E4, the same word the clamp at the start of this
                                        // method limits.
                                        c.V0 = c.V0 | 0x6000u;
                                        c.At = 0x80070000u;
                                        ctx.WriteU32(c.At + 0x62E4u, c.V0);
                                        c.V0 = ctx.ReadU16(c.S0);
                                        c.V1 = 0x2u;
                                        // Sets the counter at S1 to 2.
                                        ctx.WriteU16(c.S1, (ushort)c.V1);
                                        // Sets bits 1 and 3 and clears bit 2 of the flags; for
                                        // example 0x0004 becomes 0x000A.
                                        c.V0 = c.V0 | 0xAu;
                                        c.V0 = c.V0 & 0xFFFBu;
                                        ctx.WriteU16(c.S0, (ushort)c.V0);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 0x41u;
                    // Phase 0x41 only resets counter and 0x801D165E to 0 and sets animation
                    // 0x801820B0, and only when bit 0x80 of the word at 0x801D15E0 is clear;
                    // otherwise the counter stays 0x41.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x42u;
                        c.A0 = 0x1u;
                        c.A1 = 0x1u;
                        c.RA = 0x801B72BCu;
                        BO6_DisableAfterImage(c, m);
                        c.V0 = 0x801D0000u;
                        c.V0 = ctx.ReadU32(c.V0 + 0x15E0u);
                        c.V0 = c.V0 & 0x80u;
                        if (c.V0 == 0x0u)
                        {
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 + 0x20B0u;
                            c.At = 0x801D0000u;
                            ctx.WriteU16(c.At + 0x165Eu, (ushort)0x0u);
                            ctx.WriteU16(c.S1, (ushort)0x0u);
                            c.RA = 0x801B742Cu;
                            BO6_RicSetAnimation(c, m);
                        }
                    }
                    else
                    {
                        c.V0 = 0x42u;
                        // Phase 0x42 repeats the speed and flags update of phase 0x40. When
                        // 0x8007632A is negative it then resets to counter 0 and animation
                        // 0x801820B0 without testing bit 0x80.
                        if (c.V1 == c.V0)
                        {
                            c.A0 = 0x1u;
                            c.A1 = 0x1u;
                            c.RA = 0x801B72F4u;
                            BO6_DisableAfterImage(c, m);
                            c.V0 = 0x80070000u;
                            c.V0 = ctx.ReadU16(c.V0 + 0x6328u);
                            c.V0 = (uint)((c.V0 < 0x3u) ? 1 : 0);
                            if (c.V0 != 0x0u)
                            {
                                c.RA = 0x801B7314u;
                                BO6_RicCheckFacing(c, m);
                                if (c.V0 != 0x0u)
                                {
                                    c.V0 = 0x801D0000u;
                                    c.V0 = ctx.ReadU16(c.V0 + 0x165Cu);
                                    c.V0 = c.V0 & 0x10u;
                                    if (c.V0 == 0x0u)
                                    {
                                        c.A0 = 0x10000u;
                                    }
                                    else
                                    {
                                        c.A0 = 0x20000u;
                                    }
                                    c.A0 = c.A0 | 0x4000u;
                                    c.RA = 0x801B7340u;
                                    BO6_RicSetSpeedX(c, m);
                                    c.V1 = 0x801D0000u;
                                    c.V1 = c.V1 + 0x165Cu;
                                    c.V0 = ctx.ReadU16(c.V1);
                                    c.V0 = c.V0 & 0xFFFBu;
                                }
                                else
                                {
                                    c.V1 = 0x801D0000u;
                                    c.V1 = c.V1 + 0x165Cu;
                                    c.V0 = ctx.ReadU16(c.V1);
                                    c.V0 = c.V0 & 0xFFEFu;
                                }
                            }
                            else
                            {
                                c.V1 = 0x801D0000u;
                                c.V1 = ctx.ReadU32(c.V1 + 0x15E0u);
                                c.V0 = c.V1 & 0x2000u;
                                bool pushing = false;
                                if (c.V0 != 0x0u)
                                {
                                    c.V0 = c.V1 & 0x8000u;
                                    c.V0 = 0x80070000u;
                                    c.V0 = ctx.ReadU16(c.V0 + 0x62ECu);
                                    pushing = c.V0 == 0x0u;
                                }
                                c.V0 = c.V1 & 0x8000u;
                                if (!pushing && c.V0 != 0x0u)
                                {
                                    c.V0 = 0x80070000u;
                                    c.V0 = ctx.ReadU16(c.V0 + 0x62ECu);
                                    pushing = c.V0 != 0x0u;
                                }
                                if (pushing)
                                {
                                    c.V0 = 0x801D0000u;
                                    c.V0 = ctx.ReadU16(c.V0 + 0x165Cu);
                                    c.V0 = c.V0 & 0x10u;
                                    if (c.V0 == 0x0u)
                                    {
                                        c.A0 = 0x10000u;
                                    }
                                    else
                                    {
                                        c.A0 = 0x20000u;
                                    }
                                    c.A0 = c.A0 | 0x4000u;
                                    c.RA = 0x801B73C0u;
                                    BO6_RicSetSpeedX(c, m);
                                    c.A0 = 0x10000u;
                                    c.A0 = c.A0 | 0x4000u;
                                    c.RA = 0x801B73CCu;
                                    BO6_RicSetSpeedX(c, m);
                                    c.V1 = 0x801D0000u;
                                    c.V1 = c.V1 + 0x165Cu;
                                    c.V0 = ctx.ReadU16(c.V1);
                                    c.V0 = c.V0 & 0xFFFBu;
                                }
                                else
                                {
                                    c.V1 = 0x801D0000u;
                                    c.V1 = c.V1 + 0x165Cu;
                                    c.V0 = ctx.ReadU16(c.V1);
                                    c.V0 = c.V0 & 0xFFEFu;
                                }
                            }
                            ctx.WriteU16(c.V1, (ushort)c.V0);
                            c.V0 = 0x80070000u;
                            c.V0 = (uint)(short)ctx.ReadU16(c.V0 + 0x632Au);
                            if ((int)c.V0 < 0)
                            {
                                c.A0 = 0x80180000u;
                                c.A0 = c.A0 + 0x20B0u;
                                c.At = 0x801D0000u;
                                ctx.WriteU16(c.At + 0x165Eu, (ushort)0x0u);
                                c.At = 0x80070000u;
                                ctx.WriteU16(c.At + 0x6306u, (ushort)0x0u);
                                c.RA = 0x801B742Cu;
                                BO6_RicSetAnimation(c, m);
                            }
                        }
                        else
                        {
                            c.A0 = 0x1u;
                        }
                    }
                }
            }
        }
        // Epilogue: restores RA, S1 and S0 from the frame and releases 0x20 bytes.
        c.RA = ctx.ReadU32(c.SP + 0x18u);
        c.S1 = ctx.ReadU32(c.SP + 0x14u);
        c.S0 = ctx.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x20u;
        return;
    }

    /// <summary>
    /// After a zero input check with mask 0x9009 it decelerates with 0x1000. Only when the counter
    /// at 0x80076306 is zero does it call func_us_801B9E70, or set speed 0xC000 when the facing
    /// check returns nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO6_RicStepFall(CpuContext c, IMemory m)
    {
        PSMemory ctx = (PSMemory)m;
        c.SP = c.SP - 0x18u;
        ctx.WriteU32(c.SP + 0x10u, c.RA);
        c.A0 = 0x9009u;
        c.RA = 0x801B7454u;
        BO6_RicCheckInput(c, m);
        if (c.V0 == 0x0u)
        {
            c.A0 = 0x1000u;
            c.RA = 0x801B7464u;
            DecelerateX_bo6(c, m);
            c.V0 = 0x80070000u;
            c.V0 = ctx.ReadU16(c.V0 + 0x6306u);
            if (c.V0 == 0x0u)
            {
                c.V0 = 0x801D0000u;
                c.V0 = (uint)(short)ctx.ReadU16(c.V0 + 0x1602u);
                // V0 serves as the decision value for the test that follows. If the halfword at
                // 0x801D1602 is zero, V0 stays zero and the facing path runs; func_us_801B9E70
                // runs only when that halfword is nonzero and bit 0x40 of the word at 0x801D15E4
                // is set.
                if (c.V0 != 0x0u)
                {
                    c.V0 = 0x801D0000u;
                    c.V0 = ctx.ReadU32(c.V0 + 0x15E4u);
                    c.V0 = c.V0 & 0x40u;
                }
                if (c.V0 != 0x0u)
                {
                    c.RA = 0x801B74ACu;
                    func_us_801B9E70(c, m);
                }
                else
                {
                    c.RA = 0x801B74BCu;
                    BO6_RicCheckFacing(c, m);
                    if (c.V0 != 0x0u)
                    {
                        // A speed of 0xC000 is passed only when BO6_RicCheckFacing returned
                        // nonzero; otherwise speed is left as the deceleration set it.
                        c.A0 = 0xC000u;
                        c.RA = 0x801B74CCu;
                        BO6_RicSetSpeedX(c, m);
                    }
                }
            }
        }
        // Epilogue: restores RA and releases the 0x18-byte frame.
        c.RA = ctx.ReadU32(c.SP + 0x10u);
        c.SP = c.SP + 0x18u;
        return;
    }
}
