using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Fixed description of one stage overlay: where it is read from on disc, where it lands in memory,
/// and which translated routine stands in for each original entry address. Every member returns
/// constant data, so any two instances describe the same overlay.
/// </summary>
public sealed class Bo2DispatchTable : IOverlay
{
    /// <summary>
    /// Fixed identifier for this overlay. It and the other properties describe a single overlay, so
    /// they must change together.
    /// </summary>
    public string Name    => "bo2";
    /// <summary>
    /// First logical block address of the overlay on the disc. It counts disc sectors, not bytes,
    /// so it cannot be combined directly with Base or Size.
    /// </summary>
    public int    LbaStart => 43239;
    /// <summary>
    /// Memory address where the overlay is loaded. Keys in Functions are absolute addresses, not
    /// offsets from this value. The lowest mapped entry, 0x8019CBC4, lies 0x1CBC4 bytes past it.
    /// </summary>
    public uint   Base      => 0x80180000;
    /// <summary>
    /// Byte length of the loaded overlay. 0x36934 is 223540 bytes, so the image covers 0x80180000
    /// up to but not including 0x801B6934. Any key added to Functions must stay below that end.
    /// </summary>
    public uint   Size      => 0x00036934;

    /// <summary>
    /// Keys are absolute original entry addresses, and each must lie in [Base, Base + Size). All
    /// listed keys do, from 0x8019CBC4 up to 0x801B56C0. Only these entry points are mapped, so an
    /// address inside the overlay that is not a key has no translated routine here. The initializer
    /// assigns through the indexer, so a repeated key does not throw; the later entry silently
    /// replaces the earlier one. The ascending order only aids reading, because Dictionary lookups
    /// do not depend on it. The table is built once per instance and handed out through the
    /// read-only interface type.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8019CBC4] = SoTN_bo2.func_8019CBC4,
        [0x801A1DF8] = SoTN_bo2.func_801A1DF8,
        [0x801A1E40] = SoTN_bo2.func_801A1E40,
        [0x801A2258] = SoTN_bo2.func_801A2258,
        [0x801A2320] = SoTN_bo2.BO2_EntityLockCamera,
        [0x801A24DC] = SoTN_bo2.BO2_EntityBreakable,
        [0x801A2610] = SoTN_bo2.func_801A2610,
        [0x801A269C] = SoTN_bo2.func_801A269C,
        [0x801A3818] = SoTN_bo2.func_801A3818,
        [0x801A3AC8] = SoTN_bo2.BO2_EntityMinotaurFireball,
        [0x801A3BB4] = SoTN_bo2.func_801A3BB4,
        [0x801A3CF0] = SoTN_bo2.func_801A3CF0,
        [0x801A3E04] = SoTN_bo2.func_801A3E04,
        [0x801A460C] = SoTN_bo2.func_801A460C,
        [0x801A4BA4] = SoTN_bo2.func_801A4BA4,
        [0x801A4D4C] = SoTN_bo2.BO2_EntityBossTorch,
        [0x801A4EE0] = SoTN_bo2.func_801A4EE0,
        [0x801A5460] = SoTN_bo2.BO2_CutsceneUnk1,
        [0x801A54B4] = SoTN_bo2.BO2_SetCutsceneScript,
        [0x801A5678] = SoTN_bo2.BO2_CutsceneUnk3,
        [0x801A56D4] = SoTN_bo2.BO2_CutsceneUnk4,
#if false // Left out of the build (see README): needs BO2_DrawCutsceneActorName, which nothing defines
        [0x801A578C] = SoTN_bo2.BO2_DrawCutsceneActorName,
#endif
#if false // Left out of the build (see README): needs func_801A5910, which nothing defines
        [0x801A5910] = SoTN_bo2.func_801A5910,
#endif
#if false // Left out of the build (see README): needs func_801A593C_bo2, which nothing defines
        [0x801A593C] = SoTN_bo2.func_801A593C_bo2,
#endif
#if false // Left out of the build (see README): needs BO2_CutsceneSkip, which nothing defines
        [0x801A5BE8] = SoTN_bo2.BO2_CutsceneSkip,
#endif
#if false // Left out of the build (see README): needs BO2_ScaleCutsceneAvatar, which nothing defines
        [0x801A5CC8] = SoTN_bo2.BO2_ScaleCutsceneAvatar,
#endif
#if false // Left out of the build (see README): needs func_801A5DCC, which nothing defines
        [0x801A5DCC] = SoTN_bo2.func_801A5DCC,
#endif
        [0x801A6EF8] = SoTN_bo2.func_801A6EF8,
        [0x801A7340] = SoTN_bo2.func_801A7340,
        [0x801A75B4] = SoTN_bo2.func_801A75B4,
        [0x801A7670] = SoTN_bo2.Random_bo2,
        [0x801A76A0] = SoTN_bo2.Update_bo2,
        [0x801A799C] = SoTN_bo2.BO2_UpdateStageEntities,
#if false // Left out of the build (see README): needs BO2_HitDetection, itself left out
        [0x801A7AA4] = SoTN_bo2.BO2_HitDetection,
#endif
        [0x801A8BBC] = SoTN_bo2.BO2_EntityDamageDisplay,
        [0x801A9260] = SoTN_bo2.BO2_CreateEntityFromLayout,
        [0x801A9324] = SoTN_bo2.BO2_CreateEntityWhenInVerticalRange,
        [0x801A943C] = SoTN_bo2.BO2_CreateEntityWhenInHorizontalRange,
        [0x801A9554] = SoTN_bo2.BO2_FindFirstEntityToTheRight,
        [0x801A95A0] = SoTN_bo2.BO2_FindFirstEntityToTheLeft,
        [0x801A95F8] = SoTN_bo2.CreateEntitiesToTheRight_bo2,
        [0x801A96F4] = SoTN_bo2.BO2_CreateEntitiesToTheLeft,
        [0x801A9808] = SoTN_bo2.BO2_FindFirstEntityAbove,
        [0x801A9854] = SoTN_bo2.BO2_FindFirstEntityBelow,
        [0x801A98AC] = SoTN_bo2.BO2_CreateEntitiesAbove,
        [0x801A99A8] = SoTN_bo2.BO2_CreateEntitiesBelow,
        [0x801A9ABC] = SoTN_bo2.BO2_InitRoomEntities,
        [0x801A9C34] = SoTN_bo2.BO2_UpdateRoomPosition,
        [0x801A9CE8] = SoTN_bo2.BO2_CreateEntityFromCurrentEntity,
        [0x801A9D5C] = SoTN_bo2.BO2_CreateEntityFromEntity,
        [0x801A9DD8] = SoTN_bo2.func_801A9DD8_bo2,
        [0x801A9E50] = SoTN_bo2.BO2_EntityRedDoor,
        [0x801AAA88] = SoTN_bo2.DestroyEntity_bo2,
        [0x801AAAF4] = SoTN_bo2.BO2_DestroyEntitiesFromIndex,
        [0x801AAB70] = SoTN_bo2.BO2_PreventEntityFromRespawning,
        [0x801AABB8] = SoTN_bo2.BO2_AnimateEntity,
        [0x801AAC70] = SoTN_bo2.BO2_UnkAnimFunc,
        [0x801AAD88] = SoTN_bo2.BO2_GetDistanceToPlayerX,
        [0x801AADC4] = SoTN_bo2.func_801AADC4,
        [0x801AADF8] = SoTN_bo2.BO2_GetSideToPlayer,
        [0x801AAE3C] = SoTN_bo2.func_801AAE3C,
        [0x801AAE6C] = SoTN_bo2.BO2_FallEntity,
        [0x801AAE98] = SoTN_bo2.BO2_UnkCollisionFunc3,
        [0x801AB110] = SoTN_bo2.BO2_UnkCollisionFunc2,
        [0x801AB2F8] = SoTN_bo2.BO2_AllocEntity,
        [0x801AB358] = SoTN_bo2.func_801AB358,
        [0x801AB384] = SoTN_bo2.func_801AB384,
        [0x801AB3A0] = SoTN_bo2.BO2_SetEntityVelocityFromAngle,
        [0x801AB40C] = SoTN_bo2.BO2_Ratan2Shifted,
        [0x801AB444] = SoTN_bo2.BO2_GetAngleBetweenEntitiesShifted,
        [0x801AB48C] = SoTN_bo2.BO2_GetAnglePointToEntityShifted,
        [0x801AB4D4] = SoTN_bo2.BO2_AdjustValueWithinThreshold,
        [0x801AB52C] = SoTN_bo2.BO2_UnkEntityFunc0,
        [0x801AB5B8] = SoTN_bo2.BO2_Ratan2,
        [0x801AB5E8] = SoTN_bo2.BO2_GetAngleBetweenEntities,
        [0x801AB620] = SoTN_bo2.BO2_GetAnglePointToEntity,
        [0x801AB668] = SoTN_bo2.BO2_GetNormalizedAngle,
        [0x801AB6C8] = SoTN_bo2.func_801AB6C8,
        [0x801AB6E8] = SoTN_bo2.func_801AB6E8,
        [0x801AB704] = SoTN_bo2.BO2_EntityExplosionSpawn,
        [0x801AB798] = SoTN_bo2.BO2_InitializeEntity,
        [0x801AB894] = SoTN_bo2.func_801AB894,
        [0x801AB8BC] = SoTN_bo2.BO2_UnkCollisionFunc,
        [0x801AB9E4] = SoTN_bo2.BO2_CheckFieldCollision,
        [0x801ABB3C] = SoTN_bo2.BO2_GetPlayerCollisionWith,
        [0x801ABE80] = SoTN_bo2.func_801ABE80,
        [0x801ABF38] = SoTN_bo2.BO2_PrizeDropFall,
        [0x801ABFBC] = SoTN_bo2.BO2_PrizeDropFall2,
        [0x801AC118] = SoTN_bo2.BO2_CollectHeart,
        [0x801AC198] = SoTN_bo2.BO2_CollectGold,
        [0x801AC274] = SoTN_bo2.BO2_CollectSubweapon,
        [0x801AC38C] = SoTN_bo2.BO2_CollectHeartVessel,
        [0x801AC430] = SoTN_bo2.BO2_CollectLifeVessel,
        [0x801AC480] = SoTN_bo2.func_801AC480,
        [0x801AC4A8] = SoTN_bo2.BO2_EntityPrizeDrop,
        [0x801ACD1C] = SoTN_bo2.func_801ACD1C_bo2,
        [0x801ACE18] = SoTN_bo2.BO2_BlinkItem,
        [0x801ACEBC] = SoTN_bo2.BO2_EntityEquipItemDrop,
        [0x801AD4A4] = SoTN_bo2.BO2_BlitChar,
        [0x801AD754] = SoTN_bo2.BO2_EntityRelicOrb,
        [0x801AE224] = SoTN_bo2.BO2_EntityHeartDrop,
        [0x801AE340] = SoTN_bo2.BO2_EntityMessageBox,
        [0x801AE89C] = SoTN_bo2.BO2_CheckColliderOffsets,
        [0x801AE98C] = SoTN_bo2.func_801AE98C_bo2,
        [0x801AEA9C] = SoTN_bo2.BO2_EntityExplosionVariantsSpawner,
        [0x801AEBCC] = SoTN_bo2.BO2_EntityGreyPuffSpawner,
        [0x801AECB4] = SoTN_bo2.BO2_EntityExplosionVariants,
        [0x801AEDA4] = SoTN_bo2.BO2_EntityGreyPuff,
        [0x801AEE98] = SoTN_bo2.BO2_EntityOlroxDrool,
        [0x801AF0C8] = SoTN_bo2.BO2_UnkCollisionFunc5,
        [0x801AF1C4] = SoTN_bo2.BO2_UnkCollisionFunc4,
        [0x801AF744] = SoTN_bo2.BO2_EntityIntenseExplosion,
        [0x801AF844] = SoTN_bo2.BO2_InitializeUnkEntity,
        [0x801AF910] = SoTN_bo2.BO2_MakeEntityFromId,
        [0x801AF9D8] = SoTN_bo2.BO2_MakeExplosions,
        [0x801AFA90] = SoTN_bo2.BO2_EntityBigRedFireball,
        [0x801AFC68] = SoTN_bo2.BO2_UnkRecursivePrimFunc1,
        [0x801B0248] = SoTN_bo2.BO2_UnkRecursivePrimFunc2,
        [0x801B0948] = SoTN_bo2.BO2_ClutLerp,
        [0x801B0B40] = SoTN_bo2.BO2_PlaySfxPositional,
        [0x801B0C38] = SoTN_bo2.BO2_StageNamePopupDissolver,
        [0x801B0E08] = SoTN_bo2.BO2_EntityStageNamePopup,
        [0x801B1A8C] = SoTN_bo2.BO2_EntitySoulStealOrb,
        [0x801B1E20] = SoTN_bo2.BO2_EntityEnemyBlood,
        [0x801B22D0] = SoTN_bo2.func_801B22D0_bo2,
        [0x801B23BC] = SoTN_bo2.BO2_BottomCornerText,
        [0x801B26EC] = SoTN_bo2.func_801B26EC_bo2,
        [0x801B2AD4] = SoTN_bo2.BO2_UpdateAnimation,
        [0x801B2C24] = SoTN_bo2.BO2_FindFirstUnkPrim,
        [0x801B2C54] = SoTN_bo2.BO2_FindFirstUnkPrim2,
        [0x801B2CD0] = SoTN_bo2.BO2_PrimToggleVisibility,
        [0x801B2D58] = SoTN_bo2.BO2_PrimResetNext,
        [0x801B2E38] = SoTN_bo2.BO2_UnkPolyFunc2,
        [0x801B2E8C] = SoTN_bo2.func_801B2E8C,
        [0x801B2EB8] = SoTN_bo2.BO2_PrimDecreaseBrightness,
        [0x801B2F1C] = SoTN_bo2.BO2_EntityLifeUpSpawn,
        [0x801B37D0] = SoTN_bo2.func_801B37D0,
        [0x801B385C] = SoTN_bo2.func_801B385C,
        [0x801B4F5C] = SoTN_bo2.BO2_EntityWerewolfAttackHitbox,
        [0x801B503C] = SoTN_bo2.func_801B503C,
        [0x801B5218] = SoTN_bo2.func_801B5218,
        [0x801B52FC] = SoTN_bo2.func_801B52FC,
        [0x801B56C0] = SoTN_bo2.func_801B56C0
    };
}
