namespace Recompiled;
/// <summary>
/// Overlay function table for the BO7 overlay.
/// </summary>
public sealed class Bo7DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    /// <summary>
    /// Short identifier for this overlay, kept in lowercase as written.
    /// </summary>
    public string Name => "bo7";
    /// <summary>Overlay disc start LBA.</summary>
    public int LbaStart => 45786;
    /// <summary>
    /// Address at which the overlay image is loaded. Base and Size together bound the overlay's
    /// address range. Function keys in the table must stay within that range.
    /// </summary>
    public uint Base    => 0x80180000u;
    /// <summary>
    /// Size of the loaded overlay. With Base 0x80180000 and Size 0x23460 (144,480), the overlay
    /// spans 0x80180000 up to but not including 0x801A3460. Changing either value moves that bound,
    /// and every function address in the table must still fall below it.
    /// </summary>
    public uint Size    => 0x00023460u;

    /// <summary>
    /// Maps each original function entry address in this overlay to its translated routine. The
    /// runtime looks routines up here when it dispatches calls. Lookup is by exact key, so only the
    /// listed entry addresses resolve. An address that falls inside a function body finds nothing.
    /// The initializer uses the indexer form, so a repeated key would silently replace the earlier
    /// routine instead of throwing as Add does. Every key must be unique. Every key here lies in
    /// the range from Base up to Base plus Size: the lowest is 0x80180658 and the highest is
    /// 0x801A1EF4, both inside 0x80180000 to 0x801A3460. The table is built once per instance, when
    /// the object is constructed.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } =
        new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x80180658] = SoTN_bo7.func_80180658,
            [0x80192fbc] = SoTN_bo7.BO7_EntityBackgroundBlock,
            [0x8019309c] = SoTN_bo7.BO7_EntityLockCamera,
            [0x80193258] = SoTN_bo7.func_80193258,
            [0x801934e8] = SoTN_bo7.BO7_EntityBreakableDebris,
            [0x801938e0] = SoTN_bo7.BO7_UpdateFallingPebble,
            [0x801939cc] = SoTN_bo7.func_801939CC,
            [0x80193ab0] = SoTN_bo7.BO7_EntityDemonSwitchWall,
            [0x80193ef0] = SoTN_bo7.BO7_EntityBreakableWallDebris,
            [0x801941a0] = SoTN_bo7.BO7_EntityBreakableWall,
            [0x8019477c] = SoTN_bo7.func_8019477C,
            [0x80194ce0] = SoTN_bo7.func_80194CE0,
            [0x80194d3c] = SoTN_bo7.func_80194D3C,
            [0x801959e0] = SoTN_bo7.func_801959E0,
            [0x80195af0] = SoTN_bo7.func_80195AF0,
            [0x80195c50] = SoTN_bo7.func_80195C50,
#if false // Left out of the build (see README): needs func_801963D8, which nothing defines
            [0x801963d8] = SoTN_bo7.func_801963D8,
#endif
            [0x80196648] = SoTN_bo7.Random_bo7,
#if false // Left out of the build (see README): needs BO7_Update, which nothing defines
            [0x80196678] = SoTN_bo7.BO7_Update,
#endif
#if false // Left out of the build (see README): needs BO7_UpdateStageEntities, which nothing defines
            [0x80196974] = SoTN_bo7.BO7_UpdateStageEntities,
#endif
            [0x80196a7c] = SoTN_bo7.BO7_HitDetection,
            [0x80197b94] = SoTN_bo7.BO7_EntityDamageDisplay,
            [0x80198238] = SoTN_bo7.BO7_CreateEntityFromLayout,
            [0x801982fc] = SoTN_bo7.BO7_CreateEntityWhenInVerticalRange,
            [0x80198414] = SoTN_bo7.BO7_CreateEntityWhenInHorizontalRange,
            [0x8019852c] = SoTN_bo7.BO7_FindFirstEntityToTheRight,
            [0x80198578] = SoTN_bo7.BO7_FindFirstEntityToTheLeft,
            [0x801985d0] = SoTN_bo7.BO7_CreateEntitiesToTheRight,
            [0x801986cc] = SoTN_bo7.BO7_CreateEntitiesToTheLeft,
            [0x801987e0] = SoTN_bo7.BO7_FindFirstEntityAbove,
            [0x8019882c] = SoTN_bo7.BO7_FindFirstEntityBelow,
            [0x80198884] = SoTN_bo7.BO7_CreateEntitiesAbove,
            [0x80198980] = SoTN_bo7.BO7_CreateEntitiesBelow,
            [0x80198a94] = SoTN_bo7.BO7_InitRoomEntities,
            [0x80198c0c] = SoTN_bo7.BO7_UpdateRoomPosition,
            [0x80198cc0] = SoTN_bo7.BO7_CreateEntityFromCurrentEntity,
            [0x80198d34] = SoTN_bo7.BO7_CreateEntityFromEntity,
            [0x80198db0] = SoTN_bo7.func_80198DB0,
            [0x80198e28] = SoTN_bo7.BO7_EntityRedDoor,
            [0x80199a60] = SoTN_bo7.DestroyEntity_bo7,
            [0x80199acc] = SoTN_bo7.BO7_DestroyEntitiesFromIndex,
            [0x80199b48] = SoTN_bo7.BO7_PreventEntityFromRespawning,
            [0x80199b90] = SoTN_bo7.BO7_AnimateEntity,
            [0x80199c48] = SoTN_bo7.BO7_UnkAnimFunc,
            [0x80199d60] = SoTN_bo7.BO7_GetDistanceToPlayerX,
            [0x80199d9c] = SoTN_bo7.func_80199D9C,
            [0x80199dd0] = SoTN_bo7.BO7_GetSideToPlayer,
            [0x80199e14] = SoTN_bo7.func_80199E14,
            [0x80199e44] = SoTN_bo7.BO7_FallEntity,
            [0x80199e70] = SoTN_bo7.BO7_UnkCollisionFunc3,
            [0x8019a0e8] = SoTN_bo7.BO7_UnkCollisionFunc2,
            [0x8019a2d0] = SoTN_bo7.BO7_AllocEntity,
            [0x8019a330] = SoTN_bo7.func_8019A330,
            [0x8019a35c] = SoTN_bo7.func_8019A35C,
            [0x8019a378] = SoTN_bo7.BO7_SetEntityVelocityFromAngle,
            [0x8019a3e4] = SoTN_bo7.BO7_Ratan2Shifted,
            [0x8019a41c] = SoTN_bo7.BO7_GetAngleBetweenEntitiesShifted,
            [0x8019a464] = SoTN_bo7.BO7_GetAnglePointToEntityShifted,
            [0x8019a4ac] = SoTN_bo7.BO7_AdjustValueWithinThreshold,
            [0x8019a504] = SoTN_bo7.BO7_UnkEntityFunc0,
            [0x8019a590] = SoTN_bo7.BO7_Ratan2,
            [0x8019a5c0] = SoTN_bo7.BO7_GetAngleBetweenEntities,
            [0x8019a5f8] = SoTN_bo7.BO7_GetAnglePointToEntity,
            [0x8019a640] = SoTN_bo7.BO7_GetNormalizedAngle,
            [0x8019a6a0] = SoTN_bo7.func_8019A6A0,
            [0x8019a6c0] = SoTN_bo7.func_8019A6C0,
            [0x8019a6dc] = SoTN_bo7.BO7_EntityExplosionSpawn,
            [0x8019a770] = SoTN_bo7.BO7_InitializeEntity,
            [0x8019a86c] = SoTN_bo7.func_8019A86C,
            [0x8019a894] = SoTN_bo7.BO7_UnkCollisionFunc,
            [0x8019a9bc] = SoTN_bo7.BO7_CheckFieldCollision,
            [0x8019ab14] = SoTN_bo7.BO7_GetPlayerCollisionWith,
            [0x8019ae58] = SoTN_bo7.BO7_ReplaceBreakableWithItemDrop,
            [0x8019af10] = SoTN_bo7.BO7_PrizeDropFall,
            [0x8019af94] = SoTN_bo7.BO7_PrizeDropFall2,
            [0x8019b0f0] = SoTN_bo7.BO7_CollectHeart,
            [0x8019b170] = SoTN_bo7.BO7_CollectGold,
            [0x8019b24c] = SoTN_bo7.BO7_CollectSubweapon,
            [0x8019b364] = SoTN_bo7.BO7_CollectHeartVessel,
            [0x8019b408] = SoTN_bo7.BO7_CollectLifeVessel,
            [0x8019b458] = SoTN_bo7.func_8019B458,
            [0x8019b480] = SoTN_bo7.BO7_EntityPrizeDrop,
            [0x8019bcf4] = SoTN_bo7.BO7_EntityExplosion,
            [0x8019bdf0] = SoTN_bo7.BO7_BlinkItem,
            [0x8019be94] = SoTN_bo7.BO7_EntityEquipItemDrop,
            [0x8019c47c] = SoTN_bo7.BO7_BlitChar,
            [0x8019c72c] = SoTN_bo7.BO7_EntityRelicOrb,
            [0x8019d1fc] = SoTN_bo7.BO7_EntityHeartDrop,
            [0x8019d318] = SoTN_bo7.func_8019D318_bo7,
            [0x8019d874] = SoTN_bo7.BO7_CheckColliderOffsets,
            [0x8019d964] = SoTN_bo7.BO7_EntityUnkId13,
            [0x8019da74] = SoTN_bo7.BO7_EntityExplosionVariantsSpawner,
            [0x8019dba4] = SoTN_bo7.func_8019DBA4_bo7,
            [0x8019dc8c] = SoTN_bo7.BO7_EntityExplosionVariants,
            [0x8019dd7c] = SoTN_bo7.BO7_EntityGreyPuff,
            [0x8019de70] = SoTN_bo7.BO7_EntityOlroxDrool,
            [0x8019e0a0] = SoTN_bo7.BO7_UnkCollisionFunc5,
            [0x8019e19c] = SoTN_bo7.BO7_UnkCollisionFunc4,
            [0x8019e71c] = SoTN_bo7.BO7_EntityIntenseExplosion,
            [0x8019e81c] = SoTN_bo7.BO7_InitializeUnkEntity,
            [0x8019e8e8] = SoTN_bo7.BO7_MakeEntityFromId,
            [0x8019e9b0] = SoTN_bo7.BO7_MakeExplosions,
            [0x8019ea68] = SoTN_bo7.BO7_EntityBigRedFireball,
            [0x8019ec40] = SoTN_bo7.func_8019EC40_bo7,
            [0x8019f220] = SoTN_bo7.BO7_UnkRecursivePrimFunc2,
            [0x8019f920] = SoTN_bo7.BO7_ClutLerp,
            [0x8019fb18] = SoTN_bo7.BO7_PlaySfxPositional,
#if false // Left out of the build (see README): needs BO7_EntitySoulStealOrb, which nothing defines
            [0x8019fc10] = SoTN_bo7.BO7_EntitySoulStealOrb,
#endif
            [0x8019ffa4] = SoTN_bo7.BO7_EntityEnemyBlood,
            [0x801a0454] = SoTN_bo7.BO7_StageNamePopupDissolver,
            [0x801a0624] = SoTN_bo7.BO7_EntityStageNamePopup,
            [0x801a12a8] = SoTN_bo7.BO7_EntityRoomForeground,
            [0x801a1394] = SoTN_bo7.BO7_BottomCornerText,
            [0x801a16c4] = SoTN_bo7.BO7_UnkPrimHelper,
            [0x801a1aac] = SoTN_bo7.BO7_UpdateAnimation,
            [0x801a1bfc] = SoTN_bo7.BO7_FindFirstUnkPrim,
            [0x801a1c2c] = SoTN_bo7.BO7_FindFirstUnkPrim2,
            [0x801a1ca8] = SoTN_bo7.BO7_PrimToggleVisibility,
            [0x801a1d30] = SoTN_bo7.BO7_PrimResetNext,
            [0x801a1e10] = SoTN_bo7.BO7_UnkPolyFunc2,
#if false // Left out of the build (see README): needs func_801A1E64, which nothing defines
            [0x801a1e64] = SoTN_bo7.func_801A1E64,
#endif
            [0x801a1e90] = SoTN_bo7.BO7_PrimDecreaseBrightness,
            [0x801a1ef4] = SoTN_bo7.BO7_EntityLifeUpSpawn,
        };
}
