using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

/// <summary>
/// Static lookup table for overlay Nz0.
/// </summary>
public sealed class Nz0DispatchTable : IOverlay {
	/// <summary>
	/// Each property is expression-bodied, so it returns the same constant on every read and keeps
	/// no state.
	/// </summary>
	public string Name => "nz0";
	/// <summary>
	/// This is the overlay's first sector on the disc. It counts sectors, not bytes, and is kept
	/// separate from Base, which counts bytes in memory.
	/// </summary>
	public int LbaStart => 37757;
	/// <summary>
	/// This is the address where the overlay's first byte sits once loaded. It is a uint, so Base +
	/// Size must not pass 0xFFFFFFFF. Here the sum is 0x801CB780, well clear of that limit.
	/// </summary>
	public uint Base => 0x80180000;
	/// <summary>
	/// The overlay spans Base up to but not including Base + Size. For example, 0x80180000 +
	/// 0x4B780 = 0x801CB780, which is 309,120 bytes (0x4B780). Shrinking Size below 0x4A160 would
	/// leave the highest key outside the span.
	/// </summary>
	public uint Size => 0x4B780;
	/// <summary>
	/// Keys are absolute addresses in the overlay's loaded image, not offsets from Base. Every key
	/// here lies between Base and Base + Size: the lowest is 0x801B0958 and the highest is
	/// 0x801CA160, both below 0x801CB780. Only a function's exact entry address is a key, so an
	/// address inside a function body finds nothing. A missing key makes the indexer throw, while
	/// TryGetValue returns false. Entries use indexer assignment, so a repeated address silently
	/// replaces the earlier handler with no error. Because the keys are absolute, changing Base
	/// does not move them and must be matched by rewriting every key.
	/// </summary>
	public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
		[0x801B0958] = SoTN_nz0.NZ0_EntityBackgroundBlock,
		[0x801B0A20] = SoTN_nz0.PlayerIsWithinHitbox_nz0,
		[0x801B0AA4] = SoTN_nz0.NZ0_EntityLockCamera,
		[0x801B0EEC] = SoTN_nz0.EntityBreakableNZ0_nz0,
		[0x801B11C0] = SoTN_nz0.EntityRedEyeBust_nz0,
		[0x801B12E8] = SoTN_nz0.EntityPurpleBrickScrollingBackground_nz0,
		[0x801B14C4] = SoTN_nz0.EntityLeftSecretRoomWall_nz0,
		[0x801B1770] = SoTN_nz0.EntityBottomSecretRoomFloor_nz0,
		[0x801B19A0] = SoTN_nz0.EntitySecretWallDebris_nz0,
		[0x801B1C18] = SoTN_nz0.BoxPuzzleFloorButton,
		[0x801B1E54] = SoTN_nz0.BoxPuzzleSpikes,
		[0x801B20CC] = SoTN_nz0.EntityMovableBox,
		[0x801B23B4] = SoTN_nz0.EntityCannonLever_nz0,
		[0x801B25C4] = SoTN_nz0.EntityCannon_nz0,
		[0x801B2874] = SoTN_nz0.EntityCannonShot_nz0,
		[0x801B2978] = SoTN_nz0.EntityCannonWall_nz0,
		[0x801B2AD8] = SoTN_nz0.EntityBloodSkeleElevButton,
		[0x801B2D08] = SoTN_nz0.EntityElevator2,
		[0x801B2FD8] = SoTN_nz0.EntityFloorButton,
		[0x801B3294] = SoTN_nz0.EntityFloorSpikes,
		[0x801B3534] = SoTN_nz0.EntityTableWithGlobe_nz0,
		[0x801B3648] = SoTN_nz0.EntityLifeMaxTank_nz0,
		[0x801B37C0] = SoTN_nz0.EntityRelicContainer_nz0,
		[0x801B3A50] = SoTN_nz0.EntityBlueFlameTable_nz0,
		[0x801B3B78] = SoTN_nz0.CreateExplosionPuff_nz0,
		[0x801B3C38] = SoTN_nz0.EntityExplosionPuffOpaque_nz0,
		[0x801B3FCC] = SoTN_nz0.EntityBossFightManager,
		[0x801B4518] = SoTN_nz0.EntityBossRoomBlock,
		[0x801B4690] = SoTN_nz0.EntitySlograSpecialCollision,
#if false // Left out of the build (see README): needs EntitySlogra_nz0, which nothing defines
		[0x801B4778] = SoTN_nz0.EntitySlogra_nz0,
#endif
		[0x801B54A8] = SoTN_nz0.EntitySlograSpear_nz0,
		[0x801B5654] = SoTN_nz0.EntitySlograSpearProjectile_nz0,
		[0x801B5778] = SoTN_nz0.EntityGaibon_nz0,
		[0x801B69E8] = SoTN_nz0.EntityGaibonLeg_nz0,
		[0x801B6AB0] = SoTN_nz0.EntitySmallGaibonProjectile_nz0,
		[0x801B6BC0] = SoTN_nz0.EntityLargeGaibonProjectile_nz0,
		[0x801B6DE4] = SoTN_nz0.func_801B6DE4,
		[0x801B7034] = SoTN_nz0.EntityElevator_nz0,
		[0x801B74CC] = SoTN_nz0.CutsceneUnk1_nz0,
		[0x801B7520] = SoTN_nz0.SetCutsceneScript_nz0,
		[0x801B76E4] = SoTN_nz0.CutsceneUnk3_nz0,
		[0x801B7740] = SoTN_nz0.CutsceneUnk4_nz0,
		[0x801B77F8] = SoTN_nz0.DrawCutsceneActorName_nz0,
		[0x801B797C] = SoTN_nz0.SetCutsceneEnd_nz0,
		[0x801B79A8] = SoTN_nz0.CutsceneRun_nz0,
		[0x801B7C54] = SoTN_nz0.ScaleCutsceneAvatar_nz0,
		[0x801B7D58] = SoTN_nz0.NZ0_EntityCutscene,
		[0x801B8E0C] = SoTN_nz0.func_801B8E0C,
		[0x801B8F94] = SoTN_nz0.EntityMariaNZ0,
		[0x801B94D4] = SoTN_nz0.Random_nz0,
		[0x801B9504] = SoTN_nz0.Update_nz0,
		[0x801B9800] = SoTN_nz0.UpdateStageEntities_nz0,
		[0x801B9908] = SoTN_nz0.HitDetection_nz0,
		[0x801BAA20] = SoTN_nz0.EntityDamageDisplay_nz0,
		[0x801BB0C4] = SoTN_nz0.CreateEntityFromLayout_nz0,
		[0x801BB188] = SoTN_nz0.CreateEntityWhenInVerticalRange_nz0,
		[0x801BB2A0] = SoTN_nz0.CreateEntityWhenInHorizontalRange_nz0,
		[0x801BB3B8] = SoTN_nz0.FindFirstEntityToTheRight_nz0,
		[0x801BB404] = SoTN_nz0.FindFirstEntityToTheLeft_nz0,
		[0x801BB45C] = SoTN_nz0.CreateEntitiesToTheRight_nz0,
		[0x801BB558] = SoTN_nz0.CreateEntitiesToTheLeft_nz0,
		[0x801BB66C] = SoTN_nz0.FindFirstEntityAbove_nz0,
		[0x801BB6B8] = SoTN_nz0.FindFirstEntityBelow_nz0,
		[0x801BB710] = SoTN_nz0.CreateEntitiesAbove_nz0,
		[0x801BB80C] = SoTN_nz0.CreateEntitiesBelow_nz0,
		[0x801BB920] = SoTN_nz0.InitRoomEntities_nz0,
		[0x801BBA98] = SoTN_nz0.UpdateRoomPosition_nz0,
		[0x801BBB4C] = SoTN_nz0.CreateEntityFromCurrentEntity_nz0,
		[0x801BBBC0] = SoTN_nz0.CreateEntityFromEntity_nz0,
		[0x801BBC3C] = SoTN_nz0.EntityIsNearPlayer_nz0,
		[0x801BBCB4] = SoTN_nz0.NZ0_EntityRedDoor,
		[0x801BC8EC] = SoTN_nz0.DestroyEntity_nz0,
		[0x801BC958] = SoTN_nz0.DestroyEntitiesFromIndex_nz0,
		[0x801BC9D4] = SoTN_nz0.PreventEntityFromRespawning_nz0,
		[0x801BCA1C] = SoTN_nz0.AnimateEntity_nz0,
		[0x801BCAD4] = SoTN_nz0.UnkAnimFunc_nz0,
		[0x801BCBEC] = SoTN_nz0.GetDistanceToPlayerX_nz0,
		[0x801BCC28] = SoTN_nz0.GetDistanceToPlayerY_nz0,
		[0x801BCC5C] = SoTN_nz0.GetSideToPlayer_nz0,
		[0x801BCCA0] = SoTN_nz0.MoveEntity_nz0,
		[0x801BCCD0] = SoTN_nz0.FallEntity_nz0,
		[0x801BCCFC] = SoTN_nz0.UnkCollisionFunc3_nz0,
		[0x801BCF74] = SoTN_nz0.UnkCollisionFunc2_nz0,
		[0x801BD15C] = SoTN_nz0.AllocEntity_nz0,
		[0x801BD1BC] = SoTN_nz0.GetSineScaled_nz0,
		[0x801BD1E8] = SoTN_nz0.GetSine_nz0,
		[0x801BD204] = SoTN_nz0.SetEntityVelocityFromAngle_nz0,
		[0x801BD270] = SoTN_nz0.Ratan2Shifted_nz0,
		[0x801BD2A8] = SoTN_nz0.GetAngleBetweenEntitiesShifted_nz0,
		[0x801BD2F0] = SoTN_nz0.GetAnglePointToEntityShifted_nz0,
		[0x801BD338] = SoTN_nz0.AdjustValueWithinThreshold_nz0,
		[0x801BD390] = SoTN_nz0.UnkEntityFunc0_nz0,
		[0x801BD41C] = SoTN_nz0.Ratan2_nz0,
		[0x801BD44C] = SoTN_nz0.GetAngleBetweenEntities_nz0,
		[0x801BD484] = SoTN_nz0.GetAnglePointToEntity_nz0,
		[0x801BD4CC] = SoTN_nz0.GetNormalizedAngle_nz0,
		[0x801BD52C] = SoTN_nz0.SetStep_nz0,
		[0x801BD54C] = SoTN_nz0.SetSubStep_nz0,
		[0x801BD568] = SoTN_nz0.EntityExplosionSpawn_nz0,
		[0x801BD5FC] = SoTN_nz0.InitializeEntity_nz0,
		[0x801BD6F8] = SoTN_nz0.EntityDummy_nz0,
		[0x801BD720] = SoTN_nz0.UnkCollisionFunc_nz0,
		[0x801BD848] = SoTN_nz0.CheckFieldCollision_nz0,
		[0x801BD9A0] = SoTN_nz0.GetPlayerCollisionWith_nz0,
		[0x801BDCE4] = SoTN_nz0.ReplaceBreakableWithItemDrop_nz0,
		[0x801BDD9C] = SoTN_nz0.PrizeDropFall_nz0,
		[0x801BDE20] = SoTN_nz0.PrizeDropFall2_nz0,
		[0x801BDF7C] = SoTN_nz0.CollectHeart_nz0,
		[0x801BDFFC] = SoTN_nz0.CollectGold_nz0,
		[0x801BE0D8] = SoTN_nz0.CollectSubweapon_nz0,
		[0x801BE1F0] = SoTN_nz0.CollectHeartVessel_nz0,
		[0x801BE294] = SoTN_nz0.CollectLifeVessel_nz0,
		[0x801BE2E4] = SoTN_nz0.CollectDummy_nz0,
		[0x801BE30C] = SoTN_nz0.EntityPrizeDrop_nz0,
		[0x801BEB80] = SoTN_nz0.EntityExplosion_nz0,
		[0x801BEC7C] = SoTN_nz0.BlinkItem_nz0,
		[0x801BED20] = SoTN_nz0.EntityEquipItemDrop_nz0,
		[0x801BF308] = SoTN_nz0.BlitChar_nz0,
		[0x801BF5B8] = SoTN_nz0.EntityRelicOrb_nz0,
		[0x801C0088] = SoTN_nz0.EntityHeartDrop_nz0,
		[0x801C01B0] = SoTN_nz0.EntityMessageBox_nz0,
		[0x801C070C] = SoTN_nz0.CheckColliderOffsets_nz0,
		[0x801C07FC] = SoTN_nz0.EntityUnkId13_nz0,
		[0x801C090C] = SoTN_nz0.EntityExplosionVariantsSpawner_nz0,
		[0x801C0A3C] = SoTN_nz0.EntityGreyPuffSpawner_nz0,
		[0x801C0B24] = SoTN_nz0.EntityExplosionVariants_nz0,
		[0x801C0C14] = SoTN_nz0.EntityGreyPuff_nz0,
		[0x801C0D08] = SoTN_nz0.EntityOlroxDrool_nz0,
		[0x801C0F38] = SoTN_nz0.UnkCollisionFunc5_nz0,
		[0x801C1034] = SoTN_nz0.UnkCollisionFunc4_nz0,
		[0x801C1408] = SoTN_nz0.func_801C1408_nz0,
		[0x801C15B4] = SoTN_nz0.EntityIntenseExplosion_nz0,
		[0x801C16B4] = SoTN_nz0.InitializeUnkEntity_nz0,
		[0x801C1780] = SoTN_nz0.MakeEntityFromId_nz0,
		[0x801C1848] = SoTN_nz0.MakeExplosions_nz0,
		[0x801C1900] = SoTN_nz0.EntityBigRedFireball_nz0,
		[0x801C1AD8] = SoTN_nz0.UnkRecursivePrimFunc1_nz0,
		[0x801C20B8] = SoTN_nz0.UnkRecursivePrimFunc2_nz0,
		[0x801C27B8] = SoTN_nz0.ClutLerp_nz0,
		[0x801C29B0] = SoTN_nz0.PlaySfxPositional_nz0,
		[0x801C2AA8] = SoTN_nz0.EntitySoulStealOrb_nz0,
		[0x801C2E3C] = SoTN_nz0.EntityEnemyBlood_nz0,
		[0x801C32EC] = SoTN_nz0.EntityRoomForeground_nz0,
		[0x801C33D8] = SoTN_nz0.BottomCornerText_nz0,
		[0x801C3708] = SoTN_nz0.BoneScimitarAttackCheck_nz0,
		[0x801C37E4] = SoTN_nz0.EntityBoneScimitar_nz0,
		[0x801C3E94] = SoTN_nz0.EntityBoneScimitarParts_nz0,
		[0x801C3F9C] = SoTN_nz0.AxeKnightUnkFunc1_nz0,
		[0x801C4198] = SoTN_nz0.func_801C4198_nz0,
		[0x801C4550] = SoTN_nz0.func_801C4550_nz0,
		[0x801C45BC] = SoTN_nz0.EntityAxeKnight_nz0,
		[0x801C4CC0] = SoTN_nz0.EntityAxeKnightRotateAxe_nz0,
#if false // Left out of the build (see README): needs EntityAxeKnightThrowingAxe_nz0, which nothing defines
		[0x801C4D18] = SoTN_nz0.EntityAxeKnightThrowingAxe_nz0,
#endif
#if false // Left out of the build (see README): needs EntityBloodSplatter_nz0, which nothing defines
		[0x801C4EAC] = SoTN_nz0.EntityBloodSplatter_nz0,
#endif
		[0x801C53AC] = SoTN_nz0.func_801C53AC_nz0,
		[0x801C5568] = SoTN_nz0.EntityBloodyZombie_nz0,
		[0x801C5D08] = SoTN_nz0.func_801C5D08,
		[0x801C5D20] = SoTN_nz0.EntityBloodDrips_nz0,
		[0x801C5F2C] = SoTN_nz0.SkeletonAttackCheck_nz0,
		[0x801C5FC4] = SoTN_nz0.EntitySkeleton_nz0,
		[0x801C6494] = SoTN_nz0.EntitySkeletonPieces_nz0,
#if false // Left out of the build (see README): needs EntitySkeletonThrownBone_nz0, which nothing defines
		[0x801C6574] = SoTN_nz0.EntitySkeletonThrownBone_nz0,
#endif
#if false // Left out of the build (see README): needs UnusedSkeletonEntity_nz0, which nothing defines
		[0x801C6678] = SoTN_nz0.UnusedSkeletonEntity_nz0,
#endif
#if false // Left out of the build (see README): needs EntitySpittleBone, which nothing defines
		[0x801C672C] = SoTN_nz0.EntitySpittleBone,
#endif
#if false // Left out of the build (see README): needs EntityRotateSpittlebone, which nothing defines
		[0x801C6B24] = SoTN_nz0.EntityRotateSpittlebone,
#endif
		[0x801C6C6C] = SoTN_nz0.EntitySpittleBoneSpit,
		[0x801C7048] = SoTN_nz0.EntitySubWeaponContainer,
		[0x801C7538] = SoTN_nz0.EntitySubWpnContGlass,
		[0x801C7654] = SoTN_nz0.func_801C7654,
		[0x801C77B8] = SoTN_nz0.func_801C77B8,
		[0x801C7884] = SoTN_nz0.func_801C7884,
		[0x801C7958] = SoTN_nz0.EntityBloodSkeleton_nz0,
		[0x801C7CF0] = SoTN_nz0.SealedDoorIsNearPlayer_nz0,
		[0x801C7D68] = SoTN_nz0.EntitySealedDoor_nz0,
		[0x801C8ADC] = SoTN_nz0.StageNamePopupDissolver_nz0,
		[0x801C8CAC] = SoTN_nz0.EntityStageNamePopup_nz0,
		[0x801C9930] = SoTN_nz0.UnkPrimHelper_nz0,
		[0x801C9D18] = SoTN_nz0.UpdateAnimation_nz0,
		[0x801C9E68] = SoTN_nz0.FindFirstUnkPrim_nz0,
		[0x801C9E98] = SoTN_nz0.FindFirstUnkPrim2_nz0,
		[0x801C9F14] = SoTN_nz0.PrimToggleVisibility_nz0,
		[0x801C9F9C] = SoTN_nz0.PrimResetNext_nz0,
		[0x801CA07C] = SoTN_nz0.UnkPolyFunc2_nz0,
		[0x801CA0D0] = SoTN_nz0.UnkPolyFunc0_nz0,
		[0x801CA0FC] = SoTN_nz0.PrimDecreaseBrightness_nz0,
		[0x801CA160] = SoTN_nz0.EntityLifeUpSpawn_nz0
	};
}
