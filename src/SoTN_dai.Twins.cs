using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_dai
    {
        /// <summary>Same routine as <see cref="SoTN_cen.BlinkItem_cen"/>.</summary>
        public static void BlinkItem_dai(CpuContext c, IMemory m) => SoTN_cen.BlinkItem_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.ClutLerp_cen"/>.</summary>
        public static void ClutLerp_dai(CpuContext c, IMemory m) => SoTN_cen.ClutLerp_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FindFirstUnkPrim2_cen"/>.</summary>
        public static void FindFirstUnkPrim2_dai(CpuContext c, IMemory m) => SoTN_cen.FindFirstUnkPrim2_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FindFirstUnkPrim_cen"/>.</summary>
        public static void FindFirstUnkPrim_dai(CpuContext c, IMemory m) => SoTN_cen.FindFirstUnkPrim_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PlaySfxPositional_cen"/>.</summary>
        public static void PlaySfxPositional_dai(CpuContext c, IMemory m) => SoTN_cen.PlaySfxPositional_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimDecreaseBrightness_cen"/>.</summary>
        public static void PrimDecreaseBrightness_dai(CpuContext c, IMemory m) => SoTN_cen.PrimDecreaseBrightness_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimResetNext_cen"/>.</summary>
        public static void PrimResetNext_dai(CpuContext c, IMemory m) => SoTN_cen.PrimResetNext_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimToggleVisibility_cen"/>.</summary>
        public static void PrimToggleVisibility_dai(CpuContext c, IMemory m) => SoTN_cen.PrimToggleVisibility_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_are.StageNamePopupDissolver_are"/>.</summary>
        public static void StageNamePopupDissolver_dai(CpuContext c, IMemory m) => SoTN_are.StageNamePopupDissolver_are(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkPolyFunc0_cen"/>.</summary>
        public static void UnkPolyFunc0_dai(CpuContext c, IMemory m) => SoTN_cen.UnkPolyFunc0_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkPolyFunc2_cen"/>.</summary>
        public static void UnkPolyFunc2_dai(CpuContext c, IMemory m) => SoTN_cen.UnkPolyFunc2_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UpdateAnimation_cen"/>.</summary>
        public static void UpdateAnimation_dai(CpuContext c, IMemory m) => SoTN_cen.UpdateAnimation_cen(c, m);
    }
}
