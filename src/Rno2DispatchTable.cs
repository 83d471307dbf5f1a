using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// One stage module: where it sits on the disc, where it loads in the console's address space, and
/// which entry addresses map to which translated routines. Every value here must describe the same
/// module build, or calls will reach the wrong code.
/// </summary>
public sealed class Rno2DispatchTable : IOverlay
{
    /// <summary>
    /// Short stage identifier, the same "rno2" that appears in the routine names.
    /// </summary>
    public string Name => "rno2";
    /// <summary>
    /// First disc sector of the module, counted as a logical block address.
    /// </summary>
    public int LbaStart => 36097;
    /// <summary>
    /// Load address of the module's first byte, 0x80180000 in hex. Routine keys are absolute
    /// addresses, not offsets, so moving this value means rebuilding every key below.
    /// </summary>
    public uint Base => 2149056512u;
    /// <summary>
    /// Length in bytes from Base, so the module ends just before 0x801CC9D8. At 2048 bytes of data
    /// per disc sector it spans 154 sectors, the last one only partly filled.
    /// </summary>
    public uint Size => 313816u;
    /// <summary>
    /// Keys are the routine entry addresses in the console's address space, written in decimal.
    /// Each name's hex suffix is the same number: 2149059440 is 0x80180B70, so it pairs with
    /// func_80180B70. A lookup matches only an exact entry address, so an address partway into a
    /// routine finds nothing. Every key must lie between Base and Base + Size. The highest key
    /// here, 2149366972, is 310460 bytes past Base and stays under the 313816-byte limit. The
    /// `[key] = value` form assigns through the indexer, so a repeated key does not throw. The
    /// later entry silently replaces the earlier one, which makes each key's uniqueness something
    /// to check by hand. The table is built once per instance and exposed read-only.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
#if false // Left out of the build (see README): needs func_80180B70, which nothing defines
        [2149059440u] = SoTN_rno2.func_80180B70,
#endif
#if false // Left out of the build (see README): needs func_801820CC, which nothing defines
        [2149064908u] = SoTN_rno2.func_801820CC,
#endif
#if false // Left out of the build (see README): needs func_80182328, which nothing defines
        [2149065512u] = SoTN_rno2.func_80182328,
#endif
#if false // Left out of the build (see README): needs func_80182358, which nothing defines
        [2149065560u] = SoTN_rno2.func_80182358,
#endif
#if false // Left out of the build (see README): needs func_80182C08, which nothing defines
        [2149067784u] = SoTN_rno2.func_80182C08,
#endif
#if false // Left out of the build (see README): needs func_801AFB20, which nothing defines
        [2149251872u] = SoTN_rno2.func_801AFB20,
#endif
#if false // Left out of the build (see README): needs func_801B2060, which nothing defines
        [2149261408u] = SoTN_rno2.func_801B2060,
#endif
#if false // Left out of the build (see README): needs RNO2_EntityLockCamera, which nothing defines
        [2149261608u] = SoTN_rno2.RNO2_EntityLockCamera,
#endif
#if false // Left out of the build (see README): needs func_801B22E4, which nothing defines
        [2149262052u] = SoTN_rno2.func_801B22E4,
#endif
        [2149262948u] = SoTN_rno2.RNO2_EntityBreakableDebris,
        [2149263708u] = SoTN_rno2.func_801B295C,
        [2149264128u] = SoTN_rno2.func_801B2B00,
        [2149264664u] = SoTN_rno2.func_801B2D18,
        [2149264756u] = SoTN_rno2.func_801B2D74,
        [2149264864u] = SoTN_rno2.func_801B2DE0,
        [2149265240u] = SoTN_rno2.RNO2_DrawFacade,
        [2149265768u] = SoTN_rno2.RNO2_DrawSides,
        [2149266348u] = SoTN_rno2.RNO2_DrawRoof,
        [2149266736u] = SoTN_rno2.RNO2_Entity3DHouseSpawner,
        [2149266976u] = SoTN_rno2.func_801B3620,
        [2149267832u] = SoTN_rno2.func_801B3978,
        [2149269128u] = SoTN_rno2.RNO2_EntitySpikesDust,
        [2149269308u] = SoTN_rno2.func_801B3F3C,
        [2149269840u] = SoTN_rno2.RNO2_SpikesBreak,
        [2149270140u] = SoTN_rno2.RNO2_SpikesApplyDamage,
        [2149270312u] = SoTN_rno2.RNO2_EntitySpikes,
        [2149270816u] = SoTN_rno2.RNO2_EntitySpikesDamage,
        [2149270940u] = SoTN_rno2.func_801B459C,
        [2149272500u] = SoTN_rno2.func_801B4BB4,
        [2149274016u] = SoTN_rno2.func_801B51A0,
        [2149274512u] = SoTN_rno2.func_801B5390,
        [2149274856u] = SoTN_rno2.func_801B54E8,
        [2149276208u] = SoTN_rno2.func_801B5A30,
        [2149277412u] = SoTN_rno2.func_801B5EE4,
        [2149277532u] = SoTN_rno2.RNO2_EntitySealedDoor,
        [2149281008u] = SoTN_rno2.Random_rno2,
        [2149281056u] = SoTN_rno2.RNO2_Update,
        [2149281820u] = SoTN_rno2.RNO2_UpdateStageEntities,
#if false // Left out of the build (see README): needs RNO2_HitDetection, itself left out
        [2149282084u] = SoTN_rno2.RNO2_HitDetection,
#endif
        [2149286460u] = SoTN_rno2.RNO2_EntityDamageDisplay,
        [2149288160u] = SoTN_rno2.RNO2_CreateEntityFromLayout,
        [2149288356u] = SoTN_rno2.RNO2_CreateEntityWhenInVerticalRange,
        [2149288636u] = SoTN_rno2.RNO2_CreateEntityWhenInHorizontalRange,
        [2149288916u] = SoTN_rno2.RNO2_FindFirstEntityToTheRight,
        [2149288992u] = SoTN_rno2.RNO2_FindFirstEntityToTheLeft,
        [2149289080u] = SoTN_rno2.RNO2_CreateEntitiesToTheRight,
        [2149289332u] = SoTN_rno2.RNO2_CreateEntitiesToTheLeft,
        [2149289608u] = SoTN_rno2.RNO2_FindFirstEntityAbove,
        [2149289684u] = SoTN_rno2.RNO2_FindFirstEntityBelow,
        [2149289772u] = SoTN_rno2.RNO2_CreateEntitiesAbove,
        [2149290024u] = SoTN_rno2.RNO2_CreateEntitiesBelow,
        [2149290300u] = SoTN_rno2.RNO2_InitRoomEntities,
        [2149290676u] = SoTN_rno2.RNO2_UpdateRoomPosition,
        [2149290856u] = SoTN_rno2.RNO2_CreateEntityFromCurrentEntity,
        [2149290972u] = SoTN_rno2.RNO2_CreateEntityFromEntity,
        [2149291096u] = SoTN_rno2.func_801B9458,
        [2149291216u] = SoTN_rno2.RNO2_EntityRedDoor,
        [2149294344u] = SoTN_rno2.DestroyEntity_rno2,
#if false // Left out of the build (see README): needs func_801BA174_rno2, which nothing defines
        [2149294452u] = SoTN_rno2.func_801BA174_rno2,
#endif
        [2149294576u] = SoTN_rno2.RNO2_PreventEntityFromRespawning,
        [2149294648u] = SoTN_rno2.RNO2_AnimateEntity,
        [2149294832u] = SoTN_rno2.RNO2_UnkAnimFunc,
        [2149295112u] = SoTN_rno2.RNO2_GetDistanceToPlayerX,
        [2149295172u] = SoTN_rno2.func_801BA444,
        [2149295224u] = SoTN_rno2.RNO2_GetSideToPlayer,
        [2149295292u] = SoTN_rno2.func_801BA4BC,
        [2149295340u] = SoTN_rno2.RNO2_FallEntity,
        [2149295384u] = SoTN_rno2.RNO2_UnkCollisionFunc3,
        [2149296016u] = SoTN_rno2.RNO2_UnkCollisionFunc2,
        [2149296504u] = SoTN_rno2.RNO2_AllocEntity,
        [2149296600u] = SoTN_rno2.func_801BA9D8,
        [2149296644u] = SoTN_rno2.func_801BAA04,
        [2149296672u] = SoTN_rno2.RNO2_SetEntityVelocityFromAngle,
        [2149296780u] = SoTN_rno2.RNO2_Ratan2Shifted,
        [2149296836u] = SoTN_rno2.RNO2_GetAngleBetweenEntitiesShifted,
        [2149296908u] = SoTN_rno2.RNO2_GetAnglePointToEntityShifted,
        [2149296980u] = SoTN_rno2.RNO2_AdjustValueWithinThreshold,
        [2149297068u] = SoTN_rno2.RNO2_UnkEntityFunc0,
        [2149297208u] = SoTN_rno2.RNO2_Ratan2,
        [2149297256u] = SoTN_rno2.RNO2_GetAngleBetweenEntities,
        [2149297312u] = SoTN_rno2.RNO2_GetAnglePointToEntity,
        [2149297384u] = SoTN_rno2.RNO2_GetNormalizedAngle,
        [2149297480u] = SoTN_rno2.func_801BAD48,
        [2149297512u] = SoTN_rno2.func_801BAD68,
        [2149297540u] = SoTN_rno2.RNO2_EntityExplosionSpawn,
        [2149297688u] = SoTN_rno2.RNO2_InitializeEntity,
        [2149297940u] = SoTN_rno2.func_801BAF14,
        [2149297980u] = SoTN_rno2.RNO2_UnkCollisionFunc,
        [2149298276u] = SoTN_rno2.RNO2_CheckFieldCollision,
        [2149298620u] = SoTN_rno2.RNO2_GetPlayerCollisionWith,
        [2149299456u] = SoTN_rno2.func_801BB500_rno2,
        [2149299640u] = SoTN_rno2.RNO2_PrizeDropFall,
        [2149299772u] = SoTN_rno2.RNO2_PrizeDropFall2,
        [2149300120u] = SoTN_rno2.RNO2_CollectHeart,
        [2149300248u] = SoTN_rno2.RNO2_CollectGold,
        [2149300468u] = SoTN_rno2.RNO2_CollectSubweapon,
        [2149300748u] = SoTN_rno2.RNO2_CollectHeartVessel,
        [2149300912u] = SoTN_rno2.RNO2_CollectLifeVessel,
        [2149300992u] = SoTN_rno2.func_801BBB00,
        [2149301032u] = SoTN_rno2.RNO2_EntityPrizeDrop,
        [2149303196u] = SoTN_rno2.RNO2_EntityExplosion,
        [2149303448u] = SoTN_rno2.RNO2_BlinkItem,
        [2149303612u] = SoTN_rno2.RNO2_EntityEquipItemDrop,
        [2149305124u] = SoTN_rno2.RNO2_BlitChar,
        [2149305812u] = SoTN_rno2.RNO2_EntityRelicOrb,
        [2149308580u] = SoTN_rno2.RNO2_EntityHeartDrop,
        [2149308876u] = SoTN_rno2.RNO2_EntityMessageBox,
        [2149310248u] = SoTN_rno2.RNO2_CheckColliderOffsets,
        [2149310488u] = SoTN_rno2.RNO2_EntityUnkId13,
        [2149310760u] = SoTN_rno2.RNO2_EntityExplosionVariantsSpawner,
        [2149311064u] = SoTN_rno2.RNO2_EntityGreyPuffSpawner,
        [2149311296u] = SoTN_rno2.RNO2_EntityExplosionVariants,
        [2149311536u] = SoTN_rno2.RNO2_EntityGreyPuff,
        [2149311780u] = SoTN_rno2.RNO2_EntityOlroxDrool,
        [2149312340u] = SoTN_rno2.func_801BE754,
        [2149312592u] = SoTN_rno2.RNO2_UnkCollisionFunc4,
        [2149314000u] = SoTN_rno2.RNO2_EntityIntenseExplosion,
        [2149314256u] = SoTN_rno2.RNO2_InitializeUnkEntity,
        [2149314460u] = SoTN_rno2.RNO2_MakeEntityFromId,
        [2149314660u] = SoTN_rno2.RNO2_MakeExplosions,
        [2149314844u] = SoTN_rno2.RNO2_EntityBigRedFireball,
        [2149315316u] = SoTN_rno2.RNO2_UnkRecursivePrimFunc1,
        [2149316820u] = SoTN_rno2.RNO2_UnkRecursivePrimFunc2,
        [2149318612u] = SoTN_rno2.RNO2_ClutLerp,
        [2149319116u] = SoTN_rno2.RNO2_PlaySfxPositional,
        [2149319364u] = SoTN_rno2.RNO2_StageNamePopupDissolver,
        [2149319828u] = SoTN_rno2.RNO2_EntityStageNamePopup,
        [2149323032u] = SoTN_rno2.RNO2_EntitySoulStealOrb,
        [2149323784u] = SoTN_rno2.func_801C1408_rno2,
        [2149323948u] = SoTN_rno2.RNO2_EntityEnemyBlood,
        [2149325148u] = SoTN_rno2.RNO2_EntityRoomForeground,
        [2149325384u] = SoTN_rno2.RNO2_BottomCornerText,
        [2149326200u] = SoTN_rno2.RNO2_EntityCtulhu,
        [2149330800u] = SoTN_rno2.RNO2_EntityCtulhuFireball,
        [2149331356u] = SoTN_rno2.RNO2_EntityCtulhuIceShockwave,
        [2149333176u] = SoTN_rno2.RNO2_EntityCtulhuDeath,
        [2149333412u] = SoTN_rno2.func_801C39A4,
        [2149337440u] = SoTN_rno2.func_801C4960,
        [2149338124u] = SoTN_rno2.func_801C4C0C,
        [2149338792u] = SoTN_rno2.func_801C4EA8,
        [2149339020u] = SoTN_rno2.func_801C4F8C,
        [2149342996u] = SoTN_rno2.RNO2_EntityKarasumanFeatherAttack,
        [2149343372u] = SoTN_rno2.func_801C608C,
        [2149344036u] = SoTN_rno2.RNO2_EntityKarasumanRavenAttack,
        [2149344912u] = SoTN_rno2.RNO2_EntityKarasumanFeather,
        [2149345380u] = SoTN_rno2.func_801C6864_rno2,
        [2149345820u] = SoTN_rno2.RNO2_EntityBloodSplatter,
        [2149347100u] = SoTN_rno2.func_801C6F1C,
        [2149347544u] = SoTN_rno2.RNO2_EntityBloodyZombie,
        [2149349036u] = SoTN_rno2.func_801C76AC,
        [2149349052u] = SoTN_rno2.func_801C76BC,
        [2149349416u] = SoTN_rno2.func_801C7828,
        [2149349496u] = SoTN_rno2.func_801C7878,
        [2149349520u] = SoTN_rno2.RNO2_EntityBloodDrips,
        [2149350044u] = SoTN_rno2.func_801C7A9C_rno2,
        [2149352136u] = SoTN_rno2.RNO2_EntityFlyingZombie1,
        [2149353668u] = SoTN_rno2.func_801C88C4,
        [2149354796u] = SoTN_rno2.RNO2_UpdateBodyDisplay,
        [2149355640u] = SoTN_rno2.func_801C9078,
        [2149356988u] = SoTN_rno2.RNO2_InitPositionLerp,
        [2149357072u] = SoTN_rno2.RNO2_ApplyPositionLerp,
        [2149357216u] = SoTN_rno2.RNO2_AnimateAzaghal,
        [2149357496u] = SoTN_rno2.func_801C97B8,
        [2149362472u] = SoTN_rno2.RNO2_EntityAzaghalSwordHitbox,
        [2149362572u] = SoTN_rno2.func_801CAB8C,
        [2149363996u] = SoTN_rno2.RNO2_EntityMedusaHeadSpawner,
        [2149364456u] = SoTN_rno2.func_801CB2E8,
        [2149364492u] = SoTN_rno2.RNO2_EntityMedusaHeadBlue,
        [2149364976u] = SoTN_rno2.RNO2_UnkPrimHelper,
        [2149365976u] = SoTN_rno2.RNO2_UpdateAnimation,
        [2149366312u] = SoTN_rno2.RNO2_FindFirstUnkPrim,
        [2149366360u] = SoTN_rno2.func_801CBA58_rno2,
        [2149366484u] = SoTN_rno2.RNO2_PrimToggleVisibility,
        [2149366620u] = SoTN_rno2.RNO2_PrimResetNext,
        [2149366844u] = SoTN_rno2.RNO2_UnkPolyFunc2,
        [2149366928u] = SoTN_rno2.func_801CBC90,
        [2149366972u] = SoTN_rno2.RNO2_PrimDecreaseBrightness,
    };
}
