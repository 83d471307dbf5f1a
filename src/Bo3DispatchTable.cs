namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

using static Recompiled.SoTN_bo3;


/// <summary>
/// This class describes one loadable module through constants only. Every member returns the same
/// values on each access, so any two instances are interchangeable.
/// </summary>
public sealed class Bo3DispatchTable : IOverlay
{
    public string Name => "bo3";
    /// <summary>
    /// This is the disc sector where the module begins. It is a fixed constant that must stay in
    /// step with the disc image the runtime reads.
    /// </summary>
    public int LbaStart => 43534;
    /// <summary>
    /// Base and Size together fix the module's span. For example, 210224 is 0x33530, so the module
    /// covers 0x80180000 up to, but not including, 0x801B3530. Every Functions key must stay below
    /// that end.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Size is in bytes, counted from Base. Shrinking it below 0x31FBC would leave the last table
    /// entry, 0x801b1fbc, outside the module.
    /// </summary>
    public uint Size => 210224;
    /// <summary>
    /// Keys are absolute machine addresses, not offsets from Base, so moving Base means rewriting
    /// every key. Every key here lies between 0x8019cc68 and 0x801b1fbc, inside the range Base
    /// spans. Only routine entry points are keys, so an address inside a routine finds nothing.
    /// Entries are listed in ascending address order for reading only, because dictionary lookup
    /// does not depend on order. The initializer assigns through the indexer, so a repeated address
    /// silently replaces the earlier entry instead of throwing. Each value is a method group
    /// brought in by the static using, so it must take exactly a CpuContext and an IMemory and
    /// return nothing. The getter-only property builds this table once per instance.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8019cc68] = func_8019CC68,
            [0x8019cd30] = BO3_EntityLockCamera,
            [0x8019ceec] = BO3_EntityBreakable,
            [0x8019d160] = func_8019D160,
            [0x8019d1d4] = func_8019D1D4,
            [0x8019d51c] = func_8019D51C,
            [0x8019d768] = func_8019D768,
            [0x8019dbb8] = func_8019DBB8,
            [0x8019de08] = func_8019DE08,
            [0x8019e0d0] = func_8019E0D0,
            [0x8019e398] = func_8019E398,
            [0x8019e72c] = func_8019E72C,
            [0x8019ea54] = func_8019EA54,
            [0x8019ed3c] = func_8019ED3C,
            [0x8019f03c] = func_8019F03C,
            [0x8019f30c] = func_8019F30C,
            [0x8019f5dc] = func_8019F5DC,
            [0x8019f818] = func_8019F818,
            [0x8019fad8] = func_8019FAD8,
            [0x8019fdc4] = func_8019FDC4_bo3,
            [0x801a0034] = func_801A0034,
            [0x801a032c] = func_801A032C,
            [0x801a051c] = func_801A051C,
            [0x801a069c] = func_801A069C,
            [0x801a071c] = func_801A071C,
            [0x801a07cc] = func_801A07CC,
            [0x801a09dc] = func_801A09DC,
            [0x801a0a80] = func_801A0A80,
            [0x801a1120] = func_801A1120,
            [0x801a16e4] = func_801A16E4,
            [0x801a1a6c] = func_801A1A6C,
            [0x801a1b7c] = func_801A1B7C,
            [0x801a1be8] = func_801A1BE8,
            [0x801a1ee4] = func_801A1EE4,
            [0x801a27ec] = BO3_EntityWaterDrop,
            [0x801a2a90] = func_801A2A90,
            [0x801a2aec] = func_801A2AEC,
            [0x801a365c] = func_801A365C,
            [0x801a3cd8] = func_801A3CD8,
            [0x801a3ee0] = func_801A3EE0,
            [0x801a42a8] = func_801A42A8,
            [0x801a4680] = func_801A4680,
            [0x801a4988] = func_801A4988,
            [0x801a4c0c] = func_801A4C0C,
            [0x801a4e24] = func_801A4E24,
            [0x801a4fb8] = func_801A4FB8,
            [0x801a516c] = func_801A516C,
            [0x801a51e4] = func_801A51E4,
            [0x801a5338] = func_801A5338,
            [0x801a57a4] = func_801A57A4,
            [0x801a5948] = func_801A5948,
#if false // Left out of the build (see README): needs BO3_CreateExplosionPuff, which nothing defines
            [0x801a5e4c] = BO3_CreateExplosionPuff,
#endif
#if false // Left out of the build (see README): needs func_801A5F0C, which nothing defines
            [0x801a5f0c] = func_801A5F0C,
#endif
#if false // Left out of the build (see README): needs func_801A61F0, which nothing defines
            [0x801a61f0] = func_801A61F0,
#endif
            [0x801a6370] = func_801A6370,
            [0x801a6568] = func_801A6568_bo3,
            [0x801a6704] = Random_bo3,
            [0x801a6734] = BO3_Update,
            [0x801a6a30] = BO3_UpdateStageEntities,
            [0x801a6b38] = BO3_HitDetection,
            [0x801a7c50] = BO3_EntityDamageDisplay,
            [0x801a82f4] = BO3_CreateEntityFromLayout,
            [0x801a83b8] = BO3_CreateEntityWhenInVerticalRange,
            [0x801a84d0] = BO3_CreateEntityWhenInHorizontalRange,
            [0x801a85e8] = BO3_FindFirstEntityToTheRight,
            [0x801a8634] = FindFirstEntityToTheLeft_bo3,
            [0x801a868c] = BO3_CreateEntitiesToTheRight,
            [0x801a8788] = BO3_CreateEntitiesToTheLeft,
            [0x801a889c] = BO3_FindFirstEntityAbove,
            [0x801a88e8] = BO3_FindFirstEntityBelow,
            [0x801a8940] = CreateEntitiesAbove_bo3,
            [0x801a8a3c] = BO3_CreateEntitiesBelow,
            [0x801a8b50] = BO3_InitRoomEntities,
            [0x801a8cc8] = BO3_UpdateRoomPosition,
            [0x801a8d7c] = BO3_CreateEntityFromCurrentEntity,
            [0x801a8df0] = CreateEntityFromEntity_bo3,
            [0x801a8e6c] = func_801A8E6C,
            [0x801a8ee4] = BO3_EntityRedDoor,
            [0x801a9b1c] = DestroyEntity_bo3,
            [0x801a9b88] = BO3_DestroyEntitiesFromIndex,
            [0x801a9c04] = BO3_PreventEntityFromRespawning,
            [0x801a9c4c] = BO3_AnimateEntity,
            [0x801a9d04] = BO3_UnkAnimFunc,
            [0x801a9e1c] = BO3_GetDistanceToPlayerX,
            [0x801a9e58] = func_801A9E58,
            [0x801a9e8c] = BO3_GetSideToPlayer,
            [0x801a9ed0] = func_801A9ED0,
            [0x801a9f00] = BO3_FallEntity,
            [0x801a9f2c] = BO3_UnkCollisionFunc3,
            [0x801aa1a4] = BO3_UnkCollisionFunc2,
            [0x801aa38c] = BO3_AllocEntity,
            [0x801aa3ec] = func_801AA3EC,
            [0x801aa418] = func_801AA418,
            [0x801aa434] = BO3_SetEntityVelocityFromAngle,
            [0x801aa4a0] = BO3_Ratan2Shifted,
            [0x801aa4d8] = BO3_GetAngleBetweenEntitiesShifted,
            [0x801aa520] = BO3_GetAnglePointToEntityShifted,
            [0x801aa568] = BO3_AdjustValueWithinThreshold,
            [0x801aa5c0] = func_801AA5C0_bo3,
            [0x801aa64c] = BO3_Ratan2,
            [0x801aa67c] = BO3_GetAngleBetweenEntities,
            [0x801aa6b4] = BO3_GetAnglePointToEntity,
            [0x801aa6fc] = BO3_GetNormalizedAngle,
            [0x801aa75c] = func_801AA75C,
            [0x801aa77c] = func_801AA77C,
            [0x801aa798] = BO3_EntityExplosionSpawn,
            [0x801aa82c] = BO3_InitializeEntity,
            [0x801aa928] = func_801AA928,
            [0x801aa950] = func_801AA950_bo3,
            [0x801aaa78] = func_801AAA78_bo3,
            [0x801aabd0] = BO3_GetPlayerCollisionWith,
            [0x801aaf14] = BO3_ReplaceBreakableWithItemDrop,
            [0x801aafcc] = BO3_PrizeDropFall,
            [0x801ab050] = BO3_PrizeDropFall2,
            [0x801ab1ac] = BO3_CollectHeart,
            [0x801ab22c] = BO3_CollectGold,
            [0x801ab308] = BO3_CollectSubweapon,
            [0x801ab420] = BO3_CollectHeartVessel,
            [0x801ab4c4] = BO3_CollectLifeVessel,
            [0x801ab514] = func_801AB514,
            [0x801ab53c] = BO3_EntityPrizeDrop,
#if false // Left out of the build (see README): needs BO3_EntityExplosion, which nothing defines
            [0x801abdb0] = BO3_EntityExplosion,
#endif
            [0x801abeac] = BO3_BlinkItem,
#if false // Left out of the build (see README): needs BO3_EntityEquipItemDrop, which nothing defines
            [0x801abf50] = BO3_EntityEquipItemDrop,
#endif
            [0x801ac538] = BO3_BlitChar,
            [0x801ac7e8] = func_801AC7E8_bo3,
            [0x801ad2b8] = BO3_EntityHeartDrop,
            [0x801ad3e0] = BO3_EntityMessageBox,
            [0x801ad93c] = BO3_CheckColliderOffsets,
            [0x801ada2c] = BO3_EntityUnkId13,
            [0x801adb3c] = BO3_EntityExplosionVariantsSpawner,
            [0x801adc6c] = BO3_EntityGreyPuffSpawner,
            [0x801add54] = BO3_EntityExplosionVariants,
            [0x801ade44] = BO3_EntityGreyPuff,
            [0x801adf38] = BO3_EntityOlroxDrool,
            [0x801ae168] = BO3_UnkCollisionFunc5,
            [0x801ae264] = BO3_UnkCollisionFunc4,
            [0x801ae7e4] = BO3_EntityIntenseExplosion,
            [0x801ae8e4] = BO3_InitializeUnkEntity,
            [0x801ae9b0] = BO3_MakeEntityFromId,
            [0x801aea78] = BO3_MakeExplosions,
            [0x801aeb30] = BO3_EntityBigRedFireball,
            [0x801aed08] = BO3_UnkRecursivePrimFunc1,
            [0x801af2e8] = BO3_UnkRecursivePrimFunc2,
            [0x801af9e8] = func_801AF9E8_bo3,
            [0x801afbe0] = BO3_PlaySfxPositional,
            [0x801afcd8] = BO3_StageNamePopupDissolver,
            [0x801afea8] = BO3_EntityStageNamePopup,
            [0x801b0b2c] = BO3_EntitySoulStealOrb,
            [0x801b0ec0] = BO3_EntityEnemyBlood,
            [0x801b1370] = BO3_EntityRoomForeground,
            [0x801b145c] = BO3_BottomCornerText,
            [0x801b178c] = BO3_UnkPrimHelper,
            [0x801b1b74] = BO3_UpdateAnimation,
            [0x801b1cc4] = BO3_FindFirstUnkPrim,
            [0x801b1cf4] = BO3_FindFirstUnkPrim2,
            [0x801b1d70] = BO3_PrimToggleVisibility,
            [0x801b1df8] = BO3_PrimResetNext,
            [0x801b1ed8] = BO3_UnkPolyFunc2,
            [0x801b1f2c] = func_801B1F2C,
            [0x801b1f58] = BO3_PrimDecreaseBrightness,
            [0x801b1fbc] = BO3_EntityLifeUpSpawn,
        };
}
