#nullable enable
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Collections.Generic;

namespace Recompiled;

/// <summary>
/// Dispatch table for the rno0 stage overlay. It pairs the overlay's disc location, load address
/// and size with a map from original entry addresses to translated routines. All members are
/// constant per instance, and the class is sealed so the layout cannot be altered by a subclass.
/// </summary>
public sealed class Rno0DispatchTable : IOverlay {
    /// <summary>
    /// Identifier for this overlay; it matches the rno0 suffix carried by several routine names in
    /// the table.
    /// </summary>
    public string Name => "rno0";
    /// <summary>
    /// Disc sector at which this overlay's image begins. Together with Size it locates the bytes to
    /// read before the routines below can be reached at their addresses.
    /// </summary>
    public int LbaStart => 35451;
    /// <summary>
    /// Address at which the overlay image is placed in memory. The keys below are absolute
    /// addresses, not offsets from this value. Moving Base without rewriting every key would leave
    /// all entries pointing outside the overlay. The lowest entry, 0x80180F18, sits 0xF18 bytes
    /// past Base, so the start of the image is not itself a registered routine.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Length of the overlay image in bytes: 0x54B8C is 347020. With Base this spans 0x80180000 up
    /// to, but not including, 0x801D4B8C. The highest registered entry, 0x801D3E54, falls inside
    /// that span, so changing Size or adding an entry must keep every key below the end.
    /// </summary>
    public uint Size => 0x00054B8C;
    /// <summary>
    /// Each key is the exact entry address of a routine in the loaded overlay. A lookup matches
    /// only that exact address, so a call that lands inside a routine's body finds no entry. Every
    /// key shown is a multiple of 4 and lies between Base and Base + Size. Keys are listed in
    /// ascending order for readability only, since dictionary lookup does not depend on order. The
    /// initializer assigns through the indexer, so a repeated address overwrites the earlier entry
    /// without raising an error. Each target must match Action&lt;CpuContext, IMemory&gt;: it takes
    /// the CPU state and the memory view and returns nothing. The table is built once per instance
    /// and exposed only through the read-only interface.
    /// </summary>
    public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, System.Action<CpuContext, IMemory>> {
        [0x80180F18] = SoTN_rno0.func_80180F18,
        [0x80182618] = SoTN_rno0.func_80182618,
        [0x80182C14] = SoTN_rno0.func_80182C14_rno0,
        [0x80183018] = SoTN_rno0.func_80183018,
        [0x801831EC] = SoTN_rno0.func_801831EC,
        [0x80183364] = SoTN_rno0.func_80183364,
        [0x80183394] = SoTN_rno0.func_80183394,
        [0x80183D00] = SoTN_rno0.func_80183D00,
        [0x801845BC] = SoTN_rno0.func_801845BC,
        [0x80184E8C] = SoTN_rno0.func_80184E8C,
        [0x801B443C] = SoTN_rno0.func_801B443C,
        [0x801B6228] = SoTN_rno0.func_801B6228,
        [0x801B6328] = SoTN_rno0.func_801B6328_rno0,
        [0x801B64E4] = SoTN_rno0.func_801B64E4,
        [0x801B6654] = SoTN_rno0.func_801B6654,
        [0x801B6708] = SoTN_rno0.func_801B6708,
        [0x801B6844] = SoTN_rno0.func_801B6844,
        [0x801B6D6C] = SoTN_rno0.RNO0_EntityUnkId1B,
        [0x801B6E58] = SoTN_rno0.func_801B6E58,
        [0x801B6F48] = SoTN_rno0.func_801B6F48,
        [0x801B70FC] = SoTN_rno0.func_801B70FC,
        [0x801B7104] = SoTN_rno0.func_801B7104,
        [0x801B7324] = SoTN_rno0.Random_rno0,
        [0x801B7354] = SoTN_rno0.RNO0_Update,
        [0x801B7650] = SoTN_rno0.RNO0_UpdateStageEntities,
        [0x801B7758] = SoTN_rno0.RNO0_HitDetection,
        [0x801B8870] = SoTN_rno0.RNO0_EntityDamageDisplay,
        [0x801B8F14] = SoTN_rno0.RNO0_CreateEntityFromLayout,
        [0x801B8FD8] = SoTN_rno0.RNO0_CreateEntityWhenInVerticalRange,
#if false // Left out of the build (see README): needs RNO0_CreateEntityWhenInHorizontalRange, itself left out
        [0x801B90F0] = SoTN_rno0.RNO0_CreateEntityWhenInHorizontalRange,
#endif
#if false // Left out of the build (see README): needs RNO0_FindFirstEntityToTheRight, which nothing defines
        [0x801B9208] = SoTN_rno0.RNO0_FindFirstEntityToTheRight,
#endif
#if false // Left out of the build (see README): needs RNO0_FindFirstEntityToTheLeft, which nothing defines
        [0x801B9254] = SoTN_rno0.RNO0_FindFirstEntityToTheLeft,
#endif
#if false // Left out of the build (see README): needs RNO0_CreateEntitiesToTheRight, which nothing defines
        [0x801B92AC] = SoTN_rno0.RNO0_CreateEntitiesToTheRight,
#endif
#if false // Left out of the build (see README): needs RNO0_CreateEntitiesToTheLeft, which nothing defines
        [0x801B93A8] = SoTN_rno0.RNO0_CreateEntitiesToTheLeft,
#endif
#if false // Left out of the build (see README): needs RNO0_FindFirstEntityAbove, which nothing defines
        [0x801B94BC] = SoTN_rno0.RNO0_FindFirstEntityAbove,
#endif
#if false // Left out of the build (see README): needs RNO0_FindFirstEntityBelow, which nothing defines
        [0x801B9508] = SoTN_rno0.RNO0_FindFirstEntityBelow,
#endif
#if false // Left out of the build (see README): needs RNO0_CreateEntitiesAbove, which nothing defines
        [0x801B9560] = SoTN_rno0.RNO0_CreateEntitiesAbove,
#endif
#if false // Left out of the build (see README): needs RNO0_CreateEntitiesBelow, which nothing defines
        [0x801B965C] = SoTN_rno0.RNO0_CreateEntitiesBelow,
#endif
#if false // Left out of the build (see README): needs RNO0_InitRoomEntities, which nothing defines
        [0x801B9770] = SoTN_rno0.RNO0_InitRoomEntities,
#endif
#if false // Left out of the build (see README): needs RNO0_UpdateRoomPosition, which nothing defines
        [0x801B98E8] = SoTN_rno0.RNO0_UpdateRoomPosition,
#endif
        [0x801B999C] = SoTN_rno0.RNO0_CreateEntityFromCurrentEntity,
        [0x801B9A10] = SoTN_rno0.RNO0_CreateEntityFromEntity,
        [0x801B9A8C] = SoTN_rno0.func_801B9A8C,
        [0x801B9B04] = SoTN_rno0.RNO0_EntityRedDoor,
        [0x801BA73C] = SoTN_rno0.DestroyEntity_rno0,
        [0x801BA7A8] = SoTN_rno0.RNO0_DestroyEntitiesFromIndex,
        [0x801BA824] = SoTN_rno0.RNO0_PreventEntityFromRespawning,
        [0x801BA86C] = SoTN_rno0.RNO0_AnimateEntity,
        [0x801BA924] = SoTN_rno0.RNO0_UnkAnimFunc,
        [0x801BAA3C] = SoTN_rno0.RNO0_GetDistanceToPlayerX,
        [0x801BAA78] = SoTN_rno0.func_801BAA78,
        [0x801BAAAC] = SoTN_rno0.RNO0_GetSideToPlayer,
        [0x801BAAF0] = SoTN_rno0.func_801BAAF0,
        [0x801BAB20] = SoTN_rno0.RNO0_FallEntity,
        [0x801BAB4C] = SoTN_rno0.RNO0_UnkCollisionFunc3,
        [0x801BADC4] = SoTN_rno0.RNO0_UnkCollisionFunc2,
        [0x801BAFAC] = SoTN_rno0.RNO0_AllocEntity,
        [0x801BB00C] = SoTN_rno0.func_801BB00C,
        [0x801BB038] = SoTN_rno0.func_801BB038,
        [0x801BB054] = SoTN_rno0.RNO0_SetEntityVelocityFromAngle,
        [0x801BB0C0] = SoTN_rno0.RNO0_Ratan2Shifted,
        [0x801BB0F8] = SoTN_rno0.RNO0_GetAngleBetweenEntitiesShifted,
        [0x801BB140] = SoTN_rno0.RNO0_GetAnglePointToEntityShifted,
        [0x801BB188] = SoTN_rno0.RNO0_AdjustValueWithinThreshold,
        [0x801BB1E0] = SoTN_rno0.func_801BB1E0_rno0,
        [0x801BB26C] = SoTN_rno0.RNO0_Ratan2,
        [0x801BB29C] = SoTN_rno0.RNO0_GetAngleBetweenEntities,
        [0x801BB2D4] = SoTN_rno0.RNO0_GetAnglePointToEntity,
        [0x801BB31C] = SoTN_rno0.RNO0_GetNormalizedAngle,
        [0x801BB37C] = SoTN_rno0.func_801BB37C,
        [0x801BB39C] = SoTN_rno0.func_801BB39C,
        [0x801BB3B8] = SoTN_rno0.RNO0_EntityExplosionSpawn,
        [0x801BB44C] = SoTN_rno0.RNO0_InitializeEntity,
        [0x801BB548] = SoTN_rno0.func_801BB548,
        [0x801BB570] = SoTN_rno0.RNO0_UnkCollisionFunc,
        [0x801BB698] = SoTN_rno0.RNO0_CheckFieldCollision,
        [0x801BB7F0] = SoTN_rno0.RNO0_GetPlayerCollisionWith,
        [0x801BBB34] = SoTN_rno0.func_801BBB34_rno0,
        [0x801BBBEC] = SoTN_rno0.RNO0_PrizeDropFall,
        [0x801BBC70] = SoTN_rno0.RNO0_PrizeDropFall2,
        [0x801BBDCC] = SoTN_rno0.RNO0_CollectHeart,
        [0x801BBE4C] = SoTN_rno0.RNO0_CollectGold,
        [0x801BBF28] = SoTN_rno0.RNO0_CollectSubweapon,
        [0x801BC040] = SoTN_rno0.RNO0_CollectHeartVessel,
        [0x801BC0E4] = SoTN_rno0.RNO0_CollectLifeVessel,
        [0x801BC134] = SoTN_rno0.func_801BC134,
        [0x801BC15C] = SoTN_rno0.func_801BC15C_rno0,
        [0x801BC9D0] = SoTN_rno0.RNO0_EntityExplosion,
        [0x801BCACC] = SoTN_rno0.RNO0_BlinkItem,
        [0x801BCB70] = SoTN_rno0.RNO0_EntityEquipItemDrop,
        [0x801BD158] = SoTN_rno0.RNO0_BlitChar,
        [0x801BD408] = SoTN_rno0.RNO0_EntityRelicOrb,
        [0x801BDED8] = SoTN_rno0.RNO0_EntityHeartDrop,
        [0x801BE000] = SoTN_rno0.RNO0_EntityMessageBox,
        [0x801BE55C] = SoTN_rno0.RNO0_CheckColliderOffsets,
        [0x801BE64C] = SoTN_rno0.RNO0_EntityUnkId13,
        [0x801BE75C] = SoTN_rno0.RNO0_EntityExplosionVariantsSpawner,
        [0x801BE88C] = SoTN_rno0.RNO0_EntityGreyPuffSpawner,
        [0x801BE974] = SoTN_rno0.RNO0_EntityExplosionVariants,
        [0x801BEA64] = SoTN_rno0.RNO0_EntityGreyPuff,
        [0x801BEB58] = SoTN_rno0.func_801BEB58_rno0,
        [0x801BED88] = SoTN_rno0.RNO0_UnkCollisionFunc5,
        [0x801BEE84] = SoTN_rno0.RNO0_UnkCollisionFunc4,
        [0x801BF404] = SoTN_rno0.RNO0_EntityIntenseExplosion,
        [0x801BF504] = SoTN_rno0.RNO0_InitializeUnkEntity,
        [0x801BF5D0] = SoTN_rno0.RNO0_MakeEntityFromId,
        [0x801BF698] = SoTN_rno0.RNO0_MakeExplosions,
        [0x801BF750] = SoTN_rno0.RNO0_EntityBigRedFireball,
        [0x801BF928] = SoTN_rno0.RNO0_UnkRecursivePrimFunc1,
        [0x801BFF08] = SoTN_rno0.RNO0_UnkRecursivePrimFunc2,
        [0x801C0608] = SoTN_rno0.RNO0_ClutLerp,
        [0x801C0800] = SoTN_rno0.RNO0_PlaySfxPositional,
        [0x801C08F8] = SoTN_rno0.func_801C08F8,
        [0x801C0AA0] = SoTN_rno0.func_801C0AA0,
        [0x801C0B5C] = SoTN_rno0.func_801C0B5C,
        [0x801C0C54] = SoTN_rno0.func_801C0C54,
        [0x801C0D8C] = SoTN_rno0.RNO0_UpdateBirdcages,
        [0x801C0DD4] = SoTN_rno0.RNO0_UpdateClockHands,
        [0x801C0E1C] = SoTN_rno0.func_801C0E1C,
        [0x801C1408] = SoTN_rno0.func_801C1408_rno0,
        [0x801C17B0] = SoTN_rno0.RNO0_EntityClockHands,
        [0x801C18C4] = SoTN_rno0.RNO0_EntityBirdcageDoor,
        [0x801C1B34] = SoTN_rno0.RNO0_UpdateStatueTiles,
        [0x801C1B80] = SoTN_rno0.RNO0_EntityStatue,
        [0x801C1EA8] = SoTN_rno0.RNO0_EntityStatueGear,
        [0x801C20B8] = SoTN_rno0.RNO0_UpdateStoneDoorTiles,
        [0x801C2158] = SoTN_rno0.RNO0_EntityStoneDoor,
        [0x801C2338] = SoTN_rno0.func_801C2338,
        [0x801C2340] = SoTN_rno0.func_801C2340,
        [0x801C2544] = SoTN_rno0.func_801C2544,
        [0x801C2A78] = SoTN_rno0.RNO0_EntityArmorLordFireWave,
        [0x801C2C50] = SoTN_rno0.func_801C2C50,
        [0x801C2C58] = SoTN_rno0.func_801C2C58_rno0,
        [0x801C2F68] = SoTN_rno0.func_801C2F68,
        [0x801C3EBC] = SoTN_rno0.func_801C3EBC,
        [0x801C4684] = SoTN_rno0.func_801C4684,
        [0x801C48F8] = SoTN_rno0.func_801C48F8,
        [0x801C499C] = SoTN_rno0.RNO0_StageNamePopupDissolver,
        [0x801C4B6C] = SoTN_rno0.RNO0_EntityStageNamePopup,
        [0x801C57F0] = SoTN_rno0.RNO0_EntitySoulStealOrb,
        [0x801C5B84] = SoTN_rno0.RNO0_EntityEnemyBlood,
        [0x801C6034] = SoTN_rno0.RNO0_EntityRoomForeground,
        [0x801C6120] = SoTN_rno0.RNO0_BottomCornerText,
        [0x801C6450] = SoTN_rno0.RNO0_EntityFloorTrap,
        [0x801C69FC] = SoTN_rno0.RNO0_EntityThornweed,
        [0x801C6D6C] = SoTN_rno0.RNO0_EntityCorpseweed,
        [0x801C7A9C] = SoTN_rno0.func_801C7A9C_rno0,
        [0x801C7F24] = SoTN_rno0.func_801C7F24,
        [0x801C8100] = SoTN_rno0.func_801C8100,
        [0x801C81A4] = SoTN_rno0.func_801C81A4,
        [0x801C86B4] = SoTN_rno0.func_801C86B4,
        [0x801C87B0] = SoTN_rno0.func_801C87B0,
        [0x801C8A74] = SoTN_rno0.func_801C8A74,
        [0x801C8B14] = SoTN_rno0.func_801C8B14,
        [0x801C8D44] = SoTN_rno0.func_801C8D44,
        [0x801C922C] = SoTN_rno0.func_801C922C,
        [0x801C9324] = SoTN_rno0.func_801C9324,
        [0x801C97D4] = SoTN_rno0.func_801C97D4,
        [0x801C992C] = SoTN_rno0.func_801C992C,
        [0x801C9A08] = SoTN_rno0.func_801C9A08,
        [0x801C9A60] = SoTN_rno0.func_801C9A60,
        [0x801C9B10] = SoTN_rno0.RNO0_polarPlacePart,
        [0x801C9BF0] = SoTN_rno0.func_801C9BF0,
        [0x801C9CE8] = SoTN_rno0.func_801C9CE8,
        [0x801C9D40] = SoTN_rno0.func_801C9D40,
        [0x801C9D9C] = SoTN_rno0.func_801C9D9C,
        [0x801C9F54] = SoTN_rno0.RNO0_ApproachTarget,
        [0x801C9FD4] = SoTN_rno0.func_801C9FD4,
        [0x801CA054] = SoTN_rno0.func_801CA054,
        [0x801CA0E4] = SoTN_rno0.func_801CA0E4,
        [0x801CA15C] = SoTN_rno0.RNO0_polarPlacePartsWithAngvel,
        [0x801CA1F0] = SoTN_rno0.func_801CA1F0,
        [0x801CA2AC] = SoTN_rno0.func_801CA2AC,
        [0x801CA320] = SoTN_rno0.func_801CA320,
        [0x801CA3F4] = SoTN_rno0.func_801CA3F4,
        [0x801CA4BC] = SoTN_rno0.func_801CA4BC,
        [0x801CA4FC] = SoTN_rno0.func_801CA4FC,
        [0x801CA52C] = SoTN_rno0.RNO0_polarPlacePartsList,
        [0x801CA5A0] = SoTN_rno0.func_801CA5A0,
        [0x801CA6D0] = SoTN_rno0.func_801CA6D0,
        [0x801CA7A0] = SoTN_rno0.func_801CA7A0,
        [0x801CA970] = SoTN_rno0.func_801CA970,
        [0x801CB534] = SoTN_rno0.RNO0_EntityGurkhaBodyParts,
        [0x801CB898] = SoTN_rno0.RNO0_EntityHammerWeapon,
        [0x801CBA58] = SoTN_rno0.func_801CBA58_rno0,
        [0x801CBA80] = SoTN_rno0.func_801CBA80,
        [0x801CBC2C] = SoTN_rno0.func_801CBC2C,
        [0x801CC990] = SoTN_rno0.func_801CC990,
        [0x801CCA1C] = SoTN_rno0.RNO0_EntityGurkhaWeapon,
        [0x801CCCEC] = SoTN_rno0.func_801CCCEC,
        [0x801CCE2C] = SoTN_rno0.func_801CCE2C,
        [0x801CCE64] = SoTN_rno0.func_801CCE64,
        [0x801CD02C] = SoTN_rno0.func_801CD02C,
        [0x801CDB70] = SoTN_rno0.func_801CDB70,
        [0x801CDB80] = SoTN_rno0.func_801CDB80,
        [0x801CDD3C] = SoTN_rno0.func_801CDD3C,
        [0x801CDD48] = SoTN_rno0.func_801CDD48,
        [0x801CDE24] = SoTN_rno0.func_801CDE24,
        [0x801CDEB0] = SoTN_rno0.RNO0_EntityBladeWeapon,
#if false // Left out of the build (see README): needs RNO0_EntitySubWeaponContainer, which nothing defines
        [0x801CE230] = SoTN_rno0.RNO0_EntitySubWeaponContainer,
#endif
#if false // Left out of the build (see README): needs RNO0_EntitySubWpnContGlass, which nothing defines
        [0x801CE720] = SoTN_rno0.RNO0_EntitySubWpnContGlass,
#endif
#if false // Left out of the build (see README): needs func_801CE83C, which nothing defines
        [0x801CE83C] = SoTN_rno0.func_801CE83C,
#endif
#if false // Left out of the build (see README): needs func_801CE9A0, which nothing defines
        [0x801CE9A0] = SoTN_rno0.func_801CE9A0,
#endif
#if false // Left out of the build (see README): needs func_801CEA6C, which nothing defines
        [0x801CEA6C] = SoTN_rno0.func_801CEA6C,
#endif
        [0x801CEB40] = SoTN_rno0.func_801CEB40,
        [0x801CEBF0] = SoTN_rno0.func_801CEBF0,
        [0x801CEEB4] = SoTN_rno0.func_801CEEB4,
        [0x801CF08C] = SoTN_rno0.func_801CF08C,
        [0x801CF24C] = SoTN_rno0.func_801CF24C,
        [0x801CF380] = SoTN_rno0.func_801CF380,
        [0x801CF5E0] = SoTN_rno0.func_801CF5E0_rno0,
        [0x801CF64C] = SoTN_rno0.func_801CF64C,
        [0x801CF7D0] = SoTN_rno0.func_801CF7D0,
        [0x801CF968] = SoTN_rno0.func_801CF968,
        [0x801CFB20] = SoTN_rno0.func_801CFB20,
        [0x801CFC98] = SoTN_rno0.func_801CFC98,
        [0x801CFD70] = SoTN_rno0.func_801CFD70,
        [0x801CFE6C] = SoTN_rno0.func_801CFE6C,
        [0x801CFEA0] = SoTN_rno0.func_801CFEA0,
        [0x801D068C] = SoTN_rno0.func_801D068C_rno0,
        [0x801D0CFC] = SoTN_rno0.func_801D0CFC,
        [0x801D136C] = SoTN_rno0.func_801D136C,
        [0x801D15C0] = SoTN_rno0.func_801D15C0,
        [0x801D1BF0] = SoTN_rno0.func_801D1BF0,
        [0x801D2038] = SoTN_rno0.func_801D2038,
        [0x801D21C8] = SoTN_rno0.func_801D21C8,
        [0x801D2264] = SoTN_rno0.func_801D2264,
        [0x801D24C8] = SoTN_rno0.RNO0_EntityMedusaHeadSpawner,
        [0x801D2694] = SoTN_rno0.func_801D2694,
        [0x801D26B8] = SoTN_rno0.RNO0_EntityMedusaHeadBlue,
        [0x801D289C] = SoTN_rno0.func_801D289C_rno0,
        [0x801D2914] = SoTN_rno0.RNO0_EntitySealedDoor,
        [0x801D3688] = SoTN_rno0.RNO0_UnkPrimHelper,
        [0x801D3A70] = SoTN_rno0.RNO0_UpdateAnimation,
        [0x801D3BC0] = SoTN_rno0.RNO0_FindFirstUnkPrim,
        [0x801D3BF0] = SoTN_rno0.RNO0_FindFirstUnkPrim2,
        [0x801D3C6C] = SoTN_rno0.RNO0_PrimToggleVisibility,
        [0x801D3CF4] = SoTN_rno0.RNO0_PrimResetNext,
        [0x801D3DD4] = SoTN_rno0.RNO0_UnkPolyFunc2,
        [0x801D3E28] = SoTN_rno0.func_801D3E28,
        [0x801D3E54] = SoTN_rno0.RNO0_PrimDecreaseBrightness
    };

}
