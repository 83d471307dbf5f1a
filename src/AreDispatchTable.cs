using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    // -------- ARE Table --------
    public sealed class AreDispatchTable : IOverlay {
        /// <summary>
        /// Short area name; the routine names below use the same "are" tag as a prefix or suffix.
        /// </summary>
        public string Name => "are";
        /// <summary>
        /// Counted in disc sectors, not bytes. Base, Size and the addresses below describe the
        /// image at this sector, so they must change together with it.
        /// </summary>
        public int LbaStart => 30208;  // sector where ARE's binary image begins
        /// <summary>
        /// Address the image is loaded at. Every key in Functions is an absolute address in this
        /// range, so moving Base without rebasing all of them breaks the mapping.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Length in bytes of the area's image, so it spans 0x80180000 up to 0x80180000 + 0x5617C =
        /// 0x801D617C. The highest key, 0x801D5460, lies below that end, and the lowest,
        /// 0x801B5910, is 0x35910 above Base. Shrinking Size below 0x5F464 (0x801D5460 - Base)
        /// would leave the last entry outside the range this type reports.
        /// </summary>
        public uint Size => 0x5617Cu;

        /// <summary>
        /// Keys are the exact entry addresses of the translated routines. Dictionary lookup has no
        /// ranges, so an address inside a routine, even one instruction past its start, finds
        /// nothing. MIPS instructions are 4 bytes wide, so every key is a multiple of 4. Some
        /// entries are very close together: 0x801CB938 and 0x801CB940 are 8 bytes apart, and
        /// 0x801D1308 and 0x801D130C only 4. A key nudged by one instruction can therefore land on
        /// a neighbouring routine's address. The collection initializer calls Add for each pair, so
        /// a duplicate address throws ArgumentException when the table is constructed rather than
        /// replacing the earlier entry. Order here does not affect lookup; keeping the list
        /// ascending makes gaps and near-collisions easy to spot.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>> {
            { 0x801B5910, SoTN_are.ARE_EntityBackgroundBlock },
            { 0x801B59D8, SoTN_are.ARE_EntityLockCamera },
            { 0x801B5B94, SoTN_are.ARE_EntityBreakable },
            { 0x801B5F70, SoTN_are.ARE_EntityBreakableDebris },
            { 0x801B628C, SoTN_are.EntityBossTorch_are },
            { 0x801B6420, SoTN_are.EntityBossDoors_are },
            { 0x801B68B4, SoTN_are.DoorCascadePhysics_are },
            { 0x801B6A14, SoTN_are.EntityCavernDoorSwitch},
            { 0x801B6DF0, SoTN_are.EntityCavernDoor_are},
            { 0x801B7184, SoTN_are.EntityElevator_are },
            { 0x801B7998, SoTN_are.EntityElevatorGates },
#if false // Left out of the build (see README): needs EntityElevatorSwitch, which nothing defines
            { 0x801B7B40, SoTN_are.EntityElevatorSwitch },
#endif
#if false // Left out of the build (see README): needs EntityFountainWater_are, which nothing defines
            { 0x801B7C7C, SoTN_are.EntityFountainWater_are },
#endif
#if false // Left out of the build (see README): needs EntityBreakableCeilingSecret, which nothing defines
            { 0x801B7E7C, SoTN_are.EntityBreakableCeilingSecret },
#endif
#if false // Left out of the build (see README): needs EntityBackgroundDoorRubble_are, which nothing defines
            { 0x801B80C0, SoTN_are.EntityBackgroundDoorRubble_are },
#endif
#if false // Left out of the build (see README): needs CreateExplosionPuff_are, which nothing defines
            { 0x801B8278, SoTN_are.CreateExplosionPuff_are },
#endif
            { 0x801B8338, SoTN_are.EntityExplosionPuffOpaque_are },
            { 0x801B86D4, SoTN_are.Random_are },
            { 0x801B8704, SoTN_are.Update_are },
            { 0x801B8A00, SoTN_are.UpdateStageEntities_are },
            { 0x801B8B08, SoTN_are.HitDetection_are },
            { 0x801B9C20, SoTN_are.EntityDamageDisplay_are },
            { 0x801BA2C4, SoTN_are.CreateEntityFromLayout_are },
            { 0x801BA388, SoTN_are.CreateEntityWhenInVerticalRange_are },
            { 0x801BA4A0, SoTN_are.CreateEntityWhenInHorizontalRange_are },
            { 0x801BA5B8, SoTN_are.FindFirstEntityToTheRight_are },
            { 0x801BA604, SoTN_are.FindFirstEntityToTheLeft_are },
            { 0x801BA65C, SoTN_are.CreateEntitiesToTheRight_are },
            { 0x801BA758, SoTN_are.CreateEntitiesToTheLeft_are },
            { 0x801BA86C, SoTN_are.FindFirstEntityAbove_are },
            { 0x801BA8B8, SoTN_are.FindFirstEntityBelow_are },
            { 0x801BA910, SoTN_are.CreateEntitiesAbove_are },
            { 0x801BAA0C, SoTN_are.CreateEntitiesBelow_are },
            { 0x801BAB20, SoTN_are.InitRoomEntities_are },
            { 0x801BAC98, SoTN_are.UpdateRoomPosition_are },
            { 0x801BAD4C, SoTN_are.CreateEntityFromCurrentEntity_are },
            { 0x801BADC0, SoTN_are.CreateEntityFromEntity_are },
            { 0x801BAE3C, SoTN_are.EntityIsNearPlayer_are },
            { 0x801BAEB4, SoTN_are.ARE_EntityRedDoor },
            { 0x801BBAEC, SoTN_are.DestroyEntity_are },
            { 0x801BBB58, SoTN_are.DestroyEntitiesFromIndex_are },
            { 0x801BBBD4, SoTN_are.PreventEntityFromRespawning_are },
            { 0x801BBC1C, SoTN_are.AnimateEntity_are },
            { 0x801BBCD4, SoTN_are.UnkAnimFunc_are },
            { 0x801BBDEC, SoTN_are.GetDistanceToPlayerX_are },
            { 0x801BBE28, SoTN_are.GetDistanceToPlayerY_are },
            { 0x801BBE5C, SoTN_are.GetSideToPlayer_are },
            { 0x801BBEA0, SoTN_are.MoveEntity_are },
            { 0x801BBED0, SoTN_are.FallEntity_are },
            { 0x801BBEFC, SoTN_are.UnkCollisionFunc3_are },
            { 0x801BC174, SoTN_are.UnkCollisionFunc2_are },
            { 0x801BC35C, SoTN_are.AllocEntity_are },
            { 0x801BC3BC, SoTN_are.GetSineScaled_are },
            { 0x801BC3E8, SoTN_are.GetSine_are },
            { 0x801BC404, SoTN_are.SetEntityVelocityFromAngle_are },
            { 0x801BC470, SoTN_are.Ratan2Shifted_are },
            { 0x801BC4A8, SoTN_are.GetAngleBetweenEntitiesShifted_are },
            { 0x801BC4F0, SoTN_are.GetAnglePointToEntityShifted_are },
            { 0x801BC538, SoTN_are.AdjustValueWithinThreshold_are },
            { 0x801BC590, SoTN_are.UnkEntityFunc0_are },
            { 0x801BC61C, SoTN_are.Ratan2_are },
            { 0x801BC64C, SoTN_are.GetAngleBetweenEntities_are },
            { 0x801BC684, SoTN_are.GetAnglePointToEntity_are },
            { 0x801BC6CC, SoTN_are.GetNormalizedAngle_are },
            { 0x801BC72C, SoTN_are.SetStep_are },
            { 0x801BC74C, SoTN_are.SetSubStep_are },
            { 0x801BC768, SoTN_are.EntityExplosionSpawn_are },
            { 0x801BC7FC, SoTN_are.InitializeEntity_are },
            { 0x801BC8F8, SoTN_are.EntityDummy_are },
            { 0x801BC920, SoTN_are.UnkCollisionFunc_are },
            { 0x801BCA48, SoTN_are.CheckFieldCollision_are },
            { 0x801BCBA0, SoTN_are.GetPlayerCollisionWith_are },
            { 0x801BCEE4, SoTN_are.ReplaceBreakableWithItemDrop_are },
            { 0x801BCF9C, SoTN_are.PrizeDropFall_are },
            { 0x801BD020, SoTN_are.PrizeDropFall2_are },
            { 0x801BD17C, SoTN_are.CollectHeart_are },
            { 0x801BD1FC, SoTN_are.CollectGold_are },
            { 0x801BD2D8, SoTN_are.CollectSubweapon_are },
            { 0x801BD3F0, SoTN_are.CollectHeartVessel_are },
            { 0x801BD494, SoTN_are.CollectLifeVessel_are },
            { 0x801BD4E4, SoTN_are.CollectDummy_are },
            { 0x801BD50C, SoTN_are.EntityPrizeDrop_are },
            { 0x801BDD80, SoTN_are.EntityExplosion_are },
            { 0x801BDE7C, SoTN_are.BlinkItem_are },
            { 0x801BDF20, SoTN_are.EntityEquipItemDrop_are },
            { 0x801BE508, SoTN_are.BlitChar_are },
            { 0x801BE7B8, SoTN_are.EntityRelicOrb_are },
            { 0x801BF288, SoTN_are.EntityHeartDrop_are },
            { 0x801BF3B0, SoTN_are.EntityMessageBox_are },
            { 0x801BF90C, SoTN_are.CheckColliderOffsets_are },
            { 0x801BF9FC, SoTN_are.EntityUnkId13_are },
            { 0x801BFB0C, SoTN_are.EntityExplosionVariantsSpawner_are },
            { 0x801BFC3C, SoTN_are.EntityGreyPuffSpawner_are },
            { 0x801BFD24, SoTN_are.EntityExplosionVariants_are },
            { 0x801BFE14, SoTN_are.EntityGreyPuff_are },
            { 0x801BFF08, SoTN_are.EntityOlroxDrool_are },
            { 0x801C0138, SoTN_are.UnkCollisionFunc5_are },
            { 0x801C0234, SoTN_are.UnkCollisionFunc4_are },
            { 0x801C07B4, SoTN_are.EntityIntenseExplosion_are },
            { 0x801C08B4, SoTN_are.InitializeUnkEntity_are },
            { 0x801C0980, SoTN_are.MakeEntityFromId_are },
            { 0x801C0A48, SoTN_are.MakeExplosions_are },
            { 0x801C0B00, SoTN_are.EntityBigRedFireball_are },
            { 0x801C0CD8, SoTN_are.UnkRecursivePrimFunc1_are },
            { 0x801C12B8, SoTN_are.UnkRecursivePrimFunc2_are },
            { 0x801C1408, SoTN_are.func_801C1408_are },
            { 0x801C19B8, SoTN_are.ClutLerp_are },
            { 0x801C1BB0, SoTN_are.PlaySfxPositional_are },
            { 0x801C1CA8, SoTN_are.StageNamePopupDissolver_are },
            { 0x801C1E78, SoTN_are.EntityStageNamePopup_are },
#if false // Left out of the build (see README): needs EntitySoulStealOrb_are, which nothing defines
            { 0x801C2AFC, SoTN_are.EntitySoulStealOrb_are },
#endif
#if false // Left out of the build (see README): needs EntityEnemyBlood_are, which nothing defines
            { 0x801C2E90, SoTN_are.EntityEnemyBlood_are },
#endif
#if false // Left out of the build (see README): needs EntityRoomForeground_are, which nothing defines
            { 0x801C3340, SoTN_are.EntityRoomForeground_are },
#endif
            { 0x801C342C, SoTN_are.BottomCornerText_are },
            { 0x801C375C, SoTN_are.CheckPlayerApproaching },
            { 0x801C3844, SoTN_are.EntityBladeMaster },
            { 0x801C41EC, SoTN_are.EntityBladeMasterAttackHitbox },
            { 0x801C4300, SoTN_are.EntityBladeMasterDeathParts },
            { 0x801C45B0, SoTN_are.EntityBladeMasterDeathExplosion },
            { 0x801C4648, SoTN_are.CheckSurroundings },
            { 0x801C4720, SoTN_are.SpawnDustParticles_are_801C4720 },
            { 0x801C47E4, SoTN_are.EntityBladeSoldier },
            { 0x801C4DE4, SoTN_are.EntityBladeSoldierDeathParts },
            { 0x801C4EDC, SoTN_are.EntityBladeSoldierAttackHitbox },
            { 0x801C4FD4, SoTN_are.EntityBoneMusket_are },
            { 0x801C5744, SoTN_are.func_us_801CF298_are },
            { 0x801C5A28, SoTN_are.EntityOwl_are },
            { 0x801C6928, SoTN_are.OwlKnightDeathAnim_are },
            { 0x801C6CF0, SoTN_are.EntityOwlKnight_are },
            { 0x801C7F50, SoTN_are.EntityOwlKnightSword_are },
            { 0x801C8030, SoTN_are.EntityOwlTarget_are },
            { 0x801C8068, SoTN_are.EntityValhallaKnight_are },
            { 0x801C886C, SoTN_are.func_us_801C8954_are },
            { 0x801C89C4, SoTN_are.func_us_801C8AAC_are },
            { 0x801C8B90, SoTN_are.AxeKnightUnkFunc1_are },
            { 0x801C8D98, SoTN_are.func_us_801CA51C_are },
            { 0x801C959C, SoTN_are.func_us_801CAD20_are },
            { 0x801C9680, SoTN_are.EntityAxeKnightBlue_are },
            { 0x801CA0C4, SoTN_are.EntityAxeKnightRotateAxe_are },
            { 0x801CA11C, SoTN_are.EntityAxeKnightThrowingAxe_are },
            { 0x801CA2AC, SoTN_are.func_us_801CBA30_are },
            { 0x801CA3A0, SoTN_are.func_us_801D1184_are },
            { 0x801CA5A4, SoTN_are.func_us_801D1388_are },
            { 0x801CAAD8, SoTN_are.EntityArmorLordFireWave_are },
            { 0x801CACB0, SoTN_are.EntityArmorLordUnused_are },
            { 0x801CACB8, SoTN_are.func_us_801D1A9C_are },
            { 0x801CAFC8, SoTN_are.func_us_801D1DAC_are },
            { 0x801CB0CC, SoTN_are.func_801CB0CC },
            { 0x801CB938, SoTN_are.func_801CB938 },
            { 0x801CB940, SoTN_are.func_801CB940 },
            { 0x801CBF1C, SoTN_are.EntityArmorLord_are },
            { 0x801CC660, SoTN_are.func_us_801D348C_are },
            { 0x801CC8D4, SoTN_are.func_us_801D3700_are },
            { 0x801CC978, SoTN_are.HuntingGirlDrawAttack_are },
            { 0x801CCCEC, SoTN_are.HuntingGirlDrawSpirit_are },
            { 0x801CCF54, SoTN_are.HuntingGirlTransitionToStep_are },
            { 0x801CCF88, SoTN_are.EntityHuntingGirl_are },
            { 0x801CD660, SoTN_are.func_801CD660 },
            { 0x801CD6A0, SoTN_are.func_801CD6A0 },
            { 0x801CD918, SoTN_are.func_801CD918 },
            { 0x801CDA50, SoTN_are.func_801CDA50 },
            { 0x801CDBD0, SoTN_are.func_801CDBD0 },
            { 0x801CDBF8, SoTN_are.EntityHuntingGirlAttack_are },
            { 0x801CDCC0, SoTN_are.ParanthropusSetStep },
            { 0x801CDCF4, SoTN_are.EntityParanthropus },
            { 0x801CEB00, SoTN_are.EntityParanthropusThrownBone },
            { 0x801CEBC8, SoTN_are.EntityParanthropusBoneHitbox },
            { 0x801CECAC, SoTN_are.EntityParanthropusSkull },
            { 0x801CEDE8, SoTN_are.EntityFleaArmor_are },
            { 0x801CF48C, SoTN_are.EntityFleaArmorAttackHitbox_are },
            { 0x801CF590, SoTN_are.CheckFieldCollisionY_are },
            { 0x801CF698, SoTN_are.UpdateFacingDirection_are },
            { 0x801CF6CC, SoTN_are.EntityFleaMan_are },
            { 0x801CF9F4, SoTN_are.BoneScimitarAttackCheck_are },
            { 0x801CFAD0, SoTN_are.EntityBoneScimitar_are },
            { 0x801D0180, SoTN_are.EntityBoneScimitarParts_are },
            { 0x801D0288, SoTN_are.func_801CD78C_are },
            { 0x801D0338, SoTN_are.func_us_801D2424_are },
            { 0x801D05E0, SoTN_are.func_us_801D26CC_are },
            { 0x801D0660, SoTN_are.func_us_801D274C_are },
            { 0x801D06D8, SoTN_are.func_us_801D27C4_are },
            { 0x801D090C, SoTN_are.StepTowards_are },
            { 0x801D0978, SoTN_are.EntityPlateLord_are },
            { 0x801D1234, SoTN_are.func_801D1234 },
            { 0x801D1308, SoTN_are.func_801D1308 },
            { 0x801D130C, SoTN_are.func_801D130C },
            { 0x801D2138, SoTN_are.func_801D2138 },
            { 0x801D2208, SoTN_are.func_801D2208 },
            { 0x801D2238, SoTN_are.func_us_801D4324_are },
            { 0x801D23B4, SoTN_are.func_us_801D44A0_are },
            { 0x801D29B8, SoTN_are.func_us_801D4AA4_are },
            { 0x801D2BC0, SoTN_are.func_us_801D4CAC_are },
            { 0x801D2D44, SoTN_are.func_us_801D4E30_are },
            { 0x801D2DA8, SoTN_are.func_us_801D4E94_are },
            { 0x801D2EE0, SoTN_are.func_us_801D4FCC_are },
            { 0x801D2F88, SoTN_are.func_us_801D5074_are },
            { 0x801D3100, SoTN_are.func_us_801D51EC_are },
            { 0x801D3164, SoTN_are.func_us_801D5250_are },
            { 0x801D31F4, SoTN_are.func_us_801D52E0_are },
            { 0x801D3298, SoTN_are.func_us_801D5384_are },
            { 0x801D3340, SoTN_are.func_us_801D542C_are },
            { 0x801D3D2C, SoTN_are.func_801D3D2C },
            { 0x801D3D60, SoTN_are.SpawnDustParticles_are_801D3D60 },
            { 0x801D3E24, SoTN_are.func_us_801D12E0_are },
#if false // Left out of the build (see README): needs EntityGraveKeeper_are, which nothing defines
            { 0x801D3FB8, SoTN_are.EntityGraveKeeper_are },
#endif
            { 0x801D4AB4, SoTN_are.EntityGraveKeeperHitbox_are },
            { 0x801D4BAC, SoTN_are.EntityMistDoor_are },
            { 0x801D4C94, SoTN_are.UnkPrimHelper_are },
            { 0x801D507C, SoTN_are.UpdateAnimation_are },
            { 0x801D51CC, SoTN_are.FindFirstUnkPrim_are },
            { 0x801D51FC, SoTN_are.FindFirstUnkPrim2_are },
            { 0x801D5278, SoTN_are.PrimToggleVisibility_are },
            { 0x801D5300, SoTN_are.PrimResetNext_are },
            { 0x801D53E0, SoTN_are.UnkPolyFunc2_are },
            { 0x801D5434, SoTN_are.UnkPolyFunc0_are },
            { 0x801D5460, SoTN_are.PrimDecreaseBrightness_are },
        };
    }
}
