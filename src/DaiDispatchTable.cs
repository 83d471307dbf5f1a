using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Descriptor for the "dai" section: where it sits on disc, where it loads in memory, and which
/// translated routine stands in for each code address inside it. Every value is fixed, so all
/// instances describe the same section.
/// </summary>
public sealed class DaiDispatchTable : IOverlay
{
    /// <summary>
    /// Short section name. It is returned as a constant, so every call gives the same string.
    /// </summary>
    public string Name => "dai";
    /// <summary>
    /// First disc sector of the section's data. It is kept with Base and Size because all three
    /// describe the same loaded image, and they must change together.
    /// </summary>
    public int LbaStart => 31413;
    /// <summary>
    /// Memory address where the section's first byte is loaded. The dispatch keys are absolute
    /// addresses that assume this load address. Moving Base without rebuilding the table would
    /// leave every key pointing at the wrong code. The routines start at 0x801C02F0, well above
    /// Base, so the lower part of the section holds no registered entry point.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Byte length of the loaded section: 0x0005B404 is 373,764 bytes. Together with Base, it puts
    /// the end at 0x80180000 + 0x5B404 = 0x801DB404, exclusive. Every key in Functions must stay
    /// below that end. If the section grows or shrinks, change this value together with the table.
    /// </summary>
    public uint Size => 0x0005B404;
    /// <summary>
    /// Keys are the exact entry addresses of routines in the section. A Dictionary lookup only
    /// matches whole keys, so an address partway into a routine finds nothing. Some keys are just 4
    /// bytes apart (0x801D1BB0 and 0x801D1BB4, or 0x801D7FC8, 0x801D7FCC and 0x801D7FD0), so a
    /// lookup cannot fall back to the nearest lower key. Every key is a multiple of 4 and lies
    /// between 0x801C02F0 and 0x801D9F5C. That keeps all of them inside the range Base to Base +
    /// Size.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
#if false // Left out of the build (see README): needs DAI_EntityBackgroundBlock, which nothing defines
        [0x801C02F0] = SoTN_dai.DAI_EntityBackgroundBlock,
#endif
#if false // Left out of the build (see README): needs DAI_EntityLockCamera, which nothing defines
        [0x801C03B8] = SoTN_dai.DAI_EntityLockCamera,
#endif
#if false // Left out of the build (see README): needs DAI_EntityBreakable, which nothing defines
        [0x801C0574] = SoTN_dai.DAI_EntityBreakable,
#endif
        [0x801C08AC] = SoTN_dai.DAI_EntityBreakableDebris,
        [0x801C0BA4] = SoTN_dai.EntityTowerExit,
        [0x801C0F8C] = SoTN_dai.EntityBlock,
        [0x801C1184] = SoTN_dai.EntityStatue_dai,
        [0x801C1298] = SoTN_dai.EntityBell,
        [0x801C1408] = SoTN_dai.func_801C1408_dai,
        [0x801C1E18] = SoTN_dai.EntityBellSpawner,
        [0x801C1EE4] = SoTN_dai.EntityCastleWall1,
        [0x801C2068] = SoTN_dai.EntityCastleWall2,
        [0x801C220C] = SoTN_dai.EntityStaircase,
        [0x801C23A4] = SoTN_dai.EntityGargoyleTongue,
        [0x801C2534] = SoTN_dai.EntityConfessionalGhost,
        [0x801C2CD4] = SoTN_dai.EntityConfessionalBlades,
        [0x801C2FF0] = SoTN_dai.EntityConfessionalBladeDebris,
        [0x801C3104] = SoTN_dai.ChairSitCheck,
        [0x801C3164] = SoTN_dai.EntityChair_dai,
        [0x801C33B8] = SoTN_dai.func_us_801B81E8_dai,
        [0x801C34FC] = SoTN_dai.EntityBackgroundSkyLand,
        [0x801C3644] = SoTN_dai.EntityEndConfessionalChime,
        [0x801C379C] = SoTN_dai.EntitySpikesDust_dai,
        [0x801C3850] = SoTN_dai.EntitySpikesParts_dai,
        [0x801C3B10] = SoTN_dai.SpikesBreak_dai,
        [0x801C3CE4] = SoTN_dai.SpikesApplyDamage_dai,
        [0x801C3D44] = SoTN_dai.EntitySpikes_dai,
        [0x801C3ED8] = SoTN_dai.EntitySpikesDamage_dai,
        [0x801C3F48] = SoTN_dai.CutsceneUnk1_dai,
        [0x801C3F9C] = SoTN_dai.SetCutsceneScript_dai,
        [0x801C4160] = SoTN_dai.CutsceneUnk3_dai,
        [0x801C41BC] = SoTN_dai.CutsceneUnk4_dai,
        [0x801C4274] = SoTN_dai.DrawCutsceneActorName_dai,
        [0x801C43F8] = SoTN_dai.SetCutsceneEnd_dai,
        [0x801C4424] = SoTN_dai.CutsceneRun_dai,
        [0x801C4700] = SoTN_dai.ScaleCutsceneAvatar_dai,
#if false // Left out of the build (see README): needs DAI_EntityCutsceneDialogue, itself left out
        [0x801C4804] = SoTN_dai.DAI_EntityCutsceneDialogue,
#endif
        [0x801C58C4] = SoTN_dai.CutsceneCameraPan_dai,
        [0x801C5920] = SoTN_dai.DAI_EntityCutsceneStage,
        [0x801C5B88] = SoTN_dai.DAI_EntityCutsceneMaria,
        [0x801C5F88] = SoTN_dai.Random_dai,
        [0x801C5FB8] = SoTN_dai.Update_dai,
        [0x801C62B4] = SoTN_dai.UpdateStageEntities_dai,
        [0x801C63BC] = SoTN_dai.HitDetection_dai,
        [0x801C74D4] = SoTN_dai.EntityDamageDisplay_dai,
        [0x801C7B78] = SoTN_dai.CreateEntityFromLayout_dai,
        [0x801C7C3C] = SoTN_dai.CreateEntityWhenInVerticalRange_dai,
        [0x801C7D54] = SoTN_dai.CreateEntityWhenInHorizontalRange_dai,
        [0x801C7E6C] = SoTN_dai.FindFirstEntityToTheRight_dai,
        [0x801C7EB8] = SoTN_dai.FindFirstEntityToTheLeft_dai,
        [0x801C7F10] = SoTN_dai.CreateEntitiesToTheRight_dai,
        [0x801C800C] = SoTN_dai.CreateEntitiesToTheLeft_dai,
        [0x801C8120] = SoTN_dai.FindFirstEntityAbove_dai,
        [0x801C816C] = SoTN_dai.FindFirstEntityBelow_dai,
        [0x801C81C4] = SoTN_dai.CreateEntitiesAbove_dai,
        [0x801C82C0] = SoTN_dai.CreateEntitiesBelow_dai,
        [0x801C83D4] = SoTN_dai.InitRoomEntities_dai,
        [0x801C854C] = SoTN_dai.UpdateRoomPosition_dai,
        [0x801C8600] = SoTN_dai.CreateEntityFromCurrentEntity_dai,
        [0x801C8674] = SoTN_dai.CreateEntityFromEntity_dai,
        [0x801C86F0] = SoTN_dai.EntityIsNearPlayer_dai,
        [0x801C8768] = SoTN_dai.DAI_EntityRedDoor,
        [0x801C93A0] = SoTN_dai.DestroyEntity_dai,
        [0x801C940C] = SoTN_dai.DestroyEntitiesFromIndex_dai,
        [0x801C9488] = SoTN_dai.PreventEntityFromRespawning_dai,
        [0x801C94D0] = SoTN_dai.AnimateEntity_dai,
        [0x801C9588] = SoTN_dai.UnkAnimFunc_dai,
        [0x801C96A0] = SoTN_dai.GetDistanceToPlayerX_dai,
        [0x801C96DC] = SoTN_dai.GetDistanceToPlayerY_dai,
        [0x801C9710] = SoTN_dai.GetSideToPlayer_dai,
        [0x801C9754] = SoTN_dai.MoveEntity_dai,
        [0x801C9784] = SoTN_dai.FallEntity_dai,
        [0x801C97B0] = SoTN_dai.UnkCollisionFunc3_dai,
        [0x801C9A28] = SoTN_dai.UnkCollisionFunc2_dai,
        [0x801C9C10] = SoTN_dai.AllocEntity_dai,
        [0x801C9C70] = SoTN_dai.GetSineScaled_dai,
        [0x801C9C9C] = SoTN_dai.GetSine_dai,
        [0x801C9CB8] = SoTN_dai.SetEntityVelocityFromAngle_dai,
        [0x801C9D24] = SoTN_dai.Ratan2Shifted_dai,
        [0x801C9D5C] = SoTN_dai.GetAngleBetweenEntitiesShifted_dai,
        [0x801C9DA4] = SoTN_dai.GetAnglePointToEntityShifted_dai,
        [0x801C9DEC] = SoTN_dai.AdjustValueWithinThreshold_dai,
        [0x801C9E44] = SoTN_dai.UnkEntityFunc0_dai,
        [0x801C9ED0] = SoTN_dai.Ratan2_dai,
        [0x801C9F00] = SoTN_dai.GetAngleBetweenEntities_dai,
        [0x801C9F38] = SoTN_dai.GetAnglePointToEntity_dai,
        [0x801C9F80] = SoTN_dai.GetNormalizedAngle_dai,
        [0x801C9FE0] = SoTN_dai.SetStep_dai,
        [0x801CA000] = SoTN_dai.SetSubStep_dai,
        [0x801CA01C] = SoTN_dai.EntityExplosionSpawn_dai,
        [0x801CA0B0] = SoTN_dai.InitializeEntity_dai,
        [0x801CA1AC] = SoTN_dai.EntityDummy_dai,
        [0x801CA1D4] = SoTN_dai.UnkCollisionFunc_dai,
        [0x801CA2FC] = SoTN_dai.CheckFieldCollision_dai,
        [0x801CA454] = SoTN_dai.GetPlayerCollisionWith_dai,
        [0x801CA798] = SoTN_dai.ReplaceBreakableWithItemDrop_dai,
        [0x801CA850] = SoTN_dai.PrizeDropFall_dai,
        [0x801CA8D4] = SoTN_dai.PrizeDropFall2_dai,
        [0x801CAA30] = SoTN_dai.CollectHeart_dai,
        [0x801CAAB0] = SoTN_dai.CollectGold_dai,
        [0x801CAB8C] = SoTN_dai.CollectSubweapon_dai,
        [0x801CACA4] = SoTN_dai.CollectHeartVessel_dai,
        [0x801CAD48] = SoTN_dai.CollectLifeVessel_dai,
        [0x801CAD98] = SoTN_dai.CollectDummy_dai,
#if false // Left out of the build (see README): needs EntityPrizeDrop_dai, which nothing defines
        [0x801CADC0] = SoTN_dai.EntityPrizeDrop_dai,
#endif
#if false // Left out of the build (see README): needs EntityExplosion_dai, which nothing defines
        [0x801CB634] = SoTN_dai.EntityExplosion_dai,
#endif
        [0x801CB730] = SoTN_dai.BlinkItem_dai,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_dai, which nothing defines
        [0x801CB7D4] = SoTN_dai.EntityEquipItemDrop_dai,
#endif
        [0x801CBDBC] = SoTN_dai.BlitChar_dai,
        [0x801CC06C] = SoTN_dai.EntityRelicOrb_dai,
        [0x801CCB3C] = SoTN_dai.EntityHeartDrop_dai,
        [0x801CCC64] = SoTN_dai.EntityMessageBox_dai,
        [0x801CD1C0] = SoTN_dai.CheckColliderOffsets_dai,
        [0x801CD2B0] = SoTN_dai.EntityUnkId13_dai,
        [0x801CD3C0] = SoTN_dai.EntityExplosionVariantsSpawner_dai,
        [0x801CD4F0] = SoTN_dai.EntityGreyPuffSpawner_dai,
        [0x801CD5D8] = SoTN_dai.EntityExplosionVariants_dai,
        [0x801CD6C8] = SoTN_dai.EntityGreyPuff_dai,
        [0x801CD7BC] = SoTN_dai.EntityOlroxDrool_dai,
        [0x801CD9EC] = SoTN_dai.UnkCollisionFunc5_dai,
        [0x801CDAE8] = SoTN_dai.UnkCollisionFunc4_dai,
        [0x801CE068] = SoTN_dai.EntityIntenseExplosion_dai,
        [0x801CE168] = SoTN_dai.InitializeUnkEntity_dai,
        [0x801CE234] = SoTN_dai.MakeEntityFromId_dai,
        [0x801CE2FC] = SoTN_dai.MakeExplosions_dai,
        [0x801CE3B4] = SoTN_dai.EntityBigRedFireball_dai,
        [0x801CE58C] = SoTN_dai.UnkRecursivePrimFunc1_dai,
        [0x801CEB6C] = SoTN_dai.UnkRecursivePrimFunc2_dai,
        [0x801CF26C] = SoTN_dai.ClutLerp_dai,
        [0x801CF464] = SoTN_dai.PlaySfxPositional_dai,
        [0x801CF55C] = SoTN_dai.StageNamePopupDissolver_dai,
        [0x801CF72C] = SoTN_dai.EntityStageNamePopup_dai,
        [0x801D03B0] = SoTN_dai.EntitySoulStealOrb_dai,
        [0x801D0744] = SoTN_dai.EntityEnemyBlood_dai,
        [0x801D0BF4] = SoTN_dai.EntityRoomForeground_dai,
        [0x801D0CE0] = SoTN_dai.BottomCornerText_dai,
        [0x801D1010] = SoTN_dai.CornerGuardCheckMovement,
        [0x801D1084] = SoTN_dai.CornerGuardDeath,
        [0x801D1204] = SoTN_dai.EntityCornerGuard,
        [0x801D13C4] = SoTN_dai.func_801D13C4,
        [0x801D14E8] = SoTN_dai.func_801D14E8,
        [0x801D17D0] = SoTN_dai.func_801D17D0,
        [0x801D1804] = SoTN_dai.func_801D1804,
        [0x801D1BB0] = SoTN_dai.func_801D1BB0,
        [0x801D1BB4] = SoTN_dai.func_801D1BB4,
        [0x801D1C24] = SoTN_dai.EntityCornerGuardAttack,
#if false // Left out of the build (see README): needs EntityBonePillarSkull, which nothing defines
        [0x801D1D00] = SoTN_dai.EntityBonePillarSkull,
#endif
        [0x801D2444] = SoTN_dai.EntityBonePillarSpikeBall,
        [0x801D2908] = SoTN_dai.EntityBonePillarFireBreath,
        [0x801D2CFC] = SoTN_dai.EntityBonePillarDeathParts,
        [0x801D2EA4] = SoTN_dai.BoneHalberdMove,
        [0x801D2FA4] = SoTN_dai.EntityBoneHalberd,
        [0x801D35F4] = SoTN_dai.EntityBoneHalberdParts,
        [0x801D36EC] = SoTN_dai.EntityBoneHalberdAttack,
        [0x801D37C4] = SoTN_dai.EntityWingedGuard,
        [0x801D3A40] = SoTN_dai.EntityWingedGuardParts,
        [0x801D3BD4] = SoTN_dai.EntityWingedGuardSpawner,
        [0x801D3D8C] = SoTN_dai.EntityBat_dai,
        [0x801D3FD8] = SoTN_dai.EntityBlackCrow,
        [0x801D43BC] = SoTN_dai.EntityBlueRaven,
        [0x801D468C] = SoTN_dai.EntitySkelerang_dai,
        [0x801D4E14] = SoTN_dai.EntitySkelerangBoomerang_dai,
        [0x801D5088] = SoTN_dai.EntitySkelerangUnknown_dai,
        [0x801D50E4] = SoTN_dai.HuntingGirlDrawAttack_dai,
        [0x801D5458] = SoTN_dai.HuntingGirlDrawSpirit_dai,
        [0x801D56C0] = SoTN_dai.HuntingGirlTransitionToStep_dai,
        [0x801D56F4] = SoTN_dai.EntityHuntingGirl_dai,
        [0x801D608C] = SoTN_dai.func_801D608C,
        [0x801D60A0] = SoTN_dai.func_801D60A0,
        [0x801D60D4] = SoTN_dai.func_801D60D4,
        [0x801D61C4] = SoTN_dai.func_801D61C4,
        [0x801D6344] = SoTN_dai.func_801D6344,
        [0x801D636C] = SoTN_dai.EntityHuntingGirlAttack_dai,
        [0x801D6434] = SoTN_dai.StepTowards_dai,
        [0x801D64A0] = SoTN_dai.EntitySpectralSword_dai,
        [0x801D6FC8] = SoTN_dai.EntitySpectralSwordAura,
        [0x801D70A0] = SoTN_dai.EntitySpectralSwordWeapon,
        [0x801D73E4] = SoTN_dai.SealedDoorIsNearPlayer_dai,
        [0x801D745C] = SoTN_dai.EntitySealedDoor_dai,
        [0x801D7D94] = SoTN_dai.func_801D7D94,
        [0x801D7FC8] = SoTN_dai.func_801D7FC8,
        [0x801D7FCC] = SoTN_dai.func_801D7FCC,
        [0x801D7FD0] = SoTN_dai.func_801D7FD0,
        [0x801D7FE8] = SoTN_dai.func_801D7FE8,
        [0x801D8000] = SoTN_dai.func_801D8000,
        [0x801D819C] = SoTN_dai.func_801D819C,
        [0x801D81D0] = SoTN_dai.EntityMistDoor_dai,
        [0x801D82B8] = SoTN_dai.UnkPrimHelper_dai,
        [0x801D86A0] = SoTN_dai.UpdateAnimation_dai,
        [0x801D87F0] = SoTN_dai.FindFirstUnkPrim_dai,
        [0x801D8820] = SoTN_dai.FindFirstUnkPrim2_dai,
        [0x801D889C] = SoTN_dai.PrimToggleVisibility_dai,
        [0x801D8924] = SoTN_dai.PrimResetNext_dai,
        [0x801D8A04] = SoTN_dai.UnkPolyFunc2_dai,
        [0x801D8A58] = SoTN_dai.UnkPolyFunc0_dai,
        [0x801D8A84] = SoTN_dai.PrimDecreaseBrightness_dai,
        [0x801D8AE8] = SoTN_dai.EntityClouds_dai,
        [0x801D9168] = SoTN_dai.StainedGlassBlendPalette,
        [0x801D9394] = SoTN_dai.StainedGlassRecurseDepth,
#if false // Left out of the build (see README): needs EntityStainedGlass, which nothing defines
        [0x801D97D0] = SoTN_dai.EntityStainedGlass,
#endif
        [0x801D9F5C] = SoTN_dai.EntityStainedGlassBackground,
    };
}
