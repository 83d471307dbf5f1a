using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

/// ANCHOR: [gen:dispatch]
namespace Recompiled {
    /// <summary>
    /// Describes one stage image: where it starts on disc, where it is placed in memory, how long
    /// it is, and which translated handler runs for each routine address inside it. All members
    /// return fixed values.
    /// </summary>
    public sealed class RcatDispatchTable : IOverlay {
        /// <summary>
        /// Key that identifies this stage, used as it stands.
        /// </summary>
        public string Name => "rcat";
        /// <summary>
        /// Logical block address on the disc where this stage's image begins. It is an index of
        /// blocks, not a byte offset, so it is not comparable with Base or Size.
        /// </summary>
        public int LbaStart => 34318;
        /// <summary>
        /// Memory address where the image's first byte sits. Every key in Functions is an absolute
        /// address, so it only makes sense relative to this value. Changing Base without changing
        /// the keys makes every key point to the wrong place.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Image length in bytes, written in decimal, while Base is in hex. Example: 278188 is
        /// 0x43EAC, so the image ends just before 0x80180000 + 0x43EAC = 0x801C3EAC. The highest
        /// key, 0x801C3120, falls inside that range. If Size shrinks below a key's offset from
        /// Base, that key points outside the image.
        /// </summary>
        public uint Size => 278188;

        /// <summary>
        /// Each key is a routine's entry address inside this stage's image, and the runtime looks
        /// handlers up by that address. Every key lies in [Base, Base + Size), and every key shown
        /// is a multiple of 4. The lowest key is 0x801AF868 and the highest is 0x801C3120. A number
        /// inside a handler's name need not equal its key, because only the key is used for lookup.
        /// The initializer uses indexer syntax, so a repeated key does not throw. The later entry
        /// silently replaces the earlier one, which leaves one address with no handler. The table
        /// is built once per instance and exposed read-only, so it cannot gain entries after
        /// construction.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>> {
                [0x801AF868u] = SoTN_rcat.RCAT_EntityBackgroundBlock,
                [0x801AF930u] = SoTN_rcat.RCAT_EntityLockCamera,
                [0x801AFAECu] = SoTN_rcat.RCAT_EntityBreakable,
                [0x801AFD98u] = SoTN_rcat.EntityLava_rcat,
                [0x801B0730u] = SoTN_rcat.FadeOutEmber_rcat,
                [0x801B07D0u] = SoTN_rcat.EntityLavaEmbers_rcat,
                [0x801B09C8u] = SoTN_rcat.EntityCavernBackgroundLossoth_rcat,
                [0x801B0EA4u] = SoTN_rcat.EntityCavernBackgroundDiscusLord_rcat,
                [0x801B1398u] = SoTN_rcat.EntitySpikeRoomDarkness_rcat,
                [0x801B171Cu] = SoTN_rcat.EntitySpikesDust_rcat,
                [0x801B17D0u] = SoTN_rcat.EntitySpikesParts_rcat,
                [0x801B1A90u] = SoTN_rcat.SpikesBreak_rcat,
                [0x801B1C64u] = SoTN_rcat.SpikesApplyDamage_rcat,
                [0x801B1D1Cu] = SoTN_rcat.EntitySpikes_rcat,
                [0x801B1EA0u] = SoTN_rcat.EntitySpikesDamage_rcat,
                [0x801B1F1Cu] = SoTN_rcat.func_us_801B1F1C,
                [0x801B2118u] = SoTN_rcat.func_us_801B87E8_from_cat,
                [0x801B23D8u] = SoTN_rcat.func_us_801BACF4_from_cat,
                [0x801B2B98u] = SoTN_rcat.EntityBreakableWallDebris_rcat,
                [0x801B3038u] = SoTN_rcat.EntityBreakableWallParticles_rcat,
                [0x801B3248u] = SoTN_rcat.func_us_801B3248,
                [0x801B34E4u] = SoTN_rcat.EntityBreakableWallSegment_rcat,
                [0x801B378Cu] = SoTN_rcat.EntitySecretWall_rcat,
#if false // Left out of the build (see README): needs EntityBat_rcat, which nothing defines
                [0x801B3C34u] = SoTN_rcat.EntityBat_rcat,
#endif
                [0x801B3F50u] = SoTN_rcat.Random_rcat,
#if false // Left out of the build (see README): needs Update_rcat, which nothing defines
                [0x801B3F80u] = SoTN_rcat.Update_rcat,
#endif
#if false // Left out of the build (see README): needs UpdateStageEntities_rcat, which nothing defines
                [0x801B427Cu] = SoTN_rcat.UpdateStageEntities_rcat,
#endif
                [0x801B4384u] = SoTN_rcat.HitDetection_rcat,
                [0x801B549Cu] = SoTN_rcat.EntityDamageDisplay_rcat,
                [0x801B5B40u] = SoTN_rcat.CreateEntityFromLayout_rcat,
                [0x801B5C04u] = SoTN_rcat.CreateEntityWhenInVerticalRange_rcat,
                [0x801B5D1Cu] = SoTN_rcat.CreateEntityWhenInHorizontalRange_rcat,
                [0x801B5E34u] = SoTN_rcat.FindFirstEntityToTheRight_rcat,
                [0x801B5E80u] = SoTN_rcat.FindFirstEntityToTheLeft_rcat,
                [0x801B5ED8u] = SoTN_rcat.CreateEntitiesToTheRight_rcat,
                [0x801B5FD4u] = SoTN_rcat.CreateEntitiesToTheLeft_rcat,
                [0x801B60E8u] = SoTN_rcat.FindFirstEntityAbove_rcat,
                [0x801B6134u] = SoTN_rcat.FindFirstEntityBelow_rcat,
                [0x801B618Cu] = SoTN_rcat.CreateEntitiesAbove_rcat,
                [0x801B6288u] = SoTN_rcat.CreateEntitiesBelow_rcat,
                [0x801B639Cu] = SoTN_rcat.InitRoomEntities_rcat,
                [0x801B6514u] = SoTN_rcat.UpdateRoomPosition_rcat,
                [0x801B65C8u] = SoTN_rcat.CreateEntityFromCurrentEntity_rcat,
                [0x801B663Cu] = SoTN_rcat.CreateEntityFromEntity_rcat,
                [0x801B66B8u] = SoTN_rcat.EntityIsNearPlayer_rcat,
                [0x801B6730u] = SoTN_rcat.RCAT_EntityRedDoor,
                [0x801B7368u] = SoTN_rcat.DestroyEntity_rcat,
                [0x801B73D4u] = SoTN_rcat.DestroyEntitiesFromIndex_rcat,
                [0x801B7450u] = SoTN_rcat.PreventEntityFromRespawning_rcat,
                [0x801B7498u] = SoTN_rcat.AnimateEntity_rcat,
                [0x801B7550u] = SoTN_rcat.UnkAnimFunc_rcat,
                [0x801B7668u] = SoTN_rcat.GetDistanceToPlayerX_rcat,
                [0x801B76A4u] = SoTN_rcat.GetDistanceToPlayerY_rcat,
                [0x801B76D8u] = SoTN_rcat.GetSideToPlayer_rcat,
                [0x801B771Cu] = SoTN_rcat.MoveEntity_rcat,
                [0x801B774Cu] = SoTN_rcat.FallEntity_rcat,
                [0x801B7778u] = SoTN_rcat.UnkCollisionFunc3_rcat,
                [0x801B79F0u] = SoTN_rcat.UnkCollisionFunc2_rcat,
                [0x801B7BD8u] = SoTN_rcat.AllocEntity_rcat,
                [0x801B7C38u] = SoTN_rcat.GetSineScaled_rcat,
                [0x801B7C64u] = SoTN_rcat.GetSine_rcat,
                [0x801B7C80u] = SoTN_rcat.SetEntityVelocityFromAngle_rcat,
                [0x801B7CECu] = SoTN_rcat.Ratan2Shifted_rcat,
                [0x801B7D24u] = SoTN_rcat.GetAngleBetweenEntitiesShifted_rcat,
                [0x801B7D6Cu] = SoTN_rcat.GetAnglePointToEntityShifted_rcat,
                [0x801B7DB4u] = SoTN_rcat.AdjustValueWithinThreshold_rcat,
                [0x801B7E0Cu] = SoTN_rcat.UnkEntityFunc0_rcat,
                [0x801B7E98u] = SoTN_rcat.Ratan2_rcat,
                [0x801B7EC8u] = SoTN_rcat.GetAngleBetweenEntities_rcat,
                [0x801B7F00u] = SoTN_rcat.GetAnglePointToEntity_rcat,
                [0x801B7F48u] = SoTN_rcat.GetNormalizedAngle_rcat,
                [0x801B7FA8u] = SoTN_rcat.SetStep_rcat,
                [0x801B7FC8u] = SoTN_rcat.SetSubStep_rcat,
                [0x801B7FE4u] = SoTN_rcat.EntityExplosionSpawn_rcat,
                [0x801B8078u] = SoTN_rcat.InitializeEntity_rcat,
                [0x801B8174u] = SoTN_rcat.EntityDummy_rcat,
                [0x801B819Cu] = SoTN_rcat.UnkCollisionFunc_rcat,
                [0x801B82C4u] = SoTN_rcat.CheckFieldCollision_rcat,
                [0x801B841Cu] = SoTN_rcat.GetPlayerCollisionWith_rcat,
                [0x801B8760u] = SoTN_rcat.ReplaceBreakableWithItemDrop_rcat,
                [0x801B8818u] = SoTN_rcat.PrizeDropFall_rcat,
                [0x801B889Cu] = SoTN_rcat.PrizeDropFall2_rcat,
                [0x801B89F8u] = SoTN_rcat.CollectHeart_rcat,
                [0x801B8A78u] = SoTN_rcat.CollectGold_rcat,
#if false // Left out of the build (see README): needs CollectSubweapon_rcat, which nothing defines
                [0x801B8B54u] = SoTN_rcat.CollectSubweapon_rcat,
#endif
                [0x801B8C6Cu] = SoTN_rcat.CollectHeartVessel_rcat,
                [0x801B8D10u] = SoTN_rcat.CollectLifeVessel_rcat,
                [0x801B8D60u] = SoTN_rcat.CollectDummy_rcat,
                [0x801B8D88u] = SoTN_rcat.EntityPrizeDrop_rcat,
#if false // Left out of the build (see README): needs EntityExplosion_rcat, which nothing defines
                [0x801B95FCu] = SoTN_rcat.EntityExplosion_rcat,
#endif
                [0x801B96F8u] = SoTN_rcat.BlinkItem_rcat,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_rcat, which nothing defines
                [0x801B979Cu] = SoTN_rcat.EntityEquipItemDrop_rcat,
#endif
                [0x801B9D84u] = SoTN_rcat.BlitChar_rcat,
                [0x801BA034u] = SoTN_rcat.EntityRelicOrb_rcat,
                [0x801BAB04u] = SoTN_rcat.EntityHeartDrop_rcat,
                [0x801BAC2Cu] = SoTN_rcat.EntityMessageBox_rcat,
                [0x801BB188u] = SoTN_rcat.CheckColliderOffsets_rcat,
                [0x801BB278u] = SoTN_rcat.EntityUnkId13_rcat,
                [0x801BB388u] = SoTN_rcat.EntityExplosionVariantsSpawner_rcat,
                [0x801BB4B8u] = SoTN_rcat.EntityGreyPuffSpawner_rcat,
                [0x801BB5A0u] = SoTN_rcat.EntityExplosionVariants_rcat,
                [0x801BB690u] = SoTN_rcat.EntityGreyPuff_rcat,
                [0x801BB784u] = SoTN_rcat.EntityOlroxDrool_rcat,
                [0x801BB9B4u] = SoTN_rcat.UnkCollisionFunc5_rcat,
                [0x801BBAB0u] = SoTN_rcat.UnkCollisionFunc4_rcat,
                [0x801BC030u] = SoTN_rcat.EntityIntenseExplosion_rcat,
                [0x801BC130u] = SoTN_rcat.InitializeUnkEntity_rcat,
                [0x801BC1FCu] = SoTN_rcat.MakeEntityFromId_rcat,
                [0x801BC2C4u] = SoTN_rcat.MakeExplosions_rcat,
                [0x801BC37Cu] = SoTN_rcat.EntityBigRedFireball_rcat,
                [0x801BC554u] = SoTN_rcat.UnkRecursivePrimFunc1_rcat,
                [0x801BCB34u] = SoTN_rcat.UnkRecursivePrimFunc2_rcat,
                [0x801BD234u] = SoTN_rcat.ClutLerp_rcat,
                [0x801BD42Cu] = SoTN_rcat.PlaySfxPositional_rcat,
                [0x801BD524u] = SoTN_rcat.StageNamePopupDissolver_rcat,
                [0x801BD6F4u] = SoTN_rcat.EntityStageNamePopup_rcat,
                [0x801BE378u] = SoTN_rcat.EntitySoulStealOrb_rcat,
                [0x801BE70Cu] = SoTN_rcat.EntityEnemyBlood_rcat,
                [0x801BEBBCu] = SoTN_rcat.EntityRoomForeground_rcat,
                [0x801BECA8u] = SoTN_rcat.BottomCornerText_rcat,
                [0x801BEFD8u] = SoTN_rcat.EntityFrozenHalf,
                [0x801BFF94u] = SoTN_rcat.EntityFrozenHalfOrbitIcicle,
                [0x801C0118u] = SoTN_rcat.EntityFrozenHalfThrownChunk,
                [0x801C02C4u] = SoTN_rcat.EntityFrozenHalfBlizzard,
                [0x801C0718u] = SoTN_rcat.EntityFrozenHalfFallingIce,
                [0x801C0844u] = SoTN_rcat.EntityFrozenHalfFrostMist,
                [0x801C0990u] = SoTN_rcat.EntitySalome,
                [0x801C1194u] = SoTN_rcat.EntitySalomeEffects,
                [0x801C13B4u] = SoTN_rcat.EntitySalomeMagicOrb,
                [0x801C1408u] = SoTN_rcat.func_801C1408_rcat,
                [0x801C148Cu] = SoTN_rcat.EntitySalomeSkull,
                [0x801C1804u] = SoTN_rcat.EntitySalomeCat,
                [0x801C1D70u] = SoTN_rcat.EntityBloodSkeleton_rcat,
                [0x801C2154u] = SoTN_rcat.SkeletonAttackCheck_rcat,
                [0x801C21ECu] = SoTN_rcat.EntitySkeleton_rcat,
                [0x801C26BCu] = SoTN_rcat.EntitySkeletonPieces_rcat,
                [0x801C279Cu] = SoTN_rcat.EntitySkeletonThrownBone_rcat,
                [0x801C28A0u] = SoTN_rcat.RCAT_Unused801C28A0,
                [0x801C2954u] = SoTN_rcat.UnkPrimHelper_rcat,
                [0x801C2D3Cu] = SoTN_rcat.UpdateAnimation_rcat,
                [0x801C2E8Cu] = SoTN_rcat.FindFirstUnkPrim_rcat,
                [0x801C2EBCu] = SoTN_rcat.FindFirstUnkPrim2_rcat,
                [0x801C2F38u] = SoTN_rcat.PrimToggleVisibility_rcat,
                [0x801C2FC0u] = SoTN_rcat.PrimResetNext_rcat,
                [0x801C30A0u] = SoTN_rcat.UnkPolyFunc2_rcat,
                [0x801C30F4u] = SoTN_rcat.UnkPolyFunc0_rcat,
                [0x801C3120u] = SoTN_rcat.PrimDecreaseBrightness_rcat,
            };
    }
}
/// ANCHOR_END: [gen:dispatch]
