#pragma warning disable CS0164
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// The class is sealed and has no settable state. Each property returns either a constant or the
/// one table built when the object is created, so two instances answer every query identically.
/// </summary>
public sealed class Bo1DispatchTable : IOverlay
{
    /// <summary>
    /// Returned as a fixed string on every call. Nothing in this class checks it for uniqueness
    /// against any other IOverlay.
    /// </summary>
    public string Name => "bo1";
    /// <summary>
    /// Kept exactly as given. No member of this class reads it, so any meaning it has comes from
    /// whoever consumes IOverlay.
    /// </summary>
    public int LbaStart => 42990;
    /// <summary>
    /// Region start as an absolute address. Together with Size it bounds the table keys: 0x80180000
    /// + 0x323bc = 0x801B23BC, which is the first address past the region.
    /// </summary>
    public uint Base => 0x80180000u;
    /// <summary>
    /// A length in bytes, not an end address. The lowest key, 0x80180ccc, sits 0xccc past Base and
    /// the highest, 0x801b0e4c, sits 0x30e4c past it; both offsets are below 0x323bc.
    /// </summary>
    public uint Size => 0x323bcu;

    /// <summary>
    /// Keys are absolute addresses rather than offsets from Base, and they are listed in ascending
    /// order. Where a method name ends in an address, it repeats the key's hex digits in upper
    /// case; for example, 0x801a0cdc maps to func_801A0CDC. Descriptive names such as Random_bo1 at
    /// 0x801a55a0 carry no address. The initializer uses indexer assignment, so a repeated key
    /// would silently replace the earlier entry instead of throwing. Through IReadOnlyDictionary,
    /// reading an unlisted address with the indexer throws KeyNotFoundException, while TryGetValue
    /// returns false.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x80180ccc] = SoTN_bo1.func_80180CCC,
            [0x801a0cdc] = SoTN_bo1.func_801A0CDC,
            [0x801a0da4] = SoTN_bo1.BO1_EntityLockCamera,
            [0x801a0f60] = SoTN_bo1.func_801A0F60,
            [0x801a10a8] = SoTN_bo1.func_801A10A8,
            [0x801a1334] = SoTN_bo1.func_801A1334,
            [0x801a17f8] = SoTN_bo1.BO1_ApproachTarget,
            [0x801a1878] = SoTN_bo1.func_801A1878,
            [0x801a2774] = SoTN_bo1.func_801A2774,
            [0x801a2bc4] = SoTN_bo1.func_801A2BC4,
            [0x801a2cc4] = SoTN_bo1.func_801A2CC4,
            [0x801a2d90] = SoTN_bo1.func_801A2D90,
            [0x801a2f2c] = SoTN_bo1.func_801A2F2C,
            [0x801a3480] = SoTN_bo1.func_801A3480,
            [0x801a38ec] = SoTN_bo1.func_801A38EC,
            [0x801a4394] = SoTN_bo1.func_801A4394,
            [0x801a45d0] = SoTN_bo1.func_801A45D0,
            [0x801a493c] = SoTN_bo1.func_801A493C,
            [0x801a4af4] = SoTN_bo1.func_801A4AF4,
            [0x801a50bc] = SoTN_bo1.func_801A50BC,
            [0x801a518c] = SoTN_bo1.func_801A518C,
            [0x801a547c] = SoTN_bo1.func_801A547C,
            [0x801a5588] = SoTN_bo1.func_801A5588,
            [0x801a55a0] = SoTN_bo1.Random_bo1,
            [0x801a55d0] = SoTN_bo1.BO1_Update,
            [0x801a58cc] = SoTN_bo1.BO1_UpdateStageEntities,
            [0x801a59d4] = SoTN_bo1.BO1_HitDetection,
            [0x801a6aec] = SoTN_bo1.BO1_EntityDamageDisplay,
            [0x801a7190] = SoTN_bo1.BO1_CreateEntityFromLayout,
            [0x801a7254] = SoTN_bo1.CreateEntityWhenInVerticalRange_bo1,
            [0x801a736c] = SoTN_bo1.BO1_CreateEntityWhenInHorizontalRange,
            [0x801a7484] = SoTN_bo1.BO1_FindFirstEntityToTheRight,
            [0x801a74d0] = SoTN_bo1.BO1_FindFirstEntityToTheLeft,
            [0x801a7528] = SoTN_bo1.BO1_CreateEntitiesToTheRight,
            [0x801a7624] = SoTN_bo1.BO1_CreateEntitiesToTheLeft,
            [0x801a7738] = SoTN_bo1.BO1_FindFirstEntityAbove,
            [0x801a7784] = SoTN_bo1.BO1_FindFirstEntityBelow,
            [0x801a77dc] = SoTN_bo1.BO1_CreateEntitiesAbove,
            [0x801a78d8] = SoTN_bo1.BO1_CreateEntitiesBelow,
            [0x801a79ec] = SoTN_bo1.BO1_InitRoomEntities,
            [0x801a7b64] = SoTN_bo1.BO1_UpdateRoomPosition,
            [0x801a7c18] = SoTN_bo1.BO1_CreateEntityFromCurrentEntity,
            [0x801a7c8c] = SoTN_bo1.BO1_CreateEntityFromEntity,
            [0x801a7d08] = SoTN_bo1.func_801A7D08,
            [0x801a7d80] = SoTN_bo1.BO1_EntityRedDoor,
            [0x801a89b8] = SoTN_bo1.DestroyEntity_bo1,
            [0x801a8a24] = SoTN_bo1.BO1_DestroyEntitiesFromIndex,
            [0x801a8aa0] = SoTN_bo1.BO1_PreventEntityFromRespawning,
            [0x801a8ae8] = SoTN_bo1.BO1_AnimateEntity,
            [0x801a8ba0] = SoTN_bo1.BO1_UnkAnimFunc,
            [0x801a8cb8] = SoTN_bo1.func_801A8CB8_bo1,
            [0x801a8cf4] = SoTN_bo1.func_801A8CF4,
            [0x801a8d28] = SoTN_bo1.BO1_GetSideToPlayer,
            [0x801a8d6c] = SoTN_bo1.func_801A8D6C,
            [0x801a8d9c] = SoTN_bo1.func_801A8D9C_bo1,
            [0x801a8dc8] = SoTN_bo1.BO1_UnkCollisionFunc3,
            [0x801a9040] = SoTN_bo1.BO1_UnkCollisionFunc2,
            [0x801a9228] = SoTN_bo1.BO1_AllocEntity,
            [0x801a9288] = SoTN_bo1.func_801A9288,
            [0x801a92b4] = SoTN_bo1.func_801A92B4,
            [0x801a92d0] = SoTN_bo1.BO1_SetEntityVelocityFromAngle,
            [0x801a933c] = SoTN_bo1.BO1_Ratan2Shifted,
            [0x801a9374] = SoTN_bo1.BO1_GetAngleBetweenEntitiesShifted,
            [0x801a93bc] = SoTN_bo1.BO1_GetAnglePointToEntityShifted,
            [0x801a9404] = SoTN_bo1.func_801A9404_bo1,
            [0x801a945c] = SoTN_bo1.BO1_UnkEntityFunc0,
            [0x801a94e8] = SoTN_bo1.BO1_Ratan2,
            [0x801a9518] = SoTN_bo1.BO1_GetAngleBetweenEntities,
            [0x801a9550] = SoTN_bo1.func_801A9550_bo1,
            [0x801a9598] = SoTN_bo1.BO1_GetNormalizedAngle,
            [0x801a95f8] = SoTN_bo1.func_801A95F8,
            [0x801a9618] = SoTN_bo1.func_801A9618,
            [0x801a9634] = SoTN_bo1.BO1_EntityExplosionSpawn,
            [0x801a96c8] = SoTN_bo1.BO1_InitializeEntity,
            [0x801a97c4] = SoTN_bo1.func_801A97C4,
            [0x801a97ec] = SoTN_bo1.BO1_UnkCollisionFunc,
            [0x801a9914] = SoTN_bo1.func_801A9914_bo1,
            [0x801a9a6c] = SoTN_bo1.BO1_GetPlayerCollisionWith,
            [0x801a9db0] = SoTN_bo1.BO1_ReplaceBreakableWithItemDrop,
            [0x801a9e68] = SoTN_bo1.BO1_CheckColliderOffsets,
            [0x801a9f58] = SoTN_bo1.func_801A9F58_bo1,
            [0x801aa068] = SoTN_bo1.BO1_EntityExplosionVariantsSpawner,
            [0x801aa198] = SoTN_bo1.BO1_EntityGreyPuffSpawner,
            [0x801aa280] = SoTN_bo1.BO1_EntityExplosionVariants,
            [0x801aa370] = SoTN_bo1.BO1_EntityGreyPuff,
            [0x801aa464] = SoTN_bo1.BO1_EntityOlroxDrool,
            [0x801aa694] = SoTN_bo1.BO1_UnkCollisionFunc5,
            [0x801aa790] = SoTN_bo1.BO1_UnkCollisionFunc4,
            [0x801aad10] = SoTN_bo1.BO1_EntityIntenseExplosion,
            [0x801aae10] = SoTN_bo1.BO1_InitializeUnkEntity,
            [0x801aaedc] = SoTN_bo1.BO1_MakeEntityFromId,
            [0x801aafa4] = SoTN_bo1.BO1_MakeExplosions,
            [0x801ab05c] = SoTN_bo1.BO1_EntityBigRedFireball,
            [0x801ab234] = SoTN_bo1.BO1_UnkRecursivePrimFunc1,
            [0x801ab814] = SoTN_bo1.BO1_UnkRecursivePrimFunc2,
            [0x801abf14] = SoTN_bo1.BO1_ClutLerp,
            [0x801ac10c] = SoTN_bo1.BO1_PlaySfxPositional,
            [0x801ac204] = SoTN_bo1.BO1_PrizeDropFall,
            [0x801ac288] = SoTN_bo1.BO1_PrizeDropFall2,
            [0x801ac3e4] = SoTN_bo1.BO1_CollectHeart,
            [0x801ac464] = SoTN_bo1.BO1_CollectGold,
            [0x801ac540] = SoTN_bo1.BO1_CollectSubweapon,
            [0x801ac658] = SoTN_bo1.BO1_CollectHeartVessel,
            [0x801ac6fc] = SoTN_bo1.BO1_CollectLifeVessel,
            [0x801ac74c] = SoTN_bo1.func_801AC74C,
            [0x801ac774] = SoTN_bo1.func_801AC774_bo1,
            [0x801acfe8] = SoTN_bo1.BO1_EntityExplosion,
            [0x801ad0e4] = SoTN_bo1.BO1_BlinkItem,
            [0x801ad188] = SoTN_bo1.BO1_EntityEquipItemDrop,
            [0x801ad770] = SoTN_bo1.BO1_BlitChar,
            [0x801ada20] = SoTN_bo1.BO1_EntityRelicOrb,
            [0x801ae4f0] = SoTN_bo1.BO1_EntityHeartDrop,
            [0x801ae60c] = SoTN_bo1.func_801AE60C_bo1,
            [0x801aeb68] = SoTN_bo1.BO1_StageNamePopupDissolver,
            [0x801aed38] = SoTN_bo1.BO1_EntityStageNamePopup,
            [0x801af9bc] = SoTN_bo1.BO1_EntitySoulStealOrb,
            [0x801afd50] = SoTN_bo1.BO1_EntityEnemyBlood,
            [0x801b0200] = SoTN_bo1.BO1_EntityRoomForeground,
            [0x801b02ec] = SoTN_bo1.BO1_BottomCornerText,
            [0x801b061c] = SoTN_bo1.BO1_UnkPrimHelper,
            [0x801b0a04] = SoTN_bo1.BO1_UpdateAnimation,
            [0x801b0b54] = SoTN_bo1.BO1_FindFirstUnkPrim,
            [0x801b0b84] = SoTN_bo1.BO1_FindFirstUnkPrim2,
            [0x801b0c00] = SoTN_bo1.BO1_PrimToggleVisibility,
            [0x801b0c88] = SoTN_bo1.BO1_PrimResetNext,
            [0x801b0d68] = SoTN_bo1.func_801B0D68_bo1,
            [0x801b0dbc] = SoTN_bo1.func_801B0DBC,
            [0x801b0de8] = SoTN_bo1.func_801B0DE8_bo1,
            [0x801b0e4c] = SoTN_bo1.BO1_EntityLifeUpSpawn
        };
}
