namespace Recompiled;

using System;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

/// <summary>
/// Runtime descriptor for the rbo3 overlay: where it sits on disc, where it loads in guest memory,
/// and which translated routine replaces each original code address.
/// </summary>
public sealed class Rbo3DispatchTable : IOverlay {
    /// <summary>
    /// The name is kept exactly as it stands and appears as the suffix of most routine names in the
    /// table below.
    /// </summary>
    public string Name => "rbo3";
    /// <summary>
    /// The start sector on the disc image from which this overlay is read.
    /// </summary>
    public int LbaStart => 46035;
    /// <summary>
    /// This is 0x80180000. Every key in Functions is an absolute address inside this overlay, so
    /// changing Base without rebasing the keys breaks every lookup.
    /// </summary>
    public uint Base => 2149056512;
    /// <summary>
    /// The size in bytes (0x20630), so the overlay spans 0x80180000 up to 0x801A0630 exclusive. The
    /// highest key, 2149184248, is 4920 bytes below that end. The lowest key, 2149126272, is 69760
    /// bytes past Base.
    /// </summary>
    public uint Size => 132656;

    /// <summary>
    /// Built once per instance and exposed read-only. The entries use indexer assignment rather
    /// than Add, so a repeated address would silently replace the earlier routine instead of
    /// throwing at construction. Each key must be the exact start address of an original routine.
    /// An address that lands mid-routine or is off by one instruction (4 bytes) will not match.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, Action<CpuContext, IMemory>> {
        [2149126272] = SoTN_rbo3.RBO3_EntityBackgroundBlock,
        [2149126472] = SoTN_rbo3.RBO3_EntityLockCamera,
        [2149126916] = SoTN_rbo3.EntityBreakable_rbo3,
        [2149127224] = SoTN_rbo3.func_us_80191438,
        [2149128092] = SoTN_rbo3.EntityMedusa,
        [2149130272] = SoTN_rbo3.func_us_80192020,
        [2149130988] = SoTN_rbo3.func_us_801922EC,
        [2149131228] = SoTN_rbo3.func_us_801923DC,
        [2149132696] = SoTN_rbo3.func_us_80192998,
        [2149133112] = SoTN_rbo3.func_us_80192B38,
        [2149133668] = SoTN_rbo3.func_us_80192D64,
        [2149134416] = SoTN_rbo3.func_us_80193050,
        [2149134744] = SoTN_rbo3.Random_rbo3,
        [2149134792] = SoTN_rbo3.Update_rbo3,
        [2149135556] = SoTN_rbo3.UpdateStageEntities_rbo3,
        [2149135820] = SoTN_rbo3.HitDetection_rbo3,
        [2149140196] = SoTN_rbo3.EntityDamageDisplay_rbo3,
        [2149141896] = SoTN_rbo3.CreateEntityFromLayout_rbo3,
        [2149142092] = SoTN_rbo3.CreateEntityWhenInVerticalRange_rbo3,
        [2149142372] = SoTN_rbo3.CreateEntityWhenInHorizontalRange_rbo3,
        [2149142652] = SoTN_rbo3.FindFirstEntityToTheRight_rbo3,
        [2149142728] = SoTN_rbo3.FindFirstEntityToTheLeft_rbo3,
        [2149142816] = SoTN_rbo3.CreateEntitiesToTheRight_rbo3,
        [2149143068] = SoTN_rbo3.CreateEntitiesToTheLeft_rbo3,
        [2149143344] = SoTN_rbo3.FindFirstEntityAbove_rbo3,
        [2149143420] = SoTN_rbo3.FindFirstEntityBelow_rbo3,
        [2149143508] = SoTN_rbo3.CreateEntitiesAbove_rbo3,
        [2149143760] = SoTN_rbo3.CreateEntitiesBelow_rbo3,
        [2149144036] = SoTN_rbo3.InitRoomEntities_rbo3,
        [2149144412] = SoTN_rbo3.UpdateRoomPosition_rbo3,
        [2149144592] = SoTN_rbo3.CreateEntityFromCurrentEntity_rbo3,
        [2149144708] = SoTN_rbo3.CreateEntityFromEntity_rbo3,
        [2149144832] = SoTN_rbo3.EntityIsNearPlayer_rbo3,
        [2149144952] = SoTN_rbo3.RBO3_EntityRedDoor,
        [2149148080] = SoTN_rbo3.DestroyEntity_rbo3,
        [2149148188] = SoTN_rbo3.DestroyEntitiesFromIndex_rbo3,
        [2149148312] = SoTN_rbo3.PreventEntityFromRespawning_rbo3,
        [2149148384] = SoTN_rbo3.AnimateEntity_rbo3,
        [2149148568] = SoTN_rbo3.UnkAnimFunc_rbo3,
        [2149148848] = SoTN_rbo3.GetDistanceToPlayerX_rbo3,
        [2149148908] = SoTN_rbo3.GetDistanceToPlayerY_rbo3,
        [2149148960] = SoTN_rbo3.GetSideToPlayer_rbo3,
        [2149149028] = SoTN_rbo3.MoveEntity_rbo3,
        [2149149076] = SoTN_rbo3.FallEntity_rbo3,
        [2149149120] = SoTN_rbo3.UnkCollisionFunc3_rbo3,
        [2149149752] = SoTN_rbo3.UnkCollisionFunc2_rbo3,
        [2149150240] = SoTN_rbo3.AllocEntity_rbo3,
        [2149150336] = SoTN_rbo3.GetSineScaled_rbo3,
        [2149150380] = SoTN_rbo3.GetSine_rbo3,
        [2149150408] = SoTN_rbo3.SetEntityVelocityFromAngle_rbo3,
        [2149150516] = SoTN_rbo3.Ratan2Shifted_rbo3,
        [2149150572] = SoTN_rbo3.GetAngleBetweenEntitiesShifted_rbo3,
        [2149150644] = SoTN_rbo3.GetAnglePointToEntityShifted_rbo3,
        [2149150716] = SoTN_rbo3.AdjustValueWithinThreshold_rbo3,
        [2149150804] = SoTN_rbo3.UnkEntityFunc0_rbo3,
        [2149150944] = SoTN_rbo3.Ratan2_rbo3,
        [2149150992] = SoTN_rbo3.GetAngleBetweenEntities_rbo3,
        [2149151048] = SoTN_rbo3.GetAnglePointToEntity_rbo3,
        [2149151120] = SoTN_rbo3.GetNormalizedAngle_rbo3,
        [2149151216] = SoTN_rbo3.SetStep_rbo3,
        [2149151248] = SoTN_rbo3.SetSubStep_rbo3,
        [2149151276] = SoTN_rbo3.EntityExplosionSpawn_rbo3,
        [2149151424] = SoTN_rbo3.InitializeEntity_rbo3,
        [2149151676] = SoTN_rbo3.EntityDummy_rbo3,
        [2149151716] = SoTN_rbo3.UnkCollisionFunc_rbo3,
        [2149152012] = SoTN_rbo3.CheckFieldCollision_rbo3,
        [2149152356] = SoTN_rbo3.GetPlayerCollisionWith_rbo3,
        [2149153192] = SoTN_rbo3.ReplaceBreakableWithItemDrop_rbo3,
        [2149153376] = SoTN_rbo3.PrizeDropFall_rbo3,
        [2149153508] = SoTN_rbo3.PrizeDropFall2_rbo3,
        [2149153856] = SoTN_rbo3.CollectHeart_rbo3,
        [2149153984] = SoTN_rbo3.CollectGold_rbo3,
#if false // Left out of the build (see README): needs CollectSubweapon_rbo3, which nothing defines
        [2149154204] = SoTN_rbo3.CollectSubweapon_rbo3,
#endif
        [2149154484] = SoTN_rbo3.CollectHeartVessel_rbo3,
        [2149154648] = SoTN_rbo3.CollectLifeVessel_rbo3,
        [2149154728] = SoTN_rbo3.CollectDummy_rbo3,
#if false // Left out of the build (see README): needs EntityPrizeDrop_rbo3, itself left out
        [2149154768] = SoTN_rbo3.EntityPrizeDrop_rbo3,
#endif
        [2149156932] = SoTN_rbo3.EntityExplosion_rbo3,
        [2149157184] = SoTN_rbo3.BlinkItem_rbo3,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_rbo3, itself left out
        [2149157348] = SoTN_rbo3.EntityEquipItemDrop_rbo3,
#endif
        [2149158860] = SoTN_rbo3.BlitChar_rbo3,
        [2149159548] = SoTN_rbo3.EntityRelicOrb_rbo3,
        [2149162316] = SoTN_rbo3.EntityHeartDrop_rbo3,
        [2149162600] = SoTN_rbo3.EntityMessageBox_rbo3,
        [2149163972] = SoTN_rbo3.CheckColliderOffsets_rbo3,
        [2149164212] = SoTN_rbo3.EntityUnkId13_rbo3,
        [2149164484] = SoTN_rbo3.EntityExplosionVariantsSpawner_rbo3,
        [2149164788] = SoTN_rbo3.EntityGreyPuffSpawner_rbo3,
        [2149165020] = SoTN_rbo3.EntityExplosionVariants_rbo3,
        [2149165260] = SoTN_rbo3.EntityGreyPuff_rbo3,
        [2149165504] = SoTN_rbo3.EntityOlroxDrool_rbo3,
        [2149166064] = SoTN_rbo3.UnkCollisionFunc5_rbo3,
        [2149166316] = SoTN_rbo3.UnkCollisionFunc4_rbo3,
        [2149167724] = SoTN_rbo3.EntityIntenseExplosion_rbo3,
        [2149167980] = SoTN_rbo3.InitializeUnkEntity_rbo3,
        [2149168184] = SoTN_rbo3.MakeEntityFromId_rbo3,
        [2149168384] = SoTN_rbo3.MakeExplosions_rbo3,
#if false // Left out of the build (see README): needs EntityBigRedFireball_rbo3, which nothing defines
        [2149168568] = SoTN_rbo3.EntityBigRedFireball_rbo3,
#endif
        [2149169040] = SoTN_rbo3.UnkRecursivePrimFunc1_rbo3,
        [2149170544] = SoTN_rbo3.UnkRecursivePrimFunc2_rbo3,
        [2149172336] = SoTN_rbo3.ClutLerp_rbo3,
        [2149172840] = SoTN_rbo3.PlaySfxPositional_rbo3,
        [2149173088] = SoTN_rbo3.StageNamePopupDissolver_rbo3,
        [2149173552] = SoTN_rbo3.EntityStageNamePopup_rbo3,
        [2149176756] = SoTN_rbo3.EntitySoulStealOrb_rbo3,
        [2149177672] = SoTN_rbo3.EntityEnemyBlood_rbo3,
        [2149178872] = SoTN_rbo3.EntityRoomForeground_rbo3,
        [2149179108] = SoTN_rbo3.BottomCornerText_rbo3,
        [2149179924] = SoTN_rbo3.UnkPrimHelper_rbo3,
        [2149180924] = SoTN_rbo3.UpdateAnimation_rbo3,
        [2149181260] = SoTN_rbo3.FindFirstUnkPrim_rbo3,
        [2149181308] = SoTN_rbo3.FindFirstUnkPrim2_rbo3,
        [2149181432] = SoTN_rbo3.PrimToggleVisibility_rbo3,
        [2149181568] = SoTN_rbo3.PrimResetNext_rbo3,
        [2149181792] = SoTN_rbo3.UnkPolyFunc2_rbo3,
        [2149181876] = SoTN_rbo3.UnkPolyFunc0_rbo3,
        [2149181920] = SoTN_rbo3.PrimDecreaseBrightness_rbo3,
        [2149182020] = SoTN_rbo3.EntityLifeUpSpawn_rbo3,
        [2149184248] = SoTN_rbo3.EntityClouds_rbo3,
    };
}
