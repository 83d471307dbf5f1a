using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Describes one loadable module: where it sits on the disc, the address range it occupies once
    /// loaded, and which translated routine stands in for each routine entry address in that range.
    /// Every value here is fixed, so each instance describes the same module.
    /// </summary>
    public sealed class Np3DispatchTable : IOverlay
    {
        /// <summary>
        /// Short identifier for this module, used exactly as written here.
        /// </summary>
        public string Name => "np3";
        /// <summary>
        /// Logical block address of the module's first sector on the disc, taken as given.
        /// </summary>
        public int LbaStart => 37429;
        /// <summary>
        /// First address the module occupies in the console's address space. All keys in Functions
        /// are absolute addresses, not offsets from this value, so they only hold while Base stays
        /// the same. Changing Base without rewriting every key would leave the keys pointing at the
        /// wrong places.
        /// </summary>
        public uint Base => 0x80180000;
        /// <summary>
        /// Length of the loaded module in bytes (0x53434 = 340,020). The range therefore ends just
        /// before 0x80180000 + 0x53434 = 0x801D3434. The highest key, 0x801D2704, lies inside that
        /// bound, and any entry added later must also stay below it.
        /// </summary>
        public uint Size => 0x53434;

        /// <summary>
        /// Maps each routine's entry address in the module to the translated routine that runs in
        /// its place. Every key must be a start address inside [Base, Base + Size); the shown keys
        /// run from 0x801B246C (offset 0x3246C) to 0x801D2704 (offset 0x52704), both below Size.
        /// Dictionary lookup matches exact keys only, so an address inside a routine's body finds
        /// no entry. The indexer form of this initializer never throws on a repeated key: a second
        /// entry for the same address silently replaces the first. Keeping the entries in ascending
        /// address order makes such repeats easy to spot. Each method group must match
        /// Action&lt;CpuContext, IMemory&gt; or the file will not compile. The table is built once,
        /// when the instance is created, and is exposed only through the read-only interface.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x801B246C] = SoTN_np3.NP3_EntityBackgroundBlock,
            [0x801B2540] = SoTN_np3.NP3_EntityLockCamera,
            [0x801B26FC] = SoTN_np3.EntityBreakable_np3,
            [0x801B2830] = SoTN_np3.EntityUnkId16_np3,
            [0x801B28E4] = SoTN_np3.EntityBackgroundLightning_np3,
            [0x801B2C20] = SoTN_np3.EntityShuttingWindow_np3,
            [0x801B2F30] = SoTN_np3.EntityCastleDoor_np3,
            [0x801B32A8] = SoTN_np3.EntityBackgroundBushes_np3,
            [0x801B3704] = SoTN_np3.EntityBackgroundTrees_np3,
            [0x801B39CC] = SoTN_np3.EntityTransparentWater_np3,
            [0x801B3D24] = SoTN_np3.DoorCascadePhysics_np3,
            [0x801B3E84] = SoTN_np3.EntityCavernDoorLever_np3,
            [0x801B4004] = SoTN_np3.EntityCavernDoorPlatform_np3,
            [0x801B40F8] = SoTN_np3.EntityCavernDoor_np3,
            [0x801B44B4] = SoTN_np3.UpdateWeightChains_np3,
            [0x801B4558] = SoTN_np3.EntityWeightsSwitch_np3,
            [0x801B4680] = SoTN_np3.EntityPathBlockSmallWeight_np3,
            [0x801B4940] = SoTN_np3.EntityPathBlockTallWeight_np3,
            [0x801B4BE8] = SoTN_np3.EntityTrapDoor_np3,
            [0x801B4D60] = SoTN_np3.EntityMermanRockLeftSide_np3,
            [0x801B5108] = SoTN_np3.EntityMermanRockRightSide_np3,
            [0x801B5488] = SoTN_np3.EntityJewelSwordDoor_np3,
            [0x801B560C] = SoTN_np3.EntityFallingRock2_np3,
#if false // Left out of the build (see README): needs EntityStairwayPiece_np3, itself left out
            [0x801B5790] = SoTN_np3.EntityStairwayPiece_np3,
#endif
            [0x801B5C5C] = SoTN_np3.EntityFallingRock_np3,
            [0x801B5DE8] = SoTN_np3.EntityLightningThunder_np3,
            [0x801B5E98] = SoTN_np3.EntityLightningCloud_np3,
            [0x801B5F60] = SoTN_np3.EntityHeartRoomSwitch_np3,
            [0x801B6084] = SoTN_np3.EntityHeartRoomGoldDoor_np3,
            [0x801B644C] = SoTN_np3.EntityTilemapShufflerUnused_np3,
            [0x801B653C] = SoTN_np3.CreateExplosionPuff_np3,
            [0x801B65FC] = SoTN_np3.EntityExplosionPuffOpaque_np3,
            [0x801B6990] = SoTN_np3.EntitySlogra_np3,
            [0x801B75EC] = SoTN_np3.EntitySlograSpear_np3,
            [0x801B7798] = SoTN_np3.EntitySlograSpearProjectile_np3,
#if false // Left out of the build (see README): needs EntityGaibon_np3, which nothing defines
            [0x801B78BC] = SoTN_np3.EntityGaibon_np3,
#endif
            [0x801B8CC0] = SoTN_np3.EntityGaibonLeg_np3,
            [0x801B8D84] = SoTN_np3.EntitySmallGaibonProjectile_np3,
            [0x801B8E94] = SoTN_np3.EntityLargeGaibonProjectile_np3,
            [0x801B90BC] = SoTN_np3.Random_np3,
            [0x801B90EC] = SoTN_np3.Update_np3,
            [0x801B93E8] = SoTN_np3.UpdateStageEntities_np3,
#if false // Left out of the build (see README): needs HitDetection_np3, itself left out
            [0x801B94F0] = SoTN_np3.HitDetection_np3,
#endif
            [0x801BA608] = SoTN_np3.EntityDamageDisplay_np3,
            [0x801BACAC] = SoTN_np3.CreateEntityFromLayout_np3,
            [0x801BAD70] = SoTN_np3.CreateEntityWhenInVerticalRange_np3,
            [0x801BAE88] = SoTN_np3.CreateEntityWhenInHorizontalRange_np3,
            [0x801BAFA0] = SoTN_np3.FindFirstEntityToTheRight_np3,
            [0x801BAFEC] = SoTN_np3.FindFirstEntityToTheLeft_np3,
            [0x801BB044] = SoTN_np3.CreateEntitiesToTheRight_np3,
            [0x801BB140] = SoTN_np3.CreateEntitiesToTheLeft_np3,
            [0x801BB254] = SoTN_np3.FindFirstEntityAbove_np3,
            [0x801BB2A0] = SoTN_np3.FindFirstEntityBelow_np3,
            [0x801BB2F8] = SoTN_np3.CreateEntitiesAbove_np3,
            [0x801BB3F4] = SoTN_np3.CreateEntitiesBelow_np3,
            [0x801BB508] = SoTN_np3.InitRoomEntities_np3,
            [0x801BB680] = SoTN_np3.UpdateRoomPosition_np3,
            [0x801BB734] = SoTN_np3.CreateEntityFromCurrentEntity_np3,
            [0x801BB7A8] = SoTN_np3.CreateEntityFromEntity_np3,
            [0x801BB824] = SoTN_np3.EntityIsNearPlayer_np3,
            [0x801BB89C] = SoTN_np3.NP3_EntityRedDoor,
            [0x801BC4D4] = SoTN_np3.DestroyEntity_np3,
            [0x801BC540] = SoTN_np3.DestroyEntitiesFromIndex_np3,
            [0x801BC5BC] = SoTN_np3.PreventEntityFromRespawning_np3,
            [0x801BC604] = SoTN_np3.AnimateEntity_np3,
            [0x801BC6BC] = SoTN_np3.UnkAnimFunc_np3,
            [0x801BC7D4] = SoTN_np3.GetDistanceToPlayerX_np3,
            [0x801BC810] = SoTN_np3.GetDistanceToPlayerY_np3,
            [0x801BC844] = SoTN_np3.GetSideToPlayer_np3,
            [0x801BC888] = SoTN_np3.MoveEntity_np3,
            [0x801BC8B8] = SoTN_np3.FallEntity_np3,
            [0x801BC8E4] = SoTN_np3.UnkCollisionFunc3_np3,
            [0x801BCB5C] = SoTN_np3.UnkCollisionFunc2_np3,
            [0x801BCD44] = SoTN_np3.AllocEntity_np3,
            [0x801BCDA4] = SoTN_np3.GetSineScaled_np3,
            [0x801BCDD0] = SoTN_np3.GetSine_np3,
            [0x801BCDEC] = SoTN_np3.SetEntityVelocityFromAngle_np3,
            [0x801BCE58] = SoTN_np3.Ratan2Shifted_np3,
            [0x801BCE90] = SoTN_np3.GetAngleBetweenEntitiesShifted_np3,
            [0x801BCED8] = SoTN_np3.GetAnglePointToEntityShifted_np3,
            [0x801BCF20] = SoTN_np3.AdjustValueWithinThreshold_np3,
            [0x801BCF78] = SoTN_np3.UnkEntityFunc0_np3,
            [0x801BD004] = SoTN_np3.Ratan2_np3,
            [0x801BD034] = SoTN_np3.GetAngleBetweenEntities_np3,
            [0x801BD06C] = SoTN_np3.GetAnglePointToEntity_np3,
            [0x801BD0B4] = SoTN_np3.GetNormalizedAngle_np3,
            [0x801BD114] = SoTN_np3.SetStep_np3,
            [0x801BD134] = SoTN_np3.SetSubStep_np3,
            [0x801BD150] = SoTN_np3.EntityExplosionSpawn_np3,
            [0x801BD1E4] = SoTN_np3.InitializeEntity_np3,
            [0x801BD2E0] = SoTN_np3.EntityDummy_np3,
            [0x801BD308] = SoTN_np3.UnkCollisionFunc_np3,
            [0x801BD430] = SoTN_np3.CheckFieldCollision_np3,
            [0x801BD588] = SoTN_np3.GetPlayerCollisionWith_np3,
            [0x801BD8CC] = SoTN_np3.ReplaceBreakableWithItemDrop_np3,
            [0x801BD984] = SoTN_np3.PrizeDropFall_np3,
            [0x801BDA08] = SoTN_np3.PrizeDropFall2_np3,
            [0x801BDB64] = SoTN_np3.CollectHeart_np3,
            [0x801BDBE4] = SoTN_np3.CollectGold_np3,
#if false // Left out of the build (see README): needs CollectSubweapon_np3, which nothing defines
            [0x801BDCC0] = SoTN_np3.CollectSubweapon_np3,
#endif
            [0x801BDDD8] = SoTN_np3.CollectHeartVessel_np3,
            [0x801BDE7C] = SoTN_np3.CollectLifeVessel_np3,
            [0x801BDECC] = SoTN_np3.CollectDummy_np3,
#if false // Left out of the build (see README): needs EntityPrizeDrop_np3, itself left out
            [0x801BDEF4] = SoTN_np3.EntityPrizeDrop_np3,
#endif
#if false // Left out of the build (see README): needs EntityExplosion_np3, which nothing defines
            [0x801BE768] = SoTN_np3.EntityExplosion_np3,
#endif
            [0x801BE864] = SoTN_np3.BlinkItem_np3,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_np3, which nothing defines
            [0x801BE908] = SoTN_np3.EntityEquipItemDrop_np3,
#endif
            [0x801BEEF0] = SoTN_np3.BlitChar_np3,
            [0x801BF1A0] = SoTN_np3.EntityRelicOrb_np3,
            [0x801BFC70] = SoTN_np3.EntityHeartDrop_np3,
            [0x801BFD98] = SoTN_np3.EntityMessageBox_np3,
            [0x801C02F4] = SoTN_np3.CheckColliderOffsets_np3,
            [0x801C03E4] = SoTN_np3.EntityUnkId13_np3,
            [0x801C04F4] = SoTN_np3.EntityExplosionVariantsSpawner_np3,
            [0x801C0624] = SoTN_np3.EntityGreyPuffSpawner_np3,
            [0x801C070C] = SoTN_np3.EntityExplosionVariants_np3,
            [0x801C07FC] = SoTN_np3.EntityGreyPuff_np3,
            [0x801C08F0] = SoTN_np3.EntityOlroxDrool_np3,
            [0x801C0B20] = SoTN_np3.UnkCollisionFunc5_np3,
            [0x801C0C1C] = SoTN_np3.UnkCollisionFunc4_np3,
            [0x801C119C] = SoTN_np3.EntityIntenseExplosion_np3,
            [0x801C129C] = SoTN_np3.InitializeUnkEntity_np3,
            [0x801C1368] = SoTN_np3.MakeEntityFromId_np3,
            [0x801C1408] = SoTN_np3.func_801C1408_np3,
            [0x801C1430] = SoTN_np3.MakeExplosions_np3,
            [0x801C14E8] = SoTN_np3.EntityBigRedFireball_np3,
            [0x801C16C0] = SoTN_np3.UnkRecursivePrimFunc1_np3,
            [0x801C1CA0] = SoTN_np3.UnkRecursivePrimFunc2_np3,
            [0x801C23A0] = SoTN_np3.ClutLerp_np3,
            [0x801C2598] = SoTN_np3.PlaySfxPositional_np3,
            [0x801C2690] = SoTN_np3.StageNamePopupDissolver_np3,
            [0x801C2860] = SoTN_np3.EntityStageNamePopup_np3,
#if false // Left out of the build (see README): needs EntitySoulStealOrb_np3, which nothing defines
            [0x801C34E4] = SoTN_np3.EntitySoulStealOrb_np3,
#endif
#if false // Left out of the build (see README): needs EntityEnemyBlood_np3, which nothing defines
            [0x801C3878] = SoTN_np3.EntityEnemyBlood_np3,
#endif
#if false // Left out of the build (see README): needs EntityRoomForeground_np3, which nothing defines
            [0x801C3D28] = SoTN_np3.EntityRoomForeground_np3,
#endif
            [0x801C3E14] = SoTN_np3.BottomCornerText_np3,
            [0x801C4144] = SoTN_np3.func_801C4144_np3,
            [0x801C424C] = SoTN_np3.EntityAlucardWaterEffect_np3,
            [0x801C4DCC] = SoTN_np3.EntitySplashWater_np3,
#if false // Left out of the build (see README): needs EntitySurfacingWater_np3, which nothing defines
            [0x801C56D8] = SoTN_np3.EntitySurfacingWater_np3,
#endif
#if false // Left out of the build (see README): needs EntitySideWaterSplash_np3, which nothing defines
            [0x801C5BC4] = SoTN_np3.EntitySideWaterSplash_np3,
#endif
            [0x801C5F58] = SoTN_np3.EntitySmallWaterDrop_np3,
            [0x801C61B4] = SoTN_np3.EntityWaterDrop_np3,
            [0x801C6458] = SoTN_np3.CheckMermanEnteringWater_np3,
#if false // Left out of the build (see README): needs EntityMerman2_np3, itself left out
            [0x801C6564] = SoTN_np3.EntityMerman2_np3,
#endif
#if false // Left out of the build (see README): needs EntityMermanFireSpit_np3, itself left out
            [0x801C7650] = SoTN_np3.EntityMermanFireSpit_np3,
#endif
            [0x801C7880] = SoTN_np3.EntityMediumWaterSplash_np3,
            [0x801C7954] = SoTN_np3.EntityMermanWaterSplash_np3,
            [0x801C7D80] = SoTN_np3.EntityMerman2JumpAir_np3,
            [0x801C7E18] = SoTN_np3.EntityHighWaterSplash_np3,
            [0x801C8010] = SoTN_np3.EntityDeadMerman_np3,
            [0x801C80DC] = SoTN_np3.EntityMermanSpawner_np3,
            [0x801C8238] = SoTN_np3.EntityMerman_np3,
            [0x801C8670] = SoTN_np3.func_801C8670,
            [0x801C867C] = SoTN_np3.func_801C867C,
            [0x801C87D0] = SoTN_np3.func_801C87D0,
            [0x801C8AC4] = SoTN_np3.func_801C8AC4,
            [0x801C8DD0] = SoTN_np3.func_801C8DD0,
            [0x801C8DD8] = SoTN_np3.func_801C8DD8,
            [0x801C8DF0] = SoTN_np3.EntityMermanFireball_np3,
            [0x801C8F54] = SoTN_np3.EntityMermanJumpAir_np3,
            [0x801C8FEC] = SoTN_np3.EntityMermanExplosion_np3,
            [0x801C90E8] = SoTN_np3.BoneScimitarAttackCheck_np3,
            [0x801C91C4] = SoTN_np3.EntityBoneScimitar_np3,
            [0x801C9874] = SoTN_np3.EntityBoneScimitarParts_np3,
            [0x801C997C] = SoTN_np3.EntityBat_np3,
#if false // Left out of the build (see README): needs EntityZombie_np3, itself left out
            [0x801C9BC8] = SoTN_np3.EntityZombie_np3,
#endif
            [0x801C9E08] = SoTN_np3.func_801C9E08,
            [0x801C9E10] = SoTN_np3.func_801C9E10,
#if false // Left out of the build (see README): needs EntityZombieSpawner_np3, which nothing defines
            [0x801C9E28] = SoTN_np3.EntityZombieSpawner_np3,
#endif
#if false // Left out of the build (see README): needs EntityBloodSplatter_np3, which nothing defines
            [0x801C9F98] = SoTN_np3.EntityBloodSplatter_np3,
#endif
#if false // Left out of the build (see README): needs func_801C53AC_np3, which nothing defines
            [0x801CA498] = SoTN_np3.func_801C53AC_np3,
#endif
#if false // Left out of the build (see README): needs EntityBloodyZombie_np3, itself left out
            [0x801CA654] = SoTN_np3.EntityBloodyZombie_np3,
#endif
            [0x801CA9E4] = SoTN_np3.func_801CA9E4,
#if false // Left out of the build (see README): needs func_801CAC38, itself left out
            [0x801CAC38] = SoTN_np3.func_801CAC38,
#endif
            [0x801CADA4] = SoTN_np3.func_801CADA4,
            [0x801CADF4] = SoTN_np3.func_801CADF4,
            [0x801CAE0C] = SoTN_np3.EntityBloodDrips_np3,
            [0x801CB018] = SoTN_np3.EntityOwl_np3,
            [0x801CBF18] = SoTN_np3.OwlKnightDeathAnim_np3,
            [0x801CC2E0] = SoTN_np3.EntityOwlKnight_np3,
            [0x801CD540] = SoTN_np3.EntityOwlKnightSword_np3,
            [0x801CD620] = SoTN_np3.EntityOwlTarget_np3,
            [0x801CD658] = SoTN_np3.func_801CD658_np3,
            [0x801CD734] = SoTN_np3.func_801CD734_np3,
            [0x801CD78C] = SoTN_np3.func_801CD78C_np3,
            [0x801CD83C] = SoTN_np3.polarPlacePart_np3,
            [0x801CD91C] = SoTN_np3.func_801CD91C_np3,
            [0x801CDA14] = SoTN_np3.func_801CDA14_np3,
            [0x801CDA6C] = SoTN_np3.func_801CDA6C_np3,
            [0x801CDAC8] = SoTN_np3.func_801CDAC8_np3,
            [0x801CDC80] = SoTN_np3.func_801CDC80_np3,
            [0x801CDD00] = SoTN_np3.func_801CDD00_np3,
            [0x801CDD80] = SoTN_np3.func_801CDD80_np3,
            [0x801CDE10] = SoTN_np3.func_801CDE10_np3,
            [0x801CDE88] = SoTN_np3.polarPlacePartsWithAngvel_np3,
            [0x801CDF1C] = SoTN_np3.func_801CDF1C_np3,
            [0x801CDFD8] = SoTN_np3.func_801CDFD8_np3,
            [0x801CE04C] = SoTN_np3.func_801CE04C_np3,
            [0x801CE120] = SoTN_np3.func_801CE120_np3,
            [0x801CE1E8] = SoTN_np3.func_801CE1E8_np3,
            [0x801CE228] = SoTN_np3.func_801CE228_np3,
            [0x801CE258] = SoTN_np3.polarPlacePartsList_np3,
            [0x801CE2CC] = SoTN_np3.func_801CE2CC_np3,
            [0x801CE3FC] = SoTN_np3.func_801CE3FC_np3,
            [0x801CE4CC] = SoTN_np3.func_801CE4CC_np3,
            [0x801CE69C] = SoTN_np3.EntityHammer_np3,
#if false // Left out of the build (see README): needs EntityGurkhaBodyParts_np3, which nothing defines
            [0x801CF254] = SoTN_np3.EntityGurkhaBodyParts_np3,
#endif
#if false // Left out of the build (see README): needs EntityHammerWeapon_np3, which nothing defines
            [0x801CF5B8] = SoTN_np3.EntityHammerWeapon_np3,
#endif
            [0x801CF778] = SoTN_np3.func_801CF778_np3,
            [0x801CF7A0] = SoTN_np3.func_801CF7A0_np3,
            [0x801CF94C] = SoTN_np3.EntityGurkha_np3,
            [0x801D05CC] = SoTN_np3.func_801D05CC,
            [0x801D06A4] = SoTN_np3.func_801D06A4,
            [0x801D0730] = SoTN_np3.EntityGurkhaWeapon_np3,
            [0x801D0A00] = SoTN_np3.func_801D0A00_np3,
            [0x801D0B40] = SoTN_np3.func_801D0B40_np3,
            [0x801D0B78] = SoTN_np3.func_801D0B78_np3,
            [0x801D0D40] = SoTN_np3.EntityBlade_np3,
            [0x801D1878] = SoTN_np3.func_801D1878,
            [0x801D1888] = SoTN_np3.func_801D1888,
            [0x801D1A44] = SoTN_np3.func_801D1A44,
            [0x801D1A50] = SoTN_np3.func_801D1A50,
            [0x801D1B2C] = SoTN_np3.func_801D1B2C,
            [0x801D1BB8] = SoTN_np3.EntityBladeWeapon_np3,
#if false // Left out of the build (see README): needs UnkPrimHelper_np3, which nothing defines
            [0x801D1F38] = SoTN_np3.UnkPrimHelper_np3,
#endif
            [0x801D2320] = SoTN_np3.UpdateAnimation_np3,
            [0x801D2470] = SoTN_np3.FindFirstUnkPrim_np3,
            [0x801D24A0] = SoTN_np3.FindFirstUnkPrim2_np3,
            [0x801D251C] = SoTN_np3.PrimToggleVisibility_np3,
            [0x801D25A4] = SoTN_np3.PrimResetNext_np3,
            [0x801D2684] = SoTN_np3.UnkPolyFunc2_np3,
            [0x801D26D8] = SoTN_np3.UnkPolyFunc0_np3,
            [0x801D2704] = SoTN_np3.PrimDecreaseBrightness_np3,
        };
    }
}
