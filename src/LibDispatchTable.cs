namespace Recompiled;

using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using LibHandles = SoTN_lib;

/// <summary>
/// Describes one loadable module. The runtime gets its disc location, its memory range and the
/// native routines that stand in for its original code. All members are fixed values, so one
/// instance serves as well as any other. Sealed, so the address map cannot be widened or altered
/// through inheritance.
/// </summary>
public sealed class LibDispatchTable : IOverlay
{
    /// <summary>
    /// Short identifier for this module. Keep it unique among the registered modules if anything
    /// looks modules up by name.
    /// </summary>
    public string Name => "lib";
    /// <summary>
    /// Logical block address of the first disc sector holding this module, used to find where its
    /// image starts on the disc. It must agree with the disc being run. A wrong value loads other
    /// bytes into the range that Base and Size describe.
    /// </summary>
    public int LbaStart => 31935;
    /// <summary>
    /// Address where the module's code and data start in the emulated memory. The original
    /// addresses in Functions assume the module sits here. If this changes, every key has to move
    /// by the same amount, or calls will miss their handlers.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Length of the module in bytes. Base plus Size gives the exclusive end address: 0x80180000 +
    /// 0x000552CC = 0x801D52CC, which is 348,876 bytes. Every key in Functions must fall in the
    /// range from Base up to, but not including, that end. The lowest key, 0x801ADED0, and the
    /// highest, 0x801D38A8, are both inside it. If Size shrinks below an existing key, that entry
    /// points outside the module.
    /// </summary>
    public uint Size => 0x000552CC;

    /// <summary>
    /// Keys are original entry addresses and must match the called address exactly, because the
    /// dictionary does not look up ranges. A call into the middle of a routine, or to an address
    /// not listed here, finds no handler in this table. The entries use index initializers, so each
    /// one is an indexer set rather than an Add. A repeated key would silently replace the earlier
    /// handler instead of throwing when the table is built. Check for duplicates when adding
    /// addresses. The order of the entries has no effect on lookup. They are kept in ascending
    /// address order so gaps and neighbours are easy to spot. Handler names do not take part in
    /// dispatch; only the key decides which routine runs. Each handler receives the CPU register
    /// context and the memory interface, and it must leave both in the state the original routine
    /// would have. The dictionary is built once, when the instance is constructed, and is exposed
    /// only through the read-only interface.
    /// </summary>
    public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, System.Action<CpuContext, IMemory>>
        {
            [0x801ADED0] = LibHandles.LIB_EntityBackgroundBlock,
            [0x801ADF98] = LibHandles.PlayerIsWithinHitbox_lib,
            [0x801AE01C] = LibHandles.LIB_EntityLockCamera,
            [0x801AE4BC] = LibHandles.LIB_EntityBreakable,
            [0x801AE7AC] = LibHandles.EntityBreakableHelper,
            [0x801AE84C] = LibHandles.LIB_EntityBreakableDebris,
            [0x801AE8E8] = LibHandles.func_us_801AE8E8,
            [0x801AF280] = LibHandles.EntityBackgroundBookcase,
            [0x801AF538] = LibHandles.EntityBackgroundFurniture,
            [0x801AF7B8] = LibHandles.EntityBackgroundShadow,
            [0x801AFA80] = LibHandles.func_us_801AFA80,
            [0x801AFE0C] = LibHandles.func_us_801AFE0C,
            [0x801B037C] = LibHandles.EntityLibrarianChair,
            [0x801B0C40] = LibHandles.func_us_801B0C40,
            [0x801B0FBC] = LibHandles.func_us_801B0FBC,
            [0x801B1064] = LibHandles.func_us_801B1064,
            [0x801B11A0] = LibHandles.func_us_801B11A0,
            [0x801B1200] = LibHandles.func_us_801B1200,
            [0x801B12D0] = LibHandles.func_us_801B12D0,
            [0x801B15C0] = LibHandles.func_us_801B15C0,
            [0x801B245C] = LibHandles.func_us_801B245C,
            [0x801B29C4] = LibHandles.func_us_801B29C4,
            [0x801B2BE4] = LibHandles.func_us_801B2BE4,
            [0x801B3EC8] = LibHandles.func_us_801B3EC8,
            [0x801B3FB4] = LibHandles.func_us_801B3FB4,
            [0x801B4010] = LibHandles.func_us_801B4010,
            [0x801B4080] = LibHandles.func_us_801B4080,
            [0x801B40F0] = LibHandles.func_us_801B40F0,
            [0x801B4194] = LibHandles.func_us_801B4194,
            [0x801B420C] = LibHandles.func_us_801B420C,
            [0x801B4830] = LibHandles.func_us_801B4830,
            [0x801B4ED4] = LibHandles.func_us_801B4ED4,
            [0x801B5068] = LibHandles.func_us_801B5068,
            [0x801B56E4] = LibHandles.func_us_801B56E4,
            [0x801B5F18] = LibHandles.func_us_801B5F18,
            [0x801B5F84] = LibHandles.func_us_801B5F84,
            [0x801B60C8] = LibHandles.func_us_801B60C8,
            [0x801B6124] = LibHandles.func_us_801B6124,
            [0x801B6324] = LibHandles.func_us_801B6324,
            [0x801B6E20] = LibHandles.func_us_801B6E20,
            [0x801B6F30] = LibHandles.func_us_801B6F30,
            [0x801B7C94] = LibHandles.func_us_801B7C94,
            [0x801B7D10] = LibHandles.func_us_801B7D10,
            [0x801B7DF8] = LibHandles.func_us_801B7DF8,
            [0x801B8234] = LibHandles.func_us_801B8234,
            [0x801B8958] = LibHandles.func_us_801B8958,
            [0x801B8A00] = LibHandles.func_us_801B8A00,
            [0x801B95EC] = LibHandles.CutsceneUnk1_lib,
            [0x801B9640] = LibHandles.SetCutsceneScript_lib,
            [0x801B9804] = LibHandles.CutsceneUnk3_lib,
            [0x801B9860] = LibHandles.CutsceneUnk4_lib,
            [0x801B9918] = LibHandles.DrawCutsceneActorName_lib,
            [0x801B9A9C] = LibHandles.SetCutsceneEnd_lib,
            [0x801B9AC8] = LibHandles.CutsceneRun_lib,
            [0x801B9D74] = LibHandles.CutsceneSkip_lib,
            [0x801B9E54] = LibHandles.ScaleCutsceneAvatar_lib,
            [0x801B9F58] = LibHandles.LIB_EntityCutscene,
            [0x801BAF60] = LibHandles.EntityCandleTable,
            [0x801BB200] = LibHandles.func_us_801BB200,
            [0x801BB53C] = LibHandles.func_us_801BB53C,
            [0x801BB8DC] = LibHandles.func_us_801BB8DC,
            [0x801BBAB4] = LibHandles.func_us_801BBAB4,
            [0x801BBEB0] = LibHandles.EntityLesserDemonSpit_lib,
#if false // Left out of the build (see README): needs func_us_801BC28C, which nothing defines
            [0x801BC28C] = LibHandles.func_us_801BC28C,
#endif
#if false // Left out of the build (see README): needs func_us_801BC57C, which nothing defines
            [0x801BC57C] = LibHandles.func_us_801BC57C,
#endif
#if false // Left out of the build (see README): needs func_us_801BC814, which nothing defines
            [0x801BC814] = LibHandles.func_us_801BC814,
#endif
#if false // Left out of the build (see README): needs func_us_801BCC10, itself left out
            [0x801BCC10] = LibHandles.func_us_801BCC10,
#endif
            [0x801BCFD4] = LibHandles.func_us_801BCFD4,
            [0x801BD268] = LibHandles.func_us_801BD268,
            [0x801BDA34] = LibHandles.func_us_801BDA34,
#if false // Left out of the build (see README): needs EntityLesserDemon_lib, itself left out
            [0x801BDAE4] = LibHandles.EntityLesserDemon_lib,
#endif
            [0x801BED48] = LibHandles.func_us_801BED48,
            [0x801BEDD8] = LibHandles.func_us_801BEDD8_lib,
            [0x801BEE38] = LibHandles.EntityChair_lib,
            [0x801BEFEC] = LibHandles.func_us_801B81E8_lib,
            [0x801BF130] = LibHandles.Random_lib,
            [0x801BF160] = LibHandles.Update_lib,
            [0x801BF45C] = LibHandles.UpdateStageEntities_lib,
            [0x801BF564] = LibHandles.HitDetection_lib,
            [0x801C067C] = LibHandles.EntityDamageDisplay_lib,
            [0x801C0D20] = LibHandles.CreateEntityFromLayout_lib,
            [0x801C0DE4] = LibHandles.CreateEntityWhenInVerticalRange_lib,
            [0x801C0EFC] = LibHandles.CreateEntityWhenInHorizontalRange_lib,
            [0x801C1014] = LibHandles.FindFirstEntityToTheRight_lib,
            [0x801C1060] = LibHandles.FindFirstEntityToTheLeft_lib,
            [0x801C10B8] = LibHandles.CreateEntitiesToTheRight_lib,
            [0x801C11B4] = LibHandles.CreateEntitiesToTheLeft_lib,
            [0x801C12C8] = LibHandles.FindFirstEntityAbove_lib,
            [0x801C1314] = LibHandles.FindFirstEntityBelow_lib,
            [0x801C136C] = LibHandles.CreateEntitiesAbove_lib,
            [0x801C13C0] = LibHandles.func_801C13C0,
            [0x801C1408] = LibHandles.func_801C1408_lib,
            [0x801C1428] = LibHandles.func_801C1428,
            [0x801C1450] = LibHandles.func_801C1450,
            [0x801C1468] = LibHandles.CreateEntitiesBelow_lib,
            [0x801C157C] = LibHandles.InitRoomEntities_lib,
            [0x801C16F4] = LibHandles.UpdateRoomPosition_lib,
            [0x801C17A8] = LibHandles.CreateEntityFromCurrentEntity_lib,
            [0x801C181C] = LibHandles.CreateEntityFromEntity_lib,
            [0x801C1898] = LibHandles.EntityIsNearPlayer_lib,
#if false // Left out of the build (see README): needs LIB_EntityRedDoor, which nothing defines
            [0x801C1910] = LibHandles.LIB_EntityRedDoor,
#endif
#if false // Left out of the build (see README): needs EntityRoomForeground_lib, which nothing defines
            [0x801C2548] = LibHandles.EntityRoomForeground_lib,
#endif
            [0x801C2634] = LibHandles.DestroyEntity_lib,
            [0x801C26A0] = LibHandles.DestroyEntitiesFromIndex_lib,
            [0x801C271C] = LibHandles.PreventEntityFromRespawning_lib,
            [0x801C2764] = LibHandles.AnimateEntity_lib,
            [0x801C281C] = LibHandles.UnkAnimFunc_lib,
            [0x801C2934] = LibHandles.GetDistanceToPlayerX_lib,
            [0x801C2970] = LibHandles.GetDistanceToPlayerY_lib,
            [0x801C29A4] = LibHandles.GetSideToPlayer_lib,
            [0x801C29E8] = LibHandles.MoveEntity_lib,
            [0x801C2A18] = LibHandles.FallEntity_lib,
            [0x801C2A44] = LibHandles.UnkCollisionFunc3_lib,
            [0x801C2CBC] = LibHandles.UnkCollisionFunc2_lib,
            [0x801C2EA4] = LibHandles.AllocEntity_lib,
#if false // Left out of the build (see README): needs GetSineScaled_lib, which nothing defines
            [0x801C2F04] = LibHandles.GetSineScaled_lib,
#endif
#if false // Left out of the build (see README): needs GetSine_lib, which nothing defines
            [0x801C2F30] = LibHandles.GetSine_lib,
#endif
#if false // Left out of the build (see README): needs SetEntityVelocityFromAngle_lib, which nothing defines
            [0x801C2F4C] = LibHandles.SetEntityVelocityFromAngle_lib,
#endif
            [0x801C2FB8] = LibHandles.Ratan2Shifted_lib,
            [0x801C2FF0] = LibHandles.GetAngleBetweenEntitiesShifted_lib,
            [0x801C3038] = LibHandles.GetAnglePointToEntityShifted_lib,
            [0x801C3080] = LibHandles.AdjustValueWithinThreshold_lib,
            [0x801C30D8] = LibHandles.UnkEntityFunc0_lib,
            [0x801C3164] = LibHandles.Ratan2_lib,
            [0x801C3194] = LibHandles.GetAngleBetweenEntities_lib,
            [0x801C31CC] = LibHandles.GetAnglePointToEntity_lib,
            [0x801C3214] = LibHandles.GetNormalizedAngle_lib,
            [0x801C3274] = LibHandles.SetStep_lib,
            [0x801C3294] = LibHandles.SetSubStep_lib,
#if false // Left out of the build (see README): needs EntityExplosionSpawn_lib, which nothing defines
            [0x801C32B0] = LibHandles.EntityExplosionSpawn_lib,
#endif
            [0x801C3344] = LibHandles.InitializeEntity_lib,
            [0x801C3440] = LibHandles.EntityDummy_lib,
            [0x801C3468] = LibHandles.UnkCollisionFunc_lib,
            [0x801C3590] = LibHandles.CheckFieldCollision_lib,
            [0x801C36E8] = LibHandles.GetPlayerCollisionWith_lib,
            [0x801C3A2C] = LibHandles.ReplaceBreakableWithItemDrop_lib,
            [0x801C3AE4] = LibHandles.CheckColliderOffsets_lib,
            [0x801C3BD4] = LibHandles.EntityUnkId13_lib,
            [0x801C3CE4] = LibHandles.EntityExplosionVariantsSpawner_lib,
            [0x801C3E14] = LibHandles.EntityGreyPuffSpawner_lib,
            [0x801C3EFC] = LibHandles.EntityExplosionVariants_lib,
            [0x801C3FEC] = LibHandles.EntityGreyPuff_lib,
            [0x801C40E0] = LibHandles.EntityOlroxDrool_lib,
            [0x801C4310] = LibHandles.UnkCollisionFunc5_lib,
            [0x801C440C] = LibHandles.UnkCollisionFunc4_lib,
            [0x801C498C] = LibHandles.EntityIntenseExplosion_lib,
            [0x801C4A8C] = LibHandles.InitializeUnkEntity_lib,
            [0x801C4B58] = LibHandles.MakeEntityFromId_lib,
            [0x801C4C20] = LibHandles.MakeExplosions_lib,
            [0x801C4CD8] = LibHandles.EntityBigRedFireball_lib,
            [0x801C4EB0] = LibHandles.UnkRecursivePrimFunc1_lib,
            [0x801C5490] = LibHandles.UnkRecursivePrimFunc2_lib,
            [0x801C5B90] = LibHandles.ClutLerp_lib,
            [0x801C5D88] = LibHandles.PlaySfxPositional_lib,
            [0x801C5E80] = LibHandles.PrizeDropFall_lib,
            [0x801C5F04] = LibHandles.PrizeDropFall2_lib,
            [0x801C6060] = LibHandles.CollectHeart_lib,
            [0x801C60E0] = LibHandles.CollectGold_lib,
            [0x801C61BC] = LibHandles.CollectSubweapon_lib,
            [0x801C62D4] = LibHandles.CollectHeartVessel_lib,
            [0x801C6378] = LibHandles.CollectLifeVessel_lib,
            [0x801C63C8] = LibHandles.CollectDummy_lib,
            [0x801C63F0] = LibHandles.EntityPrizeDrop_lib,
            [0x801C6C64] = LibHandles.EntityExplosion_lib,
            [0x801C6D60] = LibHandles.BlinkItem_lib,
            [0x801C6E04] = LibHandles.EntityEquipItemDrop_lib,
            [0x801C73EC] = LibHandles.BlitChar_lib,
#if false // Left out of the build (see README): needs EntityRelicOrb_lib, itself left out
            [0x801C769C] = LibHandles.EntityRelicOrb_lib,
#endif
            [0x801C816C] = LibHandles.EntityHeartDrop_lib,
            [0x801C8294] = LibHandles.EntityMessageBox_lib,
            [0x801C87F0] = LibHandles.EntityBloodSplatter_lib,
            [0x801C8CF0] = LibHandles.func_801C53AC_lib,
#if false // Left out of the build (see README): needs EntityBloodyZombie_lib, which nothing defines
            [0x801C8EAC] = LibHandles.EntityBloodyZombie_lib,
#endif
#if false // Left out of the build (see README): needs func_801C923C, which nothing defines
            [0x801C923C] = LibHandles.func_801C923C,
#endif
#if false // Left out of the build (see README): needs func_801C95FC, which nothing defines
            [0x801C95FC] = LibHandles.func_801C95FC,
#endif
            [0x801C9664] = LibHandles.EntityBloodDrips_lib,
            [0x801C9870] = LibHandles.EntityFlyingZombie2,
#if false // Left out of the build (see README): needs EntityFlyingZombie1, itself left out
            [0x801CA090] = LibHandles.EntityFlyingZombie1,
#endif
            [0x801CA68C] = LibHandles.StageNamePopupDissolver_lib,
            [0x801CA85C] = LibHandles.EntityStageNamePopup_lib,
            [0x801CB4E0] = LibHandles.EntitySoulStealOrb_lib,
            [0x801CB874] = LibHandles.EntityEnemyBlood_lib,
            [0x801CBD24] = LibHandles.BottomCornerText_lib,
            [0x801CC054] = LibHandles.EntityDhuron,
            [0x801CC524] = LibHandles.func_801CC524,
            [0x801CC5FC] = LibHandles.func_801CC5FC,
            [0x801CC6B0] = LibHandles.func_us_801CC6B0,
            [0x801CC7BC] = LibHandles.func_us_801CC7BC,
            [0x801CC984] = LibHandles.func_us_801CC984,
            [0x801CCED0] = LibHandles.func_us_801CCED0,
            [0x801CCF6C] = LibHandles.func_us_801CCF6C,
            [0x801CD318] = LibHandles.func_us_801CD318,
            [0x801CD9EC] = LibHandles.func_us_801CD9EC,
            [0x801CDB6C] = LibHandles.EntityThornweed_lib,
#if false // Left out of the build (see README): needs EntityCorpseweed_lib, which nothing defines
            [0x801CDEDC] = LibHandles.EntityCorpseweed_lib,
#endif
#if false // Left out of the build (see README): needs EntityCorpseweedProjectile_lib, which nothing defines
            [0x801CEC0C] = LibHandles.EntityCorpseweedProjectile_lib,
#endif
#if false // Left out of the build (see README): needs SkeletonAttackCheck_lib, which nothing defines
            [0x801CF094] = LibHandles.SkeletonAttackCheck_lib,
#endif
#if false // Left out of the build (see README): needs EntitySkeleton_lib, itself left out
            [0x801CF12C] = LibHandles.EntitySkeleton_lib,
#endif
            [0x801CF680] = LibHandles.EntitySkeletonPieces_lib,
            [0x801CF760] = LibHandles.EntitySkeletonThrownBone_lib,
            [0x801CF864] = LibHandles.UnusedSkeletonEntity_lib,
            [0x801CF918] = LibHandles.EntityMistDoor_lib,
            [0x801CFA00] = LibHandles.EntityFleaArmor_lib,
            [0x801CFC20] = LibHandles.func_801CFC20,
            [0x801CFC2C] = LibHandles.func_801CFC2C,
            [0x801CFCA4] = LibHandles.func_801CFCA4,
            [0x801D00A0] = LibHandles.func_801D00A0,
            [0x801D00C4] = LibHandles.EntityFleaArmorAttackHitbox_lib,
            [0x801D01C8] = LibHandles.CheckFieldCollisionY_lib,
            [0x801D02D0] = LibHandles.UpdateFacingDirection_lib,
            [0x801D0304] = LibHandles.EntityFleaMan_lib,
            [0x801D064C] = LibHandles.EntityMudman,
            [0x801D10D4] = LibHandles.func_801D10D4,
            [0x801D10E4] = LibHandles.func_801D10E4,
            [0x801D11F4] = LibHandles.func_801D11F4,
            [0x801D1274] = LibHandles.func_801D1274,
            [0x801D1298] = LibHandles.func_us_801D1298,
            [0x801D139C] = LibHandles.UnkPrimHelper_lib,
            [0x801D1784] = LibHandles.UpdateAnimation_lib,
            [0x801D18D4] = LibHandles.FindFirstUnkPrim_lib,
            [0x801D1904] = LibHandles.FindFirstUnkPrim2_lib,
            [0x801D1980] = LibHandles.PrimToggleVisibility_lib,
            [0x801D1A08] = LibHandles.PrimResetNext_lib,
            [0x801D1AE8] = LibHandles.UnkPolyFunc2_lib,
            [0x801D1B3C] = LibHandles.UnkPolyFunc0_lib,
            [0x801D1B68] = LibHandles.PrimDecreaseBrightness_lib,
            [0x801D1BCC] = LibHandles.func_us_801D1BCC,
            [0x801D1F50] = LibHandles.func_us_801D1F50,
            [0x801D2108] = LibHandles.func_us_801D2108,
            [0x801D2148] = LibHandles.func_us_801D2148,
            [0x801D21F4] = LibHandles.func_801CDC80_lib,
            [0x801D2274] = LibHandles.EntitySpellbook,
            [0x801D2CE0] = LibHandles.func_us_801D2CE0,
            [0x801D2DA8] = LibHandles.EntityMagicTome,
            [0x801D35B8] = LibHandles.func_us_801D35B8,
            [0x801D38A8] = LibHandles.EntityLifeUpSpawn_lib,
        };
}
