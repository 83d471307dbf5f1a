namespace Recompiled;

using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

/// <summary>
/// Describes the "mad" overlay through IOverlay. Every property returns a fixed constant, so all
/// instances report the same values.
/// </summary>
public sealed class MadDispatchTable : IOverlay
{
    public string Name => "mad"; // Invariant: present mad's name.
    /// <summary>
    /// Disc sector where the overlay's data begins. It is a sector index, not a byte offset.
    /// </summary>
    public int LbaStart => 32296; // Invariant: present mad's LbaStart.
    /// <summary>
    /// In hex this is 0x80180000, the address where the overlay is loaded. Keys in Functions are
    /// absolute, so changing this value means every key must shift by the same amount.
    /// </summary>
    public uint Base => 2149056512u; // Invariant: present mad's Base.
    /// <summary>
    /// Byte length of the loaded overlay. Base + Size = 2149162644 (0x80199E94) is the first
    /// address past the overlay, so valid code addresses run from 0x80180000 to 0x80199E93.
    /// </summary>
    public uint Size => 106132u; // Invariant: present mad's Size.

    /// <summary>
    /// Keys are absolute addresses written in decimal. For example, 2149112008 is 0x8018D8C8, the
    /// address in the name func_8018D8C8, and it sits 55496 (0xD8C8) bytes past Base. Every key
    /// should fall inside [Base, Base + Size). The last key, 2149160812, is 104300 bytes in, below
    /// the 106132 limit. The initializer uses indexer assignment, so a repeated key overwrites the
    /// earlier entry without an error instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [2149112008u] = SoTN_mad.func_8018D8C8,
        [2149112872u] = SoTN_mad.func_8018DC28,
        [2149113612u] = SoTN_mad.func_8018DF0C,
        [2149114000u] = SoTN_mad.func_8018E090,
        [2149114172u] = SoTN_mad.func_8018E13C,
        [2149114324u] = SoTN_mad.func_8018E1D4,
        [2149115308u] = SoTN_mad.MAD_EntityBackgroundBlock,
        [2149115508u] = SoTN_mad.MAD_EntityLockCamera,
        [2149115920u] = SoTN_mad.func_8018E810_mad,
        [2149115952u] = SoTN_mad.EntityBreakable_mad,
        [2149116260u] = SoTN_mad.Random_mad,
        [2149116308u] = SoTN_mad.Update_mad,
        [2149117072u] = SoTN_mad.UpdateStageEntities_mad,
        [2149117368u] = SoTN_mad.HitDetection_mad,
        [2149121696u] = SoTN_mad.EntityDamageDisplay_mad,
        [2149123396u] = SoTN_mad.CreateEntityFromLayout_mad,
        [2149123592u] = SoTN_mad.CreateEntityWhenInVerticalRange_mad,
        [2149123872u] = SoTN_mad.CreateEntityWhenInHorizontalRange_mad,
        [2149124152u] = SoTN_mad.FindFirstEntityToTheRight_mad,
        [2149124228u] = SoTN_mad.FindFirstEntityToTheLeft_mad,
        [2149124316u] = SoTN_mad.CreateEntitiesToTheRight_mad,
        [2149124568u] = SoTN_mad.CreateEntitiesToTheLeft_mad,
        [2149124824u] = SoTN_mad.FindFirstEntityAbove_mad,
        [2149124900u] = SoTN_mad.FindFirstEntityBelow_mad,
        [2149124988u] = SoTN_mad.CreateEntitiesAbove_mad,
        [2149125240u] = SoTN_mad.CreateEntitiesBelow_mad,
        [2149125516u] = SoTN_mad.InitRoomEntities_mad,
        [2149125892u] = SoTN_mad.UpdateRoomPosition_mad,
        [2149126072u] = SoTN_mad.CreateEntityFromCurrentEntity_mad,
        [2149126188u] = SoTN_mad.CreateEntityFromEntity_mad,
        [2149126312u] = SoTN_mad.EntityIsNearPlayer_mad,
#if false // Left out of the build (see README): needs MAD_EntityRedDoor, which nothing defines
        [2149126432u] = SoTN_mad.MAD_EntityRedDoor,
#endif
        [2149129532u] = SoTN_mad.DestroyEntity_mad,
        [2149129640u] = SoTN_mad.DestroyEntitiesFromIndex_mad,
        [2149129764u] = SoTN_mad.PreventEntityFromRespawning_mad,
        [2149129836u] = SoTN_mad.AnimateEntity_mad,
        [2149130020u] = SoTN_mad.UnkAnimFunc_mad,
        [2149130300u] = SoTN_mad.GetDistanceToPlayerX_mad,
#if false // Left out of the build (see README): needs GetDistanceToPlayerY_mad, which nothing defines
        [2149130360u] = SoTN_mad.GetDistanceToPlayerY_mad,
#endif
        [2149130412u] = SoTN_mad.GetSideToPlayer_mad,
#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
        [2149130480u] = SoTN_mad.MoveEntity_mad,
#endif
        [2149130528u] = SoTN_mad.FallEntity_mad,
#if false // Left out of the build (see README): needs func_8019214C_mad, which nothing defines
        [2149130572u] = SoTN_mad.func_8019214C_mad,
#endif
#if false // Left out of the build (see README): needs UnkCollisionFunc3_mad, which nothing defines
        [2149130640u] = SoTN_mad.UnkCollisionFunc3_mad,
#endif
#if false // Left out of the build (see README): needs func_80192408_mad, itself left out
        [2149131272u] = SoTN_mad.func_80192408_mad,
#endif
        [2149131800u] = SoTN_mad.UnkCollisionFunc2_mad,
        [2149132288u] = SoTN_mad.AllocEntity_mad,
        [2149132384u] = SoTN_mad.GetSineScaled_mad,
        [2149132428u] = SoTN_mad.GetSine_mad,
        [2149132456u] = SoTN_mad.SetEntityVelocityFromAngle_mad,
        [2149132564u] = SoTN_mad.Ratan2Shifted_mad,
        [2149132620u] = SoTN_mad.GetAngleBetweenEntitiesShifted_mad,
        [2149132692u] = SoTN_mad.GetAnglePointToEntityShifted_mad,
        [2149132764u] = SoTN_mad.AdjustValueWithinThreshold_mad,
        [2149132852u] = SoTN_mad.UnkEntityFunc0_mad,
        [2149132992u] = SoTN_mad.Ratan2_mad,
        [2149133040u] = SoTN_mad.GetAngleBetweenEntities_mad,
        [2149133096u] = SoTN_mad.GetAnglePointToEntity_mad,
        [2149133168u] = SoTN_mad.GetNormalizedAngle_mad,
        [2149133264u] = SoTN_mad.SetStep_mad,
        [2149133296u] = SoTN_mad.SetSubStep_mad,
        [2149133324u] = SoTN_mad.EntityExplosionSpawn_mad,
        [2149133484u] = SoTN_mad.InitializeEntity_mad,
        [2149133736u] = SoTN_mad.EntityDummy_mad,
        [2149133776u] = SoTN_mad.UnkCollisionFunc_mad,
        [2149134072u] = SoTN_mad.CheckFieldCollision_mad,
        [2149134416u] = SoTN_mad.GetPlayerCollisionWith_mad,
        [2149135252u] = SoTN_mad.ReplaceBreakableWithItemDrop_mad,
        [2149135436u] = SoTN_mad.PrizeDropFall_mad,
        [2149135568u] = SoTN_mad.PrizeDropFall2_mad,
#if false // Left out of the build (see README): needs CollectHeart_mad, which nothing defines
        [2149135916u] = SoTN_mad.CollectHeart_mad,
#endif
#if false // Left out of the build (see README): needs CollectGold_mad, which nothing defines
        [2149136096u] = SoTN_mad.CollectGold_mad,
#endif
#if false // Left out of the build (see README): needs func_801937BC_mad, which nothing defines
        [2149136316u] = SoTN_mad.func_801937BC_mad,
#endif
#if false // Left out of the build (see README): needs UnusedDestroyCurrentEntity_mad, which nothing defines
        [2149136324u] = SoTN_mad.UnusedDestroyCurrentEntity_mad,
#endif
#if false // Left out of the build (see README): needs CollectSubweapon_mad, which nothing defines
        [2149136364u] = SoTN_mad.CollectSubweapon_mad,
#endif
#if false // Left out of the build (see README): needs CollectHeartVessel_mad, which nothing defines
        [2149136636u] = SoTN_mad.CollectHeartVessel_mad,
#endif
#if false // Left out of the build (see README): needs CollectLifeVessel_mad, which nothing defines
        [2149136716u] = SoTN_mad.CollectLifeVessel_mad,
#endif
#if false // Left out of the build (see README): needs CollectDummy_mad, which nothing defines
        [2149136796u] = SoTN_mad.CollectDummy_mad,
#endif
#if false // Left out of the build (see README): needs func_801939C4_mad, which nothing defines
        [2149136836u] = SoTN_mad.func_801939C4_mad,
#endif
#if false // Left out of the build (see README): needs EntityPrizeDrop_mad, itself left out
        [2149136864u] = SoTN_mad.EntityPrizeDrop_mad,
#endif
        [2149138968u] = SoTN_mad.EntityExplosion_mad,
#if false // Left out of the build (see README): needs Unreferenced_MAD_ST0_func_mad, itself left out
        [2149139220u] = SoTN_mad.Unreferenced_MAD_ST0_func_mad,
#endif
#if false // Left out of the build (see README): needs EntityEquipItemDrop_mad, itself left out
        [2149139436u] = SoTN_mad.EntityEquipItemDrop_mad,
#endif
#if false // Left out of the build (see README): needs EntityRelicOrb_mad, itself left out
        [2149140928u] = SoTN_mad.EntityRelicOrb_mad,
#endif
        [2149143840u] = SoTN_mad.EntityHeartDrop_mad,
        [2149144124u] = SoTN_mad.CheckColliderOffsets_mad,
        [2149144364u] = SoTN_mad.EntityUnkId13_mad,
        [2149144636u] = SoTN_mad.EntityExplosionVariantsSpawner_mad,
        [2149144940u] = SoTN_mad.EntityGreyPuffSpawner_mad,
        [2149145172u] = SoTN_mad.EntityExplosionVariants_mad,
        [2149145412u] = SoTN_mad.EntityGreyPuff_mad,
#if false // Left out of the build (see README): needs EntityOlroxDrool_mad, which nothing defines
        [2149145656u] = SoTN_mad.EntityOlroxDrool_mad,
#endif
        [2149146216u] = SoTN_mad.UnkCollisionFunc5_mad,
        [2149146468u] = SoTN_mad.UnkCollisionFunc4_mad,
        [2149147876u] = SoTN_mad.EntityIntenseExplosion_mad,
#if false // Left out of the build (see README): needs InitializeUnkEntity_mad, itself left out
        [2149148132u] = SoTN_mad.InitializeUnkEntity_mad,
#endif
#if false // Left out of the build (see README): needs func_801966B0, itself left out
        [2149148336u] = SoTN_mad.func_801966B0,
#endif
        [2149148780u] = SoTN_mad.MakeEntityFromId_mad,
        [2149148980u] = SoTN_mad.MakeExplosions_mad,
#if false // Left out of the build (see README): needs EntityBigRedFireball_mad, itself left out
        [2149149164u] = SoTN_mad.EntityBigRedFireball_mad,
#endif
        [2149149636u] = SoTN_mad.UnkRecursivePrimFunc1_mad,
        [2149151140u] = SoTN_mad.UnkRecursivePrimFunc2_mad,
        [2149152932u] = SoTN_mad.ClutLerp_mad,
        [2149153436u] = SoTN_mad.PlaySfxPositional_mad,
        [2149153684u] = SoTN_mad.EntityStageNamePopup_mad,
#if false // Left out of the build (see README): needs EntitySoulStealOrb_mad, itself left out
        [2149155516u] = SoTN_mad.EntitySoulStealOrb_mad,
#endif
#if false // Left out of the build (see README): needs EntityEnemyBlood_mad, itself left out
        [2149156432u] = SoTN_mad.EntityEnemyBlood_mad,
#endif
        [2149157632u] = SoTN_mad.EntityRoomForeground_mad,
        [2149157832u] = SoTN_mad.BottomCornerText_mad,
        [2149158816u] = SoTN_mad.UnkPrimHelper_mad,
        [2149159816u] = SoTN_mad.UpdateAnimation_mad,
        [2149160152u] = SoTN_mad.FindFirstUnkPrim_mad,
        [2149160200u] = SoTN_mad.FindFirstUnkPrim2_mad,
        [2149160324u] = SoTN_mad.PrimToggleVisibility_mad,
        [2149160460u] = SoTN_mad.PrimResetNext_mad,
        [2149160684u] = SoTN_mad.UnkPolyFunc2_mad,
        [2149160768u] = SoTN_mad.UnkPolyFunc0_mad,
        [2149160812u] = SoTN_mad.PrimDecreaseBrightness_mad,
    };
}
