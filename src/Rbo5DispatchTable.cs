using System.Runtime.CompilerServices;

namespace Recompiled;

/// <summary>
/// Every member except Functions returns a constant, so any number of instances describe the same
/// overlay. The runtime receives it through IOverlay. Name, LbaStart, Base and Size must all
/// describe the same overlay image that the Functions addresses were taken from.
/// </summary>
public sealed class Rbo5DispatchTable : global::ZalriVel.Runtime.Dispatch.IOverlay
{
    /// <summary>
    /// This is the overlay's identifier as reported to the runtime. The same token appears as the
    /// suffix on most member names in SoTN_rbo5.
    /// </summary>
    public string Name => "rbo5";
    /// <summary>
    /// LbaStart is a disc sector index, not a byte offset. Byte counts such as Size cannot be added
    /// to it directly.
    /// </summary>
    public int LbaStart => 46535;
    /// <summary>
    /// Base is the address the overlay's first byte is loaded to. It is in the same address space
    /// as the Functions keys, so changing it without moving every key would leave the keys pointing
    /// outside the overlay. The first key, 0x801B32D8, is 0x332D8 bytes above Base.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Size is in bytes. With Base 0x80180000 it gives an exclusive end of 0x80180000 + 345096 =
    /// 0x801D4408. Every key in Functions must fall inside that range. The last key, 0x801D1E20,
    /// sits 0x25E8 bytes below the end.
    /// </summary>
    public uint Size => 345096;

    /// <summary>
    /// Each entry maps an exact routine entry address to its translation, so an address inside a
    /// routine body has no key. The indexer-style initializer overwrites silently, so a repeated
    /// address keeps only the last routine listed instead of throwing as Add would. Every key here
    /// is a multiple of 4. Each value is a method group converted to Action&lt;CpuContext,
    /// IMemory&gt;, so every SoTN_rbo5 member listed must be static, take exactly those two
    /// parameters and return void, or this will not compile. The dictionary is built once per table
    /// instance when the instance is created.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<global::ZalriVel.Runtime.Context.CpuContext, global::ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new global::System.Collections.Generic.Dictionary<uint, System.Action<global::ZalriVel.Runtime.Context.CpuContext, global::ZalriVel.Runtime.Memory.IMemory>>
    {
		// Entries are written in ascending address order to make gaps and duplicates easy to spot
		// when inserting one. Keep new entries in order. A member name that embeds an address does
		// not have to match its key. 0x801C4410, for example, maps to RBO5_func_8010DA2C.
		[0x801B32D8] = SoTN_rbo5.RBO5_EntityBackgroundBlock,
		[0x801B33A0] = SoTN_rbo5.RBO5_EntityLockCamera,
		[0x801B355C] = SoTN_rbo5.EntityBreakable_rbo5,
		[0x801B3690] = SoTN_rbo5.EntityUnkId18_rbo5,
		[0x801B3B0C] = SoTN_rbo5.EntityUnkId17_rbo5,
		[0x801B40A8] = SoTN_rbo5.EntityUnkId1C_rbo5,
		[0x801B4210] = SoTN_rbo5.EntityUnkId19_rbo5,
		[0x801B4A30] = SoTN_rbo5.EntityUnkId1A_rbo5,
		[0x801B5004] = SoTN_rbo5.func_us_801B5004,
		[0x801B5070] = SoTN_rbo5.EntityUnkId1E,
		[0x801B54F0] = SoTN_rbo5.EntityUnkId1B_rbo5,
		[0x801B58F0] = SoTN_rbo5.Random_rbo5,
		[0x801B5920] = SoTN_rbo5.Update_rbo5,
		[0x801B5C1C] = SoTN_rbo5.UpdateStageEntities_rbo5,
		[0x801B5D24] = SoTN_rbo5.HitDetection_rbo5,
		[0x801B6E3C] = SoTN_rbo5.EntityDamageDisplay_rbo5,
		[0x801B74E0] = SoTN_rbo5.CreateEntityFromLayout_rbo5,
		[0x801B75A4] = SoTN_rbo5.CreateEntityWhenInVerticalRange_rbo5,
		[0x801B76BC] = SoTN_rbo5.CreateEntityWhenInHorizontalRange_rbo5,
		[0x801B77D4] = SoTN_rbo5.FindFirstEntityToTheRight_rbo5,
		[0x801B7820] = SoTN_rbo5.FindFirstEntityToTheLeft_rbo5,
		[0x801B7878] = SoTN_rbo5.CreateEntitiesToTheRight_rbo5,
		[0x801B7974] = SoTN_rbo5.CreateEntitiesToTheLeft_rbo5,
		[0x801B7A88] = SoTN_rbo5.FindFirstEntityAbove_rbo5,
		[0x801B7AD4] = SoTN_rbo5.FindFirstEntityBelow_rbo5,
		[0x801B7B2C] = SoTN_rbo5.CreateEntitiesAbove_rbo5,
		[0x801B7C28] = SoTN_rbo5.CreateEntitiesBelow_rbo5,
		[0x801B7D3C] = SoTN_rbo5.InitRoomEntities_rbo5,
		[0x801B7EB4] = SoTN_rbo5.UpdateRoomPosition_rbo5,
		[0x801B7F68] = SoTN_rbo5.CreateEntityFromCurrentEntity_rbo5,
		[0x801B7FDC] = SoTN_rbo5.CreateEntityFromEntity_rbo5,
		[0x801B8058] = SoTN_rbo5.EntityIsNearPlayer_rbo5,
		[0x801B80D0] = SoTN_rbo5.RBO5_EntityRedDoor,
		[0x801B8D08] = SoTN_rbo5.DestroyEntity_rbo5,
		[0x801B8D74] = SoTN_rbo5.DestroyEntitiesFromIndex_rbo5,
		[0x801B8DF0] = SoTN_rbo5.PreventEntityFromRespawning_rbo5,
		[0x801B8E38] = SoTN_rbo5.AnimateEntity_rbo5,
		[0x801B8EF0] = SoTN_rbo5.UnkAnimFunc_rbo5,
		[0x801B9008] = SoTN_rbo5.GetDistanceToPlayerX_rbo5,
		[0x801B9044] = SoTN_rbo5.GetDistanceToPlayerY_rbo5,
		[0x801B9078] = SoTN_rbo5.GetSideToPlayer_rbo5,
		[0x801B90BC] = SoTN_rbo5.MoveEntity_rbo5,
		[0x801B90EC] = SoTN_rbo5.FallEntity_rbo5,
		[0x801B9118] = SoTN_rbo5.UnkCollisionFunc3_rbo5,
		[0x801B9390] = SoTN_rbo5.UnkCollisionFunc2_rbo5,
		[0x801B9578] = SoTN_rbo5.AllocEntity_rbo5,
		[0x801B95D8] = SoTN_rbo5.GetSineScaled_rbo5,
		[0x801B9604] = SoTN_rbo5.GetSine_rbo5,
		[0x801B9620] = SoTN_rbo5.SetEntityVelocityFromAngle_rbo5,
		[0x801B968C] = SoTN_rbo5.Ratan2Shifted_rbo5,
		[0x801B96C4] = SoTN_rbo5.GetAngleBetweenEntitiesShifted_rbo5,
		[0x801B970C] = SoTN_rbo5.GetAnglePointToEntityShifted_rbo5,
		[0x801B9754] = SoTN_rbo5.AdjustValueWithinThreshold_rbo5,
		[0x801B97AC] = SoTN_rbo5.UnkEntityFunc0_rbo5,
		[0x801B9838] = SoTN_rbo5.Ratan2_rbo5,
		[0x801B9868] = SoTN_rbo5.GetAngleBetweenEntities_rbo5,
		[0x801B98A0] = SoTN_rbo5.GetAnglePointToEntity_rbo5,
		[0x801B98E8] = SoTN_rbo5.GetNormalizedAngle_rbo5,
		[0x801B9948] = SoTN_rbo5.SetStep_rbo5,
		[0x801B9968] = SoTN_rbo5.SetSubStep_rbo5,
		[0x801B9984] = SoTN_rbo5.EntityExplosionSpawn_rbo5,
		[0x801B9A18] = SoTN_rbo5.InitializeEntity_rbo5,
		[0x801B9B14] = SoTN_rbo5.EntityDummy_rbo5,
		[0x801B9B3C] = SoTN_rbo5.UnkCollisionFunc_rbo5,
		[0x801B9C64] = SoTN_rbo5.CheckFieldCollision_rbo5,
		[0x801B9DBC] = SoTN_rbo5.GetPlayerCollisionWith_rbo5,
		[0x801BA100] = SoTN_rbo5.ReplaceBreakableWithItemDrop_rbo5,
		[0x801BA1B8] = SoTN_rbo5.PrizeDropFall_rbo5,
		[0x801BA23C] = SoTN_rbo5.PrizeDropFall2_rbo5,
		[0x801BA398] = SoTN_rbo5.CollectHeart_rbo5,
		[0x801BA418] = SoTN_rbo5.CollectGold_rbo5,
		[0x801BA4F4] = SoTN_rbo5.CollectSubweapon_rbo5,
		[0x801BA60C] = SoTN_rbo5.CollectHeartVessel_rbo5,
		[0x801BA6B0] = SoTN_rbo5.CollectLifeVessel_rbo5,
		[0x801BA700] = SoTN_rbo5.CollectDummy_rbo5,
		[0x801BA728] = SoTN_rbo5.EntityPrizeDrop_rbo5,
#if false // Left out of the build (see README): needs EntityExplosion_rbo5, which nothing defines
		[0x801BAF9C] = SoTN_rbo5.EntityExplosion_rbo5,
#endif
		[0x801BB098] = SoTN_rbo5.BlinkItem_rbo5,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_rbo5, which nothing defines
		[0x801BB13C] = SoTN_rbo5.EntityEquipItemDrop_rbo5,
#endif
		[0x801BB724] = SoTN_rbo5.BlitChar_rbo5,
		[0x801BB9D4] = SoTN_rbo5.EntityRelicOrb_rbo5,
		[0x801BC4A4] = SoTN_rbo5.EntityHeartDrop_rbo5,
		[0x801BC5C0] = SoTN_rbo5.EntityMessageBox_rbo5,
		[0x801BCB1C] = SoTN_rbo5.CheckColliderOffsets_rbo5,
		[0x801BCC0C] = SoTN_rbo5.EntityUnkId13_rbo5,
		[0x801BCD1C] = SoTN_rbo5.EntityExplosionVariantsSpawner_rbo5,
		[0x801BCE4C] = SoTN_rbo5.EntityGreyPuffSpawner_rbo5,
		[0x801BCF34] = SoTN_rbo5.EntityExplosionVariants_rbo5,
		[0x801BD024] = SoTN_rbo5.EntityGreyPuff_rbo5,
		[0x801BD118] = SoTN_rbo5.EntityOlroxDrool_rbo5,
		[0x801BD348] = SoTN_rbo5.UnkCollisionFunc5_rbo5,
		[0x801BD444] = SoTN_rbo5.UnkCollisionFunc4_rbo5,
		[0x801BD9C4] = SoTN_rbo5.EntityIntenseExplosion_rbo5,
		[0x801BDAC4] = SoTN_rbo5.InitializeUnkEntity_rbo5,
		[0x801BDB90] = SoTN_rbo5.MakeEntityFromId_rbo5,
		[0x801BDC58] = SoTN_rbo5.MakeExplosions_rbo5,
		[0x801BDD10] = SoTN_rbo5.EntityBigRedFireball_rbo5,
		[0x801BDEE8] = SoTN_rbo5.UnkRecursivePrimFunc1_rbo5,
		[0x801BE4C8] = SoTN_rbo5.UnkRecursivePrimFunc2_rbo5,
		[0x801BEBC8] = SoTN_rbo5.ClutLerp_rbo5,
		[0x801BEDC0] = SoTN_rbo5.PlaySfxPositional_rbo5,
		[0x801BEEB8] = SoTN_rbo5.StageNamePopupDissolver_rbo5,
		[0x801BF088] = SoTN_rbo5.EntityStageNamePopup_rbo5,
		[0x801BFD0C] = SoTN_rbo5.EntitySoulStealOrb_rbo5,
		[0x801C00A0] = SoTN_rbo5.EntityEnemyBlood_rbo5,
		[0x801C0550] = SoTN_rbo5.EntityRoomForeground_rbo5,
		[0x801C063C] = SoTN_rbo5.BottomCornerText_rbo5,
#if false // Left out of the build (see README): needs func_us_801C096C, itself left out
		[0x801C096C] = SoTN_rbo5.func_us_801C096C,
#endif
		[0x801C0C00] = SoTN_rbo5.RBO5_CheckStageCollision,
#if false // Left out of the build (see README): needs EntityDoppleganger40, itself left out
		[0x801C11D4] = SoTN_rbo5.EntityDoppleganger40,
#endif
#if false // Left out of the build (see README): needs func_801C1408_rbo5, itself left out
		[0x801C1408] = SoTN_rbo5.func_801C1408_rbo5,
#endif
		[0x801C1DB0] = SoTN_rbo5.func_us_801C1DB0,
		[0x801C1DC8] = SoTN_rbo5.func_us_801C1DC8,
#if false // Left out of the build (see README): needs EntityUnkId16_rbo5, itself left out
		[0x801C2D90] = SoTN_rbo5.EntityUnkId16_rbo5,
#endif
		[0x801C2EC0] = SoTN_rbo5.RBO5_CheckFloor,
		[0x801C34EC] = SoTN_rbo5.RBO5_CheckCeiling,
		[0x801C3AC8] = SoTN_rbo5.RBO5_CheckWallRight,
		[0x801C3D10] = SoTN_rbo5.RBO5_CheckWallLeft,
		[0x801C3F58] = SoTN_rbo5.SetDopplegangerStep_rbo5,
		[0x801C3F70] = SoTN_rbo5.RBO5_InitPlayerAfterImage,
		[0x801C41DC] = SoTN_rbo5.RBO5_DrawPlayerAfterImage,
		[0x801C4410] = SoTN_rbo5.RBO5_func_8010DA2C,
		[0x801C442C] = SoTN_rbo5.SetDopplegangerAnim_rbo5,
		[0x801C4454] = SoTN_rbo5.RBO5_func_8010DA70,
		[0x801C451C] = SoTN_rbo5.RBO5_UpdateUnarmedAnim,
#if false // Left out of the build (see README): needs RBO5_PlayAnimation, which nothing defines
		[0x801C45E0] = SoTN_rbo5.RBO5_PlayAnimation,
#endif
		[0x801C4784] = SoTN_rbo5.RBO5_UpdateAnim,
		[0x801C4954] = SoTN_rbo5.func_us_801C4954,
		[0x801C4A08] = SoTN_rbo5.ForceAfterImageOn_rbo5,
		[0x801C4A18] = SoTN_rbo5.EnableAfterImage_rbo5,
		[0x801C4A30] = SoTN_rbo5.func_us_801C4A30,
		[0x801C4A60] = SoTN_rbo5.DecelerateX_rbo5,
		[0x801C4AA8] = SoTN_rbo5.DecelerateY_rbo5,
		[0x801C4AF0] = SoTN_rbo5.CheckMoveDirection_rbo5,
#if false // Left out of the build (see README): needs func_us_801C4BA8, which nothing defines
		[0x801C4BA8] = SoTN_rbo5.func_us_801C4BA8,
#endif
		[0x801C4BF8] = SoTN_rbo5.SetSpeedX_rbo5,
#if false // Left out of the build (see README): needs func_8010E3B8_rbo5, which nothing defines
		[0x801C4C20] = SoTN_rbo5.func_8010E3B8_rbo5,
#endif
#if false // Left out of the build (see README): needs func_8010E470_rbo5, which nothing defines
		[0x801C4C48] = SoTN_rbo5.func_8010E470_rbo5,
#endif
#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
		[0x801C4CA8] = SoTN_rbo5.func_8010E570_rbo5,
#endif
#if false // Left out of the build (see README): needs func_8010E6AC_rbo5, which nothing defines
		[0x801C4DE4] = SoTN_rbo5.func_8010E6AC_rbo5,
#endif
		[0x801C4EE4] = SoTN_rbo5.func_us_801C4EE4,
		[0x801C4F90] = SoTN_rbo5.func_us_801C4F90,
		[0x801C4FDC] = SoTN_rbo5.func_us_801C4FDC,
		[0x801C504C] = SoTN_rbo5.func_us_801C504C,
		[0x801C50D8] = SoTN_rbo5.func_8010EA54_rbo5,
		[0x801C5168] = SoTN_rbo5.func_us_801C5168,
		[0x801C5294] = SoTN_rbo5.func_8010ED54_rbo5,
		[0x801C52F8] = SoTN_rbo5.func_us_801C52F8,
		[0x801C55BC] = SoTN_rbo5.func_8010FAF4_rbo5,
		[0x801C55EC] = SoTN_rbo5.func_us_801C55EC,
#if false // Left out of the build (see README): needs func_us_801C5650, itself left out
		[0x801C5650] = SoTN_rbo5.func_us_801C5650,
#endif
		[0x801C5C00] = SoTN_rbo5.func_80111CC0_rbo5,
#if false // Left out of the build (see README): needs DopplegangerStepStand_rbo5, itself left out
		[0x801C5C64] = SoTN_rbo5.DopplegangerStepStand_rbo5,
#endif
#if false // Left out of the build (see README): needs DopplegangerStepWalk_rbo5, itself left out
		[0x801C5E94] = SoTN_rbo5.DopplegangerStepWalk_rbo5,
#endif
#if false // Left out of the build (see README): needs DopplegangerStepJump_rbo5, itself left out
		[0x801C5EE0] = SoTN_rbo5.DopplegangerStepJump_rbo5,
#endif
#if false // Left out of the build (see README): needs DopplegangerStepFall_rbo5, itself left out
		[0x801C61B0] = SoTN_rbo5.DopplegangerStepFall_rbo5,
#endif
#if false // Left out of the build (see README): needs DopplegangerStepCrouch_rbo5, itself left out
		[0x801C61F8] = SoTN_rbo5.DopplegangerStepCrouch_rbo5,
#endif
		[0x801C648C] = SoTN_rbo5.func_us_801C648C,
#if false // Left out of the build (see README): needs DopplegangerStepHighJump_rbo5, itself left out
		[0x801C6584] = SoTN_rbo5.DopplegangerStepHighJump_rbo5,
#endif
		[0x801C6854] = SoTN_rbo5.func_80113E68_rbo5,
		[0x801C68CC] = SoTN_rbo5.func_us_801C68CC,
		[0x801C6950] = SoTN_rbo5.func_us_801C6950,
#if false // Left out of the build (see README): needs DopplegangerHandleDamage_rbo5, itself left out
		[0x801C6990] = SoTN_rbo5.DopplegangerHandleDamage_rbo5,
#endif
		[0x801C6EEC] = SoTN_rbo5.DopplegangerStepKill_rbo5,
		[0x801C76E8] = SoTN_rbo5.BatFormFinished_rbo5,
		[0x801C7794] = SoTN_rbo5.func_8011690C_rbo5,
		[0x801C781C] = SoTN_rbo5.CheckWingSmashInput_rbo5,
		[0x801C7834] = SoTN_rbo5.ControlBatForm_rbo5,
		[0x801C82F0] = SoTN_rbo5.DopplegangerStepUnmorphBat_rbo5,
		[0x801C84F4] = SoTN_rbo5.func_us_801C84F4,
		[0x801C854C] = SoTN_rbo5.ControlMistForm_rbo5,
		[0x801C89D4] = SoTN_rbo5.DopplegangerStepUnmorphMist_rbo5,
#if false // Left out of the build (see README): needs DopplegangerStepSwordWarp_rbo5, itself left out
		[0x801C8BF4] = SoTN_rbo5.DopplegangerStepSwordWarp_rbo5,
#endif
#if false // Left out of the build (see README): needs DopplegangerStepStone_rbo5, itself left out
		[0x801C8CA4] = SoTN_rbo5.DopplegangerStepStone_rbo5,
#endif
		[0x801C907C] = SoTN_rbo5.GetFreeEntity_rbo5,
		[0x801C90F0] = SoTN_rbo5.GetFreeEntityReverse_rbo5,
		[0x801C9174] = SoTN_rbo5.func_80118C28_rbo5,
		[0x801C91D0] = SoTN_rbo5.func_80119E78_rbo5,
		[0x801C92C8] = SoTN_rbo5.DopEntityHitByHoly_rbo5,
		[0x801C95FC] = SoTN_rbo5.PrintDummySet_rbo5,
		[0x801C9624] = SoTN_rbo5.func_us_801C9624,
		[0x801C9818] = SoTN_rbo5.CreateEntFactoryFromEntity_rbo5,
#if false // Left out of the build (see README): needs func_us_801C98BC, which nothing defines
		[0x801C98BC] = SoTN_rbo5.func_us_801C98BC,
#endif
		[0x801C9D58] = SoTN_rbo5.func_us_801C9D58,
		[0x801C9E44] = SoTN_rbo5.EntitySmokePuff_rbo5,
		[0x801CA458] = SoTN_rbo5.DopEntityHitByDark_rbo5,
		[0x801CA630] = SoTN_rbo5.func_8011BD48_rbo5,
		[0x801CA68C] = SoTN_rbo5.EntityDopplegangerBlinkWhite_rbo5,
		[0x801CBC80] = SoTN_rbo5.func_801CBC80,
		[0x801CBCB4] = SoTN_rbo5.EntityDopplegangerOutline_rbo5,
#if false // Left out of the build (see README): needs EntityGravityBootBeam_rbo5, which nothing defines
		[0x801CC3A0] = SoTN_rbo5.EntityGravityBootBeam_rbo5,
#endif
#if false // Left out of the build (see README): needs EntityWingSmashTrail_rbo5, which nothing defines
		[0x801CC658] = SoTN_rbo5.EntityWingSmashTrail_rbo5,
#endif
		[0x801CC788] = SoTN_rbo5.func_us_801CC788,
		[0x801CCEAC] = SoTN_rbo5.func_8011EDA8_rbo5,
		[0x801CD178] = SoTN_rbo5.DopEntityHitByLightning_rbo5,
		[0x801CD890] = SoTN_rbo5.EntityHitByIce_rbo5,
		[0x801CDFFC] = SoTN_rbo5.func_80121F14_rbo5,
		[0x801CE040] = SoTN_rbo5.func_80121F58_rbo5,
#if false // Left out of the build (see README): needs EntityMist_rbo5, which nothing defines
		[0x801CE404] = SoTN_rbo5.EntityMist_rbo5,
#endif
		[0x801CF8C4] = SoTN_rbo5.EntityDopplegangerDissolves_rbo5,
		[0x801D02F8] = SoTN_rbo5.ReboundStoneBounce1_rbo5,
		[0x801D033C] = SoTN_rbo5.ReboundStoneBounce2_rbo5,
		[0x801D038C] = SoTN_rbo5.EntitySubwpnReboundStone_rbo5,
		[0x801D0BD8] = SoTN_rbo5.DopplegangerUnarmedAttack_rbo5,
		[0x801D0D98] = SoTN_rbo5.EntitySubwpnKnife_rbo5,
#if false // Left out of the build (see README): needs UnkPrimHelper_rbo5, which nothing defines
		[0x801D15F0] = SoTN_rbo5.UnkPrimHelper_rbo5,
#endif
		[0x801D19D8] = SoTN_rbo5.UpdateAnimation_rbo5,
		[0x801D1B28] = SoTN_rbo5.FindFirstUnkPrim_rbo5,
		[0x801D1B58] = SoTN_rbo5.FindFirstUnkPrim2_rbo5,
		[0x801D1BD4] = SoTN_rbo5.PrimToggleVisibility_rbo5,
		[0x801D1C5C] = SoTN_rbo5.PrimResetNext_rbo5,
		[0x801D1D3C] = SoTN_rbo5.UnkPolyFunc2_rbo5,
		[0x801D1D90] = SoTN_rbo5.UnkPolyFunc0_rbo5,
		[0x801D1DBC] = SoTN_rbo5.PrimDecreaseBrightness_rbo5,
		[0x801D1E20] = SoTN_rbo5.EntityLifeUpSpawn_rbo5
    };
}
