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
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_DestroyEntitiesFromIndex"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void DestroyEntitiesFromIndex_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_DestroyEntitiesFromIndex(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_DestroyEntity"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void DestroyEntity_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_DestroyEntity(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_EntityIsNearPlayer"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void EntityIsNearPlayer_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_EntityIsNearPlayer(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_FallEntity"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void FallEntity_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_FallEntity(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_GetDistanceToPlayerX"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void GetDistanceToPlayerX_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_GetDistanceToPlayerX(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_GetSideToPlayer"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void GetSideToPlayer_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_GetSideToPlayer(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_PreventEntityFromRespawning"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void PreventEntityFromRespawning_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_PreventEntityFromRespawning(c, m);
        /// <summary>Same routine as <see cref="SoTN_te4.TE4_PrizeDropFall2"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void PrizeDropFall2_mad(CpuContext c, IMemory m) => SoTN_te4.TE4_PrizeDropFall2(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_UnkAnimFunc"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void UnkAnimFunc_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_UnkAnimFunc(c, m);
        /// <summary>Same routine as <see cref="SoTN_te1.TE1_UnkCollisionFunc4"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void UnkCollisionFunc4_mad(CpuContext c, IMemory m) => SoTN_te1.TE1_UnkCollisionFunc4(c, m);
        /// <summary>Same routine as <see cref="SoTN_te2.TE2_UnkCollisionFunc5"/> (both overlays were built against the same layout of the main program's data).</summary>
        public static void UnkCollisionFunc5_mad(CpuContext c, IMemory m) => SoTN_te2.TE2_UnkCollisionFunc5(c, m);
    }
}
