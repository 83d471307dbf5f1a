/*
 * Runs two collision checks, then either dispatches a routine with 5 or 4 in A0 or counts down a
 * byte field on a globally referenced object. S0 carries the first check's result across the
 * second call, so S0 and RA are saved in a 24-byte stack frame and restored before return.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE1_BoneScimitarAttackCheck(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;

        c.A0 = 2149056512u;

        c.A0 = c.A0 + 6772u;

        a.WriteU32(c.SP + 20u, c.RA);

        a.WriteU32(c.SP + 16u, c.S0);

        c.RA = 2149359912u;

        TE1_UnkCollisionFunc2(c, m);

        c.A0 = 2149056512u;
        c.A0 = c.A0 + 6780u;

        c.S0 = c.V0;

        c.A1 = 3u;

        c.RA = 2149359932u;

        TE1_UnkCollisionFunc(c, m);

        c.V1 = c.V0;

        c.V0 = 128u;

        // The first branch is taken when the first check returned exactly 128 or bit 1 of the
        // second check's result is set, e.g. 2 or 6.
        bool collided = c.S0 == c.V0;

        c.V0 = c.V1 & 2u;

        if (collided || c.V0 != 0u)
        {
            c.A0 = 5u;

            c.RA = 2149359964u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440u);
        }
        else
        {
            c.V1 = 2147942400u;

            c.V1 = a.ReadU32(c.V1 - 15764u);

            // A pointer is loaded from a fixed global; a nonzero byte at offset 124 of its target
            // means a countdown is still running.
            c.V0 = a.ReadU8(c.V1 + 124u);

            if (c.V0 == 0u)
            {
                c.RA = 2149360008u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149333476u);

                // Signed compare: 63 gives 1, 64 gives 0, and any negative result also gives 1.
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);

                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;

                    c.V0 = a.ReadU32(c.V0 - 15764u);

                    c.S0 = a.ReadU16(c.V0 + 20u);

                    c.RA = 2149360044u;

                    TE1_GetSideToPlayer(c, m);

                    c.V0 = c.V0 & 1u;

                    // A0=4 is dispatched only when the low bit from TE1_GetSideToPlayer differs
                    // from the halfword at offset 20, e.g. 1 versus 0.
                    if (c.S0 != c.V0)
                    {
                        c.A0 = 4u;

                        c.RA = 2149360064u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149336440u);
                    }
                }
            }
            else
            {
                c.V0 = a.ReadU8(c.V1 + 124u);

                // One is taken off per call, so 3 becomes 2; only the low byte is written back.
                c.V0 = c.V0 - 1u;

                a.WriteU8(c.V1 + 124u, (byte)c.V0);
            }
        }

        // Restores the caller's RA and S0 from the frame saved on entry.
        c.RA = a.ReadU32(c.SP + 20u);

        c.S0 = a.ReadU32(c.SP + 16u);

        c.SP = c.SP + 24u;
    }
}
