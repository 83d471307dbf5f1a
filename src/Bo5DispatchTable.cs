using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using Recompiled;

namespace Recompiled
{
    /// <summary>
    /// Describes one loadable game module through IOverlay: its name, its sector on disc, the
    /// memory range it fills, and the routine to run at each entry address. Every member is fixed
    /// when the instance is built. Because the class is sealed, none of these values can be
    /// overridden elsewhere.
    /// </summary>
    public sealed class Bo5DispatchTable : IOverlay
    {
        /// <summary>
        /// Name of the module as reported to the runtime. It is the same string on every access.
        /// </summary>
        public string Name => "bo5";
        /// <summary>
        /// Disc sector (logical block address) where the module's data begins. It is a fixed value
        /// returned on every access, so it must be kept in step with the disc image if that image
        /// changes.
        /// </summary>
        public int LbaStart => 44145;
        /// <summary>
        /// Memory address where the module is placed, and the lower bound for every key in
        /// Functions. The keys are absolute addresses, not offsets from this value, so moving Base
        /// means rewriting every key.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Byte length of the module's memory image, starting at Base. For example, 0x80180000 +
        /// 0x35630 = 0x801B5630 is the first address past the module. A routine added to Functions
        /// must start below that address, and changing this value moves that bound.
        /// </summary>
        public uint Size => 0x35630u;

        /// <summary>
        /// Maps each entry address inside this module to the translated routine to run there.
        /// Lookups need the exact start address, so an address partway into a routine finds no
        /// entry. Every key lies between Base and Base + Size: the lowest is 0x80199FC8 and the
        /// highest is 0x801B4188, both below the end at 0x801B5630. Keys are uint because these
        /// addresses are above int.MaxValue. The entries use indexer syntax, so a repeated address
        /// silently replaces the earlier routine rather than throwing the way Add would. The table
        /// is built once per instance, when the instance is constructed, and the listing order has
        /// no effect on lookups.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x80199FC8u] = SoTN_bo5.func_80199FC8,
            [0x8019B51Cu] = SoTN_bo5.func_8019B51C,
            [0x8019B708u] = SoTN_bo5.func_8019B708,
            [0x8019B800u] = SoTN_bo5.func_8019B800,
            [0x8019B8F8u] = SoTN_bo5.func_8019B8F8,
            [0x8019B9F0u] = SoTN_bo5.func_8019B9F0,
            [0x8019BBF4u] = SoTN_bo5.func_8019BBF4,
            [0x8019C7DCu] = SoTN_bo5.func_8019C7DC,
            [0x8019CA54u] = SoTN_bo5.func_8019CA54,
            [0x8019DB14u] = SoTN_bo5.func_8019DB14,
            [0x8019DC38u] = SoTN_bo5.func_8019DC38,
            [0x8019DE50u] = SoTN_bo5.func_8019DE50,
            [0x8019DF48u] = SoTN_bo5.func_8019DF48,
            [0x8019F19Cu] = SoTN_bo5.func_8019F19C,
            [0x8019F1C8u] = SoTN_bo5.func_8019F1C8,
            [0x8019F1D4u] = SoTN_bo5.func_8019F1D4,
            [0x8019F1E4u] = SoTN_bo5.func_8019F1E4,
            [0x8019F22Cu] = SoTN_bo5.func_8019F22C,
            [0x8019F2A0u] = SoTN_bo5.func_8019F2A0,
            [0x8019F2ACu] = SoTN_bo5.func_8019F2AC,
            [0x8019F2D4u] = SoTN_bo5.func_8019F2D4,
            [0x8019F2E8u] = SoTN_bo5.func_8019F2E8,
            [0x8019F2F4u] = SoTN_bo5.func_8019F2F4,
            [0x8019FAACu] = SoTN_bo5.func_8019FAAC,
            [0x8019FB74u] = SoTN_bo5.BO5_EntityLockCamera,
            [0x8019FD30u] = SoTN_bo5.func_8019FD30,
            [0x8019FE84u] = SoTN_bo5.func_8019FE84,
            [0x801A0184u] = SoTN_bo5.BO5_EntityBlock,
            [0x801A037Cu] = SoTN_bo5.BO5_EntityStatue,
            [0x801A0490u] = SoTN_bo5.BO5_EntityBell,
            [0x801A1010u] = SoTN_bo5.BO5_EntityBellSpawner,
            [0x801A10DCu] = SoTN_bo5.BO5_EntityCastleWall1,
            [0x801A1260u] = SoTN_bo5.BO5_EntityCastleWall2,
            [0x801A1404u] = SoTN_bo5.func_801A1404_bo5,
            [0x801A159Cu] = SoTN_bo5.func_801A159C,
            [0x801A1884u] = SoTN_bo5.BO5_EntityBackgroundSkyLand,
            [0x801A19CCu] = SoTN_bo5.func_801A19CC,
            [0x801A19FCu] = SoTN_bo5.func_801A19FC,
            [0x801A1BA0u] = SoTN_bo5.func_801A1BA0,
            [0x801A1C14u] = SoTN_bo5.func_801A1C14,
            [0x801A3B88u] = SoTN_bo5.func_801A3B88,
            [0x801A3E78u] = SoTN_bo5.func_801A3E78,
            [0x801A3FD4u] = SoTN_bo5.func_801A3FD4,
            [0x801A425Cu] = SoTN_bo5.func_801A425C,
            [0x801A4430u] = SoTN_bo5.func_801A4430,
            [0x801A4494u] = SoTN_bo5.func_801A4494,
            [0x801A459Cu] = SoTN_bo5.BO5_CutsceneUnk1,
            [0x801A45F0u] = SoTN_bo5.BO5_SetCutsceneScript,
            [0x801A47B4u] = SoTN_bo5.BO5_CutsceneUnk3,
            [0x801A4810u] = SoTN_bo5.BO5_CutsceneUnk4,
            [0x801A48C8u] = SoTN_bo5.BO5_DrawCutsceneActorName,
            [0x801A4A4Cu] = SoTN_bo5.func_801A4A4C,
            [0x801A4A78u] = SoTN_bo5.BO5_CutsceneRun,
            [0x801A4D3Cu] = SoTN_bo5.BO5_ScaleCutsceneAvatar,
            [0x801A4E40u] = SoTN_bo5.func_801A4E40,
            [0x801A5F28u] = SoTN_bo5.func_801A5F28,
            [0x801A5F88u] = SoTN_bo5.func_801A5F88,
            [0x801A62B4u] = SoTN_bo5.func_801A62B4_bo5,
            [0x801A666Cu] = SoTN_bo5.func_801A666C,
            [0x801A66B0u] = SoTN_bo5.func_801A66B0,
            [0x801A6B74u] = SoTN_bo5.func_801A6B74,
            [0x801A6B94u] = SoTN_bo5.func_801A6B94,
            [0x801A6BB4u] = SoTN_bo5.Random_bo5,
#if false // Left out of the build (see README): needs BO5_Update, itself left out
            [0x801A6BE4u] = SoTN_bo5.BO5_Update,
#endif
#if false // Left out of the build (see README): needs BO5_UpdateStageEntities, which nothing defines
            [0x801A6EE0u] = SoTN_bo5.BO5_UpdateStageEntities,
#endif
            [0x801A6FE8u] = SoTN_bo5.BO5_HitDetection,
            [0x801A8100u] = SoTN_bo5.BO5_EntityDamageDisplay,
            [0x801A87A4u] = SoTN_bo5.BO5_CreateEntityFromLayout,
            [0x801A8868u] = SoTN_bo5.BO5_CreateEntityWhenInVerticalRange,
            [0x801A8980u] = SoTN_bo5.BO5_CreateEntityWhenInHorizontalRange,
            [0x801A8A98u] = SoTN_bo5.BO5_FindFirstEntityToTheRight,
            [0x801A8AE4u] = SoTN_bo5.BO5_FindFirstEntityToTheLeft,
            [0x801A8B3Cu] = SoTN_bo5.BO5_CreateEntitiesToTheRight,
            [0x801A8C38u] = SoTN_bo5.BO5_CreateEntitiesToTheLeft,
            [0x801A8D4Cu] = SoTN_bo5.BO5_FindFirstEntityAbove,
            [0x801A8D98u] = SoTN_bo5.BO5_FindFirstEntityBelow,
            [0x801A8DF0u] = SoTN_bo5.CreateEntitiesAbove_bo5,
            [0x801A8EECu] = SoTN_bo5.BO5_CreateEntitiesBelow,
            [0x801A9000u] = SoTN_bo5.BO5_InitRoomEntities,
            [0x801A9178u] = SoTN_bo5.BO5_UpdateRoomPosition,
            [0x801A922Cu] = SoTN_bo5.BO5_CreateEntityFromCurrentEntity,
            [0x801A92A0u] = SoTN_bo5.BO5_CreateEntityFromEntity,
            [0x801A931Cu] = SoTN_bo5.func_801A931C,
            [0x801A9394u] = SoTN_bo5.BO5_EntityRedDoor,
            [0x801A9FCCu] = SoTN_bo5.DestroyEntity_bo5,
            [0x801AA038u] = SoTN_bo5.BO5_DestroyEntitiesFromIndex,
            [0x801AA0B4u] = SoTN_bo5.BO5_PreventEntityFromRespawning,
            [0x801AA0FCu] = SoTN_bo5.BO5_AnimateEntity,
            [0x801AA1B4u] = SoTN_bo5.BO5_UnkAnimFunc,
            [0x801AA2CCu] = SoTN_bo5.func_801AA2CC_bo5,
            [0x801AA308u] = SoTN_bo5.func_801AA308,
            [0x801AA33Cu] = SoTN_bo5.BO5_GetSideToPlayer,
            [0x801AA380u] = SoTN_bo5.func_801AA380,
            [0x801AA3B0u] = SoTN_bo5.func_801AA3B0_bo5,
            [0x801AA3DCu] = SoTN_bo5.BO5_UnkCollisionFunc3,
            [0x801AA654u] = SoTN_bo5.BO5_UnkCollisionFunc2,
            [0x801AA83Cu] = SoTN_bo5.BO5_AllocEntity,
            [0x801AA89Cu] = SoTN_bo5.func_801AA89C,
            [0x801AA8C8u] = SoTN_bo5.func_801AA8C8,
            [0x801AA8E4u] = SoTN_bo5.BO5_SetEntityVelocityFromAngle,
            [0x801AA950u] = SoTN_bo5.func_801AA950_bo5,
            [0x801AA988u] = SoTN_bo5.func_801AA988_bo5,
            [0x801AA9D0u] = SoTN_bo5.BO5_GetAnglePointToEntityShifted,
            [0x801AAA18u] = SoTN_bo5.BO5_AdjustValueWithinThreshold,
            [0x801AAA70u] = SoTN_bo5.BO5_UnkEntityFunc0,
            [0x801AAAFCu] = SoTN_bo5.BO5_Ratan2,
            [0x801AAB2Cu] = SoTN_bo5.BO5_GetAngleBetweenEntities,
            [0x801AAB64u] = SoTN_bo5.BO5_GetAnglePointToEntity,
            [0x801AABACu] = SoTN_bo5.BO5_GetNormalizedAngle,
            [0x801AAC0Cu] = SoTN_bo5.func_801AAC0C,
            [0x801AAC2Cu] = SoTN_bo5.func_801AAC2C,
            [0x801AAC48u] = SoTN_bo5.BO5_EntityExplosionSpawn,
            [0x801AACDCu] = SoTN_bo5.BO5_InitializeEntity,
            [0x801AADD8u] = SoTN_bo5.func_801AADD8,
            [0x801AAE00u] = SoTN_bo5.BO5_UnkCollisionFunc,
            [0x801AAF28u] = SoTN_bo5.BO5_CheckFieldCollision,
            [0x801AB080u] = SoTN_bo5.BO5_GetPlayerCollisionWith,
            [0x801AB3C4u] = SoTN_bo5.BO5_ReplaceBreakableWithItemDrop,
            [0x801AB47Cu] = SoTN_bo5.BO5_PrizeDropFall,
            [0x801AB500u] = SoTN_bo5.BO5_PrizeDropFall2,
            [0x801AB65Cu] = SoTN_bo5.BO5_CollectHeart,
            [0x801AB6DCu] = SoTN_bo5.BO5_CollectGold,
            [0x801AB7B8u] = SoTN_bo5.BO5_CollectSubweapon,
            [0x801AB8D0u] = SoTN_bo5.BO5_CollectHeartVessel,
            [0x801AB974u] = SoTN_bo5.BO5_CollectLifeVessel,
            [0x801AB9C4u] = SoTN_bo5.func_801AB9C4,
            [0x801AB9ECu] = SoTN_bo5.func_801AB9EC_bo5,
            [0x801AC260u] = SoTN_bo5.func_801AC260,
            [0x801AC35Cu] = SoTN_bo5.BO5_BlinkItem,
            [0x801AC400u] = SoTN_bo5.BO5_EntityEquipItemDrop,
            [0x801AC9E8u] = SoTN_bo5.BO5_BlitChar,
            [0x801ACC98u] = SoTN_bo5.BO5_EntityRelicOrb,
            [0x801AD768u] = SoTN_bo5.BO5_EntityHeartDrop,
            [0x801AD884u] = SoTN_bo5.BO5_EntityMessageBox,
            [0x801ADDE0u] = SoTN_bo5.BO5_CheckColliderOffsets,
            [0x801ADED0u] = SoTN_bo5.BO5_EntityUnkId13,
            [0x801ADFE0u] = SoTN_bo5.BO5_EntityExplosionVariantsSpawner,
            [0x801AE110u] = SoTN_bo5.BO5_EntityGreyPuffSpawner,
            [0x801AE1F8u] = SoTN_bo5.BO5_EntityExplosionVariants,
            [0x801AE2E8u] = SoTN_bo5.BO5_EntityGreyPuff,
            [0x801AE3DCu] = SoTN_bo5.BO5_EntityOlroxDrool,
            [0x801AE60Cu] = SoTN_bo5.func_801AE60C_bo5,
            [0x801AE708u] = SoTN_bo5.BO5_UnkCollisionFunc4,
            [0x801AEC88u] = SoTN_bo5.BO5_EntityIntenseExplosion,
            [0x801AED88u] = SoTN_bo5.BO5_InitializeUnkEntity,
            [0x801AEE54u] = SoTN_bo5.BO5_MakeEntityFromId,
            [0x801AEF1Cu] = SoTN_bo5.BO5_MakeExplosions,
#if false // Left out of the build (see README): needs BO5_EntityBigRedFireball, which nothing defines
            [0x801AEFD4u] = SoTN_bo5.BO5_EntityBigRedFireball,
#endif
            [0x801AF1ACu] = SoTN_bo5.BO5_UnkRecursivePrimFunc1,
            [0x801AF78Cu] = SoTN_bo5.BO5_UnkRecursivePrimFunc2,
            [0x801AFE8Cu] = SoTN_bo5.BO5_ClutLerp,
            [0x801B0084u] = SoTN_bo5.BO5_PlaySfxPositional,
            [0x801B017Cu] = SoTN_bo5.BO5_StageNamePopupDissolver,
            [0x801B034Cu] = SoTN_bo5.BO5_EntityStageNamePopup,
            [0x801B0FD0u] = SoTN_bo5.BO5_EntitySoulStealOrb,
            [0x801B1364u] = SoTN_bo5.BO5_EntityEnemyBlood,
            [0x801B1814u] = SoTN_bo5.BO5_EntityRoomForeground,
            [0x801B1900u] = SoTN_bo5.BO5_BottomCornerText,
            [0x801B1C30u] = SoTN_bo5.BO5_UnkPrimHelper,
            [0x801B2018u] = SoTN_bo5.BO5_UpdateAnimation,
            [0x801B2168u] = SoTN_bo5.BO5_FindFirstUnkPrim,
            [0x801B2198u] = SoTN_bo5.BO5_FindFirstUnkPrim2,
            [0x801B2214u] = SoTN_bo5.BO5_PrimToggleVisibility,
            [0x801B229Cu] = SoTN_bo5.BO5_PrimResetNext,
            [0x801B237Cu] = SoTN_bo5.BO5_UnkPolyFunc2,
            [0x801B23D0u] = SoTN_bo5.func_801B23D0,
            [0x801B23FCu] = SoTN_bo5.BO5_PrimDecreaseBrightness,
            [0x801B2460u] = SoTN_bo5.BO5_EntityLifeUpSpawn,
            [0x801B2D14u] = SoTN_bo5.BO5_EntityClouds,
            [0x801B3394u] = SoTN_bo5.BO5_StainedGlassBlendPalette,
            [0x801B35C0u] = SoTN_bo5.BO5_StainedGlassRecurseDepth,
            [0x801B39FCu] = SoTN_bo5.BO5_EntityStainedGlass,
            [0x801B4188u] = SoTN_bo5.BO5_EntityStainedGlassBackground,
        };
    }
}
