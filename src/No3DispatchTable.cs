using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled.SoTN_no3;

namespace Recompiled
{
    /// <summary>
    /// This registers a single overlay with the runtime through IOverlay. It holds no changing
    /// state: the location properties are constants, and Functions is fixed when the object is
    /// constructed.
    /// </summary>
    public sealed class No3DispatchTable : IOverlay
    {
        /// <summary>
        /// This identifies the overlay to the runtime. Like the other location properties it is an
        /// expression body, so it returns the same constant on every call.
        /// </summary>
        public string Name => "no3";
        /// <summary>
        /// This is the disc sector where the overlay's data starts, counted in logical blocks. It
        /// is a fixed value and is not derived from Base or Size, so moving the overlay on disc
        /// means changing only this number.
        /// </summary>
        public int LbaStart => 33615;
        /// <summary>
        /// This is the load address of the overlay, and every key in Functions is read against it.
        /// The value is above int.MaxValue, so it has to be a uint, the same type as the keys of
        /// Functions.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Size is in bytes, so the overlay covers 0x80180000 up to but not including 0x801D7E18
        /// (0x80180000 + 0x57E18). Shrinking it moves that upper bound, and the highest address in
        /// Functions must stay below it.
        /// </summary>
        public uint Size => 0x57E18u;
        /// <summary>
        /// Keys are entry addresses in the game's address space. A Dictionary lookup matches only
        /// an exact key, so an address inside a function's body finds no handler here. Every key
        /// lies between Base and Base + Size. The lowest key, 0x801B77D4, is above 0x80180000, and
        /// the highest, 0x801D704C, is below the end at 0x801D7E18. A new entry must stay inside
        /// that range. The initializer assigns through the indexer, so a repeated address does not
        /// throw; the later handler silently replaces the earlier one. The entries are listed in
        /// ascending address order only for reading. A Dictionary keeps no order, so where an entry
        /// sits in the list has no effect on which handler is found. The table is built once, when
        /// the instance is created, and is not rebuilt on each access. Every handler has the same
        /// signature and receives the CPU context and the memory it acts on.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x801B77D4] = NO3_EntityBackgroundBlock,
            [0x801B78A8] = NO3_EntityLockCamera,
            [0x801B7A64] = EntityBreakable_no3,
            [0x801B7B98] = EntityUnkId16_no3,
            [0x801B7C4C] = EntityBackgroundLightning_no3,
            [0x801B8254] = EntityShuttingWindow_no3,
            [0x801B8564] = EntityCastleDoor_no3,
            [0x801B8A74] = EntityBackgroundBushes_no3,
            [0x801B8ED0] = EntityBackgroundTrees_no3,
            [0x801B9198] = EntityTransparentWater_no3,
            [0x801B94F0] = DoorCascadePhysics_no3,
            [0x801B9650] = EntityCavernDoorLever_no3,
            [0x801B97D0] = EntityCavernDoorPlatform_no3,
            [0x801B989C] = EntityCavernDoor_no3,
            [0x801B9C44] = UpdateWeightChains_no3,
            [0x801B9CE8] = EntityWeightsSwitch_no3,
            [0x801B9E10] = EntityPathBlockSmallWeight_no3,
            [0x801BA0A0] = EntityPathBlockTallWeight_no3,
            [0x801BA348] = EntityTrapDoor_no3,
            [0x801BA4C0] = EntityMermanRockLeftSide_no3,
            [0x801BA868] = EntityMermanRockRightSide_no3,
            [0x801BABE8] = EntityJewelSwordDoor_no3,
            [0x801BAD6C] = EntityFallingRock2_no3,
            [0x801BAEF0] = EntityStairwayPiece_no3,
            [0x801BB3BC] = EntityFallingRock_no3,
            [0x801BB548] = SkySwirlHelper,
            [0x801BBB8C] = EntityDeathSkySwirl,
            [0x801BBDC0] = EntityLightningThunder_no3,
            [0x801BBE70] = EntityLightningCloud_no3,
            [0x801BBF38] = EntityHeartRoomSwitch_no3,
            [0x801BC05C] = EntityHeartRoomGoldDoor_no3,
            [0x801BC3FC] = EntityTilemapShufflerUnused_no3,
#if false // Left out of the build (see README): needs EntityPushAlucard, which nothing defines
            [0x801BC4EC] = EntityPushAlucard,
#endif
#if false // Left out of the build (see README): needs EntityCastleDoorTransition, which nothing defines
            [0x801BC780] = EntityCastleDoorTransition,
#endif
#if false // Left out of the build (see README): needs EntityForegroundTree, which nothing defines
            [0x801BC93C] = EntityForegroundTree,
#endif
#if false // Left out of the build (see README): needs EntityFoliageMaker, which nothing defines
            [0x801BCC4C] = EntityFoliageMaker,
#endif
            [0x801BCE08] = EntityBackgroundPineTrees,
            [0x801BD564] = EntityDistantTreeMaker,
            [0x801BD71C] = EntityCastleBridge,
            [0x801BDEB0] = EntityDistantBackgroundTrees,
            [0x801BE080] = EntityBackgroundCastleWall,
            [0x801BE134] = EntityFlyingOwlAndLeaves,
            [0x801BE444] = EntityFallingLeaf,
            [0x801BE544] = CutsceneUnk1_no3,
#if false // Left out of the build (see README): needs SetCutsceneScript_no3, itself left out
            [0x801BE598] = SetCutsceneScript_no3,
#endif
#if false // Left out of the build (see README): needs CutsceneUnk3_no3, which nothing defines
            [0x801BE75C] = CutsceneUnk3_no3,
#endif
#if false // Left out of the build (see README): needs CutsceneUnk4_no3, which nothing defines
            [0x801BE7BC] = CutsceneUnk4_no3,
#endif
#if false // Left out of the build (see README): needs DrawCutsceneActorName_no3, which nothing defines
            [0x801BE870] = DrawCutsceneActorName_no3,
#endif
#if false // Left out of the build (see README): needs SetCutsceneEnd_no3, which nothing defines
            [0x801BE9F4] = SetCutsceneEnd_no3,
#endif
#if false // Left out of the build (see README): needs CutsceneRun_no3, which nothing defines
            [0x801BEA20] = CutsceneRun_no3,
#endif
#if false // Left out of the build (see README): needs CutsceneSkip_no3, which nothing defines
            [0x801BECCC] = CutsceneSkip_no3,
#endif
#if false // Left out of the build (see README): needs ScaleCutsceneAvatar_no3, which nothing defines
            [0x801BEDAC] = ScaleCutsceneAvatar_no3,
#endif
#if false // Left out of the build (see README): needs NO3_EntityCutscene, which nothing defines
            [0x801BEEB0] = NO3_EntityCutscene,
#endif
            [0x801BFF00] = EntityDeathCutsceneManager,
            [0x801C033C] = EntityDeathStolenItem,
            [0x801C083C] = EntityDeath,
            [0x801C11A4] = EntityDeathScythe,
            [0x801C12E8] = EntityDeathScytheShadow,
            [0x801C13F8] = CreateExplosionPuff_no3,
            [0x801C1408] = func_801C1408_no3,
            [0x801C14B8] = EntityExplosionPuffOpaque_no3,
            [0x801C184C] = Random_no3,
            [0x801C187C] = Update_no3,
            [0x801C1B78] = UpdateStageEntities_no3,
            [0x801C1C80] = HitDetection_no3,
            [0x801C2D98] = EntityDamageDisplay_no3,
            [0x801C343C] = CreateEntityFromLayout_no3,
            [0x801C3500] = CreateEntityWhenInVerticalRange_no3,
            [0x801C3618] = CreateEntityWhenInHorizontalRange_no3,
#if false // Left out of the build (see README): needs FindFirstEntityToTheRight_no3, which nothing defines
            [0x801C3730] = FindFirstEntityToTheRight_no3,
#endif
#if false // Left out of the build (see README): needs FindFirstEntityToTheLeft_no3, which nothing defines
            [0x801C377C] = FindFirstEntityToTheLeft_no3,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesToTheRight_no3, which nothing defines
            [0x801C37D4] = CreateEntitiesToTheRight_no3,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesToTheLeft_no3, which nothing defines
            [0x801C38D0] = CreateEntitiesToTheLeft_no3,
#endif
#if false // Left out of the build (see README): needs FindFirstEntityAbove_no3, which nothing defines
            [0x801C39E4] = FindFirstEntityAbove_no3,
#endif
#if false // Left out of the build (see README): needs FindFirstEntityBelow_no3, which nothing defines
            [0x801C3A30] = FindFirstEntityBelow_no3,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesAbove_no3, which nothing defines
            [0x801C3A88] = CreateEntitiesAbove_no3,
#endif
#if false // Left out of the build (see README): needs CreateEntitiesBelow_no3, which nothing defines
            [0x801C3B84] = CreateEntitiesBelow_no3,
#endif
#if false // Left out of the build (see README): needs InitRoomEntities_no3, which nothing defines
            [0x801C3C98] = InitRoomEntities_no3,
#endif
#if false // Left out of the build (see README): needs UpdateRoomPosition_no3, which nothing defines
            [0x801C3E10] = UpdateRoomPosition_no3,
#endif
            [0x801C3EC4] = CreateEntityFromCurrentEntity_no3,
            [0x801C3F38] = CreateEntityFromEntity_no3,
            [0x801C3FB4] = EntityIsNearPlayer_no3,
            [0x801C402C] = NO3_EntityRedDoor,
            [0x801C4C64] = DestroyEntity_no3,
            [0x801C4CD0] = DestroyEntitiesFromIndex_no3,
            [0x801C4D4C] = PreventEntityFromRespawning_no3,
            [0x801C4D94] = AnimateEntity_no3,
            [0x801C4E4C] = UnkAnimFunc_no3,
            [0x801C4F64] = GetDistanceToPlayerX_no3,
            [0x801C4FA0] = GetDistanceToPlayerY_no3,
            [0x801C4FD4] = GetSideToPlayer_no3,
            [0x801C5018] = MoveEntity_no3,
            [0x801C5048] = FallEntity_no3,
            [0x801C5074] = UnkCollisionFunc3_no3,
            [0x801C52EC] = UnkCollisionFunc2_no3,
            [0x801C54D4] = AllocEntity_no3,
            [0x801C5534] = GetSineScaled_no3,
            [0x801C5560] = GetSine_no3,
            [0x801C557C] = SetEntityVelocityFromAngle_no3,
            [0x801C55E8] = Ratan2Shifted_no3,
            [0x801C5620] = GetAngleBetweenEntitiesShifted_no3,
            [0x801C5668] = GetAnglePointToEntityShifted_no3,
            [0x801C56B0] = AdjustValueWithinThreshold_no3,
            [0x801C5708] = UnkEntityFunc0_no3,
            [0x801C5794] = Ratan2_no3,
            [0x801C57C4] = GetAngleBetweenEntities_no3,
            [0x801C57FC] = GetAnglePointToEntity_no3,
            [0x801C5844] = GetNormalizedAngle_no3,
            [0x801C58A4] = SetStep_no3,
            [0x801C58C4] = SetSubStep_no3,
            [0x801C58E0] = EntityExplosionSpawn_no3,
            [0x801C5974] = InitializeEntity_no3,
            [0x801C5A70] = EntityDummy_no3,
            [0x801C5A98] = UnkCollisionFunc_no3,
            [0x801C5BC0] = CheckFieldCollision_no3,
            [0x801C5D18] = GetPlayerCollisionWith_no3,
            [0x801C605C] = ReplaceBreakableWithItemDrop_no3,
            [0x801C6114] = PrizeDropFall_no3,
            [0x801C6198] = PrizeDropFall2_no3,
            [0x801C62F4] = CollectHeart_no3,
            [0x801C6374] = CollectGold_no3,
            [0x801C6450] = CollectSubweapon_no3,
            [0x801C6568] = CollectHeartVessel_no3,
            [0x801C660C] = CollectLifeVessel_no3,
            [0x801C665C] = CollectDummy_no3,
            [0x801C6684] = EntityPrizeDrop_no3,
            [0x801C6EF8] = EntityExplosion_no3,
            [0x801C6FF4] = BlinkItem_no3,
            [0x801C7098] = EntityEquipItemDrop_no3,
            [0x801C7680] = BlitChar_no3,
            [0x801C7930] = EntityRelicOrb_no3,
            [0x801C8400] = EntityHeartDrop_no3,
            [0x801C8528] = EntityMessageBox_no3,
            [0x801C8A84] = CheckColliderOffsets_no3,
            [0x801C8B74] = EntityUnkId13_no3,
            [0x801C8C84] = EntityExplosionVariantsSpawner_no3,
            [0x801C8DB4] = EntityGreyPuffSpawner_no3,
            [0x801C8E9C] = EntityExplosionVariants_no3,
            [0x801C8F8C] = EntityGreyPuff_no3,
            [0x801C9080] = EntityOlroxDrool_no3,
            [0x801C92B0] = UnkCollisionFunc5_no3,
            [0x801C93AC] = UnkCollisionFunc4_no3,
            [0x801C992C] = EntityIntenseExplosion_no3,
            [0x801C9A2C] = InitializeUnkEntity_no3,
            [0x801C9AF8] = MakeEntityFromId_no3,
            [0x801C9BC0] = MakeExplosions_no3,
            [0x801C9C78] = EntityBigRedFireball_no3,
            [0x801C9E50] = UnkRecursivePrimFunc1_no3,
            [0x801CA430] = UnkRecursivePrimFunc2_no3,
            [0x801CAB30] = ClutLerp_no3,
            [0x801CAD28] = PlaySfxPositional_no3,
            [0x801CAE20] = StageNamePopupDissolver_no3,
            [0x801CAFF0] = EntityStageNamePopup_no3,
            [0x801CBC74] = EntitySoulStealOrb_no3,
            [0x801CC008] = EntityEnemyBlood_no3,
            [0x801CC4B8] = EntityRoomForeground_no3,
            [0x801CC5A4] = func_801CC5A4,
            [0x801CC6F8] = func_801CC6F8,
            [0x801CC820] = func_801CC820,
            [0x801CC90C] = func_801CC90C,
            [0x801CC974] = EntityFireWarg,
            [0x801CCC84] = func_801CCC84,
            [0x801CDCB4] = func_801CDCB4,
            [0x801CDD80] = EntityUnkId30,
            [0x801CDF10] = EntityUnkId31,
            [0x801CE2F4] = EntityExplosion3,
            [0x801CE740] = func_801CE740,
            [0x801CE98C] = EntityFireWargWaveAttack,
            [0x801CED60] = EntityUnkId2F,
            [0x801CEF88] = EntityFireWargDeathBeams,
            [0x801CF438] = func_801CF438,
            [0x801CF58C] = func_801CF58C,
            [0x801CF5E0] = func_801CF5E0_no3,
            [0x801CF6D8] = func_801CF6D8,
            [0x801CF740] = EntityWarg,
            [0x801D04A4] = EntityUnkId4B,
            [0x801D0624] = EntityWargExplosionPuffTransparent,
            [0x801D06FC] = BottomCornerText_no3,
            [0x801D0A2C] = func_801C4144_no3,
            [0x801D0B34] = EntityAlucardWaterEffect_no3,
#if false // Left out of the build (see README): needs EntitySplashWater_no3, which nothing defines
            [0x801D16B4] = EntitySplashWater_no3,
#endif
            [0x801D1FC0] = EntitySurfacingWater_no3,
            [0x801D24AC] = EntitySideWaterSplash_no3,
            [0x801D2840] = EntitySmallWaterDrop_no3,
            [0x801D2A9C] = EntityWaterDrop_no3,
            [0x801D2D40] = CheckMermanEnteringWater_no3,
            [0x801D2E4C] = EntityMerman2_no3,
            [0x801D3F38] = EntityMermanFireSpit_no3,
            [0x801D4168] = EntityMediumWaterSplash_no3,
            [0x801D423C] = EntityMermanWaterSplash_no3,
            [0x801D4668] = EntityMerman2JumpAir_no3,
            [0x801D4700] = EntityHighWaterSplash_no3,
            [0x801D48F8] = EntityDeadMerman_no3,
            [0x801D49C4] = EntityMermanSpawner_no3,
#if false // Left out of the build (see README): needs EntityMerman_no3, which nothing defines
            [0x801D4B20] = EntityMerman_no3,
#endif
            [0x801D4F58] = func_801D4F58,
            [0x801D4F64] = func_801D4F64,
            [0x801D50B8] = func_801D50B8,
            [0x801D53AC] = func_801D53AC,
            [0x801D56B8] = func_801D56B8,
            [0x801D56C0] = func_801D56C0,
            [0x801D56D8] = EntityMermanFireball_no3,
            [0x801D583C] = EntityMermanJumpAir_no3,
            [0x801D58D4] = EntityMermanExplosion_no3,
            [0x801D59D0] = BoneScimitarAttackCheck_no3,
#if false // Left out of the build (see README): needs EntityBoneScimitar_no3, itself left out
            [0x801D5AAC] = EntityBoneScimitar_no3,
#endif
            [0x801D615C] = EntityBoneScimitarParts_no3,
            [0x801D6264] = EntityBat_no3,
            [0x801D64B0] = EntityZombie_no3,
            [0x801D66F0] = func_801D66F0,
            [0x801D66F8] = func_801D66F8,
            [0x801D6710] = EntityZombieSpawner_no3,
            [0x801D6880] = UnkPrimHelper_no3,
            [0x801D6C68] = UpdateAnimation_no3,
            [0x801D6DB8] = FindFirstUnkPrim_no3,
            [0x801D6DE8] = FindFirstUnkPrim2_no3,
            [0x801D6E64] = PrimToggleVisibility_no3,
            [0x801D6EEC] = PrimResetNext_no3,
            [0x801D6FCC] = UnkPolyFunc2_no3,
            [0x801D7020] = UnkPolyFunc0_no3,
            [0x801D704C] = PrimDecreaseBrightness_no3,
        };
    }
}
