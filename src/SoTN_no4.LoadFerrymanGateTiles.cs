/*
 * Copies 14 halfwords from a fixed source table, as seven pairs of adjacent entries, into a
 * halfword array whose base pointer is read from a global word. Each pair starts 208 entries after
 * the previous one, beginning at index 1429, so the pairs land at 1429/1430, then 1637/1638, and
 * so on.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled;

using static ZalriVel.Runtime.Dispatch.Dispatcher;

using Ctx = ZalriVel.Runtime.Context.CpuContext;
using Mem = ZalriVel.Runtime.Memory.IMemory;

public static partial class SoTN_no4
{
    // FUNCTION: load_ferryman_gate_tiles_us
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void LoadFerrymanGateTiles(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        c.T1 = 2147942400u;
        c.T1 = c.T1 + 12420u;
        c.T0 = 1429;
        c.A2 = 2149056512u;
        c.A2 = c.A2 + 6120u;
        c.A3 = 0;
    _label0001:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = p.ReadU16(c.A2);
        c.A2 = c.A2 + 2u;
        c.V1 = c.T0 << 16;
        c.V0 = c.T0 + 1;
        c.T0 = c.V0 + 207u;
        c.A3 = c.A3 + 1u;
        // Shifting left by 16 and then arithmetically right by 15 sign-extends the index and
        // doubles it into a byte offset.
        c.V1 = (uint)((int)c.V1 >> 15);
        c.V0 = c.V0 << 16;
        // The base pointer is read again before each write instead of being kept.
        c.A0 = p.ReadU32(c.T1);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V1 + c.A0;
        p.WriteU16(c.V1, (ushort)c.A1);
        c.A0 = p.ReadU16(c.A2);
        c.V1 = p.ReadU32(c.T1);
        c.V0 = c.V0 + c.V1;
        p.WriteU16(c.V0, (ushort)c.A0);
        c.V0 = ((int)c.A3 < 7 ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.A2 = c.A2 + 2u;
            goto _label0001;
        }
        c.A2 = c.A2 + 2u;
        return;
    }
}
