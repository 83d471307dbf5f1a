using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class RdaiDispatchTable : IOverlay
    {
        public string Name => "rdai";
        public int    LbaStart => 34860;
        public uint   Base => 0x80180000;
        public uint   Size => 0x00048338;

        public IReadOnlyDictionary<uint,Action<CpuContext,IMemory>> Functions { get; } = new Dictionary<uint,Action<CpuContext,IMemory>> {
            [0x801AE704] = SoTN_rdai.func_801AE704,
            [0x801B1380] = SoTN_rdai.func_801B1380,
            [0x801B1448] = SoTN_rdai.RDAI_EntityLockCamera,
            [0x801B1604] = SoTN_rdai.RDAI_EntityBreakable,
#if false // Left out of the build (see README): needs RDAI_EntityBreakableDebris, itself left out
            [0x801B193C] = SoTN_rdai.RDAI_EntityBreakableDebris,
#endif
            [0x801B1C34] = SoTN_rdai.func_801B1C34,
            [0x801B20CC] = SoTN_rdai.func_801B20CC,
            [0x801B225C] = SoTN_rdai.func_801B225C,
            [0x801B240C] = SoTN_rdai.func_801B240C,
            [0x801B2578] = SoTN_rdai.func_801B2578_rdai,
            [0x801B27A4] = SoTN_rdai.func_801B27A4,
            [0x801B2C28] = SoTN_rdai.func_801B2C28,
            [0x801B3368] = SoTN_rdai.func_801B3368,
            [0x801B3A4C] = SoTN_rdai.RDAI_EntityBackgroundSkyLand,
            [0x801B3B94] = SoTN_rdai.func_801B3B94,
            [0x801B3E80] = SoTN_rdai.RDAI_EntitySpikesDust,
            [0x801B3F34] = SoTN_rdai.RDAI_EntitySpikesParts,
            [0x801B41F4] = SoTN_rdai.RDAI_SpikesBreak,
            [0x801B43C8] = SoTN_rdai.RDAI_SpikesApplyDamage,
            [0x801B4428] = SoTN_rdai.RDAI_EntitySpikes,
            [0x801B45BC] = SoTN_rdai.RDAI_EntitySpikesDamage,
            [0x801B462C] = SoTN_rdai.Random_rdai,
            [0x801B465C] = SoTN_rdai.RDAI_Update,
            [0x801B4958] = SoTN_rdai.RDAI_UpdateStageEntities,
            [0x801B4A60] = SoTN_rdai.RDAI_HitDetection,
            [0x801B5B78] = SoTN_rdai.RDAI_EntityDamageDisplay,
            [0x801B621C] = SoTN_rdai.RDAI_CreateEntityFromLayout,
            [0x801B62E0] = SoTN_rdai.RDAI_CreateEntityWhenInVerticalRange,
            [0x801B63F8] = SoTN_rdai.RDAI_CreateEntityWhenInHorizontalRange,
            [0x801B6510] = SoTN_rdai.RDAI_FindFirstEntityToTheRight,
            [0x801B655C] = SoTN_rdai.RDAI_FindFirstEntityToTheLeft,
            [0x801B65B4] = SoTN_rdai.RDAI_CreateEntitiesToTheRight,
            [0x801B66B0] = SoTN_rdai.RDAI_CreateEntitiesToTheLeft,
            [0x801B67C4] = SoTN_rdai.RDAI_FindFirstEntityAbove,
            [0x801B6810] = SoTN_rdai.RDAI_FindFirstEntityBelow,
            [0x801B6868] = SoTN_rdai.RDAI_CreateEntitiesAbove,
            [0x801B6964] = SoTN_rdai.RDAI_CreateEntitiesBelow,
            [0x801B6A78] = SoTN_rdai.RDAI_InitRoomEntities,
            [0x801B6BF0] = SoTN_rdai.RDAI_UpdateRoomPosition,
            [0x801B6CA4] = SoTN_rdai.CreateEntityFromCurrentEntity_rdai,
            [0x801B6D18] = SoTN_rdai.RDAI_CreateEntityFromEntity,
            [0x801B6D94] = SoTN_rdai.func_801B6D94,
#if false // Left out of the build (see README): needs RDAI_EntityRedDoor, which nothing defines
            [0x801B6E0C] = SoTN_rdai.RDAI_EntityRedDoor,
#endif
            [0x801B7A44] = SoTN_rdai.DestroyEntity_rdai,
            [0x801B7AB0] = SoTN_rdai.RDAI_DestroyEntitiesFromIndex,
            [0x801B7B2C] = SoTN_rdai.RDAI_PreventEntityFromRespawning,
            [0x801B7B74] = SoTN_rdai.RDAI_AnimateEntity,
            [0x801B7C2C] = SoTN_rdai.RDAI_UnkAnimFunc,
            [0x801B7D44] = SoTN_rdai.RDAI_GetDistanceToPlayerX,
            [0x801B7D80] = SoTN_rdai.func_801B7D80,
            [0x801B7DB4] = SoTN_rdai.RDAI_GetSideToPlayer,
            [0x801B7DF8] = SoTN_rdai.func_801B7DF8_rdai,
            [0x801B7E28] = SoTN_rdai.func_801B7E28_rdai,
            [0x801B7E54] = SoTN_rdai.RDAI_UnkCollisionFunc3,
            [0x801B80CC] = SoTN_rdai.RDAI_UnkCollisionFunc2,
            [0x801B82B4] = SoTN_rdai.RDAI_AllocEntity,
            [0x801B8314] = SoTN_rdai.func_801B8314,
            [0x801B8340] = SoTN_rdai.func_801B8340,
            [0x801B835C] = SoTN_rdai.RDAI_SetEntityVelocityFromAngle,
            [0x801B83C8] = SoTN_rdai.RDAI_Ratan2Shifted,
            [0x801B8400] = SoTN_rdai.RDAI_GetAngleBetweenEntitiesShifted,
            [0x801B8448] = SoTN_rdai.RDAI_GetAnglePointToEntityShifted,
            [0x801B8490] = SoTN_rdai.RDAI_AdjustValueWithinThreshold,
            [0x801B84E8] = SoTN_rdai.RDAI_UnkEntityFunc0,
            [0x801B8574] = SoTN_rdai.RDAI_Ratan2,
            [0x801B85A4] = SoTN_rdai.RDAI_GetAngleBetweenEntities,
            [0x801B85DC] = SoTN_rdai.RDAI_GetAnglePointToEntity,
            [0x801B8624] = SoTN_rdai.RDAI_GetNormalizedAngle,
            [0x801B8684] = SoTN_rdai.func_801B8684,
            [0x801B86A4] = SoTN_rdai.func_801B86A4,
            [0x801B86C0] = SoTN_rdai.func_801B86C0_rdai,
            [0x801B8754] = SoTN_rdai.RDAI_InitializeEntity,
            [0x801B8850] = SoTN_rdai.func_801B8850,
            [0x801B8878] = SoTN_rdai.RDAI_UnkCollisionFunc,
            [0x801B89A0] = SoTN_rdai.RDAI_CheckFieldCollision,
            [0x801B8AF8] = SoTN_rdai.RDAI_GetPlayerCollisionWith,
            [0x801B8E3C] = SoTN_rdai.RDAI_ReplaceBreakableWithItemDrop,
            [0x801B8EF4] = SoTN_rdai.RDAI_PrizeDropFall,
            [0x801B8F78] = SoTN_rdai.RDAI_PrizeDropFall2,
            [0x801B90D4] = SoTN_rdai.RDAI_CollectHeart,
            [0x801B9154] = SoTN_rdai.func_801B9154_rdai,
            [0x801B9230] = SoTN_rdai.RDAI_CollectSubweapon,
            [0x801B9348] = SoTN_rdai.RDAI_CollectHeartVessel,
            [0x801B93EC] = SoTN_rdai.RDAI_CollectLifeVessel,
            [0x801B943C] = SoTN_rdai.func_801B943C,
            [0x801B9464] = SoTN_rdai.RDAI_EntityPrizeDrop,
            [0x801B9CD8] = SoTN_rdai.RDAI_EntityExplosion,
            [0x801B9DD4] = SoTN_rdai.RDAI_BlinkItem,
            [0x801B9E78] = SoTN_rdai.RDAI_EntityEquipItemDrop,
            [0x801BA460] = SoTN_rdai.RDAI_BlitChar,
            [0x801BA710] = SoTN_rdai.RDAI_EntityRelicOrb,
            [0x801BB1E0] = SoTN_rdai.func_801BB1E0_rdai,
            [0x801BB308] = SoTN_rdai.RDAI_EntityMessageBox,
            [0x801BB864] = SoTN_rdai.RDAI_CheckColliderOffsets,
            [0x801BB954] = SoTN_rdai.RDAI_EntityUnkId13,
            [0x801BBA64] = SoTN_rdai.RDAI_EntityExplosionVariantsSpawner,
            [0x801BBB94] = SoTN_rdai.RDAI_EntityGreyPuffSpawner,
            [0x801BBC7C] = SoTN_rdai.RDAI_EntityExplosionVariants,
            [0x801BBD6C] = SoTN_rdai.RDAI_EntityGreyPuff,
            [0x801BBE60] = SoTN_rdai.RDAI_EntityOlroxDrool,
            [0x801BC090] = SoTN_rdai.func_801BC090_rdai,
            [0x801BC18C] = SoTN_rdai.RDAI_UnkCollisionFunc4,
#if false // Left out of the build (see README): needs RDAI_EntityIntenseExplosion, which nothing defines
            [0x801BC70C] = SoTN_rdai.RDAI_EntityIntenseExplosion,
#endif
#if false // Left out of the build (see README): needs RDAI_InitializeUnkEntity, which nothing defines
            [0x801BC80C] = SoTN_rdai.RDAI_InitializeUnkEntity,
#endif
#if false // Left out of the build (see README): needs RDAI_MakeEntityFromId, which nothing defines
            [0x801BC8D8] = SoTN_rdai.RDAI_MakeEntityFromId,
#endif
#if false // Left out of the build (see README): needs RDAI_MakeExplosions, which nothing defines
            [0x801BC9A0] = SoTN_rdai.RDAI_MakeExplosions,
#endif
            [0x801BCA58] = SoTN_rdai.RDAI_EntityBigRedFireball,
            [0x801BCC30] = SoTN_rdai.RDAI_UnkRecursivePrimFunc1,
            [0x801BD210] = SoTN_rdai.RDAI_UnkRecursivePrimFunc2,
            [0x801BD910] = SoTN_rdai.RDAI_ClutLerp,
            [0x801BDB08] = SoTN_rdai.RDAI_PlaySfxPositional,
            [0x801BDC00] = SoTN_rdai.RDAI_StageNamePopupDissolver,
            [0x801BDDD0] = SoTN_rdai.RDAI_EntityStageNamePopup,
            [0x801BEA54] = SoTN_rdai.RDAI_EntitySoulStealOrb,
            [0x801BEDE8] = SoTN_rdai.RDAI_EntityEnemyBlood,
            [0x801BF298] = SoTN_rdai.RDAI_EntityRoomForeground,
            [0x801BF384] = SoTN_rdai.RDAI_BottomCornerText,
            [0x801BF6B4] = SoTN_rdai.func_801BF6B4,
            [0x801BF7B0] = SoTN_rdai.RDAI_ApproachTarget,
            [0x801BF830] = SoTN_rdai.func_801BF830_rdai,
            [0x801BFC58] = SoTN_rdai.func_801BFC58,
            [0x801BFE6C] = SoTN_rdai.func_801BFE6C,
            [0x801C0240] = SoTN_rdai.func_801C0240,
            [0x801C0528] = SoTN_rdai.func_801C0528,
            [0x801C0898] = SoTN_rdai.func_801C0898,
            [0x801C0BD8] = SoTN_rdai.RDAI_StepTowards,
            [0x801C0C44] = SoTN_rdai.func_801C0C44,
            [0x801C1408] = SoTN_rdai.func_801C1408_rdai,
            [0x801C1714] = SoTN_rdai.func_801C1714,
            [0x801C17E8] = SoTN_rdai.func_801C17E8_rdai,
            [0x801C1DE8] = SoTN_rdai.func_801C1DE8,
            [0x801C21E4] = SoTN_rdai.func_801C21E4,
            [0x801C2418] = SoTN_rdai.func_801C2418,
            [0x801C3580] = SoTN_rdai.func_801C3580,
            [0x801C38F8] = SoTN_rdai.RDAI_EntityImp,
            [0x801C4578] = SoTN_rdai.func_801C4578_rdai,
            [0x801C4668] = SoTN_rdai.func_801C4668,
            [0x801C4908] = SoTN_rdai.func_801C4908,
            [0x801C4B2C] = SoTN_rdai.func_801C4B2C,
#if false // Left out of the build (see README): needs func_801C4C4C, itself left out
            [0x801C4C4C] = SoTN_rdai.func_801C4C4C,
#endif
            [0x801C5AA0] = SoTN_rdai.func_801C5AA0,
#if false // Left out of the build (see README): needs func_801C6040, itself left out
            [0x801C6040] = SoTN_rdai.func_801C6040,
#endif
#if false // Left out of the build (see README): needs RDAI_UnkPrimHelper, which nothing defines
            [0x801C67B4] = SoTN_rdai.RDAI_UnkPrimHelper,
#endif
            [0x801C6B9C] = SoTN_rdai.RDAI_UpdateAnimation,
            [0x801C6CEC] = SoTN_rdai.RDAI_FindFirstUnkPrim,
            [0x801C6D1C] = SoTN_rdai.RDAI_FindFirstUnkPrim2,
            [0x801C6D98] = SoTN_rdai.RDAI_PrimToggleVisibility,
            [0x801C6E20] = SoTN_rdai.RDAI_PrimResetNext,
            [0x801C6F00] = SoTN_rdai.RDAI_UnkPolyFunc2,
#if false // Left out of the build (see README): needs func_801C6F54, which nothing defines
            [0x801C6F54] = SoTN_rdai.func_801C6F54,
#endif
            [0x801C6F80] = SoTN_rdai.RDAI_PrimDecreaseBrightness,
            [0x801C6FE4] = SoTN_rdai.func_801C6FE4_rdai,
        };
    }
}
