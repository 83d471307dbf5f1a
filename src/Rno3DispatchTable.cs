using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;

namespace Recompiled;

/// <summary>
/// Describes one level area that the runtime can load. Each member returns a constant, so every
/// instance reports the same placement and the same set of routines.
/// </summary>
public sealed class Rno3DispatchTable : IOverlay
{
    /// <summary>
    /// Short identifier reported for this area. It matches the suffix used in the recompiled
    /// routine names below.
    /// </summary>
    public string Name => "rno3";
    /// <summary>
    /// Disc position where the area's data starts, in the disc's block numbering. It has to stay in
    /// step with Size and Base, because the runtime reads the area from here and places it at Base.
    /// </summary>
    public int LbaStart => 36412;
    /// <summary>
    /// Load address of the area in the original address space. It is kept as uint because
    /// 0x80180000 is above int.MaxValue and would turn negative as an int. Offsets into the area
    /// are taken from this value, so a routine key minus Base gives its offset, for example
    /// 0x801B3EB0 - 0x80180000 = 0x33EB0.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Length of the area in bytes, 0x4A52C or 304428. Together with Base it sets the end address,
    /// 0x80180000 + 0x4A52C = 0x801CA52C, which fits in a uint without wrapping. Changing this
    /// value without moving Base shifts that end, and the last key, 0x801C9810, must stay below it.
    /// </summary>
    public uint Size => 0x0004A52C;

    /// <summary>
    /// Maps each original routine entry address to its recompiled body. The indexer-style
    /// initializer assigns through the dictionary's setter, so a repeated key would silently
    /// replace the earlier routine instead of throwing. Each address therefore has to appear
    /// exactly once. Lookup is by exact match only. An address inside a routine, such as 0x80180AE0
    /// just past the first entry, has no entry of its own. Every key should fall within Base to
    /// Base + Size. The keys run from 0x80180AD8, which is 0xAD8 past Base, to 0x801C9810, which is
    /// 0x49810 past Base, leaving 0xD1C bytes before the end. The ascending order is only for
    /// reading, since a dictionary does not depend on it. The table is built once per instance, and
    /// every read of the property returns that same dictionary.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x80180AD8] = SoTN_rno3.func_80180AD8,
            [0x80180AFC] = SoTN_rno3.func_80180AFC,
            [0x80180D54] = SoTN_rno3.func_80180D54,
            [0x80182AF0] = SoTN_rno3.func_80182AF0,
            [0x801832B8] = SoTN_rno3.func_801832B8,
            [0x801B02F0] = SoTN_rno3.RNO3_EntityBackgroundBlock,
            [0x801B03C4] = SoTN_rno3.RNO3_EntityLockCamera,
            [0x801B0580] = SoTN_rno3.func_801B0580,
            [0x801B06C8] = SoTN_rno3.func_801B06C8_rno3,
            [0x801B0BF0] = SoTN_rno3.func_801B0BF0,
            [0x801B0F50] = SoTN_rno3.func_801B0F50,
            [0x801B13AC] = SoTN_rno3.RNO3_EntityBackgroundTrees,
            [0x801B1674] = SoTN_rno3.func_801B1674,
            [0x801B18E0] = SoTN_rno3.RNO3_EntityLightningThunder,
            [0x801B1990] = SoTN_rno3.func_801B1990,
            [0x801B1A64] = SoTN_rno3.RNO3_DoorCascadePhysics,
            [0x801B1BC4] = SoTN_rno3.RNO3_EntityCavernDoorLever,
            [0x801B1D44] = SoTN_rno3.RNO3_EntityCavernDoorPlatform,
            [0x801B1E38] = SoTN_rno3.func_801B1E38,
            [0x801B2100] = SoTN_rno3.RNO3_UpdateWeightChains,
            [0x801B21A4] = SoTN_rno3.RNO3_EntityWeightsSwitch,
            [0x801B22CC] = SoTN_rno3.func_801B22CC,
            [0x801B2578] = SoTN_rno3.func_801B2578_rno3,
            [0x801B272C] = SoTN_rno3.RNO3_EntityHeartRoomSwitch,
            [0x801B2850] = SoTN_rno3.RNO3_EntityHeartRoomGoldDoor,
            [0x801B2BF0] = SoTN_rno3.func_801B2BF0,
            [0x801B2FA0] = SoTN_rno3.func_801B2FA0,
            [0x801B331C] = SoTN_rno3.func_801B331C,
            [0x801B34A8] = SoTN_rno3.RNO3_EntityFallingRock2,
            [0x801B362C] = SoTN_rno3.func_801B362C,
            [0x801B3AFC] = SoTN_rno3.RNO3_EntityFallingRock,
            [0x801B3C88] = SoTN_rno3.func_801B3C88,
            [0x801B3EB0] = SoTN_rno3.Random_rno3,
            [0x801B3EE0] = SoTN_rno3.RNO3_Update,
            [0x801B41DC] = SoTN_rno3.RNO3_UpdateStageEntities,
            [0x801B42E4] = SoTN_rno3.RNO3_HitDetection,
            [0x801B53FC] = SoTN_rno3.RNO3_EntityDamageDisplay,
            [0x801B5AA0] = SoTN_rno3.RNO3_CreateEntityFromLayout,
            [0x801B5B64] = SoTN_rno3.RNO3_CreateEntityWhenInVerticalRange,
            [0x801B5C7C] = SoTN_rno3.RNO3_CreateEntityWhenInHorizontalRange,
            [0x801B5D94] = SoTN_rno3.RNO3_FindFirstEntityToTheRight,
            [0x801B5DE0] = SoTN_rno3.RNO3_FindFirstEntityToTheLeft,
            [0x801B5E38] = SoTN_rno3.RNO3_CreateEntitiesToTheRight,
            [0x801B5F34] = SoTN_rno3.RNO3_CreateEntitiesToTheLeft,
            [0x801B6048] = SoTN_rno3.RNO3_FindFirstEntityAbove,
            [0x801B6094] = SoTN_rno3.RNO3_FindFirstEntityBelow,
            [0x801B60EC] = SoTN_rno3.RNO3_CreateEntitiesAbove,
            [0x801B61E8] = SoTN_rno3.RNO3_CreateEntitiesBelow,
            [0x801B62FC] = SoTN_rno3.RNO3_InitRoomEntities,
            [0x801B6474] = SoTN_rno3.RNO3_UpdateRoomPosition,
            [0x801B6528] = SoTN_rno3.RNO3_CreateEntityFromCurrentEntity,
            [0x801B659C] = SoTN_rno3.CreateEntityFromEntity_rno3,
            [0x801B6618] = SoTN_rno3.func_801B6618,
            [0x801B6690] = SoTN_rno3.RNO3_EntityRedDoor,
            [0x801B72C8] = SoTN_rno3.DestroyEntity_rno3,
            [0x801B7334] = SoTN_rno3.RNO3_DestroyEntitiesFromIndex,
            [0x801B73B0] = SoTN_rno3.RNO3_PreventEntityFromRespawning,
            [0x801B73F8] = SoTN_rno3.RNO3_AnimateEntity,
            [0x801B74B0] = SoTN_rno3.RNO3_UnkAnimFunc,
            [0x801B75C8] = SoTN_rno3.RNO3_GetDistanceToPlayerX,
            [0x801B7604] = SoTN_rno3.func_801B7604,
            [0x801B7638] = SoTN_rno3.RNO3_GetSideToPlayer,
            [0x801B767C] = SoTN_rno3.func_801B767C,
            [0x801B76AC] = SoTN_rno3.RNO3_FallEntity,
            [0x801B76D8] = SoTN_rno3.RNO3_UnkCollisionFunc3,
            [0x801B7950] = SoTN_rno3.RNO3_UnkCollisionFunc2,
            [0x801B7B38] = SoTN_rno3.RNO3_AllocEntity,
#if false // Left out of the build (see README): needs func_801B7B98_rno3, which nothing defines
            [0x801B7B98] = SoTN_rno3.func_801B7B98_rno3,
#endif
#if false // Left out of the build (see README): needs func_801B7BC4, which nothing defines
            [0x801B7BC4] = SoTN_rno3.func_801B7BC4,
#endif
#if false // Left out of the build (see README): needs RNO3_SetEntityVelocityFromAngle, which nothing defines
            [0x801B7BE0] = SoTN_rno3.RNO3_SetEntityVelocityFromAngle,
#endif
            [0x801B7C4C] = SoTN_rno3.RNO3_Ratan2Shifted,
            [0x801B7C84] = SoTN_rno3.RNO3_GetAngleBetweenEntitiesShifted,
            [0x801B7CCC] = SoTN_rno3.RNO3_GetAnglePointToEntityShifted,
            [0x801B7D14] = SoTN_rno3.RNO3_AdjustValueWithinThreshold,
            [0x801B7D6C] = SoTN_rno3.RNO3_UnkEntityFunc0,
#if false // Left out of the build (see README): needs func_801B7DF8_rno3, which nothing defines
            [0x801B7DF8] = SoTN_rno3.func_801B7DF8_rno3,
#endif
#if false // Left out of the build (see README): needs func_801B7E28_rno3, which nothing defines
            [0x801B7E28] = SoTN_rno3.func_801B7E28_rno3,
#endif
            [0x801B7E60] = SoTN_rno3.RNO3_GetAnglePointToEntity,
            [0x801B7EA8] = SoTN_rno3.RNO3_GetNormalizedAngle,
            [0x801B7F08] = SoTN_rno3.func_801B7F08,
            [0x801B7F28] = SoTN_rno3.func_801B7F28,
#if false // Left out of the build (see README): needs RNO3_EntityExplosionSpawn, which nothing defines
            [0x801B7F44] = SoTN_rno3.RNO3_EntityExplosionSpawn,
#endif
            [0x801B7FD8] = SoTN_rno3.RNO3_InitializeEntity,
#if false // Left out of the build (see README): needs func_801B80D4, which nothing defines
            [0x801B80D4] = SoTN_rno3.func_801B80D4,
#endif
            [0x801B80FC] = SoTN_rno3.RNO3_UnkCollisionFunc,
            [0x801B8224] = SoTN_rno3.RNO3_CheckFieldCollision,
            [0x801B837C] = SoTN_rno3.RNO3_GetPlayerCollisionWith,
            [0x801B86C0] = SoTN_rno3.func_801B86C0_rno3,
            [0x801B8778] = SoTN_rno3.RNO3_PrizeDropFall,
            [0x801B87FC] = SoTN_rno3.RNO3_PrizeDropFall2,
            [0x801B8958] = SoTN_rno3.RNO3_CollectHeart,
            [0x801B89D8] = SoTN_rno3.RNO3_CollectGold,
#if false // Left out of the build (see README): needs RNO3_CollectSubweapon, which nothing defines
            [0x801B8AB4] = SoTN_rno3.RNO3_CollectSubweapon,
#endif
            [0x801B8BCC] = SoTN_rno3.RNO3_CollectHeartVessel,
            [0x801B8C70] = SoTN_rno3.RNO3_CollectLifeVessel,
#if false // Left out of the build (see README): needs func_801B8CC0, which nothing defines
            [0x801B8CC0] = SoTN_rno3.func_801B8CC0,
#endif
            [0x801B8CE8] = SoTN_rno3.RNO3_EntityPrizeDrop,
            [0x801B955C] = SoTN_rno3.RNO3_EntityExplosion,
            [0x801B9658] = SoTN_rno3.RNO3_BlinkItem,
            [0x801B96FC] = SoTN_rno3.RNO3_EntityEquipItemDrop,
            [0x801B9CE4] = SoTN_rno3.RNO3_BlitChar,
            [0x801B9F94] = SoTN_rno3.RNO3_EntityRelicOrb,
            [0x801BAA64] = SoTN_rno3.RNO3_EntityHeartDrop,
            [0x801BAB8C] = SoTN_rno3.RNO3_EntityMessageBox,
            [0x801BB0E8] = SoTN_rno3.RNO3_CheckColliderOffsets,
            [0x801BB1D8] = SoTN_rno3.RNO3_EntityUnkId13,
            [0x801BB2E8] = SoTN_rno3.RNO3_EntityExplosionVariantsSpawner,
            [0x801BB418] = SoTN_rno3.RNO3_EntityGreyPuffSpawner,
            [0x801BB500] = SoTN_rno3.func_801BB500_rno3,
            [0x801BB5F0] = SoTN_rno3.RNO3_EntityGreyPuff,
            [0x801BB6E4] = SoTN_rno3.RNO3_EntityOlroxDrool,
            [0x801BB914] = SoTN_rno3.RNO3_UnkCollisionFunc5,
            [0x801BBA10] = SoTN_rno3.RNO3_UnkCollisionFunc4,
            [0x801BBF90] = SoTN_rno3.RNO3_EntityIntenseExplosion,
            [0x801BC090] = SoTN_rno3.func_801BC090_rno3,
            [0x801BC15C] = SoTN_rno3.func_801BC15C_rno3,
            [0x801BC224] = SoTN_rno3.RNO3_MakeExplosions,
            [0x801BC2DC] = SoTN_rno3.RNO3_EntityBigRedFireball,
            [0x801BC4B4] = SoTN_rno3.RNO3_UnkRecursivePrimFunc1,
            [0x801BCA94] = SoTN_rno3.RNO3_UnkRecursivePrimFunc2,
            [0x801BD194] = SoTN_rno3.RNO3_ClutLerp,
            [0x801BD38C] = SoTN_rno3.RNO3_PlaySfxPositional,
            [0x801BD484] = SoTN_rno3.RNO3_StageNamePopupDissolver,
            [0x801BD654] = SoTN_rno3.RNO3_EntityStageNamePopup,
            [0x801BE2D8] = SoTN_rno3.RNO3_EntitySoulStealOrb,
            [0x801BE66C] = SoTN_rno3.RNO3_EntityEnemyBlood,
            [0x801BEB1C] = SoTN_rno3.RNO3_EntityRoomForeground,
            [0x801BEC08] = SoTN_rno3.RNO3_BottomCornerText,
            [0x801BEF38] = SoTN_rno3.func_801BEF38,
            [0x801BF08C] = SoTN_rno3.func_801BF08C,
            [0x801BF1B4] = SoTN_rno3.func_801BF1B4,
            [0x801BF2A0] = SoTN_rno3.func_801BF2A0,
            [0x801BF308] = SoTN_rno3.RNO3_EntityFireWarg,
            [0x801C0714] = SoTN_rno3.RNO3_EntityUnkId30,
            [0x801C08A4] = SoTN_rno3.RNO3_EntityUnkId31,
            [0x801C0C88] = SoTN_rno3.RNO3_EntityExplosion3,
            [0x801C10D4] = SoTN_rno3.func_801C10D4,
            [0x801C1320] = SoTN_rno3.RNO3_EntityFireWargWaveAttack,
            [0x801C1408] = SoTN_rno3.func_801C1408_rno3,
            [0x801C16F4] = SoTN_rno3.RNO3_EntityUnkId2F,
            [0x801C191C] = SoTN_rno3.RNO3_EntityFireWargDeathBeams,
            [0x801C1DCC] = SoTN_rno3.func_801C1DCC,
            [0x801C1E70] = SoTN_rno3.func_801C1E70,
            [0x801C2380] = SoTN_rno3.func_801C2380,
            [0x801C247C] = SoTN_rno3.func_801C247C,
            [0x801C2740] = SoTN_rno3.func_801C2740,
            [0x801C27E0] = SoTN_rno3.func_801C27E0,
            [0x801C2A10] = SoTN_rno3.func_801C2A10,
            [0x801C2EF8] = SoTN_rno3.func_801C2EF8,
            [0x801C2FF0] = SoTN_rno3.func_801C2FF0,
            [0x801C34A0] = SoTN_rno3.func_801C34A0,
#if false // Left out of the build (see README): needs func_801C35F8, which nothing defines
            [0x801C35F8] = SoTN_rno3.func_801C35F8,
#endif
            [0x801C3DE0] = SoTN_rno3.func_801C3DE0,
            [0x801C406C] = SoTN_rno3.func_801C406C,
            [0x801C4178] = SoTN_rno3.func_801C4178,
            [0x801C4334] = SoTN_rno3.func_801C4334,
            [0x801C4468] = SoTN_rno3.func_801C4468_rno3,
            [0x801C48D8] = SoTN_rno3.func_801C48D8,
            [0x801C4B44] = SoTN_rno3.func_801C4B44,
            [0x801C4C50] = SoTN_rno3.func_801C4C50,
            [0x801C4D18] = SoTN_rno3.RNO3_SetupPrimsForEntitySpriteParts,
            [0x801C4F9C] = SoTN_rno3.func_801C4F9C,
            [0x801C5850] = SoTN_rno3.func_801C5850,
            [0x801C5F40] = SoTN_rno3.func_801C5F40_rno3,
            [0x801C63B0] = SoTN_rno3.RNO3_EntityVenusWeedDart,
            [0x801C6738] = SoTN_rno3.func_801C6738,
            [0x801C6940] = SoTN_rno3.func_801C6940,
            [0x801C6A70] = SoTN_rno3.func_801C6A70,
            [0x801C74DC] = SoTN_rno3.func_801C74DC,
            [0x801C7DF0] = SoTN_rno3.func_801C7DF0,
            [0x801C82F0] = SoTN_rno3.func_801C82F0,
            [0x801C868C] = SoTN_rno3.func_801C868C,
            [0x801C88E8] = SoTN_rno3.func_801C88E8,
            [0x801C8B8C] = SoTN_rno3.func_801C8B8C,
            [0x801C9044] = SoTN_rno3.RNO3_UnkPrimHelper,
            [0x801C942C] = SoTN_rno3.RNO3_UpdateAnimation,
            [0x801C957C] = SoTN_rno3.RNO3_FindFirstUnkPrim,
            [0x801C95AC] = SoTN_rno3.RNO3_FindFirstUnkPrim2,
            [0x801C9628] = SoTN_rno3.RNO3_PrimToggleVisibility,
            [0x801C96B0] = SoTN_rno3.RNO3_PrimResetNext,
            [0x801C9790] = SoTN_rno3.RNO3_UnkPolyFunc2,
            [0x801C97E4] = SoTN_rno3.func_801C97E4,
            [0x801C9810] = SoTN_rno3.RNO3_PrimDecreaseBrightness,
        };
}
