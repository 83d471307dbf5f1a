using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_sel
    {
        /// <summary>Same routine as <see cref="SoTN_cen.AnimateEntity_cen"/>.</summary>
        public static void AnimateEntity_sel(CpuContext c, IMemory m) => SoTN_cen.AnimateEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.DestroyEntity_cen"/>.</summary>
        public static void DestroyEntity_sel(CpuContext c, IMemory m) => SoTN_cen.DestroyEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.SetStep_cen"/>.</summary>
        public static void SetStep_sel(CpuContext c, IMemory m) => SoTN_cen.SetStep_cen(c, m);
    }
}
