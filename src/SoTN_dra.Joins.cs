using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra {
    /// <summary>Same routine as <see cref="SoTN_sel.SetGameState_sel"/>: A0 into the game state word, the three state counters cleared.</summary>
    public static void SetGameState_dra(CpuContext c, IMemory m) => SoTN_sel.SetGameState_sel(c, m);
}
