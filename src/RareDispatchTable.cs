using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
/// <summary>
/// Describes one overlay: where it sits on disc and in memory, and which native routine replaces
/// each original code address within it. Every member returns either a constant or the table built
/// when the instance is constructed.
/// </summary>
public sealed class RareDispatchTable : IOverlay {
    /// <summary>
    /// Fixed identifier of this overlay. Many of the routines it maps carry the same "rare" suffix.
    /// </summary>
    public string Name => "rare";
    /// <summary>
    /// Position on the disc where the overlay's data begins. It is counted as a logical block
    /// address, not as a byte offset.
    /// </summary>
    public int LbaStart => 38927;
    /// <summary>
    /// Start of the overlay's memory range. Together with Size it bounds every address used as a
    /// key in Functions.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Size in bytes: 0x39390 is 234,384, so the overlay spans 0x80180000 up to, but not including,
    /// 0x801B9390. The lowest key, 0x801a5520, and the highest, 0x801b81cc, both fall inside that
    /// span, and any added key should too.
    /// </summary>
    public uint Size => 0x39390;

    /// <summary>
    /// The indexer form of this initializer overwrites a repeated key instead of throwing, so a
    /// duplicated address silently keeps only the last routine listed. Keys are routine entry
    /// addresses; an address inside a routine's body has no entry of its own. Entries are written
    /// in ascending address order for reading only, because Dictionary enumeration does not promise
    /// any order.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
        [0x801a5520] = SoTN_rare.RARE_EntityBackgroundBlock,
        [0x801a55e8] = SoTN_rare.RARE_EntityLockCamera,
        [0x801a57a4] = SoTN_rare.RARE_EntityBreakable,
        [0x801a5b70] = SoTN_rare.RARE_EntityBreakableDebris,
        [0x801a5e8c] = SoTN_rare.EntityBreakableFloorSecret,
        [0x801a6104] = SoTN_rare.EntityBackgroundDoorRubble_rare,
        [0x801a62cc] = SoTN_rare.EntityFountainWater_rare,
        [0x801a64c4] = SoTN_rare.EntityBossTorch_rare,
        [0x801a6660] = SoTN_rare.EntityBossDoors_rare,
        [0x801a6b40] = SoTN_rare.Random_rare,
        [0x801a6b70] = SoTN_rare.Update_rare,
        [0x801a6e6c] = SoTN_rare.UpdateStageEntities_rare,
        [0x801a6f74] = SoTN_rare.HitDetection_rare,
        [0x801a808c] = SoTN_rare.EntityDamageDisplay_rare,
        [0x801a8730] = SoTN_rare.CreateEntityFromLayout_rare,
        [0x801a87f4] = SoTN_rare.CreateEntityWhenInVerticalRange_rare,
        [0x801a890c] = SoTN_rare.CreateEntityWhenInHorizontalRange_rare,
        [0x801a8a24] = SoTN_rare.FindFirstEntityToTheRight_rare,
        [0x801a8a70] = SoTN_rare.FindFirstEntityToTheLeft_rare,
        [0x801a8ac8] = SoTN_rare.CreateEntitiesToTheRight_rare,
        [0x801a8bc4] = SoTN_rare.CreateEntitiesToTheLeft_rare,
        [0x801a8cd8] = SoTN_rare.FindFirstEntityAbove_rare,
        [0x801a8d24] = SoTN_rare.FindFirstEntityBelow_rare,
        [0x801a8d7c] = SoTN_rare.CreateEntitiesAbove_rare,
        [0x801a8e78] = SoTN_rare.CreateEntitiesBelow_rare,
        [0x801a8f8c] = SoTN_rare.InitRoomEntities_rare,
        [0x801a9104] = SoTN_rare.UpdateRoomPosition_rare,
        [0x801a91b8] = SoTN_rare.CreateEntityFromCurrentEntity_rare,
        [0x801a922c] = SoTN_rare.CreateEntityFromEntity_rare,
        [0x801a92a8] = SoTN_rare.EntityIsNearPlayer_rare,
        [0x801a9320] = SoTN_rare.RARE_EntityRedDoor,
        [0x801a9f58] = SoTN_rare.DestroyEntity_rare,
        [0x801a9fc4] = SoTN_rare.DestroyEntitiesFromIndex_rare,
        [0x801aa040] = SoTN_rare.PreventEntityFromRespawning_rare,
        [0x801aa088] = SoTN_rare.AnimateEntity_rare,
        [0x801aa140] = SoTN_rare.UnkAnimFunc_rare,
        [0x801aa258] = SoTN_rare.GetDistanceToPlayerX_rare,
        [0x801aa294] = SoTN_rare.GetDistanceToPlayerY_rare,
        [0x801aa2c8] = SoTN_rare.GetSideToPlayer_rare,
        [0x801aa30c] = SoTN_rare.MoveEntity_rare,
        [0x801aa33c] = SoTN_rare.FallEntity_rare,
        [0x801aa368] = SoTN_rare.UnkCollisionFunc3_rare,
        [0x801aa5e0] = SoTN_rare.UnkCollisionFunc2_rare,
        [0x801aa7c8] = SoTN_rare.AllocEntity_rare,
        [0x801aa828] = SoTN_rare.GetSineScaled_rare,
        [0x801aa854] = SoTN_rare.GetSine_rare,
        [0x801aa870] = SoTN_rare.SetEntityVelocityFromAngle_rare,
        [0x801aa8dc] = SoTN_rare.Ratan2Shifted_rare,
        [0x801aa914] = SoTN_rare.GetAngleBetweenEntitiesShifted_rare,
        [0x801aa95c] = SoTN_rare.GetAnglePointToEntityShifted_rare,
        [0x801aa9a4] = SoTN_rare.AdjustValueWithinThreshold_rare,
        [0x801aa9fc] = SoTN_rare.UnkEntityFunc0_rare,
        [0x801aaa88] = SoTN_rare.Ratan2_rare,
        [0x801aaab8] = SoTN_rare.GetAngleBetweenEntities_rare,
        [0x801aaaf0] = SoTN_rare.GetAnglePointToEntity_rare,
        [0x801aab38] = SoTN_rare.GetNormalizedAngle_rare,
        [0x801aab98] = SoTN_rare.SetStep_rare,
        [0x801aabb8] = SoTN_rare.SetSubStep_rare,
        [0x801aabd4] = SoTN_rare.EntityExplosionSpawn_rare,
        [0x801aac68] = SoTN_rare.InitializeEntity_rare,
        [0x801aad64] = SoTN_rare.EntityDummy_rare,
        [0x801aad8c] = SoTN_rare.UnkCollisionFunc_rare,
        [0x801aaeb4] = SoTN_rare.CheckFieldCollision_rare,
        [0x801ab00c] = SoTN_rare.GetPlayerCollisionWith_rare,
        [0x801ab350] = SoTN_rare.ReplaceBreakableWithItemDrop_rare,
        [0x801ab408] = SoTN_rare.PrizeDropFall_rare,
        [0x801ab48c] = SoTN_rare.PrizeDropFall2_rare,
        [0x801ab5e8] = SoTN_rare.CollectHeart_rare,
        [0x801ab668] = SoTN_rare.CollectGold_rare,
        [0x801ab744] = SoTN_rare.CollectSubweapon_rare,
        [0x801ab85c] = SoTN_rare.CollectHeartVessel_rare,
        [0x801ab900] = SoTN_rare.CollectLifeVessel_rare,
        [0x801ab950] = SoTN_rare.CollectDummy_rare,
        [0x801ab978] = SoTN_rare.EntityPrizeDrop_rare,
        [0x801ac1ec] = SoTN_rare.EntityExplosion_rare,
        [0x801ac2e8] = SoTN_rare.BlinkItem_rare,
        [0x801ac38c] = SoTN_rare.EntityEquipItemDrop_rare,
        [0x801ac974] = SoTN_rare.BlitChar_rare,
        [0x801acc24] = SoTN_rare.EntityRelicOrb_rare,
        [0x801ad6f4] = SoTN_rare.EntityHeartDrop_rare,
        [0x801ad81c] = SoTN_rare.EntityMessageBox_rare,
        [0x801add78] = SoTN_rare.CheckColliderOffsets_rare,
        [0x801ade68] = SoTN_rare.EntityUnkId13_rare,
        [0x801adf78] = SoTN_rare.EntityExplosionVariantsSpawner_rare,
        [0x801ae0a8] = SoTN_rare.EntityGreyPuffSpawner_rare,
        [0x801ae190] = SoTN_rare.EntityExplosionVariants_rare,
        [0x801ae280] = SoTN_rare.EntityGreyPuff_rare,
        [0x801ae374] = SoTN_rare.EntityOlroxDrool_rare,
        [0x801ae5a4] = SoTN_rare.UnkCollisionFunc5_rare,
        [0x801ae6a0] = SoTN_rare.UnkCollisionFunc4_rare,
        [0x801aec20] = SoTN_rare.EntityIntenseExplosion_rare,
        [0x801aed20] = SoTN_rare.InitializeUnkEntity_rare,
        [0x801aedec] = SoTN_rare.MakeEntityFromId_rare,
        [0x801aeeb4] = SoTN_rare.MakeExplosions_rare,
        [0x801aef6c] = SoTN_rare.EntityBigRedFireball_rare,
        [0x801af144] = SoTN_rare.UnkRecursivePrimFunc1_rare,
        [0x801af724] = SoTN_rare.UnkRecursivePrimFunc2_rare,
        [0x801afe24] = SoTN_rare.ClutLerp_rare,
        [0x801b001c] = SoTN_rare.PlaySfxPositional_rare,
        [0x801b0114] = SoTN_rare.StageNamePopupDissolver_rare,
        [0x801b02e4] = SoTN_rare.EntityStageNamePopup_rare,
        [0x801b0f68] = SoTN_rare.EntitySoulStealOrb_rare,
        [0x801b12fc] = SoTN_rare.EntityEnemyBlood_rare,
        [0x801b17ac] = SoTN_rare.EntityRoomForeground_rare,
        [0x801b1898] = SoTN_rare.BottomCornerText_rare,
        [0x801b1bc8] = SoTN_rare.EntityMinotaur,
#if false // Left out of the build (see README): needs EntityMinotaurAttackHitbox, which nothing defines
        [0x801b2800] = SoTN_rare.EntityMinotaurAttackHitbox,
#endif
#if false // Left out of the build (see README): needs EntityMinotaurFireball, which nothing defines
        [0x801b28f4] = SoTN_rare.EntityMinotaurFireball,
#endif
#if false // Left out of the build (see README): needs EntityMinotaurSpitLiquid, which nothing defines
        [0x801b29e0] = SoTN_rare.EntityMinotaurSpitLiquid,
#endif
#if false // Left out of the build (see README): needs EntityMinotaurDeathPuff, which nothing defines
        [0x801b2b2c] = SoTN_rare.EntityMinotaurDeathPuff,
#endif
#if false // Left out of the build (see README): needs func_us_801B2C40, which nothing defines
        [0x801b2c40] = SoTN_rare.func_us_801B2C40,
#endif
        [0x801b30a8] = SoTN_rare.UpdateBodyDisplay,
#if false // Left out of the build (see README): needs func_us_801B33F4, itself left out
        [0x801b33f4] = SoTN_rare.func_us_801B33F4,
#endif
        [0x801b3938] = SoTN_rare.InitPositionLerp,
        [0x801b398c] = SoTN_rare.ApplyPositionLerp,
        [0x801b3a1c] = SoTN_rare.AnimateAzaghal,
#if false // Left out of the build (see README): needs EntityAzaghal, which nothing defines
        [0x801b3b34] = SoTN_rare.EntityAzaghal,
#endif
        [0x801b4e9c] = SoTN_rare.EntityAzaghalSwordHitbox,
        [0x801b4f00] = SoTN_rare.func_us_801B4F00,
        [0x801b5250] = SoTN_rare.func_us_801B5250,
        [0x801b5408] = SoTN_rare.func_us_801B5408,
        [0x801b5448] = SoTN_rare.EntityWhiteDragon,
        [0x801b6578] = SoTN_rare.func_us_801B6578,
        [0x801b65f8] = SoTN_rare.EntityWhiteDragonFlameBreath,
        [0x801b6824] = SoTN_rare.EntityStoneSkull,
        [0x801b6a60] = SoTN_rare.UnkPrimHelper_rare,
        [0x801b6e48] = SoTN_rare.UpdateAnimation_rare,
        [0x801b6f98] = SoTN_rare.FindFirstUnkPrim_rare,
        [0x801b6fc8] = SoTN_rare.FindFirstUnkPrim2_rare,
        [0x801b7044] = SoTN_rare.PrimToggleVisibility_rare,
        [0x801b70cc] = SoTN_rare.PrimResetNext_rare,
        [0x801b71ac] = SoTN_rare.UnkPolyFunc2_rare,
        [0x801b7200] = SoTN_rare.UnkPolyFunc0_rare,
        [0x801b722c] = SoTN_rare.PrimDecreaseBrightness_rare,
        [0x801b7290] = SoTN_rare.EntityWerewolf,
        [0x801b7f18] = SoTN_rare.EntityWerewolfAttackHitbox,
        [0x801b7ff8] = SoTN_rare.EntityWerewolfEnergyWave,
        [0x801b80e8] = SoTN_rare.EntityWerewolfSpinAttackAfterImage,
        [0x801b81cc] = SoTN_rare.EntityWerewolfDeathFlames,
    };
}
}
