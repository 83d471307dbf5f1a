using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>Dispatch table for "rbo8" — 161212 bytes, 157 functions, base 0x80180000, LBA 47423.</summary>
public sealed class Rbo8DispatchTable : IOverlay
{
    /// <summary>
    /// Module name the runtime identifies this table by. It is a fixed literal and matches the name
    /// in the summary above.
    /// </summary>
    public string                                             Name     => "rbo8";
    /// <summary>
    /// Disc sector where the module's data begins; the loader reads Size bytes starting from here.
    /// It must stay in step with Size and Base, since all three describe the same image.
    /// </summary>
    public int                                                LbaStart => 47423;
    /// <summary>
    /// Address the module is loaded at, which every key in Functions is measured from. It is a uint
    /// because 0x80180000 is larger than int.MaxValue and would not fit in a signed int. Changing
    /// it without rebasing every key moves the whole map out of range.
    /// </summary>
    public uint                                               Base     => 0x80180000;
    /// <summary>
    /// Byte length of the loaded image: 0x275BC is 161212. The module ends just before 0x80180000 +
    /// 0x275BC = 0x801A75BC. The sum stays well under uint.MaxValue, so the end address does not
    /// wrap.
    /// </summary>
    public uint                                               Size     => 0x000275BC;

    /// <summary>
    /// Keys are absolute addresses, not offsets from Base: 0x801952B0 sits 0x152B0 bytes into the
    /// module. Every key must fall within Base to Base + Size. The lowest key here is 0x80181018
    /// and the highest is 0x801A6038, both inside that span. The indexer initializer sets entries
    /// one by one, so a repeated key silently replaces the earlier routine instead of throwing as
    /// Add would. Check for duplicates when editing entries. The dictionary is built once per table
    /// instance and is exposed only through the read-only interface. Each routine receives the
    /// shared CPU context and memory, so it reads and writes emulated state rather than returning
    /// values. An address with no entry has no routine. A lookup through the dictionary indexer
    /// throws KeyNotFoundException, while TryGetValue returns false.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x80181018] = SoTN_rbo8.func_80181018,
        [0x801810E8] = SoTN_rbo8.func_801810E8,
        [0x801810F8] = SoTN_rbo8.func_801810F8,
        [0x801811A8] = SoTN_rbo8.func_801811A8,
        [0x80181310] = SoTN_rbo8.func_80181310,
        [0x801814B4] = SoTN_rbo8.func_801814B4,
        [0x80181588] = SoTN_rbo8.func_80181588,
        [0x80181598] = SoTN_rbo8.func_80181598,
        [0x801816F0] = SoTN_rbo8.func_801816F0,
        [0x801951E8] = SoTN_rbo8.func_801951E8,
        [0x801952B0] = SoTN_rbo8.RBO8_EntityLockCamera,
        [0x8019546C] = SoTN_rbo8.RBO8_EntityBreakable,
        [0x801955A0] = SoTN_rbo8.func_801955A0,
        [0x801955F8] = SoTN_rbo8.func_801955F8,
        [0x80195644] = SoTN_rbo8.func_80195644,
        [0x80195684] = SoTN_rbo8.func_80195684,
        [0x801956B4] = SoTN_rbo8.RBO8_polarPlacePartsList,
        [0x80195728] = SoTN_rbo8.func_80195728,
        [0x80195868] = SoTN_rbo8.func_80195868,
        [0x80195938] = SoTN_rbo8.func_80195938,
        [0x80195AA0] = SoTN_rbo8.func_80195AA0,
        [0x80195AD8] = SoTN_rbo8.func_80195AD8,
#if false // Left out of the build (see README): needs func_80195D80, which nothing defines
        [0x80195D80] = SoTN_rbo8.func_80195D80,
#endif
        [0x80197B1C] = SoTN_rbo8.func_80197B1C,
        [0x801980E4] = SoTN_rbo8.func_801980E4,
        [0x80198210] = SoTN_rbo8.func_80198210,
        [0x801983EC] = SoTN_rbo8.func_801983EC,
        [0x80198964] = SoTN_rbo8.func_80198964,
        [0x80198B38] = SoTN_rbo8.func_80198B38,
        [0x801991D4] = SoTN_rbo8.func_801991D4,
        [0x8019921C] = SoTN_rbo8.func_8019921C,
        [0x801992F4] = SoTN_rbo8.func_801992F4,
        [0x8019943C] = SoTN_rbo8.func_8019943C,
        [0x8019953C] = SoTN_rbo8.func_8019953C,
        [0x801997CC] = SoTN_rbo8.func_801997CC,
        [0x80199A58] = SoTN_rbo8.func_80199A58,
        [0x80199D98] = SoTN_rbo8.Random_rbo8,
        [0x80199DC8] = SoTN_rbo8.RBO8_Update,
        [0x8019A0C4] = SoTN_rbo8.RBO8_UpdateStageEntities,
        [0x8019A1CC] = SoTN_rbo8.RBO8_HitDetection,
        [0x8019B2E4] = SoTN_rbo8.RBO8_EntityDamageDisplay,
        [0x8019B988] = SoTN_rbo8.RBO8_CreateEntityFromLayout,
        [0x8019BA4C] = SoTN_rbo8.RBO8_CreateEntityWhenInVerticalRange,
        [0x8019BB64] = SoTN_rbo8.RBO8_CreateEntityWhenInHorizontalRange,
        [0x8019BC7C] = SoTN_rbo8.RBO8_FindFirstEntityToTheRight,
        [0x8019BCC8] = SoTN_rbo8.RBO8_FindFirstEntityToTheLeft,
        [0x8019BD20] = SoTN_rbo8.RBO8_CreateEntitiesToTheRight,
        [0x8019BE1C] = SoTN_rbo8.RBO8_CreateEntitiesToTheLeft,
        [0x8019BF30] = SoTN_rbo8.RBO8_FindFirstEntityAbove,
        [0x8019BF7C] = SoTN_rbo8.RBO8_FindFirstEntityBelow,
        [0x8019BFD4] = SoTN_rbo8.RBO8_CreateEntitiesAbove,
        [0x8019C0D0] = SoTN_rbo8.RBO8_CreateEntitiesBelow,
        [0x8019C1E4] = SoTN_rbo8.RBO8_InitRoomEntities,
        [0x8019C35C] = SoTN_rbo8.RBO8_UpdateRoomPosition,
        [0x8019C410] = SoTN_rbo8.RBO8_CreateEntityFromCurrentEntity,
        [0x8019C484] = SoTN_rbo8.RBO8_CreateEntityFromEntity,
        [0x8019C500] = SoTN_rbo8.func_8019C500,
        [0x8019C578] = SoTN_rbo8.RBO8_EntityRedDoor,
        [0x8019D1B0] = SoTN_rbo8.DestroyEntity_rbo8,
        [0x8019D21C] = SoTN_rbo8.RBO8_DestroyEntitiesFromIndex,
        [0x8019D298] = SoTN_rbo8.RBO8_PreventEntityFromRespawning,
        [0x8019D2E0] = SoTN_rbo8.func_8019D2E0,
        [0x8019D398] = SoTN_rbo8.RBO8_UnkAnimFunc,
        [0x8019D4B0] = SoTN_rbo8.RBO8_GetDistanceToPlayerX,
        [0x8019D4EC] = SoTN_rbo8.func_8019D4EC,
        [0x8019D520] = SoTN_rbo8.RBO8_GetSideToPlayer,
        [0x8019D564] = SoTN_rbo8.func_8019D564_rbo8,
        [0x8019D594] = SoTN_rbo8.RBO8_FallEntity,
        [0x8019D5C0] = SoTN_rbo8.RBO8_UnkCollisionFunc3,
        [0x8019D838] = SoTN_rbo8.RBO8_UnkCollisionFunc2,
        [0x8019DA20] = SoTN_rbo8.RBO8_AllocEntity,
        [0x8019DA80] = SoTN_rbo8.func_8019DA80,
        [0x8019DAAC] = SoTN_rbo8.func_8019DAAC,
        [0x8019DAC8] = SoTN_rbo8.RBO8_SetEntityVelocityFromAngle,
        [0x8019DB34] = SoTN_rbo8.RBO8_Ratan2Shifted,
        [0x8019DB6C] = SoTN_rbo8.RBO8_GetAngleBetweenEntitiesShifted,
        [0x8019DBB4] = SoTN_rbo8.RBO8_GetAnglePointToEntityShifted,
        [0x8019DBFC] = SoTN_rbo8.RBO8_AdjustValueWithinThreshold,
        [0x8019DC54] = SoTN_rbo8.RBO8_UnkEntityFunc0,
        [0x8019DCE0] = SoTN_rbo8.RBO8_Ratan2,
        [0x8019DD10] = SoTN_rbo8.RBO8_GetAngleBetweenEntities,
        [0x8019DD48] = SoTN_rbo8.RBO8_GetAnglePointToEntity,
        [0x8019DD90] = SoTN_rbo8.RBO8_GetNormalizedAngle,
        [0x8019DDF0] = SoTN_rbo8.func_8019DDF0,
        [0x8019DE10] = SoTN_rbo8.func_8019DE10,
        [0x8019DE2C] = SoTN_rbo8.RBO8_EntityExplosionSpawn,
        [0x8019DEC0] = SoTN_rbo8.RBO8_InitializeEntity,
        [0x8019DFBC] = SoTN_rbo8.func_8019DFBC,
        [0x8019DFE4] = SoTN_rbo8.RBO8_UnkCollisionFunc,
        [0x8019E10C] = SoTN_rbo8.RBO8_CheckFieldCollision,
        [0x8019E264] = SoTN_rbo8.RBO8_GetPlayerCollisionWith,
        [0x8019E5A8] = SoTN_rbo8.RBO8_ReplaceBreakableWithItemDrop,
        [0x8019E660] = SoTN_rbo8.RBO8_PrizeDropFall,
        [0x8019E6E4] = SoTN_rbo8.RBO8_PrizeDropFall2,
        [0x8019E840] = SoTN_rbo8.RBO8_CollectHeart,
        [0x8019E8C0] = SoTN_rbo8.RBO8_CollectGold,
        [0x8019E99C] = SoTN_rbo8.RBO8_CollectSubweapon,
        [0x8019EAB4] = SoTN_rbo8.RBO8_CollectHeartVessel,
        [0x8019EB58] = SoTN_rbo8.RBO8_CollectLifeVessel,
        [0x8019EBA8] = SoTN_rbo8.func_8019EBA8,
        [0x8019EBD0] = SoTN_rbo8.RBO8_EntityPrizeDrop,
#if false // Left out of the build (see README): needs RBO8_EntityExplosion, which nothing defines
        [0x8019F444] = SoTN_rbo8.RBO8_EntityExplosion,
#endif
#if false // Left out of the build (see README): needs func_8019F540_rbo8, which nothing defines
        [0x8019F540] = SoTN_rbo8.func_8019F540_rbo8,
#endif
#if false // Left out of the build (see README): needs RBO8_EntityEquipItemDrop, which nothing defines
        [0x8019F5E4] = SoTN_rbo8.RBO8_EntityEquipItemDrop,
#endif
        [0x8019FBCC] = SoTN_rbo8.RBO8_BlitChar,
        [0x8019FE7C] = SoTN_rbo8.RBO8_EntityRelicOrb,
        [0x801A094C] = SoTN_rbo8.RBO8_EntityHeartDrop,
        [0x801A0A68] = SoTN_rbo8.RBO8_EntityMessageBox,
        [0x801A0FC4] = SoTN_rbo8.RBO8_CheckColliderOffsets,
        [0x801A10B4] = SoTN_rbo8.RBO8_EntityUnkId13,
        [0x801A11C4] = SoTN_rbo8.RBO8_EntityExplosionVariantsSpawner,
        [0x801A12F4] = SoTN_rbo8.RBO8_EntityGreyPuffSpawner,
        [0x801A13DC] = SoTN_rbo8.RBO8_EntityExplosionVariants,
        [0x801A14CC] = SoTN_rbo8.RBO8_EntityGreyPuff,
        [0x801A15C0] = SoTN_rbo8.RBO8_EntityOlroxDrool,
        [0x801A17F0] = SoTN_rbo8.RBO8_UnkCollisionFunc5,
        [0x801A18EC] = SoTN_rbo8.RBO8_UnkCollisionFunc4,
        [0x801A1E6C] = SoTN_rbo8.RBO8_EntityIntenseExplosion,
        [0x801A1F6C] = SoTN_rbo8.RBO8_InitializeUnkEntity,
        [0x801A2038] = SoTN_rbo8.RBO8_MakeEntityFromId,
        [0x801A2100] = SoTN_rbo8.RBO8_MakeExplosions,
        [0x801A21B8] = SoTN_rbo8.RBO8_EntityBigRedFireball,
        [0x801A2390] = SoTN_rbo8.RBO8_UnkRecursivePrimFunc1,
        [0x801A2970] = SoTN_rbo8.RBO8_UnkRecursivePrimFunc2,
        [0x801A3070] = SoTN_rbo8.RBO8_ClutLerp,
        [0x801A3268] = SoTN_rbo8.RBO8_PlaySfxPositional,
        [0x801A3360] = SoTN_rbo8.RBO8_StageNamePopupDissolver,
        [0x801A3530] = SoTN_rbo8.RBO8_EntityStageNamePopup,
        [0x801A41B4] = SoTN_rbo8.RBO8_EntitySoulStealOrb,
        [0x801A4548] = SoTN_rbo8.RBO8_EntityEnemyBlood,
        [0x801A49F8] = SoTN_rbo8.RBO8_EntityRoomForeground,
        [0x801A4AE4] = SoTN_rbo8.RBO8_BottomCornerText,
        [0x801A4E14] = SoTN_rbo8.func_801A4E14,
        [0x801A4EF0] = SoTN_rbo8.func_801A4EF0,
        [0x801A4F48] = SoTN_rbo8.func_801A4F48,
        [0x801A4FF8] = SoTN_rbo8.RBO8_polarPlacePart,
        [0x801A50D8] = SoTN_rbo8.func_801A50D8,
        [0x801A51D0] = SoTN_rbo8.func_801A51D0,
        [0x801A5228] = SoTN_rbo8.func_801A5228,
        [0x801A5284] = SoTN_rbo8.func_801A5284,
        [0x801A543C] = SoTN_rbo8.RBO8_ApproachTarget,
        [0x801A54BC] = SoTN_rbo8.func_801A54BC,
        [0x801A553C] = SoTN_rbo8.func_801A553C,
        [0x801A55CC] = SoTN_rbo8.func_801A55CC,
        [0x801A5644] = SoTN_rbo8.RBO8_polarPlacePartsWithAngvel,
        [0x801A56D8] = SoTN_rbo8.func_801A56D8,
        [0x801A5794] = SoTN_rbo8.func_801A5794_rbo8,
        [0x801A5808] = SoTN_rbo8.RBO8_UnkPrimHelper,
        [0x801A5BF0] = SoTN_rbo8.RBO8_UpdateAnimation,
        [0x801A5D40] = SoTN_rbo8.RBO8_FindFirstUnkPrim,
        [0x801A5D70] = SoTN_rbo8.RBO8_FindFirstUnkPrim2,
        [0x801A5DEC] = SoTN_rbo8.RBO8_PrimToggleVisibility,
        [0x801A5E74] = SoTN_rbo8.RBO8_PrimResetNext,
        [0x801A5F54] = SoTN_rbo8.RBO8_UnkPolyFunc2,
        [0x801A5FA8] = SoTN_rbo8.func_801A5FA8,
        [0x801A5FD4] = SoTN_rbo8.RBO8_PrimDecreaseBrightness,
        [0x801A6038] = SoTN_rbo8.RBO8_EntityLifeUpSpawn,
    };
}
