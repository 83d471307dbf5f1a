/*
 * Runs one step of a small sequence each call, chosen by a counter word kept at V1+30152 in
 * memory. The counter indexes a nine-entry table of code addresses, and the fetched address picks
 * the step. Some steps call PlaySfx and move the counter by one. Others poll func_80131F68 and
 * move it only when the result is zero, or nonzero for one step. One step resets the counter to
 * zero, two move it back, and one does nothing.
 */
namespace Recompiled
{
    using Dispatcher = ZalriVel.Runtime.Dispatch.Dispatcher;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;
    public static partial class SoTN_dra
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_800F2860_Impl(CpuContext c, IMemory m)
        {
            PSMemory psMemory = (PSMemory)m;
            c.V1 = 2148728832u;
            c.V1 = psMemory.ReadU32(c.V1 + 30152u);
            c.SP = c.SP - 24u;
            // The compare is unsigned, so any counter of 9 or more, including the value left by
            // decrementing zero, skips every step.
            c.V0 = c.V1 < 9u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                // The out-of-range path still saves RA, so the shared restore at the end stays
                // balanced.
                psMemory.WriteU32(c.SP + 16u, c.RA);
            }
            else
            {
                psMemory.WriteU32(c.SP + 16u, c.RA);
                // The counter times four is a byte offset into the table, so counter 3 reads the
                // word 12 bytes past At-15052.
                c.V0 = c.V1 << 2;
                c.At = 2148401152u;
                c.At = c.At + c.V0;
                c.V0 = psMemory.ReadU32(c.At - 15052u);
                // Cases match the addresses read from the table, not the counter itself, so which
                // step runs depends on the table contents.
                switch (c.V0)
                {
                    case 2148477076u:
                        c.A0 = 128u;
                        // RA takes the address eight bytes past the call site, as a MIPS jal would
                        // set it.
                        c.RA = 2148477084u;
                        PlaySfx(c, m);
                        c.V0 = 2148728832u;
                        c.V0 = psMemory.ReadU32(c.V0 + 30152u);
                        c.V0 = c.V0 + 1u;
                        c.At = 2148728832u;
                        psMemory.WriteU32(c.At + 30152u, c.V0);
                        break;
                    case 2148477100u:
                        c.RA = 2148477108u;
                        func_80131F68(c, m);
                        // The counter moves on only once func_80131F68 returns zero; otherwise the
                        // same step repeats on the next call.
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2148728832u;
                            c.V0 = psMemory.ReadU32(c.V0 + 30152u);
                            c.V0 = c.V0 + 1u;
                            c.At = 2148728832u;
                            psMemory.WriteU32(c.At + 30152u, c.V0);
                        }
                        break;
                    case 2148477132u:
                        c.A0 = 831u;
                        c.RA = 2148477140u;
                        PlaySfx(c, m);
                        c.V0 = 2148728832u;
                        c.V0 = psMemory.ReadU32(c.V0 + 30152u);
                        c.V0 = c.V0 + 1u;
                        c.At = 2148728832u;
                        psMemory.WriteU32(c.At + 30152u, c.V0);
                        break;
                    case 2148477156u:
                        c.RA = 2148477164u;
                        func_80131F68(c, m);
                        // This step waits for the opposite result, advancing only when
                        // func_80131F68 returns nonzero.
                        if (c.V0 != 0u)
                        {
                            c.V0 = 2148728832u;
                            c.V0 = psMemory.ReadU32(c.V0 + 30152u);
                            c.V0 = c.V0 + 1u;
                            c.At = 2148728832u;
                            psMemory.WriteU32(c.At + 30152u, c.V0);
                        }
                        break;
                    case 2148477188u:
                        c.RA = 2148477196u;
                        func_80131F68(c, m);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2148728832u;
                            c.V0 = psMemory.ReadU32(c.V0 + 30152u);
                            c.V0 = c.V0 + 1u;
                            c.At = 2148728832u;
                            psMemory.WriteU32(c.At + 30152u, c.V0);
                        }
                        break;
                    case 2148477220u:
                        c.A0 = 2148073472u;
                        // The sound id passed to PlaySfx comes from a memory word here rather than
                        // a constant.
                        c.A0 = psMemory.ReadU32(c.A0 + 30992u);
                        c.RA = 2148477236u;
                        PlaySfx(c, m);
                        c.At = 2148728832u;
                        // Writing zero sends the sequence back to its first table entry.
                        psMemory.WriteU32(c.At + 30152u, 0u);
                        break;
                    case 2148477252u:
                        c.RA = 2148477260u;
                        func_80131F68(c, m);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 2148728832u;
                            c.V0 = psMemory.ReadU32(c.V0 + 30152u);
                            // A zero result here steps the counter back by one instead of forward.
                            c.V0 = c.V0 - 1u;
                            c.At = 2148728832u;
                            psMemory.WriteU32(c.At + 30152u, c.V0);
                        }
                        break;
                    case 2148477276u:
                        c.A0 = 128u;
                        c.RA = 2148477284u;
                        PlaySfx(c, m);
                        c.V0 = 2148728832u;
                        c.V0 = psMemory.ReadU32(c.V0 + 30152u);
                        c.V0 = c.V0 - 1u;
                        c.At = 2148728832u;
                        psMemory.WriteU32(c.At + 30152u, c.V0);
                        break;
                    case 2148477308u:
                        break;
                    default:
                        // Any other table address goes to the dispatcher, and this method returns
                        // at once, skipping the frame restore below.
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // Restores the RA saved at SP+16 and releases the 24-byte frame opened at the start.
            c.RA = psMemory.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
