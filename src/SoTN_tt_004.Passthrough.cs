/*
 * Saves RA in a 24-byte stack frame, calls ProcessSfxState_tt_004 with RA set to 0x80177470, then
 * reloads RA and pops the frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_004
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateServantSfxPassthrough_tt_004(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;
        c.SP = c.SP - 24;
        memory.WriteU32(c.SP + 16, c.RA);

        c.RA = 0x80177470;
        ProcessSfxState_tt_004(c, m);
        c.RA = memory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
