using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo0
{
    /// <summary>Same routine as <see cref="SoTN_bo3.BO3_EntityRedDoor"/>.</summary>
    public static void RBO0_EntityRedDoor(CpuContext c, IMemory m) => SoTN_bo3.BO3_EntityRedDoor(c, m);

    /// <summary>Same routine as <see cref="SoTN_are.Random_are"/>.</summary>
    public static void Random_rbo0(CpuContext c, IMemory m) => SoTN_are.Random_are(c, m);
}
