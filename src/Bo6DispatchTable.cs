using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Fixed description of one overlay: where it lives on the disc, where it loads, how large it is,
/// and which translated routine stands in for each original entry point. Every member returns a
/// constant or a table built at construction, so all instances report the same values.
/// </summary>
public sealed class Bo6DispatchTable : IOverlay
{
    /// <summary>
    /// Fixed identifier for this overlay; the runtime receives it as given.
    /// </summary>
    public string Name     => "bo6";
    /// <summary>
    /// Logical block address on the disc where the overlay image starts, counted in sectors, not
    /// bytes. It is an int, while Base and Size are unsigned. It must point at the same image that
    /// Base and Size describe; otherwise the translated routines would run against bytes they were
    /// not built from.
    /// </summary>
    public int    LbaStart => 44433;
    /// <summary>
    /// Address where the overlay's first byte is placed in the game's memory. It is a uint because
    /// 0x80180000 is 2149056512, which is above int.MaxValue (2147483647) and would not fit in a
    /// signed 32-bit value. The Functions keys use the same unsigned type so they compare directly
    /// with it.
    /// </summary>
    public uint   Base     => 0x80180000;
    /// <summary>
    /// Length of the overlay image in bytes. 333544 is 0x516E8, so the image covers 0x80180000 up
    /// to, but not including, 0x801D16E8. Changing this value moves that end, and every key in
    /// Functions must stay below it. At 2048 bytes per data sector, this size spans 163 sectors
    /// (333544 / 2048 = 162.9, rounded up).
    /// </summary>
    public uint   Size     => 333544u;

    /// <summary>
    /// Maps each original entry address to the translated routine that replaces it, given the
    /// shared CPU context and memory. Keys are exact start addresses, not ranges: entries sit as
    /// close as 4 bytes apart (0x801B7A6C and 0x801B7A70), so an address inside a routine's body
    /// finds nothing. The initializer uses indexer assignment, so a repeated key silently replaces
    /// the earlier entry instead of throwing; a duplicated address would lose a routine with no
    /// error. The entries are written in ascending address order for reading only, since the
    /// dictionary keeps no order. Every key must lie inside Base to Base + Size: the lowest is
    /// 0x801A7068, 0x27068 bytes past Base, and the highest is 0x801CDEA4, below the end at
    /// 0x801D16E8. The table is built once per instance, when the instance is created, and is
    /// exposed only through the read-only interface.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x801A7068] = SoTN_bo6.BO6_EntityBackgroundBlock,
        [0x801A7130] = SoTN_bo6.BO6_EntityLockCamera,
        [0x801A72EC] = SoTN_bo6.EntityBreakable_bo6,
        [0x801A7420] = SoTN_bo6.CutsceneUnk1_bo6,
        [0x801A7474] = SoTN_bo6.SetCutsceneScript_bo6,
        [0x801A7638] = SoTN_bo6.CutsceneUnk3_bo6,
        [0x801A7698] = SoTN_bo6.CutsceneUnk4_bo6,
        [0x801A7750] = SoTN_bo6.DrawCutsceneActorName_bo6,
#if false // Left out of the build (see README): needs SetCutsceneEnd_bo6, which nothing defines
        [0x801A78D4] = SoTN_bo6.SetCutsceneEnd_bo6,
#endif
#if false // Left out of the build (see README): needs CutsceneRun_bo6, which nothing defines
        [0x801A7900] = SoTN_bo6.CutsceneRun_bo6,
#endif
#if false // Left out of the build (see README): needs CutsceneSkip_bo6, which nothing defines
        [0x801A7BDC] = SoTN_bo6.CutsceneSkip_bo6,
#endif
#if false // Left out of the build (see README): needs ScaleCutsceneAvatar_bo6, which nothing defines
        [0x801A7CBC] = SoTN_bo6.ScaleCutsceneAvatar_bo6,
#endif
#if false // Left out of the build (see README): needs func_us_801A7DC0, which nothing defines
        [0x801A7DC0] = SoTN_bo6.func_us_801A7DC0,
#endif
        [0x801A8FC0] = SoTN_bo6.func_us_801A8FC0,
        [0x801A9028] = SoTN_bo6.BO6_CutsceneCameraPan,
        [0x801A9084] = SoTN_bo6.func_us_801A9084,
        [0x801A9208] = SoTN_bo6.func_us_801A9208,
        [0x801A95F4] = SoTN_bo6.func_us_801A95F4,
        [0x801A9944] = SoTN_bo6.func_us_801A9944,
        [0x801A9B54] = SoTN_bo6.Random_bo6,
        [0x801A9B84] = SoTN_bo6.Update_bo6,
        [0x801A9E80] = SoTN_bo6.UpdateStageEntities_bo6,
        [0x801A9F88] = SoTN_bo6.HitDetection_bo6,
        [0x801AB0A0] = SoTN_bo6.EntityDamageDisplay_bo6,
        [0x801AB744] = SoTN_bo6.CreateEntityFromLayout_bo6,
        [0x801AB808] = SoTN_bo6.CreateEntityWhenInVerticalRange_bo6,
        [0x801AB920] = SoTN_bo6.CreateEntityWhenInHorizontalRange_bo6,
        [0x801ABA38] = SoTN_bo6.FindFirstEntityToTheRight_bo6,
        [0x801ABA84] = SoTN_bo6.FindFirstEntityToTheLeft_bo6,
        [0x801ABADC] = SoTN_bo6.CreateEntitiesToTheRight_bo6,
        [0x801ABBD8] = SoTN_bo6.CreateEntitiesToTheLeft_bo6,
        [0x801ABCEC] = SoTN_bo6.FindFirstEntityAbove_bo6,
        [0x801ABD38] = SoTN_bo6.FindFirstEntityBelow_bo6,
        [0x801ABD90] = SoTN_bo6.CreateEntitiesAbove_bo6,
        [0x801ABE8C] = SoTN_bo6.CreateEntitiesBelow_bo6,
        [0x801ABFA0] = SoTN_bo6.InitRoomEntities_bo6,
        [0x801AC118] = SoTN_bo6.UpdateRoomPosition_bo6,
        [0x801AC1CC] = SoTN_bo6.CreateEntityFromCurrentEntity_bo6,
        [0x801AC240] = SoTN_bo6.CreateEntityFromEntity_bo6,
        [0x801AC2BC] = SoTN_bo6.EntityIsNearPlayer_bo6,
        [0x801AC334] = SoTN_bo6.BO6_EntityRedDoor,
        [0x801ACF6C] = SoTN_bo6.DestroyEntity_bo6,
        [0x801ACFD8] = SoTN_bo6.DestroyEntitiesFromIndex_bo6,
        [0x801AD054] = SoTN_bo6.PreventEntityFromRespawning_bo6,
        [0x801AD09C] = SoTN_bo6.AnimateEntity_bo6,
        [0x801AD154] = SoTN_bo6.UnkAnimFunc_bo6,
        [0x801AD26C] = SoTN_bo6.GetDistanceToPlayerX_bo6,
        [0x801AD2A8] = SoTN_bo6.GetDistanceToPlayerY_bo6,
        [0x801AD2DC] = SoTN_bo6.GetSideToPlayer_bo6,
        [0x801AD320] = SoTN_bo6.MoveEntity_bo6,
        [0x801AD350] = SoTN_bo6.FallEntity_bo6,
        [0x801AD37C] = SoTN_bo6.UnkCollisionFunc3_bo6,
        [0x801AD5F4] = SoTN_bo6.UnkCollisionFunc2_bo6,
        [0x801AD7DC] = SoTN_bo6.AllocEntity_bo6,
        [0x801AD83C] = SoTN_bo6.GetSineScaled_bo6,
        [0x801AD868] = SoTN_bo6.GetSine_bo6,
        [0x801AD884] = SoTN_bo6.SetEntityVelocityFromAngle_bo6,
        [0x801AD8F0] = SoTN_bo6.Ratan2Shifted_bo6,
        [0x801AD928] = SoTN_bo6.GetAngleBetweenEntitiesShifted_bo6,
        [0x801AD970] = SoTN_bo6.GetAnglePointToEntityShifted_bo6,
        [0x801AD9B8] = SoTN_bo6.AdjustValueWithinThreshold_bo6,
        [0x801ADA10] = SoTN_bo6.UnkEntityFunc0_bo6,
        [0x801ADA9C] = SoTN_bo6.Ratan2_bo6,
        [0x801ADACC] = SoTN_bo6.GetAngleBetweenEntities_bo6,
        [0x801ADB04] = SoTN_bo6.GetAnglePointToEntity_bo6,
        [0x801ADB4C] = SoTN_bo6.GetNormalizedAngle_bo6,
        [0x801ADBAC] = SoTN_bo6.SetStep_bo6,
        [0x801ADBCC] = SoTN_bo6.SetSubStep_bo6,
        [0x801ADBE8] = SoTN_bo6.EntityExplosionSpawn_bo6,
        [0x801ADC7C] = SoTN_bo6.InitializeEntity_bo6,
        [0x801ADD78] = SoTN_bo6.EntityDummy_bo6,
        [0x801ADDA0] = SoTN_bo6.UnkCollisionFunc_bo6,
        [0x801ADEC8] = SoTN_bo6.CheckFieldCollision_bo6,
        [0x801AE020] = SoTN_bo6.GetPlayerCollisionWith_bo6,
        [0x801AE364] = SoTN_bo6.ReplaceBreakableWithItemDrop_bo6,
        [0x801AE41C] = SoTN_bo6.PrizeDropFall_bo6,
        [0x801AE4A0] = SoTN_bo6.PrizeDropFall2_bo6,
        [0x801AE5FC] = SoTN_bo6.CollectHeart_bo6,
        [0x801AE67C] = SoTN_bo6.CollectGold_bo6,
        [0x801AE758] = SoTN_bo6.CollectSubweapon_bo6,
        [0x801AE870] = SoTN_bo6.CollectHeartVessel_bo6,
        [0x801AE914] = SoTN_bo6.CollectLifeVessel_bo6,
        [0x801AE964] = SoTN_bo6.CollectDummy_bo6,
        [0x801AE98C] = SoTN_bo6.EntityPrizeDrop_bo6,
        [0x801AF200] = SoTN_bo6.EntityExplosion_bo6,
        [0x801AF2FC] = SoTN_bo6.BlinkItem_bo6,
        [0x801AF3A0] = SoTN_bo6.EntityEquipItemDrop_bo6,
        [0x801AF988] = SoTN_bo6.BlitChar_bo6,
        [0x801AFC38] = SoTN_bo6.EntityRelicOrb_bo6,
        [0x801B0708] = SoTN_bo6.EntityHeartDrop_bo6,
        [0x801B0824] = SoTN_bo6.EntityMessageBox_bo6,
        [0x801B0D80] = SoTN_bo6.CheckColliderOffsets_bo6,
        [0x801B0E70] = SoTN_bo6.EntityUnkId13_bo6,
        [0x801B0F80] = SoTN_bo6.EntityExplosionVariantsSpawner_bo6,
        [0x801B10B0] = SoTN_bo6.EntityGreyPuffSpawner_bo6,
        [0x801B1198] = SoTN_bo6.EntityExplosionVariants_bo6,
        [0x801B1288] = SoTN_bo6.EntityGreyPuff_bo6,
        [0x801B137C] = SoTN_bo6.EntityOlroxDrool_bo6,
        [0x801B15AC] = SoTN_bo6.UnkCollisionFunc5_bo6,
        [0x801B16A8] = SoTN_bo6.UnkCollisionFunc4_bo6,
        [0x801B1C28] = SoTN_bo6.EntityIntenseExplosion_bo6,
        [0x801B1D28] = SoTN_bo6.InitializeUnkEntity_bo6,
        [0x801B1DF4] = SoTN_bo6.MakeEntityFromId_bo6,
        [0x801B1EBC] = SoTN_bo6.MakeExplosions_bo6,
        [0x801B1F74] = SoTN_bo6.EntityBigRedFireball_bo6,
        [0x801B214C] = SoTN_bo6.UnkRecursivePrimFunc1_bo6,
        [0x801B272C] = SoTN_bo6.UnkRecursivePrimFunc2_bo6,
        [0x801B2E2C] = SoTN_bo6.ClutLerp_bo6,
        [0x801B3024] = SoTN_bo6.PlaySfxPositional_bo6,
        [0x801B311C] = SoTN_bo6.StageNamePopupDissolver_bo6,
        [0x801B32EC] = SoTN_bo6.EntityStageNamePopup_bo6,
        [0x801B3F70] = SoTN_bo6.EntitySoulStealOrb_bo6,
        [0x801B4304] = SoTN_bo6.EntityEnemyBlood_bo6,
        [0x801B47B4] = SoTN_bo6.EntityRoomForeground_bo6,
        [0x801B48A0] = SoTN_bo6.BottomCornerText_bo6,
        [0x801B4BD0] = SoTN_bo6.func_us_801B4BD0,
        [0x801B4EAC] = SoTN_bo6.func_us_801B4EAC,
        [0x801B4FA4] = SoTN_bo6.BO6_CheckBladeDashInput,
        [0x801B502C] = SoTN_bo6.BO6_CheckHighJumpInput,
        [0x801B50BC] = SoTN_bo6.BO6_RicMain,
        [0x801B5A14] = SoTN_bo6.func_us_801B5A14,
        [0x801B5A2C] = SoTN_bo6.RichterThinking,
        [0x801B6998] = SoTN_bo6.func_us_801B6998,
#if false // Left out of the build (see README): needs EntityRichter, itself left out
        [0x801B6AC4] = SoTN_bo6.EntityRichter,
#endif
        [0x801B6BD8] = SoTN_bo6.BO6_RicStepStand,
        [0x801B6E3C] = SoTN_bo6.BO6_RicStepWalk,
        [0x801B6EA8] = SoTN_bo6.BO6_RicStepRun,
        [0x801B6F88] = SoTN_bo6.BO6_RicStepJump,
        [0x801B7444] = SoTN_bo6.BO6_RicStepFall,
        [0x801B74DC] = SoTN_bo6.BO6_RicStepCrouch,
        [0x801B779C] = SoTN_bo6.BO6_RicResetPose,
        [0x801B77D8] = SoTN_bo6.func_us_801B77D8,
        [0x801B7818] = SoTN_bo6.BO6_RicStepHit,
        [0x801B7A6C] = SoTN_bo6.func_801B7A6C,
        [0x801B7A70] = SoTN_bo6.func_801B7A70,
        [0x801B7B90] = SoTN_bo6.func_801B7B90,
        [0x801B7B98] = SoTN_bo6.func_801B7B98_bo6,
        [0x801B7E64] = SoTN_bo6.func_801B7E64,
        [0x801B7E80] = SoTN_bo6.BO6_RicStepDead,
        [0x801B8540] = SoTN_bo6.BO6_RicStepStandInAir,
        [0x801B85DC] = SoTN_bo6.BO6_RicStepEnableFlameWhip,
        [0x801B8684] = SoTN_bo6.BO6_RicStepHydrostorm,
        [0x801B86B8] = SoTN_bo6.BO6_RicStepGenericSubwpnCrash,
        [0x801B86EC] = SoTN_bo6.BO6_RicStepThrowDaggers,
        [0x801B87B4] = SoTN_bo6.BO6_RicStepSlide,
        [0x801B8A88] = SoTN_bo6.BO6_RicStepSlideKick,
        [0x801B8D50] = SoTN_bo6.BO6_RicStepBladeDash,
        [0x801B8E80] = SoTN_bo6.func_us_801B8E80,
        [0x801B8F78] = SoTN_bo6.BO6_RicStepHighJump,
        [0x801B9134] = SoTN_bo6.NO1Unused_801B7D24,
        [0x801B913C] = SoTN_bo6.func_us_801B913C,
        [0x801B9144] = SoTN_bo6.func_us_801B9144,
        [0x801B9338] = SoTN_bo6.func_us_801B9338,
        [0x801B9340] = SoTN_bo6.func_us_801B9340,
        [0x801B94CC] = SoTN_bo6.func_us_801B94CC,
        [0x801B96F4] = SoTN_bo6.func_us_801B96F4,
        [0x801B9928] = SoTN_bo6.BO6_RicSetStep,
        [0x801B9940] = SoTN_bo6.BO6_RicSetAnimation,
        [0x801B995C] = SoTN_bo6.DecelerateX_bo6,
        [0x801B99A4] = SoTN_bo6.DecelerateY_bo6,
        [0x801B99EC] = SoTN_bo6.BO6_RicCheckFacing,
        [0x801B9AA4] = SoTN_bo6.BO6_RicSetSpeedX,
        [0x801B9ACC] = SoTN_bo6.func_us_801B9ACC,
        [0x801B9AF4] = SoTN_bo6.BO6_RicSetInvincibilityFrames,
        [0x801B9B78] = SoTN_bo6.BO6_DisableAfterImage,
        [0x801B9C14] = SoTN_bo6.func_us_801B9C14,
        [0x801B9C3C] = SoTN_bo6.func_us_801B9C3C,
        [0x801B9C5C] = SoTN_bo6.BO6_RicSetCrouch,
        [0x801B9D2C] = SoTN_bo6.BO6_RicSetStand,
        [0x801B9D74] = SoTN_bo6.func_us_801B9D74,
        [0x801B9DE4] = SoTN_bo6.func_us_801B9DE4,
        [0x801B9E70] = SoTN_bo6.func_us_801B9E70,
        [0x801B9F38] = SoTN_bo6.BO6_RicSetFall,
        [0x801BA050] = SoTN_bo6.func_us_801BA050,
        [0x801BA0E8] = SoTN_bo6.BO6_RicCheckSubwpnChainLimit,
        [0x801BA168] = SoTN_bo6.BO6_RicDoSubweapon,
        [0x801BA2A0] = SoTN_bo6.BO6_RicDoAttack,
        [0x801BA598] = SoTN_bo6.BO6_RicDoCrash,
        [0x801BA880] = SoTN_bo6.BO6_RicSetDeadPrologue,
        [0x801BA8A0] = SoTN_bo6.BO6_RicSetSlide,
        [0x801BA92C] = SoTN_bo6.BO6_RicSetSlideKick,
        [0x801BA9D0] = SoTN_bo6.func_us_801BA9D0,
        [0x801BAA7C] = SoTN_bo6.BO6_RicCheckInput,
        [0x801BB21C] = SoTN_bo6.BO6_RicGetFreeEntity,
        [0x801BB290] = SoTN_bo6.BO6_RicGetFreeEntityReverse,
        [0x801BB314] = SoTN_bo6.func_us_801BB314,
        [0x801BB370] = SoTN_bo6.func_us_801BB370,
        [0x801BB3FC] = SoTN_bo6.BO6_RicCheckSubweapon,
        [0x801BB5BC] = SoTN_bo6.func_us_801BB5BC,
        [0x801BB6B4] = SoTN_bo6.BO6_RicEntityHitByHoly,
        [0x801BB9E8] = SoTN_bo6.BO6_RicEntityHitByDark,
        [0x801BBBC0] = SoTN_bo6.func_us_801BBBC0,
        [0x801BBBC8] = SoTN_bo6.func_us_801BBBC8,
#if false // Left out of the build (see README): needs func_us_801BBBD0, which nothing defines
        [0x801BBBD0] = SoTN_bo6.func_us_801BBBD0,
#endif
        [0x801BBDC0] = SoTN_bo6.BO6_RicCreateEntFactoryFromEntity,
        [0x801BBE64] = SoTN_bo6.BO6_RicEntityFactory,
#if false // Left out of the build (see README): needs func_us_801BC2F0, which nothing defines
        [0x801BC2F0] = SoTN_bo6.func_us_801BC2F0,
#endif
#if false // Left out of the build (see README): needs func_us_801BC3E0, which nothing defines
        [0x801BC3E0] = SoTN_bo6.func_us_801BC3E0,
#endif
#if false // Left out of the build (see README): needs func_us_801BC4F8, which nothing defines
        [0x801BC4F8] = SoTN_bo6.func_us_801BC4F8,
#endif
#if false // Left out of the build (see README): needs func_us_801BC5C8, which nothing defines
        [0x801BC5C8] = SoTN_bo6.func_us_801BC5C8,
#endif
#if false // Left out of the build (see README): needs func_us_801BC678, which nothing defines
        [0x801BC678] = SoTN_bo6.func_us_801BC678,
#endif
        [0x801BC900] = SoTN_bo6.BO6_RicEntityHitByCutBlood,
        [0x801BD0B8] = SoTN_bo6.func_us_801BD0B8,
        [0x801BD384] = SoTN_bo6.func_us_801BD384,
        [0x801BD47C] = SoTN_bo6.func_us_801BD47C,
        [0x801BD4D8] = SoTN_bo6.BO6_RicEntityPlayerBlinkWhite,
        [0x801BE79C] = SoTN_bo6.func_us_801BE79C,
        [0x801BEA40] = SoTN_bo6.BO6_RicEntityShrinkingPowerUpRing,
#if false // Left out of the build (see README): needs BO6_RicEntityHitByIce, which nothing defines
        [0x801BF3F4] = SoTN_bo6.BO6_RicEntityHitByIce,
#endif
        [0x801BFCA8] = SoTN_bo6.BO6_RicEntityHitByLightning,
        [0x801C03E8] = SoTN_bo6.func_us_801C03E8,
        [0x801C0D90] = SoTN_bo6.EntityShaft,
        [0x801C0FE8] = SoTN_bo6.func_us_801C0FE8,
        [0x801C13A8] = SoTN_bo6.func_us_801C13A8,
        [0x801C1408] = SoTN_bo6.func_801C1408_bo6,
        [0x801C1490] = SoTN_bo6.BO6_RicEntityWhip,
        [0x801C2050] = SoTN_bo6.func_801C2050,
        [0x801C2058] = SoTN_bo6.func_801C2058,
        [0x801C20A8] = SoTN_bo6.func_801C20A8,
        [0x801C248C] = SoTN_bo6.func_801C248C,
        [0x801C24C0] = SoTN_bo6.BO6_RicEntityArmBrandishWhip,
        [0x801C2688] = SoTN_bo6.func_us_801C2688,
        [0x801C277C] = SoTN_bo6.func_us_801C277C,
        [0x801C2784] = SoTN_bo6.func_us_801C2784,
        [0x801C278C] = SoTN_bo6.BO6_RicEntitySubwpnHolyWaterBreakGlass,
        [0x801C2BE0] = SoTN_bo6.BO6_RicEntityCrashHydroStorm,
        [0x801C3008] = SoTN_bo6.BO6_DebugShowWaitInfo,
        [0x801C30A8] = SoTN_bo6.BO6_DebugInputWait,
        [0x801C310C] = SoTN_bo6.BO6_RicCheckHolyWaterCollision,
        [0x801C32BC] = SoTN_bo6.func_8016840C_bo6,
        [0x801C32C4] = SoTN_bo6.BO6_RicEntitySubwpnHolyWater,
        [0x801C378C] = SoTN_bo6.BO6_RicEntitySubwpnHolyWaterFlame,
        [0x801C3DAC] = SoTN_bo6.BO6_RicEntitySubwpnCrashCross,
        [0x801C4200] = SoTN_bo6.BO6_RicEntitySubwpnCross,
        [0x801C488C] = SoTN_bo6.func_us_801C488C,
        [0x801C49F0] = SoTN_bo6.BO6_RicEntitySubwpnCrossTrail,
        [0x801C4B88] = SoTN_bo6.BO6_RicEntitySubwpnCrashCrossParticles,
        [0x801C4EF0] = SoTN_bo6.BO6_RicEntitySubwpnThrownAxe,
        [0x801C560C] = SoTN_bo6.BO6_RicEntityCrashAxe,
        [0x801C5A48] = SoTN_bo6.func_801C5A48,
        [0x801C5A58] = SoTN_bo6.func_801C5A58,
        [0x801C5DC4] = SoTN_bo6.BO6_RicEntitySubwpnKnife,
        [0x801C65DC] = SoTN_bo6.BO6_ReboundStoneBounce1,
        [0x801C6620] = SoTN_bo6.BO6_ReboundStoneBounce2,
        [0x801C6670] = SoTN_bo6.BO6_RicEntitySubwpnReboundStone,
        [0x801C6EA0] = SoTN_bo6.BO6_RicEntitySubwpnThrownVibhuti,
        [0x801C7398] = SoTN_bo6.BO6_PrimDecreaseBrightness,
        [0x801C7408] = SoTN_bo6.BO6_RicEntitySubwpnAgunea,
        [0x801C7938] = SoTN_bo6.BO6_RicEntityAguneaHitEnemy,
        [0x801C7FEC] = SoTN_bo6.BO6_RicEntityVibhutiCrashCloud,
        [0x801C818C] = SoTN_bo6.BO6_RicEntityCrashVibhuti,
        [0x801C8590] = SoTN_bo6.func_us_801C8590,
#if false // Left out of the build (see README): needs func_us_801C8618, which nothing defines
        [0x801C8618] = SoTN_bo6.func_us_801C8618,
#endif
#if false // Left out of the build (see README): needs func_801C8950, which nothing defines
        [0x801C8950] = SoTN_bo6.func_801C8950,
#endif
        [0x801C8974] = SoTN_bo6.func_801C8974,
        [0x801C8998] = SoTN_bo6.func_801C8998,
        [0x801C89A8] = SoTN_bo6.func_801C89A8,
        [0x801C8BBC] = SoTN_bo6.BO6_RicEntityCrashReboundStoneExplosion,
        [0x801C8F40] = SoTN_bo6.BO6_RicEntityCrashReboundStone,
        [0x801C9088] = SoTN_bo6.BO6_RicEntityCrashBibleBeam,
#if false // Left out of the build (see README): needs BO6_RicEntityCrashBible, which nothing defines
        [0x801C9638] = SoTN_bo6.BO6_RicEntityCrashBible,
#endif
#if false // Left out of the build (see README): needs func_us_801C9DE8, which nothing defines
        [0x801C9DE8] = SoTN_bo6.func_us_801C9DE8,
#endif
#if false // Left out of the build (see README): needs func_us_801CA340, which nothing defines
        [0x801CA340] = SoTN_bo6.func_us_801CA340,
#endif
#if false // Left out of the build (see README): needs BO6_GetAguneaLightningAngle, which nothing defines
        [0x801CA37C] = SoTN_bo6.BO6_GetAguneaLightningAngle,
#endif
        [0x801CA530] = SoTN_bo6.BO6_AguneaShuffleParams,
#if false // Left out of the build (see README): needs BO6_RicEntityAguneaLightning, itself left out
        [0x801CA5D8] = SoTN_bo6.BO6_RicEntityAguneaLightning,
#endif
        [0x801CAC20] = SoTN_bo6.BO6_RicEntityAguneaCircle,
        [0x801CB2DC] = SoTN_bo6.BO6_RicEntitySubwpnStopwatchCircle,
        [0x801CB664] = SoTN_bo6.BO6_EntityStopWatch,
        [0x801CC600] = SoTN_bo6.BO6_RicEntitySubwpnBibleTrail,
#if false // Left out of the build (see README): needs BO6_RicEntitySubwpnBible, which nothing defines
        [0x801CC818] = SoTN_bo6.BO6_RicEntitySubwpnBible,
#endif
        [0x801CCD7C] = SoTN_bo6.BO6_RicEntityCrashCrossBeam,
        [0x801CD674] = SoTN_bo6.UnkPrimHelper_bo6,
        [0x801CDA5C] = SoTN_bo6.UpdateAnimation_bo6,
        [0x801CDBAC] = SoTN_bo6.FindFirstUnkPrim_bo6,
        [0x801CDBDC] = SoTN_bo6.FindFirstUnkPrim2_bo6,
        [0x801CDC58] = SoTN_bo6.PrimToggleVisibility_bo6,
        [0x801CDCE0] = SoTN_bo6.PrimResetNext_bo6,
        [0x801CDDC0] = SoTN_bo6.UnkPolyFunc2_bo6,
        [0x801CDE14] = SoTN_bo6.UnkPolyFunc0_bo6,
        [0x801CDE40] = SoTN_bo6.PrimDecreaseBrightness_bo6,
        [0x801CDEA4] = SoTN_bo6.EntityLifeUpSpawn_bo6,
    };
}
