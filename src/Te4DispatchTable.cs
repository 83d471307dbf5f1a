using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one loadable module through three things: where its image starts on disc, the address
/// range it covers once loaded, and which translated routine replaces each original entry address.
/// Every member returns a constant, so all instances describe the same module and differ only in
/// their own copy of the Functions dictionary.
/// </summary>
public sealed class Te4DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay {
    /// <summary>
    /// This is the identifier the runtime reads for this module, and every access returns the same
    /// constant.
    /// </summary>
    public string Name => "te4";
    /// <summary>
    /// This is the starting sector of the module image on disc, counted in blocks and not bytes.
    /// </summary>
    public int LbaStart => 41911;
    /// <summary>
    /// This is the first address of the module once loaded, and all entry addresses below are
    /// absolute and not offsets from it. The first entry, 0x801BC618, sits 0x3C618 bytes above this
    /// base, so Base cannot be read off the lowest key.
    /// </summary>
    public uint Base => 0x80180000u;
    /// <summary>
    /// Together with Base, this gives the loaded image the half-open range 0x80180000 to 0x80180000
    /// + 0x595A0 = 0x801D95A0, which is 365,984 bytes. Every key in Functions falls inside it: the
    /// lowest is 0x801BC618 and the highest is 0x801D8E04. An entry added outside this range would
    /// name an address this module never occupies.
    /// </summary>
    public uint Size => 0x595A0u;
    /// <summary>
    /// Keys are the module's original entry addresses and values are the translated routines that
    /// run in their place. Each routine takes the CPU state and memory and returns nothing, so its
    /// results come back only through those two objects. The entries use indexer initializers, so a
    /// repeated address overwrites the earlier entry without throwing, and only the last routine
    /// for that address survives. The ascending address order is only for reading, because
    /// dictionary lookup does not depend on it. The dictionary is built once per instance, and
    /// every read of the property returns that same object.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
        [0x801BC618] = SoTN_te4.func_801BC618,
        [0x801BDFBC] = SoTN_te4.TE4_EntityBackgroundBlock,
        [0x801BE0D0] = SoTN_te4.TE4_PlayerIsWithinHitbox,
        [0x801BE154] = SoTN_te4.TE4_EntityLockCamera,
#if false // Left out of the build (see README): needs TE4_EntityBreakable, itself left out
        [0x801BE5B0] = SoTN_te4.TE4_EntityBreakable,
#endif
        [0x801BE700] = SoTN_te4.Random_te4,
#if false // Left out of the build (see README): needs TE4_Update, itself left out
        [0x801BE730] = SoTN_te4.TE4_Update,
#endif
#if false // Left out of the build (see README): needs TE4_UpdateStageEntities, which nothing defines
        [0x801BEA2C] = SoTN_te4.TE4_UpdateStageEntities,
#endif
        [0x801BEB54] = SoTN_te4.TE4_HitDetection_mad_Impl,
        [0x801BFC3C] = SoTN_te4.TE4_EntityDamageDisplay,
        [0x801C02E0] = SoTN_te4.TE4_CreateEntityFromLayout,
        [0x801C03A4] = SoTN_te4.TE4_CreateEntityWhenInVerticalRange,
#if false // Left out of the build (see README): needs TE4_CreateEntityWhenInHorizontalRange_mad_Impl, which nothing defines
        [0x801C04BC] = SoTN_te4.TE4_CreateEntityWhenInHorizontalRange_mad_Impl,
#endif
#if false // Left out of the build (see README): needs TE4_FindFirstEntityToTheRight, which nothing defines
        [0x801C05D4] = SoTN_te4.TE4_FindFirstEntityToTheRight,
#endif
#if false // Left out of the build (see README): needs TE4_FindFirstEntityToTheLeft, which nothing defines
        [0x801C0620] = SoTN_te4.TE4_FindFirstEntityToTheLeft,
#endif
#if false // Left out of the build (see README): needs TE4_CreateEntitiesToTheRight, which nothing defines
        [0x801C0678] = SoTN_te4.TE4_CreateEntitiesToTheRight,
#endif
#if false // Left out of the build (see README): needs TE4_CreateEntitiesToTheLeft, which nothing defines
        [0x801C0774] = SoTN_te4.TE4_CreateEntitiesToTheLeft,
#endif
#if false // Left out of the build (see README): needs TE4_FindFirstEntityAbove, which nothing defines
        [0x801C0874] = SoTN_te4.TE4_FindFirstEntityAbove,
#endif
#if false // Left out of the build (see README): needs TE4_FindFirstEntityBelow, which nothing defines
        [0x801C08C0] = SoTN_te4.TE4_FindFirstEntityBelow,
#endif
#if false // Left out of the build (see README): needs TE4_CreateEntitiesAbove, which nothing defines
        [0x801C0918] = SoTN_te4.TE4_CreateEntitiesAbove,
#endif
#if false // Left out of the build (see README): needs TE4_CreateEntitiesBelow, which nothing defines
        [0x801C0A14] = SoTN_te4.TE4_CreateEntitiesBelow,
#endif
#if false // Left out of the build (see README): needs func_801C0B28, which nothing defines
        [0x801C0B28] = SoTN_te4.func_801C0B28,
#endif
#if false // Left out of the build (see README): needs TE4_UpdateRoomPosition_mad_Impl, which nothing defines
        [0x801C0CA0] = SoTN_te4.TE4_UpdateRoomPosition_mad_Impl,
#endif
#if false // Left out of the build (see README): needs TE4_CreateEntityFromCurrentEntity, which nothing defines
        [0x801C0D54] = SoTN_te4.TE4_CreateEntityFromCurrentEntity,
#endif
        [0x801C0DC8] = SoTN_te4.TE4_CreateEntityFromEntity,
        [0x801C0E44] = SoTN_te4.TE4_EntityIsNearPlayer,
        [0x801C0EBC] = SoTN_te4.TE4_EntityRedDoor,
        [0x801C1408] = SoTN_te4.func_801C1408_te4,
        [0x801C1AD8] = SoTN_te4.func_801C1AD8,
        [0x801C1BA0] = SoTN_te4.func_801C1BA0_te4,
        [0x801C1F78] = SoTN_te4.TE4_EntitySoulStealOrb,
        [0x801C230C] = SoTN_te4.TE4_EntityEnemyBlood,
        [0x801C27BC] = SoTN_te4.TE4_DestroyEntity,
        [0x801C2828] = SoTN_te4.TE4_DestroyEntitiesFromIndex,
        [0x801C28A4] = SoTN_te4.TE4_PreventEntityFromRespawning,
        [0x801C28EC] = SoTN_te4.TE4_AnimateEntity,
        [0x801C29A4] = SoTN_te4.TE4_UnkAnimFunc,
        [0x801C2ABC] = SoTN_te4.TE4_GetDistanceToPlayerX,
        [0x801C2AF8] = SoTN_te4.func_801C2AF8,
        [0x801C2B2C] = SoTN_te4.func_801C2B2C_te4,
        [0x801C2B70] = SoTN_te4.func_801C2B70,
        [0x801C2BA0] = SoTN_te4.TE4_FallEntity,
        [0x801C2BCC] = SoTN_te4.func_801C2BCC,
        [0x801C2C10] = SoTN_te4.func_801C2C10,
        [0x801C2C1C] = SoTN_te4.func_801C2C1C,
        [0x801C2E88] = SoTN_te4.func_801C2E88_te4,
        [0x801C3098] = SoTN_te4.TE4_UnkCollisionFunc2,
        [0x801C3280] = SoTN_te4.TE4_AllocEntity,
        [0x801C32E0] = SoTN_te4.func_801C32E0,
        [0x801C330C] = SoTN_te4.func_801C330C,
        [0x801C3328] = SoTN_te4.TE4_SetEntityVelocityFromAngle,
        [0x801C3394] = SoTN_te4.func_801C3394_te4,
        [0x801C33CC] = SoTN_te4.TE4_GetAngleBetweenEntitiesShifted,
#if false // Left out of the build (see README): needs func_801C341C, which nothing defines
        [0x801C341C] = SoTN_te4.func_801C341C,
#endif
        [0x801C345C] = SoTN_te4.TE4_AdjustValueWithinThreshold,
        [0x801C34B4] = SoTN_te4.TE4_UnkEntityFunc0,
        [0x801C3540] = SoTN_te4.TE4_Ratan2,
        [0x801C3570] = SoTN_te4.TE4_GetAngleBetweenEntities,
        [0x801C35A8] = SoTN_te4.TE4_GetAnglePointToEntity,
        [0x801C35F0] = SoTN_te4.TE4_GetNormalizedAngle,
        [0x801C3650] = SoTN_te4.func_801C3650,
        [0x801C3670] = SoTN_te4.func_801C3670,
#if false // Left out of the build (see README): needs TE4_EntityExplosionSpawn, which nothing defines
        [0x801C368C] = SoTN_te4.TE4_EntityExplosionSpawn,
#endif
        [0x801C372C] = SoTN_te4.TE4_InitializeEntity,
#if false // Left out of the build (see README): needs func_801C3828, which nothing defines
        [0x801C3828] = SoTN_te4.func_801C3828,
#endif
        [0x801C3850] = SoTN_te4.TE4_UnkCollisionFunc,
        [0x801C3978] = SoTN_te4.TE4_CheckFieldCollision,
        [0x801C3AD0] = SoTN_te4.TE4_GetPlayerCollisionWith,
        [0x801C3E14] = SoTN_te4.TE4_ReplaceBreakableWithItemDrop,
        [0x801C3ECC] = SoTN_te4.TE4_PrizeDropFall,
        [0x801C3F50] = SoTN_te4.TE4_PrizeDropFall2,
        [0x801C40AC] = SoTN_te4.TE4_CollectHeart,
        [0x801C4160] = SoTN_te4.TE4_CollectGold,
        [0x801C423C] = SoTN_te4.func_801C423C_te4,
        [0x801C4244] = SoTN_te4.func_801C4244,
        [0x801C426C] = SoTN_te4.TE4_CollectSubweapon,
        [0x801C437C] = SoTN_te4.func_801C437C_te4,
        [0x801C43CC] = SoTN_te4.func_801C43CC,
        [0x801C441C] = SoTN_te4.func_801C441C,
        [0x801C4444] = SoTN_te4.func_801C4444_te4,
#if false // Left out of the build (see README): needs TE4_EntityPrizeDrop, which nothing defines
        [0x801C4460] = SoTN_te4.TE4_EntityPrizeDrop,
#endif
        [0x801C4C98] = SoTN_te4.TE4_EntityExplosion,
        [0x801C4D94] = SoTN_te4.TE4_Unreferenced_MAD_ST0_func,
        [0x801C4E6C] = SoTN_te4.TE4_EntityEquipItemDrop,
        [0x801C5440] = SoTN_te4.TE4_EntityRelicOrb,
        [0x801C5FA0] = SoTN_te4.TE4_EntityHeartDrop,
        [0x801C60BC] = SoTN_te4.TE4_CheckColliderOffsets,
        [0x801C61AC] = SoTN_te4.func_801C61AC_te4,
        [0x801C62BC] = SoTN_te4.TE4_EntityExplosionVariantsSpawner,
        [0x801C63EC] = SoTN_te4.TE4_EntityGreyPuffSpawner,
        [0x801C64D4] = SoTN_te4.TE4_EntityExplosionVariants,
        [0x801C65C4] = SoTN_te4.TE4_EntityGreyPuff,
        [0x801C66B8] = SoTN_te4.TE4_EntityOlroxDrool,
        [0x801C68E8] = SoTN_te4.TE4_UnkCollisionFunc5,
        [0x801C69E4] = SoTN_te4.TE4_UnkCollisionFunc4,
#if false // Left out of the build (see README): needs TE4_EntityIntenseExplosion, which nothing defines
        [0x801C6F64] = SoTN_te4.TE4_EntityIntenseExplosion,
#endif
#if false // Left out of the build (see README): needs TE4_InitializeUnkEntity, which nothing defines
        [0x801C7064] = SoTN_te4.TE4_InitializeUnkEntity,
#endif
#if false // Left out of the build (see README): needs func_801C7130, which nothing defines
        [0x801C7130] = SoTN_te4.func_801C7130,
#endif
#if false // Left out of the build (see README): needs TE4_MakeEntityFromId, which nothing defines
        [0x801C72EC] = SoTN_te4.TE4_MakeEntityFromId,
#endif
#if false // Left out of the build (see README): needs TE4_MakeExplosions, which nothing defines
        [0x801C73B4] = SoTN_te4.TE4_MakeExplosions,
#endif
#if false // Left out of the build (see README): needs TE4_EntityBigRedFireball, which nothing defines
        [0x801C746C] = SoTN_te4.TE4_EntityBigRedFireball,
#endif
        [0x801C7644] = SoTN_te4.TE4_UnkRecursivePrimFunc1,
        [0x801C7C24] = SoTN_te4.TE4_UnkRecursivePrimFunc2,
        [0x801C8324] = SoTN_te4.TE4_ClutLerp,
        [0x801C851C] = SoTN_te4.TE4_PlaySfxPositional,
        [0x801C8614] = SoTN_te4.TE4_EntityStageNamePopup,
#if false // Left out of the build (see README): needs func_801C8D3C, itself left out
        [0x801C8D3C] = SoTN_te4.func_801C8D3C,
#endif
        [0x801C9980] = SoTN_te4.func_801C9980,
        [0x801C9B1C] = SoTN_te4.TE4_EntitySlograSpearProjectile,
#if false // Left out of the build (see README): needs func_801C9C40, itself left out
        [0x801C9C40] = SoTN_te4.func_801C9C40,
#endif
        [0x801CAD60] = SoTN_te4.TE4_EntityGaibonLeg,
        [0x801CAE24] = SoTN_te4.TE4_EntitySmallGaibonProjectile,
        [0x801CAF34] = SoTN_te4.TE4_EntityLargeGaibonProjectile,
        [0x801CB15C] = SoTN_te4.func_801CB15C_te4,
        [0x801CB1F8] = SoTN_te4.func_801CB1F8,
        [0x801CB59C] = SoTN_te4.func_801CB59C,
        [0x801CBBC4] = SoTN_te4.func_801CBBC4,
        [0x801CBD2C] = SoTN_te4.TE4_EntitySubWeaponContainer,
        [0x801CC21C] = SoTN_te4.TE4_EntitySubWpnContGlass,
        [0x801CC338] = SoTN_te4.func_801CC338,
        [0x801CC49C] = SoTN_te4.func_801CC49C,
        [0x801CC568] = SoTN_te4.func_801CC568,
        [0x801CC63C] = SoTN_te4.func_801CC63C,
        [0x801CCDE4] = SoTN_te4.TE4_EntitySkullLordOutline,
        [0x801CD0C0] = SoTN_te4.TE4_EntitySkullLordFlames,
        [0x801CD38C] = SoTN_te4.TE4_EntitySkullLordPieces,
#if false // Left out of the build (see README): needs func_801CD4C0, itself left out
        [0x801CD4C0] = SoTN_te4.func_801CD4C0,
#endif
        [0x801CDBFC] = SoTN_te4.func_801CDBFC,
        [0x801CDCDC] = SoTN_te4.func_801CDCDC,
        [0x801CDD7C] = SoTN_te4.TE4_ApproachTarget,
#if false // Left out of the build (see README): needs func_801CDDFC, itself left out
        [0x801CDDFC] = SoTN_te4.func_801CDDFC,
#endif
        [0x801CE554] = SoTN_te4.func_801CE554,
        [0x801CE7CC] = SoTN_te4.func_801CE7CC,
        [0x801CE860] = SoTN_te4.func_801CE860,
        [0x801CE900] = SoTN_te4.func_801CE900,
#if false // Left out of the build (see README): needs func_801CEBA4, which nothing defines
        [0x801CEBA4] = SoTN_te4.func_801CEBA4,
#endif
        [0x801D0214] = SoTN_te4.func_801D0214,
        [0x801D03F4] = SoTN_te4.func_801D03F4,
        [0x801D04E0] = SoTN_te4.func_801D04E0,
        [0x801D0748] = SoTN_te4.func_801D0748,
        [0x801D0814] = SoTN_te4.func_801D0814,
        [0x801D0908] = SoTN_te4.func_801D0908,
        [0x801D09A0] = SoTN_te4.func_801D09A0,
        [0x801D0B40] = SoTN_te4.func_801D0B40_te4,
        [0x801D0BB4] = SoTN_te4.func_801D0BB4,
        [0x801D119C] = SoTN_te4.func_801D119C,
        [0x801D14C0] = SoTN_te4.TE4_StepTowards,
#if false // Left out of the build (see README): needs func_801D152C, itself left out
        [0x801D152C] = SoTN_te4.func_801D152C,
#endif
        [0x801D1D88] = SoTN_te4.func_801D1D88,
        [0x801D1EA0] = SoTN_te4.func_801D1EA0,
#if false // Left out of the build (see README): needs func_801D1FB4, itself left out
        [0x801D1FB4] = SoTN_te4.func_801D1FB4,
#endif
        [0x801D2248] = SoTN_te4.func_801D2248,
        [0x801D22C8] = SoTN_te4.func_801D22C8,
        [0x801D26C0] = SoTN_te4.func_801D26C0,
        [0x801D36B4] = SoTN_te4.func_801D36B4,
        [0x801D3700] = SoTN_te4.func_801D3700,
        [0x801D384C] = SoTN_te4.func_801D384C,
        [0x801D3948] = SoTN_te4.func_801D3948,
        [0x801D396C] = SoTN_te4.func_801D396C,
        [0x801D3998] = SoTN_te4.func_801D3998,
        [0x801D3B80] = SoTN_te4.func_801D3B80,
        [0x801D3F68] = SoTN_te4.func_801D3F68,
        [0x801D4220] = SoTN_te4.func_801D4220,
        [0x801D4340] = SoTN_te4.func_801D4340_te4,
        [0x801D45A8] = SoTN_te4.func_801D45A8,
        [0x801D45B0] = SoTN_te4.func_801D45B0,
        [0x801D45CC] = SoTN_te4.func_801D45CC,
#if false // Left out of the build (see README): needs TE4_EntityFishheadSpawner, which nothing defines
        [0x801D4F84] = SoTN_te4.TE4_EntityFishheadSpawner,
#endif
#if false // Left out of the build (see README): needs func_801D5034, which nothing defines
        [0x801D5034] = SoTN_te4.func_801D5034,
#endif
#if false // Left out of the build (see README): needs TE4_EntityFishheadFireball, which nothing defines
        [0x801D571C] = SoTN_te4.TE4_EntityFishheadFireball,
#endif
        [0x801D57C8] = SoTN_te4.TE4_EntityFishheadParticles,
        [0x801D59B8] = SoTN_te4.TE4_EntityFishheadFireBreath,
        [0x801D5DB8] = SoTN_te4.TE4_EntityFishheadDeathParts,
        [0x801D5F38] = SoTN_te4.func_801D5F38,
        [0x801D6B20] = SoTN_te4.TE4_EntityKarasumanFeatherAttack,
        [0x801D6C98] = SoTN_te4.func_801D6C98,
#if false // Left out of the build (see README): needs func_801D6EF8, itself left out
        [0x801D6EF8] = SoTN_te4.func_801D6EF8,
#endif
        [0x801D7254] = SoTN_te4.TE4_EntityKarasumanFeather,
#if false // Left out of the build (see README): needs func_801D7428, itself left out
        [0x801D7428] = SoTN_te4.func_801D7428,
#endif
        [0x801D80A0] = SoTN_te4.func_801D80A0,
        [0x801D817C] = SoTN_te4.func_801D817C,
        [0x801D8414] = SoTN_te4.func_801D8414,
        [0x801D8638] = SoTN_te4.TE4_UnkPrimHelper,
        [0x801D8A20] = SoTN_te4.TE4_UpdateAnimation,
        [0x801D8B70] = SoTN_te4.TE4_FindFirstUnkPrim,
        [0x801D8BA0] = SoTN_te4.TE4_FindFirstUnkPrim2,
        [0x801D8C1C] = SoTN_te4.TE4_PrimToggleVisibility,
        [0x801D8CA4] = SoTN_te4.TE4_PrimResetNext,
        [0x801D8D84] = SoTN_te4.TE4_UnkPolyFunc2,
#if false // Left out of the build (see README): needs func_801D8DD8, which nothing defines
        [0x801D8DD8] = SoTN_te4.func_801D8DD8,
#endif
        [0x801D8E04] = SoTN_te4.TE4_PrimDecreaseBrightness,
    };
}
