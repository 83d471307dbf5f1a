/*
 * Describes one loadable overlay to the runtime through the IOverlay interface. It gives a name,
 * an LbaStart value, the address window the overlay occupies in emulated memory, and a table from
 * guest entry addresses to native handlers. Every member except Functions is an expression-bodied
 * property that returns a constant, and nothing in the type changes after construction. A caller
 * that holds a guest address can look it up in Functions and invoke the matching handler with the
 * current CpuContext and IMemory, so control passes from a guest-address call into one of the
 * static methods the table points to.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Has no explicit constructor and no other fields, so creating an instance only runs the Functions
/// initializer. Each instance therefore builds its own dictionary, while the remaining properties
/// are recomputed constants and cost nothing to read.
/// </summary>
public sealed class Rbo2DispatchTable : IOverlay
{
    /// <summary>
    /// Short identifier for the overlay, returned as the literal "rbo2" on every read; it is used
    /// as it stands and not derived from anything else in the type.
    /// </summary>
    public string Name => "rbo2";
    /// <summary>
    /// Fixed integer returned unchanged on each read; nothing else in this type refers to it or
    /// computes from it.
    /// </summary>
    public int LbaStart => 45531;
    /// <summary>
    /// Start of the overlay's address window. Every key in Functions sits at or above this value.
    /// The lowest entry, 0x80180A30, is offset 0xA30 from Base.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Length of the window in bytes: 0x2E948 is 190792. The window ends, exclusive, at 0x80180000
    /// + 0x2E948 = 0x801AE948. The highest key, 0x801AD32C, lies 0x161C below that end, so every
    /// entry in Functions falls inside [Base, Base + Size). Shrinking Size or moving Base would
    /// leave some keys outside the window this type reports.
    /// </summary>
    public uint Size => 0x2E948;

    /// <summary>
    /// Built once per instance by a get-only auto-property initializer and exposed only through the
    /// read-only interface. The initializer uses indexer syntax ([key] = value), so a repeated
    /// address would silently overwrite the earlier entry rather than throw as an Add-style { key,
    /// value } initializer would. Lookup needs the exact entry address: an address partway into a
    /// routine, such as 0x80180A34, has no entry. The keys are written in ascending order, but
    /// Dictionary neither keeps nor relies on that order. Each value takes the CPU context and
    /// memory interface and returns nothing, so any result must come back through those two
    /// objects.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x80180A30] = SoTN_rbo2.func_80180A30,
            [0x801992EC] = SoTN_rbo2.func_801992EC,
            [0x80199318] = SoTN_rbo2.func_80199318,
            [0x80199374] = SoTN_rbo2.func_80199374,
            [0x801993A0] = SoTN_rbo2.func_801993A0,
            [0x8019B000] = SoTN_rbo2.func_8019B000,
            [0x8019B0C8] = SoTN_rbo2.RBO2_EntityLockCamera,
            [0x8019B284] = SoTN_rbo2.RBO2_EntityBreakable,
            [0x8019B3B8] = SoTN_rbo2.func_8019B3B8,
            [0x8019B430] = SoTN_rbo2.func_8019B430,
            [0x8019B4AC] = SoTN_rbo2.RBO2_ApproachTarget,
            [0x8019B52C] = SoTN_rbo2.func_8019B52C,
            [0x8019C718] = SoTN_rbo2.func_8019C718,
            [0x8019C924] = SoTN_rbo2.func_8019C924,
            [0x8019D4CC] = SoTN_rbo2.func_8019D4CC,
            [0x8019D950] = SoTN_rbo2.func_8019D950,
            [0x8019DA04] = SoTN_rbo2.func_8019DA04,
            [0x8019E558] = SoTN_rbo2.func_8019E558,
            [0x8019E920] = SoTN_rbo2.func_8019E920,
            [0x8019ECCC] = SoTN_rbo2.func_8019ECCC,
            [0x8019ED80] = SoTN_rbo2.func_8019ED80,
            [0x8019EE4C] = SoTN_rbo2.RBO2_polarPlacePartsWithAngvel,
            [0x8019EEE0] = SoTN_rbo2.func_8019EEE0,
            [0x8019EF60] = SoTN_rbo2.func_8019EF60,
            [0x8019EFF0] = SoTN_rbo2.func_8019EFF0,
            [0x8019F0AC] = SoTN_rbo2.func_8019F0AC,
            [0x8019F0EC] = SoTN_rbo2.func_8019F0EC,
            [0x8019F11C] = SoTN_rbo2.RBO2_polarPlacePartsList,
            [0x8019F190] = SoTN_rbo2.func_8019F190,
            [0x8019F260] = SoTN_rbo2.func_8019F260,
            [0x8019F4AC] = SoTN_rbo2.func_8019F4AC,
            [0x8019F80C] = SoTN_rbo2.func_8019F80C,
            [0x8019FD70] = SoTN_rbo2.RBO2_CutsceneUnk1,
            [0x8019FDC4] = SoTN_rbo2.func_8019FDC4_rbo2,
            [0x8019FF88] = SoTN_rbo2.RBO2_CutsceneUnk3,
            [0x8019FFE4] = SoTN_rbo2.RBO2_CutsceneUnk4,
            [0x801A009C] = SoTN_rbo2.RBO2_DrawCutsceneActorName,
            [0x801A0220] = SoTN_rbo2.func_801A0220,
            [0x801A024C] = SoTN_rbo2.RBO2_CutsceneRun,
            [0x801A0528] = SoTN_rbo2.RBO2_ScaleCutsceneAvatar,
            [0x801A062C] = SoTN_rbo2.func_801A062C,
            [0x801A1704] = SoTN_rbo2.func_801A1704_rbo2,
            [0x801A1760] = SoTN_rbo2.func_801A1760,
            [0x801A17C8] = SoTN_rbo2.func_801A17C8,
            [0x801A1A80] = SoTN_rbo2.Random_rbo2,
            [0x801A1AB0] = SoTN_rbo2.RBO2_Update,
            [0x801A1DAC] = SoTN_rbo2.RBO2_UpdateStageEntities,
            [0x801A1EB4] = SoTN_rbo2.RBO2_HitDetection,
            [0x801A2FCC] = SoTN_rbo2.RBO2_EntityDamageDisplay,
            [0x801A3670] = SoTN_rbo2.RBO2_CreateEntityFromLayout,
            [0x801A3734] = SoTN_rbo2.RBO2_CreateEntityWhenInVerticalRange,
            [0x801A384C] = SoTN_rbo2.RBO2_CreateEntityWhenInHorizontalRange,
            [0x801A3964] = SoTN_rbo2.RBO2_FindFirstEntityToTheRight,
            [0x801A39B0] = SoTN_rbo2.RBO2_FindFirstEntityToTheLeft,
            [0x801A3A08] = SoTN_rbo2.RBO2_CreateEntitiesToTheRight,
            [0x801A3B04] = SoTN_rbo2.RBO2_CreateEntitiesToTheLeft,
            [0x801A3C18] = SoTN_rbo2.RBO2_FindFirstEntityAbove,
            [0x801A3C64] = SoTN_rbo2.RBO2_FindFirstEntityBelow,
            [0x801A3CBC] = SoTN_rbo2.RBO2_CreateEntitiesAbove,
            [0x801A3DB8] = SoTN_rbo2.RBO2_CreateEntitiesBelow,
            [0x801A3ECC] = SoTN_rbo2.RBO2_InitRoomEntities,
            [0x801A4044] = SoTN_rbo2.RBO2_UpdateRoomPosition,
            [0x801A40F8] = SoTN_rbo2.RBO2_CreateEntityFromCurrentEntity,
            [0x801A416C] = SoTN_rbo2.RBO2_CreateEntityFromEntity,
            [0x801A41E8] = SoTN_rbo2.func_801A41E8,
            [0x801A4260] = SoTN_rbo2.RBO2_EntityRedDoor,
            [0x801A4E98] = SoTN_rbo2.DestroyEntity_rbo2,
            [0x801A4F04] = SoTN_rbo2.RBO2_DestroyEntitiesFromIndex,
            [0x801A4F80] = SoTN_rbo2.RBO2_PreventEntityFromRespawning,
            [0x801A4FC8] = SoTN_rbo2.RBO2_AnimateEntity,
            [0x801A5080] = SoTN_rbo2.RBO2_UnkAnimFunc,
            [0x801A5198] = SoTN_rbo2.RBO2_GetDistanceToPlayerX,
            [0x801A51D4] = SoTN_rbo2.func_801A51D4,
            [0x801A5208] = SoTN_rbo2.RBO2_GetSideToPlayer,
            [0x801A524C] = SoTN_rbo2.func_801A524C,
            [0x801A527C] = SoTN_rbo2.func_801A527C_rbo2,
            [0x801A52A8] = SoTN_rbo2.RBO2_UnkCollisionFunc3,
            [0x801A5520] = SoTN_rbo2.RBO2_UnkCollisionFunc2,
            [0x801A5708] = SoTN_rbo2.RBO2_AllocEntity,
            [0x801A5768] = SoTN_rbo2.func_801A5768,
            [0x801A5794] = SoTN_rbo2.func_801A5794_rbo2,
            [0x801A57B0] = SoTN_rbo2.RBO2_SetEntityVelocityFromAngle,
            [0x801A581C] = SoTN_rbo2.RBO2_Ratan2Shifted,
            [0x801A5854] = SoTN_rbo2.RBO2_GetAngleBetweenEntitiesShifted,
            [0x801A589C] = SoTN_rbo2.RBO2_GetAnglePointToEntityShifted,
            [0x801A58E4] = SoTN_rbo2.RBO2_AdjustValueWithinThreshold,
            [0x801A593C] = SoTN_rbo2.func_801A593C_rbo2,
            [0x801A59C8] = SoTN_rbo2.RBO2_Ratan2,
            [0x801A59F8] = SoTN_rbo2.RBO2_GetAngleBetweenEntities,
            [0x801A5A30] = SoTN_rbo2.RBO2_GetAnglePointToEntity,
            [0x801A5A78] = SoTN_rbo2.RBO2_GetNormalizedAngle,
            [0x801A5AD8] = SoTN_rbo2.func_801A5AD8,
            [0x801A5AF8] = SoTN_rbo2.func_801A5AF8,
            [0x801A5B14] = SoTN_rbo2.RBO2_EntityExplosionSpawn,
            [0x801A5BA8] = SoTN_rbo2.RBO2_InitializeEntity,
            [0x801A5CA4] = SoTN_rbo2.func_801A5CA4,
            [0x801A5CCC] = SoTN_rbo2.RBO2_UnkCollisionFunc,
            [0x801A5DF4] = SoTN_rbo2.RBO2_CheckFieldCollision,
            [0x801A5F4C] = SoTN_rbo2.RBO2_GetPlayerCollisionWith,
            [0x801A6290] = SoTN_rbo2.RBO2_ReplaceBreakableWithItemDrop,
            [0x801A6348] = SoTN_rbo2.RBO2_PrizeDropFall,
            [0x801A63CC] = SoTN_rbo2.RBO2_PrizeDropFall2,
            [0x801A6528] = SoTN_rbo2.RBO2_CollectHeart,
            [0x801A65A8] = SoTN_rbo2.RBO2_CollectGold,
            [0x801A6684] = SoTN_rbo2.RBO2_CollectSubweapon,
            [0x801A679C] = SoTN_rbo2.RBO2_CollectHeartVessel,
            [0x801A6840] = SoTN_rbo2.RBO2_CollectLifeVessel,
            [0x801A6890] = SoTN_rbo2.func_801A6890_rbo2,
            [0x801A68B8] = SoTN_rbo2.RBO2_EntityPrizeDrop,
            [0x801A712C] = SoTN_rbo2.RBO2_EntityExplosion,
            [0x801A7228] = SoTN_rbo2.RBO2_BlinkItem,
            [0x801A72CC] = SoTN_rbo2.RBO2_EntityEquipItemDrop,
            [0x801A78B4] = SoTN_rbo2.RBO2_BlitChar,
            [0x801A7B64] = SoTN_rbo2.func_801A7B64,
            [0x801A8634] = SoTN_rbo2.func_801A8634,
            [0x801A8750] = SoTN_rbo2.RBO2_EntityMessageBox,
            [0x801A8CAC] = SoTN_rbo2.RBO2_CheckColliderOffsets,
            [0x801A8D9C] = SoTN_rbo2.func_801A8D9C_rbo2,
            [0x801A8EAC] = SoTN_rbo2.RBO2_EntityExplosionVariantsSpawner,
            [0x801A8FDC] = SoTN_rbo2.RBO2_EntityGreyPuffSpawner,
            [0x801A90C4] = SoTN_rbo2.RBO2_EntityExplosionVariants,
            [0x801A91B4] = SoTN_rbo2.RBO2_EntityGreyPuff,
            [0x801A92A8] = SoTN_rbo2.RBO2_EntityOlroxDrool,
            [0x801A94D8] = SoTN_rbo2.RBO2_UnkCollisionFunc5,
            [0x801A95D4] = SoTN_rbo2.RBO2_UnkCollisionFunc4,
            [0x801A9B54] = SoTN_rbo2.RBO2_EntityIntenseExplosion,
            [0x801A9C54] = SoTN_rbo2.RBO2_InitializeUnkEntity,
            [0x801A9D20] = SoTN_rbo2.RBO2_MakeEntityFromId,
            [0x801A9DE8] = SoTN_rbo2.RBO2_MakeExplosions,
            [0x801A9EA0] = SoTN_rbo2.RBO2_EntityBigRedFireball,
            [0x801AA078] = SoTN_rbo2.RBO2_UnkRecursivePrimFunc1,
            [0x801AA658] = SoTN_rbo2.RBO2_UnkRecursivePrimFunc2,
            [0x801AAD58] = SoTN_rbo2.RBO2_ClutLerp,
            [0x801AAF50] = SoTN_rbo2.RBO2_PlaySfxPositional,
            [0x801AB048] = SoTN_rbo2.RBO2_StageNamePopupDissolver,
            [0x801AB218] = SoTN_rbo2.RBO2_EntityStageNamePopup,
            [0x801ABE9C] = SoTN_rbo2.RBO2_EntitySoulStealOrb,
            [0x801AC230] = SoTN_rbo2.RBO2_EntityEnemyBlood,
            [0x801AC6E0] = SoTN_rbo2.RBO2_EntityRoomForeground,
            [0x801AC7CC] = SoTN_rbo2.BottomCornerText_rbo2,
            [0x801ACAFC] = SoTN_rbo2.RBO2_UnkPrimHelper,
            [0x801ACEE4] = SoTN_rbo2.RBO2_UpdateAnimation,
            [0x801AD034] = SoTN_rbo2.RBO2_FindFirstUnkPrim,
            [0x801AD064] = SoTN_rbo2.func_801AD064_rbo2,
            [0x801AD0E0] = SoTN_rbo2.RBO2_PrimToggleVisibility,
            [0x801AD168] = SoTN_rbo2.RBO2_PrimResetNext,
            [0x801AD248] = SoTN_rbo2.RBO2_UnkPolyFunc2,
            [0x801AD29C] = SoTN_rbo2.func_801AD29C,
            [0x801AD2C8] = SoTN_rbo2.RBO2_PrimDecreaseBrightness,
            [0x801AD32C] = SoTN_rbo2.RBO2_EntityLifeUpSpawn,
        };
}
