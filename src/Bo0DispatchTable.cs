using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one overlay as fixed data: its name, disc position, memory window and the
/// address-to-routine table. Sealed with no mutable state, so every instance reports the same
/// values and a table with the same contents.
/// </summary>
public sealed class Bo0DispatchTable : IOverlay
{

    /// <summary>
    /// Tag for this overlay. The methods the table points to live in SoTN_bo0 and several carry a
    /// _bo0 suffix, so this string, the class and those names share one tag.
    /// </summary>
    public string Name => "bo0";

    /// <summary>
    /// Starting sector of the overlay on the disc, counted as a logical block address in sectors,
    /// not bytes. It is independent of Base: one says where to read the data from, the other where
    /// it sits in memory.
    /// </summary>
    public int LbaStart => 42649;

    /// <summary>
    /// Load address, written in decimal while the table keys are in hex: 2149056512 is 0x80180000.
    /// Every key below is an absolute address in this window, so moving Base without rebasing all
    /// keys by the same amount breaks every lookup.
    /// </summary>
    public uint Base => 2149056512;

    /// <summary>
    /// Byte length of the loaded image. 320948 is 0x4E5B4, so the window ends just before
    /// 0x80180000 + 0x4E5B4 = 0x801CE5B4. The highest key, 0x801CD680, falls inside it; any key at
    /// or past 0x801CE5B4 would point outside the overlay.
    /// </summary>
    public uint Size => 320948;

    /// <summary>
    /// Maps each routine's original start address to the native method that runs it. Only exact
    /// start addresses resolve: entries can sit as close as four bytes apart (0x801B75EC and
    /// 0x801B75F0, 0x801B8720 and 0x801B8724), so an address inside a routine is never a key and
    /// cannot be found by range. Every key must lie in [Base, Base + Size), which the current
    /// entries do, from 0x8018087C up to 0x801CD680. The initializer uses indexer assignment, not
    /// Add, so listing the same address twice raises no error; the later entry silently replaces
    /// the earlier one. The table is built once per instance and handed out as a read-only view, so
    /// entries are fixed after construction.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>(){
        [0x8018087C] = SoTN_bo0.func_8018087C,
        [0x80181F78] = SoTN_bo0.func_80181F78,
        [0x80182218] = SoTN_bo0.func_80182218,
        [0x801822A4] = SoTN_bo0.func_801822A4,
        [0x801A562C] = SoTN_bo0.func_801A562C,
        [0x801A99FC] = SoTN_bo0.func_801A99FC,
        [0x801A9AC4] = SoTN_bo0.BO0_EntityLockCamera,
        [0x801A9C80] = SoTN_bo0.BO0_EntityBreakable,
        [0x801A9DB4] = SoTN_bo0.func_801A9DB4,
        [0x801A9F58] = SoTN_bo0.func_801A9F58_bo0,
        [0x801AA170] = SoTN_bo0.func_801AA170,
        [0x801AA1CC] = SoTN_bo0.func_801AA1CC,
        [0x801AA238] = SoTN_bo0.func_801AA238,
        [0x801AA3B0] = SoTN_bo0.func_801AA3B0_bo0,
        [0x801AA5C0] = SoTN_bo0.func_801AA5C0_bo0,
        [0x801AA804] = SoTN_bo0.BO0_DrawRoof,
        [0x801AA988] = SoTN_bo0.func_801AA988_bo0,
        [0x801AAA78] = SoTN_bo0.func_801AAA78_bo0,
        [0x801AADCC] = SoTN_bo0.func_801AADCC,
        [0x801AB2DC] = SoTN_bo0.BO0_EntitySpikesDust,
        [0x801AB390] = SoTN_bo0.BO0_EntitySpikesParts,
        [0x801AB5A0] = SoTN_bo0.func_801AB5A0_bo0,
        [0x801AB6CC] = SoTN_bo0.BO0_SpikesApplyDamage,
        [0x801AB778] = SoTN_bo0.BO0_EntitySpikes,
        [0x801AB970] = SoTN_bo0.BO0_EntitySpikesDamage,
        [0x801AB9EC] = SoTN_bo0.func_801AB9EC_bo0,
        [0x801ABFE0] = SoTN_bo0.func_801ABFE0,
        [0x801AC54C] = SoTN_bo0.func_801AC54C,
        [0x801AC73C] = SoTN_bo0.func_801AC73C,
        [0x801AC894] = SoTN_bo0.func_801AC894,
        [0x801ACDC8] = SoTN_bo0.func_801ACDC8,
        [0x801AD26C] = SoTN_bo0.func_801AD26C,
        [0x801AD2F0] = SoTN_bo0.func_801AD2F0,
        [0x801AD338] = SoTN_bo0.func_801AD338,
        [0x801AE858] = SoTN_bo0.func_801AE858,
        [0x801AF31C] = SoTN_bo0.func_801AF31C,
        [0x801AF604] = SoTN_bo0.func_801AF604,
        [0x801AF8C0] = SoTN_bo0.func_801AF8C0,
        [0x801AFAF4] = SoTN_bo0.func_801AFAF4,
        [0x801AFF78] = SoTN_bo0.func_801AFF78,
        [0x801B001C] = SoTN_bo0.func_801B001C,
        [0x801B053C] = SoTN_bo0.func_801B053C,
        [0x801B088C] = SoTN_bo0.func_801B088C,
        [0x801B0930] = SoTN_bo0.func_801B0930,
        [0x801B13A8] = SoTN_bo0.func_801B13A8,
        [0x801B1590] = SoTN_bo0.func_801B1590,
        [0x801B15BC] = SoTN_bo0.BO0_ApproachTarget,
        [0x801B163C] = SoTN_bo0.func_801B163C,
        [0x801B171C] = SoTN_bo0.func_801B171C,
        [0x801B17BC] = SoTN_bo0.func_801B17BC,
        [0x801B1864] = SoTN_bo0.func_801B1864,
        [0x801B1950] = SoTN_bo0.func_801B1950,
        [0x801B19FC] = SoTN_bo0.func_801B19FC,
        [0x801B1B30] = SoTN_bo0.func_801B1B30,
        [0x801B1C60] = SoTN_bo0.func_801B1C60_bo0,
        [0x801B1CE0] = SoTN_bo0.func_801B1CE0,
        [0x801B1DDC] = SoTN_bo0.func_801B1DDC,
        [0x801B1E5C] = SoTN_bo0.func_801B1E5C,
        [0x801B1EDC] = SoTN_bo0.func_801B1EDC,
        [0x801B1F5C] = SoTN_bo0.func_801B1F5C,
        [0x801B2044] = SoTN_bo0.func_801B2044,
        [0x801B20F4] = SoTN_bo0.func_801B20F4,
        [0x801B2178] = SoTN_bo0.func_801B2178,
        [0x801B21F0] = SoTN_bo0.func_801B21F0,
        [0x801B24CC] = SoTN_bo0.func_801B24CC,
        [0x801B2690] = SoTN_bo0.func_801B2690,
        [0x801B30AC] = SoTN_bo0.func_801B30AC,
        [0x801B365C] = SoTN_bo0.func_801B365C,
        [0x801B5470] = SoTN_bo0.func_801B5470,
        [0x801B551C] = SoTN_bo0.func_801B551C,
        [0x801B5D6C] = SoTN_bo0.func_801B5D6C,
        [0x801B5E08] = SoTN_bo0.func_801B5E08_bo0,
        [0x801B5E8C] = SoTN_bo0.func_801B5E8C,
        [0x801B619C] = SoTN_bo0.func_801B619C,
        [0x801B6520] = SoTN_bo0.func_801B6520,
        [0x801B65C0] = SoTN_bo0.func_801B65C0,
        [0x801B6CA4] = SoTN_bo0.func_801B6CA4,
        [0x801B757C] = SoTN_bo0.func_801B757C,
        [0x801B75EC] = SoTN_bo0.func_801B75EC,
        [0x801B75F0] = SoTN_bo0.func_801B75F0,
        [0x801B76E4] = SoTN_bo0.func_801B76E4,
        [0x801B7BAC] = SoTN_bo0.func_801B7BAC,
        [0x801B7C44] = SoTN_bo0.func_801B7C44,
        [0x801B7CC8] = SoTN_bo0.func_801B7CC8,
        [0x801B8720] = SoTN_bo0.func_801B8720,
        [0x801B8724] = SoTN_bo0.func_801B8724,
        [0x801B8768] = SoTN_bo0.func_801B8768,
        [0x801B8770] = SoTN_bo0.func_801B8770,
        [0x801B8794] = SoTN_bo0.func_801B8794_bo0,
        [0x801B888C] = SoTN_bo0.func_801B888C,
        [0x801B8970] = SoTN_bo0.func_801B8970,
        [0x801B8B64] = SoTN_bo0.func_801B8B64,
#if false // Left out of the build (see README): needs func_801B8D8C, which nothing defines
        [0x801B8D8C] = SoTN_bo0.func_801B8D8C,
#endif
        [0x801B9AB4] = SoTN_bo0.func_801B9AB4,
        [0x801B9BC0] = SoTN_bo0.func_801B9BC0,
        [0x801B9BC4] = SoTN_bo0.func_801B9BC4,
        [0x801B9BCC] = SoTN_bo0.func_801B9BCC,
        [0x801B9BEC] = SoTN_bo0.func_801B9BEC,
        [0x801BA030] = SoTN_bo0.BO0_PlaySfxPositional,
        [0x801BA128] = SoTN_bo0.func_801BA128,
        [0x801BA4AC] = SoTN_bo0.func_801BA4AC,
        [0x801BA724] = SoTN_bo0.func_801BA724,
        [0x801BA880] = SoTN_bo0.func_801BA880,
        [0x801BAB18] = SoTN_bo0.func_801BAB18,
        [0x801BB014] = SoTN_bo0.func_801BB014,
        [0x801BB08C] = SoTN_bo0.func_801BB08C,
        [0x801BBD24] = SoTN_bo0.BO0_ChairSitCheck,
        [0x801BBD84] = SoTN_bo0.func_801BBD84,
        [0x801BBF98] = SoTN_bo0.func_801BBF98,
        [0x801BC0DC] = SoTN_bo0.Random_bo0,
        [0x801BC10C] = SoTN_bo0.BO0_Update,
        [0x801BC408] = SoTN_bo0.BO0_UpdateStageEntities,
        [0x801BC510] = SoTN_bo0.BO0_HitDetection,
        [0x801BD628] = SoTN_bo0.BO0_EntityDamageDisplay,
        [0x801BDCCC] = SoTN_bo0.BO0_CreateEntityFromLayout,
        [0x801BDD90] = SoTN_bo0.BO0_CreateEntityWhenInVerticalRange,
        [0x801BDEA8] = SoTN_bo0.BO0_CreateEntityWhenInHorizontalRange,
        [0x801BDFC0] = SoTN_bo0.BO0_FindFirstEntityToTheRight,
        [0x801BE00C] = SoTN_bo0.BO0_FindFirstEntityToTheLeft,
        [0x801BE064] = SoTN_bo0.BO0_CreateEntitiesToTheRight,
        [0x801BE160] = SoTN_bo0.BO0_CreateEntitiesToTheLeft,
        [0x801BE274] = SoTN_bo0.BO0_FindFirstEntityAbove,
        [0x801BE2C0] = SoTN_bo0.BO0_FindFirstEntityBelow,
        [0x801BE318] = SoTN_bo0.BO0_CreateEntitiesAbove,
        [0x801BE414] = SoTN_bo0.BO0_CreateEntitiesBelow,
        [0x801BE528] = SoTN_bo0.BO0_InitRoomEntities,
        [0x801BE6A0] = SoTN_bo0.BO0_UpdateRoomPosition,
        [0x801BE754] = SoTN_bo0.CreateEntityFromCurrentEntity_bo0,
        [0x801BE7C8] = SoTN_bo0.CreateEntityFromEntity_bo0,
        [0x801BE844] = SoTN_bo0.func_801BE844,
        [0x801BE8BC] = SoTN_bo0.BO0_EntityRedDoor,
        [0x801BF4F4] = SoTN_bo0.DestroyEntity_bo0,
        [0x801BF560] = SoTN_bo0.BO0_DestroyEntitiesFromIndex,
        [0x801BF5DC] = SoTN_bo0.BO0_PreventEntityFromRespawning,
        [0x801BF624] = SoTN_bo0.BO0_AnimateEntity,
        [0x801BF6DC] = SoTN_bo0.BO0_UnkAnimFunc,
        [0x801BF7F4] = SoTN_bo0.func_801BF7F4_bo0,
        [0x801BF830] = SoTN_bo0.func_801BF830_bo0,
        [0x801BF864] = SoTN_bo0.func_801BF864_bo0,
        [0x801BF8A8] = SoTN_bo0.func_801BF8A8,
        [0x801BF8D8] = SoTN_bo0.BO0_FallEntity,
        [0x801BF904] = SoTN_bo0.func_801BF904_bo0,
        [0x801BFB7C] = SoTN_bo0.BO0_UnkCollisionFunc2,
        [0x801BFD64] = SoTN_bo0.BO0_AllocEntity,
        [0x801BFDC4] = SoTN_bo0.func_801BFDC4,
        [0x801BFDF0] = SoTN_bo0.func_801BFDF0_bo0,
        [0x801BFE0C] = SoTN_bo0.BO0_SetEntityVelocityFromAngle,
        [0x801BFE78] = SoTN_bo0.BO0_Ratan2Shifted,
        [0x801BFEB0] = SoTN_bo0.BO0_GetAngleBetweenEntitiesShifted,
        [0x801BFEF8] = SoTN_bo0.BO0_GetAnglePointToEntityShifted,
        [0x801BFF40] = SoTN_bo0.BO0_AdjustValueWithinThreshold,
        [0x801BFF98] = SoTN_bo0.BO0_UnkEntityFunc0,
        [0x801C0024] = SoTN_bo0.BO0_Ratan2,
        [0x801C0054] = SoTN_bo0.BO0_GetAngleBetweenEntities,
        [0x801C008C] = SoTN_bo0.BO0_GetAnglePointToEntity,
        [0x801C00D4] = SoTN_bo0.BO0_GetNormalizedAngle,
        [0x801C0134] = SoTN_bo0.func_801C0134,
        [0x801C0154] = SoTN_bo0.func_801C0154,
        [0x801C0170] = SoTN_bo0.BO0_EntityExplosionSpawn,
        [0x801C0204] = SoTN_bo0.BO0_InitializeEntity,
        [0x801C0300] = SoTN_bo0.func_801C0300,
        [0x801C0328] = SoTN_bo0.BO0_UnkCollisionFunc,
        [0x801C0450] = SoTN_bo0.BO0_CheckFieldCollision,
        [0x801C05A8] = SoTN_bo0.BO0_GetPlayerCollisionWith,
        [0x801C08EC] = SoTN_bo0.BO0_ReplaceBreakableWithItemDrop,
        [0x801C09A4] = SoTN_bo0.BO0_PrizeDropFall,
        [0x801C0A28] = SoTN_bo0.BO0_PrizeDropFall2,
        [0x801C0B84] = SoTN_bo0.BO0_CollectHeart,
        [0x801C0C04] = SoTN_bo0.BO0_CollectGold,
        [0x801C0CE0] = SoTN_bo0.BO0_CollectSubweapon,
        [0x801C0DF8] = SoTN_bo0.BO0_CollectHeartVessel,
        [0x801C0E9C] = SoTN_bo0.BO0_CollectLifeVessel,
        [0x801C0EEC] = SoTN_bo0.func_801C0EEC,
        [0x801C0F14] = SoTN_bo0.BO0_EntityPrizeDrop,
#if false // Left out of the build (see README): needs func_801C1408_bo0, which nothing defines
        [0x801C1408] = SoTN_bo0.func_801C1408_bo0,
#endif
#if false // Left out of the build (see README): needs BO0_EntityExplosion, which nothing defines
        [0x801C1788] = SoTN_bo0.BO0_EntityExplosion,
#endif
        [0x801C1884] = SoTN_bo0.BO0_BlinkItem,
#if false // Left out of the build (see README): needs BO0_EntityEquipItemDrop, which nothing defines
        [0x801C1928] = SoTN_bo0.BO0_EntityEquipItemDrop,
#endif
        [0x801C1F10] = SoTN_bo0.BO0_BlitChar,
        [0x801C21C0] = SoTN_bo0.func_801C21C0,
        [0x801C2B7C] = SoTN_bo0.func_801C2B7C,
        [0x801C2C18] = SoTN_bo0.func_801C2C18,
        [0x801C2C58] = SoTN_bo0.func_801C2C58_bo0,
        [0x801C2C68] = SoTN_bo0.func_801C2C68,
        [0x801C2C90] = SoTN_bo0.BO0_EntityHeartDrop,
        [0x801C2DAC] = SoTN_bo0.BO0_EntityMessageBox,
        [0x801C3308] = SoTN_bo0.BO0_CheckColliderOffsets,
        [0x801C33F8] = SoTN_bo0.BO0_EntityUnkId13,
        [0x801C3508] = SoTN_bo0.BO0_EntityExplosionVariantsSpawner,
        [0x801C3638] = SoTN_bo0.BO0_EntityGreyPuffSpawner,
        [0x801C3720] = SoTN_bo0.BO0_EntityExplosionVariants,
        [0x801C3810] = SoTN_bo0.BO0_EntityGreyPuff,
        [0x801C3904] = SoTN_bo0.BO0_EntityOlroxDrool,
        [0x801C3B34] = SoTN_bo0.BO0_UnkCollisionFunc5,
        [0x801C3C30] = SoTN_bo0.BO0_UnkCollisionFunc4,
#if false // Left out of the build (see README): needs BO0_EntityIntenseExplosion, which nothing defines
        [0x801C41B0] = SoTN_bo0.BO0_EntityIntenseExplosion,
#endif
#if false // Left out of the build (see README): needs BO0_InitializeUnkEntity, which nothing defines
        [0x801C42B0] = SoTN_bo0.BO0_InitializeUnkEntity,
#endif
#if false // Left out of the build (see README): needs func_801C437C_bo0, which nothing defines
        [0x801C437C] = SoTN_bo0.func_801C437C_bo0,
#endif
        [0x801C4444] = SoTN_bo0.func_801C4444_bo0,
        [0x801C44FC] = SoTN_bo0.BO0_EntityBigRedFireball,
        [0x801C46D4] = SoTN_bo0.BO0_UnkRecursivePrimFunc1,
        [0x801C4CB4] = SoTN_bo0.BO0_UnkRecursivePrimFunc2,
        [0x801C53B4] = SoTN_bo0.BO0_ClutLerp,
        [0x801C55AC] = SoTN_bo0.func_801C55AC,
        [0x801C56A4] = SoTN_bo0.BO0_StageNamePopupDissolver,
        [0x801C5874] = SoTN_bo0.BO0_EntityStageNamePopup,
        [0x801C64F8] = SoTN_bo0.BO0_EntitySkelerang,
        [0x801C6C80] = SoTN_bo0.BO0_EntitySkelerangBoomerang,
        [0x801C6EF4] = SoTN_bo0.BO0_EntitySkelerangUnknown,
        [0x801C6F50] = SoTN_bo0.func_801C6F50,
        [0x801C7170] = SoTN_bo0.func_801C7170,
        [0x801C73F4] = SoTN_bo0.BO0_EntityMarionette,
        [0x801C7EF4] = SoTN_bo0.func_801C7EF4,
        [0x801C81B4] = SoTN_bo0.func_801C81B4,
        [0x801C81B8] = SoTN_bo0.func_801C81B8,
        [0x801C81C0] = SoTN_bo0.func_801C81C0,
        [0x801C8224] = SoTN_bo0.func_801C8224,
        [0x801C82E0] = SoTN_bo0.BO0_EntityBloodSplatter,
        [0x801C87E0] = SoTN_bo0.func_801C87E0,
        [0x801C899C] = SoTN_bo0.BO0_EntityBloodyZombie,
        [0x801C9154] = SoTN_bo0.BO0_EntityBloodDrips,
        [0x801C9360] = SoTN_bo0.BO0_EntityOwl,
        [0x801CA260] = SoTN_bo0.BO0_OwlKnightDeathAnim,
        [0x801CA628] = SoTN_bo0.BO0_EntityOwlKnight,
#if false // Left out of the build (see README): needs BO0_EntityOwlKnightSword, which nothing defines
        [0x801CB888] = SoTN_bo0.BO0_EntityOwlKnightSword,
#endif
#if false // Left out of the build (see README): needs BO0_EntityOwlTarget, which nothing defines
        [0x801CB968] = SoTN_bo0.BO0_EntityOwlTarget,
#endif
        [0x801CB9A0] = SoTN_bo0.BO0_EntityLifeUpSpawn,
        [0x801CC254] = SoTN_bo0.BO0_EntitySoulStealOrb,
        [0x801CC5E8] = SoTN_bo0.BO0_EntityEnemyBlood,
        [0x801CCA98] = SoTN_bo0.BO0_EntityRoomForeground,
        [0x801CCB84] = SoTN_bo0.BO0_BottomCornerText,
        [0x801CCEB4] = SoTN_bo0.BO0_UnkPrimHelper,
        [0x801CD29C] = SoTN_bo0.BO0_UpdateAnimation,
        [0x801CD3EC] = SoTN_bo0.BO0_FindFirstUnkPrim,
        [0x801CD41C] = SoTN_bo0.BO0_FindFirstUnkPrim2,
        [0x801CD498] = SoTN_bo0.BO0_PrimToggleVisibility,
        [0x801CD520] = SoTN_bo0.BO0_PrimResetNext,
        [0x801CD600] = SoTN_bo0.BO0_UnkPolyFunc2,
        [0x801CD654] = SoTN_bo0.func_801CD654,
        [0x801CD680] = SoTN_bo0.BO0_PrimDecreaseBrightness,
    };
}
