using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_cen
    {
        /// <summary>Same routine as <see cref="SoTN_cat.EntityExplosionVariantsSpawner_cat"/>.</summary>
        public static void EntityExplosionVariantsSpawner_cen(CpuContext c, IMemory m) => SoTN_cat.EntityExplosionVariantsSpawner_cat(c, m);
        /// <summary>Same routine as <see cref="SoTN_are.UnkCollisionFunc5_are"/>.</summary>
        public static void UnkCollisionFunc5_cen(CpuContext c, IMemory m) => SoTN_are.UnkCollisionFunc5_are(c, m);
    }
}
