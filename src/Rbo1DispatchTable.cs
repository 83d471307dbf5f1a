using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    /// <summary>
    /// This describes one loadable stage module. It gives the module's location on disc and in
    /// memory, and it maps each code address in that range to the recompiled routine that runs in
    /// its place. The class is sealed and holds no state beyond the table built at construction.
    /// </summary>
    public sealed class Rbo1DispatchTable : IOverlay
    {
        /// <summary>
        /// This identifier matches the module's folder and the suffix on the routine names, and it
        /// is kept as written. Like the other properties below, it is expression-bodied, so it
        /// returns the same constant on every read.
        /// </summary>
        public string Name => "rbo1";
        /// <summary>
        /// This is the disc sector where the module's data begins.
        /// </summary>
        public int LbaStart => 45280;
        /// <summary>
        /// This is the memory address where the module is loaded. It is a uint because 0x80180000
        /// is above int.MaxValue. If Base changes, every key in Functions must move with it,
        /// because the keys are absolute addresses, not offsets.
        /// </summary>
        public uint Base => 0x80180000;
        /// <summary>
        /// Size is the length in bytes of the module's memory image. With Base 0x80180000 and Size
        /// 0x21F60, the module ends just before 0x801A1F60. That sum stays well within uint, so it
        /// does not wrap. Growing or shrinking Size changes which addresses count as inside the
        /// module, and every key in Functions must still fall below the new end.
        /// </summary>
        public uint Size => 0x21F60;

        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
#if false // Left out of the build (see README): needs func_801807B8, which nothing defines
                [0x801807B8] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801807B8,
#endif
#if false // Left out of the build (see README): needs func_801807CC, which nothing defines
                [0x801807CC] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801807CC,
#endif
                [0x80191FD8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityBackgroundBlock,
                [0x801920B8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityLockCamera,
#if false // Left out of the build (see README): needs RBO1_EntityBreakable, which nothing defines
                [0x80192274] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityBreakable,
#endif
                [0x801923A8] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801923A8,
                [0x80192C5C] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80192C5C,
                [0x80192F84] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80192F84,
                [0x801936FC] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801936FC,
                [0x80193C2C] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80193C2C,
                [0x80193E24] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80193E24,
                [0x80194108] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194108,
                [0x80194304] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194304,
                [0x801943D0] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_polarPlacePartsWithAngvel,
                [0x80194464] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194464,
                [0x801944E4] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801944E4,
                [0x80194574] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194574,
                [0x80194630] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194630,
                [0x80194670] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194670,
                [0x801946A0] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_polarPlacePartsList,
                [0x80194714] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194714,
                [0x801947E4] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801947E4,
                [0x80194C38] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194C38,
                [0x80194C50] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80194C50,
                [0x80194FCC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityBossRoomBlock,
                [0x80195144] = (Action<CpuContext, IMemory>)SoTN_rbo1.Random_rbo1,
                [0x80195174] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_Update,
                [0x80195470] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UpdateStageEntities,
                [0x80195578] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_HitDetection,
                [0x80196690] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityDamageDisplay,
                [0x80196D34] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntityFromLayout,
                [0x80196DF8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntityWhenInVerticalRange,
                [0x80196F10] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntityWhenInHorizontalRange,
                [0x80197028] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_FindFirstEntityToTheRight,
                [0x80197074] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_FindFirstEntityToTheLeft,
                [0x801970CC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntitiesToTheRight,
                [0x801971C8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntitiesToTheLeft,
                [0x801972DC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_FindFirstEntityAbove,
                [0x80197328] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_FindFirstEntityBelow,
                [0x80197380] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntitiesAbove,
                [0x8019747C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntitiesBelow,
                [0x80197590] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_InitRoomEntities,
                [0x80197708] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UpdateRoomPosition,
                [0x801977BC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntityFromCurrentEntity,
                [0x80197830] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CreateEntityFromEntity,
                [0x801978AC] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801978AC,
#if false // Left out of the build (see README): needs RBO1_EntityRedDoor, which nothing defines
                [0x80197924] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityRedDoor,
#endif
                [0x8019855C] = (Action<CpuContext, IMemory>)SoTN_rbo1.DestroyEntity_rbo1,
                [0x801985C8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_DestroyEntitiesFromIndex,
                [0x80198644] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_PreventEntityFromRespawning,
                [0x8019868C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_AnimateEntity,
                [0x80198744] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkAnimFunc,
                [0x8019885C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetDistanceToPlayerX,
                [0x80198898] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80198898,
                [0x801988CC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetSideToPlayer,
                [0x80198910] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80198910,
                [0x80198940] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_FallEntity,
                [0x8019896C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkCollisionFunc3,
                [0x80198BE4] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkCollisionFunc2,
                [0x80198DCC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_AllocEntity,
                [0x80198E2C] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80198E2C,
                [0x80198E58] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80198E58,
                [0x80198E74] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_SetEntityVelocityFromAngle,
                [0x80198EE0] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_Ratan2Shifted,
                [0x80198F18] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetAngleBetweenEntitiesShifted,
                [0x80198F60] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetAnglePointToEntityShifted,
                [0x80198FA8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_AdjustValueWithinThreshold,
                [0x80199000] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkEntityFunc0,
                [0x8019908C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_Ratan2,
                [0x801990BC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetAngleBetweenEntities,
                [0x801990F4] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetAnglePointToEntity,
                [0x8019913C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetNormalizedAngle,
                [0x8019919C] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_8019919C,
                [0x801991BC] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801991BC,
                [0x801991D8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityExplosionSpawn,
                [0x8019926C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_InitializeEntity,
                [0x80199368] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80199368,
                [0x80199390] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkCollisionFunc,
                [0x801994B8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CheckFieldCollision,
                [0x80199610] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_GetPlayerCollisionWith,
                [0x80199954] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_ReplaceBreakableWithItemDrop,
                [0x80199A0C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_PrizeDropFall,
                [0x80199A90] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_PrizeDropFall2,
                [0x80199BEC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CollectHeart,
                [0x80199C6C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CollectGold,
                [0x80199D48] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CollectSubweapon,
                [0x80199E60] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CollectHeartVessel,
                [0x80199F04] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CollectLifeVessel,
                [0x80199F54] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_80199F54,
                [0x80199F7C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityPrizeDrop,
                [0x8019A7F0] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityExplosion,
                [0x8019A8EC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_BlinkItem,
                [0x8019A990] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityEquipItemDrop,
                [0x8019AF78] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_BlitChar,
                [0x8019B228] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityRelicOrb,
                [0x8019BCF8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityHeartDrop,
                [0x8019BE14] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityMessageBox,
                [0x8019C370] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_CheckColliderOffsets,
                [0x8019C460] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityUnkId13,
                [0x8019C570] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityExplosionVariantsSpawner,
                [0x8019C6A0] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityGreyPuffSpawner,
                [0x8019C788] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityExplosionVariants,
                [0x8019C878] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityGreyPuff,
                [0x8019C96C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityOlroxDrool,
                [0x8019CB9C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkCollisionFunc5,
                [0x8019CC98] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkCollisionFunc4,
                [0x8019D218] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityIntenseExplosion,
                [0x8019D318] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_8019D318_rbo1,
                [0x8019D3E4] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_MakeEntityFromId,
                [0x8019D4AC] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_MakeExplosions,
                [0x8019D564] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_8019D564_rbo1,
                [0x8019D73C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkRecursivePrimFunc1,
                [0x8019DD1C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkRecursivePrimFunc2,
                [0x8019E41C] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_8019E41C_rbo1,
                [0x8019E614] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_PlaySfxPositional,
                [0x8019E70C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_StageNamePopupDissolver,
                [0x8019E8DC] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_8019E8DC_rbo1,
                [0x8019F560] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntitySoulStealOrb,
                [0x8019F8F4] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityEnemyBlood,
                [0x8019FDA4] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityRoomForeground,
                [0x8019FE90] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_BottomCornerText,
                [0x801A01C0] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkPrimHelper,
                [0x801A05A8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UpdateAnimation,
                [0x801A06F8] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_FindFirstUnkPrim,
                [0x801A0728] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_FindFirstUnkPrim2,
                [0x801A07A4] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_PrimToggleVisibility,
                [0x801A082C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_PrimResetNext,
                [0x801A090C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_UnkPolyFunc2,
                [0x801A0960] = (Action<CpuContext, IMemory>)SoTN_rbo1.func_801A0960_rbo1,
                [0x801A098C] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_PrimDecreaseBrightness,
                [0x801A09F0] = (Action<CpuContext, IMemory>)SoTN_rbo1.RBO1_EntityLifeUpSpawn,
            };
    }
}
