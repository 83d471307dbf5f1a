namespace Recompiled;

public sealed class Te3DispatchTable : global::ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "te3";
    public int LbaStart => 41554;
    public uint Base => 0x8018_0000u;
    public uint Size => 349248;

    public global::System.Collections.Generic.IReadOnlyDictionary<uint, global::System.Action<global::ZalriVel.Runtime.Context.CpuContext, global::ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new global::System.Collections.Generic.Dictionary<uint, global::System.Action<global::ZalriVel.Runtime.Context.CpuContext, global::ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x80181af8u] = global::Recompiled.SoTN_te3.func_80181AF8,
        [0x801b3110u] = global::Recompiled.SoTN_te3.func_801B3110,
        [0x801b327cu] = global::Recompiled.SoTN_te3.func_801B327C,
        [0x801b94a4u] = global::Recompiled.SoTN_te3.TE3_EntityBackgroundBlock,
        [0x801b95b8u] = global::Recompiled.SoTN_te3.TE3_PlayerIsWithinHitbox,
        [0x801b963cu] = global::Recompiled.SoTN_te3.TE3_EntityLockCamera,
#if false // Left out of the build (see README): needs TE3_EntityBreakable, itself left out
        [0x801b9a98u] = global::SoTN_te3.TE3_EntityBreakable,
#endif
        [0x801b9be8u] = global::Recompiled.SoTN_te3.Random_te3,
        [0x801b9c18u] = global::Recompiled.SoTN_te3.Update_te3,
        [0x801b9f14u] = global::Recompiled.SoTN_te3.TE3_UpdateStageEntities,
        [0x801ba03cu] = global::Recompiled.SoTN_te3.TE3_HitDetection_mad_Impl,
        [0x801bb124u] = global::Recompiled.SoTN_te3.TE3_EntityDamageDisplay,
        [0x801bb7c8u] = global::Recompiled.SoTN_te3.TE3_CreateEntityFromLayout,
        [0x801bb88cu] = global::Recompiled.SoTN_te3.TE3_CreateEntityWhenInVerticalRange,
#if false // Left out of the build (see README): needs TE3_CreateEntityWhenInHorizontalRange_mad_Impl, which nothing defines
        [0x801bb9a4u] = global::SoTN_te3.TE3_CreateEntityWhenInHorizontalRange_mad_Impl,
#endif
#if false // Left out of the build (see README): needs TE3_FindFirstEntityToTheRight, which nothing defines
        [0x801bbabcu] = global::SoTN_te3.TE3_FindFirstEntityToTheRight,
#endif
#if false // Left out of the build (see README): needs TE3_FindFirstEntityToTheLeft, which nothing defines
        [0x801bbb08u] = global::SoTN_te3.TE3_FindFirstEntityToTheLeft,
#endif
#if false // Left out of the build (see README): needs TE3_CreateEntitiesToTheRight, which nothing defines
        [0x801bbb60u] = global::SoTN_te3.TE3_CreateEntitiesToTheRight,
#endif
#if false // Left out of the build (see README): needs TE3_CreateEntitiesToTheLeft, which nothing defines
        [0x801bbc5cu] = global::SoTN_te3.TE3_CreateEntitiesToTheLeft,
#endif
#if false // Left out of the build (see README): needs TE3_FindFirstEntityAbove, which nothing defines
        [0x801bbd5cu] = global::SoTN_te3.TE3_FindFirstEntityAbove,
#endif
#if false // Left out of the build (see README): needs TE3_FindFirstEntityBelow, which nothing defines
        [0x801bbda8u] = global::SoTN_te3.TE3_FindFirstEntityBelow,
#endif
#if false // Left out of the build (see README): needs TE3_CreateEntitiesAbove, which nothing defines
        [0x801bbe00u] = global::SoTN_te3.TE3_CreateEntitiesAbove,
#endif
#if false // Left out of the build (see README): needs TE3_CreateEntitiesBelow, which nothing defines
        [0x801bbefcu] = global::SoTN_te3.TE3_CreateEntitiesBelow,
#endif
#if false // Left out of the build (see README): needs func_801BC010, which nothing defines
        [0x801bc010u] = global::SoTN_te3.func_801BC010,
#endif
#if false // Left out of the build (see README): needs TE3_UpdateRoomPosition_mad_Impl, which nothing defines
        [0x801bc188u] = global::SoTN_te3.TE3_UpdateRoomPosition_mad_Impl,
#endif
#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
        [0x801bc23cu] = global::SoTN_te3.TE3_CreateEntityFromCurrentEntity,
#endif
        [0x801bc2b0u] = global::Recompiled.SoTN_te3.TE3_CreateEntityFromEntity,
        [0x801bc32cu] = global::Recompiled.SoTN_te3.TE3_EntityIsNearPlayer,
        [0x801bc3a4u] = global::Recompiled.SoTN_te3.TE3_EntityRedDoor,
        [0x801bcfc0u] = global::Recompiled.SoTN_te3.func_801BCFC0,
        [0x801bd088u] = global::Recompiled.SoTN_te3.func_801BD088_te3,
        [0x801bd460u] = global::Recompiled.SoTN_te3.TE3_EntitySoulStealOrb,
        [0x801bd7f4u] = global::Recompiled.SoTN_te3.TE3_EntityEnemyBlood,
        [0x801bdca4u] = global::Recompiled.SoTN_te3.TE3_DestroyEntity,
        [0x801bdd10u] = global::Recompiled.SoTN_te3.TE3_DestroyEntitiesFromIndex,
        [0x801bdd8cu] = global::Recompiled.SoTN_te3.TE3_PreventEntityFromRespawning,
        [0x801bddd4u] = global::Recompiled.SoTN_te3.TE3_AnimateEntity,
        [0x801bde8cu] = global::Recompiled.SoTN_te3.TE3_UnkAnimFunc,
        [0x801bdfa4u] = global::Recompiled.SoTN_te3.TE3_GetDistanceToPlayerX,
        [0x801bdfe0u] = global::Recompiled.SoTN_te3.func_801BDFE0,
        [0x801be014u] = global::Recompiled.SoTN_te3.TE3_GetSideToPlayer,
        [0x801be058u] = global::Recompiled.SoTN_te3.func_801BE058,
        [0x801be088u] = global::Recompiled.SoTN_te3.TE3_FallEntity,
#if false // Left out of the build (see README): needs func_801BE0B4, which nothing defines
        [0x801be0b4u] = global::SoTN_te3.func_801BE0B4,
#endif
#if false // Left out of the build (see README): needs TE3_UnkCollisionFunc3, which nothing defines
        [0x801be0f8u] = global::SoTN_te3.TE3_UnkCollisionFunc3,
#endif
#if false // Left out of the build (see README): needs func_801BE370, which nothing defines
        [0x801be370u] = global::SoTN_te3.func_801BE370,
#endif
        [0x801be580u] = global::Recompiled.SoTN_te3.TE3_UnkCollisionFunc2,
        [0x801be768u] = global::Recompiled.SoTN_te3.TE3_AllocEntity,
#if false // Left out of the build (see README): needs func_801BE7C8, which nothing defines
        [0x801be7c8u] = global::SoTN_te3.func_801BE7C8,
#endif
#if false // Left out of the build (see README): needs func_801BE7F4, which nothing defines
        [0x801be7f4u] = global::SoTN_te3.func_801BE7F4,
#endif
#if false // Left out of the build (see README): needs TE3_SetEntityVelocityFromAngle, which nothing defines
        [0x801be810u] = global::SoTN_te3.TE3_SetEntityVelocityFromAngle,
#endif
        [0x801be87cu] = global::Recompiled.SoTN_te3.TE3_Ratan2Shifted,
        [0x801be8b4u] = global::Recompiled.SoTN_te3.TE3_GetAngleBetweenEntitiesShifted,
        [0x801be8fcu] = global::Recompiled.SoTN_te3.TE3_GetAnglePointToEntityShifted,
        [0x801be944u] = global::Recompiled.SoTN_te3.TE3_AdjustValueWithinThreshold,
        [0x801be99cu] = global::Recompiled.SoTN_te3.TE3_UnkEntityFunc0,
        [0x801bea28u] = global::Recompiled.SoTN_te3.TE3_Ratan2,
        [0x801bea58u] = global::Recompiled.SoTN_te3.TE3_GetAngleBetweenEntities,
        [0x801bea90u] = global::Recompiled.SoTN_te3.TE3_GetAnglePointToEntity,
        [0x801bead8u] = global::Recompiled.SoTN_te3.TE3_GetNormalizedAngle,
        [0x801beb38u] = global::Recompiled.SoTN_te3.func_801BEB38,
        [0x801beb58u] = global::Recompiled.SoTN_te3.func_801BEB58_te3,
        [0x801beb74u] = global::Recompiled.SoTN_te3.TE3_EntityExplosionSpawn,
        [0x801bec14u] = global::Recompiled.SoTN_te3.TE3_InitializeEntity,
        [0x801bed10u] = global::Recompiled.SoTN_te3.func_801BED10,
        [0x801bed38u] = global::Recompiled.SoTN_te3.TE3_UnkCollisionFunc,
        [0x801bee60u] = global::Recompiled.SoTN_te3.TE3_CheckFieldCollision,
        [0x801befb8u] = global::Recompiled.SoTN_te3.TE3_GetPlayerCollisionWith,
        [0x801bf2fcu] = global::Recompiled.SoTN_te3.TE3_ReplaceBreakableWithItemDrop,
        [0x801bf3b4u] = global::Recompiled.SoTN_te3.TE3_PrizeDropFall,
        [0x801bf438u] = global::Recompiled.SoTN_te3.TE3_PrizeDropFall2,
        [0x801bf594u] = global::Recompiled.SoTN_te3.TE3_CollectHeart,
        [0x801bf648u] = global::Recompiled.SoTN_te3.TE3_CollectGold,
        [0x801bf724u] = global::Recompiled.SoTN_te3.func_801BF724,
        [0x801bf72cu] = global::Recompiled.SoTN_te3.func_801BF72C,
        [0x801bf754u] = global::Recompiled.SoTN_te3.TE3_CollectSubweapon,
        [0x801bf864u] = global::Recompiled.SoTN_te3.func_801BF864_te3,
        [0x801bf8b4u] = global::Recompiled.SoTN_te3.func_801BF8B4,
        [0x801bf904u] = global::Recompiled.SoTN_te3.func_801BF904_te3,
        [0x801bf92cu] = global::Recompiled.SoTN_te3.func_801BF92C,
        [0x801bf948u] = global::Recompiled.SoTN_te3.func_801BF948_te3,
#if false // Left out of the build (see README): needs TE3_EntityExplosion, which nothing defines
        [0x801c0180u] = global::SoTN_te3.TE3_EntityExplosion,
#endif
#if false // Left out of the build (see README): needs TE3_Unreferenced_MAD_ST0_func, which nothing defines
        [0x801c027cu] = global::SoTN_te3.TE3_Unreferenced_MAD_ST0_func,
#endif
#if false // Left out of the build (see README): needs TE3_EntityEquipItemDrop, which nothing defines
        [0x801c0354u] = global::SoTN_te3.TE3_EntityEquipItemDrop,
#endif
        [0x801c0928u] = global::Recompiled.SoTN_te3.TE3_EntityRelicOrb,
        [0x801c1370u] = global::Recompiled.SoTN_te3.func_801C1370,
        [0x801c1408u] = global::Recompiled.SoTN_te3.func_801C1408_te3,
        [0x801c144cu] = global::Recompiled.SoTN_te3.func_801C144C,
        [0x801c1488u] = global::Recompiled.SoTN_te3.TE3_EntityHeartDrop,
        [0x801c15a4u] = global::Recompiled.SoTN_te3.TE3_CheckColliderOffsets,
        [0x801c1694u] = global::Recompiled.SoTN_te3.TE3_EntityUnkId13,
        [0x801c17a4u] = global::Recompiled.SoTN_te3.TE3_EntityExplosionVariantsSpawner,
        [0x801c18d4u] = global::Recompiled.SoTN_te3.TE3_EntityGreyPuffSpawner,
        [0x801c19bcu] = global::Recompiled.SoTN_te3.TE3_EntityExplosionVariants,
        [0x801c1aacu] = global::Recompiled.SoTN_te3.TE3_EntityGreyPuff,
        [0x801c1ba0u] = global::Recompiled.SoTN_te3.func_801C1BA0_te3,
        [0x801c1dd0u] = global::Recompiled.SoTN_te3.TE3_UnkCollisionFunc5,
        [0x801c1eccu] = global::Recompiled.SoTN_te3.TE3_UnkCollisionFunc4,
        [0x801c244cu] = global::Recompiled.SoTN_te3.TE3_EntityIntenseExplosion,
        [0x801c254cu] = global::Recompiled.SoTN_te3.TE3_InitializeUnkEntity,
#if false // Left out of the build (see README): needs func_801C2618, itself left out
        [0x801c2618u] = global::SoTN_te3.func_801C2618,
#endif
        [0x801c27d4u] = global::Recompiled.SoTN_te3.TE3_MakeEntityFromId,
        [0x801c289cu] = global::Recompiled.SoTN_te3.TE3_MakeExplosions,
        [0x801c2954u] = global::Recompiled.SoTN_te3.TE3_EntityBigRedFireball,
#if false // Left out of the build (see README): needs func_801C2B2C_te3, which nothing defines
        [0x801c2b2cu] = global::SoTN_te3.func_801C2B2C_te3,
#endif
        [0x801c310cu] = global::Recompiled.SoTN_te3.TE3_UnkRecursivePrimFunc2,
        [0x801c380cu] = global::Recompiled.SoTN_te3.TE3_ClutLerp,
        [0x801c3a04u] = global::Recompiled.SoTN_te3.TE3_PlaySfxPositional,
        [0x801c3afcu] = global::Recompiled.SoTN_te3.TE3_EntityStageNamePopup,
        [0x801c4224u] = global::Recompiled.SoTN_te3.func_801C4224,
        [0x801c51a4u] = global::Recompiled.SoTN_te3.TE3_EntityFrozenHalfOrbitIcicle,
        [0x801c5328u] = global::Recompiled.SoTN_te3.TE3_EntityFrozenHalfThrownChunk,
#if false // Left out of the build (see README): needs func_801C54D4, itself left out
        [0x801c54d4u] = global::SoTN_te3.func_801C54D4,
#endif
        [0x801c5900u] = global::Recompiled.SoTN_te3.TE3_EntityFrozenHalfFallingIce,
        [0x801c5a2cu] = global::Recompiled.SoTN_te3.func_801C5A2C,
        [0x801c5b78u] = global::Recompiled.SoTN_te3.TE3_SalemWitchTrySpawnShadow,
#if false // Left out of the build (see README): needs func_801C5C0C, itself left out
        [0x801c5c0cu] = global::SoTN_te3.func_801C5C0C,
#endif
        [0x801c6864u] = global::Recompiled.SoTN_te3.func_801C6864_te3,
        [0x801c6928u] = global::Recompiled.SoTN_te3.TE3_EntitySalemWitchCurse,
        [0x801c6e50u] = global::Recompiled.SoTN_te3.TE3_EntitySalemWitchTriboltLaunch,
        [0x801c7004u] = global::Recompiled.SoTN_te3.TE3_EntitySalemWitchTriboltProjectile,
        [0x801c7244u] = global::Recompiled.SoTN_te3.func_801C7244,
        [0x801c76acu] = global::Recompiled.SoTN_te3.TE3_UpdateBodyDisplay,
#if false // Left out of the build (see README): needs func_801C79F8, itself left out
        [0x801c79f8u] = global::SoTN_te3.func_801C79F8,
#endif
        [0x801c7f3cu] = global::Recompiled.SoTN_te3.TE3_InitPositionLerp,
        [0x801c7f90u] = global::Recompiled.SoTN_te3.TE3_ApplyPositionLerp,
        [0x801c8020u] = global::Recompiled.SoTN_te3.TE3_AnimateAzaghal,
#if false // Left out of the build (see README): needs func_801C8138, itself left out
        [0x801c8138u] = global::SoTN_te3.func_801C8138,
#endif
#if false // Left out of the build (see README): needs TE3_EntityAzaghalSwordHitbox, which nothing defines
        [0x801c948cu] = global::SoTN_te3.TE3_EntityAzaghalSwordHitbox,
#endif
#if false // Left out of the build (see README): needs TE3_EntityGremlin, which nothing defines
        [0x801c94f0u] = global::SoTN_te3.TE3_EntityGremlin,
#endif
#if false // Left out of the build (see README): needs TE3_EntityGremlinEffect, which nothing defines
        [0x801c9a68u] = global::SoTN_te3.TE3_EntityGremlinEffect,
#endif
#if false // Left out of the build (see README): needs TE3_EntityGremlinFire, which nothing defines
        [0x801c9bbcu] = global::SoTN_te3.TE3_EntityGremlinFire,
#endif
        [0x801c9d48u] = global::Recompiled.SoTN_te3.func_801C9D48,
        [0x801ca0a8u] = global::Recompiled.SoTN_te3.TE3_HuntingGirlDrawSpirit,
        [0x801ca310u] = global::Recompiled.SoTN_te3.TE3_HuntingGirlTransitionToStep,
#if false // Left out of the build (see README): needs func_801CA344, which nothing defines
        [0x801ca344u] = global::SoTN_te3.func_801CA344,
#endif
        [0x801caf98u] = global::Recompiled.SoTN_te3.TE3_EntityHuntingGirlAttack,
        [0x801cb060u] = global::Recompiled.SoTN_te3.func_801CB060,
#if false // Left out of the build (see README): needs func_801CB32C, itself left out
        [0x801cb32cu] = global::SoTN_te3.func_801CB32C,
#endif
        [0x801cbfc4u] = global::Recompiled.SoTN_te3.TE3_EntitySwordLordAttack,
        [0x801cc0a4u] = global::Recompiled.SoTN_te3.TE3_VandalSwordDrawAlastor,
        [0x801cc410u] = global::Recompiled.SoTN_te3.TE3_VandalSwordTriggerDeath,
        [0x801cc490u] = global::Recompiled.SoTN_te3.TE3_ApproachTarget,
#if false // Left out of the build (see README): needs func_801CC510, itself left out
        [0x801cc510u] = global::SoTN_te3.func_801CC510,
#endif
        [0x801ccd80u] = global::Recompiled.SoTN_te3.TE3_EntityVandalSwordHitbox,
        [0x801cce70u] = global::Recompiled.SoTN_te3.TE3_EntityVandalSwordDeath,
#if false // Left out of the build (see README): needs func_801CCF24, itself left out
        [0x801ccf24u] = global::SoTN_te3.func_801CCF24,
#endif
        [0x801cd708u] = global::Recompiled.SoTN_te3.TE3_EntitySalomeEffects,
        [0x801cd928u] = global::Recompiled.SoTN_te3.func_801CD928,
        [0x801cda14u] = global::Recompiled.SoTN_te3.func_801CDA14_te3,
        [0x801cdc88u] = global::Recompiled.SoTN_te3.func_801CDC88,
#if false // Left out of the build (see README): needs func_801CE180, itself left out
        [0x801ce180u] = global::SoTN_te3.func_801CE180,
#endif
        [0x801cf2e8u] = global::Recompiled.SoTN_te3.TE3_EntityCtulhuFireball,
        [0x801cf514u] = global::Recompiled.SoTN_te3.TE3_EntityCtulhuIceShockwave,
#if false // Left out of the build (see README): needs TE3_EntityCtulhuDeath, which nothing defines
        [0x801cfc30u] = global::SoTN_te3.TE3_EntityCtulhuDeath,
#endif
#if false // Left out of the build (see README): needs func_801CFD1C, itself left out
        [0x801cfd1cu] = global::SoTN_te3.func_801CFD1C,
#endif
        [0x801d0c70u] = global::Recompiled.SoTN_te3.func_801D0C70,
        [0x801d0f14u] = global::Recompiled.SoTN_te3.func_801D0F14,
        [0x801d1184u] = global::Recompiled.SoTN_te3.func_801D1184,
        [0x801d1268u] = global::Recompiled.SoTN_te3.func_801D1268,
        [0x801d1444u] = global::Recompiled.SoTN_te3.func_801D1444,
#if false // Left out of the build (see README): needs func_801D1620, itself left out
        [0x801d1620u] = global::SoTN_te3.func_801D1620,
#endif
        [0x801d2324u] = global::Recompiled.SoTN_te3.TE3_EntityHarpyDagger,
        [0x801d24bcu] = global::Recompiled.SoTN_te3.TE3_EntityHarpyFlame,
        [0x801d26e4u] = global::Recompiled.SoTN_te3.TE3_EntityHarpyKick,
        [0x801d27c0u] = global::Recompiled.SoTN_te3.TE3_EntityHarpyFeather,
        [0x801d289cu] = global::Recompiled.SoTN_te3.func_801D289C_te3,
        [0x801d2c84u] = global::Recompiled.SoTN_te3.TE3_UpdateAnimation,
        [0x801d2dd4u] = global::Recompiled.SoTN_te3.TE3_FindFirstUnkPrim,
        [0x801d2e04u] = global::Recompiled.SoTN_te3.TE3_FindFirstUnkPrim2,
        [0x801d2e80u] = global::Recompiled.SoTN_te3.TE3_PrimToggleVisibility,
        [0x801d2f08u] = global::Recompiled.SoTN_te3.TE3_PrimResetNext,
        [0x801d2fe8u] = global::Recompiled.SoTN_te3.TE3_UnkPolyFunc2,
        [0x801d303cu] = global::Recompiled.SoTN_te3.func_801D303C,
        [0x801d3068u] = global::Recompiled.SoTN_te3.TE3_PrimDecreaseBrightness,
        [0x801d30d4u] = global::Recompiled.SoTN_te3.func_801D30D4,
        [0x801d3458u] = global::Recompiled.SoTN_te3.func_801D3458,
        [0x801d3610u] = global::Recompiled.SoTN_te3.func_801D3610,
        [0x801d3650u] = global::Recompiled.SoTN_te3.func_801D3650,
        [0x801d36fcu] = global::Recompiled.SoTN_te3.func_801D36FC,
#if false // Left out of the build (see README): needs func_801D377C, itself left out
        [0x801d377cu] = global::SoTN_te3.func_801D377C,
#endif
        [0x801d41d4u] = global::Recompiled.SoTN_te3.func_801D41D4,
#if false // Left out of the build (see README): needs func_801D429C, itself left out
        [0x801d429cu] = global::SoTN_te3.func_801D429C,
#endif
        [0x801d4a8cu] = global::Recompiled.SoTN_te3.func_801D4A8C,
    };
}
