namespace Recompiled;

/// <summary>
/// Describes one stage overlay to the runtime: where it comes from on disc, where it is loaded, and
/// which translated routine stands for each original entry address.
/// </summary>
public sealed class DreDispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    /// <summary>
    /// Name, LbaStart, Base and Size are expression-bodied, so each read returns the same constant.
    /// The instance carries no state for them.
    /// </summary>
    public string Name => "dre";
    /// <summary>
    /// LbaStart is the overlay's position on disc. It and Size together describe what is read to
    /// fill the range that starts at Base.
    /// </summary>
    public int LbaStart => 40546;
    /// <summary>
    /// Base is the load address the overlay's original code was built for, so the addresses used as
    /// keys in Functions only hold while the overlay sits at this address.
    /// </summary>
    public uint Base => 0x80180000u;
    /// <summary>
    /// Size is in bytes, so the overlay spans Base up to but not including Base + Size. For
    /// example, 0x80180000 + 147404 (0x23FCC) = 0x801A3FCC. Every key in Functions lies inside that
    /// span, from 0x80191A64 up to 0x801A2F10. A new entry or a changed Size should keep it that
    /// way.
    /// </summary>
    public uint Size => 147404u;

    /// <summary>
    /// Each key is the exact entry address of an original routine, so a lookup only matches that
    /// address; an address inside a routine's body finds nothing. The initializer assigns through
    /// the indexer, so a repeated key does not throw: the later entry silently replaces the earlier
    /// one, and one routine drops out of the table. Entry order carries no meaning for lookups.
    /// </summary>
    public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x80191A64u] = SoTN_dre.DRE_EntityBackgroundBlock,
        [0x80191B44u] = SoTN_dre.DRE_EntityLockCamera,
        [0x80191D00u] = SoTN_dre.EntityBreakable_dre,
        [0x80191E34u] = SoTN_dre.EntityBackgroundClouds,
        [0x80192104u] = SoTN_dre.EntitySuccubus,
#if false // Left out of the build (see README): needs EntitySuccubusPetal, which nothing defines
        [0x80193B3Cu] = SoTN_dre.EntitySuccubusPetal,
#endif
#if false // Left out of the build (see README): needs EntitySuccubusWingOverlay, which nothing defines
        [0x80193D7Cu] = SoTN_dre.EntitySuccubusWingOverlay,
#endif
#if false // Left out of the build (see README): needs EntitySuccubusClone, which nothing defines
        [0x80193E18u] = SoTN_dre.EntitySuccubusClone,
#endif
        [0x80194214u] = SoTN_dre.EntityPinkBallProjectile,
        [0x80194488u] = SoTN_dre.EntitySuccubusWingSpike,
        [0x801946C4u] = SoTN_dre.EntitySuccubusWingSpikeTip,
        [0x80194774u] = SoTN_dre.CutsceneUnk1_dre,
        [0x801947C8u] = SoTN_dre.SetCutsceneScript_dre,
        [0x8019498Cu] = SoTN_dre.CutsceneUnk3_dre,
#if false // Left out of the build (see README): needs CutsceneUnk4_dre, itself left out
        [0x801949E8u] = SoTN_dre.CutsceneUnk4_dre,
#endif
#if false // Left out of the build (see README): needs DrawCutsceneActorName_dre, which nothing defines
        [0x80194AA0u] = SoTN_dre.DrawCutsceneActorName_dre,
#endif
#if false // Left out of the build (see README): needs SetCutsceneEnd_dre, which nothing defines
        [0x80194C24u] = SoTN_dre.SetCutsceneEnd_dre,
#endif
#if false // Left out of the build (see README): needs CutsceneRun_dre, which nothing defines
        [0x80194C50u] = SoTN_dre.CutsceneRun_dre,
#endif
#if false // Left out of the build (see README): needs CutsceneSkip_dre, which nothing defines
        [0x80194F14u] = SoTN_dre.CutsceneSkip_dre,
#endif
#if false // Left out of the build (see README): needs ScaleCutsceneAvatar_dre, which nothing defines
        [0x80194FF4u] = SoTN_dre.ScaleCutsceneAvatar_dre,
#endif
#if false // Left out of the build (see README): needs DRE_EntityCutsceneDialogue, which nothing defines
        [0x801950F8u] = SoTN_dre.DRE_EntityCutsceneDialogue,
#endif
        [0x801961DCu] = SoTN_dre.CutsceneCameraPan_dre,
        [0x80196238u] = SoTN_dre.EntityCSMoveAlucard,
        [0x80196678u] = SoTN_dre.EntityUnkId23,
        [0x8019697Cu] = SoTN_dre.EntityFadeToWhite1,
        [0x80196CC8u] = SoTN_dre.EntityFadeToWhite2,
        [0x80196F90u] = SoTN_dre.Random_dre,
        [0x80196FC0u] = SoTN_dre.Update_dre,
        [0x801972BCu] = SoTN_dre.UpdateStageEntities_dre,
        [0x801973C4u] = SoTN_dre.HitDetection_dre,
        [0x801984DCu] = SoTN_dre.EntityDamageDisplay_dre,
        [0x80198B80u] = SoTN_dre.CreateEntityFromLayout_dre,
        [0x80198C44u] = SoTN_dre.CreateEntityWhenInVerticalRange_dre,
        [0x80198D5Cu] = SoTN_dre.CreateEntityWhenInHorizontalRange_dre,
        [0x80198E74u] = SoTN_dre.FindFirstEntityToTheRight_dre,
        [0x80198EC0u] = SoTN_dre.FindFirstEntityToTheLeft_dre,
        [0x80198F18u] = SoTN_dre.CreateEntitiesToTheRight_dre,
        [0x80199014u] = SoTN_dre.CreateEntitiesToTheLeft_dre,
        [0x80199128u] = SoTN_dre.FindFirstEntityAbove_dre,
        [0x80199174u] = SoTN_dre.FindFirstEntityBelow_dre,
        [0x801991CCu] = SoTN_dre.CreateEntitiesAbove_dre,
        [0x801992C8u] = SoTN_dre.CreateEntitiesBelow_dre,
        [0x801993DCu] = SoTN_dre.InitRoomEntities_dre,
        [0x80199554u] = SoTN_dre.UpdateRoomPosition_dre,
        [0x80199608u] = SoTN_dre.CreateEntityFromCurrentEntity_dre,
        [0x8019967Cu] = SoTN_dre.CreateEntityFromEntity_dre,
        [0x801996F8u] = SoTN_dre.EntityIsNearPlayer_dre,
        [0x80199770u] = SoTN_dre.DRE_EntityRedDoor,
        [0x8019A3A8u] = SoTN_dre.DestroyEntity_dre,
        [0x8019A414u] = SoTN_dre.DestroyEntitiesFromIndex_dre,
        [0x8019A490u] = SoTN_dre.PreventEntityFromRespawning_dre,
        [0x8019A4D8u] = SoTN_dre.AnimateEntity_dre,
        [0x8019A590u] = SoTN_dre.UnkAnimFunc_dre,
        [0x8019A6A8u] = SoTN_dre.GetDistanceToPlayerX_dre,
        [0x8019A6E4u] = SoTN_dre.GetDistanceToPlayerY_dre,
        [0x8019A718u] = SoTN_dre.GetSideToPlayer_dre,
        [0x8019A75Cu] = SoTN_dre.MoveEntity_dre,
        [0x8019A78Cu] = SoTN_dre.FallEntity_dre,
        [0x8019A7B8u] = SoTN_dre.UnkCollisionFunc3_dre,
        [0x8019AA30u] = SoTN_dre.UnkCollisionFunc2_dre,
        [0x8019AC18u] = SoTN_dre.AllocEntity_dre,
        [0x8019AC78u] = SoTN_dre.GetSineScaled_dre,
        [0x8019ACA4u] = SoTN_dre.GetSine_dre,
        [0x8019ACC0u] = SoTN_dre.SetEntityVelocityFromAngle_dre,
        [0x8019AD2Cu] = SoTN_dre.Ratan2Shifted_dre,
        [0x8019AD64u] = SoTN_dre.GetAngleBetweenEntitiesShifted_dre,
        [0x8019ADACu] = SoTN_dre.GetAnglePointToEntityShifted_dre,
        [0x8019ADF4u] = SoTN_dre.AdjustValueWithinThreshold_dre,
        [0x8019AE4Cu] = SoTN_dre.UnkEntityFunc0_dre,
        [0x8019AED8u] = SoTN_dre.Ratan2_dre,
        [0x8019AF08u] = SoTN_dre.GetAngleBetweenEntities_dre,
        [0x8019AF40u] = SoTN_dre.GetAnglePointToEntity_dre,
        [0x8019AF88u] = SoTN_dre.GetNormalizedAngle_dre,
        [0x8019AFE8u] = SoTN_dre.SetStep_dre,
        [0x8019B008u] = SoTN_dre.SetSubStep_dre,
        [0x8019B024u] = SoTN_dre.EntityExplosionSpawn_dre,
        [0x8019B0B8u] = SoTN_dre.InitializeEntity_dre,
        [0x8019B1B4u] = SoTN_dre.EntityDummy_dre,
        [0x8019B1DCu] = SoTN_dre.UnkCollisionFunc_dre,
        [0x8019B304u] = SoTN_dre.CheckFieldCollision_dre,
        [0x8019B45Cu] = SoTN_dre.GetPlayerCollisionWith_dre,
        [0x8019B7A0u] = SoTN_dre.ReplaceBreakableWithItemDrop_dre,
        [0x8019B858u] = SoTN_dre.PrizeDropFall_dre,
        [0x8019B8DCu] = SoTN_dre.PrizeDropFall2_dre,
        [0x8019BA38u] = SoTN_dre.CollectHeart_dre,
        [0x8019BAB8u] = SoTN_dre.CollectGold_dre,
        [0x8019BB94u] = SoTN_dre.CollectSubweapon_dre,
        [0x8019BCACu] = SoTN_dre.CollectHeartVessel_dre,
        [0x8019BD50u] = SoTN_dre.CollectLifeVessel_dre,
        [0x8019BDA0u] = SoTN_dre.CollectDummy_dre,
#if false // Left out of the build (see README): needs EntityPrizeDrop_dre, which nothing defines
        [0x8019BDC8u] = SoTN_dre.EntityPrizeDrop_dre,
#endif
#if false // Left out of the build (see README): needs EntityExplosion_dre, which nothing defines
        [0x8019C63Cu] = SoTN_dre.EntityExplosion_dre,
#endif
        [0x8019C738u] = SoTN_dre.BlinkItem_dre,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_dre, which nothing defines
        [0x8019C7DCu] = SoTN_dre.EntityEquipItemDrop_dre,
#endif
        [0x8019CDC4u] = SoTN_dre.BlitChar_dre,
        [0x8019D074u] = SoTN_dre.EntityRelicOrb_dre,
        [0x8019DB44u] = SoTN_dre.EntityHeartDrop_dre,
        [0x8019DC6Cu] = SoTN_dre.EntityMessageBox_dre,
        [0x8019E1C8u] = SoTN_dre.CheckColliderOffsets_dre,
        [0x8019E2B8u] = SoTN_dre.EntityUnkId13_dre,
        [0x8019E3C8u] = SoTN_dre.EntityExplosionVariantsSpawner_dre,
#if false // Left out of the build (see README): needs EntityGreyPuffSpawner_dre, which nothing defines
        [0x8019E4F8u] = SoTN_dre.EntityGreyPuffSpawner_dre,
#endif
#if false // Left out of the build (see README): needs EntityExplosionVariants_dre, which nothing defines
        [0x8019E5E0u] = SoTN_dre.EntityExplosionVariants_dre,
#endif
#if false // Left out of the build (see README): needs EntityGreyPuff_dre, which nothing defines
        [0x8019E6D0u] = SoTN_dre.EntityGreyPuff_dre,
#endif
#if false // Left out of the build (see README): needs EntityOlroxDrool_dre, which nothing defines
        [0x8019E7C4u] = SoTN_dre.EntityOlroxDrool_dre,
#endif
        [0x8019E9F4u] = SoTN_dre.UnkCollisionFunc5_dre,
        [0x8019EAF0u] = SoTN_dre.UnkCollisionFunc4_dre,
        [0x8019F070u] = SoTN_dre.EntityIntenseExplosion_dre,
        [0x8019F170u] = SoTN_dre.InitializeUnkEntity_dre,
        [0x8019F23Cu] = SoTN_dre.MakeEntityFromId_dre,
        [0x8019F304u] = SoTN_dre.MakeExplosions_dre,
        [0x8019F3BCu] = SoTN_dre.EntityBigRedFireball_dre,
        [0x8019F594u] = SoTN_dre.UnkRecursivePrimFunc1_dre,
        [0x8019FB74u] = SoTN_dre.UnkRecursivePrimFunc2_dre,
        [0x801A0274u] = SoTN_dre.ClutLerp_dre,
        [0x801A046Cu] = SoTN_dre.PlaySfxPositional_dre,
        [0x801A0564u] = SoTN_dre.StageNamePopupDissolver_dre,
#if false // Left out of the build (see README): needs EntityStageNamePopup_dre, which nothing defines
        [0x801A0734u] = SoTN_dre.EntityStageNamePopup_dre,
#endif
        [0x801A13B8u] = SoTN_dre.EntitySoulStealOrb_dre,
        [0x801A174Cu] = SoTN_dre.EntityEnemyBlood_dre,
        [0x801A1BFCu] = SoTN_dre.EntityRoomForeground_dre,
        [0x801A1CE8u] = SoTN_dre.BottomCornerText_dre,
        [0x801A2018u] = SoTN_dre.UnkPrimHelper_dre,
        [0x801A2400u] = SoTN_dre.UpdateAnimation_dre,
        [0x801A2550u] = SoTN_dre.FindFirstUnkPrim_dre,
        [0x801A2580u] = SoTN_dre.FindFirstUnkPrim2_dre,
        [0x801A25FCu] = SoTN_dre.PrimToggleVisibility_dre,
        [0x801A2684u] = SoTN_dre.PrimResetNext_dre,
        [0x801A2764u] = SoTN_dre.UnkPolyFunc2_dre,
        [0x801A27B8u] = SoTN_dre.UnkPolyFunc0_dre,
        [0x801A27E4u] = SoTN_dre.PrimDecreaseBrightness_dre,
        [0x801A2848u] = SoTN_dre.DrawFacade_dre,
        [0x801A2A58u] = SoTN_dre.DrawSides_dre,
        [0x801A2C9Cu] = SoTN_dre.DrawRoof_dre,
        [0x801A2E20u] = SoTN_dre.Entity3DHouseSpawner_dre,
        [0x801A2F10u] = SoTN_dre.Entity3DBackgroundHouse_dre,
    };
}
