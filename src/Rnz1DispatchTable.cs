using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// This class describes one loadable overlay: where its image sits on the disc, where it lives in
/// memory, and which emulated routine answers each code address inside it. It holds no mutable
/// state of its own, so one instance can be reused for every load.
/// </summary>
public sealed class Rnz1DispatchTable : IOverlay
{
  /// <summary>
  /// This is the identifier the overlay reports through IOverlay. It is used as given, and the
  /// routine names in Functions carry the same suffix.
  /// </summary>
  public string Name => "rnz1";
  /// <summary>
  /// This is the starting logical block of the overlay on the disc. It is kept alongside Base and
  /// Size, so all three describe the same image and should change together.
  /// </summary>
  public int LbaStart => 40004;
  /// <summary>
  /// This is the address the overlay image starts at. The value is above int.MaxValue, so it must
  /// stay a uint. Moving it without also moving every key in Functions would leave the keys
  /// pointing outside the loaded image.
  /// </summary>
  public uint Base => 0x80180000;
  /// <summary>
  /// This is the byte length of the overlay's image. Base plus Size gives the exclusive end, for
  /// example 0x80180000 + 0x3FB60 = 0x801BFB60. The highest key in Functions (0x801BE578) has to
  /// stay below that end. If Size is shrunk, some mapped addresses could fall outside the overlay.
  /// </summary>
  public uint Size => 0x3fb60;

  /// <summary>
  /// Each entry uses the indexer form, which calls the dictionary's setter, so a repeated address
  /// silently replaces the earlier routine instead of throwing as Add would. Keys are absolute
  /// addresses in the game's address space, not offsets from Base. Every key here falls between
  /// 0x80181F44 and 0x801BE578, inside the Base..Base+Size range. Only addresses listed here
  /// resolve, and reading a missing key through the indexer throws KeyNotFoundException, so a new
  /// routine needs its exact entry address added. The order of entries has no effect on lookup. The
  /// table is built once per instance. Callers only see it through the read-only interface,
  /// although the object underneath is a mutable Dictionary.
  /// </summary>
  public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
  {
    [0x80181F44] = SoTN_rnz1.func_80181F44,
    [0x80181F74] = SoTN_rnz1.func_80181F74,
    [0x80182134] = SoTN_rnz1.func_80182134,
    [0x801A62CC] = SoTN_rnz1.RNZ1_EntityBackgroundBlock,
    [0x801A63AC] = SoTN_rnz1.RNZ1_EntityLockCamera,
#if false // Left out of the build (see README): needs func_801A6568_rnz1, itself left out
    [0x801A6568] = SoTN_rnz1.func_801A6568_rnz1,
#endif
    [0x801A6A10] = SoTN_rnz1.RNZ1_EntityBreakableDebris,
    [0x801A6D08] = SoTN_rnz1.RNZ1_CreateExplosionPuff,
    [0x801A6DC8] = SoTN_rnz1.RNZ1_EntityExplosionPuffOpaque,
    [0x801A7254] = SoTN_rnz1.func_801A7254,
    [0x801A76A8] = SoTN_rnz1.RNZ1_EntityBackgroundGears,
    [0x801A78B8] = SoTN_rnz1.RNZ1_EntityGearSidewaysLarge,
    [0x801A7B30] = SoTN_rnz1.RNZ1_EntityGearHorizontal,
    [0x801A7C38] = SoTN_rnz1.RNZ1_EntityGearVertical,
    [0x801A7E60] = SoTN_rnz1.RNZ1_EntityGearSidewaysSmall,
    [0x801A81C8] = SoTN_rnz1.func_801A81C8,
    [0x801A8380] = SoTN_rnz1.func_801A8380,
    [0x801A8668] = SoTN_rnz1.func_801A8668,
    [0x801A89F0] = SoTN_rnz1.func_801A89F0,
    [0x801A8CE0] = SoTN_rnz1.func_801A8CE0,
    [0x801A8F7C] = SoTN_rnz1.func_801A8F7C,
    [0x801A9074] = SoTN_rnz1.RNZ1_EntityWaterForeground,
    [0x801A91A0] = SoTN_rnz1.RNZ1_EntitySpikesDust,
    [0x801A9254] = SoTN_rnz1.RNZ1_EntitySpikesParts,
    [0x801A9514] = SoTN_rnz1.func_801A9514_rnz1,
    [0x801A96CC] = SoTN_rnz1.RNZ1_SpikesApplyDamage,
    [0x801A9710] = SoTN_rnz1.RNZ1_EntitySpikes,
    [0x801A98A4] = SoTN_rnz1.RNZ1_EntitySpikesDamage,
    [0x801A9914] = SoTN_rnz1.func_801A9914_rnz1,
    [0x801A9994] = SoTN_rnz1.func_801A9994,
    [0x801A9DB8] = SoTN_rnz1.func_801A9DB8,
    [0x801AAEB4] = SoTN_rnz1.func_801AAEB4,
    [0x801AAF00] = SoTN_rnz1.func_801AAF00,
    [0x801AB04C] = SoTN_rnz1.func_801AB04C,
    [0x801AB148] = SoTN_rnz1.func_801AB148,
    [0x801AB16C] = SoTN_rnz1.func_801AB16C,
    [0x801AB198] = SoTN_rnz1.func_801AB198,
    [0x801AB380] = SoTN_rnz1.func_801AB380,
    [0x801AB768] = SoTN_rnz1.func_801AB768,
    [0x801ABA38] = SoTN_rnz1.func_801ABA38,
    [0x801ABB58] = SoTN_rnz1.func_801ABB58,
    [0x801ABDC0] = SoTN_rnz1.func_801ABDC0,
    [0x801ABDC8] = SoTN_rnz1.func_801ABDC8,
    [0x801ABDE4] = SoTN_rnz1.func_801ABDE4,
    [0x801AC7CC] = SoTN_rnz1.func_801AC7CC,
    [0x801ACBAC] = SoTN_rnz1.func_801ACBAC,
    [0x801ACEA0] = SoTN_rnz1.Random_rnz1,
    [0x801ACED0] = SoTN_rnz1.RNZ1_Update,
    [0x801AD1CC] = SoTN_rnz1.RNZ1_UpdateStageEntities,
    [0x801AD2D4] = SoTN_rnz1.RNZ1_HitDetection,
    [0x801AE3EC] = SoTN_rnz1.RNZ1_EntityDamageDisplay,
    [0x801AEA90] = SoTN_rnz1.RNZ1_CreateEntityFromLayout,
    [0x801AEB54] = SoTN_rnz1.RNZ1_CreateEntityWhenInVerticalRange,
    [0x801AEC6C] = SoTN_rnz1.RNZ1_CreateEntityWhenInHorizontalRange,
    [0x801AED84] = SoTN_rnz1.RNZ1_FindFirstEntityToTheRight,
    [0x801AEDD0] = SoTN_rnz1.RNZ1_FindFirstEntityToTheLeft,
    [0x801AEE28] = SoTN_rnz1.RNZ1_CreateEntitiesToTheRight,
    [0x801AEF24] = SoTN_rnz1.RNZ1_CreateEntitiesToTheLeft,
    [0x801AF038] = SoTN_rnz1.RNZ1_FindFirstEntityAbove,
    [0x801AF084] = SoTN_rnz1.RNZ1_FindFirstEntityBelow,
    [0x801AF0DC] = SoTN_rnz1.RNZ1_CreateEntitiesAbove,
    [0x801AF1D8] = SoTN_rnz1.RNZ1_CreateEntitiesBelow,
    [0x801AF2EC] = SoTN_rnz1.RNZ1_InitRoomEntities,
    [0x801AF464] = SoTN_rnz1.RNZ1_UpdateRoomPosition,
    [0x801AF518] = SoTN_rnz1.RNZ1_CreateEntityFromCurrentEntity,
    [0x801AF58C] = SoTN_rnz1.RNZ1_CreateEntityFromEntity,
    [0x801AF608] = SoTN_rnz1.func_801AF608,
    [0x801AF680] = SoTN_rnz1.RNZ1_EntityRedDoor,
    [0x801B02B8] = SoTN_rnz1.DestroyEntity_rnz1,
    [0x801B0324] = SoTN_rnz1.RNZ1_DestroyEntitiesFromIndex,
    [0x801B03A0] = SoTN_rnz1.RNZ1_PreventEntityFromRespawning,
    [0x801B03E8] = SoTN_rnz1.RNZ1_AnimateEntity,
    [0x801B04A0] = SoTN_rnz1.RNZ1_UnkAnimFunc,
    [0x801B05B8] = SoTN_rnz1.RNZ1_GetDistanceToPlayerX,
    [0x801B05F4] = SoTN_rnz1.func_801B05F4,
    [0x801B0628] = SoTN_rnz1.RNZ1_GetSideToPlayer,
    [0x801B066C] = SoTN_rnz1.func_801B066C,
    [0x801B069C] = SoTN_rnz1.RNZ1_FallEntity,
    [0x801B06C8] = SoTN_rnz1.func_801B06C8_rnz1,
    [0x801B0940] = SoTN_rnz1.RNZ1_UnkCollisionFunc2,
    [0x801B0B28] = SoTN_rnz1.RNZ1_AllocEntity,
    [0x801B0B88] = SoTN_rnz1.func_801B0B88,
    [0x801B0BB4] = SoTN_rnz1.func_801B0BB4,
    [0x801B0BD0] = SoTN_rnz1.RNZ1_SetEntityVelocityFromAngle,
    [0x801B0C3C] = SoTN_rnz1.RNZ1_Ratan2Shifted,
    [0x801B0C74] = SoTN_rnz1.RNZ1_GetAngleBetweenEntitiesShifted,
    [0x801B0CBC] = SoTN_rnz1.RNZ1_GetAnglePointToEntityShifted,
    [0x801B0D04] = SoTN_rnz1.func_801B0D04_rnz1,
    [0x801B0D5C] = SoTN_rnz1.RNZ1_UnkEntityFunc0,
    [0x801B0DE8] = SoTN_rnz1.func_801B0DE8_rnz1,
    [0x801B0E18] = SoTN_rnz1.RNZ1_GetAngleBetweenEntities,
    [0x801B0E50] = SoTN_rnz1.RNZ1_GetAnglePointToEntity,
    [0x801B0E98] = SoTN_rnz1.RNZ1_GetNormalizedAngle,
    [0x801B0EF8] = SoTN_rnz1.func_801B0EF8,
    [0x801B0F18] = SoTN_rnz1.func_801B0F18,
    [0x801B0F34] = SoTN_rnz1.RNZ1_EntityExplosionSpawn,
    [0x801B0FC8] = SoTN_rnz1.RNZ1_InitializeEntity,
    [0x801B10C4] = SoTN_rnz1.func_801B10C4,
    [0x801B10EC] = SoTN_rnz1.RNZ1_UnkCollisionFunc,
    [0x801B1214] = SoTN_rnz1.RNZ1_CheckFieldCollision,
    [0x801B136C] = SoTN_rnz1.RNZ1_GetPlayerCollisionWith,
#if false // Left out of the build (see README): needs RNZ1_ReplaceBreakableWithItemDrop, which nothing defines
    [0x801B16B0] = SoTN_rnz1.RNZ1_ReplaceBreakableWithItemDrop,
#endif
    [0x801B1768] = SoTN_rnz1.RNZ1_PrizeDropFall,
    [0x801B17EC] = SoTN_rnz1.RNZ1_PrizeDropFall2,
#if false // Left out of the build (see README): needs RNZ1_CollectHeart, which nothing defines
    [0x801B1948] = SoTN_rnz1.RNZ1_CollectHeart,
#endif
#if false // Left out of the build (see README): needs RNZ1_CollectGold, which nothing defines
    [0x801B19C8] = SoTN_rnz1.RNZ1_CollectGold,
#endif
    [0x801B1AA4] = SoTN_rnz1.RNZ1_CollectSubweapon,
    [0x801B1BBC] = SoTN_rnz1.RNZ1_CollectHeartVessel,
    [0x801B1C60] = SoTN_rnz1.func_801B1C60_rnz1,
    [0x801B1CB0] = SoTN_rnz1.func_801B1CB0,
#if false // Left out of the build (see README): needs RNZ1_EntityPrizeDrop, itself left out
    [0x801B1CD8] = SoTN_rnz1.RNZ1_EntityPrizeDrop,
#endif
    [0x801B254C] = SoTN_rnz1.RNZ1_EntityExplosion,
    [0x801B2648] = SoTN_rnz1.RNZ1_BlinkItem,
#if false // Left out of the build (see README): needs func_801B26EC_rnz1, itself left out
    [0x801B26EC] = SoTN_rnz1.func_801B26EC_rnz1,
#endif
    [0x801B2CD4] = SoTN_rnz1.RNZ1_BlitChar,
    [0x801B2F80] = SoTN_rnz1.RNZ1_EntityRelicOrb,
    [0x801B3A54] = SoTN_rnz1.func_801B3A54_rnz1,
    [0x801B3B7C] = SoTN_rnz1.RNZ1_EntityMessageBox,
    [0x801B40D8] = SoTN_rnz1.RNZ1_CheckColliderOffsets,
    [0x801B41C8] = SoTN_rnz1.RNZ1_EntityUnkId13,
    [0x801B42D8] = SoTN_rnz1.RNZ1_EntityExplosionVariantsSpawner,
    [0x801B4408] = SoTN_rnz1.RNZ1_EntityGreyPuffSpawner,
    [0x801B44F0] = SoTN_rnz1.RNZ1_EntityExplosionVariants,
    [0x801B45E0] = SoTN_rnz1.RNZ1_EntityGreyPuff,
    [0x801B46D4] = SoTN_rnz1.RNZ1_EntityOlroxDrool,
    [0x801B4904] = SoTN_rnz1.RNZ1_UnkCollisionFunc5,
    [0x801B4A00] = SoTN_rnz1.RNZ1_UnkCollisionFunc4,
    [0x801B4F80] = SoTN_rnz1.RNZ1_EntityIntenseExplosion,
    [0x801B5080] = SoTN_rnz1.RNZ1_InitializeUnkEntity,
    [0x801B514C] = SoTN_rnz1.RNZ1_MakeEntityFromId,
    [0x801B5214] = SoTN_rnz1.RNZ1_MakeExplosions,
    [0x801B52CC] = SoTN_rnz1.RNZ1_EntityBigRedFireball,
    [0x801B54A4] = SoTN_rnz1.RNZ1_UnkRecursivePrimFunc1,
    [0x801B5A84] = SoTN_rnz1.RNZ1_UnkRecursivePrimFunc2,
    [0x801B6184] = SoTN_rnz1.RNZ1_ClutLerp,
    [0x801B637C] = SoTN_rnz1.RNZ1_PlaySfxPositional,
#if false // Left out of the build (see README): needs func_801B6474, which nothing defines
    [0x801B6474] = SoTN_rnz1.func_801B6474,
#endif
    [0x801B6644] = SoTN_rnz1.RNZ1_EntityStageNamePopup,
    [0x801B72C8] = SoTN_rnz1.func_801B72C8,
    [0x801B765C] = SoTN_rnz1.RNZ1_EntityEnemyBlood,
    [0x801B7B0C] = SoTN_rnz1.RNZ1_EntityRoomForeground,
    [0x801B7BF8] = SoTN_rnz1.func_801B7BF8,
    [0x801B7D28] = SoTN_rnz1.func_801B7D28,
    [0x801B8794] = SoTN_rnz1.func_801B8794_rnz1,
    [0x801B90A8] = SoTN_rnz1.func_801B90A8,
    [0x801B95A8] = SoTN_rnz1.func_801B95A8,
    [0x801B9944] = SoTN_rnz1.func_801B9944,
    [0x801B9BA0] = SoTN_rnz1.func_801B9BA0,
    [0x801B9E44] = SoTN_rnz1.RNZ1_BottomCornerText,
    [0x801BA174] = SoTN_rnz1.func_801BA174_rnz1,
#if false // Left out of the build (see README): needs RNZ1_EntityCloakedKnight, which nothing defines
    [0x801BA1E0] = SoTN_rnz1.RNZ1_EntityCloakedKnight,
#endif
    [0x801BAA9C] = SoTN_rnz1.RNZ1_EntityCloakedKnightCloak,
    [0x801BABCC] = SoTN_rnz1.RNZ1_EntityCloakedKnightAura,
    [0x801BACF0] = SoTN_rnz1.RNZ1_EntityCloakedKnightSword,
    [0x801BAF90] = SoTN_rnz1.RNZ1_EntityMedusaHeadSpawner,
    [0x801BB15C] = SoTN_rnz1.func_801BB15C,
    [0x801BB180] = SoTN_rnz1.func_801BB180,
    [0x801BB348] = SoTN_rnz1.RNZ1_EntityValhallaKnight,
    [0x801BBB34] = SoTN_rnz1.func_801BBB34_rnz1,
    [0x801BBC8C] = SoTN_rnz1.func_801BBC8C,
    [0x801BBE58] = SoTN_rnz1.func_801BBE58,
    [0x801BC650] = SoTN_rnz1.func_801BC650,
    [0x801BCA5C] = SoTN_rnz1.func_801BCA5C,
    [0x801BCB9C] = SoTN_rnz1.func_801BCB9C,
    [0x801BCD80] = SoTN_rnz1.func_801BCD80,
    [0x801BCE4C] = SoTN_rnz1.func_801BCE4C,
    [0x801BCFC8] = SoTN_rnz1.func_801BCFC8,
    [0x801BD0EC] = SoTN_rnz1.func_801BD0EC,
    [0x801BD184] = SoTN_rnz1.func_801BD184,
    [0x801BD324] = SoTN_rnz1.func_801BD324,
    [0x801BD398] = SoTN_rnz1.func_801BD398,
    [0x801BDA24] = SoTN_rnz1.func_801BDA24,
    [0x801BDD48] = SoTN_rnz1.RNZ1_UnkPrimHelper,
    [0x801BE130] = SoTN_rnz1.RNZ1_UpdateAnimation,
    [0x801BE280] = SoTN_rnz1.RNZ1_FindFirstUnkPrim,
    [0x801BE2B0] = SoTN_rnz1.RNZ1_FindFirstUnkPrim2,
    [0x801BE32C] = SoTN_rnz1.RNZ1_PrimToggleVisibility,
    [0x801BE3B4] = SoTN_rnz1.RNZ1_PrimResetNext,
    [0x801BE494] = SoTN_rnz1.RNZ1_UnkPolyFunc2,
    [0x801BE4E8] = SoTN_rnz1.func_801BE4E8,
    [0x801BE514] = SoTN_rnz1.RNZ1_PrimDecreaseBrightness,
    [0x801BE578] = SoTN_rnz1.func_801BE578
  };
}
