using System;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Describes one stage overlay to the runtime, covering where it sits on disc, where it loads
    /// and how large it is. It also lists every translated routine reachable by address inside it.
    /// Every member returns a fixed value, so an instance holds no per-run state beyond its
    /// dispatch map.
    /// </summary>
    public sealed class No2DispatchTable : IOverlay
    {
        /// <summary>
        /// Stage identifier, matching the "_no2" suffix carried by most routine names below.
        /// </summary>
        public string Name => "no2";
        /// <summary>
        /// First disc sector of the overlay, counted as a logical block address. This value and
        /// Size together must describe exactly the image whose code the routines below were
        /// translated from.
        /// </summary>
        public int LbaStart => 33270;
        /// <summary>
        /// Load address of the overlay in the console's address space. The keys in Functions are
        /// absolute addresses in this same space. If Base changes, every key must move with it.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Read as a byte count, the overlay covers 0x80180000 up to 0x801CFDBC exclusive, since
        /// 327100 is 0x4FDBC. Every key in Functions lies inside that span, from 0x801B34D0 to
        /// 0x801CEBDC. A new entry must stay below the end, and a change to Size must keep all keys
        /// covered.
        /// </summary>
        public uint Size => 327100u;

        /// <summary>
        /// Maps each absolute MIPS address (not an offset from Base) to the translated routine for
        /// that address. Each routine receives the CPU context and the memory it runs against. The
        /// initializer uses index assignments, so a repeated key would silently replace the earlier
        /// entry instead of throwing. Each address must therefore appear once. Dispatch goes by the
        /// key alone. Numbers inside a routine name need not match its key: the entry at 0x801C3A94
        /// is bound to func_801C53AC_no2. Entries are listed in ascending address order for reading
        /// only, since lookup does not depend on order. The dictionary is built once per instance,
        /// and the property hands back that same object on every get.
        /// </summary>
        public System.Collections.Generic.IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> {
[0x801B34D0u] = SoTN_no2.NO2_EntityBackgroundBlock,
[0x801B3598u] = SoTN_no2.NO2_EntityLockCamera,
[0x801B3754u] = SoTN_no2.NO2_EntityBreakable,
[0x801B3A94u] = SoTN_no2.NO2_EntityBreakableDebris,
[0x801B3D8Cu] = SoTN_no2.func_us_801B3D8C,
[0x801B3F30u] = SoTN_no2.func_us_801B3F30,
[0x801B4148u] = SoTN_no2.func_us_801B4148,
[0x801B41A4u] = SoTN_no2.func_us_801B41A4,
[0x801B4210u] = SoTN_no2.func_us_801B4210,
[0x801B4388u] = SoTN_no2.DrawFacade_no2,
[0x801B4598u] = SoTN_no2.DrawSides_no2,
[0x801B47DCu] = SoTN_no2.DrawRoof_no2,
[0x801B4960u] = SoTN_no2.Entity3DHouseSpawner_no2,
[0x801B4A50u] = SoTN_no2.Entity3DBackgroundHouse_no2,
[0x801B4DA4u] = SoTN_no2.func_us_801B4DA4,
[0x801B52B4u] = SoTN_no2.EntitySpikesDust_no2,
[0x801B5368u] = SoTN_no2.EntitySpikesParts_no2,
[0x801B5578u] = SoTN_no2.SpikesBreak_no2,
[0x801B56A4u] = SoTN_no2.SpikesApplyDamage_no2,
[0x801B5750u] = SoTN_no2.EntitySpikes_no2,
[0x801B5948u] = SoTN_no2.EntitySpikesDamage_no2,
[0x801B59C4u] = SoTN_no2.func_us_801B59C4,
[0x801B5FB8u] = SoTN_no2.func_us_801B5FB8,
[0x801B65A4u] = SoTN_no2.func_us_801B65A4,
[0x801B6794u] = SoTN_no2.func_us_801B6794,
[0x801B68ECu] = SoTN_no2.func_us_801B68EC,
[0x801B6E34u] = SoTN_no2.func_us_801B6E34,
[0x801B72E8u] = SoTN_no2.func_us_801B72E8,
[0x801B7580u] = SoTN_no2.func_us_801B7580,
[0x801B7908u] = SoTN_no2.SealedDoorIsNearPlayer_no2,
[0x801B7980u] = SoTN_no2.EntitySealedDoor_no2,
[0x801B8714u] = SoTN_no2.Random_no2,
[0x801B8744u] = SoTN_no2.Update_no2,
[0x801B8A40u] = SoTN_no2.UpdateStageEntities_no2,
[0x801B8B48u] = SoTN_no2.HitDetection_no2,
[0x801B9C60u] = SoTN_no2.EntityDamageDisplay_no2,
[0x801BA304u] = SoTN_no2.CreateEntityFromLayout_no2,
[0x801BA3C8u] = SoTN_no2.CreateEntityWhenInVerticalRange_no2,
[0x801BA4E0u] = SoTN_no2.CreateEntityWhenInHorizontalRange_no2,
[0x801BA5F8u] = SoTN_no2.FindFirstEntityToTheRight_no2,
[0x801BA644u] = SoTN_no2.FindFirstEntityToTheLeft_no2,
[0x801BA69Cu] = SoTN_no2.CreateEntitiesToTheRight_no2,
[0x801BA798u] = SoTN_no2.CreateEntitiesToTheLeft_no2,
[0x801BA8ACu] = SoTN_no2.FindFirstEntityAbove_no2,
[0x801BA8F8u] = SoTN_no2.FindFirstEntityBelow_no2,
[0x801BA950u] = SoTN_no2.CreateEntitiesAbove_no2,
[0x801BAA4Cu] = SoTN_no2.CreateEntitiesBelow_no2,
[0x801BAB60u] = SoTN_no2.InitRoomEntities_no2,
[0x801BACD8u] = SoTN_no2.UpdateRoomPosition_no2,
[0x801BAD8Cu] = SoTN_no2.CreateEntityFromCurrentEntity_no2,
[0x801BAE00u] = SoTN_no2.CreateEntityFromEntity_no2,
[0x801BAE7Cu] = SoTN_no2.EntityIsNearPlayer_no2,
[0x801BAEF4u] = SoTN_no2.NO2_EntityRedDoor,
[0x801BBB2Cu] = SoTN_no2.DestroyEntity_no2,
[0x801BBB98u] = SoTN_no2.DestroyEntitiesFromIndex_no2,
[0x801BBC14u] = SoTN_no2.PreventEntityFromRespawning_no2,
[0x801BBC5Cu] = SoTN_no2.AnimateEntity_no2,
[0x801BBD14u] = SoTN_no2.UnkAnimFunc_no2,
[0x801BBE2Cu] = SoTN_no2.GetDistanceToPlayerX_no2,
[0x801BBE68u] = SoTN_no2.GetDistanceToPlayerY_no2,
[0x801BBE9Cu] = SoTN_no2.GetSideToPlayer_no2,
[0x801BBEE0u] = SoTN_no2.MoveEntity_no2,
[0x801BBF10u] = SoTN_no2.FallEntity_no2,
[0x801BBF3Cu] = SoTN_no2.UnkCollisionFunc3_no2,
[0x801BC1B4u] = SoTN_no2.UnkCollisionFunc2_no2,
[0x801BC39Cu] = SoTN_no2.AllocEntity_no2,
[0x801BC3FCu] = SoTN_no2.GetSineScaled_no2,
[0x801BC428u] = SoTN_no2.GetSine_no2,
[0x801BC444u] = SoTN_no2.SetEntityVelocityFromAngle_no2,
[0x801BC4B0u] = SoTN_no2.Ratan2Shifted_no2,
[0x801BC4E8u] = SoTN_no2.GetAngleBetweenEntitiesShifted_no2,
[0x801BC530u] = SoTN_no2.GetAnglePointToEntityShifted_no2,
[0x801BC578u] = SoTN_no2.AdjustValueWithinThreshold_no2,
[0x801BC5D0u] = SoTN_no2.UnkEntityFunc0_no2,
[0x801BC65Cu] = SoTN_no2.Ratan2_no2,
[0x801BC68Cu] = SoTN_no2.GetAngleBetweenEntities_no2,
[0x801BC6C4u] = SoTN_no2.GetAnglePointToEntity_no2,
[0x801BC70Cu] = SoTN_no2.GetNormalizedAngle_no2,
[0x801BC76Cu] = SoTN_no2.SetStep_no2,
[0x801BC78Cu] = SoTN_no2.SetSubStep_no2,
[0x801BC7A8u] = SoTN_no2.EntityExplosionSpawn_no2,
[0x801BC83Cu] = SoTN_no2.InitializeEntity_no2,
[0x801BC938u] = SoTN_no2.EntityDummy_no2,
[0x801BC960u] = SoTN_no2.UnkCollisionFunc_no2,
[0x801BCA88u] = SoTN_no2.CheckFieldCollision_no2,
[0x801BCBE0u] = SoTN_no2.GetPlayerCollisionWith_no2,
[0x801BCF24u] = SoTN_no2.ReplaceBreakableWithItemDrop_no2,
[0x801BCFDCu] = SoTN_no2.PrizeDropFall_no2,
[0x801BD060u] = SoTN_no2.PrizeDropFall2_no2,
[0x801BD1BCu] = SoTN_no2.CollectHeart_no2,
[0x801BD23Cu] = SoTN_no2.CollectGold_no2,
[0x801BD318u] = SoTN_no2.CollectSubweapon_no2,
[0x801BD430u] = SoTN_no2.CollectHeartVessel_no2,
[0x801BD4D4u] = SoTN_no2.CollectLifeVessel_no2,
[0x801BD524u] = SoTN_no2.CollectDummy_no2,
[0x801BD54Cu] = SoTN_no2.EntityPrizeDrop_no2,
[0x801BDDC0u] = SoTN_no2.EntityExplosion_no2,
[0x801BDEBCu] = SoTN_no2.BlinkItem_no2,
[0x801BDF60u] = SoTN_no2.EntityEquipItemDrop_no2,
[0x801BE548u] = SoTN_no2.BlitChar_no2,
[0x801BE7F8u] = SoTN_no2.EntityRelicOrb_no2,
[0x801BF2C8u] = SoTN_no2.EntityHeartDrop_no2,
[0x801BF3F0u] = SoTN_no2.EntityMessageBox_no2,
[0x801BF94Cu] = SoTN_no2.CheckColliderOffsets_no2,
[0x801BFA3Cu] = SoTN_no2.EntityUnkId13_no2,
[0x801BFB4Cu] = SoTN_no2.EntityExplosionVariantsSpawner_no2,
[0x801BFC7Cu] = SoTN_no2.EntityGreyPuffSpawner_no2,
[0x801BFD64u] = SoTN_no2.EntityExplosionVariants_no2,
[0x801BFE54u] = SoTN_no2.EntityGreyPuff_no2,
[0x801BFF48u] = SoTN_no2.EntityOlroxDrool_no2,
[0x801C0178u] = SoTN_no2.UnkCollisionFunc5_no2,
[0x801C0274u] = SoTN_no2.UnkCollisionFunc4_no2,
[0x801C07F4u] = SoTN_no2.EntityIntenseExplosion_no2,
[0x801C08F4u] = SoTN_no2.InitializeUnkEntity_no2,
[0x801C09C0u] = SoTN_no2.MakeEntityFromId_no2,
[0x801C0A88u] = SoTN_no2.MakeExplosions_no2,
[0x801C0B40u] = SoTN_no2.EntityBigRedFireball_no2,
[0x801C0D18u] = SoTN_no2.UnkRecursivePrimFunc1_no2,
[0x801C12F8u] = SoTN_no2.UnkRecursivePrimFunc2_no2,
[0x801C1408u] = SoTN_no2.func_801C1408_no2,
[0x801C19F8u] = SoTN_no2.ClutLerp_no2,
[0x801C1BF0u] = SoTN_no2.PlaySfxPositional_no2,
[0x801C1CE8u] = SoTN_no2.StageNamePopupDissolver_no2,
[0x801C1EB8u] = SoTN_no2.EntityStageNamePopup_no2,
#if false // Left out of the build (see README): needs EntitySkelerang_no2, which nothing defines
[0x801C2B3Cu] = SoTN_no2.EntitySkelerang_no2,
#endif
[0x801C32C4u] = SoTN_no2.EntitySkelerangBoomerang_no2,
[0x801C3538u] = SoTN_no2.EntitySkelerangUnknown_no2,
[0x801C3594u] = SoTN_no2.EntityBloodSplatter_no2,
[0x801C3A94u] = SoTN_no2.func_801C53AC_no2,
#if false // Left out of the build (see README): needs EntityBloodyZombie_no2, which nothing defines
[0x801C3C50u] = SoTN_no2.EntityBloodyZombie_no2,
#endif
#if false // Left out of the build (see README): needs EntityBloodDrips_no2, which nothing defines
[0x801C4408u] = SoTN_no2.EntityBloodDrips_no2,
#endif
[0x801C4614u] = SoTN_no2.EntityOwl_no2,
[0x801C5514u] = SoTN_no2.OwlKnightDeathAnim_no2,
[0x801C58DCu] = SoTN_no2.EntityOwlKnight_no2,
#if false // Left out of the build (see README): needs EntityOwlKnightSword_no2, which nothing defines
[0x801C6B3Cu] = SoTN_no2.EntityOwlKnightSword_no2,
#endif
#if false // Left out of the build (see README): needs EntityOwlTarget_no2, which nothing defines
[0x801C6C1Cu] = SoTN_no2.EntityOwlTarget_no2,
#endif
[0x801C6C54u] = SoTN_no2.EntityLifeUpSpawn_no2,
[0x801C7508u] = SoTN_no2.EntitySoulStealOrb_no2,
[0x801C789Cu] = SoTN_no2.EntityEnemyBlood_no2,
[0x801C7D4Cu] = SoTN_no2.EntityRoomForeground_no2,
[0x801C7E38u] = SoTN_no2.BottomCornerText_no2,
[0x801C8168u] = SoTN_no2.EntityValhallaKnight_no2,
[0x801C8954u] = SoTN_no2.func_us_801C8954_no2,
[0x801C8AACu] = SoTN_no2.func_us_801C8AAC_no2,
[0x801C8C78u] = SoTN_no2.func_801CD658_no2,
[0x801C8D54u] = SoTN_no2.func_801CD734_no2,
[0x801C8DACu] = SoTN_no2.func_801CD78C_no2,
[0x801C8E5Cu] = SoTN_no2.polarPlacePart_no2,
[0x801C8F3Cu] = SoTN_no2.func_801CD91C_no2,
[0x801C9034u] = SoTN_no2.func_801CDA14_no2,
[0x801C908Cu] = SoTN_no2.func_801CDA6C_no2,
[0x801C90E8u] = SoTN_no2.func_801CDAC8_no2,
[0x801C92A0u] = SoTN_no2.func_801CDC80_no2,
[0x801C9320u] = SoTN_no2.func_801CDD00_no2,
[0x801C93A0u] = SoTN_no2.func_801CDD80_no2,
[0x801C9430u] = SoTN_no2.func_801CDE10_no2,
[0x801C94A8u] = SoTN_no2.polarPlacePartsWithAngvel_no2,
[0x801C953Cu] = SoTN_no2.func_801CDF1C_no2,
[0x801C95F8u] = SoTN_no2.func_801CDFD8_no2,
[0x801C966Cu] = SoTN_no2.func_801CE04C_no2,
[0x801C9740u] = SoTN_no2.func_801CE120_no2,
[0x801C9808u] = SoTN_no2.func_801CE1E8_no2,
[0x801C9848u] = SoTN_no2.func_801CE228_no2,
[0x801C9878u] = SoTN_no2.polarPlacePartsList_no2,
[0x801C98ECu] = SoTN_no2.func_801CE2CC_no2,
[0x801C9A1Cu] = SoTN_no2.func_801CE3FC_no2,
[0x801C9AECu] = SoTN_no2.func_801CE4CC_no2,
[0x801C9CBCu] = SoTN_no2.EntityHammer_no2,
[0x801CA874u] = SoTN_no2.EntityGurkhaBodyParts_no2,
[0x801CABD8u] = SoTN_no2.EntityHammerWeapon_no2,
[0x801CAD98u] = SoTN_no2.func_801CF778_no2,
[0x801CADC0u] = SoTN_no2.func_801CF7A0_no2,
[0x801CAF6Cu] = SoTN_no2.EntityGurkha_no2,
[0x801CBBECu] = SoTN_no2.func_801CBBEC,
[0x801CBCC4u] = SoTN_no2.func_801CBCC4,
[0x801CBD50u] = SoTN_no2.EntityGurkhaWeapon_no2,
[0x801CC020u] = SoTN_no2.func_801D0A00_no2,
[0x801CC160u] = SoTN_no2.func_801D0B40_no2,
[0x801CC198u] = SoTN_no2.func_801D0B78_no2,
[0x801CC360u] = SoTN_no2.EntityBlade_no2,
[0x801CCE98u] = SoTN_no2.func_801CCE98,
[0x801CCEA8u] = SoTN_no2.func_801CCEA8_no2,
[0x801CD064u] = SoTN_no2.func_801CD064,
[0x801CD070u] = SoTN_no2.func_801CD070,
[0x801CD14Cu] = SoTN_no2.func_801CD14C,
[0x801CD1D8u] = SoTN_no2.EntityBladeWeapon_no2,
[0x801CD558u] = SoTN_no2.UnkPrimHelper_no2,
[0x801CD940u] = SoTN_no2.UpdateAnimation_no2,
[0x801CDA90u] = SoTN_no2.FindFirstUnkPrim_no2,
[0x801CDAC0u] = SoTN_no2.FindFirstUnkPrim2_no2,
[0x801CDB3Cu] = SoTN_no2.PrimToggleVisibility_no2,
[0x801CDBC4u] = SoTN_no2.PrimResetNext_no2,
[0x801CDCA4u] = SoTN_no2.UnkPolyFunc2_no2,
[0x801CDCF8u] = SoTN_no2.UnkPolyFunc0_no2,
[0x801CDD24u] = SoTN_no2.PrimDecreaseBrightness_no2,
[0x801CDD88u] = SoTN_no2.StepTowards_no2,
[0x801CDDF4u] = SoTN_no2.EntitySpectralSword_no2,
[0x801CEB08u] = SoTN_no2.func_us_801CEB08,
[0x801CEBDCu] = SoTN_no2.EntityPoltergeist,
        };
    }
}
