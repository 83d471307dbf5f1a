using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>Same routine as <see cref="SoTN_chi.CHI_EntityBackgroundBlock"/>.</summary>
    public static void BO4_EntityBackgroundBlock(CpuContext c, IMemory m) => SoTN_chi.CHI_EntityBackgroundBlock(c, m);

    /// <summary>Same routine as <see cref="SoTN_chi.CHI_EntityLockCamera"/>.</summary>
    public static void BO4_EntityLockCamera(CpuContext c, IMemory m) => SoTN_chi.CHI_EntityLockCamera(c, m);
}
