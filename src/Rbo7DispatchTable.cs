using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one overlay: where its image starts on disc, where it is placed in memory, how many
/// bytes it covers, and which native routine runs each of its start addresses. All values are
/// fixed, so every instance describes the same overlay.
/// </summary>
public sealed class Rbo7DispatchTable : IOverlay
{
    /// <summary>
    /// Identifies this overlay by its short name. Keep it in step with the SoTN_rbo7 class that
    /// holds the routines.
    /// </summary>
    public string Name => "rbo7";
    /// <summary>
    /// First disc sector of the overlay's image, counted as a logical block address. Together with
    /// Size it decides how many sectors are read.
    /// </summary>
    public int LbaStart => 47176;
    /// <summary>
    /// Load address of the overlay's first byte. The function addresses below assume the overlay
    /// sits here, so moving Base without changing every key would point them at the wrong code.
    /// </summary>
    public uint Base => 0x80180000u;
    /// <summary>
    /// Size in bytes from Base. 0x22CEC is 142,572 bytes, so the overlay ends at 0x80180000 +
    /// 0x22CEC = 0x801A2CEC, exclusive. At 2,048 bytes per sector it spans 70 sectors from
    /// LbaStart, since 69 full sectors hold 141,312 bytes and 1,260 bytes remain.
    /// </summary>
    public uint Size => 0x00022cecu;

    /// <summary>
    /// Keys are the exact start addresses of the routines, so a lookup only hits when the address
    /// is a routine's first instruction. An address inside a routine finds nothing. Every key must
    /// lie in [Base, Base + Size). Here they run from 0x8019361C up to 0x801A1780, all below the
    /// end at 0x801A2CEC. The indexer form of the initializer never throws on a repeated key: a
    /// later entry silently replaces the earlier one. A repeated address would therefore drop a
    /// routine without any error. Each instance builds its own dictionary once, at construction.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8019361cu] = SoTN_rbo7.func_8019361C,
            [0x801936e4u] = SoTN_rbo7.RBO7_EntityLockCamera,
            [0x801938a0u] = SoTN_rbo7.RBO7_EntityBreakable,
            [0x801939d4u] = SoTN_rbo7.func_801939D4,
            [0x80193e88u] = SoTN_rbo7.func_80193E88,
            [0x801940b4u] = SoTN_rbo7.func_801940B4,
            [0x801957c0u] = SoTN_rbo7.func_801957C0,
            [0x801959a0u] = SoTN_rbo7.func_801959A0,
            [0x80195a8cu] = SoTN_rbo7.func_80195A8C,
            [0x80195d04u] = SoTN_rbo7.func_80195D04,
            [0x80195de0u] = SoTN_rbo7.func_80195DE0,
            [0x80195ed4u] = SoTN_rbo7.Random_rbo7,
            [0x80195f04u] = SoTN_rbo7.RBO7_Update,
            [0x80196200u] = SoTN_rbo7.RBO7_UpdateStageEntities,
            [0x80196308u] = SoTN_rbo7.RBO7_HitDetection,
            [0x80197420u] = SoTN_rbo7.RBO7_EntityDamageDisplay,
            [0x80197ac4u] = SoTN_rbo7.RBO7_CreateEntityFromLayout,
            [0x80197b88u] = SoTN_rbo7.RBO7_CreateEntityWhenInVerticalRange,
            [0x80197ca0u] = SoTN_rbo7.RBO7_CreateEntityWhenInHorizontalRange,
            [0x80197db8u] = SoTN_rbo7.RBO7_FindFirstEntityToTheRight,
            [0x80197e04u] = SoTN_rbo7.RBO7_FindFirstEntityToTheLeft,
            [0x80197e5cu] = SoTN_rbo7.RBO7_CreateEntitiesToTheRight,
            [0x80197f58u] = SoTN_rbo7.RBO7_CreateEntitiesToTheLeft,
            [0x8019806cu] = SoTN_rbo7.RBO7_FindFirstEntityAbove,
            [0x801980b8u] = SoTN_rbo7.RBO7_FindFirstEntityBelow,
            [0x80198110u] = SoTN_rbo7.RBO7_CreateEntitiesAbove,
            [0x8019820cu] = SoTN_rbo7.RBO7_CreateEntitiesBelow,
            [0x80198320u] = SoTN_rbo7.RBO7_InitRoomEntities,
            [0x80198498u] = SoTN_rbo7.RBO7_UpdateRoomPosition,
            [0x8019854cu] = SoTN_rbo7.RBO7_CreateEntityFromCurrentEntity,
            [0x801985c0u] = SoTN_rbo7.RBO7_CreateEntityFromEntity,
            [0x8019863cu] = SoTN_rbo7.func_8019863C,
            [0x801986b4u] = SoTN_rbo7.RBO7_EntityRedDoor,
            [0x801992ecu] = SoTN_rbo7.DestroyEntity_rbo7,
            [0x80199358u] = SoTN_rbo7.RBO7_DestroyEntitiesFromIndex,
            [0x801993d4u] = SoTN_rbo7.RBO7_PreventEntityFromRespawning,
            [0x8019941cu] = SoTN_rbo7.RBO7_AnimateEntity,
            [0x801994d4u] = SoTN_rbo7.RBO7_UnkAnimFunc,
            [0x801995ecu] = SoTN_rbo7.RBO7_GetDistanceToPlayerX,
            [0x80199628u] = SoTN_rbo7.func_80199628,
            [0x8019965cu] = SoTN_rbo7.RBO7_GetSideToPlayer,
            [0x801996a0u] = SoTN_rbo7.func_801996A0,
            [0x801996d0u] = SoTN_rbo7.RBO7_FallEntity,
            [0x801996fcu] = SoTN_rbo7.RBO7_UnkCollisionFunc3,
            [0x80199974u] = SoTN_rbo7.RBO7_UnkCollisionFunc2,
            [0x80199b5cu] = SoTN_rbo7.RBO7_AllocEntity,
            [0x80199bbcu] = SoTN_rbo7.func_80199BBC,
            [0x80199be8u] = SoTN_rbo7.func_80199BE8,
            [0x80199c04u] = SoTN_rbo7.RBO7_SetEntityVelocityFromAngle,
            [0x80199c70u] = SoTN_rbo7.RBO7_Ratan2Shifted,
            [0x80199ca8u] = SoTN_rbo7.RBO7_GetAngleBetweenEntitiesShifted,
            [0x80199cf0u] = SoTN_rbo7.RBO7_GetAnglePointToEntityShifted,
            [0x80199d38u] = SoTN_rbo7.RBO7_AdjustValueWithinThreshold,
            [0x80199d90u] = SoTN_rbo7.RBO7_UnkEntityFunc0,
            [0x80199e1cu] = SoTN_rbo7.RBO7_Ratan2,
            [0x80199e4cu] = SoTN_rbo7.RBO7_GetAngleBetweenEntities,
            [0x80199e84u] = SoTN_rbo7.RBO7_GetAnglePointToEntity,
            [0x80199eccu] = SoTN_rbo7.RBO7_GetNormalizedAngle,
            [0x80199f2cu] = SoTN_rbo7.func_80199F2C,
            [0x80199f4cu] = SoTN_rbo7.func_80199F4C,
            [0x80199f68u] = SoTN_rbo7.RBO7_EntityExplosionSpawn,
            [0x80199ffcu] = SoTN_rbo7.RBO7_InitializeEntity,
            [0x8019a0f8u] = SoTN_rbo7.func_8019A0F8,
            [0x8019a120u] = SoTN_rbo7.RBO7_UnkCollisionFunc,
            [0x8019a248u] = SoTN_rbo7.RBO7_CheckFieldCollision,
            [0x8019a3a0u] = SoTN_rbo7.RBO7_GetPlayerCollisionWith,
            [0x8019a6e4u] = SoTN_rbo7.RBO7_ReplaceBreakableWithItemDrop,
            [0x8019a79cu] = SoTN_rbo7.RBO7_PrizeDropFall,
            [0x8019a820u] = SoTN_rbo7.RBO7_PrizeDropFall2,
            [0x8019a97cu] = SoTN_rbo7.RBO7_CollectHeart,
            [0x8019a9fcu] = SoTN_rbo7.func_8019A9FC,
            [0x8019aad8u] = SoTN_rbo7.RBO7_CollectSubweapon,
            [0x8019abf0u] = SoTN_rbo7.RBO7_CollectHeartVessel,
            [0x8019ac94u] = SoTN_rbo7.RBO7_CollectLifeVessel,
            [0x8019ace4u] = SoTN_rbo7.func_8019ACE4,
            [0x8019ad0cu] = SoTN_rbo7.RBO7_EntityPrizeDrop,
            [0x8019b580u] = SoTN_rbo7.RBO7_EntityExplosion,
            [0x8019b67cu] = SoTN_rbo7.RBO7_BlinkItem,
            [0x8019b720u] = SoTN_rbo7.RBO7_EntityEquipItemDrop,
            [0x8019bd08u] = SoTN_rbo7.RBO7_BlitChar,
            [0x8019bfb8u] = SoTN_rbo7.RBO7_EntityRelicOrb,
            [0x8019ca88u] = SoTN_rbo7.RBO7_EntityHeartDrop,
            [0x8019cba4u] = SoTN_rbo7.RBO7_EntityMessageBox,
            [0x8019d100u] = SoTN_rbo7.RBO7_CheckColliderOffsets,
            [0x8019d1f0u] = SoTN_rbo7.RBO7_EntityUnkId13,
            [0x8019d300u] = SoTN_rbo7.RBO7_EntityExplosionVariantsSpawner,
            [0x8019d430u] = SoTN_rbo7.RBO7_EntityGreyPuffSpawner,
            [0x8019d518u] = SoTN_rbo7.RBO7_EntityExplosionVariants,
            [0x8019d608u] = SoTN_rbo7.RBO7_EntityGreyPuff,
            [0x8019d6fcu] = SoTN_rbo7.RBO7_EntityOlroxDrool,
            [0x8019d92cu] = SoTN_rbo7.RBO7_UnkCollisionFunc5,
            [0x8019da28u] = SoTN_rbo7.RBO7_UnkCollisionFunc4,
            [0x8019dfa8u] = SoTN_rbo7.RBO7_EntityIntenseExplosion,
            [0x8019e0a8u] = SoTN_rbo7.RBO7_InitializeUnkEntity,
            [0x8019e174u] = SoTN_rbo7.RBO7_MakeEntityFromId,
            [0x8019e23cu] = SoTN_rbo7.RBO7_MakeExplosions,
            [0x8019e2f4u] = SoTN_rbo7.RBO7_EntityBigRedFireball,
            [0x8019e4ccu] = SoTN_rbo7.RBO7_UnkRecursivePrimFunc1,
            [0x8019eaacu] = SoTN_rbo7.RBO7_UnkRecursivePrimFunc2,
            [0x8019f1acu] = SoTN_rbo7.RBO7_ClutLerp,
            [0x8019f3a4u] = SoTN_rbo7.RBO7_PlaySfxPositional,
            [0x8019f49cu] = SoTN_rbo7.RBO7_StageNamePopupDissolver,
            [0x8019f66cu] = SoTN_rbo7.RBO7_EntityStageNamePopup,
            [0x801a02f0u] = SoTN_rbo7.RBO7_EntitySoulStealOrb,
            [0x801a0684u] = SoTN_rbo7.RBO7_EntityEnemyBlood,
            [0x801a0b34u] = SoTN_rbo7.RBO7_EntityRoomForeground,
            [0x801a0c20u] = SoTN_rbo7.RBO7_BottomCornerText,
#if false // Left out of the build (see README): needs RBO7_UnkPrimHelper, which nothing defines
            [0x801a0f50u] = SoTN_rbo7.RBO7_UnkPrimHelper,
#endif
            [0x801a1338u] = SoTN_rbo7.RBO7_UpdateAnimation,
            [0x801a1488u] = SoTN_rbo7.RBO7_FindFirstUnkPrim,
            [0x801a14b8u] = SoTN_rbo7.RBO7_FindFirstUnkPrim2,
            [0x801a1534u] = SoTN_rbo7.RBO7_PrimToggleVisibility,
            [0x801a15bcu] = SoTN_rbo7.RBO7_PrimResetNext,
            [0x801a169cu] = SoTN_rbo7.RBO7_UnkPolyFunc2,
#if false // Left out of the build (see README): needs func_801A16F0, which nothing defines
            [0x801a16f0u] = SoTN_rbo7.func_801A16F0,
#endif
            [0x801a171cu] = SoTN_rbo7.RBO7_PrimDecreaseBrightness,
            [0x801a1780u] = SoTN_rbo7.RBO7_EntityLifeUpSpawn,
        };
}
