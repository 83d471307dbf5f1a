using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_cat
    {
        /// <summary>Same routine as <see cref="SoTN_cen.BlinkItem_cen"/>.</summary>
        public static void BlinkItem_cat(CpuContext c, IMemory m) => SoTN_cen.BlinkItem_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FindFirstUnkPrim2_cen"/>.</summary>
        public static void FindFirstUnkPrim2_cat(CpuContext c, IMemory m) => SoTN_cen.FindFirstUnkPrim2_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FindFirstUnkPrim_cen"/>.</summary>
        public static void FindFirstUnkPrim_cat(CpuContext c, IMemory m) => SoTN_cen.FindFirstUnkPrim_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimDecreaseBrightness_cen"/>.</summary>
        public static void PrimDecreaseBrightness_cat(CpuContext c, IMemory m) => SoTN_cen.PrimDecreaseBrightness_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimResetNext_cen"/>.</summary>
        public static void PrimResetNext_cat(CpuContext c, IMemory m) => SoTN_cen.PrimResetNext_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimToggleVisibility_cen"/>.</summary>
        public static void PrimToggleVisibility_cat(CpuContext c, IMemory m) => SoTN_cen.PrimToggleVisibility_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_are.StageNamePopupDissolver_are"/>.</summary>
        public static void StageNamePopupDissolver_cat(CpuContext c, IMemory m) => SoTN_are.StageNamePopupDissolver_are(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkPolyFunc0_cen"/>.</summary>
        public static void UnkPolyFunc0_cat(CpuContext c, IMemory m) => SoTN_cen.UnkPolyFunc0_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkPolyFunc2_cen"/>.</summary>
        public static void UnkPolyFunc2_cat(CpuContext c, IMemory m) => SoTN_cen.UnkPolyFunc2_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UpdateAnimation_cen"/>.</summary>
        public static void UpdateAnimation_cat(CpuContext c, IMemory m) => SoTN_cen.UpdateAnimation_cen(c, m);
    }
}
