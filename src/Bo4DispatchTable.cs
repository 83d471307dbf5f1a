using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Describes one code overlay: where it sits in the image, where it is mapped in memory, and which
/// recompiled routine handles each entry address inside it. The four values and the table must
/// describe the same overlay. Changing one of them alone leaves the others unchanged.
/// </summary>
public sealed class Bo4DispatchTable : IOverlay
{
    /// <summary>
    /// Expression-bodied, so every read returns this same constant. The routine names in the table
    /// use the same "bo4" suffix.
    /// </summary>
    public string Name => "bo4";
    /// <summary>
    /// Start position of the overlay in the image, kept as a plain constant. Moving the overlay in
    /// the image means editing this value by hand, because nothing here derives it.
    /// </summary>
    public int LbaStart => 43814;
    /// <summary>
    /// First mapped address of the overlay. Together with Size it bounds the valid keys below:
    /// 0x80180000 + 0x54E38 = 0x801D4E38, which is the first address past the overlay.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Length in bytes of the mapped range that starts at Base. Shrinking it below 0x52854 would
    /// put the highest key, 0x801D2850, outside the overlay.
    /// </summary>
    public uint Size => 0x54E38;

    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>()
    {
        [0x801B4838] = SoTN_bo4.BO4_EntityBackgroundBlock,
        [0x801B4900] = SoTN_bo4.BO4_EntityLockCamera,
#if false // Left out of the build (see README): needs EntityBreakable_bo4, which nothing defines
        [0x801B4ABC] = SoTN_bo4.EntityBreakable_bo4,
#endif
        [0x801B4BF0] = SoTN_bo4.EntityUnkId18_bo4,
        [0x801B5040] = SoTN_bo4.EntityUnkId17_bo4,
        [0x801B55DC] = SoTN_bo4.EntityUnkId1C_bo4,
        [0x801B5774] = SoTN_bo4.EntityUnkId19_bo4,
        [0x801B5FB0] = SoTN_bo4.EntityUnkId1A_bo4,
        [0x801B65FC] = SoTN_bo4.EntityUnkId1B_bo4,
        [0x801B69BC] = SoTN_bo4.Random_bo4,
        [0x801B69EC] = SoTN_bo4.Update_bo4,
        [0x801B6CE8] = SoTN_bo4.UpdateStageEntities_bo4,
        [0x801B6DF0] = SoTN_bo4.HitDetection_bo4,
        [0x801B7F08] = SoTN_bo4.EntityDamageDisplay_bo4,
        [0x801B85AC] = SoTN_bo4.CreateEntityFromLayout_bo4,
        [0x801B8670] = SoTN_bo4.CreateEntityWhenInVerticalRange_bo4,
        [0x801B8788] = SoTN_bo4.CreateEntityWhenInHorizontalRange_bo4,
        [0x801B88A0] = SoTN_bo4.FindFirstEntityToTheRight_bo4,
        [0x801B88EC] = SoTN_bo4.FindFirstEntityToTheLeft_bo4,
        [0x801B8944] = SoTN_bo4.CreateEntitiesToTheRight_bo4,
        [0x801B8A40] = SoTN_bo4.CreateEntitiesToTheLeft_bo4,
        [0x801B8B54] = SoTN_bo4.FindFirstEntityAbove_bo4,
        [0x801B8BA0] = SoTN_bo4.FindFirstEntityBelow_bo4,
        [0x801B8BF8] = SoTN_bo4.CreateEntitiesAbove_bo4,
        [0x801B8CF4] = SoTN_bo4.CreateEntitiesBelow_bo4,
        [0x801B8E08] = SoTN_bo4.InitRoomEntities_bo4,
        [0x801B8F80] = SoTN_bo4.UpdateRoomPosition_bo4,
        [0x801B9034] = SoTN_bo4.CreateEntityFromCurrentEntity_bo4,
        [0x801B90A8] = SoTN_bo4.CreateEntityFromEntity_bo4,
        [0x801B9124] = SoTN_bo4.EntityIsNearPlayer_bo4,
        [0x801B919C] = SoTN_bo4.BO4_EntityRedDoor,
        [0x801B9DD4] = SoTN_bo4.DestroyEntity_bo4,
        [0x801B9E40] = SoTN_bo4.DestroyEntitiesFromIndex_bo4,
        [0x801B9EBC] = SoTN_bo4.PreventEntityFromRespawning_bo4,
        [0x801B9F04] = SoTN_bo4.AnimateEntity_bo4,
        [0x801B9FBC] = SoTN_bo4.UnkAnimFunc_bo4,
        [0x801BA0D4] = SoTN_bo4.GetDistanceToPlayerX_bo4,
        [0x801BA110] = SoTN_bo4.GetDistanceToPlayerY_bo4,
        [0x801BA144] = SoTN_bo4.GetSideToPlayer_bo4,
        [0x801BA188] = SoTN_bo4.MoveEntity_bo4,
        [0x801BA1B8] = SoTN_bo4.FallEntity_bo4,
        [0x801BA1E4] = SoTN_bo4.UnkCollisionFunc3_bo4,
        [0x801BA45C] = SoTN_bo4.UnkCollisionFunc2_bo4,
        [0x801BA644] = SoTN_bo4.AllocEntity_bo4,
        [0x801BA6A4] = SoTN_bo4.GetSineScaled_bo4,
        [0x801BA6D0] = SoTN_bo4.GetSine_bo4,
        [0x801BA6EC] = SoTN_bo4.SetEntityVelocityFromAngle_bo4,
        [0x801BA758] = SoTN_bo4.Ratan2Shifted_bo4,
        [0x801BA790] = SoTN_bo4.GetAngleBetweenEntitiesShifted_bo4,
        [0x801BA7D8] = SoTN_bo4.GetAnglePointToEntityShifted_bo4,
        [0x801BA820] = SoTN_bo4.AdjustValueWithinThreshold_bo4,
        [0x801BA878] = SoTN_bo4.UnkEntityFunc0_bo4,
        [0x801BA904] = SoTN_bo4.Ratan2_bo4,
        [0x801BA934] = SoTN_bo4.GetAngleBetweenEntities_bo4,
        [0x801BA96C] = SoTN_bo4.GetAnglePointToEntity_bo4,
        [0x801BA9B4] = SoTN_bo4.GetNormalizedAngle_bo4,
        [0x801BAA14] = SoTN_bo4.SetStep_bo4,
        [0x801BAA34] = SoTN_bo4.SetSubStep_bo4,
        [0x801BAA50] = SoTN_bo4.EntityExplosionSpawn_bo4,
        [0x801BAAE4] = SoTN_bo4.InitializeEntity_bo4,
        [0x801BABE0] = SoTN_bo4.EntityDummy_bo4,
        [0x801BAC08] = SoTN_bo4.UnkCollisionFunc_bo4,
        [0x801BAD30] = SoTN_bo4.CheckFieldCollision_bo4,
        [0x801BAE88] = SoTN_bo4.GetPlayerCollisionWith_bo4,
        [0x801BB1CC] = SoTN_bo4.ReplaceBreakableWithItemDrop_bo4,
        [0x801BB284] = SoTN_bo4.PrizeDropFall_bo4,
        [0x801BB308] = SoTN_bo4.PrizeDropFall2_bo4,
        [0x801BB464] = SoTN_bo4.CollectHeart_bo4,
        [0x801BB4E4] = SoTN_bo4.CollectGold_bo4,
        [0x801BB5C0] = SoTN_bo4.CollectSubweapon_bo4,
        [0x801BB6D8] = SoTN_bo4.CollectHeartVessel_bo4,
        [0x801BB77C] = SoTN_bo4.CollectLifeVessel_bo4,
        [0x801BB7CC] = SoTN_bo4.CollectDummy_bo4,
        [0x801BB7F4] = SoTN_bo4.EntityPrizeDrop_bo4,
        [0x801BC068] = SoTN_bo4.EntityExplosion_bo4,
        [0x801BC164] = SoTN_bo4.BlinkItem_bo4,
        [0x801BC208] = SoTN_bo4.EntityEquipItemDrop_bo4,
        [0x801BC7F0] = SoTN_bo4.BlitChar_bo4,
        [0x801BCAA0] = SoTN_bo4.EntityRelicOrb_bo4,
        [0x801BD570] = SoTN_bo4.EntityHeartDrop_bo4,
        [0x801BD68C] = SoTN_bo4.EntityMessageBox_bo4,
        [0x801BDBE8] = SoTN_bo4.CheckColliderOffsets_bo4,
        [0x801BDCD8] = SoTN_bo4.EntityUnkId13_bo4,
        [0x801BDDE8] = SoTN_bo4.EntityExplosionVariantsSpawner_bo4,
        [0x801BDF18] = SoTN_bo4.EntityGreyPuffSpawner_bo4,
        [0x801BE000] = SoTN_bo4.EntityExplosionVariants_bo4,
        [0x801BE0F0] = SoTN_bo4.EntityGreyPuff_bo4,
        [0x801BE1E4] = SoTN_bo4.EntityOlroxDrool_bo4,
        [0x801BE414] = SoTN_bo4.UnkCollisionFunc5_bo4,
        [0x801BE510] = SoTN_bo4.UnkCollisionFunc4_bo4,
        [0x801BEA90] = SoTN_bo4.EntityIntenseExplosion_bo4,
        [0x801BEB90] = SoTN_bo4.InitializeUnkEntity_bo4,
        [0x801BEC5C] = SoTN_bo4.MakeEntityFromId_bo4,
        [0x801BED24] = SoTN_bo4.MakeExplosions_bo4,
        [0x801BEDDC] = SoTN_bo4.EntityBigRedFireball_bo4,
        [0x801BEFB4] = SoTN_bo4.UnkRecursivePrimFunc1_bo4,
        [0x801BF594] = SoTN_bo4.UnkRecursivePrimFunc2_bo4,
        [0x801BFC94] = SoTN_bo4.ClutLerp_bo4,
        [0x801BFE8C] = SoTN_bo4.PlaySfxPositional_bo4,
        [0x801BFF84] = SoTN_bo4.StageNamePopupDissolver_bo4,
        [0x801C0154] = SoTN_bo4.EntityStageNamePopup_bo4,
        [0x801C0DD8] = SoTN_bo4.EntitySoulStealOrb_bo4,
        [0x801C116C] = SoTN_bo4.EntityEnemyBlood_bo4,
        [0x801C1408] = SoTN_bo4.func_801C1408_bo4,
        [0x801C161C] = SoTN_bo4.EntityRoomForeground_bo4,
        [0x801C1708] = SoTN_bo4.BottomCornerText_bo4,
        [0x801C1A38] = SoTN_bo4.func_us_801C1A38,
        [0x801C1CB0] = SoTN_bo4.BO4_CheckStageCollision,
#if false // Left out of the build (see README): needs EntityDoppleganger10, itself left out
        [0x801C2284] = SoTN_bo4.EntityDoppleganger10,
#endif
        [0x801C2DFC] = SoTN_bo4.DopplegangerThinking,
#if false // Left out of the build (see README): needs EntityUnkId16_bo4, itself left out
        [0x801C37B4] = SoTN_bo4.EntityUnkId16_bo4,
#endif
        [0x801C38C0] = SoTN_bo4.BO4_CheckFloor,
        [0x801C3EEC] = SoTN_bo4.BO4_CheckCeiling,
        [0x801C44C8] = SoTN_bo4.BO4_CheckWallRight,
        [0x801C4710] = SoTN_bo4.BO4_CheckWallLeft,
        [0x801C4958] = SoTN_bo4.SetDopplegangerStep_bo4,
        [0x801C4970] = SoTN_bo4.BO4_InitPlayerAfterImage,
        [0x801C4BDC] = SoTN_bo4.BO4_DrawPlayerAfterImage,
        [0x801C4E10] = SoTN_bo4.BO4_func_8010DA2C,
        [0x801C4E2C] = SoTN_bo4.SetDopplegangerAnim_bo4,
        [0x801C4E54] = SoTN_bo4.BO4_func_8010DA70,
        [0x801C4F1C] = SoTN_bo4.BO4_UpdateUnarmedAnim,
        [0x801C4FE0] = SoTN_bo4.BO4_PlayAnimation,
        [0x801C5184] = SoTN_bo4.BO4_UpdateAnim,
        [0x801C5354] = SoTN_bo4.func_us_801C5354,
        [0x801C5408] = SoTN_bo4.ForceAfterImageOn_bo4,
        [0x801C5418] = SoTN_bo4.BO4_EnableAfterImage,
        [0x801C5430] = SoTN_bo4.BO4_func_us_801C5430,
        [0x801C5460] = SoTN_bo4.DecelerateX_bo4,
        [0x801C54A8] = SoTN_bo4.DecelerateY_bo4,
        [0x801C54F0] = SoTN_bo4.BO4_CheckMoveDirection,
        [0x801C55A8] = SoTN_bo4.func_us_801C55A8,
        [0x801C55F8] = SoTN_bo4.SetSpeedX_bo4,
        [0x801C5620] = SoTN_bo4.DopSetVelocity,
        [0x801C5648] = SoTN_bo4.BO4_func_8010E470,
        [0x801C56A8] = SoTN_bo4.BO4_func_8010E570,
        [0x801C57E4] = SoTN_bo4.BO4_func_8010E6AC,
        [0x801C58E4] = SoTN_bo4.func_us_801C58E4,
        [0x801C5990] = SoTN_bo4.func_us_801C5990,
        [0x801C59DC] = SoTN_bo4.func_us_801C59DC,
        [0x801C5A4C] = SoTN_bo4.func_us_801C5A4C,
        [0x801C5AD8] = SoTN_bo4.BO4_func_8010EA54,
        [0x801C5B68] = SoTN_bo4.func_us_801C5B68,
        [0x801C5C94] = SoTN_bo4.func_8010ED54_bo4,
        [0x801C5CF8] = SoTN_bo4.func_us_801C5CF8,
        [0x801C5FAC] = SoTN_bo4.BO4_func_8010FAF4,
        [0x801C5FDC] = SoTN_bo4.func_us_801C5FDC,
        [0x801C6040] = SoTN_bo4.func_us_801C6040,
        [0x801C65F0] = SoTN_bo4.BO4_func_80111CC0,
        [0x801C6654] = SoTN_bo4.DopplegangerStepStand_bo4,
        [0x801C6884] = SoTN_bo4.DopplegangerStepWalk_bo4,
        [0x801C68D0] = SoTN_bo4.DopplegangerStepJump_bo4,
        [0x801C6BA0] = SoTN_bo4.DopplegangerStepFall_bo4,
        [0x801C6BE8] = SoTN_bo4.DopplegangerStepCrouch_bo4,
        [0x801C6E7C] = SoTN_bo4.func_us_801C6E7C,
        [0x801C6F74] = SoTN_bo4.DopplegangerStepHighJump_bo4,
        [0x801C7244] = SoTN_bo4.BO4_func_801133E68,
        [0x801C72BC] = SoTN_bo4.func_us_801C72BC,
        [0x801C7340] = SoTN_bo4.func_us_801C7340,
        [0x801C7380] = SoTN_bo4.DopplegangerHandleDamage_bo4,
        [0x801C78DC] = SoTN_bo4.DopplegangerStepKill_bo4,
        [0x801C80D8] = SoTN_bo4.BO4_BatFormFinished,
        [0x801C8184] = SoTN_bo4.func_8011690C_bo4,
        [0x801C820C] = SoTN_bo4.CheckWingSmashInput_bo4,
        [0x801C8224] = SoTN_bo4.BO4_ControlBatForm,
#if false // Left out of the build (see README): needs DopplegangerStepUnmorphBat_bo4, which nothing defines
        [0x801C8CE0] = SoTN_bo4.DopplegangerStepUnmorphBat_bo4,
#endif
#if false // Left out of the build (see README): needs func_us_801C8EE4, which nothing defines
        [0x801C8EE4] = SoTN_bo4.func_us_801C8EE4,
#endif
#if false // Left out of the build (see README): needs BO4_ControlMistForm, which nothing defines
        [0x801C8F3C] = SoTN_bo4.BO4_ControlMistForm,
#endif
#if false // Left out of the build (see README): needs DopplegangerStepUnmorphMist_bo4, which nothing defines
        [0x801C93C4] = SoTN_bo4.DopplegangerStepUnmorphMist_bo4,
#endif
#if false // Left out of the build (see README): needs DopplegangerStepSwordWarp_bo4, which nothing defines
        [0x801C95E4] = SoTN_bo4.DopplegangerStepSwordWarp_bo4,
#endif
        [0x801C9694] = SoTN_bo4.DopplegangerStepStone_bo4,
        [0x801C9A6C] = SoTN_bo4.GetFreeEntity_bo4,
        [0x801C9AE0] = SoTN_bo4.GetFreeEntityReverse_bo4,
        [0x801C9B64] = SoTN_bo4.func_80118C28_bo4,
        [0x801C9BC0] = SoTN_bo4.func_80119E78_bo4,
        [0x801C9CB8] = SoTN_bo4.DopEntityHitByHoly_bo4,
        [0x801C9FEC] = SoTN_bo4.PrintDummySet_bo4,
        [0x801CA014] = SoTN_bo4.func_us_801CA014,
        [0x801CA208] = SoTN_bo4.BO4_CreateEntFactoryFromEntity,
        [0x801CA2AC] = SoTN_bo4.func_us_801CA2AC,
        [0x801CA748] = SoTN_bo4.func_us_801CA748,
        [0x801CA834] = SoTN_bo4.BO4_EntitySmokePuff,
        [0x801CAE48] = SoTN_bo4.DopEntityHitByDark_bo4,
        [0x801CB020] = SoTN_bo4.func_8011BD48_bo4,
        [0x801CB07C] = SoTN_bo4.EntityDopplegangerBlinkWhite_bo4,
        [0x801CC670] = SoTN_bo4.func_801CC670,
        [0x801CC6A4] = SoTN_bo4.EntityDopplegangerOutline_bo4,
        [0x801CCD90] = SoTN_bo4.BO4_EntityGravityBootBeam,
        [0x801CD048] = SoTN_bo4.BO4_EntityWingSmashTrail,
        [0x801CD178] = SoTN_bo4.func_us_801CD178,
        [0x801CD89C] = SoTN_bo4.func_us_801CD89C,
        [0x801CDB68] = SoTN_bo4.DopEntityHitByLightning_bo4,
        [0x801CE280] = SoTN_bo4.BO4_EntityHitByIce,
        [0x801CE9EC] = SoTN_bo4.func_80121F14_bo4,
        [0x801CEA30] = SoTN_bo4.BO4_func_80121F58,
        [0x801CEDF4] = SoTN_bo4.BO4_EntityMist,
        [0x801D0318] = SoTN_bo4.EntityDopplegangerDissolves_bo4,
        [0x801D0D4C] = SoTN_bo4.ReboundStoneBounce1_bo4,
        [0x801D0D90] = SoTN_bo4.ReboundStoneBounce2_bo4,
        [0x801D0DE0] = SoTN_bo4.BO4_EntitySubwpnReboundStone,
        [0x801D162C] = SoTN_bo4.DopplegangerUnarmedAttack_bo4,
        [0x801D17EC] = SoTN_bo4.BO4_EntitySubwpnKnife,
        [0x801D2020] = SoTN_bo4.UnkPrimHelper_bo4,
        [0x801D2408] = SoTN_bo4.UpdateAnimation_bo4,
        [0x801D2558] = SoTN_bo4.FindFirstUnkPrim_bo4,
        [0x801D2588] = SoTN_bo4.FindFirstUnkPrim2_bo4,
        [0x801D2604] = SoTN_bo4.PrimToggleVisibility_bo4,
        [0x801D268C] = SoTN_bo4.PrimResetNext_bo4,
        [0x801D276C] = SoTN_bo4.UnkPolyFunc2_bo4,
        [0x801D27C0] = SoTN_bo4.UnkPolyFunc0_bo4,
        [0x801D27EC] = SoTN_bo4.PrimDecreaseBrightness_bo4,
        [0x801D2850] = SoTN_bo4.EntityLifeUpSpawn_bo4,
    };
}
