using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_dre
    {
        /// <summary>Same routine as <see cref="SoTN_cen.BlinkItem_cen"/>.</summary>
        public static void BlinkItem_dre(CpuContext c, IMemory m) => SoTN_cen.BlinkItem_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.BlitChar_cen"/>.</summary>
        public static void BlitChar_dre(CpuContext c, IMemory m) => SoTN_cen.BlitChar_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cat.EntityExplosionVariantsSpawner_cat"/>.</summary>
        public static void EntityExplosionVariantsSpawner_dre(CpuContext c, IMemory m) => SoTN_cat.EntityExplosionVariantsSpawner_cat(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.EntityIsNearPlayer_cen"/>.</summary>
        public static void EntityIsNearPlayer_dre(CpuContext c, IMemory m) => SoTN_cen.EntityIsNearPlayer_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_are.UnkCollisionFunc5_are"/>.</summary>
        public static void UnkCollisionFunc5_dre(CpuContext c, IMemory m) => SoTN_are.UnkCollisionFunc5_are(c, m);
        /// <summary>The translation hook runs first; when it returns false the original routine does not run.</summary>
        public static void EntityRelicOrb_dre(CpuContext c, IMemory m)
        {
            if (!ZalriVel.Runtime.Context.PreHook.Run(Translation.ScriptFunctions_dre.EntityRelicOrb_dre, c, m)) return;
            EntityRelicOrb_dre_Impl(c, m);
        }
    }
}
