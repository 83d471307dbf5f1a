using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one stage section that the runtime can load into memory. This class holds only
/// constants and the address table. All section-specific behaviour lives in the SoTN_nz1 routines
/// it points to.
/// </summary>
public sealed class Nz1DispatchTable : IOverlay
{
    /// <summary>
    /// Identifier for this section. It matches the _nz1 suffix on many of the routine names below.
    /// </summary>
    public string Name => "nz1";
    /// <summary>
    /// Disc sector where the section's data begins, taken as given.
    /// </summary>
    public int LbaStart => 38094;
    /// <summary>
    /// Address where the section's first byte sits once it is loaded. The keys in Functions are
    /// absolute addresses computed from this base. Moving Base without rewriting every key would
    /// make them point at the wrong code.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Length of the section image in bytes. Together with Base it sets the span from 0x80180000 up
    /// to, but not including, 0x80180000 + 0x42340 = 0x801C2340. If a routine address near the top
    /// of the span is added, Size must still cover it.
    /// </summary>
    public uint Size => 0x42340;

    /// <summary>
    /// Keys are routine entry addresses as the original code sees them, and each value is the
    /// native routine run in its place. Every key lies inside the section's span: the lowest is
    /// 0x801A5D38 and the highest is 0x801C1408, both within 0x80180000 to 0x801C2340. An address
    /// outside the span cannot belong to this section. The initializer uses indexer assignment, so
    /// a repeated key does not throw. The later entry silently replaces the earlier one, so check
    /// for duplicates when adding rows. Entries are sorted by address only for reading, since
    /// dictionary lookup ignores their order. The table is built once per instance and then exposed
    /// read-only.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x801A5D38] = SoTN_nz1.NZ1_EntityBackgroundBlock,
        [0x801A5E18] = SoTN_nz1.PlayerIsWithinHitbox_nz1,
        [0x801A5E9C] = SoTN_nz1.NZ1_EntityLockCamera,
        [0x801A62E4] = SoTN_nz1.NZ1_EntityBreakable,
        [0x801A67D4] = SoTN_nz1.NZ1_EntityBreakableDebris,
        [0x801A6ACC] = SoTN_nz1.DropBridgePiece,
        [0x801A6B6C] = SoTN_nz1.BreakBridge,
        [0x801A6C54] = SoTN_nz1.EntityBridgeBreakTrigger,
        [0x801A7118] = SoTN_nz1.EntityBridgeBackgroundPiece,
        [0x801A7424] = SoTN_nz1.CreateExplosionPuff_nz1,
        [0x801A74E4] = SoTN_nz1.EntityExplosionPuffOpaque_nz1,
        [0x801A7970] = SoTN_nz1.EntityClouds_nz1,
        [0x801A7DC4] = SoTN_nz1.EntityBackgroundGears,
        [0x801A7FD4] = SoTN_nz1.EntityGearSidewaysLarge,
        [0x801A824C] = SoTN_nz1.EntityGearHorizontal,
        [0x801A8354] = SoTN_nz1.EntityGearVertical,
        [0x801A857C] = SoTN_nz1.EntityGearSidewaysSmall,
        [0x801A88E4] = SoTN_nz1.EntityWallGear,
        [0x801A8A94] = SoTN_nz1.EntitySecretAreaDoor,
        [0x801A8D6C] = SoTN_nz1.EntityPendulumAnchor,
        [0x801A8EA0] = SoTN_nz1.EntityPendulumBoneChain,
        [0x801A8F80] = SoTN_nz1.EntityPendulumWeight,
        [0x801A9154] = SoTN_nz1.EntityBreakableWall_nz1,
        [0x801A94CC] = SoTN_nz1.EntityBreakableWallPartial,
        [0x801A97C4] = SoTN_nz1.EntitySecretWallDebris_nz1,
        [0x801A9A5C] = SoTN_nz1.EntityRoomExit,
        [0x801A9BEC] = SoTN_nz1.EntityWaterForeground,
        [0x801A9D18] = SoTN_nz1.EntitySpikesDust_nz1,
        [0x801A9DCC] = SoTN_nz1.EntitySpikesParts_nz1,
        [0x801AA08C] = SoTN_nz1.SpikesBreak_nz1,
        [0x801AA244] = SoTN_nz1.SpikesApplyDamage_nz1,
        [0x801AA288] = SoTN_nz1.EntitySpikes_nz1,
        [0x801AA41C] = SoTN_nz1.EntitySpikesDamage_nz1,
        [0x801AA48C] = SoTN_nz1.EntityBossDoorTrigger,
        [0x801AA814] = SoTN_nz1.EntityBossDoors_nz1,
        [0x801AAB0C] = SoTN_nz1.BossDoorHelper,
        [0x801AAB90] = SoTN_nz1.EntityKarasuman,
        [0x801ABBF0] = SoTN_nz1.EntityKarasumanFeatherAttack,
        [0x801ABD68] = SoTN_nz1.EntityKarasumanOrbAttack,
        [0x801ABFE8] = SoTN_nz1.EntityKarasumanRavenAttack,
        [0x801AC354] = SoTN_nz1.EntityKarasumanFeather,
        [0x801AC528] = SoTN_nz1.EntityKarasumanRavenAbsorb,
        [0x801AC6E0] = SoTN_nz1.Random_nz1,
        [0x801AC710] = SoTN_nz1.Update_nz1,
        [0x801ACA0C] = SoTN_nz1.UpdateStageEntities_nz1,
        [0x801ACB14] = SoTN_nz1.HitDetection_nz1,
        [0x801ADC2C] = SoTN_nz1.EntityDamageDisplay_nz1,
        [0x801AE2D0] = SoTN_nz1.CreateEntityFromLayout_nz1,
        [0x801AE394] = SoTN_nz1.CreateEntityWhenInVerticalRange_nz1,
        [0x801AE4AC] = SoTN_nz1.CreateEntityWhenInHorizontalRange_nz1,
        [0x801AE5C4] = SoTN_nz1.FindFirstEntityToTheRight_nz1,
        [0x801AE610] = SoTN_nz1.FindFirstEntityToTheLeft_nz1,
        [0x801AE668] = SoTN_nz1.CreateEntitiesToTheRight_nz1,
        [0x801AE764] = SoTN_nz1.CreateEntitiesToTheLeft_nz1,
        [0x801AE878] = SoTN_nz1.FindFirstEntityAbove_nz1,
        [0x801AE8C4] = SoTN_nz1.FindFirstEntityBelow_nz1,
        [0x801AE91C] = SoTN_nz1.CreateEntitiesAbove_nz1,
        [0x801AEA18] = SoTN_nz1.CreateEntitiesBelow_nz1,
        [0x801AEB2C] = SoTN_nz1.InitRoomEntities_nz1,
        [0x801AECA4] = SoTN_nz1.UpdateRoomPosition_nz1,
        [0x801AED58] = SoTN_nz1.CreateEntityFromCurrentEntity_nz1,
        [0x801AEDCC] = SoTN_nz1.CreateEntityFromEntity_nz1,
        [0x801AEE48] = SoTN_nz1.EntityIsNearPlayer_nz1,
        [0x801AEEC0] = SoTN_nz1.NZ1_EntityRedDoor,
        [0x801AFB1C] = SoTN_nz1.DestroyEntity_nz1,
        [0x801AFB88] = SoTN_nz1.DestroyEntitiesFromIndex_nz1,
        [0x801AFC04] = SoTN_nz1.PreventEntityFromRespawning_nz1,
        [0x801AFC4C] = SoTN_nz1.AnimateEntity_nz1,
        [0x801AFD04] = SoTN_nz1.UnkAnimFunc_nz1,
        [0x801AFE1C] = SoTN_nz1.GetDistanceToPlayerX_nz1,
        [0x801AFE58] = SoTN_nz1.GetDistanceToPlayerY_nz1,
        [0x801AFE8C] = SoTN_nz1.GetSideToPlayer_nz1,
        [0x801AFED0] = SoTN_nz1.MoveEntity_nz1,
        [0x801AFF00] = SoTN_nz1.FallEntity_nz1,
        [0x801AFF2C] = SoTN_nz1.UnkCollisionFunc3_nz1,
        [0x801B01A4] = SoTN_nz1.UnkCollisionFunc2_nz1,
        [0x801B038C] = SoTN_nz1.AllocEntity_nz1,
        [0x801B03EC] = SoTN_nz1.GetSineScaled_nz1,
        [0x801B0418] = SoTN_nz1.GetSine_nz1,
        [0x801B0434] = SoTN_nz1.SetEntityVelocityFromAngle_nz1,
        [0x801B04A0] = SoTN_nz1.Ratan2Shifted_nz1,
        [0x801B04D8] = SoTN_nz1.GetAngleBetweenEntitiesShifted_nz1,
        [0x801B0520] = SoTN_nz1.GetAnglePointToEntityShifted_nz1,
        [0x801B0568] = SoTN_nz1.AdjustValueWithinThreshold_nz1,
        [0x801B05C0] = SoTN_nz1.UnkEntityFunc0_nz1,
        [0x801B064C] = SoTN_nz1.Ratan2_nz1,
        [0x801B067C] = SoTN_nz1.GetAngleBetweenEntities_nz1,
        [0x801B06B4] = SoTN_nz1.GetAnglePointToEntity_nz1,
        [0x801B06FC] = SoTN_nz1.GetNormalizedAngle_nz1,
        [0x801B075C] = SoTN_nz1.SetStep_nz1,
        [0x801B077C] = SoTN_nz1.SetSubStep_nz1,
        [0x801B0798] = SoTN_nz1.EntityExplosionSpawn_nz1,
        [0x801B082C] = SoTN_nz1.InitializeEntity_nz1,
        [0x801B0928] = SoTN_nz1.EntityDummy_nz1,
        [0x801B0950] = SoTN_nz1.UnkCollisionFunc_nz1,
        [0x801B0A78] = SoTN_nz1.CheckFieldCollision_nz1,
        [0x801B0BD0] = SoTN_nz1.GetPlayerCollisionWith_nz1,
        [0x801B0F14] = SoTN_nz1.ReplaceBreakableWithItemDrop_nz1,
        [0x801B0FCC] = SoTN_nz1.PrizeDropFall_nz1,
        [0x801B1050] = SoTN_nz1.PrizeDropFall2_nz1,
        [0x801B11AC] = SoTN_nz1.CollectHeart_nz1,
        [0x801B122C] = SoTN_nz1.CollectGold_nz1,
#if false // Left out of the build (see README): needs CollectSubweapon_nz1, which nothing defines
        [0x801B1308] = SoTN_nz1.CollectSubweapon_nz1,
#endif
        [0x801B1420] = SoTN_nz1.CollectHeartVessel_nz1,
        [0x801B14C4] = SoTN_nz1.CollectLifeVessel_nz1,
        [0x801B1514] = SoTN_nz1.CollectDummy_nz1,
#if false // Left out of the build (see README): needs EntityPrizeDrop_nz1, itself left out
        [0x801B153C] = SoTN_nz1.EntityPrizeDrop_nz1,
#endif
        [0x801B1DB0] = SoTN_nz1.EntityExplosion_nz1,
        [0x801B1EAC] = SoTN_nz1.BlinkItem_nz1,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_nz1, itself left out
        [0x801B1F50] = SoTN_nz1.EntityEquipItemDrop_nz1,
#endif
        [0x801B2538] = SoTN_nz1.BlitChar_nz1,
        [0x801B27E8] = SoTN_nz1.EntityRelicOrb_nz1,
        [0x801B32B8] = SoTN_nz1.EntityHeartDrop_nz1,
        [0x801B33E0] = SoTN_nz1.EntityMessageBox_nz1,
        [0x801B393C] = SoTN_nz1.CheckColliderOffsets_nz1,
        [0x801B3A2C] = SoTN_nz1.EntityUnkId13_nz1,
        [0x801B3B3C] = SoTN_nz1.EntityExplosionVariantsSpawner_nz1,
        [0x801B3C6C] = SoTN_nz1.EntityGreyPuffSpawner_nz1,
        [0x801B3D54] = SoTN_nz1.EntityExplosionVariants_nz1,
        [0x801B3E44] = SoTN_nz1.EntityGreyPuff_nz1,
        [0x801B3F38] = SoTN_nz1.EntityOlroxDrool_nz1,
        [0x801B4168] = SoTN_nz1.UnkCollisionFunc5_nz1,
        [0x801B4264] = SoTN_nz1.UnkCollisionFunc4_nz1,
#if false // Left out of the build (see README): needs EntityIntenseExplosion_nz1, which nothing defines
        [0x801B47E4] = SoTN_nz1.EntityIntenseExplosion_nz1,
#endif
#if false // Left out of the build (see README): needs InitializeUnkEntity_nz1, which nothing defines
        [0x801B48E4] = SoTN_nz1.InitializeUnkEntity_nz1,
#endif
#if false // Left out of the build (see README): needs MakeEntityFromId_nz1, which nothing defines
        [0x801B49B0] = SoTN_nz1.MakeEntityFromId_nz1,
#endif
#if false // Left out of the build (see README): needs MakeExplosions_nz1, which nothing defines
        [0x801B4A78] = SoTN_nz1.MakeExplosions_nz1,
#endif
        [0x801B4B30] = SoTN_nz1.EntityBigRedFireball_nz1,
        [0x801B4D08] = SoTN_nz1.UnkRecursivePrimFunc1_nz1,
        [0x801B52E8] = SoTN_nz1.UnkRecursivePrimFunc2_nz1,
        [0x801B59E8] = SoTN_nz1.ClutLerp_nz1,
        [0x801B5BE0] = SoTN_nz1.PlaySfxPositional_nz1,
        [0x801B5CD8] = SoTN_nz1.StageNamePopupDissolver_nz1,
        [0x801B5EA8] = SoTN_nz1.EntityStageNamePopup_nz1,
        [0x801B6B2C] = SoTN_nz1.EntitySoulStealOrb_nz1,
        [0x801B6EC0] = SoTN_nz1.EntityEnemyBlood_nz1,
        [0x801B7370] = SoTN_nz1.EntityRoomForeground_nz1,
        [0x801B745C] = SoTN_nz1.BottomCornerText_nz1,
        [0x801B778C] = SoTN_nz1.func_801C4144_nz1,
        [0x801B7894] = SoTN_nz1.EntityAlucardWaterEffect_nz1,
        [0x801B8414] = SoTN_nz1.EntitySplashWater_nz1,
        [0x801B8D20] = SoTN_nz1.EntitySurfacingWater_nz1,
        [0x801B920C] = SoTN_nz1.EntitySideWaterSplash_nz1,
        [0x801B95A0] = SoTN_nz1.EntitySmallWaterDrop_nz1,
        [0x801B97FC] = SoTN_nz1.EntityWaterDrop_nz1,
        [0x801B9AA0] = SoTN_nz1.EntitySkullLord_nz1,
        [0x801BA250] = SoTN_nz1.EntitySkullLordOutline_nz1,
        [0x801BA52C] = SoTN_nz1.EntitySkullLordFlames_nz1,
        [0x801BA7F8] = SoTN_nz1.EntitySkullLordPieces_nz1,
        [0x801BA92C] = SoTN_nz1.EntityHarpy,
        [0x801BB628] = SoTN_nz1.EntityHarpyDagger,
        [0x801BB7C0] = SoTN_nz1.EntityHarpyFlame,
        [0x801BB9E8] = SoTN_nz1.EntityHarpyKick,
        [0x801BBAC4] = SoTN_nz1.EntityHarpyFeather,
        [0x801BBBA0] = SoTN_nz1.StepTowards_nz1,
        [0x801BBC0C] = SoTN_nz1.EntityCloakedKnight,
        [0x801BC4C8] = SoTN_nz1.EntityCloakedKnightCloak,
        [0x801BC5F8] = SoTN_nz1.EntityCloakedKnightAura,
        [0x801BC71C] = SoTN_nz1.EntityCloakedKnightSword,
        [0x801BC9BC] = SoTN_nz1.func_us_801CF57C_nz1,
        [0x801BCC90] = SoTN_nz1.EntitySwordLord_nz1,
        [0x801BD970] = SoTN_nz1.EntitySwordLordAttack_nz1,
        [0x801BDA50] = SoTN_nz1.VandalSwordDrawAlastor,
        [0x801BDDBC] = SoTN_nz1.VandalSwordTriggerDeath,
        [0x801BDE3C] = SoTN_nz1.ApproachTarget,
#if false // Left out of the build (see README): needs EntityVandalSword, which nothing defines
        [0x801BDEBC] = SoTN_nz1.EntityVandalSword,
#endif
        [0x801BE73C] = SoTN_nz1.EntityVandalSwordHitbox,
        [0x801BE82C] = SoTN_nz1.EntityVandalSwordDeath,
        [0x801BE8E0] = SoTN_nz1.EntityPhantomSkull,
        [0x801BEBE8] = SoTN_nz1.EntityPhantomSkullTrail,
        [0x801BEC98] = SoTN_nz1.EntityFlailGuard,
        [0x801BF104] = SoTN_nz1.EntityFlailGuardFlail,
        [0x801BF5BC] = SoTN_nz1.EntityFleaArmor_nz1,
        [0x801BFC60] = SoTN_nz1.EntityFleaArmorAttackHitbox_nz1,
        [0x801BFD64] = SoTN_nz1.CheckFieldCollisionY_nz1,
        [0x801BFE6C] = SoTN_nz1.UpdateFacingDirection_nz1,
        [0x801BFEA0] = SoTN_nz1.EntityFleaMan_nz1,
        [0x801C01C8] = SoTN_nz1.EntityMedusaHeadSpawner_nz1,
        [0x801C0394] = SoTN_nz1.EntityMedusaHeadYellow_nz1,
        [0x801C03B8] = SoTN_nz1.EntityMedusaHeadBlue_nz1,
        [0x801C059C] = SoTN_nz1.UnkPrimHelper_nz1,
        [0x801C0984] = SoTN_nz1.UpdateAnimation_nz1,
        [0x801C0AD4] = SoTN_nz1.FindFirstUnkPrim_nz1,
        [0x801C0B04] = SoTN_nz1.FindFirstUnkPrim2_nz1,
        [0x801C0B80] = SoTN_nz1.PrimToggleVisibility_nz1,
        [0x801C0C08] = SoTN_nz1.PrimResetNext_nz1,
        [0x801C0CE8] = SoTN_nz1.UnkPolyFunc2_nz1,
        [0x801C0D3C] = SoTN_nz1.UnkPolyFunc0_nz1,
        [0x801C0D68] = SoTN_nz1.PrimDecreaseBrightness_nz1,
        [0x801C0DCC] = SoTN_nz1.EntityLifeUpSpawn_nz1,
        [0x801C1408] = SoTN_nz1.func_801C1408_nz1,
    };
}
