using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_no4;

namespace Recompiled;

/// <summary>
/// Describes the "no4" stage for the runtime: where its image sits on the disc, the memory range it
/// covers once loaded, and the translated routine for each original entry address. The runtime uses
/// it only while this stage is loaded.
/// </summary>
public sealed class No4DispatchTable : IOverlay
{
    /// <summary>
    /// Stage identifier reported to the runtime. It matches the suffix carried by many of the
    /// routine names below.
    /// </summary>
    public string Name      => "no4";
    /// <summary>
    /// Disc sector where this stage's data starts, as a logical block address.
    /// </summary>
    public int LbaStart     => 33967;
    /// <summary>
    /// First address of the memory range this stage occupies. All keys in Functions are absolute
    /// addresses, not offsets from this value, so changing Base alone does not move them.
    /// </summary>
    public uint Base        => 0x80180000;
    /// <summary>
    /// Length of the loaded range in bytes. With Base it gives the first address past the stage:
    /// 0x80180000 + 0x0005F85C = 0x801DF85C. Any new routine address must stay below that.
    /// </summary>
    public uint Size        => 0x0005F85C;
    /// <summary>
    /// Lookup is by exact address, so only the start address of a routine listed here will match.
    /// An address partway into a routine finds no entry. Every key must fall inside
    /// Base..Base+Size. The lowest key is 0x801c0d44 and the highest is 0x801deaac, both below the
    /// end address 0x801DF85C. The entries are the method groups brought into scope by the static
    /// import of SoTN_no4. Each one takes the CPU context and the memory the routine runs against.
    /// The initializer uses indexer assignment, so a repeated address would silently replace the
    /// earlier delegate instead of throwing; each address must therefore appear once. Entries are
    /// kept in ascending address order. Order has no effect on lookup, but it makes gaps and
    /// out-of-range keys easy to spot. The property is built once per instance at construction and
    /// is exposed as read-only.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; }
        = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x801c0d44] = NO4_EntityBackgroundBlock,
        [0x801c0e0c] = NO4_EntityLockCamera,
        [0x801c0fc8] = EntityBreakable_no4,
        [0x801c123c] = func_us_801C123C,
        [0x801c12b0] = func_us_801C12B0,
        [0x801c1408] = func_801C1408_no4,
        [0x801c15f8] = func_us_801C15F8,
        [0x801c1844] = func_us_801C1844,
        [0x801c1c94] = func_us_801C1C94,
        [0x801c1ee4] = func_us_801C1EE4,
        [0x801c21ac] = func_us_801C21AC,
        [0x801c2474] = func_us_801C2474,
        [0x801c2850] = func_us_801C2850,
        [0x801c2b78] = func_us_801C2B78,
        [0x801c2e60] = func_us_801C2E60,
        [0x801c3160] = func_us_801C3160,
        [0x801c34ec] = func_us_801C34EC,
        [0x801c37c8] = func_us_801C37C8,
        [0x801c3a04] = func_us_801C3A04,
        [0x801c3cc4] = func_us_801C3CC4,
        [0x801c3fb0] = func_us_801C3FB0,
        [0x801c4228] = func_us_801C4228,
        [0x801c4520] = EntityWaterBox,
        [0x801c4738] = EntityWaterSpray,
        [0x801c4980] = EntityFloatingIcePlatform,
        [0x801c4bd8] = func_us_801C4BD8,
        [0x801c4d2c] = func_us_801C4D2C,
        [0x801c5020] = func_us_801C5020,
        [0x801c50fc] = RemoveBridgeTiles,
        [0x801c5134] = func_us_801C5134,
        [0x801c5268] = func_us_801C5268,
        [0x801c542c] = func_us_801C542C,
        [0x801c5518] = func_us_801C5518,
        [0x801c5628] = func_us_801C5628,
        [0x801c582c] = func_us_801C582C,
        [0x801c5868] = func_us_801C5868,
        [0x801c58a0] = func_us_801C58A0,
#if false // Left out of the build (see README): needs GenerateBowWave, which nothing defines
        [0x801c59e0] = GenerateBowWave,
#endif
#if false // Left out of the build (see README): needs MoveBoat, which nothing defines
        [0x801c5ad4] = MoveBoat,
#endif
#if false // Left out of the build (see README): needs EntityFerrymanController, itself left out
        [0x801c5c7c] = EntityFerrymanController,
#endif
        [0x801c6cec] = EntityFerryman,
        [0x801c6da8] = EntityBoatElevatorChains,
        [0x801c7204] = func_us_801C7204,
        [0x801c726c] = MoveBoatElevator,
        [0x801c789c] = EntityBoatElevatorController,
        [0x801c7fa4] = EntityFerrymanUnused,
        [0x801c7fac] = LoadFerrymanGateTiles,
        [0x801c801c] = EntityFerrymanGateController,
        [0x801c8248] = func_us_801C8248,
        [0x801c82b8] = func_us_801C82B8,
        [0x801c86f4] = EntityBreakableCrystalFloor,
        [0x801c89f4] = EntityBreakableWall_no4,
        [0x801c8cc4] = EntityBreakableWallDebris_no4,
        [0x801c8e4c] = EntityBat_no4,
        [0x801c8fb0] = func_801C8FB0,
        [0x801c9118] = func_801C9118,
        [0x801c9130] = EntityKillerFish,
        [0x801c9460] = EntityKillerFishDeathPuff,
        [0x801c9538] = CutsceneUnk1_no4,
        [0x801c9568] = SetCutsceneScript_no4,
        [0x801c9708] = CutsceneUnk3_no4,
        [0x801c9764] = CutsceneUnk4_no4,
        [0x801c9800] = DrawCutsceneActorName_no4,
        [0x801c9950] = ScaleCutsceneAvatar_no4,
        [0x801c9a54] = NO4_EntityCutscene,
        [0x801ca5f0] = Random_no4,
#if false // Left out of the build (see README): needs Update_no4, which nothing defines
        [0x801ca620] = Update_no4,
#endif
#if false // Left out of the build (see README): needs UpdateStageEntities_no4, which nothing defines
        [0x801ca91c] = UpdateStageEntities_no4,
#endif
        [0x801caa24] = HitDetection_no4,
        [0x801cbb3c] = EntityDamageDisplay_no4,
        [0x801cc1e0] = CreateEntityFromLayout_no4,
        [0x801cc2a4] = CreateEntityWhenInVerticalRange_no4,
        [0x801cc3bc] = CreateEntityWhenInHorizontalRange_no4,
#if false // Left out of the build (see README): needs FindFirstEntityToTheRight_no4, which nothing defines
        [0x801cc4d4] = FindFirstEntityToTheRight_no4,
#endif
#if false // Left out of the build (see README): needs FindFirstEntityToTheLeft_no4, which nothing defines
        [0x801cc520] = FindFirstEntityToTheLeft_no4,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesToTheRight_no4, which nothing defines
        [0x801cc578] = CreateEntitiesToTheRight_no4,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesToTheLeft_no4, which nothing defines
        [0x801cc674] = CreateEntitiesToTheLeft_no4,
#endif
#if false // Left out of the build (see README): needs FindFirstEntityAbove_no4, which nothing defines
        [0x801cc788] = FindFirstEntityAbove_no4,
#endif
#if false // Left out of the build (see README): needs FindFirstEntityBelow_no4, which nothing defines
        [0x801cc7d4] = FindFirstEntityBelow_no4,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesAbove_no4, which nothing defines
        [0x801cc82c] = CreateEntitiesAbove_no4,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesBelow_no4, which nothing defines
        [0x801cc928] = CreateEntitiesBelow_no4,
#endif
#if false // Left out of the build (see README): needs InitRoomEntities_no4, which nothing defines
        [0x801cca3c] = InitRoomEntities_no4,
#endif
#if false // Left out of the build (see README): needs UpdateRoomPosition_no4, which nothing defines
        [0x801ccbb4] = UpdateRoomPosition_no4,
#endif
        [0x801ccc68] = CreateEntityFromCurrentEntity_no4,
        [0x801cccdc] = CreateEntityFromEntity_no4,
        [0x801ccd58] = EntityIsNearPlayer_no4,
        [0x801ccdd0] = NO4_EntityRedDoor,
        [0x801cda08] = DestroyEntity_no4,
        [0x801cda74] = DestroyEntitiesFromIndex_no4,
        [0x801cdaf0] = PreventEntityFromRespawning_no4,
        [0x801cdb38] = AnimateEntity_no4,
        [0x801cdbf0] = UnkAnimFunc_no4,
        [0x801cdd08] = GetDistanceToPlayerX_no4,
        [0x801cdd44] = GetDistanceToPlayerY_no4,
        [0x801cdd78] = GetSideToPlayer_no4,
        [0x801cddbc] = MoveEntity_no4,
        [0x801cddec] = FallEntity_no4,
        [0x801cde18] = UnkCollisionFunc3_no4,
        [0x801ce090] = UnkCollisionFunc2_no4,
        [0x801ce278] = AllocEntity_no4,
        [0x801ce2d8] = GetSineScaled_no4,
        [0x801ce304] = GetSine_no4,
        [0x801ce320] = SetEntityVelocityFromAngle_no4,
        [0x801ce38c] = Ratan2Shifted_no4,
        [0x801ce3c4] = GetAngleBetweenEntitiesShifted_no4,
        [0x801ce40c] = GetAnglePointToEntityShifted_no4,
        [0x801ce454] = AdjustValueWithinThreshold_no4,
        [0x801ce4ac] = UnkEntityFunc0_no4,
        [0x801ce538] = Ratan2_no4,
        [0x801ce568] = GetAngleBetweenEntities_no4,
        [0x801ce5a0] = GetAnglePointToEntity_no4,
        [0x801ce5e8] = GetNormalizedAngle_no4,
        [0x801ce648] = SetStep_no4,
        [0x801ce668] = SetSubStep_no4,
        [0x801ce684] = EntityExplosionSpawn_no4,
        [0x801ce718] = InitializeEntity_no4,
        [0x801ce814] = EntityDummy_no4,
        [0x801ce83c] = UnkCollisionFunc_no4,
        [0x801ce964] = CheckFieldCollision_no4,
        [0x801ceabc] = GetPlayerCollisionWith_no4,
        [0x801cee00] = ReplaceBreakableWithItemDrop_no4,
        [0x801ceeb8] = PrizeDropFall_no4,
        [0x801cef3c] = PrizeDropFall2_no4,
        [0x801cf098] = CollectHeart_no4,
        [0x801cf118] = CollectGold_no4,
        [0x801cf1f4] = CollectSubweapon_no4,
        [0x801cf30c] = CollectHeartVessel_no4,
        [0x801cf3b0] = CollectLifeVessel_no4,
        [0x801cf400] = CollectDummy_no4,
        [0x801cf428] = EntityPrizeDrop_no4,
#if false // Left out of the build (see README): needs EntityExplosion_no4, which nothing defines
        [0x801cfc9c] = EntityExplosion_no4,
#endif
        [0x801cfd98] = BlinkItem_no4,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_no4, which nothing defines
        [0x801cfe3c] = EntityEquipItemDrop_no4,
#endif
        [0x801d0424] = BlitChar_no4,
        [0x801d06d4] = EntityRelicOrb_no4,
        [0x801d11a4] = EntityHeartDrop_no4,
        [0x801d12cc] = EntityMessageBox_no4,
        [0x801d1828] = CheckColliderOffsets_no4,
        [0x801d1918] = EntityUnkId13_no4,
        [0x801d1a28] = EntityExplosionVariantsSpawner_no4,
        [0x801d1b58] = EntityGreyPuffSpawner_no4,
        [0x801d1c40] = EntityExplosionVariants_no4,
        [0x801d1d30] = EntityGreyPuff_no4,
        [0x801d1e24] = EntityOlroxDrool_no4,
        [0x801d2054] = UnkCollisionFunc5_no4,
        [0x801d2150] = UnkCollisionFunc4_no4,
        [0x801d26d0] = EntityIntenseExplosion_no4,
        [0x801d27d0] = InitializeUnkEntity_no4,
        [0x801d289c] = MakeEntityFromId_no4,
        [0x801d2964] = MakeExplosions_no4,
        [0x801d2a1c] = EntityBigRedFireball_no4,
        [0x801d2bf4] = UnkRecursivePrimFunc1_no4,
#if false // Left out of the build (see README): needs UnkRecursivePrimFunc2_no4, which nothing defines
        [0x801d31d4] = UnkRecursivePrimFunc2_no4,
#endif
        [0x801d38d4] = ClutLerp_no4,
        [0x801d3acc] = PlaySfxPositional_no4,
        [0x801d3bc4] = StageNamePopupDissolver_no4,
#if false // Left out of the build (see README): needs EntityStageNamePopup_no4, which nothing defines
        [0x801d3d94] = EntityStageNamePopup_no4,
#endif
        [0x801d4a18] = EntitySoulStealOrb_no4,
        [0x801d4dac] = EntityEnemyBlood_no4,
        [0x801d525c] = EntityRoomForeground_no4,
        [0x801d5348] = BottomCornerText_no4,
        [0x801d5678] = func_801C4144_no4,
        [0x801d5780] = EntityAlucardWaterEffect_no4,
        [0x801d6300] = EntitySplashWater_no4,
        [0x801d6c0c] = EntitySurfacingWater_no4,
        [0x801d70f8] = EntitySideWaterSplash_no4,
        [0x801d748c] = EntitySmallWaterDrop_no4,
        [0x801d76e8] = EntityWaterDrop_no4,
        [0x801d798c] = EntityToad,
        [0x801d7fac] = FrogJump,
        [0x801d81b4] = EntityFrog,
        [0x801d85a4] = EntityFishheadSpawner,
        [0x801d8654] = EntityFishhead,
        [0x801d8d44] = EntityFishheadFireball,
        [0x801d8df0] = EntityFishheadParticles,
        [0x801d8fe0] = EntityFishheadFireBreath,
        [0x801d93e0] = EntityFishheadDeathParts,
        [0x801d9560] = func_us_801D9560,
        [0x801d95ec] = func_us_801D95EC,
        [0x801d96fc] = EntityFrozenShade,
        [0x801db110] = func_801DB110,
        [0x801db194] = EntityFrozenShadeCrystal,
        [0x801db1e8] = func_us_801DB1E8,
        [0x801db65c] = EntityFrozenShadeIcicle,
        [0x801dbbec] = EntityFrozenShadeIcicleUnk,
        [0x801dbcdc] = func_us_801D37A4_no4,
        [0x801dbe1c] = func_us_801D38E4_no4,
        [0x801dbe50] = func_us_801D3918_no4,
        [0x801dbfac] = EntitySpearGuard_no4,
        [0x801dc378] = func_801DC378,
        [0x801dc804] = func_801DC804,
        [0x801dc824] = EntitySpearGuardBlock_no4,
        [0x801dc944] = EntityThrownSpear_no4,
        [0x801dca9c] = EntityBoneArcher_no4,
        [0x801dd410] = EntityBoneArcherArrow_no4,
        [0x801dd688] = EntitySkeletonApe_no4,
        [0x801ddbbc] = EntitySkeletonApePunch_no4,
        [0x801ddcac] = SkeletonApeBarrelHelper_no4,
#if false // Left out of the build (see README): needs EntitySkeletonApeBarrel_no4, which nothing defines
        [0x801ddce4] = EntitySkeletonApeBarrel_no4,
#endif
#if false // Left out of the build (see README): needs EntityThrownBarrel_no4, which nothing defines
        [0x801de0f0] = EntityThrownBarrel_no4,
#endif
        [0x801de2e0] = UnkPrimHelper_no4,
        [0x801de6c8] = UpdateAnimation_no4,
        [0x801de818] = FindFirstUnkPrim_no4,
        [0x801de848] = FindFirstUnkPrim2_no4,
        [0x801de8c4] = PrimToggleVisibility_no4,
        [0x801de94c] = PrimResetNext_no4,
        [0x801dea2c] = UnkPolyFunc2_no4,
        [0x801dea80] = UnkPolyFunc0_no4,
        [0x801deaac] = PrimDecreaseBrightness_no4,
    };
}
