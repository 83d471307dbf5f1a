using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System;
using System.Collections.Generic;

namespace Recompiled;

/// <summary>
/// Describes one stage area: where its code sits on disc, the memory range it occupies, and which
/// recompiled method runs for each original routine address. Name, LbaStart, Base and Size are
/// constants, so every instance reports the same values.
/// </summary>
public sealed class CenDispatchTable : IOverlay {
    /// <summary>
    /// Short identifier for the area. It matches the suffix used by most of the routine names in
    /// Functions.
    /// </summary>
    public string Name => "cen";
    /// <summary>
    /// Disc position as a logical block address, counted in sectors rather than bytes.
    /// </summary>
    public int LbaStart => 30922;
    /// <summary>
    /// Load address of this area in the original memory map. Function keys are full addresses, not
    /// offsets from Base, so they would not follow a change to this value.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Size in bytes. With Base, the area runs from 0x80180000 up to but not including 0x8019D46C
    /// (0x80180000 + 0x1D46C). Every key in Functions falls inside that span. The lowest key,
    /// 0x8018D600, is 0xD600 above Base. The highest, 0x8019C6A0, sits 0xDCC below the end. An
    /// address added outside the span would not belong to this area.
    /// </summary>
    public uint Size => 0x0001D46C;

    /// <summary>
    /// Keys are absolute addresses in the original memory map where each routine starts. Each value
    /// passes the CPU context and memory straight to the matching static method on SoTN_cen. The
    /// collection initializer calls Add for every entry, so a repeated address throws
    /// ArgumentException when the instance is built instead of replacing the earlier entry. Entries
    /// are written in ascending address order for reading only; Dictionary lookup does not depend
    /// on that order. The property has no setter, and a new dictionary is built for each instance.
    /// Callers reach it through IReadOnlyDictionary, which offers no way to add or remove entries.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
        { 0x8018D600, (ctx, mem) => SoTN_cen.CEN_EntityBackgroundBlock(ctx, mem) },
        { 0x8018D6E0, (ctx, mem) => SoTN_cen.CEN_EntityLockCamera(ctx, mem) },
        { 0x8018D89C, (ctx, mem) => SoTN_cen.CEN_EntityBreakable(ctx, mem) },
        { 0x8018DB18, (ctx, mem) => SoTN_cen.CEN_EntityBreakableDebris(ctx, mem) },
        { 0x8018DF0C, (ctx, mem) => SoTN_cen.CutsceneUnk1_cen(ctx, mem) },
        { 0x8018DF60, (ctx, mem) => SoTN_cen.SetCutsceneScript_cen(ctx, mem) },
        { 0x8018E124, (ctx, mem) => SoTN_cen.CutsceneUnk3_cen(ctx, mem) },
        { 0x8018E180, (ctx, mem) => SoTN_cen.CutsceneUnk4_cen(ctx, mem) },
        { 0x8018E238, (ctx, mem) => SoTN_cen.DrawCutsceneActorName_cen(ctx, mem) },
        { 0x8018E3BC, (ctx, mem) => SoTN_cen.SetCutsceneEnd_cen(ctx, mem) },
        { 0x8018E3E8, (ctx, mem) => SoTN_cen.CutsceneRun_cen(ctx, mem) },
        { 0x8018E6C4, (ctx, mem) => SoTN_cen.ScaleCutsceneAvatar_cen(ctx, mem) },
        { 0x8018E7C8, (ctx, mem) => SoTN_cen.CEN_EntityCutscene(ctx, mem) },
        { 0x8018E810, (ctx, mem) => SoTN_cen.func_8018E810_cen(ctx, mem) },
        { 0x8018F890, (ctx, mem) => SoTN_cen.CEN_CutsceneCameraPan(ctx, mem) },
        { 0x8018F8EC, (ctx, mem) => SoTN_cen.func_8018F8EC(ctx, mem) },
        { 0x8018F95C, (ctx, mem) => SoTN_cen.EntityPlatform(ctx, mem) },
        { 0x8019007C, (ctx, mem) => SoTN_cen.EntityRoomDarkness(ctx, mem) },
        { 0x80190374, (ctx, mem) => SoTN_cen.EntityMaria(ctx, mem) },
        { 0x8019040C, (ctx, mem) => SoTN_cen.func_8019040C(ctx, mem) },
        { 0x801904B8, (ctx, mem) => SoTN_cen.func_801904B8(ctx, mem) },
        { 0x80190540, (ctx, mem) => SoTN_cen.EntityElevatorStationary(ctx, mem) },
        { 0x80190A78, (ctx, mem) => SoTN_cen.EntityUnkId1B_cen(ctx, mem) },
        { 0x80190B64, (ctx, mem) => SoTN_cen.EntityMovingElevator(ctx, mem) },
        { 0x80190E4C, (ctx, mem) => SoTN_cen.Random_cen(ctx, mem) },
        { 0x80190E7C, (ctx, mem) => SoTN_cen.Update_cen(ctx, mem) },
        { 0x80191178, (ctx, mem) => SoTN_cen.UpdateStageEntities_cen(ctx, mem) },
        { 0x80191280, (ctx, mem) => SoTN_cen.HitDetection_cen(ctx, mem) },
        { 0x80192398, (ctx, mem) => SoTN_cen.EntityDamageDisplay_cen(ctx, mem) },
        { 0x80192A3C, (ctx, mem) => SoTN_cen.CreateEntityFromLayout_cen(ctx, mem) },
        { 0x80192B00, (ctx, mem) => SoTN_cen.CreateEntityWhenInVerticalRange_cen(ctx, mem) },
        { 0x80192C18, (ctx, mem) => SoTN_cen.CreateEntityWhenInHorizontalRange_cen(ctx, mem) },
        { 0x80192D30, (ctx, mem) => SoTN_cen.FindFirstEntityToTheRight_cen(ctx, mem) },
        { 0x80192D7C, (ctx, mem) => SoTN_cen.FindFirstEntityToTheLeft_cen(ctx, mem) },
        { 0x80192DD4, (ctx, mem) => SoTN_cen.CreateEntitiesToTheRight_cen(ctx, mem) },
        { 0x80192ED0, (ctx, mem) => SoTN_cen.CreateEntitiesToTheLeft_cen(ctx, mem) },
        { 0x80192FE4, (ctx, mem) => SoTN_cen.FindFirstEntityAbove_cen(ctx, mem) },
        { 0x80193030, (ctx, mem) => SoTN_cen.FindFirstEntityBelow_cen(ctx, mem) },
        { 0x80193088, (ctx, mem) => SoTN_cen.CreateEntitiesAbove_cen(ctx, mem) },
        { 0x80193184, (ctx, mem) => SoTN_cen.CreateEntitiesBelow_cen(ctx, mem) },
        { 0x80193298, (ctx, mem) => SoTN_cen.InitRoomEntities_cen(ctx, mem) },
        { 0x80193410, (ctx, mem) => SoTN_cen.UpdateRoomPosition_cen(ctx, mem) },
        { 0x801934C4, (ctx, mem) => SoTN_cen.CreateEntityFromCurrentEntity_cen(ctx, mem) },
        { 0x80193538, (ctx, mem) => SoTN_cen.CreateEntityFromEntity_cen(ctx, mem) },
        { 0x801935B4, (ctx, mem) => SoTN_cen.EntityIsNearPlayer_cen(ctx, mem) },
        { 0x8019362C, (ctx, mem) => SoTN_cen.CEN_EntityRedDoor(ctx, mem) },
        { 0x80194264, (ctx, mem) => SoTN_cen.DestroyEntity_cen(ctx, mem) },
        { 0x801942D0, (ctx, mem) => SoTN_cen.DestroyEntitiesFromIndex_cen(ctx, mem) },
        { 0x8019434C, (ctx, mem) => SoTN_cen.PreventEntityFromRespawning_cen(ctx, mem) },
        { 0x80194394, (ctx, mem) => SoTN_cen.AnimateEntity_cen(ctx, mem) },
        { 0x8019444C, (ctx, mem) => SoTN_cen.UnkAnimFunc_cen(ctx, mem) },
        { 0x80194564, (ctx, mem) => SoTN_cen.GetDistanceToPlayerX_cen(ctx, mem) },
        { 0x801945A0, (ctx, mem) => SoTN_cen.GetDistanceToPlayerY_cen(ctx, mem) },
        { 0x801945D4, (ctx, mem) => SoTN_cen.GetSideToPlayer_cen(ctx, mem) },
        { 0x80194618, (ctx, mem) => SoTN_cen.MoveEntity_cen(ctx, mem) },
        { 0x80194648, (ctx, mem) => SoTN_cen.FallEntity_cen(ctx, mem) },
        { 0x80194674, (ctx, mem) => SoTN_cen.UnkCollisionFunc3_cen(ctx, mem) },
        { 0x801948EC, (ctx, mem) => SoTN_cen.UnkCollisionFunc2_cen(ctx, mem) },
        { 0x80194AD4, (ctx, mem) => SoTN_cen.AllocEntity_cen(ctx, mem) },
        { 0x80194B34, (ctx, mem) => SoTN_cen.GetSineScaled_cen(ctx, mem) },
        { 0x80194B60, (ctx, mem) => SoTN_cen.GetSine_cen(ctx, mem) },
        { 0x80194B7C, (ctx, mem) => SoTN_cen.SetEntityVelocityFromAngle_cen(ctx, mem) },
        { 0x80194BE8, (ctx, mem) => SoTN_cen.Ratan2Shifted_cen(ctx, mem) },
        { 0x80194C20, (ctx, mem) => SoTN_cen.GetAngleBetweenEntitiesShifted_cen(ctx, mem) },
        { 0x80194C68, (ctx, mem) => SoTN_cen.GetAnglePointToEntityShifted_cen(ctx, mem) },
        { 0x80194CB0, (ctx, mem) => SoTN_cen.AdjustValueWithinThreshold_cen(ctx, mem) },
        { 0x80194D08, (ctx, mem) => SoTN_cen.UnkEntityFunc0_cen(ctx, mem) },
        { 0x80194D94, (ctx, mem) => SoTN_cen.Ratan2_cen(ctx, mem) },
        { 0x80194DC4, (ctx, mem) => SoTN_cen.GetAngleBetweenEntities_cen(ctx, mem) },
        { 0x80194DFC, (ctx, mem) => SoTN_cen.GetAnglePointToEntity_cen(ctx, mem) },
        { 0x80194E44, (ctx, mem) => SoTN_cen.GetNormalizedAngle_cen(ctx, mem) },
        { 0x80194EA4, (ctx, mem) => SoTN_cen.SetStep_cen(ctx, mem) },
        { 0x80194EC4, (ctx, mem) => SoTN_cen.SetSubStep_cen(ctx, mem) },
        { 0x80194EE0, (ctx, mem) => SoTN_cen.EntityExplosionSpawn_cen(ctx, mem) },
        { 0x80194F74, (ctx, mem) => SoTN_cen.InitializeEntity_cen(ctx, mem) },
        { 0x80195070, (ctx, mem) => SoTN_cen.EntityDummy_cen(ctx, mem) },
        { 0x80195098, (ctx, mem) => SoTN_cen.UnkCollisionFunc_cen(ctx, mem) },
        { 0x801951C0, (ctx, mem) => SoTN_cen.CheckFieldCollision_cen(ctx, mem) },
        { 0x80195318, (ctx, mem) => SoTN_cen.GetPlayerCollisionWith_cen(ctx, mem) },
        { 0x8019565C, (ctx, mem) => SoTN_cen.ReplaceBreakableWithItemDrop_cen(ctx, mem) },
        { 0x80195714, (ctx, mem) => SoTN_cen.PrizeDropFall_cen(ctx, mem) },
        { 0x80195798, (ctx, mem) => SoTN_cen.PrizeDropFall2_cen(ctx, mem) },
        { 0x801958F4, (ctx, mem) => SoTN_cen.CollectHeart_cen(ctx, mem) },
        { 0x80195974, (ctx, mem) => SoTN_cen.CollectGold_cen(ctx, mem) },
        { 0x80195A50, (ctx, mem) => SoTN_cen.CollectSubweapon_cen(ctx, mem) },
        { 0x80195B68, (ctx, mem) => SoTN_cen.CollectHeartVessel_cen(ctx, mem) },
        { 0x80195C0C, (ctx, mem) => SoTN_cen.CollectLifeVessel_cen(ctx, mem) },
        { 0x80195C5C, (ctx, mem) => SoTN_cen.CollectDummy_cen(ctx, mem) },
        { 0x80195C84, (ctx, mem) => SoTN_cen.EntityPrizeDrop_cen(ctx, mem) },
        { 0x801964F8, (ctx, mem) => SoTN_cen.EntityExplosion_cen(ctx, mem) },
        { 0x801965F4, (ctx, mem) => SoTN_cen.BlinkItem_cen(ctx, mem) },
        { 0x80196698, (ctx, mem) => SoTN_cen.EntityEquipItemDrop_cen(ctx, mem) },
        { 0x80196C80, (ctx, mem) => SoTN_cen.BlitChar_cen(ctx, mem) },
        { 0x80196F30, (ctx, mem) => SoTN_cen.EntityRelicOrb_cen(ctx, mem) },
        { 0x80197A00, (ctx, mem) => SoTN_cen.EntityHeartDrop_cen(ctx, mem) },
        { 0x80197B28, (ctx, mem) => SoTN_cen.EntityMessageBox_cen(ctx, mem) },
        { 0x80198084, (ctx, mem) => SoTN_cen.CheckColliderOffsets_cen(ctx, mem) },
        { 0x80198174, (ctx, mem) => SoTN_cen.EntityUnkId13_cen(ctx, mem) },
        { 0x80198284, (ctx, mem) => SoTN_cen.EntityExplosionVariantsSpawner_cen(ctx, mem) },
#if false // Left out of the build (see README): needs EntityGreyPuffSpawner_cen, which nothing defines
        { 0x801983B4, (ctx, mem) => SoTN_cen.EntityGreyPuffSpawner_cen(ctx, mem) },
#endif
#if false // Left out of the build (see README): needs EntityExplosionVariants_cen, which nothing defines
        { 0x8019849C, (ctx, mem) => SoTN_cen.EntityExplosionVariants_cen(ctx, mem) },
#endif
#if false // Left out of the build (see README): needs EntityGreyPuff_cen, which nothing defines
        { 0x8019858C, (ctx, mem) => SoTN_cen.EntityGreyPuff_cen(ctx, mem) },
#endif
#if false // Left out of the build (see README): needs EntityOlroxDrool_cen, which nothing defines
        { 0x80198680, (ctx, mem) => SoTN_cen.EntityOlroxDrool_cen(ctx, mem) },
#endif
        { 0x801988B0, (ctx, mem) => SoTN_cen.UnkCollisionFunc5_cen(ctx, mem) },
        { 0x801989AC, (ctx, mem) => SoTN_cen.UnkCollisionFunc4_cen(ctx, mem) },
        { 0x80198F2C, (ctx, mem) => SoTN_cen.EntityIntenseExplosion_cen(ctx, mem) },
        { 0x8019902C, (ctx, mem) => SoTN_cen.InitializeUnkEntity_cen(ctx, mem) },
        { 0x801990F8, (ctx, mem) => SoTN_cen.MakeEntityFromId_cen(ctx, mem) },
        { 0x801991C0, (ctx, mem) => SoTN_cen.MakeExplosions_cen(ctx, mem) },
        { 0x80199278, (ctx, mem) => SoTN_cen.EntityBigRedFireball_cen(ctx, mem) },
        { 0x80199450, (ctx, mem) => SoTN_cen.UnkRecursivePrimFunc1_cen(ctx, mem) },
#if false // Left out of the build (see README): needs UnkRecursivePrimFunc2_cen, which nothing defines
        { 0x80199A30, (ctx, mem) => SoTN_cen.UnkRecursivePrimFunc2_cen(ctx, mem) },
#endif
        { 0x8019A130, (ctx, mem) => SoTN_cen.ClutLerp_cen(ctx, mem) },
        { 0x8019A328, (ctx, mem) => SoTN_cen.PlaySfxPositional_cen(ctx, mem) },
        { 0x8019A420, (ctx, mem) => SoTN_cen.StageNamePopupDissolver_cen(ctx, mem) },
        { 0x8019A5F0, (ctx, mem) => SoTN_cen.EntityStageNamePopup_cen(ctx, mem) },
        { 0x8019B274, (ctx, mem) => SoTN_cen.EntitySoulStealOrb_cen(ctx, mem) },
        { 0x8019B608, (ctx, mem) => SoTN_cen.EntityEnemyBlood_cen(ctx, mem) },
        { 0x8019BAB8, (ctx, mem) => SoTN_cen.EntityRoomForeground_cen(ctx, mem) },
        { 0x8019BBA4, (ctx, mem) => SoTN_cen.BottomCornerText_cen(ctx, mem) },
        { 0x8019BED4, (ctx, mem) => SoTN_cen.UnkPrimHelper_cen(ctx, mem) },
        { 0x8019C2BC, (ctx, mem) => SoTN_cen.UpdateAnimation_cen(ctx, mem) },
        { 0x8019C40C, (ctx, mem) => SoTN_cen.FindFirstUnkPrim_cen(ctx, mem) },
        { 0x8019C43C, (ctx, mem) => SoTN_cen.FindFirstUnkPrim2_cen(ctx, mem) },
        { 0x8019C4B8, (ctx, mem) => SoTN_cen.PrimToggleVisibility_cen(ctx, mem) },
        { 0x8019C540, (ctx, mem) => SoTN_cen.PrimResetNext_cen(ctx, mem) },
        { 0x8019C620, (ctx, mem) => SoTN_cen.UnkPolyFunc2_cen(ctx, mem) },
        { 0x8019C674, (ctx, mem) => SoTN_cen.UnkPolyFunc0_cen(ctx, mem) },
        { 0x8019C6A0, (ctx, mem) => SoTN_cen.PrimDecreaseBrightness_cen(ctx, mem) },
    };
}
