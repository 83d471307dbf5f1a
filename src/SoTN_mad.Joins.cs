using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines of this stage that are the same as a twin in another stage: the twin touches only registers,
    /// its arguments, the entity passed in and addresses outside the stage's own load range.
    /// </summary>
    public static partial class SoTN_mad
    {
        /// <summary>Same routine as <see cref="SoTN_cen.AnimateEntity_cen"/>.</summary>
        public static void AnimateEntity_mad(CpuContext c, IMemory m) => SoTN_cen.AnimateEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectDummy_cen"/>.</summary>
        public static void CollectDummy_mad(CpuContext c, IMemory m) => SoTN_cen.CollectDummy_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectHeartVessel_cen"/>.</summary>
        public static void CollectHeartVessel_mad(CpuContext c, IMemory m) => SoTN_cen.CollectHeartVessel_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.CollectLifeVessel_cen"/>.</summary>
        public static void CollectLifeVessel_mad(CpuContext c, IMemory m) => SoTN_cen.CollectLifeVessel_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.DestroyEntitiesFromIndex_cen"/>.</summary>
        public static void DestroyEntitiesFromIndex_mad(CpuContext c, IMemory m) => SoTN_cen.DestroyEntitiesFromIndex_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.DestroyEntity_cen"/>.</summary>
        public static void DestroyEntity_mad(CpuContext c, IMemory m) => SoTN_cen.DestroyEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.EntityIsNearPlayer_cen"/>.</summary>
        public static void EntityIsNearPlayer_mad(CpuContext c, IMemory m) => SoTN_cen.EntityIsNearPlayer_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.FallEntity_cen"/>.</summary>
        public static void FallEntity_mad(CpuContext c, IMemory m) => SoTN_cen.FallEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.GetDistanceToPlayerX_cen"/>.</summary>
        public static void GetDistanceToPlayerX_mad(CpuContext c, IMemory m) => SoTN_cen.GetDistanceToPlayerX_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.GetDistanceToPlayerY_cen"/>.</summary>
        public static void GetDistanceToPlayerY_mad(CpuContext c, IMemory m) => SoTN_cen.GetDistanceToPlayerY_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.GetSideToPlayer_cen"/>.</summary>
        public static void GetSideToPlayer_mad(CpuContext c, IMemory m) => SoTN_cen.GetSideToPlayer_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.MoveEntity_cen"/>.</summary>
        public static void MoveEntity_mad(CpuContext c, IMemory m) => SoTN_cen.MoveEntity_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PreventEntityFromRespawning_cen"/>.</summary>
        public static void PreventEntityFromRespawning_mad(CpuContext c, IMemory m) => SoTN_cen.PreventEntityFromRespawning_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.PrizeDropFall2_cen"/>.</summary>
        public static void PrizeDropFall2_mad(CpuContext c, IMemory m) => SoTN_cen.PrizeDropFall2_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkAnimFunc_cen"/>.</summary>
        public static void UnkAnimFunc_mad(CpuContext c, IMemory m) => SoTN_cen.UnkAnimFunc_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkCollisionFunc3_cen"/>.</summary>
        public static void UnkCollisionFunc3_mad(CpuContext c, IMemory m) => SoTN_cen.UnkCollisionFunc3_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_cen.UnkCollisionFunc4_cen"/>.</summary>
        public static void UnkCollisionFunc4_mad(CpuContext c, IMemory m) => SoTN_cen.UnkCollisionFunc4_cen(c, m);
        /// <summary>Same routine as <see cref="SoTN_are.UnkCollisionFunc5_are"/>.</summary>
        public static void UnkCollisionFunc5_mad(CpuContext c, IMemory m) => SoTN_are.UnkCollisionFunc5_are(c, m);
    }
}
