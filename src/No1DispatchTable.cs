using System;
using System.Collections.Generic;

namespace Recompiled
{
    /// <summary>
    /// Dispatch table for one level's code module, satisfying the runtime's overlay contract. It
    /// holds fixed data only: name, disc location, address range and the address-to-routine map.
    /// Every member is fixed, so instances behave the same.
    /// </summary>
    public sealed class No1DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        /// <summary>
        /// Fixed module name, returned exactly as written.
        /// </summary>
        public string Name => "no1";
        /// <summary>
        /// Starting disc sector of the module's bytes. It is independent of Base and Size, so
        /// changing where the module loads in memory does not change it.
        /// </summary>
        public int LbaStart => 32910;
        /// <summary>
        /// Load address of the module's first byte. The keys are absolute addresses computed
        /// against this base. If the module is placed elsewhere, every key is wrong, because none
        /// is stored as an offset.
        /// </summary>
        public uint Base => 0x80180000;
        /// <summary>
        /// The module spans 0x00057064 bytes (356452). It ends just before 0x80180000 + 0x00057064
        /// = 0x801D7064. Every key must fall in Base up to that end. The lowest key, 0x801B4CC4,
        /// and the highest, 0x801D62C4, both do. A key outside this range would name code that is
        /// not part of this module.
        /// </summary>
        public uint Size => 0x00057064;

        /// <summary>
        /// Keys are exact entry addresses in the game's address space, and each value is the
        /// routine translated from the code that starts there. A jump to an address inside a
        /// routine has no entry here, so only listed starts can be dispatched. Every key is a
        /// multiple of 4, and neighbours can be as close as 4 bytes apart (0x801B6CD8 and
        /// 0x801B6CDC), so keys cannot be rounded or derived from each other.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x801B4CC4] = SoTN_no1.NO1_EntityBackgroundBlock,
            [0x801B4E6C] = SoTN_no1.EntityIsNearPlayer_no1,
            [0x801B4EE4] = SoTN_no1.NO1_EntityRedDoor,
            [0x801B5C64] = SoTN_no1.NO1_EntityLockCamera,
            [0x801B5E20] = SoTN_no1.NO1_EntityBreakable,
            [0x801B6198] = SoTN_no1.NO1_EntityBreakableDebris,
            [0x801B6490] = SoTN_no1.func_us_801B6490,
            [0x801B6CD8] = SoTN_no1.func_801B6CD8,
            [0x801B6CDC] = SoTN_no1.func_801B6CDC,
            [0x801B6CE4] = SoTN_no1.func_801B6CE4,
            [0x801B715C] = SoTN_no1.func_801B715C,
            [0x801B7188] = SoTN_no1.func_us_801B7188,
            [0x801B7CC4] = SoTN_no1.func_us_801B7CC4,
            [0x801B7D24] = SoTN_no1.func_us_801B7D24,
            [0x801B7D2C] = SoTN_no1.func_us_801B7D2C,
            [0x801B7D34] = SoTN_no1.EntityMouse,
            [0x801B8008] = SoTN_no1.func_us_801BEDD8_no1,
            [0x801B8068] = SoTN_no1.EntityChair_no1,
            [0x801B8188] = SoTN_no1.func_801B8188,
            [0x801B81B8] = SoTN_no1.func_801B81B8,
            [0x801B81BC] = SoTN_no1.func_801B81BC,
            [0x801B81C0] = SoTN_no1.func_801B81C0,
            [0x801B81E8] = SoTN_no1.func_us_801B81E8_no1,
            [0x801B832C] = SoTN_no1.DebugShowWaitInfo_no1,
            [0x801B83CC] = SoTN_no1.DebugInputWait_no1,
            [0x801B8430] = SoTN_no1.func_us_801B8430,
            [0x801B84E4] = SoTN_no1.func_us_801B84E4,
            [0x801B8B00] = SoTN_no1.func_us_801B8B00,
            [0x801B8D30] = SoTN_no1.func_us_801B8D30,
            [0x801B8F50] = SoTN_no1.func_us_801B8F50,
            [0x801B9028] = SoTN_no1.func_us_801B9028,
            [0x801B9184] = SoTN_no1.func_us_801B9184,
            [0x801B9304] = SoTN_no1.func_us_801B9304,
            [0x801B9BE4] = SoTN_no1.func_us_801B9BE4,
            [0x801BA034] = SoTN_no1.func_us_801BA034,
            [0x801BA290] = SoTN_no1.func_us_801BA290,
            [0x801BB4C0] = SoTN_no1.func_us_801BB4C0,
            [0x801BB5E0] = SoTN_no1.func_us_801BB5E0,
            [0x801BB7B8] = SoTN_no1.func_us_801BB7B8,
            [0x801BB984] = SoTN_no1.func_us_801BB984,
            [0x801BBD90] = SoTN_no1.func_us_801BBD90,
            [0x801BC598] = SoTN_no1.func_us_801BC598,
            [0x801BC9A8] = SoTN_no1.func_us_801BC9A8,
            [0x801BCB34] = SoTN_no1.func_us_801BCB34,
            [0x801BD8AC] = SoTN_no1.func_us_801BD8AC,
            [0x801BDA0C] = SoTN_no1.func_us_801BDA0C,
            [0x801BDF9C] = SoTN_no1.func_us_801BDF9C,
            [0x801BE2C8] = SoTN_no1.func_us_801BE2C8,
            [0x801BE880] = SoTN_no1.func_us_801BE880,
            [0x801BEB54] = SoTN_no1.func_us_801BEB54,
            [0x801BEE00] = SoTN_no1.func_us_801BEE00,
            [0x801BF074] = SoTN_no1.func_us_801BF074,
            [0x801BF3F4] = SoTN_no1.func_us_801BF3F4,
            [0x801BFA34] = SoTN_no1.func_us_801BFA34,
            [0x801BFB40] = SoTN_no1.func_us_801BFB40,
            [0x801C01F0] = SoTN_no1.func_us_801C01F0,
            [0x801C05DC] = SoTN_no1.func_us_801C05DC,
            [0x801C0A40] = SoTN_no1.func_us_801C0A40,
            [0x801C0B9C] = SoTN_no1.func_us_801C0B9C,
            [0x801C0E98] = SoTN_no1.func_us_801C0E98,
            [0x801C1090] = SoTN_no1.func_us_801C1090,
            [0x801C10F4] = SoTN_no1.func_us_801C10F4,
            [0x801C1408] = SoTN_no1.func_801C1408_no1,
            [0x801C19F0] = SoTN_no1.Random_no1,
            [0x801C1A20] = SoTN_no1.Update_no1,
            [0x801C1D1C] = SoTN_no1.UpdateStageEntities_no1,
#if false // Left out of the build (see README): needs HitDetection_no1, itself left out
            [0x801C1E24] = SoTN_no1.HitDetection_no1,
#endif
            [0x801C2F3C] = SoTN_no1.EntityDamageDisplay_no1,
            [0x801C35E0] = SoTN_no1.CreateEntityFromLayout_no1,
            [0x801C36A4] = SoTN_no1.CreateEntityWhenInVerticalRange_no1,
            [0x801C37BC] = SoTN_no1.CreateEntityWhenInHorizontalRange_no1,
            [0x801C38D4] = SoTN_no1.FindFirstEntityToTheRight_no1,
            [0x801C3920] = SoTN_no1.FindFirstEntityToTheLeft_no1,
            [0x801C3978] = SoTN_no1.CreateEntitiesToTheRight_no1,
            [0x801C3A74] = SoTN_no1.CreateEntitiesToTheLeft_no1,
            [0x801C3B88] = SoTN_no1.FindFirstEntityAbove_no1,
            [0x801C3BD4] = SoTN_no1.FindFirstEntityBelow_no1,
            [0x801C3C2C] = SoTN_no1.CreateEntitiesAbove_no1,
            [0x801C3D28] = SoTN_no1.CreateEntitiesBelow_no1,
            [0x801C3E3C] = SoTN_no1.InitRoomEntities_no1,
            [0x801C3FB4] = SoTN_no1.UpdateRoomPosition_no1,
            [0x801C4068] = SoTN_no1.CreateEntityFromCurrentEntity_no1,
            [0x801C40DC] = SoTN_no1.CreateEntityFromEntity_no1,
            [0x801C4158] = SoTN_no1.DestroyEntity_no1,
            [0x801C41C4] = SoTN_no1.DestroyEntitiesFromIndex_no1,
            [0x801C4240] = SoTN_no1.PreventEntityFromRespawning_no1,
            [0x801C4288] = SoTN_no1.AnimateEntity_no1,
            [0x801C4340] = SoTN_no1.UnkAnimFunc_no1,
            [0x801C4458] = SoTN_no1.GetDistanceToPlayerX_no1,
            [0x801C4494] = SoTN_no1.GetDistanceToPlayerY_no1,
            [0x801C44C8] = SoTN_no1.GetSideToPlayer_no1,
            [0x801C450C] = SoTN_no1.MoveEntity_no1,
            [0x801C453C] = SoTN_no1.FallEntity_no1,
            [0x801C4568] = SoTN_no1.UnkCollisionFunc3_no1,
            [0x801C47E0] = SoTN_no1.UnkCollisionFunc2_no1,
            [0x801C49C8] = SoTN_no1.AllocEntity_no1,
            [0x801C4A28] = SoTN_no1.GetSineScaled_no1,
            [0x801C4A54] = SoTN_no1.GetSine_no1,
            [0x801C4A70] = SoTN_no1.SetEntityVelocityFromAngle_no1,
            [0x801C4ADC] = SoTN_no1.Ratan2Shifted_no1,
            [0x801C4B14] = SoTN_no1.GetAngleBetweenEntitiesShifted_no1,
            [0x801C4B5C] = SoTN_no1.GetAnglePointToEntityShifted_no1,
            [0x801C4BA4] = SoTN_no1.AdjustValueWithinThreshold_no1,
            [0x801C4BFC] = SoTN_no1.UnkEntityFunc0_no1,
            [0x801C4C88] = SoTN_no1.Ratan2_no1,
            [0x801C4CB8] = SoTN_no1.GetAngleBetweenEntities_no1,
            [0x801C4CF0] = SoTN_no1.GetAnglePointToEntity_no1,
            [0x801C4D38] = SoTN_no1.GetNormalizedAngle_no1,
            [0x801C4D98] = SoTN_no1.SetStep_no1,
            [0x801C4DB8] = SoTN_no1.SetSubStep_no1,
            [0x801C4DD4] = SoTN_no1.EntityExplosionSpawn_no1,
            [0x801C4E68] = SoTN_no1.InitializeEntity_no1,
            [0x801C4F64] = SoTN_no1.EntityDummy_no1,
            [0x801C4F8C] = SoTN_no1.UnkCollisionFunc_no1,
            [0x801C50B4] = SoTN_no1.CheckFieldCollision_no1,
            [0x801C520C] = SoTN_no1.GetPlayerCollisionWith_no1,
            [0x801C5550] = SoTN_no1.ReplaceBreakableWithItemDrop_no1,
            [0x801C5608] = SoTN_no1.PrizeDropFall_no1,
            [0x801C568C] = SoTN_no1.PrizeDropFall2_no1,
            [0x801C57E8] = SoTN_no1.CollectHeart_no1,
            [0x801C5868] = SoTN_no1.CollectGold_no1,
            [0x801C5944] = SoTN_no1.CollectSubweapon_no1,
            [0x801C5A5C] = SoTN_no1.CollectHeartVessel_no1,
            [0x801C5B00] = SoTN_no1.CollectLifeVessel_no1,
            [0x801C5B50] = SoTN_no1.CollectDummy_no1,
            [0x801C5B78] = SoTN_no1.EntityPrizeDrop_no1,
#if false // Left out of the build (see README): needs EntityExplosion_no1, which nothing defines
            [0x801C63EC] = SoTN_no1.EntityExplosion_no1,
#endif
            [0x801C64E8] = SoTN_no1.BlinkItem_no1,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_no1, which nothing defines
            [0x801C658C] = SoTN_no1.EntityEquipItemDrop_no1,
#endif
            [0x801C6B74] = SoTN_no1.BlitChar_no1,
            [0x801C6E24] = SoTN_no1.EntityRelicOrb_no1,
            [0x801C78F4] = SoTN_no1.EntityHeartDrop_no1,
            [0x801C7A1C] = SoTN_no1.EntityMessageBox_no1,
            [0x801C7F78] = SoTN_no1.CheckColliderOffsets_no1,
            [0x801C8068] = SoTN_no1.EntityUnkId13_no1,
            [0x801C8178] = SoTN_no1.EntityExplosionVariantsSpawner_no1,
            [0x801C82A8] = SoTN_no1.EntityGreyPuffSpawner_no1,
            [0x801C8390] = SoTN_no1.EntityExplosionVariants_no1,
            [0x801C8480] = SoTN_no1.EntityGreyPuff_no1,
            [0x801C8574] = SoTN_no1.EntityOlroxDrool_no1,
            [0x801C87A4] = SoTN_no1.UnkCollisionFunc5_no1,
            [0x801C88A0] = SoTN_no1.UnkCollisionFunc4_no1,
            [0x801C8E20] = SoTN_no1.EntityIntenseExplosion_no1,
            [0x801C8F20] = SoTN_no1.InitializeUnkEntity_no1,
            [0x801C8FEC] = SoTN_no1.MakeEntityFromId_no1,
            [0x801C90B4] = SoTN_no1.MakeExplosions_no1,
            [0x801C916C] = SoTN_no1.EntityBigRedFireball_no1,
            [0x801C9344] = SoTN_no1.UnkRecursivePrimFunc1_no1,
            [0x801C9924] = SoTN_no1.UnkRecursivePrimFunc2_no1,
            [0x801CA024] = SoTN_no1.ClutLerp_no1,
            [0x801CA21C] = SoTN_no1.PlaySfxPositional_no1,
            [0x801CA314] = SoTN_no1.AxeKnightUnkFunc1_no1,
            [0x801CA51C] = SoTN_no1.func_us_801CA51C_no1,
            [0x801CAD20] = SoTN_no1.func_us_801CAD20_no1,
            [0x801CAE04] = SoTN_no1.EntityAxeKnightBlue_no1,
            [0x801CB848] = SoTN_no1.EntityAxeKnightRotateAxe_no1,
#if false // Left out of the build (see README): needs EntityAxeKnightThrowingAxe_no1, which nothing defines
            [0x801CB8A0] = SoTN_no1.EntityAxeKnightThrowingAxe_no1,
#endif
#if false // Left out of the build (see README): needs func_us_801CBA30_no1, which nothing defines
            [0x801CBA30] = SoTN_no1.func_us_801CBA30_no1,
#endif
            [0x801CBB24] = SoTN_no1.StageNamePopupDissolver_no1,
            [0x801CBCF4] = SoTN_no1.EntityStageNamePopup_no1,
            [0x801CC978] = SoTN_no1.EntitySoulStealOrb_no1,
            [0x801CCD0C] = SoTN_no1.EntityEnemyBlood_no1,
            [0x801CD1BC] = SoTN_no1.EntityRoomForeground_no1,
            [0x801CD2A8] = SoTN_no1.BottomCornerText_no1,
            [0x801CD5D8] = SoTN_no1.SkeletonAttackCheck_no1,
            [0x801CD670] = SoTN_no1.EntitySkeleton_no1,
            [0x801CD980] = SoTN_no1.func_801CD980,
            [0x801CD9B0] = SoTN_no1.func_801CD9B0_no1,
            [0x801CD9F0] = SoTN_no1.func_801CD9F0,
            [0x801CDB20] = SoTN_no1.func_801CDB20,
            [0x801CDB40] = SoTN_no1.EntitySkeletonPieces_no1,
            [0x801CDC20] = SoTN_no1.EntitySkeletonThrownBone_no1,
            [0x801CDD24] = SoTN_no1.UnusedSkeletonEntity_no1,
            [0x801CDDD8] = SoTN_no1.func_us_801CDDD8_no1,
            [0x801CDE20] = SoTN_no1.EntityWereskeleton_no1,
            [0x801CE958] = SoTN_no1.func_us_801CE958_no1,
            [0x801CEA2C] = SoTN_no1.func_us_801CEA2C_no1,
            [0x801CEB28] = SoTN_no1.EntityBoneMusket_no1,
            [0x801CF298] = SoTN_no1.func_us_801CF298_no1,
            [0x801CF57C] = SoTN_no1.func_us_801CF57C_no1,
            [0x801CF850] = SoTN_no1.EntitySwordLord_no1,
            [0x801D04B8] = SoTN_no1.EntitySwordLordAttack_no1,
            [0x801D0598] = SoTN_no1.EntityBoneArcher_no1,
#if false // Left out of the build (see README): needs EntityBoneArcherArrow_no1, which nothing defines
            [0x801D0F0C] = SoTN_no1.EntityBoneArcherArrow_no1,
#endif
#if false // Left out of the build (see README): needs func_us_801D1184_no1, which nothing defines
            [0x801D1184] = SoTN_no1.func_us_801D1184_no1,
#endif
            [0x801D1388] = SoTN_no1.func_us_801D1388_no1,
            [0x801D18BC] = SoTN_no1.EntityArmorLordFireWave_no1,
            [0x801D1A94] = SoTN_no1.EntityArmorLordUnused_no1,
            [0x801D1A9C] = SoTN_no1.func_us_801D1A9C_no1,
            [0x801D1DAC] = SoTN_no1.func_us_801D1DAC_no1,
            [0x801D2D00] = SoTN_no1.EntityArmorLord_no1,
            [0x801D348C] = SoTN_no1.func_us_801D348C_no1,
            [0x801D3700] = SoTN_no1.func_us_801D3700_no1,
            [0x801D37A4] = SoTN_no1.func_us_801D37A4_no1,
            [0x801D38E4] = SoTN_no1.func_us_801D38E4_no1,
            [0x801D3918] = SoTN_no1.func_us_801D3918_no1,
            [0x801D3A74] = SoTN_no1.EntitySpearGuard_no1,
            [0x801D42EC] = SoTN_no1.EntitySpearGuardBlock_no1,
            [0x801D4400] = SoTN_no1.EntityThrownSpear_no1,
            [0x801D4558] = SoTN_no1.func_us_801D4558,
            [0x801D4950] = SoTN_no1.func_us_801D4950,
            [0x801D49E4] = SoTN_no1.EntitySkeletonApe_no1,
            [0x801D4F18] = SoTN_no1.EntitySkeletonApePunch_no1,
            [0x801D5008] = SoTN_no1.SkeletonApeBarrelHelper_no1,
            [0x801D5040] = SoTN_no1.EntitySkeletonApeBarrel_no1,
            [0x801D544C] = SoTN_no1.EntityThrownBarrel_no1,
            [0x801D563C] = SoTN_no1.EntityMedusaHeadSpawner_no1,
            [0x801D5808] = SoTN_no1.EntityMedusaHeadYellow_no1,
            [0x801D582C] = SoTN_no1.EntityMedusaHeadBlue_no1,
            [0x801D5A10] = SoTN_no1.EntityMistDoor_no1,
            [0x801D5AF8] = SoTN_no1.UnkPrimHelper_no1,
            [0x801D5EE0] = SoTN_no1.UpdateAnimation_no1,
            [0x801D6030] = SoTN_no1.FindFirstUnkPrim_no1,
            [0x801D6060] = SoTN_no1.FindFirstUnkPrim2_no1,
            [0x801D60DC] = SoTN_no1.PrimToggleVisibility_no1,
            [0x801D6164] = SoTN_no1.PrimResetNext_no1,
            [0x801D6244] = SoTN_no1.UnkPolyFunc2_no1,
            [0x801D6298] = SoTN_no1.UnkPolyFunc0_no1,
            [0x801D62C4] = SoTN_no1.PrimDecreaseBrightness_no1,
        };
    }
}
