namespace Recompiled {
    using Recompiled;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Describes one loadable section for the runtime through IOverlay. Every member returns a
    /// constant, so the values must stay consistent with each other and with the disc image. In
    /// particular, the function addresses must lie inside the memory range given by Base and Size.
    /// </summary>
    public sealed class Rno1DispatchTable : IOverlay {
        public string Name => "rno1";
        /// <summary>
        /// Logical block address on the disc where the section's data begins. It is a sector index,
        /// not a byte offset.
        /// </summary>
        public int LbaStart => 35804;
        /// <summary>
        /// 2149056512 is 0x80180000, the first address of the section in guest memory. Changing it
        /// without shifting every key in Functions by the same amount would leave the keys pointing
        /// outside the section or at the wrong code.
        /// </summary>
        public uint Base => 2149056512u;
        /// <summary>
        /// 229600 bytes is 0x380E0, so the section occupies 0x80180000 up to but not including
        /// 0x801B80E0. A smaller value would leave the highest function keys outside the section.
        /// </summary>
        public uint Size => 229600u;
        /// <summary>
        /// Each key is the exact entry address of a translated routine, and where a routine name
        /// carries a hex address the key is that same value: 2149193356 is 0x801A168C, matching
        /// func_801A168C. Dictionary lookup is exact, so an address inside a routine rather than at
        /// its start finds no entry. Every key must fall inside [Base, Base + Size). The last key,
        /// 2149282672 (0x801B7370), is below the end 0x801B80E0. The first, 0x801A168C, is 0x2168C
        /// bytes above Base, so nothing here maps the lowest part of the section. The initializer
        /// uses indexer assignment, so a repeated address would silently replace the earlier
        /// routine instead of throwing at construction. The table is built once per instance and
        /// exposed read-only. Callers only get lookups, though the object behind it is a mutable
        /// Dictionary.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
            [2149193356u] = SoTN_rno1.func_801A168C,
            [2149193604u] = SoTN_rno1.func_801A1784,
            [2149194364u] = SoTN_rno1.func_801A1A7C,
            [2149194612u] = SoTN_rno1.func_801A1B74,
            [2149194792u] = SoTN_rno1.func_801A1C28,
            [2149196048u] = SoTN_rno1.func_801A2110,
            [2149196296u] = SoTN_rno1.func_801A2208,
            [2149196792u] = SoTN_rno1.func_801A23F8,
            [2149197040u] = SoTN_rno1.func_801A24F0,
            [2149197220u] = SoTN_rno1.func_801A25A4_rno1,
            [2149211688u] = SoTN_rno1.func_801A5E28,
            [2149212092u] = SoTN_rno1.RNO1_EntityLockCamera,
            [2149212536u] = SoTN_rno1.RNO1_EntityBreakable,
            [2149213360u] = SoTN_rno1.RNO1_EntityBreakableDebris,
            [2149214120u] = SoTN_rno1.func_801A67A8,
            [2149214280u] = SoTN_rno1.func_801A6848_rno1,
            [2149214380u] = SoTN_rno1.func_801A68AC,
            [2149216268u] = SoTN_rno1.func_801A700C,
            [2149218812u] = SoTN_rno1.func_801A79FC,
            [2149218908u] = SoTN_rno1.func_801A7A5C,
            [2149219124u] = SoTN_rno1.func_801A7B34,
            [2149219848u] = SoTN_rno1.func_801A7E08,
            [2149220532u] = SoTN_rno1.func_801A80B4,
            [2149221160u] = SoTN_rno1.func_801A8328_rno1,
            [2149222056u] = SoTN_rno1.func_801A86A8,
            [2149223224u] = SoTN_rno1.func_801A8B38,
            [2149223344u] = SoTN_rno1.func_801A8BB0,
            [2149226800u] = SoTN_rno1.func_801A9930,
            [2149227148u] = SoTN_rno1.func_801A9A8C,
            [2149227312u] = SoTN_rno1.func_801A9B30,
            [2149227500u] = SoTN_rno1.func_801A9BEC,
            [2149227676u] = SoTN_rno1.Random_rno1,
            [2149227724u] = SoTN_rno1.Update_rno1,
            [2149228488u] = SoTN_rno1.RNO1_UpdateStageEntities,
            [2149228752u] = SoTN_rno1.RNO1_HitDetection,
            [2149233128u] = SoTN_rno1.RNO1_EntityDamageDisplay,
            [2149234828u] = SoTN_rno1.RNO1_CreateEntityFromLayout,
            [2149235024u] = SoTN_rno1.RNO1_CreateEntityWhenInVerticalRange,
            [2149235304u] = SoTN_rno1.RNO1_CreateEntityWhenInHorizontalRange,
            [2149235584u] = SoTN_rno1.RNO1_FindFirstEntityToTheRight,
            [2149235660u] = SoTN_rno1.RNO1_FindFirstEntityToTheLeft,
            [2149235748u] = SoTN_rno1.RNO1_CreateEntitiesToTheRight,
            [2149236000u] = SoTN_rno1.RNO1_CreateEntitiesToTheLeft,
            [2149236276u] = SoTN_rno1.RNO1_FindFirstEntityAbove,
            [2149236352u] = SoTN_rno1.FindFirstEntityBelow_rno1,
            [2149236440u] = SoTN_rno1.RNO1_CreateEntitiesAbove,
            [2149236692u] = SoTN_rno1.RNO1_CreateEntitiesBelow,
            [2149236968u] = SoTN_rno1.RNO1_InitRoomEntities,
            [2149237344u] = SoTN_rno1.RNO1_UpdateRoomPosition,
            [2149237524u] = SoTN_rno1.RNO1_CreateEntityFromCurrentEntity,
            [2149237640u] = SoTN_rno1.RNO1_CreateEntityFromEntity,
            [2149237764u] = SoTN_rno1.DestroyEntity_rno1,
            [2149237872u] = SoTN_rno1.RNO1_DestroyEntitiesFromIndex,
            [2149237996u] = SoTN_rno1.RNO1_PreventEntityFromRespawning,
            [2149238068u] = SoTN_rno1.RNO1_AnimateEntity,
            [2149238252u] = SoTN_rno1.RNO1_UnkAnimFunc,
            [2149238532u] = SoTN_rno1.RNO1_GetDistanceToPlayerX,
#if false // Left out of the build (see README): needs func_801AC740, which nothing defines
            [2149238592u] = SoTN_rno1.func_801AC740,
#endif
            [2149238644u] = SoTN_rno1.func_801AC774_rno1,
            [2149238712u] = SoTN_rno1.func_801AC7B8,
#if false // Left out of the build (see README): needs func_801AC7E8_rno1, which nothing defines
            [2149238760u] = SoTN_rno1.func_801AC7E8_rno1,
#endif
            [2149238804u] = SoTN_rno1.RNO1_UnkCollisionFunc3,
            [2149239436u] = SoTN_rno1.RNO1_UnkCollisionFunc2,
            [2149239924u] = SoTN_rno1.RNO1_AllocEntity,
            [2149240020u] = SoTN_rno1.func_801ACCD4,
            [2149240064u] = SoTN_rno1.func_801ACD00,
            [2149240092u] = SoTN_rno1.func_801ACD1C_rno1,
            [2149240200u] = SoTN_rno1.RNO1_Ratan2Shifted,
            [2149240256u] = SoTN_rno1.RNO1_GetAngleBetweenEntitiesShifted,
            [2149240328u] = SoTN_rno1.RNO1_GetAnglePointToEntityShifted,
            [2149240400u] = SoTN_rno1.RNO1_AdjustValueWithinThreshold,
            [2149240488u] = SoTN_rno1.RNO1_UnkEntityFunc0,
            [2149240628u] = SoTN_rno1.RNO1_Ratan2,
            [2149240676u] = SoTN_rno1.RNO1_GetAngleBetweenEntities,
            [2149240732u] = SoTN_rno1.RNO1_GetAnglePointToEntity,
            [2149240804u] = SoTN_rno1.RNO1_GetNormalizedAngle,
            [2149240900u] = SoTN_rno1.func_801AD044,
            [2149240932u] = SoTN_rno1.func_801AD064_rno1,
            [2149240960u] = SoTN_rno1.RNO1_EntityExplosionSpawn,
            [2149241108u] = SoTN_rno1.RNO1_InitializeEntity,
            [2149241360u] = SoTN_rno1.func_801AD210,
            [2149241400u] = SoTN_rno1.RNO1_UnkCollisionFunc,
            [2149241696u] = SoTN_rno1.RNO1_CheckFieldCollision,
            [2149242040u] = SoTN_rno1.RNO1_GetPlayerCollisionWith,
            [2149242876u] = SoTN_rno1.RNO1_ReplaceBreakableWithItemDrop,
            [2149243060u] = SoTN_rno1.RNO1_PrizeDropFall,
            [2149243192u] = SoTN_rno1.RNO1_PrizeDropFall2,
            [2149243540u] = SoTN_rno1.RNO1_CollectHeart,
            [2149243668u] = SoTN_rno1.RNO1_CollectGold,
            [2149243888u] = SoTN_rno1.RNO1_CollectSubweapon,
            [2149244168u] = SoTN_rno1.RNO1_CollectHeartVessel,
            [2149244332u] = SoTN_rno1.RNO1_CollectLifeVessel,
            [2149244412u] = SoTN_rno1.func_801ADDFC,
#if false // Left out of the build (see README): needs RNO1_EntityPrizeDrop, which nothing defines
            [2149244452u] = SoTN_rno1.RNO1_EntityPrizeDrop,
#endif
            [2149246616u] = SoTN_rno1.RNO1_EntityExplosion,
            [2149246868u] = SoTN_rno1.func_801AE794_rno1,
#if false // Left out of the build (see README): needs RNO1_EntityEquipItemDrop, itself left out
            [2149247032u] = SoTN_rno1.RNO1_EntityEquipItemDrop,
#endif
            [2149248544u] = SoTN_rno1.RNO1_BlitChar,
            [2149249232u] = SoTN_rno1.RNO1_EntityRelicOrb,
#if false // Left out of the build (see README): needs RNO1_EntityHeartDrop, which nothing defines
            [2149252000u] = SoTN_rno1.RNO1_EntityHeartDrop,
#endif
#if false // Left out of the build (see README): needs RNO1_EntityMessageBox, which nothing defines
            [2149252296u] = SoTN_rno1.RNO1_EntityMessageBox,
#endif
            [2149253668u] = SoTN_rno1.RNO1_CheckColliderOffsets,
#if false // Left out of the build (see README): needs RNO1_EntityUnkId13, which nothing defines
            [2149253908u] = SoTN_rno1.RNO1_EntityUnkId13,
#endif
            [2149254180u] = SoTN_rno1.RNO1_EntityExplosionVariantsSpawner,
            [2149254484u] = SoTN_rno1.RNO1_EntityGreyPuffSpawner,
            [2149254716u] = SoTN_rno1.RNO1_EntityExplosionVariants,
            [2149254956u] = SoTN_rno1.RNO1_EntityGreyPuff,
            [2149255200u] = SoTN_rno1.RNO1_EntityOlroxDrool,
            [2149255760u] = SoTN_rno1.RNO1_UnkCollisionFunc5,
            [2149256012u] = SoTN_rno1.RNO1_UnkCollisionFunc4,
            [2149257420u] = SoTN_rno1.RNO1_EntityIntenseExplosion,
            [2149257676u] = SoTN_rno1.RNO1_InitializeUnkEntity,
            [2149257880u] = SoTN_rno1.func_801B1298_rno1,
            [2149258080u] = SoTN_rno1.RNO1_MakeExplosions,
            [2149258264u] = SoTN_rno1.RNO1_EntityBigRedFireball,
            [2149258736u] = SoTN_rno1.RNO1_UnkRecursivePrimFunc1,
            [2149260240u] = SoTN_rno1.RNO1_UnkRecursivePrimFunc2,
            [2149262032u] = SoTN_rno1.func_801B22D0_rno1,
            [2149262536u] = SoTN_rno1.RNO1_PlaySfxPositional,
            [2149262784u] = SoTN_rno1.RNO1_StageNamePopupDissolver,
#if false // Left out of the build (see README): needs RNO1_EntityStageNamePopup, which nothing defines
            [2149263248u] = SoTN_rno1.RNO1_EntityStageNamePopup,
#endif
            [2149266452u] = SoTN_rno1.RNO1_EntitySoulStealOrb,
            [2149267368u] = SoTN_rno1.RNO1_EntityEnemyBlood,
            [2149268568u] = SoTN_rno1.RNO1_EntityRoomForeground,
            [2149268804u] = SoTN_rno1.RNO1_BottomCornerText,
            [2149269620u] = SoTN_rno1.RNO1_ParanthropusSetStep,
#if false // Left out of the build (see README): needs RNO1_EntityParanthropus, which nothing defines
            [2149269672u] = SoTN_rno1.RNO1_EntityParanthropus,
#endif
            [2149270564u] = SoTN_rno1.func_801B4424,
            [2149273028u] = SoTN_rno1.func_801B4DC4,
            [2149273268u] = SoTN_rno1.RNO1_EntityParanthropusThrownBone,
            [2149273468u] = SoTN_rno1.RNO1_EntityParanthropusBoneHitbox,
            [2149273696u] = SoTN_rno1.RNO1_EntityParanthropusSkull,
            [2149274012u] = SoTN_rno1.func_801B519C_rno1,
            [2149274488u] = SoTN_rno1.func_801B5378,
            [2149274652u] = SoTN_rno1.func_801B541C,
            [2149275948u] = SoTN_rno1.func_801B592C,
            [2149276200u] = SoTN_rno1.func_801B5A28,
            [2149276908u] = SoTN_rno1.func_801B5CEC,
            [2149277068u] = SoTN_rno1.func_801B5D8C,
            [2149277628u] = SoTN_rno1.func_801B5FBC,
            [2149278884u] = SoTN_rno1.RNO1_EntityBladeSoldierDeathParts,
            [2149279132u] = SoTN_rno1.func_801B659C,
            [2149280332u] = SoTN_rno1.func_801B6A4C,
            [2149280676u] = SoTN_rno1.RNO1_UnkPrimHelper,
            [2149281676u] = SoTN_rno1.RNO1_UpdateAnimation,
            [2149282012u] = SoTN_rno1.RNO1_FindFirstUnkPrim,
            [2149282060u] = SoTN_rno1.RNO1_FindFirstUnkPrim2,
            [2149282184u] = SoTN_rno1.RNO1_PrimToggleVisibility,
            [2149282320u] = SoTN_rno1.RNO1_PrimResetNext,
            [2149282544u] = SoTN_rno1.RNO1_UnkPolyFunc2,
            [2149282628u] = SoTN_rno1.func_801B7344,
            [2149282672u] = SoTN_rno1.RNO1_PrimDecreaseBrightness,
        };
    }
}
