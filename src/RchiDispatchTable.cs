using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    using static SoTN_rchi;

    /// <summary>
    /// Registration of one overlay. It gives where the image sits on disc and in memory, and which
    /// translated routine stands for each original code address. Every member returns fixed data,
    /// so all instances report the same values.
    /// </summary>
    public sealed class RchiDispatchTable : IOverlay {
        /// <summary>
        /// Name the overlay is registered under, kept exactly as given.
        /// </summary>
        public string Name => "rchi";

        /// <summary>
        /// First disc sector of the overlay image. It is counted in sectors, not bytes.
        /// </summary>
        public int LbaStart => 34615;
        /// <summary>
        /// Memory address the image is loaded at, and the lower bound for every key in Functions.
        /// The value is above int.MaxValue, which is why addresses here are uint with the u suffix.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Length of the loaded image in bytes. 0x2AB20 is 174880 bytes, so the overlay ends just
        /// before 0x801AAB20. Any routine address added to the table must stay below that end.
        /// </summary>
        public uint Size => 0x2AB20u;

        /// <summary>
        /// Each key is the entry address of an original routine, and lookup needs an exact match,
        /// so an address inside a routine's body finds nothing here. Every key should lie in [Base,
        /// Base + Size). Here the lowest key, 0x80180854, and the highest, 0x801A9E04, both fall
        /// between 0x80180000 and 0x801AAB20. The indexer-style initializer assigns rather than
        /// adds. A repeated address would therefore keep the later routine without throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>> {
                [0x80180854u] = func_80180854,
                [0x80181CFCu] = func_80181CFC,
                [0x80199120u] = RCHI_EntityBackgroundBlock,
                [0x80199200u] = RCHI_EntityLockCamera,
                [0x801993BCu] = func_801993BC,
                [0x8019962Cu] = func_8019962C,
                [0x80199A30u] = RCHI_UpdateFallingPebble,
#if false // Left out of the build (see README): needs RCHI_EntityDemonSwitch, which nothing defines
                [0x80199B1Cu] = RCHI_EntityDemonSwitch,
#endif
                [0x80199C00u] = func_80199C00,
                [0x8019A048u] = func_8019A048,
                [0x8019A2FCu] = func_8019A2FC,
                [0x8019A8DCu] = func_8019A8DC,
                [0x8019ABF4u] = Random_rchi,
                [0x8019AC24u] = RCHI_Update,
                [0x8019AF20u] = RCHI_UpdateStageEntities,
                [0x8019B028u] = RCHI_HitDetection,
                [0x8019C140u] = RCHI_EntityDamageDisplay,
                [0x8019C7E4u] = RCHI_CreateEntityFromLayout,
                [0x8019C8A8u] = RCHI_CreateEntityWhenInVerticalRange,
                [0x8019C9C0u] = RCHI_CreateEntityWhenInHorizontalRange,
                [0x8019CAD8u] = RCHI_FindFirstEntityToTheRight,
                [0x8019CB24u] = RCHI_FindFirstEntityToTheLeft,
                [0x8019CB7Cu] = RCHI_CreateEntitiesToTheRight,
                [0x8019CC78u] = RCHI_CreateEntitiesToTheLeft,
                [0x8019CD8Cu] = RCHI_FindFirstEntityAbove,
                [0x8019CDD8u] = RCHI_FindFirstEntityBelow,
                [0x8019CE30u] = RCHI_CreateEntitiesAbove,
                [0x8019CF2Cu] = RCHI_CreateEntitiesBelow,
                [0x8019D040u] = RCHI_InitRoomEntities,
                [0x8019D1B8u] = RCHI_UpdateRoomPosition,
                [0x8019D26Cu] = RCHI_CreateEntityFromCurrentEntity,
                [0x8019D2E0u] = CreateEntityFromEntity_rchi,
                [0x8019D35Cu] = func_8019D35C,
                [0x8019D3D4u] = RCHI_EntityRedDoor,
                [0x8019E00Cu] = DestroyEntity_rchi,
                [0x8019E078u] = RCHI_DestroyEntitiesFromIndex,
                [0x8019E0F4u] = RCHI_PreventEntityFromRespawning,
                [0x8019E13Cu] = RCHI_AnimateEntity,
                [0x8019E1F4u] = RCHI_UnkAnimFunc,
                [0x8019E30Cu] = RCHI_GetDistanceToPlayerX,
                [0x8019E348u] = func_8019E348,
                [0x8019E37Cu] = RCHI_GetSideToPlayer,
                [0x8019E3C0u] = func_8019E3C0,
                [0x8019E3F0u] = RCHI_FallEntity,
                [0x8019E41Cu] = func_8019E41C_rchi,
                [0x8019E694u] = RCHI_UnkCollisionFunc2,
                [0x8019E87Cu] = RCHI_AllocEntity,
                [0x8019E8DCu] = func_8019E8DC_rchi,
                [0x8019E908u] = func_8019E908,
                [0x8019E924u] = RCHI_SetEntityVelocityFromAngle,
                [0x8019E990u] = RCHI_Ratan2Shifted,
                [0x8019E9C8u] = RCHI_GetAngleBetweenEntitiesShifted,
                [0x8019EA10u] = RCHI_GetAnglePointToEntityShifted,
                [0x8019EA58u] = RCHI_AdjustValueWithinThreshold,
                [0x8019EAB0u] = RCHI_UnkEntityFunc0,
                [0x8019EB3Cu] = RCHI_Ratan2,
                [0x8019EB6Cu] = RCHI_GetAngleBetweenEntities,
                [0x8019EBA4u] = RCHI_GetAnglePointToEntity,
                [0x8019EBECu] = RCHI_GetNormalizedAngle,
                [0x8019EC4Cu] = func_8019EC4C,
                [0x8019EC6Cu] = func_8019EC6C,
                [0x8019EC88u] = RCHI_EntityExplosionSpawn,
                [0x8019ED1Cu] = RCHI_InitializeEntity,
                [0x8019EE18u] = func_8019EE18,
                [0x8019EE40u] = RCHI_UnkCollisionFunc,
                [0x8019EF68u] = RCHI_CheckFieldCollision,
                [0x8019F0C0u] = RCHI_GetPlayerCollisionWith,
                [0x8019F404u] = RCHI_ReplaceBreakableWithItemDrop,
                [0x8019F4BCu] = RCHI_PrizeDropFall,
                [0x8019F540u] = func_8019F540_rchi,
                [0x8019F69Cu] = RCHI_CollectHeart,
                [0x8019F71Cu] = RCHI_CollectGold,
                [0x8019F7F8u] = RCHI_CollectSubweapon,
                [0x8019F910u] = RCHI_CollectHeartVessel,
                [0x8019F9B4u] = RCHI_CollectLifeVessel,
                [0x8019FA04u] = func_8019FA04,
                [0x8019FA2Cu] = RCHI_EntityPrizeDrop,
                [0x801A02A0u] = RCHI_EntityExplosion,
                [0x801A039Cu] = RCHI_BlinkItem,
                [0x801A0440u] = RCHI_EntityEquipItemDrop,
                [0x801A0A28u] = RCHI_BlitChar,
                [0x801A0CD8u] = RCHI_EntityRelicOrb,
#if false // Left out of the build (see README): needs RCHI_EntityHeartDrop, which nothing defines
                [0x801A17A8u] = RCHI_EntityHeartDrop,
#endif
#if false // Left out of the build (see README): needs RCHI_EntityMessageBox, which nothing defines
                [0x801A18D0u] = RCHI_EntityMessageBox,
#endif
                [0x801A1E2Cu] = RCHI_CheckColliderOffsets,
#if false // Left out of the build (see README): needs RCHI_EntityUnkId13, which nothing defines
                [0x801A1F1Cu] = RCHI_EntityUnkId13,
#endif
                [0x801A202Cu] = RCHI_EntityExplosionVariantsSpawner,
                [0x801A215Cu] = RCHI_EntityGreyPuffSpawner,
                [0x801A2244u] = RCHI_EntityExplosionVariants,
                [0x801A2334u] = RCHI_EntityGreyPuff,
                [0x801A2428u] = RCHI_EntityOlroxDrool,
                [0x801A2658u] = RCHI_UnkCollisionFunc5,
                [0x801A2754u] = RCHI_UnkCollisionFunc4,
                [0x801A2CD4u] = RCHI_EntityIntenseExplosion,
                [0x801A2DD4u] = RCHI_InitializeUnkEntity,
                [0x801A2EA0u] = RCHI_MakeEntityFromId,
                [0x801A2F68u] = RCHI_MakeExplosions,
                [0x801A3020u] = RCHI_EntityBigRedFireball,
                [0x801A31F8u] = RCHI_UnkRecursivePrimFunc1,
                [0x801A37D8u] = RCHI_UnkRecursivePrimFunc2,
                [0x801A3ED8u] = RCHI_ClutLerp,
                [0x801A40D0u] = RCHI_PlaySfxPositional,
                [0x801A41C8u] = RCHI_StageNamePopupDissolver,
                [0x801A4398u] = RCHI_EntityStageNamePopup,
                [0x801A501Cu] = RCHI_EntitySoulStealOrb,
                [0x801A53B0u] = RCHI_EntityEnemyBlood,
                [0x801A5860u] = RCHI_EntityRoomForeground,
                [0x801A594Cu] = RCHI_BottomCornerText,
                [0x801A5C7Cu] = func_801A5C7C,
                [0x801A6900u] = RCHI_EntitySlograSpear,
                [0x801A6AACu] = RCHI_EntitySlograSpearProjectile,
#if false // Left out of the build (see README): needs func_801A6BD0, which nothing defines
                [0x801A6BD0u] = func_801A6BD0,
#endif
                [0x801A7D20u] = RCHI_EntityGaibonLeg,
                [0x801A7DE4u] = RCHI_EntitySmallGaibonProjectile,
                [0x801A7EF4u] = RCHI_EntityLargeGaibonProjectile,
                [0x801A811Cu] = RCHI_EntityThornweed,
                [0x801A848Cu] = func_801A848C,
                [0x801A91B0u] = RCHI_EntityCorpseweedProjectile,
                [0x801A9638u] = RCHI_UnkPrimHelper,
                [0x801A9A20u] = RCHI_UpdateAnimation,
                [0x801A9B70u] = RCHI_FindFirstUnkPrim,
                [0x801A9BA0u] = RCHI_FindFirstUnkPrim2,
                [0x801A9C1Cu] = RCHI_PrimToggleVisibility,
                [0x801A9CA4u] = RCHI_PrimResetNext,
                [0x801A9D84u] = func_801A9D84_rchi,
                [0x801A9DD8u] = func_801A9DD8_rchi,
                [0x801A9E04u] = RCHI_PrimDecreaseBrightness,
            };
    }
}
