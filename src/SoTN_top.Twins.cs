using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_top
    {
        /// <summary>Same routine as <see cref="SoTN_are.EntityAxeKnightRotateAxe_are"/>.</summary>
        public static void EntityAxeKnightRotateAxe_top(CpuContext c, IMemory m) => SoTN_are.EntityAxeKnightRotateAxe_are(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FindFirstUnkPrim2_cen"/>.</summary>
        public static void FindFirstUnkPrim2_top(CpuContext c, IMemory m) => SoTN_cen.FindFirstUnkPrim2_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FindFirstUnkPrim_cen"/>.</summary>
        public static void FindFirstUnkPrim_top(CpuContext c, IMemory m) => SoTN_cen.FindFirstUnkPrim_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimToggleVisibility_cen"/>.</summary>
        public static void PrimToggleVisibility_top(CpuContext c, IMemory m) => SoTN_cen.PrimToggleVisibility_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UpdateAnimation_cen"/>.</summary>
        public static void UpdateAnimation_top(CpuContext c, IMemory m) => SoTN_cen.UpdateAnimation_cen(c, m);
    }
}
