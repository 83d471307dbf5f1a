using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one section: its name, where it starts on the disc, where it sits in memory, and which
/// translated routine stands in for each original entry address. Every member except Functions is a
/// constant expression. The Functions dictionary is built by a property initializer, so each new
/// instance allocates its own copy holding the same entries. The dictionary is exposed read-only,
/// but the object behind it is a plain Dictionary.
/// </summary>
public sealed class RlibDispatchTable : IOverlay
{
    /// <summary>
    /// Constant identifier reported for this section. It is independent of the C# class name and of
    /// the SoTN_rlib member names.
    /// </summary>
    public string Name => "rlib";
    /// <summary>
    /// Logical block address on the disc where this section's bytes begin. It is a fixed constant
    /// like Base and Size, so the three must be changed together whenever the section's disc image
    /// changes. The translated routines assume the code at their keys is the code stored from this
    /// sector.
    /// </summary>
    public int LbaStart => 35168;
    /// <summary>
    /// Start of the section in the address space. Together with Size it bounds every key below. The
    /// exclusive end is 0x80180000 + 0x31430 = 0x801B1430. The lowest key, 0x8019EEB8, sits at
    /// offset 0x1EEB8, and the highest, 0x801B0714, sits at offset 0x30714. So the first 0x1EEB8
    /// bytes of the section have no entry here, and an address in that range never dispatches
    /// through this table. Any new key must stay within [Base, Base + Size). Moving Base without
    /// rebasing every key would leave entries pointing outside the section.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Section length in bytes: 0x31430 = 201,776. Shrinking it below 0x30714 plus the length of
    /// the last routine would put the highest key at or beyond the end of the section.
    /// </summary>
    public uint Size => 0x31430;

    /// <summary>
    /// Keys are the exact entry addresses of the original routines, in the same 0x80… form used by
    /// Base. Lookup is exact equality, so an address inside a routine body, or the same location
    /// written without the 0x80000000 prefix, finds nothing. Index initializers call the indexer
    /// setter, so a repeated key would silently replace the earlier entry instead of throwing.
    /// Check for an existing address before adding a line. Every routine takes the CPU state and
    /// memory and returns nothing, so a routine's results can only be seen through the CpuContext
    /// or IMemory it was given. The entries are listed in ascending address order only for reading,
    /// because Dictionary enumeration order is not guaranteed and must not be relied on. The
    /// trailing comment keeps each routine's name as given there. Where the C# member carries an
    /// extra _rlib suffix, that comment name differs from the member name, so search by address
    /// when matching the two.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8019EEB8] = SoTN_rlib.func_8019EEB8,   /* address=0x8019EEB8 name=func_8019EEB8 */
        [0x801A0860] = SoTN_rlib.func_801A0860_rlib,   /* address=0x801A0860 name=func_801A0860 */
        [0x801A092C] = SoTN_rlib.RLIB_EntityLockCamera,   /* address=0x801A092C name=RLIB_EntityLockCamera */
        [0x801A0AE8] = SoTN_rlib.func_801A0AE8,   /* address=0x801A0AE8 name=func_801A0AE8 */
        [0x801A0DCC] = SoTN_rlib.RLIB_EntityBreakableHelper,   /* address=0x801A0DCC name=RLIB_EntityBreakableHelper */
        [0x801A0E6C] = SoTN_rlib.RLIB_EntityBreakableDebris,   /* address=0x801A0E6C name=RLIB_EntityBreakableDebris */
        [0x801A0F08] = SoTN_rlib.RLIB_EntityBackgroundBookcase,   /* address=0x801A0F08 name=RLIB_EntityBackgroundBookcase */
        [0x801A11C0] = SoTN_rlib.RLIB_EntityBackgroundFurniture,   /* address=0x801A11C0 name=RLIB_EntityBackgroundFurniture */
        [0x801A1440] = SoTN_rlib.func_801A1440,   /* address=0x801A1440 name=func_801A1440 */
        [0x801A1704] = SoTN_rlib.func_801A1704_rlib,   /* address=0x801A1704 name=func_801A1704 */
        [0x801A1A8C] = SoTN_rlib.func_801A1A8C,   /* address=0x801A1A8C name=func_801A1A8C */
        [0x801A2424] = SoTN_rlib.RLIB_CreateExplosionPuff,   /* address=0x801A2424 name=RLIB_CreateExplosionPuff */
        [0x801A24E4] = SoTN_rlib.func_801A24E4,   /* address=0x801A24E4 name=func_801A24E4 */
        [0x801A28C0] = SoTN_rlib.func_801A28C0,   /* address=0x801A28C0 name=func_801A28C0 */
        [0x801A2B60] = SoTN_rlib.Random_rlib,   /* address=0x801A2B60 name=Random_rlib */
        [0x801A2B90] = SoTN_rlib.RLIB_Update,   /* address=0x801A2B90 name=RLIB_Update */
        [0x801A2E8C] = SoTN_rlib.RLIB_UpdateStageEntities,   /* address=0x801A2E8C name=RLIB_UpdateStageEntities */
        [0x801A2F94] = SoTN_rlib.RLIB_HitDetection,   /* address=0x801A2F94 name=RLIB_HitDetection */
        [0x801A40AC] = SoTN_rlib.RLIB_EntityDamageDisplay,   /* address=0x801A40AC name=RLIB_EntityDamageDisplay */
        [0x801A4750] = SoTN_rlib.RLIB_CreateEntityFromLayout,   /* address=0x801A4750 name=RLIB_CreateEntityFromLayout */
        [0x801A4814] = SoTN_rlib.RLIB_CreateEntityWhenInVerticalRange,   /* address=0x801A4814 name=RLIB_CreateEntityWhenInVerticalRange */
        [0x801A492C] = SoTN_rlib.RLIB_CreateEntityWhenInHorizontalRange,   /* address=0x801A492C name=RLIB_CreateEntityWhenInHorizontalRange */
        [0x801A4A44] = SoTN_rlib.RLIB_FindFirstEntityToTheRight,   /* address=0x801A4A44 name=RLIB_FindFirstEntityToTheRight */
        [0x801A4A90] = SoTN_rlib.RLIB_FindFirstEntityToTheLeft,   /* address=0x801A4A90 name=RLIB_FindFirstEntityToTheLeft */
        [0x801A4AE8] = SoTN_rlib.RLIB_CreateEntitiesToTheRight,   /* address=0x801A4AE8 name=RLIB_CreateEntitiesToTheRight */
        [0x801A4BE4] = SoTN_rlib.RLIB_CreateEntitiesToTheLeft,   /* address=0x801A4BE4 name=RLIB_CreateEntitiesToTheLeft */
        [0x801A4CF8] = SoTN_rlib.RLIB_FindFirstEntityAbove,   /* address=0x801A4CF8 name=RLIB_FindFirstEntityAbove */
        [0x801A4D44] = SoTN_rlib.RLIB_FindFirstEntityBelow,   /* address=0x801A4D44 name=RLIB_FindFirstEntityBelow */
        [0x801A4D9C] = SoTN_rlib.RLIB_CreateEntitiesAbove,   /* address=0x801A4D9C name=RLIB_CreateEntitiesAbove */
        [0x801A4E98] = SoTN_rlib.CreateEntitiesBelow_rlib,   /* address=0x801A4E98 name=CreateEntitiesBelow */
        [0x801A4FAC] = SoTN_rlib.RLIB_InitRoomEntities,   /* address=0x801A4FAC name=RLIB_InitRoomEntities */
        [0x801A5124] = SoTN_rlib.RLIB_UpdateRoomPosition,   /* address=0x801A5124 name=RLIB_UpdateRoomPosition */
        [0x801A51D8] = SoTN_rlib.RLIB_CreateEntityFromCurrentEntity,   /* address=0x801A51D8 name=RLIB_CreateEntityFromCurrentEntity */
        [0x801A524C] = SoTN_rlib.CreateEntityFromEntity_rlib,   /* address=0x801A524C name=CreateEntityFromEntity */
        [0x801A52C8] = SoTN_rlib.func_801A52C8,   /* address=0x801A52C8 name=func_801A52C8 */
        [0x801A5340] = SoTN_rlib.RLIB_EntityRedDoor,   /* address=0x801A5340 name=RLIB_EntityRedDoor */
        [0x801A5F78] = SoTN_rlib.DestroyEntity_rlib,   /* address=0x801A5F78 name=DestroyEntity */
        [0x801A5FE4] = SoTN_rlib.RLIB_DestroyEntitiesFromIndex,   /* address=0x801A5FE4 name=RLIB_DestroyEntitiesFromIndex */
        [0x801A6060] = SoTN_rlib.RLIB_PreventEntityFromRespawning,   /* address=0x801A6060 name=RLIB_PreventEntityFromRespawning */
        [0x801A60A8] = SoTN_rlib.RLIB_AnimateEntity,   /* address=0x801A60A8 name=RLIB_AnimateEntity */
        [0x801A6160] = SoTN_rlib.RLIB_UnkAnimFunc,   /* address=0x801A6160 name=RLIB_UnkAnimFunc */
        [0x801A6278] = SoTN_rlib.RLIB_GetDistanceToPlayerX,   /* address=0x801A6278 name=RLIB_GetDistanceToPlayerX */
        [0x801A62B4] = SoTN_rlib.func_801A62B4_rlib,   /* address=0x801A62B4 name=func_801A62B4 */
        [0x801A62E8] = SoTN_rlib.RLIB_GetSideToPlayer,   /* address=0x801A62E8 name=RLIB_GetSideToPlayer */
        [0x801A632C] = SoTN_rlib.func_801A632C,   /* address=0x801A632C name=func_801A632C */
        [0x801A635C] = SoTN_rlib.RLIB_FallEntity,   /* address=0x801A635C name=RLIB_FallEntity */
        [0x801A6388] = SoTN_rlib.RLIB_UnkCollisionFunc3,   /* address=0x801A6388 name=RLIB_UnkCollisionFunc3 */
        [0x801A6600] = SoTN_rlib.RLIB_UnkCollisionFunc2,   /* address=0x801A6600 name=RLIB_UnkCollisionFunc2 */
        [0x801A67E8] = SoTN_rlib.RLIB_AllocEntity,   /* address=0x801A67E8 name=RLIB_AllocEntity */
        [0x801A6848] = SoTN_rlib.func_801A6848_rlib,   /* address=0x801A6848 name=func_801A6848 */
        [0x801A6874] = SoTN_rlib.func_801A6874,   /* address=0x801A6874 name=func_801A6874 */
        [0x801A6890] = SoTN_rlib.func_801A6890_rlib,   /* address=0x801A6890 name=func_801A6890 */
        [0x801A68FC] = SoTN_rlib.RLIB_Ratan2Shifted,   /* address=0x801A68FC name=RLIB_Ratan2Shifted */
        [0x801A6934] = SoTN_rlib.RLIB_GetAngleBetweenEntitiesShifted,   /* address=0x801A6934 name=RLIB_GetAngleBetweenEntitiesShifted */
        [0x801A697C] = SoTN_rlib.RLIB_GetAnglePointToEntityShifted,   /* address=0x801A697C name=RLIB_GetAnglePointToEntityShifted */
        [0x801A69C4] = SoTN_rlib.RLIB_AdjustValueWithinThreshold,   /* address=0x801A69C4 name=RLIB_AdjustValueWithinThreshold */
        [0x801A6A1C] = SoTN_rlib.RLIB_UnkEntityFunc0,   /* address=0x801A6A1C name=RLIB_UnkEntityFunc0 */
        [0x801A6AA8] = SoTN_rlib.RLIB_Ratan2,   /* address=0x801A6AA8 name=RLIB_Ratan2 */
        [0x801A6AD8] = SoTN_rlib.RLIB_GetAngleBetweenEntities,   /* address=0x801A6AD8 name=RLIB_GetAngleBetweenEntities */
        [0x801A6B10] = SoTN_rlib.RLIB_GetAnglePointToEntity,   /* address=0x801A6B10 name=RLIB_GetAnglePointToEntity */
        [0x801A6B58] = SoTN_rlib.RLIB_GetNormalizedAngle,   /* address=0x801A6B58 name=RLIB_GetNormalizedAngle */
        [0x801A6BB8] = SoTN_rlib.func_801A6BB8,   /* address=0x801A6BB8 name=func_801A6BB8 */
        [0x801A6BD8] = SoTN_rlib.func_801A6BD8,   /* address=0x801A6BD8 name=func_801A6BD8 */
        [0x801A6BF4] = SoTN_rlib.RLIB_EntityExplosionSpawn,   /* address=0x801A6BF4 name=RLIB_EntityExplosionSpawn */
        [0x801A6C88] = SoTN_rlib.RLIB_InitializeEntity,   /* address=0x801A6C88 name=RLIB_InitializeEntity */
        [0x801A6D84] = SoTN_rlib.func_801A6D84,   /* address=0x801A6D84 name=func_801A6D84 */
        [0x801A6DAC] = SoTN_rlib.RLIB_UnkCollisionFunc,   /* address=0x801A6DAC name=RLIB_UnkCollisionFunc */
        [0x801A6ED4] = SoTN_rlib.RLIB_CheckFieldCollision,   /* address=0x801A6ED4 name=RLIB_CheckFieldCollision */
        [0x801A702C] = SoTN_rlib.RLIB_GetPlayerCollisionWith,   /* address=0x801A702C name=RLIB_GetPlayerCollisionWith */
        [0x801A7370] = SoTN_rlib.RLIB_ReplaceBreakableWithItemDrop,   /* address=0x801A7370 name=RLIB_ReplaceBreakableWithItemDrop */
        [0x801A7428] = SoTN_rlib.RLIB_PrizeDropFall,   /* address=0x801A7428 name=RLIB_PrizeDropFall */
        [0x801A74AC] = SoTN_rlib.RLIB_PrizeDropFall2,   /* address=0x801A74AC name=RLIB_PrizeDropFall2 */
        [0x801A7608] = SoTN_rlib.RLIB_CollectHeart,   /* address=0x801A7608 name=RLIB_CollectHeart */
        [0x801A7688] = SoTN_rlib.RLIB_CollectGold,   /* address=0x801A7688 name=RLIB_CollectGold */
        [0x801A7764] = SoTN_rlib.RLIB_CollectSubweapon,   /* address=0x801A7764 name=RLIB_CollectSubweapon */
        [0x801A787C] = SoTN_rlib.RLIB_CollectHeartVessel,   /* address=0x801A787C name=RLIB_CollectHeartVessel */
        [0x801A7920] = SoTN_rlib.RLIB_CollectLifeVessel,   /* address=0x801A7920 name=RLIB_CollectLifeVessel */
        [0x801A7970] = SoTN_rlib.func_801A7970,   /* address=0x801A7970 name=func_801A7970 */
        [0x801A7998] = SoTN_rlib.RLIB_EntityPrizeDrop,   /* address=0x801A7998 name=RLIB_EntityPrizeDrop */
#if false // Left out of the build (see README): needs RLIB_EntityExplosion, which nothing defines
        [0x801A820C] = SoTN_rlib.RLIB_EntityExplosion,   /* address=0x801A820C name=RLIB_EntityExplosion */
#endif
        [0x801A8308] = SoTN_rlib.RLIB_BlinkItem,   /* address=0x801A8308 name=RLIB_BlinkItem */
#if false // Left out of the build (see README): needs RLIB_EntityEquipItemDrop, which nothing defines
        [0x801A83AC] = SoTN_rlib.RLIB_EntityEquipItemDrop,   /* address=0x801A83AC name=RLIB_EntityEquipItemDrop */
#endif
        [0x801A8994] = SoTN_rlib.RLIB_BlitChar,   /* address=0x801A8994 name=RLIB_BlitChar */
        [0x801A8C44] = SoTN_rlib.func_801A8C44_rlib,   /* address=0x801A8C44 name=func_801A8C44 */
        [0x801A9714] = SoTN_rlib.RLIB_EntityHeartDrop,   /* address=0x801A9714 name=RLIB_EntityHeartDrop */
        [0x801A983C] = SoTN_rlib.RLIB_EntityMessageBox,   /* address=0x801A983C name=RLIB_EntityMessageBox */
        [0x801A9D98] = SoTN_rlib.RLIB_CheckColliderOffsets,   /* address=0x801A9D98 name=RLIB_CheckColliderOffsets */
        [0x801A9E88] = SoTN_rlib.RLIB_EntityUnkId13,   /* address=0x801A9E88 name=RLIB_EntityUnkId13 */
        [0x801A9F98] = SoTN_rlib.RLIB_EntityExplosionVariantsSpawner,   /* address=0x801A9F98 name=RLIB_EntityExplosionVariantsSpawner */
        [0x801AA0C8] = SoTN_rlib.RLIB_EntityGreyPuffSpawner,   /* address=0x801AA0C8 name=RLIB_EntityGreyPuffSpawner */
        [0x801AA1B0] = SoTN_rlib.RLIB_EntityExplosionVariants,   /* address=0x801AA1B0 name=RLIB_EntityExplosionVariants */
        [0x801AA2A0] = SoTN_rlib.RLIB_EntityGreyPuff,   /* address=0x801AA2A0 name=RLIB_EntityGreyPuff */
        [0x801AA394] = SoTN_rlib.RLIB_EntityOlroxDrool,   /* address=0x801AA394 name=RLIB_EntityOlroxDrool */
        [0x801AA5C4] = SoTN_rlib.RLIB_UnkCollisionFunc5,   /* address=0x801AA5C4 name=RLIB_UnkCollisionFunc5 */
        [0x801AA6C0] = SoTN_rlib.RLIB_UnkCollisionFunc4,   /* address=0x801AA6C0 name=RLIB_UnkCollisionFunc4 */
        [0x801AAC40] = SoTN_rlib.RLIB_EntityIntenseExplosion,   /* address=0x801AAC40 name=RLIB_EntityIntenseExplosion */
        [0x801AAD40] = SoTN_rlib.RLIB_InitializeUnkEntity,   /* address=0x801AAD40 name=RLIB_InitializeUnkEntity */
        [0x801AAE0C] = SoTN_rlib.RLIB_MakeEntityFromId,   /* address=0x801AAE0C name=RLIB_MakeEntityFromId */
        [0x801AAED4] = SoTN_rlib.RLIB_MakeExplosions,   /* address=0x801AAED4 name=RLIB_MakeExplosions */
        [0x801AAF8C] = SoTN_rlib.RLIB_EntityBigRedFireball,   /* address=0x801AAF8C name=RLIB_EntityBigRedFireball */
        [0x801AB164] = SoTN_rlib.RLIB_UnkRecursivePrimFunc1,   /* address=0x801AB164 name=RLIB_UnkRecursivePrimFunc1 */
        [0x801AB744] = SoTN_rlib.RLIB_UnkRecursivePrimFunc2,   /* address=0x801AB744 name=RLIB_UnkRecursivePrimFunc2 */
        [0x801ABE44] = SoTN_rlib.RLIB_ClutLerp,   /* address=0x801ABE44 name=RLIB_ClutLerp */
        [0x801AC03C] = SoTN_rlib.RLIB_PlaySfxPositional,   /* address=0x801AC03C name=RLIB_PlaySfxPositional */
        [0x801AC134] = SoTN_rlib.RLIB_StageNamePopupDissolver,   /* address=0x801AC134 name=RLIB_StageNamePopupDissolver */
#if false // Left out of the build (see README): needs RLIB_EntityStageNamePopup, which nothing defines
        [0x801AC304] = SoTN_rlib.RLIB_EntityStageNamePopup,   /* address=0x801AC304 name=RLIB_EntityStageNamePopup */
#endif
        [0x801ACF88] = SoTN_rlib.RLIB_EntitySoulStealOrb,   /* address=0x801ACF88 name=RLIB_EntitySoulStealOrb */
        [0x801AD31C] = SoTN_rlib.RLIB_EntityEnemyBlood,   /* address=0x801AD31C name=RLIB_EntityEnemyBlood */
        [0x801AD7CC] = SoTN_rlib.RLIB_EntityRoomForeground,   /* address=0x801AD7CC name=RLIB_EntityRoomForeground */
        [0x801AD8B8] = SoTN_rlib.RLIB_BottomCornerText,   /* address=0x801AD8B8 name=RLIB_BottomCornerText */
        [0x801ADBE8] = SoTN_rlib.func_801ADBE8,   /* address=0x801ADBE8 name=func_801ADBE8 */
        [0x801AE334] = SoTN_rlib.func_801AE334,   /* address=0x801AE334 name=func_801AE334 */
        [0x801AE414] = SoTN_rlib.func_801AE414,   /* address=0x801AE414 name=func_801AE414 */
        [0x801AE4B4] = SoTN_rlib.RLIB_ApproachTarget,   /* address=0x801AE4B4 name=RLIB_ApproachTarget */
        [0x801AE534] = SoTN_rlib.func_801AE534,   /* address=0x801AE534 name=func_801AE534 */
        [0x801AED4C] = SoTN_rlib.func_801AED4C,   /* address=0x801AED4C name=func_801AED4C */
        [0x801AEFE0] = SoTN_rlib.func_801AEFE0,   /* address=0x801AEFE0 name=func_801AEFE0 */
        [0x801AF07C] = SoTN_rlib.func_801AF07C,   /* address=0x801AF07C name=func_801AF07C */
        [0x801AF11C] = SoTN_rlib.func_801AF11C,   /* address=0x801AF11C name=func_801AF11C */
        [0x801AF3C8] = SoTN_rlib.func_801AF3C8,   /* address=0x801AF3C8 name=func_801AF3C8 */
        [0x801AF448] = SoTN_rlib.func_801AF448,   /* address=0x801AF448 name=func_801AF448 */
        [0x801AF9E8] = SoTN_rlib.func_801AF9E8_rlib,   /* address=0x801AF9E8 name=func_801AF9E8 */
        [0x801AFC88] = SoTN_rlib.func_801AFC88,   /* address=0x801AFC88 name=func_801AFC88 */
        [0x801AFF48] = SoTN_rlib.RLIB_UnkPrimHelper,   /* address=0x801AFF48 name=RLIB_UnkPrimHelper */
        [0x801B0330] = SoTN_rlib.RLIB_UpdateAnimation,   /* address=0x801B0330 name=RLIB_UpdateAnimation */
        [0x801B0480] = SoTN_rlib.RLIB_FindFirstUnkPrim,   /* address=0x801B0480 name=RLIB_FindFirstUnkPrim */
        [0x801B04B0] = SoTN_rlib.RLIB_FindFirstUnkPrim2,   /* address=0x801B04B0 name=RLIB_FindFirstUnkPrim2 */
        [0x801B052C] = SoTN_rlib.RLIB_PrimToggleVisibility,   /* address=0x801B052C name=RLIB_PrimToggleVisibility */
        [0x801B05B4] = SoTN_rlib.RLIB_PrimResetNext,   /* address=0x801B05B4 name=RLIB_PrimResetNext */
        [0x801B0694] = SoTN_rlib.RLIB_UnkPolyFunc2,   /* address=0x801B0694 name=RLIB_UnkPolyFunc2 */
        [0x801B06E8] = SoTN_rlib.func_801B06E8,   /* address=0x801B06E8 name=func_801B06E8 */
        [0x801B0714] = SoTN_rlib.RLIB_PrimDecreaseBrightness,   /* address=0x801B0714 name=RLIB_PrimDecreaseBrightness */
    };
}
