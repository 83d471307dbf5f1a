
namespace Recompiled;

/// <summary>
/// Routine table for the "top" stage code block. It maps each entry address inside the block to the
/// C# routine that stands in for the machine code there.
/// </summary>
public sealed class TopDispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    /// <summary>
    /// The runtime refers to this block by this identifier.
    /// </summary>
    public string Name => "top";
    /// <summary>
    /// Where the block starts on disc, as the runtime expects it. It is kept separate from the
    /// memory address in Base.
    /// </summary>
    public int LbaStart => 38366;
    /// <summary>
    /// Load address of the block. Every key in Functions is an absolute address at or above this
    /// value, not an offset from it. For example, 0x801a8c38 is 0x28c38 bytes past it.
    /// </summary>
    public uint Base => 0x80180000u;
    /// <summary>
    /// Block length in bytes: 0x3c55c is 247,132. The block therefore covers 0x80180000 up to but
    /// not including 0x801bc55c. The highest key, 0x801bb354, lies inside that range, and any new
    /// key must too.
    /// </summary>
    public uint Size => 0x0003c55cu;
    /// <summary>
    /// Each key is an entry address, and every shown key is a multiple of 4. The indexer-style
    /// initializer assigns through the setter, so a repeated key would silently replace the earlier
    /// routine rather than throw. Keep each address unique. Some routine names carry hex digits
    /// that differ from their key, for example func_us_801CA51C_top at 0x801b8dc0. Lookup uses only
    /// the key, so go by the key. The table is built once per instance and exposed read-only.
    /// Entries are listed in ascending address order for reading, and lookup does not depend on
    /// that order.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x801a8c38u] = SoTN_top.TOP_EntityBackgroundBlock,
        [0x801a8d00u] = SoTN_top.PlayerIsWithinHitbox_top,
        [0x801a8d84u] = SoTN_top.TOP_EntityLockCamera,
        [0x801a9250u] = SoTN_top.func_us_801A9250_top,
        [0x801a9390u] = SoTN_top.TOP_EntityBreakable,
        [0x801a96f4u] = SoTN_top.TOP_EntityBreakableDebris,
        [0x801a99ecu] = SoTN_top.EntityStairSwitch_top,
        [0x801a9cb8u] = SoTN_top.func_us_801A9CB8,
        [0x801a9f0cu] = SoTN_top.EntitySecretStairs_top,
        [0x801aa354u] = SoTN_top.EntityBreakableWall_top,
        [0x801aa624u] = SoTN_top.EntityTriangleElevator_top,
        [0x801aaba4u] = SoTN_top.func_us_801AABA4,
        [0x801ab308u] = SoTN_top.EntityLionLamp_top,
        [0x801ab45cu] = SoTN_top.func_us_801AB45C,
        [0x801ab67cu] = SoTN_top.EntityTriggerBeforeCastleWarp_top,
        [0x801ab768u] = SoTN_top.CutsceneUnk1_top,
        [0x801ab7bcu] = SoTN_top.SetCutsceneScript_top,
        [0x801ab980u] = SoTN_top.CutsceneUnk3_top,
        [0x801ab9dcu] = SoTN_top.CutsceneUnk4_top,
        [0x801aba94u] = SoTN_top.DrawCutsceneActorName_top,
        [0x801abc18u] = SoTN_top.SetCutsceneEnd_top,
        [0x801abc44u] = SoTN_top.CutsceneRun_top,
        [0x801abf20u] = SoTN_top.CutsceneSkip_top,
        [0x801ac000u] = SoTN_top.ScaleCutsceneAvatar_top,
        [0x801ac104u] = SoTN_top.TOP_EntityCutscene,
        [0x801ad11cu] = SoTN_top.func_us_801AD11C,
        [0x801ad320u] = SoTN_top.func_us_801AD320,
        [0x801ad400u] = SoTN_top.func_us_801AD400,
        [0x801ad630u] = SoTN_top.Random_top,
#if false // Left out of the build (see README): needs Update_top, itself left out
        [0x801ad660u] = SoTN_top.Update_top,
#endif
#if false // Left out of the build (see README): needs UpdateStageEntities_top, which nothing defines
        [0x801ad95cu] = SoTN_top.UpdateStageEntities_top,
#endif
        [0x801ada64u] = SoTN_top.HitDetection_top,
        [0x801aeb7cu] = SoTN_top.EntityDamageDisplay_top,
        [0x801af220u] = SoTN_top.CreateEntityFromLayout_top,
        [0x801af2e4u] = SoTN_top.CreateEntityWhenInVerticalRange_top,
        [0x801af3fcu] = SoTN_top.CreateEntityWhenInHorizontalRange_top,
        [0x801af514u] = SoTN_top.FindFirstEntityToTheRight_top,
        [0x801af560u] = SoTN_top.FindFirstEntityToTheLeft_top,
        [0x801af5b8u] = SoTN_top.CreateEntitiesToTheRight_top,
        [0x801af6b4u] = SoTN_top.CreateEntitiesToTheLeft_top,
        [0x801af7c8u] = SoTN_top.FindFirstEntityAbove_top,
        [0x801af814u] = SoTN_top.FindFirstEntityBelow_top,
        [0x801af86cu] = SoTN_top.CreateEntitiesAbove_top,
        [0x801af968u] = SoTN_top.CreateEntitiesBelow_top,
        [0x801afa7cu] = SoTN_top.InitRoomEntities_top,
        [0x801afbf4u] = SoTN_top.UpdateRoomPosition_top,
        [0x801afca8u] = SoTN_top.CreateEntityFromCurrentEntity_top,
        [0x801afd1cu] = SoTN_top.CreateEntityFromEntity_top,
        [0x801afd98u] = SoTN_top.EntityIsNearPlayer_top,
        [0x801afe10u] = SoTN_top.TOP_EntityRedDoor,
        [0x801b0a48u] = SoTN_top.DestroyEntity_top,
        [0x801b0ab4u] = SoTN_top.DestroyEntitiesFromIndex_top,
        [0x801b0b30u] = SoTN_top.PreventEntityFromRespawning_top,
        [0x801b0b78u] = SoTN_top.AnimateEntity_top,
        [0x801b0c30u] = SoTN_top.UnkAnimFunc_top,
        [0x801b0d48u] = SoTN_top.GetDistanceToPlayerX_top,
        [0x801b0d84u] = SoTN_top.GetDistanceToPlayerY_top,
        [0x801b0db8u] = SoTN_top.GetSideToPlayer_top,
        [0x801b0dfcu] = SoTN_top.MoveEntity_top,
        [0x801b0e2cu] = SoTN_top.FallEntity_top,
        [0x801b0e58u] = SoTN_top.UnkCollisionFunc3_top,
        [0x801b10d0u] = SoTN_top.UnkCollisionFunc2_top,
        [0x801b12b8u] = SoTN_top.AllocEntity_top,
        [0x801b1318u] = SoTN_top.GetSineScaled_top,
        [0x801b1344u] = SoTN_top.GetSine_top,
        [0x801b1360u] = SoTN_top.SetEntityVelocityFromAngle_top,
        [0x801b13ccu] = SoTN_top.Ratan2Shifted_top,
        [0x801b1404u] = SoTN_top.GetAngleBetweenEntitiesShifted_top,
        [0x801b144cu] = SoTN_top.GetAnglePointToEntityShifted_top,
        [0x801b1494u] = SoTN_top.AdjustValueWithinThreshold_top,
        [0x801b14ecu] = SoTN_top.UnkEntityFunc0_top,
        [0x801b1578u] = SoTN_top.Ratan2_top,
        [0x801b15a8u] = SoTN_top.GetAngleBetweenEntities_top,
        [0x801b15e0u] = SoTN_top.GetAnglePointToEntity_top,
        [0x801b1628u] = SoTN_top.GetNormalizedAngle_top,
        [0x801b1688u] = SoTN_top.SetStep_top,
        [0x801b16a8u] = SoTN_top.SetSubStep_top,
        [0x801b16c4u] = SoTN_top.EntityExplosionSpawn_top,
        [0x801b1758u] = SoTN_top.InitializeEntity_top,
        [0x801b1854u] = SoTN_top.EntityDummy_top,
        [0x801b187cu] = SoTN_top.UnkCollisionFunc_top,
        [0x801b19a4u] = SoTN_top.CheckFieldCollision_top,
        [0x801b1afcu] = SoTN_top.GetPlayerCollisionWith_top,
        [0x801b1e40u] = SoTN_top.ReplaceBreakableWithItemDrop_top,
        [0x801b1ef8u] = SoTN_top.PrizeDropFall_top,
        [0x801b1f7cu] = SoTN_top.PrizeDropFall2_top,
        [0x801b20d8u] = SoTN_top.CollectHeart_top,
        [0x801b2158u] = SoTN_top.CollectGold_top,
        [0x801b2234u] = SoTN_top.CollectSubweapon_top,
        [0x801b234cu] = SoTN_top.CollectHeartVessel_top,
        [0x801b23f0u] = SoTN_top.CollectLifeVessel_top,
        [0x801b2440u] = SoTN_top.CollectDummy_top,
#if false // Left out of the build (see README): needs EntityPrizeDrop_top, which nothing defines
        [0x801b2468u] = SoTN_top.EntityPrizeDrop_top,
#endif
        [0x801b2cdcu] = SoTN_top.EntityExplosion_top,
        [0x801b2dd8u] = SoTN_top.BlinkItem_top,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_top, itself left out
        [0x801b2e7cu] = SoTN_top.EntityEquipItemDrop_top,
#endif
        [0x801b3464u] = SoTN_top.BlitChar_top,
        [0x801b3714u] = SoTN_top.EntityRelicOrb_top,
        [0x801b41e4u] = SoTN_top.EntityHeartDrop_top,
        [0x801b430cu] = SoTN_top.EntityMessageBox_top,
        [0x801b4868u] = SoTN_top.CheckColliderOffsets_top,
        [0x801b4958u] = SoTN_top.EntityUnkId13_top,
        [0x801b4a68u] = SoTN_top.EntityExplosionVariantsSpawner_top,
        [0x801b4b98u] = SoTN_top.EntityGreyPuffSpawner_top,
        [0x801b4c80u] = SoTN_top.EntityExplosionVariants_top,
        [0x801b4d70u] = SoTN_top.EntityGreyPuff_top,
        [0x801b4e64u] = SoTN_top.EntityOlroxDrool_top,
        [0x801b5094u] = SoTN_top.UnkCollisionFunc5_top,
        [0x801b5190u] = SoTN_top.UnkCollisionFunc4_top,
        [0x801b5710u] = SoTN_top.EntityIntenseExplosion_top,
        [0x801b5810u] = SoTN_top.InitializeUnkEntity_top,
        [0x801b58dcu] = SoTN_top.MakeEntityFromId_top,
        [0x801b59a4u] = SoTN_top.MakeExplosions_top,
        [0x801b5a5cu] = SoTN_top.EntityBigRedFireball_top,
        [0x801b5c34u] = SoTN_top.UnkRecursivePrimFunc1_top,
        [0x801b6214u] = SoTN_top.UnkRecursivePrimFunc2_top,
        [0x801b6914u] = SoTN_top.ClutLerp_top,
        [0x801b6b0cu] = SoTN_top.PlaySfxPositional_top,
        [0x801b6c04u] = SoTN_top.StageNamePopupDissolver_top,
        [0x801b6dd4u] = SoTN_top.EntityStageNamePopup_top,
#if false // Left out of the build (see README): needs EntitySoulStealOrb_top, which nothing defines
        [0x801b7a58u] = SoTN_top.EntitySoulStealOrb_top,
#endif
#if false // Left out of the build (see README): needs EntityEnemyBlood_top, which nothing defines
        [0x801b7decu] = SoTN_top.EntityEnemyBlood_top,
#endif
#if false // Left out of the build (see README): needs EntityRoomForeground_top, which nothing defines
        [0x801b829cu] = SoTN_top.EntityRoomForeground_top,
#endif
        [0x801b8388u] = SoTN_top.BottomCornerText_top,
        [0x801b86b8u] = SoTN_top.EntityFleaRider,
        [0x801b8b98u] = SoTN_top.func_801B8B98,
        [0x801b8bb8u] = SoTN_top.AxeKnightUnkFunc1_top,
        [0x801b8dc0u] = SoTN_top.func_us_801CA51C_top,
        [0x801b95c4u] = SoTN_top.func_us_801CAD20_top,
        [0x801b96a8u] = SoTN_top.EntityAxeKnightBlue_top,
        [0x801ba0ecu] = SoTN_top.EntityAxeKnightRotateAxe_top,
#if false // Left out of the build (see README): needs EntityAxeKnightThrowingAxe_top, which nothing defines
        [0x801ba144u] = SoTN_top.EntityAxeKnightThrowingAxe_top,
#endif
#if false // Left out of the build (see README): needs func_us_801CBA30_top, which nothing defines
        [0x801ba2d4u] = SoTN_top.func_us_801CBA30_top,
#endif
#if false // Left out of the build (see README): needs UnkPrimHelper_top, which nothing defines
        [0x801ba3c8u] = SoTN_top.UnkPrimHelper_top,
#endif
        [0x801ba7b0u] = SoTN_top.UpdateAnimation_top,
        [0x801ba900u] = SoTN_top.FindFirstUnkPrim_top,
        [0x801ba930u] = SoTN_top.FindFirstUnkPrim2_top,
        [0x801ba9acu] = SoTN_top.PrimToggleVisibility_top,
        [0x801baa34u] = SoTN_top.PrimResetNext_top,
        [0x801bab14u] = SoTN_top.UnkPolyFunc2_top,
        [0x801bab68u] = SoTN_top.UnkPolyFunc0_top,
        [0x801bab94u] = SoTN_top.PrimDecreaseBrightness_top,
        [0x801babf8u] = SoTN_top.EntityClouds_top,
        [0x801bb354u] = SoTN_top.EntityClockTower3D_top,
    };
}
