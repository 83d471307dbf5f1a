using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
/// <summary>
/// Describes one loadable code block through IOverlay: where it sits on disc, where it lands in
/// memory, and which routine runs at each entry address.
/// </summary>
public sealed class RtopDispatchTable : IOverlay {
    /// <summary>
    /// Identifies this block through IOverlay, and the routine names below carry the same suffix.
    /// </summary>
    public string Name => "rtop";
    /// <summary>
    /// Logical block address where the block's data starts on disc.
    /// </summary>
    public int LbaStart => 39176;
    /// <summary>
    /// Load address of the block's first byte, and every key in Functions is an address at or above
    /// it.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Byte length of the loaded block, so its addresses run from Base up to, but not including,
    /// 0x80180000 + 0x3111C = 0x801B111C. An entry added at or past that end would point outside
    /// the block.
    /// </summary>
    public uint Size => 0x3111C;
    /// <summary>
    /// Keys are absolute addresses, not offsets from Base. Every listed key lies inside
    /// Base..Base+Size and is a multiple of 4. The lowest is 0x8019FDFC, which is 0x1FDFC bytes
    /// past Base, so no listed routine starts in the block's first 0x1FDFC bytes. The entries are
    /// in ascending address order for reading only, since dictionary lookup ignores insertion
    /// order. The `[key] = value` initializer form uses the indexer setter, so a repeated address
    /// silently replaces the earlier routine instead of throwing as `Add` would. An address missing
    /// from this table has no routine here, and the table does not decide what the caller does
    /// then. The dictionary is built once per instance and is only exposed through the read-only
    /// interface.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
#if false // Left out of the build (see README): needs RTOP_EntityBackgroundBlock, which nothing defines
        [0x8019FDFC] = SoTN_rtop.RTOP_EntityBackgroundBlock,
#endif
        [0x8019FEDC] = SoTN_rtop.PlayerIsWithinHitbox_rtop,
#if false // Left out of the build (see README): needs RTOP_EntityLockCamera, which nothing defines
        [0x8019FF60] = SoTN_rtop.RTOP_EntityLockCamera,
#endif
#if false // Left out of the build (see README): needs func_us_801A9250_rtop, which nothing defines
        [0x801A03A8] = SoTN_rtop.func_us_801A9250_rtop,
#endif
        [0x801A04E8] = SoTN_rtop.RTOP_EntityBreakable,
#if false // Left out of the build (see README): needs RTOP_EntityBreakableDebris, itself left out
        [0x801A0850] = SoTN_rtop.RTOP_EntityBreakableDebris,
#endif
        [0x801A0B48] = SoTN_rtop.EntityStairSwitch_rtop,
        [0x801A0BF4] = SoTN_rtop.func_us_801A0BF4,
        [0x801A0D4C] = SoTN_rtop.EntitySecretStairs_rtop,
        [0x801A1108] = SoTN_rtop.EntityBreakableWall_rtop,
        [0x801A13C0] = SoTN_rtop.EntityTriangleElevator_rtop,
        [0x801A1940] = SoTN_rtop.func_us_801A1940,
        [0x801A20A4] = SoTN_rtop.EntityLionLamp_rtop,
        [0x801A21F8] = SoTN_rtop.func_us_801A21F8,
        [0x801A2408] = SoTN_rtop.EntityTriggerBeforeCastleWarp_rtop,
        [0x801A24F4] = SoTN_rtop.Random_rtop,
        [0x801A2524] = SoTN_rtop.Update_rtop,
        [0x801A2820] = SoTN_rtop.UpdateStageEntities_rtop,
        [0x801A2928] = SoTN_rtop.HitDetection_rtop,
        [0x801A3A40] = SoTN_rtop.EntityDamageDisplay_rtop,
        [0x801A40E4] = SoTN_rtop.CreateEntityFromLayout_rtop,
        [0x801A41A8] = SoTN_rtop.CreateEntityWhenInVerticalRange_rtop,
        [0x801A42C0] = SoTN_rtop.CreateEntityWhenInHorizontalRange_rtop,
        [0x801A43D8] = SoTN_rtop.FindFirstEntityToTheRight_rtop,
        [0x801A4424] = SoTN_rtop.FindFirstEntityToTheLeft_rtop,
        [0x801A447C] = SoTN_rtop.CreateEntitiesToTheRight_rtop,
        [0x801A4578] = SoTN_rtop.CreateEntitiesToTheLeft_rtop,
        [0x801A468C] = SoTN_rtop.FindFirstEntityAbove_rtop,
        [0x801A46D8] = SoTN_rtop.FindFirstEntityBelow_rtop,
        [0x801A4730] = SoTN_rtop.CreateEntitiesAbove_rtop,
        [0x801A482C] = SoTN_rtop.CreateEntitiesBelow_rtop,
        [0x801A4940] = SoTN_rtop.InitRoomEntities_rtop,
        [0x801A4AB8] = SoTN_rtop.UpdateRoomPosition_rtop,
        [0x801A4B6C] = SoTN_rtop.CreateEntityFromCurrentEntity_rtop,
        [0x801A4BE0] = SoTN_rtop.CreateEntityFromEntity_rtop,
        [0x801A4C5C] = SoTN_rtop.EntityIsNearPlayer_rtop,
        [0x801A4CD4] = SoTN_rtop.RTOP_EntityRedDoor,
        [0x801A590C] = SoTN_rtop.DestroyEntity_rtop,
        [0x801A5978] = SoTN_rtop.DestroyEntitiesFromIndex_rtop,
        [0x801A59F4] = SoTN_rtop.PreventEntityFromRespawning_rtop,
        [0x801A5A3C] = SoTN_rtop.AnimateEntity_rtop,
        [0x801A5AF4] = SoTN_rtop.UnkAnimFunc_rtop,
        [0x801A5C0C] = SoTN_rtop.GetDistanceToPlayerX_rtop,
        [0x801A5C48] = SoTN_rtop.GetDistanceToPlayerY_rtop,
        [0x801A5C7C] = SoTN_rtop.GetSideToPlayer_rtop,
        [0x801A5CC0] = SoTN_rtop.MoveEntity_rtop,
        [0x801A5CF0] = SoTN_rtop.FallEntity_rtop,
        [0x801A5D1C] = SoTN_rtop.UnkCollisionFunc3_rtop,
        [0x801A5F94] = SoTN_rtop.UnkCollisionFunc2_rtop,
        [0x801A617C] = SoTN_rtop.AllocEntity_rtop,
        [0x801A61DC] = SoTN_rtop.GetSineScaled_rtop,
        [0x801A6208] = SoTN_rtop.GetSine_rtop,
        [0x801A6224] = SoTN_rtop.SetEntityVelocityFromAngle_rtop,
        [0x801A6290] = SoTN_rtop.Ratan2Shifted_rtop,
        [0x801A62C8] = SoTN_rtop.GetAngleBetweenEntitiesShifted_rtop,
        [0x801A6310] = SoTN_rtop.GetAnglePointToEntityShifted_rtop,
        [0x801A6358] = SoTN_rtop.AdjustValueWithinThreshold_rtop,
        [0x801A63B0] = SoTN_rtop.UnkEntityFunc0_rtop,
        [0x801A643C] = SoTN_rtop.Ratan2_rtop,
        [0x801A646C] = SoTN_rtop.GetAngleBetweenEntities_rtop,
        [0x801A64A4] = SoTN_rtop.GetAnglePointToEntity_rtop,
        [0x801A64EC] = SoTN_rtop.GetNormalizedAngle_rtop,
        [0x801A654C] = SoTN_rtop.SetStep_rtop,
        [0x801A656C] = SoTN_rtop.SetSubStep_rtop,
        [0x801A6588] = SoTN_rtop.EntityExplosionSpawn_rtop,
        [0x801A661C] = SoTN_rtop.InitializeEntity_rtop,
        [0x801A6718] = SoTN_rtop.EntityDummy_rtop,
        [0x801A6740] = SoTN_rtop.UnkCollisionFunc_rtop,
        [0x801A6868] = SoTN_rtop.CheckFieldCollision_rtop,
        [0x801A69C0] = SoTN_rtop.GetPlayerCollisionWith_rtop,
        [0x801A6D04] = SoTN_rtop.ReplaceBreakableWithItemDrop_rtop,
        [0x801A6DBC] = SoTN_rtop.PrizeDropFall_rtop,
        [0x801A6E40] = SoTN_rtop.PrizeDropFall2_rtop,
        [0x801A6F9C] = SoTN_rtop.CollectHeart_rtop,
        [0x801A701C] = SoTN_rtop.CollectGold_rtop,
#if false // Left out of the build (see README): needs CollectSubweapon_rtop, which nothing defines
        [0x801A70F8] = SoTN_rtop.CollectSubweapon_rtop,
#endif
        [0x801A7210] = SoTN_rtop.CollectHeartVessel_rtop,
        [0x801A72B4] = SoTN_rtop.CollectLifeVessel_rtop,
        [0x801A7304] = SoTN_rtop.CollectDummy_rtop,
#if false // Left out of the build (see README): needs EntityPrizeDrop_rtop, itself left out
        [0x801A732C] = SoTN_rtop.EntityPrizeDrop_rtop,
#endif
        [0x801A7BA0] = SoTN_rtop.EntityExplosion_rtop,
        [0x801A7C9C] = SoTN_rtop.BlinkItem_rtop,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_rtop, itself left out
        [0x801A7D40] = SoTN_rtop.EntityEquipItemDrop_rtop,
#endif
        [0x801A8328] = SoTN_rtop.BlitChar_rtop,
        [0x801A85D8] = SoTN_rtop.EntityRelicOrb_rtop,
        [0x801A90A8] = SoTN_rtop.EntityHeartDrop_rtop,
        [0x801A91D0] = SoTN_rtop.EntityMessageBox_rtop,
        [0x801A972C] = SoTN_rtop.CheckColliderOffsets_rtop,
        [0x801A981C] = SoTN_rtop.EntityUnkId13_rtop,
        [0x801A992C] = SoTN_rtop.EntityExplosionVariantsSpawner_rtop,
        [0x801A9A5C] = SoTN_rtop.EntityGreyPuffSpawner_rtop,
        [0x801A9B44] = SoTN_rtop.EntityExplosionVariants_rtop,
        [0x801A9C34] = SoTN_rtop.EntityGreyPuff_rtop,
        [0x801A9D28] = SoTN_rtop.EntityOlroxDrool_rtop,
        [0x801A9F58] = SoTN_rtop.UnkCollisionFunc5_rtop,
        [0x801AA054] = SoTN_rtop.UnkCollisionFunc4_rtop,
        [0x801AA5D4] = SoTN_rtop.EntityIntenseExplosion_rtop,
        [0x801AA6D4] = SoTN_rtop.InitializeUnkEntity_rtop,
        [0x801AA7A0] = SoTN_rtop.MakeEntityFromId_rtop,
        [0x801AA868] = SoTN_rtop.MakeExplosions_rtop,
        [0x801AA920] = SoTN_rtop.EntityBigRedFireball_rtop,
        [0x801AAAF8] = SoTN_rtop.UnkRecursivePrimFunc1_rtop,
        [0x801AB0D8] = SoTN_rtop.UnkRecursivePrimFunc2_rtop,
        [0x801AB7D8] = SoTN_rtop.ClutLerp_rtop,
        [0x801AB9D0] = SoTN_rtop.PlaySfxPositional_rtop,
        [0x801ABAC8] = SoTN_rtop.StageNamePopupDissolver_rtop,
        [0x801ABC98] = SoTN_rtop.EntityStageNamePopup_rtop,
#if false // Left out of the build (see README): needs EntitySoulStealOrb_rtop, which nothing defines
        [0x801AC91C] = SoTN_rtop.EntitySoulStealOrb_rtop,
#endif
#if false // Left out of the build (see README): needs EntityEnemyBlood_rtop, which nothing defines
        [0x801ACCB0] = SoTN_rtop.EntityEnemyBlood_rtop,
#endif
#if false // Left out of the build (see README): needs EntityRoomForeground_rtop, which nothing defines
        [0x801AD160] = SoTN_rtop.EntityRoomForeground_rtop,
#endif
        [0x801AD24C] = SoTN_rtop.BottomCornerText_rtop,
        [0x801AD57C] = SoTN_rtop.EntityTombstone_rtop,
#if false // Left out of the build (see README): needs EntityYorick, which nothing defines
        [0x801AD800] = SoTN_rtop.EntityYorick,
#endif
#if false // Left out of the build (see README): needs func_801AD928, which nothing defines
        [0x801AD928] = SoTN_rtop.func_801AD928,
#endif
#if false // Left out of the build (see README): needs func_801ADD08, which nothing defines
        [0x801ADD08] = SoTN_rtop.func_801ADD08,
#endif
#if false // Left out of the build (see README): needs EntityYorickSkull, which nothing defines
        [0x801ADD30] = SoTN_rtop.EntityYorickSkull,
#endif
        [0x801AE0A8] = SoTN_rtop.EntitySkeletonPieces_rtop,
        [0x801AE19C] = SoTN_rtop.EntitySkullLord_rtop,
        [0x801AE94C] = SoTN_rtop.EntitySkullLordOutline_rtop,
        [0x801AEC28] = SoTN_rtop.EntitySkullLordFlames_rtop,
        [0x801AEEF4] = SoTN_rtop.EntitySkullLordPieces_rtop,
#if false // Left out of the build (see README): needs UnkPrimHelper_rtop, which nothing defines
        [0x801AF028] = SoTN_rtop.UnkPrimHelper_rtop,
#endif
        [0x801AF410] = SoTN_rtop.UpdateAnimation_rtop,
        [0x801AF560] = SoTN_rtop.FindFirstUnkPrim_rtop,
        [0x801AF590] = SoTN_rtop.FindFirstUnkPrim2_rtop,
        [0x801AF60C] = SoTN_rtop.PrimToggleVisibility_rtop,
        [0x801AF694] = SoTN_rtop.PrimResetNext_rtop,
        [0x801AF774] = SoTN_rtop.UnkPolyFunc2_rtop,
        [0x801AF7C8] = SoTN_rtop.UnkPolyFunc0_rtop,
        [0x801AF7F4] = SoTN_rtop.PrimDecreaseBrightness_rtop,
#if false // Left out of the build (see README): needs EntityClouds_rtop, which nothing defines
        [0x801AF858] = SoTN_rtop.EntityClouds_rtop,
#endif
        [0x801AFFBC] = SoTN_rtop.EntityClockTower3D_rtop,
    };
}
}
