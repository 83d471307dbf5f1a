using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Dispatch table for the mar overlay.
/// </summary>
public sealed class MarDispatchTable : IOverlay
{
    /// <inheritdoc/>
    public string Name => "mar";

    /// <inheritdoc/>
    public int LbaStart => 45043;

    /// <inheritdoc/>
    public uint Base => 0x80180000u;

    /// <inheritdoc/>
    public uint Size => 0x001af70u;

    /// <inheritdoc/>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        { 0x8018AC0Cu, SoTN_mar.MAR_EntityBackgroundBlock },
        { 0x8018ACD4u, SoTN_mar.MAR_EntityLockCamera },
        { 0x8018AE90u, SoTN_mar.EntityBreakable_mar },
        { 0x8018AFC4u, SoTN_mar.CutsceneUnk1_mar },
        { 0x8018B018u, SoTN_mar.SetCutsceneScript_mar },
        { 0x8018B1DCu, SoTN_mar.CutsceneUnk3_mar },
        { 0x8018B238u, SoTN_mar.CutsceneUnk4_mar },
        { 0x8018B2F0u, SoTN_mar.DrawCutsceneActorName_mar },
        { 0x8018B474u, SoTN_mar.SetCutsceneEnd_mar },
        { 0x8018B4A0u, SoTN_mar.CutsceneRun_mar },
        { 0x8018B74Cu, SoTN_mar.ScaleCutsceneAvatar_mar },
        { 0x8018B850u, SoTN_mar.MAR_EntityCutscene },
        { 0x8018C90Cu, SoTN_mar.func_us_8018C90C },
        { 0x8018CA94u, SoTN_mar.func_us_8018CA94 },
        { 0x8018CF70u, SoTN_mar.Random_mar },
#if false // Left out of the build (see README): needs Update_mar, itself left out
        { 0x8018CFA0u, SoTN_mar.Update_mar },
#endif
#if false // Left out of the build (see README): needs UpdateStageEntities_mar, which nothing defines
        { 0x8018D29Cu, SoTN_mar.UpdateStageEntities_mar },
#endif
        { 0x8018D3A4u, SoTN_mar.HitDetection_mar },
        { 0x8018E4BCu, SoTN_mar.EntityDamageDisplay_mar },
        { 0x8018E758u, SoTN_mar.func_8018E758 },
        { 0x8018E810u, SoTN_mar.func_8018E810_mar },
        { 0x8018E818u, SoTN_mar.func_8018E818 },
        { 0x8018E87Cu, SoTN_mar.func_8018E87C },
        { 0x8018E898u, SoTN_mar.func_8018E898 },
        { 0x8018EB60u, SoTN_mar.CreateEntityFromLayout_mar },
        { 0x8018EC24u, SoTN_mar.CreateEntityWhenInVerticalRange_mar },
        { 0x8018ED3Cu, SoTN_mar.CreateEntityWhenInHorizontalRange_mar },
        { 0x8018EE54u, SoTN_mar.FindFirstEntityToTheRight_mar },
        { 0x8018EEA0u, SoTN_mar.FindFirstEntityToTheLeft_mar },
        { 0x8018EEF8u, SoTN_mar.CreateEntitiesToTheRight_mar },
        { 0x8018EFF4u, SoTN_mar.CreateEntitiesToTheLeft_mar },
        { 0x8018F108u, SoTN_mar.FindFirstEntityAbove_mar },
        { 0x8018F154u, SoTN_mar.FindFirstEntityBelow_mar },
        { 0x8018F1ACu, SoTN_mar.CreateEntitiesAbove_mar },
        { 0x8018F2A8u, SoTN_mar.CreateEntitiesBelow_mar },
        { 0x8018F3BCu, SoTN_mar.InitRoomEntities_mar },
        { 0x8018F534u, SoTN_mar.UpdateRoomPosition_mar },
        { 0x8018F5E8u, SoTN_mar.CreateEntityFromCurrentEntity_mar },
        { 0x8018F65Cu, SoTN_mar.CreateEntityFromEntity_mar },
        { 0x8018F6D8u, SoTN_mar.EntityIsNearPlayer_mar },
        { 0x8018F750u, SoTN_mar.MAR_EntityRedDoor },
        { 0x80190388u, SoTN_mar.DestroyEntity_mar },
        { 0x801903F4u, SoTN_mar.DestroyEntitiesFromIndex_mar },
        { 0x80190470u, SoTN_mar.PreventEntityFromRespawning_mar },
        { 0x801904B8u, SoTN_mar.AnimateEntity_mar },
        { 0x80190570u, SoTN_mar.UnkAnimFunc_mar },
        { 0x80190688u, SoTN_mar.GetDistanceToPlayerX_mar },
        { 0x801906C4u, SoTN_mar.GetDistanceToPlayerY_mar },
        { 0x801906F8u, SoTN_mar.GetSideToPlayer_mar },
        { 0x8019073Cu, SoTN_mar.MoveEntity_mar },
        { 0x8019076Cu, SoTN_mar.FallEntity_mar },
        { 0x80190798u, SoTN_mar.UnkCollisionFunc3_mar },
        { 0x80190A10u, SoTN_mar.UnkCollisionFunc2_mar },
        { 0x80190BF8u, SoTN_mar.AllocEntity_mar },
        { 0x80190C58u, SoTN_mar.GetSineScaled_mar },
        { 0x80190C84u, SoTN_mar.GetSine_mar },
        { 0x80190CA0u, SoTN_mar.SetEntityVelocityFromAngle_mar },
        { 0x80190D0Cu, SoTN_mar.Ratan2Shifted_mar },
        { 0x80190D44u, SoTN_mar.GetAngleBetweenEntitiesShifted_mar },
        { 0x80190D8Cu, SoTN_mar.GetAnglePointToEntityShifted_mar },
        { 0x80190DD4u, SoTN_mar.AdjustValueWithinThreshold_mar },
        { 0x80190E2Cu, SoTN_mar.UnkEntityFunc0_mar },
        { 0x80190EB8u, SoTN_mar.Ratan2_mar },
        { 0x80190EE8u, SoTN_mar.GetAngleBetweenEntities_mar },
        { 0x80190F20u, SoTN_mar.GetAnglePointToEntity_mar },
        { 0x80190F68u, SoTN_mar.GetNormalizedAngle_mar },
        { 0x80190FC8u, SoTN_mar.SetStep_mar },
        { 0x80190FE8u, SoTN_mar.SetSubStep_mar },
        { 0x80191004u, SoTN_mar.EntityExplosionSpawn_mar },
        { 0x80191098u, SoTN_mar.InitializeEntity_mar },
        { 0x80191194u, SoTN_mar.EntityDummy_mar },
        { 0x801911BCu, SoTN_mar.UnkCollisionFunc_mar },
        { 0x801912E4u, SoTN_mar.CheckFieldCollision_mar },
        { 0x8019143Cu, SoTN_mar.GetPlayerCollisionWith_mar },
        { 0x80191780u, SoTN_mar.ReplaceBreakableWithItemDrop_mar },
        { 0x80191838u, SoTN_mar.PrizeDropFall_mar },
        { 0x801918BCu, SoTN_mar.PrizeDropFall2_mar },
        { 0x80191A18u, SoTN_mar.CollectHeart_mar },
        { 0x80191A98u, SoTN_mar.CollectGold_mar },
#if false // Left out of the build (see README): needs CollectSubweapon_mar, which nothing defines
        { 0x80191B74u, SoTN_mar.CollectSubweapon_mar },
#endif
        { 0x80191C8Cu, SoTN_mar.CollectHeartVessel_mar },
        { 0x80191D30u, SoTN_mar.CollectLifeVessel_mar },
        { 0x80191D80u, SoTN_mar.CollectDummy_mar },
#if false // Left out of the build (see README): needs EntityPrizeDrop_mar, itself left out
        { 0x80191DA8u, SoTN_mar.EntityPrizeDrop_mar },
#endif
        { 0x8019261Cu, SoTN_mar.EntityExplosion_mar },
        { 0x80192718u, SoTN_mar.BlinkItem_mar },
        { 0x801927BCu, SoTN_mar.EntityEquipItemDrop_mar },
        { 0x80192DA4u, SoTN_mar.BlitChar_mar },
        { 0x80193054u, SoTN_mar.EntityRelicOrb_mar },
        { 0x80193B24u, SoTN_mar.EntityHeartDrop_mar },
        { 0x80193C40u, SoTN_mar.EntityMessageBox_mar },
        { 0x8019419Cu, SoTN_mar.CheckColliderOffsets_mar },
        { 0x8019428Cu, SoTN_mar.EntityUnkId13_mar },
        { 0x8019439Cu, SoTN_mar.EntityExplosionVariantsSpawner_mar },
        { 0x801944CCu, SoTN_mar.EntityGreyPuffSpawner_mar },
        { 0x801945B4u, SoTN_mar.EntityExplosionVariants_mar },
        { 0x801946A4u, SoTN_mar.EntityGreyPuff_mar },
        { 0x80194798u, SoTN_mar.EntityOlroxDrool_mar },
        { 0x801949C8u, SoTN_mar.UnkCollisionFunc5_mar },
        { 0x80194AC4u, SoTN_mar.UnkCollisionFunc4_mar },
        { 0x80195044u, SoTN_mar.EntityIntenseExplosion_mar },
        { 0x80195144u, SoTN_mar.InitializeUnkEntity_mar },
        { 0x80195210u, SoTN_mar.MakeEntityFromId_mar },
        { 0x801952D8u, SoTN_mar.MakeExplosions_mar },
        { 0x80195390u, SoTN_mar.EntityBigRedFireball_mar },
        { 0x80195568u, SoTN_mar.UnkRecursivePrimFunc1_mar },
        { 0x80195B48u, SoTN_mar.UnkRecursivePrimFunc2_mar },
        { 0x80196248u, SoTN_mar.ClutLerp_mar },
        { 0x80196440u, SoTN_mar.PlaySfxPositional_mar },
        { 0x80196538u, SoTN_mar.StageNamePopupDissolver_mar },
        { 0x80196708u, SoTN_mar.EntityStageNamePopup_mar },
        { 0x8019738Cu, SoTN_mar.EntitySoulStealOrb_mar },
        { 0x80197720u, SoTN_mar.EntityEnemyBlood_mar },
        { 0x80197BD0u, SoTN_mar.EntityRoomForeground_mar },
        { 0x80197CBCu, SoTN_mar.BottomCornerText_mar },
        { 0x80197FECu, SoTN_mar.EntityClockRoomController_mar },
        { 0x80198574u, SoTN_mar.EntityClockHands_mar },
        { 0x80198688u, SoTN_mar.EntityBirdcageDoor_mar },
        { 0x801988F8u, SoTN_mar.UpdateStatueTiles_mar },
        { 0x80198944u, SoTN_mar.EntityStatue_mar },
        { 0x80198C74u, SoTN_mar.EntityStatueGear_mar },
        { 0x80198E84u, SoTN_mar.UpdateStoneDoorTiles_mar },
        { 0x80198F24u, SoTN_mar.EntityStoneDoor_mar },
        { 0x80199114u, SoTN_mar.EntityClockRoomUnused_mar },
        { 0x8019911Cu, SoTN_mar.UnkPrimHelper_mar },
        { 0x80199504u, SoTN_mar.UpdateAnimation_mar },
        { 0x80199654u, SoTN_mar.FindFirstUnkPrim_mar },
        { 0x80199684u, SoTN_mar.FindFirstUnkPrim2_mar },
        { 0x80199700u, SoTN_mar.PrimToggleVisibility_mar },
        { 0x80199788u, SoTN_mar.PrimResetNext_mar },
        { 0x80199868u, SoTN_mar.UnkPolyFunc2_mar },
        { 0x801998BCu, SoTN_mar.UnkPolyFunc0_mar },
        { 0x801998E8u, SoTN_mar.PrimDecreaseBrightness_mar },
        { 0x8019994Cu, SoTN_mar.EntityLifeUpSpawn_mar },
    };
}
