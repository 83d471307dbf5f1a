using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_mar
    {
        /// <summary>Same routine as <see cref="SoTN_cen.AnimateEntity_cen"/>.</summary>
        public static void AnimateEntity_mar(CpuContext c, IMemory m) => SoTN_cen.AnimateEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectDummy_cen"/>.</summary>
        public static void CollectDummy_mar(CpuContext c, IMemory m) => SoTN_cen.CollectDummy_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectHeartVessel_cen"/>.</summary>
        public static void CollectHeartVessel_mar(CpuContext c, IMemory m) => SoTN_cen.CollectHeartVessel_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectLifeVessel_cen"/>.</summary>
        public static void CollectLifeVessel_mar(CpuContext c, IMemory m) => SoTN_cen.CollectLifeVessel_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.DestroyEntitiesFromIndex_cen"/>.</summary>
        public static void DestroyEntitiesFromIndex_mar(CpuContext c, IMemory m) => SoTN_cen.DestroyEntitiesFromIndex_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.DestroyEntity_cen"/>.</summary>
        public static void DestroyEntity_mar(CpuContext c, IMemory m) => SoTN_cen.DestroyEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FallEntity_cen"/>.</summary>
        public static void FallEntity_mar(CpuContext c, IMemory m) => SoTN_cen.FallEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.GetDistanceToPlayerX_cen"/>.</summary>
        public static void GetDistanceToPlayerX_mar(CpuContext c, IMemory m) => SoTN_cen.GetDistanceToPlayerX_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.GetDistanceToPlayerY_cen"/>.</summary>
        public static void GetDistanceToPlayerY_mar(CpuContext c, IMemory m) => SoTN_cen.GetDistanceToPlayerY_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.GetSideToPlayer_cen"/>.</summary>
        public static void GetSideToPlayer_mar(CpuContext c, IMemory m) => SoTN_cen.GetSideToPlayer_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.MoveEntity_cen"/>.</summary>
        public static void MoveEntity_mar(CpuContext c, IMemory m) => SoTN_cen.MoveEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PreventEntityFromRespawning_cen"/>.</summary>
        public static void PreventEntityFromRespawning_mar(CpuContext c, IMemory m) => SoTN_cen.PreventEntityFromRespawning_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimDecreaseBrightness_cen"/>.</summary>
        public static void PrimDecreaseBrightness_mar(CpuContext c, IMemory m) => SoTN_cen.PrimDecreaseBrightness_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrimResetNext_cen"/>.</summary>
        public static void PrimResetNext_mar(CpuContext c, IMemory m) => SoTN_cen.PrimResetNext_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkAnimFunc_cen"/>.</summary>
        public static void UnkAnimFunc_mar(CpuContext c, IMemory m) => SoTN_cen.UnkAnimFunc_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkCollisionFunc2_cen"/>.</summary>
        public static void UnkCollisionFunc2_mar(CpuContext c, IMemory m) => SoTN_cen.UnkCollisionFunc2_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkCollisionFunc3_cen"/>.</summary>
        public static void UnkCollisionFunc3_mar(CpuContext c, IMemory m) => SoTN_cen.UnkCollisionFunc3_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkPolyFunc0_cen"/>.</summary>
        public static void UnkPolyFunc0_mar(CpuContext c, IMemory m) => SoTN_cen.UnkPolyFunc0_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkPolyFunc2_cen"/>.</summary>
        public static void UnkPolyFunc2_mar(CpuContext c, IMemory m) => SoTN_cen.UnkPolyFunc2_cen(c, m);
    }
}
