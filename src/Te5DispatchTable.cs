using System;
using System.Collections.Generic;
using System.Numerics;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled;
using static SoTN_te5;

/// <summary>
/// Overlay descriptor for the te5 stage. All members are fixed values, and the routine map is
/// filled in once when an instance is created.
/// </summary>
public sealed class Te5DispatchTable : IOverlay {
  /// <summary>
  /// Short stage name that identifies this overlay to the runtime.
  /// </summary>
  public string Name => "te5";
  /// <summary>
  /// Logical block address on the disc where the overlay's data begins. It is a block index, not a
  /// byte offset.
  /// </summary>
  public int LbaStart => 42276;
  /// <summary>
  /// Load address 0x80180000 in decimal. Keys in Functions are absolute addresses in this same
  /// space, not offsets from it.
  /// </summary>
  public uint Base => 2149056512;
  /// <summary>
  /// Byte length of the overlay image, 0x5DDAC. Added to Base, it puts the first byte past the
  /// overlay at 0x801DDDAC.
  /// </summary>
  public uint Size => 384428;
  /// <summary>
  /// Each key is an original code address written in decimal; a name with a hex suffix carries the
  /// same address. For example, 2149062668 is 0x8018180C, which is Base 0x80180000 plus 0x180C and
  /// is bound to func_8018180C. Every key shown lies inside the span from Base up to Base + Size.
  /// The last key, 2149439100 (0x801DD67C), is below the end at 0x801DDDAC. The entries use indexer
  /// syntax, so a repeated key silently replaces the earlier entry instead of throwing. Keys are
  /// listed in ascending address order, but the dictionary does not depend on that order. The
  /// auto-property initializer builds this dictionary once per instance, and every get returns that
  /// same object. Each method group becomes an Action over the CPU context and memory, resolved
  /// from the statically imported SoTN_te5 class.
  /// </summary>
  public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
    new Dictionary<uint, Action<CpuContext, IMemory>> {
      [2149062668] = func_8018180C,
      [2149062676] = func_80181814,
      [2149062720] = func_80181840,
      [2149063608] = func_80181BB8,
      [2149243492] = func_801ADA64,
      [2149243936] = func_801ADC20,
      [2149245756] = func_801AE33C,
      [2149284124] = func_801B791C,
      [2149289584] = func_801B8E70,
      [2149290076] = func_801B905C,
      [2149290324] = func_801B9154_te5,
      [2149290572] = func_801B924C,
      [2149290820] = func_801B9344,
      [2149291336] = func_801B9548,
      [2149294384] = func_801BA130,
      [2149295016] = func_801BA3A8,
      [2149299304] = func_801BB468,
      [2149299596] = func_801BB58C,
      [2149300132] = func_801BB7A4,
      [2149300380] = func_801BB89C,
      [2149306096] = TE5_EntityBackgroundBlock,
      [2149306372] = TE5_PlayerIsWithinHitbox,
      [2149306504] = func_801BD088_te5,
      [2149307620] = TE5_EntityBreakable,
      [2149307956] = Random_te5,
      [2149308004] = TE5_Update,
      [2149308768] = TE5_UpdateStageEntities,
      [2149309064] = TE5_HitDetection_mad_Impl,
      [2149313392] = TE5_EntityDamageDisplay,
      [2149315092] = TE5_CreateEntityFromLayout,
      [2149315288] = TE5_CreateEntityWhenInVerticalRange,
      [2149315568] = TE5_CreateEntityWhenInHorizontalRange_mad_Impl,
      [2149315848] = TE5_FindFirstEntityToTheRight,
      [2149315924] = TE5_FindFirstEntityToTheLeft,
      [2149316012] = TE5_CreateEntitiesToTheRight,
      [2149316264] = TE5_CreateEntitiesToTheLeft,
      [2149316520] = TE5_FindFirstEntityAbove,
      [2149316596] = func_801BF7F4_te5,
      [2149316684] = TE5_CreateEntitiesAbove,
      [2149316936] = func_801BF948_te5,
      [2149317212] = func_801BFA5C,
      [2149317588] = TE5_UpdateRoomPosition_mad_Impl,
      [2149317768] = TE5_CreateEntityFromCurrentEntity,
      [2149317884] = TE5_CreateEntityFromEntity,
      [2149318008] = TE5_EntityIsNearPlayer,
      [2149318128] = func_801BFDF0_te5,
      [2149321228] = func_801C0A0C,
      [2149321428] = TE5_BottomCornerText,
      [2149322412] = TE5_EntitySoulStealOrb,
      [2149323328] = TE5_EntityEnemyBlood,
      [2149323552] = func_801C1320,
      [2149323784] = func_801C1408_te5,
      [2149324528] = DestroyEntity_te5,
      [2149324636] = TE5_DestroyEntitiesFromIndex,
      [2149324760] = TE5_PreventEntityFromRespawning,
      [2149324832] = TE5_AnimateEntity,
      [2149325016] = TE5_UnkAnimFunc,
      [2149325296] = TE5_GetDistanceToPlayerX,
      [2149325356] = func_801C1A2C,
      [2149325408] = TE5_GetSideToPlayer,
      [2149325476] = func_801C1AA4,
      [2149325524] = TE5_FallEntity,
      [2149325568] = func_801C1B00,
      [2149325636] = TE5_UnkCollisionFunc3,
      [2149326268] = func_801C1DBC,
      [2149326796] = TE5_UnkCollisionFunc2,
      [2149327284] = TE5_AllocEntity,
      [2149327380] = func_801C2214,
      [2149327424] = func_801C2240,
      [2149327452] = TE5_SetEntityVelocityFromAngle,
      [2149327560] = TE5_Ratan2Shifted,
      [2149327616] = TE5_GetAngleBetweenEntitiesShifted,
      [2149327688] = TE5_GetAnglePointToEntityShifted,
      [2149327760] = TE5_AdjustValueWithinThreshold,
      [2149327848] = TE5_UnkEntityFunc0,
      [2149327988] = TE5_Ratan2,
      [2149328036] = TE5_GetAngleBetweenEntities,
      [2149328092] = TE5_GetAnglePointToEntity,
      [2149328164] = TE5_GetNormalizedAngle,
      [2149328260] = func_801C2584,
      [2149328292] = func_801C25A4,
      [2149328320] = TE5_EntityExplosionSpawn,
      [2149328480] = TE5_InitializeEntity,
      [2149328732] = func_801C275C,
      [2149328772] = TE5_UnkCollisionFunc,
      [2149329068] = TE5_CheckFieldCollision,
      [2149329412] = TE5_GetPlayerCollisionWith,
      [2149330248] = TE5_ReplaceBreakableWithItemDrop,
      [2149330432] = TE5_PrizeDropFall,
      [2149330564] = TE5_PrizeDropFall2,
      [2149330912] = TE5_CollectHeart,
      [2149331092] = TE5_CollectGold,
      [2149331312] = func_801C3170,
      [2149331320] = func_801C3178,
      [2149331360] = TE5_CollectSubweapon,
      [2149331632] = func_801C32B0,
      [2149331712] = func_801C3300,
      [2149331792] = func_801C3350,
      [2149331832] = func_801C3378,
      [2149331860] = func_801C3394_te5,
      [2149333964] = TE5_EntityExplosion,
      [2149334216] = TE5_Unreferenced_MAD_ST0_func,
      [2149334432] = TE5_EntityEquipItemDrop,
      [2149335924] = TE5_EntityRelicOrb,
      [2149338836] = TE5_EntityHeartDrop,
      [2149339120] = TE5_CheckColliderOffsets,
      [2149339360] = TE5_EntityUnkId13,
      [2149339632] = TE5_EntityExplosionVariantsSpawner,
      [2149339936] = TE5_EntityGreyPuffSpawner,
      [2149340168] = TE5_EntityExplosionVariants,
      [2149340408] = TE5_EntityGreyPuff,
      [2149340652] = TE5_EntityOlroxDrool,
      [2149341212] = TE5_UnkCollisionFunc5,
      [2149341464] = TE5_UnkCollisionFunc4,
#if false // Left out of the build (see README): needs TE5_EntityIntenseExplosion, which nothing defines
      [2149342872] = TE5_EntityIntenseExplosion,
#endif
#if false // Left out of the build (see README): needs TE5_InitializeUnkEntity, which nothing defines
      [2149343128] = TE5_InitializeUnkEntity,
#endif
#if false // Left out of the build (see README): needs func_801C6064, which nothing defines
      [2149343332] = func_801C6064,
#endif
      [2149343776] = TE5_MakeEntityFromId,
#if false // Left out of the build (see README): needs TE5_MakeExplosions, which nothing defines
      [2149343976] = TE5_MakeExplosions,
#endif
#if false // Left out of the build (see README): needs TE5_EntityBigRedFireball, which nothing defines
      [2149344160] = TE5_EntityBigRedFireball,
#endif
      [2149344632] = TE5_UnkRecursivePrimFunc1,
      [2149346136] = TE5_UnkRecursivePrimFunc2,
      [2149347928] = TE5_ClutLerp,
      [2149348432] = TE5_PlaySfxPositional,
#if false // Left out of the build (see README): needs TE5_EntityStageNamePopup, which nothing defines
      [2149348680] = TE5_EntityStageNamePopup,
#endif
      [2149350512] = func_801C7C70,
      [2149350688] = func_801C7D20,
      [2149351396] = func_801C7FE4,
      [2149351868] = func_801C81BC,
      [2149352316] = func_801C837C,
      [2149352624] = func_801C84B0,
      [2149353232] = TE5_StepTowards,
      [2149353340] = func_801C877C,
      [2149353728] = func_801C8900,
      [2149354136] = func_801C8A98,
      [2149354576] = func_801C8C50,
      [2149354952] = func_801C8DC8,
      [2149355168] = func_801C8EA0,
      [2149355420] = func_801C8F9C,
      [2149355472] = func_801C8FD0,
      [2149357500] = func_801C97BC,
      [2149359124] = func_801C9E14,
      [2149360760] = func_801CA478,
      [2149361368] = func_801CA6D8,
      [2149362964] = func_801CAD14,
      [2149364060] = func_801CB15C_te5,
      [2149364460] = func_801CB2EC,
      [2149364616] = func_801CB388,
#if false // Left out of the build (see README): needs TE5_EntityPhantomSkull, which nothing defines
      [2149365228] = TE5_EntityPhantomSkull,
#endif
#if false // Left out of the build (see README): needs TE5_EntityPhantomSkullTrail, which nothing defines
      [2149366004] = TE5_EntityPhantomSkullTrail,
#endif
      [2149366180] = TE5_EntityFlailGuard,
      [2149367268] = func_801CBDE4,
      [2149367276] = func_801CBDEC,
      [2149367312] = TE5_EntityFlailGuardFlail,
      [2149368520] = func_801CC2C8,
#if false // Left out of the build (see README): needs func_801CC310, itself left out
      [2149368592] = func_801CC310,
#endif
      [2149371380] = func_801CCDF4,
      [2149371592] = func_801CCEC8,
      [2149371844] = func_801CCFC4,
      [2149371936] = func_801CD020,
      [2149371984] = func_801CD050,
      [2149372036] = func_801CD084,
      [2149372176] = func_801CD110,
      [2149372864] = func_801CD3C0,
      [2149373044] = func_801CD474,
      [2149373068] = func_801CD48C,
      [2149373424] = TE5_ent21Helper,
      [2149374020] = func_801CD844,
#if false // Left out of the build (see README): needs func_801CE1B4, which nothing defines
      [2149376436] = func_801CE1B4,
#endif
#if false // Left out of the build (see README): needs func_801CE1C4, which nothing defines
      [2149376452] = func_801CE1C4,
#endif
#if false // Left out of the build (see README): needs TE5_ent20Helper1, which nothing defines
      [2149376824] = TE5_ent20Helper1,
#endif
#if false // Left out of the build (see README): needs TE5_ent20Helper2, which nothing defines
      [2149377208] = TE5_ent20Helper2,
#endif
#if false // Left out of the build (see README): needs TE5_EntityFireDemonPopoutEffect, itself left out
      [2149377564] = TE5_EntityFireDemonPopoutEffect,
#endif
      [2149379060] = func_801CEBF4,
      [2149382868] = TE5_EntityBloodSplatter,
      [2149384148] = func_801CFFD4_te5,
      [2149384592] = func_801D0190,
      [2149386524] = TE5_EntityBloodDrips,
#if false // Left out of the build (see README): needs func_801D0B28, itself left out
      [2149387048] = func_801D0B28,
#endif
      [2149389056] = func_801D1300,
      [2149390548] = func_801D18D4,
      [2149391552] = func_801D1CC0,
      [2149392472] = TE5_PunchAttack,
      [2149393224] = func_801D2348,
      [2149393880] = TE5_fireballHelper,
      [2149394900] = TE5_EntityLesserDemonFireball,
      [2149395864] = func_801D2D98,
      [2149396520] = func_801D3028,
      [2149398356] = TE5_checkHit,
      [2149398532] = func_801D3804,
      [2149402732] = func_801D486C,
      [2149402840] = func_801D48D8,
      [2149403180] = func_801D4A2C,
      [2149403468] = func_801D4B4C,
      [2149403704] = func_801D4C38,
      [2149403808] = func_801D4CA0,
      [2149408780] = TE5_EntityUnkId30,
      [2149409180] = func_801D619C,
      [2149410148] = func_801D6564,
      [2149411204] = func_801D6984,
      [2149411792] = func_801D6BD0,
      [2149412728] = TE5_EntityUnkId2F,
      [2149413280] = func_801D71A0,
      [2149414412] = func_801D760C,
      [2149414592] = func_801D76C0,
      [2149414732] = func_801D774C,
      [2149415060] = func_801D7894,
      [2149417516] = func_801D822C,
      [2149417536] = func_801D8240,
      [2149421660] = func_801D925C,
      [2149421792] = TE5_EntityFrozenShadeCrystal,
      [2149421876] = func_801D9334,
      [2149423016] = func_801D97A8,
      [2149424432] = TE5_EntityFrozenShadeIcicleUnk,
      [2149424672] = func_801D9E20,
      [2149424720] = func_801D9E50,
      [2149425136] = func_801D9FF0,
      [2149433064] = func_801DBEE8,
      [2149434264] = func_801DC398,
      [2149435024] = func_801DC690,
      [2149435536] = func_801DC890,
      [2149435884] = func_801DC9EC,
      [2149436488] = func_801DCC48,
      [2149436956] = func_801DCE1C,
      [2149437104] = TE5_UnkPrimHelper,
      [2149438104] = TE5_UpdateAnimation,
      [2149438440] = TE5_FindFirstUnkPrim,
      [2149438488] = TE5_FindFirstUnkPrim2,
      [2149438612] = TE5_PrimToggleVisibility,
      [2149438748] = TE5_PrimResetNext,
      [2149438972] = TE5_UnkPolyFunc2,
      [2149439056] = func_801DD650,
      [2149439100] = TE5_PrimDecreaseBrightness
    };
}
