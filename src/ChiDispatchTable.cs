using System;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

#region Dispatch: chi

/// <summary>
/// Describes one stage module: where to read it from the disc, where it sits in memory, and which
/// translated routine stands in for each original code address. Every member returns fixed values,
/// so the description never changes at run time.
/// </summary>
public sealed class ChiDispatchTable : IOverlay
{
    /// <summary>
    /// Identifier for this module. The routine names in Functions carry the same "chi" suffix or
    /// prefix.
    /// </summary>
    public string Name   => "chi";
    /// <summary>
    /// Logical block address on the disc where this module's data starts. It is independent of
    /// Base, so changing one does not move the other.
    /// </summary>
    public int    LbaStart => 31167;
    /// <summary>
    /// Load address of the module in the original memory map. Every key in Functions is an absolute
    /// address built on this base, so moving it would require rewriting every key along with it.
    /// </summary>
    public uint   Base     => 0x80180000;
    /// <summary>
    /// Byte length of the loaded image: 0x2F428 is 193576 bytes, so the image ends at 0x801AF428.
    /// The highest key, 2149246732 (0x801AF00C), stays below that end.
    /// </summary>
    public uint   Size     => 0x0002F428;

    /// <summary>
    /// Keys are the original entry addresses written in decimal, so each one must land inside Base
    /// to Base + Size. For example, 2149177656 is 0x8019D938, which matches func_8019D938. The
    /// index-initializer syntax assigns through the indexer, so a repeated key silently replaces
    /// the earlier entry rather than throwing. Only exact entry addresses are present; an address
    /// in the middle of a routine has no entry here.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
      [2149168124] = SoTN_chi.CHI_EntityBackgroundBlock,
      [2149168348] = SoTN_chi.CHI_EntityLockCamera,
      [2149168792] = SoTN_chi.CHI_EntityBreakable,
      [2149169428] = SoTN_chi.CHI_EntityBreakableDebris,
      [2149170444] = SoTN_chi.UpdateFallingPebble,
      [2149170680] = SoTN_chi.EntityDemonSwitch,
      [2149170908] = SoTN_chi.EntityDemonSwitchWall,
      [2149171996] = SoTN_chi.EntityBreakableWallDebris_chi,
      [2149172684] = SoTN_chi.EntityBreakableWall_chi,
      [2149174184] = SoTN_chi.EntityCerberusGateDebug,
      [2149175512] = SoTN_chi.UpdateDustParticles,
      [2149175720] = SoTN_chi.EntityFallingStairs,
      [2149177656] = SoTN_chi.func_8019D938,
      [2149177756] = SoTN_chi.func_8019D99C,
      [2149177800] = SoTN_chi.EntityFallingStep,
      [2149178996] = SoTN_chi.Random_chi,
      [2149179044] = SoTN_chi.Update_chi,
      [2149179808] = SoTN_chi.UpdateStageEntities_chi,
      [2149180072] = SoTN_chi.HitDetection_chi,
      [2149184448] = SoTN_chi.EntityDamageDisplay_chi,
      [2149186148] = SoTN_chi.CreateEntityFromLayout_chi,
      [2149186344] = SoTN_chi.CreateEntityWhenInVerticalRange_chi,
      [2149186624] = SoTN_chi.CreateEntityWhenInHorizontalRange_chi,
      [2149186904] = SoTN_chi.FindFirstEntityToTheRight_chi,
      [2149186980] = SoTN_chi.FindFirstEntityToTheLeft_chi,
      [2149187068] = SoTN_chi.CreateEntitiesToTheRight_chi,
      [2149187320] = SoTN_chi.CreateEntitiesToTheLeft_chi,
      [2149187596] = SoTN_chi.FindFirstEntityAbove_chi,
      [2149187672] = SoTN_chi.FindFirstEntityBelow_chi,
      [2149187760] = SoTN_chi.CreateEntitiesAbove_chi,
      [2149188012] = SoTN_chi.CreateEntitiesBelow_chi,
      [2149188288] = SoTN_chi.InitRoomEntities_chi,
      [2149188664] = SoTN_chi.UpdateRoomPosition_chi,
      [2149188844] = SoTN_chi.CreateEntityFromCurrentEntity_chi,
      [2149188960] = SoTN_chi.CreateEntityFromEntity_chi,
      [2149189084] = SoTN_chi.EntityIsNearPlayer_chi,
      [2149189204] = SoTN_chi.CHI_EntityRedDoor,
      [2149192332] = SoTN_chi.DestroyEntity_chi,
      [2149192440] = SoTN_chi.DestroyEntitiesFromIndex_chi,
      [2149192564] = SoTN_chi.PreventEntityFromRespawning_chi,
      [2149192636] = SoTN_chi.AnimateEntity_chi,
      [2149192820] = SoTN_chi.UnkAnimFunc_chi,
      [2149193100] = SoTN_chi.GetDistanceToPlayerX_chi,
      [2149193160] = SoTN_chi.GetDistanceToPlayerY_chi,
      [2149193212] = SoTN_chi.GetSideToPlayer_chi,
      [2149193280] = SoTN_chi.MoveEntity_chi,
      [2149193328] = SoTN_chi.FallEntity_chi,
      [2149193372] = SoTN_chi.UnkCollisionFunc3_chi,
      [2149194004] = SoTN_chi.UnkCollisionFunc2_chi,
      [2149194492] = SoTN_chi.AllocEntity_chi,
      [2149194588] = SoTN_chi.GetSineScaled_chi,
      [2149194632] = SoTN_chi.GetSine_chi,
      [2149194660] = SoTN_chi.SetEntityVelocityFromAngle_chi,
      [2149194768] = SoTN_chi.Ratan2Shifted_chi,
      [2149194824] = SoTN_chi.GetAngleBetweenEntitiesShifted_chi,
      [2149194896] = SoTN_chi.GetAnglePointToEntityShifted_chi,
      [2149194968] = SoTN_chi.AdjustValueWithinThreshold_chi,
      [2149195056] = SoTN_chi.UnkEntityFunc0_chi,
      [2149195196] = SoTN_chi.Ratan2_chi,
      [2149195244] = SoTN_chi.GetAngleBetweenEntities_chi,
      [2149195300] = SoTN_chi.GetAnglePointToEntity_chi,
      [2149195372] = SoTN_chi.GetNormalizedAngle_chi,
      [2149195468] = SoTN_chi.SetStep_chi,
      [2149195500] = SoTN_chi.SetSubStep_chi,
      [2149195528] = SoTN_chi.EntityExplosionSpawn_chi,
      [2149195676] = SoTN_chi.InitializeEntity_chi,
      [2149195928] = SoTN_chi.EntityDummy_chi,
      [2149195968] = SoTN_chi.UnkCollisionFunc_chi,
      [2149196264] = SoTN_chi.CheckFieldCollision_chi,
      [2149196608] = SoTN_chi.GetPlayerCollisionWith_chi,
      [2149197444] = SoTN_chi.ReplaceBreakableWithItemDrop_chi,
      [2149197628] = SoTN_chi.PrizeDropFall_chi,
      [2149197760] = SoTN_chi.PrizeDropFall2_chi,
      [2149198108] = SoTN_chi.CollectHeart_chi,
      [2149198236] = SoTN_chi.CollectGold_chi,
#if false // Left out of the build (see README): needs CollectSubweapon_chi, which nothing defines
      [2149198456] = SoTN_chi.CollectSubweapon_chi,
#endif
      [2149198736] = SoTN_chi.CollectHeartVessel_chi,
      [2149198900] = SoTN_chi.CollectLifeVessel_chi,
      [2149198980] = SoTN_chi.CollectDummy_chi,
#if false // Left out of the build (see README): needs EntityPrizeDrop_chi, itself left out
      [2149199020] = SoTN_chi.EntityPrizeDrop_chi,
#endif
      [2149201184] = SoTN_chi.EntityExplosion_chi,
      [2149201436] = SoTN_chi.BlinkItem_chi,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_chi, itself left out
      [2149201600] = SoTN_chi.EntityEquipItemDrop_chi,
#endif
      [2149203112] = SoTN_chi.BlitChar_chi,
      [2149203800] = SoTN_chi.EntityRelicOrb_chi,
      [2149206568] = SoTN_chi.EntityHeartDrop_chi,
      [2149206864] = SoTN_chi.EntityMessageBox_chi,
      [2149208236] = SoTN_chi.CheckColliderOffsets_chi,
      [2149208476] = SoTN_chi.EntityUnkId13_chi,
      [2149208748] = SoTN_chi.EntityExplosionVariantsSpawner_chi,
      [2149209052] = SoTN_chi.EntityGreyPuffSpawner_chi,
      [2149209284] = SoTN_chi.EntityExplosionVariants_chi,
      [2149209524] = SoTN_chi.EntityGreyPuff_chi,
      [2149209768] = SoTN_chi.EntityOlroxDrool_chi,
      [2149210328] = SoTN_chi.UnkCollisionFunc5_chi,
      [2149210580] = SoTN_chi.UnkCollisionFunc4_chi,
#if false // Left out of the build (see README): needs EntityIntenseExplosion_chi, which nothing defines
      [2149211988] = SoTN_chi.EntityIntenseExplosion_chi,
#endif
#if false // Left out of the build (see README): needs InitializeUnkEntity_chi, which nothing defines
      [2149212244] = SoTN_chi.InitializeUnkEntity_chi,
#endif
      [2149212448] = SoTN_chi.MakeEntityFromId_chi,
#if false // Left out of the build (see README): needs MakeExplosions_chi, which nothing defines
      [2149212648] = SoTN_chi.MakeExplosions_chi,
#endif
      [2149212832] = SoTN_chi.EntityBigRedFireball_chi,
      [2149213304] = SoTN_chi.UnkRecursivePrimFunc1_chi,
      [2149214808] = SoTN_chi.UnkRecursivePrimFunc2_chi,
      [2149216600] = SoTN_chi.ClutLerp_chi,
      [2149217104] = SoTN_chi.PlaySfxPositional_chi,
      [2149217352] = SoTN_chi.EntitySoulStealOrb_chi,
      [2149218268] = SoTN_chi.EntityEnemyBlood_chi,
      [2149219468] = SoTN_chi.EntityRoomForeground_chi,
      [2149219704] = SoTN_chi.BottomCornerText_chi,
      [2149220520] = SoTN_chi.SalemWitchTrySpawnShadow_chi,
      [2149220668] = SoTN_chi.EntitySalemWitch_chi,
#if false // Left out of the build (see README): needs EntitySalemWitchGlow_chi, which nothing defines
      [2149223912] = SoTN_chi.EntitySalemWitchGlow_chi,
#endif
#if false // Left out of the build (see README): needs EntitySalemWitchCurse_chi, which nothing defines
      [2149224108] = SoTN_chi.EntitySalemWitchCurse_chi,
#endif
#if false // Left out of the build (see README): needs EntitySalemWitchTriboltLaunch_chi, which nothing defines
      [2149225428] = SoTN_chi.EntitySalemWitchTriboltLaunch_chi,
#endif
      [2149225864] = SoTN_chi.EntitySalemWitchTriboltProjectile_chi,
      [2149226440] = SoTN_chi.EntityGremlin_chi,
      [2149227840] = SoTN_chi.EntityGremlinEffect_chi,
      [2149228180] = SoTN_chi.EntityGremlinFire_chi,
      [2149228576] = SoTN_chi.EntityThornweed_chi,
      [2149229456] = SoTN_chi.EntityCorpseweed_chi,
      [2149232832] = SoTN_chi.EntityCorpseweedProjectile_chi,
      [2149233992] = SoTN_chi.SetupPrimsForEntitySpriteParts,
      [2149234636] = SoTN_chi.EntityVenusWeed,
      [2149236852] = SoTN_chi.EntityVenusWeedFlower,
      [2149238576] = SoTN_chi.EntityVenusWeedTendril,
      [2149239660] = SoTN_chi.EntityVenusWeedDart,
      [2149240564] = SoTN_chi.EntityVenusWeedSpike,
      [2149241068] = SoTN_chi.StageNamePopupDissolver_chi,
      [2149241532] = SoTN_chi.EntityStageNamePopup_chi,
      [2149244736] = SoTN_chi.UnkPrimHelper_chi,
      [2149245736] = SoTN_chi.UpdateAnimation_chi,
      [2149246072] = SoTN_chi.FindFirstUnkPrim_chi,
      [2149246120] = SoTN_chi.FindFirstUnkPrim2_chi,
      [2149246244] = SoTN_chi.PrimToggleVisibility_chi,
      [2149246380] = SoTN_chi.PrimResetNext_chi,
      [2149246604] = SoTN_chi.UnkPolyFunc2_chi,
      [2149246688] = SoTN_chi.UnkPolyFunc0_chi,
      [2149246732] = SoTN_chi.PrimDecreaseBrightness_chi
    };
}

#endregion
