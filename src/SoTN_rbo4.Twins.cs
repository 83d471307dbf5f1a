using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo4
{
    /// <summary>Same routine as <see cref="SoTN_cat.EntityExplosionVariantsSpawner_cat"/>.</summary>
    public static void RBO4_EntityExplosionVariantsSpawner(CpuContext c, IMemory m) => SoTN_cat.EntityExplosionVariantsSpawner_cat(c, m);

    /// <summary>Same routine as <see cref="SoTN_bo2.BO2_UnkCollisionFunc5"/>.</summary>
    public static void RBO4_UnkCollisionFunc5(CpuContext c, IMemory m) => SoTN_bo2.BO2_UnkCollisionFunc5(c, m);
}
