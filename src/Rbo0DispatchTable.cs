using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Describes one overlay: its disc location, its load range and the table of its translated
    /// routines. All values are fixed, and Functions is built once per instance.
    /// </summary>
    public sealed class Rbo0DispatchTable : IOverlay
    {
        /// <summary>
        /// Identifier of this overlay. The same string appears as the suffix on most of the
        /// translated routine names below.
        /// </summary>
        public string Name => "rbo0";
        /// <summary>
        /// Logical block address on the disc where this overlay's data begins.
        /// </summary>
        public int LbaStart => 44778;
        /// <summary>
        /// Address where the overlay is loaded. The keys in Functions are absolute addresses, not
        /// offsets from Base, so changing Base alone does not move them.
        /// </summary>
        public uint Base => 0x80180000;
        /// <summary>
        /// Size of the loaded overlay in bytes. With Base this gives the end address 0x80180000 +
        /// 0x274DC = 0x801A74DC. The highest key below (0x801A61C4) lies under that end and the
        /// lowest (0x80193808) lies above Base, so every listed routine falls inside the loaded
        /// range. Shrinking Size or moving Base must keep that true.
        /// </summary>
        public uint Size => 0x274DC;

        /// <summary>
        /// Maps the entry address of each translated routine in this overlay to the delegate that
        /// runs it. Lookup is by exact address, so an address inside a routine's body finds no
        /// entry. Every key is a multiple of four and lies within Base to Base + Size. The entries
        /// are listed in ascending address order for reading only; lookup does not depend on that
        /// order. The initializer assigns through the indexer, so a repeated key does not throw:
        /// the later entry silently replaces the earlier one. Keep each address unique when adding
        /// routines.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } =
            new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
            {
                [0x80193808] = SoTN_rbo0.RBO0_EntityBackgroundBlock,
                [0x801938D0] = SoTN_rbo0.RBO0_EntityLockCamera,
                [0x80193A8C] = SoTN_rbo0.EntityBreakable_rbo0,
                [0x80193BC0] = SoTN_rbo0.EntityBossTorch_rbo0,
                [0x80193D5C] = SoTN_rbo0.EntityBossDoors_rbo0,
                [0x80194338] = SoTN_rbo0.func_us_80194338,
#if false // Left out of the build (see README): needs RBO0_EntityBoss, itself left out
                [0x80194394] = SoTN_rbo0.RBO0_EntityBoss,
#endif
                [0x801946F4] = SoTN_rbo0.func_us_801946F4,
                [0x801947A8] = SoTN_rbo0.EntityFakeRalph,
                [0x80195BFC] = SoTN_rbo0.EntityBoneCross,
                [0x80195E98] = SoTN_rbo0.EntityGiantBoneCross,
                [0x801960C4] = SoTN_rbo0.EntityBoneCrossAfterImage,
                [0x80196228] = SoTN_rbo0.EntityDagger,
#if false // Left out of the build (see README): needs EntityHolyWaterFlask, which nothing defines
                [0x8019640C] = SoTN_rbo0.EntityHolyWaterFlask,
#endif
#if false // Left out of the build (see README): needs EntityHolyWaterFlame, which nothing defines
                [0x80196664] = SoTN_rbo0.EntityHolyWaterFlame,
#endif
#if false // Left out of the build (see README): needs func_us_80196768, which nothing defines
                [0x80196768] = SoTN_rbo0.func_us_80196768,
#endif
#if false // Left out of the build (see README): needs func_us_80196838, which nothing defines
                [0x80196838] = SoTN_rbo0.func_us_80196838,
#endif
#if false // Left out of the build (see README): needs EntityFakeGrant, itself left out
                [0x80196894] = SoTN_rbo0.EntityFakeGrant,
#endif
                [0x8019743C] = SoTN_rbo0.EntityVerticalDagger,
                [0x80197598] = SoTN_rbo0.EntityHorizontalDagger,
                [0x80197764] = SoTN_rbo0.func_us_80197764,
                [0x80197804] = SoTN_rbo0.EntityFakeSypha,
                [0x80198A5C] = SoTN_rbo0.EntityFlameAttack,
                [0x80198BF8] = SoTN_rbo0.EntityPetrifyCloud,
                [0x80198E30] = SoTN_rbo0.EntityHolyLightning,
                [0x801993FC] = SoTN_rbo0.EntitySummonAttack,
#if false // Left out of the build (see README): needs CreateExplosionPuff_rbo0, which nothing defines
                [0x80199AD4] = SoTN_rbo0.CreateExplosionPuff_rbo0,
#endif
#if false // Left out of the build (see README): needs EntityDeathFlames, which nothing defines
                [0x80199B94] = SoTN_rbo0.EntityDeathFlames,
#endif
                [0x8019A064] = SoTN_rbo0.Random_rbo0,
#if false // Left out of the build (see README): needs Update_rbo0, which nothing defines
                [0x8019A094] = SoTN_rbo0.Update_rbo0,
#endif
                [0x8019A390] = SoTN_rbo0.UpdateStageEntities_rbo0,
                [0x8019A498] = SoTN_rbo0.HitDetection_rbo0,
                [0x8019B5B0] = SoTN_rbo0.EntityDamageDisplay_rbo0,
                [0x8019BC54] = SoTN_rbo0.CreateEntityFromLayout_rbo0,
                [0x8019BD18] = SoTN_rbo0.CreateEntityWhenInVerticalRange_rbo0,
                [0x8019BE30] = SoTN_rbo0.CreateEntityWhenInHorizontalRange_rbo0,
                [0x8019BF48] = SoTN_rbo0.FindFirstEntityToTheRight_rbo0,
                [0x8019BF94] = SoTN_rbo0.FindFirstEntityToTheLeft_rbo0,
                [0x8019BFEC] = SoTN_rbo0.CreateEntitiesToTheRight_rbo0,
                [0x8019C0E8] = SoTN_rbo0.CreateEntitiesToTheLeft_rbo0,
                [0x8019C1FC] = SoTN_rbo0.FindFirstEntityAbove_rbo0,
                [0x8019C248] = SoTN_rbo0.FindFirstEntityBelow_rbo0,
                [0x8019C2A0] = SoTN_rbo0.CreateEntitiesAbove_rbo0,
                [0x8019C39C] = SoTN_rbo0.CreateEntitiesBelow_rbo0,
                [0x8019C4B0] = SoTN_rbo0.InitRoomEntities_rbo0,
                [0x8019C628] = SoTN_rbo0.UpdateRoomPosition_rbo0,
                [0x8019C6DC] = SoTN_rbo0.CreateEntityFromCurrentEntity_rbo0,
                [0x8019C750] = SoTN_rbo0.CreateEntityFromEntity_rbo0,
                [0x8019C7CC] = SoTN_rbo0.EntityIsNearPlayer_rbo0,
#if false // Left out of the build (see README): needs RBO0_EntityRedDoor, which nothing defines
                [0x8019C844] = SoTN_rbo0.RBO0_EntityRedDoor,
#endif
                [0x8019D47C] = SoTN_rbo0.DestroyEntity_rbo0,
                [0x8019D4E8] = SoTN_rbo0.DestroyEntitiesFromIndex_rbo0,
                [0x8019D564] = SoTN_rbo0.PreventEntityFromRespawning_rbo0,
                [0x8019D5AC] = SoTN_rbo0.AnimateEntity_rbo0,
                [0x8019D664] = SoTN_rbo0.UnkAnimFunc_rbo0,
                [0x8019D77C] = SoTN_rbo0.GetDistanceToPlayerX_rbo0,
                [0x8019D7B8] = SoTN_rbo0.GetDistanceToPlayerY_rbo0,
                [0x8019D7EC] = SoTN_rbo0.GetSideToPlayer_rbo0,
                [0x8019D830] = SoTN_rbo0.MoveEntity_rbo0,
                [0x8019D860] = SoTN_rbo0.FallEntity_rbo0,
                [0x8019D88C] = SoTN_rbo0.UnkCollisionFunc3_rbo0,
                [0x8019DB04] = SoTN_rbo0.UnkCollisionFunc2_rbo0,
                [0x8019DCEC] = SoTN_rbo0.AllocEntity_rbo0,
                [0x8019DD4C] = SoTN_rbo0.GetSineScaled_rbo0,
                [0x8019DD78] = SoTN_rbo0.GetSine_rbo0,
                [0x8019DD94] = SoTN_rbo0.SetEntityVelocityFromAngle_rbo0,
                [0x8019DE00] = SoTN_rbo0.Ratan2Shifted_rbo0,
                [0x8019DE38] = SoTN_rbo0.GetAngleBetweenEntitiesShifted_rbo0,
                [0x8019DE80] = SoTN_rbo0.GetAnglePointToEntityShifted_rbo0,
                [0x8019DEC8] = SoTN_rbo0.AdjustValueWithinThreshold_rbo0,
                [0x8019DF20] = SoTN_rbo0.UnkEntityFunc0_rbo0,
                [0x8019DFAC] = SoTN_rbo0.Ratan2_rbo0,
                [0x8019DFDC] = SoTN_rbo0.GetAngleBetweenEntities_rbo0,
                [0x8019E014] = SoTN_rbo0.GetAnglePointToEntity_rbo0,
                [0x8019E05C] = SoTN_rbo0.GetNormalizedAngle_rbo0,
                [0x8019E0BC] = SoTN_rbo0.SetStep_rbo0,
                [0x8019E0DC] = SoTN_rbo0.SetSubStep_rbo0,
                [0x8019E0F8] = SoTN_rbo0.EntityExplosionSpawn_rbo0,
                [0x8019E18C] = SoTN_rbo0.InitializeEntity_rbo0,
                [0x8019E288] = SoTN_rbo0.EntityDummy_rbo0,
                [0x8019E2B0] = SoTN_rbo0.UnkCollisionFunc_rbo0,
                [0x8019E3D8] = SoTN_rbo0.CheckFieldCollision_rbo0,
                [0x8019E530] = SoTN_rbo0.GetPlayerCollisionWith_rbo0,
                [0x8019E874] = SoTN_rbo0.ReplaceBreakableWithItemDrop_rbo0,
                [0x8019E92C] = SoTN_rbo0.PrizeDropFall_rbo0,
                [0x8019E9B0] = SoTN_rbo0.PrizeDropFall2_rbo0,
                [0x8019EB0C] = SoTN_rbo0.CollectHeart_rbo0,
                [0x8019EB8C] = SoTN_rbo0.CollectGold_rbo0,
                [0x8019EC68] = SoTN_rbo0.CollectSubweapon_rbo0,
                [0x8019ED80] = SoTN_rbo0.CollectHeartVessel_rbo0,
                [0x8019EE24] = SoTN_rbo0.CollectLifeVessel_rbo0,
                [0x8019EE74] = SoTN_rbo0.CollectDummy_rbo0,
                [0x8019EE9C] = SoTN_rbo0.EntityPrizeDrop_rbo0,
                [0x8019F710] = SoTN_rbo0.EntityExplosion_rbo0,
                [0x8019F80C] = SoTN_rbo0.BlinkItem_rbo0,
                [0x8019F8B0] = SoTN_rbo0.EntityEquipItemDrop_rbo0,
                [0x8019FE98] = SoTN_rbo0.BlitChar_rbo0,
                [0x801A0148] = SoTN_rbo0.EntityRelicOrb_rbo0,
                [0x801A0C18] = SoTN_rbo0.EntityHeartDrop_rbo0,
                [0x801A0D34] = SoTN_rbo0.EntityMessageBox_rbo0,
                [0x801A1290] = SoTN_rbo0.CheckColliderOffsets_rbo0,
                [0x801A1380] = SoTN_rbo0.EntityUnkId13_rbo0,
                [0x801A1490] = SoTN_rbo0.EntityExplosionVariantsSpawner_rbo0,
                [0x801A15C0] = SoTN_rbo0.EntityGreyPuffSpawner_rbo0,
                [0x801A16A8] = SoTN_rbo0.EntityExplosionVariants_rbo0,
                [0x801A1798] = SoTN_rbo0.EntityGreyPuff_rbo0,
                [0x801A188C] = SoTN_rbo0.EntityOlroxDrool_rbo0,
                [0x801A1ABC] = SoTN_rbo0.UnkCollisionFunc5_rbo0,
                [0x801A1BB8] = SoTN_rbo0.UnkCollisionFunc4_rbo0,
                [0x801A2138] = SoTN_rbo0.EntityIntenseExplosion_rbo0,
                [0x801A2238] = SoTN_rbo0.InitializeUnkEntity_rbo0,
                [0x801A2304] = SoTN_rbo0.MakeEntityFromId_rbo0,
                [0x801A23CC] = SoTN_rbo0.MakeExplosions_rbo0,
                [0x801A2484] = SoTN_rbo0.EntityBigRedFireball_rbo0,
                [0x801A265C] = SoTN_rbo0.UnkRecursivePrimFunc1_rbo0,
                [0x801A2C3C] = SoTN_rbo0.UnkRecursivePrimFunc2_rbo0,
                [0x801A333C] = SoTN_rbo0.ClutLerp_rbo0,
                [0x801A3534] = SoTN_rbo0.PlaySfxPositional_rbo0,
                [0x801A362C] = SoTN_rbo0.StageNamePopupDissolver_rbo0,
                [0x801A37FC] = SoTN_rbo0.EntityStageNamePopup_rbo0,
                [0x801A4480] = SoTN_rbo0.EntitySoulStealOrb_rbo0,
                [0x801A4814] = SoTN_rbo0.EntityEnemyBlood_rbo0,
                [0x801A4CC4] = SoTN_rbo0.EntityRoomForeground_rbo0,
                [0x801A4DB0] = SoTN_rbo0.BottomCornerText_rbo0,
                [0x801A50E0] = SoTN_rbo0.UnkPrimHelper_rbo0,
                [0x801A54C8] = SoTN_rbo0.UpdateAnimation_rbo0,
                [0x801A5618] = SoTN_rbo0.FindFirstUnkPrim_rbo0,
                [0x801A5648] = SoTN_rbo0.FindFirstUnkPrim2_rbo0,
                [0x801A56C4] = SoTN_rbo0.PrimToggleVisibility_rbo0,
                [0x801A574C] = SoTN_rbo0.PrimResetNext_rbo0,
                [0x801A582C] = SoTN_rbo0.UnkPolyFunc2_rbo0,
                [0x801A5880] = SoTN_rbo0.UnkPolyFunc0_rbo0,
                [0x801A58AC] = SoTN_rbo0.PrimDecreaseBrightness_rbo0,
                [0x801A5910] = SoTN_rbo0.EntityLifeUpSpawn_rbo0,
                [0x801A61C4] = SoTN_rbo0.EntityCoffin_rbo0,
            };
    }
}
