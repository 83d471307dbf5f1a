/*
 * Two per-frame state machines, each keeping its step in a global word and advancing by at most
 * one step per call. MemCardInitAndFormat_sel initialises the memory card and then retries
 * formatting against a countdown. SEL_Init arms a group of flags, waits on func_801B9C80 and then
 * clears the back buffer. Each routine saves S0 and RA in its own stack frame, restores them on
 * exit and returns its status in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_sel
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void MemCardInitAndFormat_sel(CpuContext c, IMemory m)
        {
            // S0 is saved at SP+48 and RA at SP+52, and both are restored at the end, so every
            // branch leaves the caller's registers and SP unchanged.
            PSMemory g = (PSMemory)m;
            c.SP = c.SP - 56u;
            uint addr16 = c.SP + 48u;
            g.WriteU32(addr16, c.S0);
            c.S0 = 2149318656u;
            uint addr17 = c.S0 - 20500u;
            // This global word is the step counter: 0 initialises, 1 formats, and any other value
            // returns 0 without doing anything.
            c.S0 = g.ReadU32(addr17);
            c.A0 = 2149318656u;
            uint addr18 = c.A0 - 20496u;
            // The next global word is loaded into A0 and is the argument passed to whichever
            // callee runs.
            c.A0 = g.ReadU32(addr18);
            if (c.S0 == 0u)
            {
                uint addr19 = c.SP + 52u;
                g.WriteU32(addr19, c.RA);
                c.RA = 2149269456u;
                MemcardInit_sel(c, m);
                c.V0 = 2149318656u;
                uint addr21 = c.V0 - 20500u;
                c.V0 = g.ReadU32(addr21);
                // Arms a countdown of 5 beside the step word before moving to step 1. The next
                // call goes straight to formatting.
                c.V1 = 5u;
                c.At = 2149318656u;
                uint addr22 = c.At - 20488u;
                g.WriteU32(addr22, c.V1);
                c.V0 = c.V0 + 1u;
                c.At = 2149318656u;
                uint addr23 = c.At - 20500u;
                g.WriteU32(addr23, c.V0);
                c.V0 = 0u;
            }
            else
            {
                uint addr20 = c.SP + 52u;
                g.WriteU32(addr20, c.RA);
                c.V0 = 1u;
                if (c.S0 == c.V0)
                {
                    c.V0 = 0u;
                    c.A1 = 0u;
                    c.RA = 2149269504u;
                    MemcardFormat_sel(c, m);
                    // S0 is still 1 here, so a format result of 1 means success and returns 1. Any
                    // other result uses up one retry.
                    if (c.V0 != c.S0)
                    {
                        c.V1 = 4294967295u;
                        c.V0 = 2149318656u;
                        uint addr24 = c.V0 - 20488u;
                        c.V0 = g.ReadU32(addr24);
                        c.V0 = c.V0 - 1u;
                        c.At = 2149318656u;
                        uint addr25 = c.At - 20488u;
                        g.WriteU32(addr25, c.V0);
                        // Starting from 5, failures leave 4, 3, 2, 1 and 0 and return 0. The sixth
                        // failure wraps the counter to 0xFFFFFFFF and returns -1. The step word
                        // stays at 1, so later calls keep formatting.
                        if (c.V0 != c.V1)
                        {
                            c.V0 = 0u;
                        }
                        else
                        {
                            c.V0 = 0u;
                            c.V0 = 4294967295u;
                        }
                    }
                    else
                    {
                        c.V1 = 4294967295u;
                        c.V0 = 1u;
                    }
                }
                else
                {
                    c.V0 = 0u;
                }
            }
            c.RA = g.ReadU32(c.SP + 52u);
            c.S0 = g.ReadU32(c.SP + 48u);
            c.SP = c.SP + 56u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SEL_Init(CpuContext c, IMemory m)
        {
            PSMemory g = (PSMemory)m;
            c.SP = c.SP - 24u;
            uint addr11 = c.SP + 16u;
            g.WriteU32(addr11, c.S0);
            c.S0 = 2147745792u;
            uint addr12 = c.S0 - 13916u;
            // Step word: 0 arms the flags, 1 waits for completion, and other values do nothing.
            c.S0 = g.ReadU32(addr12);
            if (c.S0 == 0u)
            {
                uint addr13 = c.SP + 20u;
                g.WriteU32(addr13, c.RA);
                c.V0 = 2147942400u;
                uint addr15 = c.V0 - 15440u;
                c.V0 = g.ReadU32(addr15);
                // While this flag is set, the call returns 1 and stays in step 0, so arming is
                // postponed to a later call.
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    uint addr16 = c.At - 16928u;
                    g.WriteU32(addr16, c.V0);
                    c.At = 2147745792u;
                    uint addr17 = c.At - 14552u;
                    // This word is set to 1 here. Step 1 finishes only after it reads back as 0.
                    g.WriteU32(addr17, c.V0);
                    c.At = 2147745792u;
                    uint addr18 = c.At - 16128u;
                    g.WriteU32(addr18, 0u);
                    c.At = 2147745792u;
                    uint addr19 = c.At - 13916u;
                    g.WriteU32(addr19, c.V0);
                }
            }
            else
            {
                uint addr14 = c.SP + 20u;
                g.WriteU32(addr14, c.RA);
                c.V0 = 1u;
                if (c.S0 == c.V0)
                {
                    c.RA = 2149269692u;
                    func_801B9C80(c, m);
                    c.V0 = 2147745792u;
                    uint addr20 = c.V0 - 14552u;
                    c.V0 = g.ReadU32(addr20);
                    // Nothing is torn down until this word is zero. Until then, each call only
                    // runs func_801B9C80.
                    if (c.V0 == 0u)
                    {
                        c.At = 2147745792u;
                        uint addr21 = c.At - 16928u;
                        g.WriteU32(addr21, 0u);
                        c.At = 2147745792u;
                        uint addr22 = c.At - 16128u;
                        g.WriteU32(addr22, 0u);
                        c.RA = 2149269736u;
                        SEL_ClearBackbuffer(c, m);
                        c.At = 2147745792u;
                        uint addr23 = c.At - 14540u;
                        // S0 holds 1, so the value stored is 1. Resetting the step word to 0 lets
                        // the sequence run again.
                        g.WriteU32(addr23, c.S0);
                        c.At = 2147745792u;
                        uint addr24 = c.At - 13916u;
                        g.WriteU32(addr24, 0u);
                    }
                }
            }
            c.RA = g.ReadU32(c.SP + 20u);
            c.S0 = g.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
