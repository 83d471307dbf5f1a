namespace Recompiled;
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

/// <summary>
/// cat overlay dispatch table.
/// </summary>
public sealed class CatDispatchTable : IOverlay
{
    /// <summary>
    /// Identifier for this overlay, kept as a fixed string that is the same for every instance.
    /// </summary>
    public string Name => "cat";
    /// <summary>
    /// Position of the overlay's data on the disc, used with Size to locate the image to load at
    /// Base. It is a fixed position, so it has to match the disc image in use.
    /// </summary>
    public int LbaStart => 30566;
    /// <summary>
    /// Address at which the overlay is loaded. Every routine address in Functions is an absolute
    /// address in this region, not an offset from Base. Moving Base alone therefore does not shift
    /// the table; each key would have to change with it.
    /// </summary>
    public uint Base => 0x80180000u;
    /// <summary>
    /// Byte length of the overlay image starting at Base, 0x585C0 (362,944 bytes). The loaded range
    /// ends at 0x80180000 + 0x585C0 = 0x801D85C0. Every key in Functions must stay below that end.
    /// Changing this value without checking the keys could leave handlers registered for addresses
    /// outside the loaded image.
    /// </summary>
    public uint Size => 0x000585C0u;

    /// <summary>
    /// Maps each routine's original entry address to its translated handler. A lookup only succeeds
    /// on the exact entry address, so an address inside a routine finds nothing. Entries use
    /// indexer assignment rather than Add, so a repeated key would silently replace the earlier
    /// handler instead of throwing. Every key must therefore stay unique. Every key is a multiple
    /// of 4. Every key also falls inside Base to Base + Size, from 0x801B6DFC up to 0x801D7820,
    /// below the end at 0x801D85C0. Some handler names carry a different number than their key, as
    /// with func_801CD658_cat at 0x801CEE88. The key is what dispatch matches, so renaming a
    /// handler never changes routing. The table is built once per instance and exposed read-only,
    /// so callers cannot add or remove routines through this property.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x801B6DFCu] = SoTN_cat.CAT_EntityBackgroundBlock,
        [0x801B6EC4u] = SoTN_cat.CAT_EntityLockCamera,
        [0x801B7080u] = SoTN_cat.CAT_EntityBreakable,
        [0x801B732Cu] = SoTN_cat.EntitySpikeRoomLightSwitch,
        [0x801B7A94u] = SoTN_cat.IncreaseBrightness,
        [0x801B7AFCu] = SoTN_cat.DecreaseBrightness,
        [0x801B7B64u] = SoTN_cat.EntitySpikeRoomDarkness_cat,
        [0x801B7F2Cu] = SoTN_cat.EntitySpikesDust_cat,
        [0x801B7FE0u] = SoTN_cat.EntitySpikesParts_cat,
        [0x801B82A0u] = SoTN_cat.SpikesBreak_cat,
        [0x801B8474u] = SoTN_cat.SpikesApplyDamage_cat,
        [0x801B852Cu] = SoTN_cat.EntitySpikes_cat,
        [0x801B86B0u] = SoTN_cat.EntitySpikesDamage_cat,
        [0x801B872Cu] = SoTN_cat.func_us_801B872C,
        [0x801B87E8u] = SoTN_cat.func_us_801B87E8,
        [0x801B8AD0u] = SoTN_cat.func_us_801B8AD0,
        [0x801B8D2Cu] = SoTN_cat.EntityElevator_cat,
#if false // Left out of the build (see README): needs EntityBreakableWallDebris_cat, itself left out
        [0x801B907Cu] = SoTN_cat.EntityBreakableWallDebris_cat,
#endif
#if false // Left out of the build (see README): needs EntityBreakableWallParticles_cat, which nothing defines
        [0x801B951Cu] = SoTN_cat.EntityBreakableWallParticles_cat,
#endif
#if false // Left out of the build (see README): needs EntitySecretWallLeft, which nothing defines
        [0x801B972Cu] = SoTN_cat.EntitySecretWallLeft,
#endif
#if false // Left out of the build (see README): needs EntityBreakableWallSegment_cat, which nothing defines
        [0x801B9A74u] = SoTN_cat.EntityBreakableWallSegment_cat,
#endif
        [0x801B9D1Cu] = SoTN_cat.EntitySecretWall_cat,
        [0x801BA164u] = SoTN_cat.func_us_801BA164,
        [0x801BA388u] = SoTN_cat.func_us_801BA388,
        [0x801BA7FCu] = SoTN_cat.EntityCoffin_cat,
        [0x801BACF4u] = SoTN_cat.func_us_801BACF4,
        [0x801BB4CCu] = SoTN_cat.func_us_801BB4CC,
        [0x801BB6A4u] = SoTN_cat.Random_cat,
        [0x801BB6D4u] = SoTN_cat.Update_cat,
        [0x801BB9D0u] = SoTN_cat.UpdateStageEntities_cat,
        [0x801BBAD8u] = SoTN_cat.HitDetection_cat,
        [0x801BCBF0u] = SoTN_cat.EntityDamageDisplay_cat,
        [0x801BD294u] = SoTN_cat.CreateEntityFromLayout_cat,
        [0x801BD358u] = SoTN_cat.CreateEntityWhenInVerticalRange_cat,
        [0x801BD470u] = SoTN_cat.CreateEntityWhenInHorizontalRange_cat,
        [0x801BD588u] = SoTN_cat.FindFirstEntityToTheRight_cat,
        [0x801BD5D4u] = SoTN_cat.FindFirstEntityToTheLeft_cat,
        [0x801BD62Cu] = SoTN_cat.CreateEntitiesToTheRight_cat,
        [0x801BD728u] = SoTN_cat.CreateEntitiesToTheLeft_cat,
        [0x801BD83Cu] = SoTN_cat.FindFirstEntityAbove_cat,
        [0x801BD888u] = SoTN_cat.FindFirstEntityBelow_cat,
        [0x801BD8E0u] = SoTN_cat.CreateEntitiesAbove_cat,
        [0x801BD9DCu] = SoTN_cat.CreateEntitiesBelow_cat,
        [0x801BDAF0u] = SoTN_cat.InitRoomEntities_cat,
        [0x801BDC68u] = SoTN_cat.UpdateRoomPosition_cat,
        [0x801BDD1Cu] = SoTN_cat.CreateEntityFromCurrentEntity_cat,
        [0x801BDD90u] = SoTN_cat.CreateEntityFromEntity_cat,
        [0x801BDE0Cu] = SoTN_cat.EntityIsNearPlayer_cat,
        [0x801BDE84u] = SoTN_cat.CAT_EntityRedDoor,
        [0x801BEABCu] = SoTN_cat.DestroyEntity_cat,
        [0x801BEB28u] = SoTN_cat.DestroyEntitiesFromIndex_cat,
        [0x801BEBA4u] = SoTN_cat.PreventEntityFromRespawning_cat,
        [0x801BEBECu] = SoTN_cat.AnimateEntity_cat,
        [0x801BECA4u] = SoTN_cat.UnkAnimFunc_cat,
        [0x801BEDBCu] = SoTN_cat.GetDistanceToPlayerX_cat,
        [0x801BEDF8u] = SoTN_cat.GetDistanceToPlayerY_cat,
        [0x801BEE2Cu] = SoTN_cat.GetSideToPlayer_cat,
        [0x801BEE70u] = SoTN_cat.MoveEntity_cat,
        [0x801BEEA0u] = SoTN_cat.FallEntity_cat,
        [0x801BEECCu] = SoTN_cat.UnkCollisionFunc3_cat,
        [0x801BF144u] = SoTN_cat.UnkCollisionFunc2_cat,
        [0x801BF32Cu] = SoTN_cat.AllocEntity_cat,
        [0x801BF38Cu] = SoTN_cat.GetSineScaled_cat,
        [0x801BF3B8u] = SoTN_cat.GetSine_cat,
        [0x801BF3D4u] = SoTN_cat.SetEntityVelocityFromAngle_cat,
        [0x801BF440u] = SoTN_cat.Ratan2Shifted_cat,
        [0x801BF478u] = SoTN_cat.GetAngleBetweenEntitiesShifted_cat,
        [0x801BF4C0u] = SoTN_cat.GetAnglePointToEntityShifted_cat,
        [0x801BF508u] = SoTN_cat.AdjustValueWithinThreshold_cat,
        [0x801BF560u] = SoTN_cat.UnkEntityFunc0_cat,
        [0x801BF5ECu] = SoTN_cat.Ratan2_cat,
        [0x801BF61Cu] = SoTN_cat.GetAngleBetweenEntities_cat,
        [0x801BF654u] = SoTN_cat.GetAnglePointToEntity_cat,
        [0x801BF69Cu] = SoTN_cat.GetNormalizedAngle_cat,
        [0x801BF6FCu] = SoTN_cat.SetStep_cat,
        [0x801BF71Cu] = SoTN_cat.SetSubStep_cat,
        [0x801BF738u] = SoTN_cat.EntityExplosionSpawn_cat,
        [0x801BF7CCu] = SoTN_cat.InitializeEntity_cat,
        [0x801BF8C8u] = SoTN_cat.EntityDummy_cat,
        [0x801BF8F0u] = SoTN_cat.UnkCollisionFunc_cat,
        [0x801BFA18u] = SoTN_cat.CheckFieldCollision_cat,
        [0x801BFB70u] = SoTN_cat.GetPlayerCollisionWith_cat,
        [0x801BFEB4u] = SoTN_cat.ReplaceBreakableWithItemDrop_cat,
        [0x801BFF6Cu] = SoTN_cat.CheckColliderOffsets_cat,
        [0x801C005Cu] = SoTN_cat.EntityUnkId13_cat,
        [0x801C016Cu] = SoTN_cat.EntityExplosionVariantsSpawner_cat,
        [0x801C029Cu] = SoTN_cat.EntityGreyPuffSpawner_cat,
        [0x801C0384u] = SoTN_cat.EntityExplosionVariants_cat,
        [0x801C0474u] = SoTN_cat.EntityGreyPuff_cat,
        [0x801C0568u] = SoTN_cat.EntityOlroxDrool_cat,
        [0x801C0798u] = SoTN_cat.UnkCollisionFunc5_cat,
        [0x801C0894u] = SoTN_cat.UnkCollisionFunc4_cat,
        [0x801C0E14u] = SoTN_cat.EntityIntenseExplosion_cat,
        [0x801C0F14u] = SoTN_cat.InitializeUnkEntity_cat,
        [0x801C0FE0u] = SoTN_cat.MakeEntityFromId_cat,
        [0x801C10A8u] = SoTN_cat.MakeExplosions_cat,
        [0x801C1160u] = SoTN_cat.EntityBigRedFireball_cat,
        [0x801C1338u] = SoTN_cat.UnkRecursivePrimFunc1_cat,
        [0x801C1408u] = SoTN_cat.func_801C1408_cat,
        [0x801C1918u] = SoTN_cat.UnkRecursivePrimFunc2_cat,
        [0x801C2018u] = SoTN_cat.ClutLerp_cat,
        [0x801C2210u] = SoTN_cat.PlaySfxPositional_cat,
        [0x801C2308u] = SoTN_cat.PrizeDropFall_cat,
        [0x801C238Cu] = SoTN_cat.PrizeDropFall2_cat,
        [0x801C24E8u] = SoTN_cat.CollectHeart_cat,
        [0x801C2568u] = SoTN_cat.CollectGold_cat,
        [0x801C2644u] = SoTN_cat.CollectSubweapon_cat,
        [0x801C275Cu] = SoTN_cat.CollectHeartVessel_cat,
        [0x801C2800u] = SoTN_cat.CollectLifeVessel_cat,
        [0x801C2850u] = SoTN_cat.CollectDummy_cat,
        [0x801C2878u] = SoTN_cat.EntityPrizeDrop_cat,
#if false // Left out of the build (see README): needs EntityExplosion_cat, which nothing defines
        [0x801C30ECu] = SoTN_cat.EntityExplosion_cat,
#endif
        [0x801C31E8u] = SoTN_cat.BlinkItem_cat,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_cat, which nothing defines
        [0x801C328Cu] = SoTN_cat.EntityEquipItemDrop_cat,
#endif
        [0x801C3874u] = SoTN_cat.BlitChar_cat,
        [0x801C3B24u] = SoTN_cat.EntityRelicOrb_cat,
        [0x801C45F4u] = SoTN_cat.EntityHeartDrop_cat,
        [0x801C4720u] = SoTN_cat.EntityMessageBox_cat,
        [0x801C4C7Cu] = SoTN_cat.EntityLava_cat,
        [0x801C5600u] = SoTN_cat.FadeOutEmber_cat,
        [0x801C56A0u] = SoTN_cat.EntityLavaEmbers_cat,
        [0x801C589Cu] = SoTN_cat.EntityCavernBackgroundLossoth_cat,
        [0x801C5DF4u] = SoTN_cat.EntityCavernBackgroundDiscusLord_cat,
#if false // Left out of the build (see README): needs EntityBoneArkProjectile, itself left out
        [0x801C6360u] = SoTN_cat.EntityBoneArkProjectile,
#endif
        [0x801C6F9Cu] = SoTN_cat.DrawChargeLines,
        [0x801C7420u] = SoTN_cat.EntityBoneArkAttackEffects,
        [0x801C774Cu] = SoTN_cat.EntityBoneArkSkull,
        [0x801C7D98u] = SoTN_cat.EntityBoneArkUpperNeck,
        [0x801C7F84u] = SoTN_cat.EntityBoneArkLowerNeck,
#if false // Left out of the build (see README): needs RenderDeathParts, itself left out
        [0x801C80E0u] = SoTN_cat.RenderDeathParts,
#endif
#if false // Left out of the build (see README): needs EntityBoneArk, which nothing defines
        [0x801C839Cu] = SoTN_cat.EntityBoneArk,
#endif
#if false // Left out of the build (see README): needs EntityBoneArkSkeleton, which nothing defines
        [0x801C8CE0u] = SoTN_cat.EntityBoneArkSkeleton,
#endif
        [0x801C92E8u] = SoTN_cat.StageNamePopupDissolver_cat,
#if false // Left out of the build (see README): needs EntityStageNamePopup_cat, itself left out
        [0x801C94B8u] = SoTN_cat.EntityStageNamePopup_cat,
#endif
        [0x801CA13Cu] = SoTN_cat.EntityLavaGlow,
#if false // Left out of the build (see README): needs EntityDiscusLord, which nothing defines
        [0x801CA2A4u] = SoTN_cat.EntityDiscusLord,
#endif
        [0x801CADC4u] = SoTN_cat.func_us_801CADC4,
        [0x801CAF68u] = SoTN_cat.EntityDiscus,
        [0x801CBB24u] = SoTN_cat.EntityDiscusTrail,
        [0x801CBC10u] = SoTN_cat.EntityDiscusChain,
        [0x801CBE14u] = SoTN_cat.SpawnDeathParts,
#if false // Left out of the build (see README): needs EntityHellfireBeast, which nothing defines
        [0x801CC2E4u] = SoTN_cat.EntityHellfireBeast,
#endif
        [0x801CCEF0u] = SoTN_cat.EntityHellfireBeastThorsHammer,
        [0x801CD614u] = SoTN_cat.EntityHellfireBeastFlamePillarAnimation,
        [0x801CD728u] = SoTN_cat.UpdateFlamePillarPrims,
        [0x801CDB50u] = SoTN_cat.EntityHellfireBeastFlamePillar,
        [0x801CE170u] = SoTN_cat.EntityHellfireBeastPunchHitbox,
        [0x801CE228u] = SoTN_cat.EntitySoulStealOrb_cat,
        [0x801CE5BCu] = SoTN_cat.EntityEnemyBlood_cat,
        [0x801CEA6Cu] = SoTN_cat.EntityRoomForeground_cat,
        [0x801CEB58u] = SoTN_cat.BottomCornerText_cat,
        [0x801CEE88u] = SoTN_cat.func_801CD658_cat,
        [0x801CEF64u] = SoTN_cat.func_801CD734_cat,
        [0x801CEFBCu] = SoTN_cat.func_801CD78C_cat,
        [0x801CF06Cu] = SoTN_cat.polarPlacePart_cat,
        [0x801CF14Cu] = SoTN_cat.func_801CD91C_cat,
        [0x801CF244u] = SoTN_cat.func_801CDA14_cat,
        [0x801CF29Cu] = SoTN_cat.func_801CDA6C_cat,
        [0x801CF2F8u] = SoTN_cat.func_801CDAC8_cat,
        [0x801CF4B0u] = SoTN_cat.func_801CDC80_cat,
        [0x801CF530u] = SoTN_cat.func_801CDD00_cat,
        [0x801CF5B0u] = SoTN_cat.func_801CDD80_cat,
        [0x801CF640u] = SoTN_cat.func_801CDE10_cat,
        [0x801CF6B8u] = SoTN_cat.polarPlacePartsWithAngvel_cat,
        [0x801CF74Cu] = SoTN_cat.func_801CDF1C_cat,
        [0x801CF808u] = SoTN_cat.func_801CDFD8_cat,
        [0x801CF87Cu] = SoTN_cat.DrawNapalmEffect,
#if false // Left out of the build (see README): needs EntityLossoth, which nothing defines
        [0x801CFAE8u] = SoTN_cat.EntityLossoth,
#endif
#if false // Left out of the build (see README): needs EntityLossothEffects, which nothing defines
        [0x801D033Cu] = SoTN_cat.EntityLossothEffects,
#endif
#if false // Left out of the build (see README): needs EntityLossothFireball, which nothing defines
        [0x801D08A8u] = SoTN_cat.EntityLossothFireball,
#endif
        [0x801D0B38u] = SoTN_cat.EntityLossothNapalmFlare,
        [0x801D0F10u] = SoTN_cat.EntityLossothFlames,
        [0x801D121Cu] = SoTN_cat.SpawnDustParticles_cat,
        [0x801D12E0u] = SoTN_cat.func_us_801D12E0_cat,
        [0x801D1474u] = SoTN_cat.EntityGraveKeeper_cat,
        [0x801D1F68u] = SoTN_cat.EntityGraveKeeperHitbox_cat,
        [0x801D2060u] = SoTN_cat.EntityTombstone_cat,
        [0x801D22E4u] = SoTN_cat.EntityGremlin_cat,
        [0x801D285Cu] = SoTN_cat.EntityGremlinEffect_cat,
        [0x801D29B0u] = SoTN_cat.EntityGremlinFire_cat,
        [0x801D2B3Cu] = SoTN_cat.EntityLargeSlime,
        [0x801D3468u] = SoTN_cat.func_us_801D3468,
        [0x801D3A50u] = SoTN_cat.func_us_801D3A50,
        [0x801D3C1Cu] = SoTN_cat.func_us_801D3C1C,
        [0x801D3D08u] = SoTN_cat.func_us_801D3D08,
        [0x801D4088u] = SoTN_cat.EntitySlime,
        [0x801D4470u] = SoTN_cat.func_801D4470,
        [0x801D4634u] = SoTN_cat.func_801D4634,
        [0x801D4644u] = SoTN_cat.func_801D4644,
        [0x801D4744u] = SoTN_cat.func_us_801D4744,
        [0x801D49F8u] = SoTN_cat.func_us_801CDDD8_cat,
        [0x801D4A40u] = SoTN_cat.EntityWereskeleton_cat,
        [0x801D5578u] = SoTN_cat.func_us_801CE958_cat,
        [0x801D564Cu] = SoTN_cat.func_us_801CEA2C_cat,
        [0x801D5748u] = SoTN_cat.EntityThornweed_cat,
        [0x801D5A18u] = SoTN_cat.func_801D5A18,
        [0x801D5A1Cu] = SoTN_cat.func_801D5A1C,
        [0x801D5A40u] = SoTN_cat.func_801D5A40,
        [0x801D5AB8u] = SoTN_cat.EntityCorpseweed_cat,
        [0x801D67E8u] = SoTN_cat.EntityCorpseweedProjectile_cat,
        [0x801D6C70u] = SoTN_cat.EntityBloodSkeleton_cat,
#if false // Left out of the build (see README): needs UnkPrimHelper_cat, which nothing defines
        [0x801D7054u] = SoTN_cat.UnkPrimHelper_cat,
#endif
        [0x801D743Cu] = SoTN_cat.UpdateAnimation_cat,
        [0x801D758Cu] = SoTN_cat.FindFirstUnkPrim_cat,
        [0x801D75BCu] = SoTN_cat.FindFirstUnkPrim2_cat,
        [0x801D7638u] = SoTN_cat.PrimToggleVisibility_cat,
        [0x801D76C0u] = SoTN_cat.PrimResetNext_cat,
        [0x801D77A0u] = SoTN_cat.UnkPolyFunc2_cat,
        [0x801D77F4u] = SoTN_cat.UnkPolyFunc0_cat,
        [0x801D7820u] = SoTN_cat.PrimDecreaseBrightness_cat,
    };
}
