using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// This class holds the fixed description of one overlay plus the table from original
    /// machine-code addresses to recompiled routines. Every member returns a constant, so nothing
    /// here changes after construction.
    /// </summary>
    public sealed class Rbo4DispatchTable : IOverlay
    {
        /// <summary>
        /// The runtime sees the overlay under this name. The routines in the table carry the same
        /// "rbo4" tag.
        /// </summary>
        public string Name => "rbo4";
        /// <summary>
        /// This is the disc block where the overlay's data begins. It must agree with Base and
        /// Size, because together they describe one image: where it sits on the disc, where it
        /// loads, and how long it is.
        /// </summary>
        public int LbaStart => 46282;

        /// <summary>
        /// This is the address where the overlay image starts in emulated memory. It is above
        /// int.MaxValue, which is why addresses here are uint rather than int.
        /// </summary>
        public uint Base => 0x80180000;
        /// <summary>
        /// Size is in bytes: 0x25C24 is 154660. The overlay spans 0x80180000 up to, but not
        /// including, 0x80180000 + 0x25C24 = 0x801A5C24. The highest key, 0x801A46B8, sits below
        /// that end, so any new entry must also stay below 0x801A5C24.
        /// </summary>
        public uint Size => 0x25C24;

        /// <summary>
        /// Keys are exact entry addresses of original routines, and every one falls inside Base to
        /// Base + Size. An address partway into a routine has no entry. The [key] = value
        /// initializer writes through the indexer, so a repeated address silently replaces the
        /// earlier routine instead of throwing when the table is built. The initializer runs once
        /// per instance, so each table object holds its own dictionary.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x80197580] = SoTN_rbo4.func_80197580,
                [0x80197648] = SoTN_rbo4.RBO4_EntityLockCamera,
                [0x80197804] = SoTN_rbo4.RBO4_EntityBreakable,
                [0x80197938] = SoTN_rbo4.func_80197938,
                [0x8019818C] = SoTN_rbo4.func_8019818C,
                [0x8019846C] = SoTN_rbo4.func_8019846C,
                [0x8019879C] = SoTN_rbo4.func_8019879C,
                [0x80198A18] = SoTN_rbo4.func_80198A18,
                [0x80198AD4] = SoTN_rbo4.func_80198AD4,
                [0x80198E0C] = SoTN_rbo4.Random_rbo4,
                [0x80198E3C] = SoTN_rbo4.RBO4_Update,
                [0x80199138] = SoTN_rbo4.RBO4_UpdateStageEntities,
                [0x80199240] = SoTN_rbo4.RBO4_HitDetection,
                [0x8019A358] = SoTN_rbo4.RBO4_EntityDamageDisplay,
                [0x8019A9FC] = SoTN_rbo4.CreateEntityFromLayout_rbo4,
                [0x8019AAC0] = SoTN_rbo4.RBO4_CreateEntityWhenInVerticalRange,
                [0x8019ABD8] = SoTN_rbo4.RBO4_CreateEntityWhenInHorizontalRange,
                [0x8019ACF0] = SoTN_rbo4.RBO4_FindFirstEntityToTheRight,
                [0x8019AD3C] = SoTN_rbo4.RBO4_FindFirstEntityToTheLeft,
                [0x8019AD94] = SoTN_rbo4.RBO4_CreateEntitiesToTheRight,
                [0x8019AE90] = SoTN_rbo4.RBO4_CreateEntitiesToTheLeft,
                [0x8019AFA4] = SoTN_rbo4.RBO4_FindFirstEntityAbove,
                [0x8019AFF0] = SoTN_rbo4.RBO4_FindFirstEntityBelow,
                [0x8019B048] = SoTN_rbo4.RBO4_CreateEntitiesAbove,
                [0x8019B144] = SoTN_rbo4.RBO4_CreateEntitiesBelow,
                [0x8019B258] = SoTN_rbo4.RBO4_InitRoomEntities,
                [0x8019B3D0] = SoTN_rbo4.RBO4_UpdateRoomPosition,
                [0x8019B484] = SoTN_rbo4.RBO4_CreateEntityFromCurrentEntity,
                [0x8019B4F8] = SoTN_rbo4.RBO4_CreateEntityFromEntity,
                [0x8019B574] = SoTN_rbo4.func_8019B574,
                [0x8019B5EC] = SoTN_rbo4.RBO4_EntityRedDoor,
                [0x8019C224] = SoTN_rbo4.DestroyEntity_rbo4,
                [0x8019C290] = SoTN_rbo4.RBO4_DestroyEntitiesFromIndex,
                [0x8019C30C] = SoTN_rbo4.RBO4_PreventEntityFromRespawning,
                [0x8019C354] = SoTN_rbo4.RBO4_AnimateEntity,
                [0x8019C40C] = SoTN_rbo4.RBO4_UnkAnimFunc,
                [0x8019C524] = SoTN_rbo4.RBO4_GetDistanceToPlayerX,
                [0x8019C560] = SoTN_rbo4.func_8019C560,
                [0x8019C594] = SoTN_rbo4.RBO4_GetSideToPlayer,
                [0x8019C5D8] = SoTN_rbo4.func_8019C5D8,
                [0x8019C608] = SoTN_rbo4.RBO4_FallEntity,
                [0x8019C634] = SoTN_rbo4.RBO4_UnkCollisionFunc3,
                [0x8019C8AC] = SoTN_rbo4.RBO4_UnkCollisionFunc2,
                [0x8019CA94] = SoTN_rbo4.RBO4_AllocEntity,
                [0x8019CAF4] = SoTN_rbo4.func_8019CAF4,
                [0x8019CB20] = SoTN_rbo4.func_8019CB20,
                [0x8019CB3C] = SoTN_rbo4.RBO4_SetEntityVelocityFromAngle,
                [0x8019CBA8] = SoTN_rbo4.RBO4_Ratan2Shifted,
                [0x8019CBE0] = SoTN_rbo4.RBO4_GetAngleBetweenEntitiesShifted,
                [0x8019CC28] = SoTN_rbo4.RBO4_GetAnglePointToEntityShifted,
                [0x8019CC70] = SoTN_rbo4.RBO4_AdjustValueWithinThreshold,
                [0x8019CCC8] = SoTN_rbo4.RBO4_UnkEntityFunc0,
                [0x8019CD54] = SoTN_rbo4.RBO4_Ratan2,
                [0x8019CD84] = SoTN_rbo4.RBO4_GetAngleBetweenEntities,
                [0x8019CDBC] = SoTN_rbo4.RBO4_GetAnglePointToEntity,
                [0x8019CE04] = SoTN_rbo4.RBO4_GetNormalizedAngle,
                [0x8019CE64] = SoTN_rbo4.func_8019CE64,
                [0x8019CE84] = SoTN_rbo4.func_8019CE84,
                [0x8019CEA0] = SoTN_rbo4.RBO4_EntityExplosionSpawn,
                [0x8019CF34] = SoTN_rbo4.RBO4_InitializeEntity,
                [0x8019D030] = SoTN_rbo4.func_8019D030,
                [0x8019D058] = SoTN_rbo4.RBO4_UnkCollisionFunc,
                [0x8019D180] = SoTN_rbo4.RBO4_CheckFieldCollision,
                [0x8019D2D8] = SoTN_rbo4.RBO4_GetPlayerCollisionWith,
                [0x8019D61C] = SoTN_rbo4.RBO4_ReplaceBreakableWithItemDrop,
                [0x8019D6D4] = SoTN_rbo4.RBO4_PrizeDropFall,
                [0x8019D758] = SoTN_rbo4.RBO4_PrizeDropFall2,
                [0x8019D8B4] = SoTN_rbo4.RBO4_CollectHeart,
                [0x8019D934] = SoTN_rbo4.RBO4_CollectGold,
                [0x8019DA10] = SoTN_rbo4.RBO4_CollectSubweapon,
                [0x8019DB28] = SoTN_rbo4.RBO4_CollectHeartVessel,
                [0x8019DBCC] = SoTN_rbo4.RBO4_CollectLifeVessel,
                [0x8019DC1C] = SoTN_rbo4.func_8019DC1C,
                [0x8019DC44] = SoTN_rbo4.RBO4_EntityPrizeDrop,
                [0x8019E4B8] = SoTN_rbo4.RBO4_EntityExplosion,
                [0x8019E5B4] = SoTN_rbo4.RBO4_BlinkItem,
                [0x8019E658] = SoTN_rbo4.RBO4_EntityEquipItemDrop,
                [0x8019EC40] = SoTN_rbo4.func_8019EC40_rbo4,
                [0x8019EEF0] = SoTN_rbo4.RBO4_EntityRelicOrb,
                [0x8019F9C0] = SoTN_rbo4.func_8019F9C0_rbo4,
                [0x8019FADC] = SoTN_rbo4.RBO4_EntityMessageBox,
                [0x801A0038] = SoTN_rbo4.RBO4_CheckColliderOffsets,
                [0x801A0128] = SoTN_rbo4.RBO4_EntityUnkId13,
                [0x801A0238] = SoTN_rbo4.RBO4_EntityExplosionVariantsSpawner,
#if false // Left out of the build (see README): needs RBO4_EntityGreyPuffSpawner, which nothing defines
                [0x801A0368] = SoTN_rbo4.RBO4_EntityGreyPuffSpawner,
#endif
#if false // Left out of the build (see README): needs RBO4_EntityExplosionVariants, which nothing defines
                [0x801A0450] = SoTN_rbo4.RBO4_EntityExplosionVariants,
#endif
#if false // Left out of the build (see README): needs RBO4_EntityGreyPuff, which nothing defines
                [0x801A0540] = SoTN_rbo4.RBO4_EntityGreyPuff,
#endif
#if false // Left out of the build (see README): needs RBO4_EntityOlroxDrool, which nothing defines
                [0x801A0634] = SoTN_rbo4.RBO4_EntityOlroxDrool,
#endif
                [0x801A0864] = SoTN_rbo4.RBO4_UnkCollisionFunc5,
                [0x801A0960] = SoTN_rbo4.func_801A0960_rbo4,
                [0x801A0EE0] = SoTN_rbo4.RBO4_EntityIntenseExplosion,
                [0x801A0FE0] = SoTN_rbo4.RBO4_InitializeUnkEntity,
                [0x801A10AC] = SoTN_rbo4.RBO4_MakeEntityFromId,
                [0x801A1174] = SoTN_rbo4.RBO4_MakeExplosions,
                [0x801A122C] = SoTN_rbo4.RBO4_EntityBigRedFireball,
                [0x801A1404] = SoTN_rbo4.func_801A1404_rbo4,
                [0x801A19E4] = SoTN_rbo4.RBO4_UnkRecursivePrimFunc2,
                [0x801A20E4] = SoTN_rbo4.RBO4_ClutLerp,
                [0x801A22DC] = SoTN_rbo4.RBO4_PlaySfxPositional,
                [0x801A23D4] = SoTN_rbo4.RBO4_StageNamePopupDissolver,
                [0x801A25A4] = SoTN_rbo4.func_801A25A4_rbo4,
                [0x801A3228] = SoTN_rbo4.RBO4_EntitySoulStealOrb,
                [0x801A35BC] = SoTN_rbo4.RBO4_EntityEnemyBlood,
                [0x801A3A6C] = SoTN_rbo4.func_801A3A6C_rbo4,
                [0x801A3B58] = SoTN_rbo4.RBO4_BottomCornerText,
                [0x801A3E88] = SoTN_rbo4.RBO4_UnkPrimHelper,
                [0x801A4270] = SoTN_rbo4.RBO4_UpdateAnimation,
                [0x801A43C0] = SoTN_rbo4.RBO4_FindFirstUnkPrim,
                [0x801A43F0] = SoTN_rbo4.RBO4_FindFirstUnkPrim2,
                [0x801A446C] = SoTN_rbo4.RBO4_PrimToggleVisibility,
                [0x801A44F4] = SoTN_rbo4.RBO4_PrimResetNext,
                [0x801A45D4] = SoTN_rbo4.RBO4_UnkPolyFunc2,
                [0x801A4628] = SoTN_rbo4.func_801A4628,
                [0x801A4654] = SoTN_rbo4.RBO4_PrimDecreaseBrightness,
                [0x801A46B8] = SoTN_rbo4.func_801A46B8_rbo4,
            };
    }
}
