using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rchi
{
    /// <summary>Same routine as <see cref="SoTN_chi.CheckColliderOffsets_chi"/>.</summary>
    public static void RCHI_CheckColliderOffsets(CpuContext c, IMemory m) => SoTN_chi.CheckColliderOffsets_chi(c, m);

    /// <summary>Same routine as <see cref="SoTN_chi.UpdateFallingPebble"/>.</summary>
    public static void RCHI_UpdateFallingPebble(CpuContext c, IMemory m) => SoTN_chi.UpdateFallingPebble(c, m);
}
