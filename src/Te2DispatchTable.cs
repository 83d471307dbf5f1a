using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;
using static Recompiled.SoTN_te2;

namespace Recompiled
{ 
    /// <summary>
    /// Describes one loadable stage to the runtime: its name, where it starts on disc, the address
    /// range it occupies once loaded, and which addresses in that range have recompiled code. Every
    /// member returns the same value each time it is read, so this type keeps no per-call state.
    /// </summary>
    public sealed class Te2DispatchTable : IOverlay
    {
        /// <summary>
        /// Stage identifier, kept in the same lower-case form as the "_te2" suffixes on several
        /// method names below.
        /// </summary>
        public string  Name    => "te2";
        /// <summary>
        /// The disc position this stage is read from. 0xA0D9 and 41177 are the same number, so this
        /// value and its note must be changed together.
        /// </summary>
        public int     LbaStart => 0xA0D9;   // raw sector 41177
        /// <summary>
        /// First game address of the loaded image. All Functions keys are absolute addresses
        /// measured from the same address space, not offsets from this value. Moving Base therefore
        /// does not move the keys.
        /// </summary>
        public uint    Base    => 0x80180000;
        /// <summary>
        /// Length in bytes of the loaded image. The end is exclusive: 0x80180000 + 0x0005F004 =
        /// 0x801DF004, so the last valid byte is 0x801DF003. Growing Base without adjusting Size,
        /// or the other way round, shifts this window and can leave table entries outside it.
        /// </summary>
        public uint    Size    => 0x0005F004;

        /// <summary>
        /// Keys are exact game addresses, and each value is the recompiled method that runs when
        /// control reaches that address. An address with no entry has no implementation here, even
        /// if it lies inside Base..Base+Size. Each entry is an indexer assignment, not Add, so a
        /// repeated address would not throw: the later line would silently replace the earlier one.
        /// Keep every key unique. The bare method names resolve through the using static import,
        /// and each must take (CpuContext, IMemory) and return void, or the conversion to Action
        /// fails to compile. Every key must also fall within [Base, Base + Size). The current
        /// entries run from 0x80181C54 up to 0x801DE444, inside the 0x80180000..0x801DF004 window.
        /// The lines are written in ascending address order only to make them easy to check.
        /// Dictionary enumeration order is not guaranteed, so nothing should depend on it.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint,
            System.Action<CpuContext, IMemory>>
        {
            [0x80181C54u] = func_80181C54,
            [0x80182544u] = func_80182544,
            [0x80182F44u] = func_80182F44,
            [0x80183118u] = func_80183118,
            [0x80183134u] = func_80183134,
            [0x801B6118u] = func_801B6118,
            [0x801B6210u] = func_801B6210,
            [0x801B6508u] = func_801B6508,
            [0x801B6600u] = func_801B6600,
            [0x801B66B4u] = func_801B66B4,
            [0x801B6B9Cu] = func_801B6B9C,
            [0x801B6C94u] = func_801B6C94,
            [0x801B6E84u] = func_801B6E84,
            [0x801B6F7Cu] = func_801B6F7C,
            [0x801B7030u] = func_801B7030,
            [0x801B9724u] = func_801B9724,
            [0x801BB9ACu] = func_801BB9AC,
            [0x801C1558u] = TE2_EntityBackgroundBlock,
            [0x801C166Cu] = TE2_PlayerIsWithinHitbox,
            [0x801C16F0u] = func_801C16F0,
#if false // Left out of the build (see README): needs TE2_EntityBreakable, itself left out
            [0x801C1B4Cu] = TE2_EntityBreakable,
#endif
            [0x801C1C9Cu] = Random_te2,
            [0x801C1CCCu] = TE2_Update,
            [0x801C1FC8u] = TE2_UpdateStageEntities,
            [0x801C20F0u] = TE2_HitDetection_mad_Impl,
            [0x801C31D8u] = func_801C31D8,
            [0x801C3774u] = func_801C3774,
            [0x801C381Cu] = func_801C381C,
            [0x801C3850u] = func_801C3850,
            [0x801C3860u] = func_801C3860,
            [0x801C387Cu] = TE2_CreateEntityFromLayout,
            [0x801C3940u] = TE2_CreateEntityWhenInVerticalRange,
            [0x801C3A58u] = TE2_CreateEntityWhenInHorizontalRange_mad_Impl,
            [0x801C3B70u] = TE2_FindFirstEntityToTheRight,
            [0x801C3BBCu] = TE2_FindFirstEntityToTheLeft,
            [0x801C3C14u] = TE2_CreateEntitiesToTheRight,
            [0x801C3D10u] = TE2_CreateEntitiesToTheLeft,
            [0x801C3E10u] = TE2_FindFirstEntityAbove,
            [0x801C3E5Cu] = TE2_FindFirstEntityBelow,
            [0x801C3EB4u] = TE2_CreateEntitiesAbove,
            [0x801C3FB0u] = TE2_CreateEntitiesBelow,
            [0x801C40C4u] = TE2_InitRoomEntities_no1_Impl,
#if false // Left out of the build (see README): needs func_801C423C_te2, which nothing defines
            [0x801C423Cu] = func_801C423C_te2,
#endif
#if false // Left out of the build (see README): needs TE2_CreateEntityFromCurrentEntity, which nothing defines
            [0x801C42F0u] = TE2_CreateEntityFromCurrentEntity,
#endif
            [0x801C4364u] = TE2_CreateEntityFromEntity,
            [0x801C43E0u] = TE2_EntityIsNearPlayer,
            [0x801C4458u] = TE2_EntityRedDoor,
            [0x801C5074u] = func_801C5074,
            [0x801C513Cu] = TE2_BottomCornerText,
            [0x801C5514u] = TE2_EntitySoulStealOrb,
            [0x801C58A8u] = TE2_EntityEnemyBlood,
            [0x801C5D58u] = TE2_DestroyEntity,
            [0x801C5DC4u] = TE2_DestroyEntitiesFromIndex,
            [0x801C5E40u] = TE2_PreventEntityFromRespawning,
            [0x801C5E88u] = TE2_AnimateEntity,
            [0x801C5F40u] = func_801C5F40_te2,
            [0x801C6058u] = TE2_GetDistanceToPlayerX,
            [0x801C6094u] = func_801C6094,
            [0x801C60C8u] = TE2_GetSideToPlayer,
            [0x801C610Cu] = func_801C610C,
            [0x801C613Cu] = TE2_FallEntity,
            [0x801C6168u] = func_801C6168,
            [0x801C61ACu] = func_801C61AC_te2,
            [0x801C6424u] = func_801C6424,
            [0x801C6634u] = TE2_UnkCollisionFunc2,
            [0x801C681Cu] = TE2_AllocEntity,
            [0x801C687Cu] = func_801C687C,
            [0x801C68A8u] = func_801C68A8,
            [0x801C68C4u] = TE2_SetEntityVelocityFromAngle,
            [0x801C6930u] = TE2_Ratan2Shifted,
            [0x801C6968u] = TE2_GetAngleBetweenEntitiesShifted,
            [0x801C69B0u] = TE2_GetAnglePointToEntityShifted,
            [0x801C69F8u] = TE2_AdjustValueWithinThreshold,
            [0x801C6A50u] = TE2_UnkEntityFunc0,
            [0x801C6ADCu] = TE2_Ratan2,
            [0x801C6B0Cu] = TE2_GetAngleBetweenEntities,
            [0x801C6B44u] = TE2_GetAnglePointToEntity,
            [0x801C6B8Cu] = TE2_GetNormalizedAngle,
            [0x801C6BECu] = func_801C6BEC,
            [0x801C6C0Cu] = func_801C6C0C,
            [0x801C6C28u] = TE2_EntityExplosionSpawn,
            [0x801C6CC8u] = TE2_InitializeEntity,
            [0x801C6DC4u] = func_801C6DC4,
            [0x801C6DECu] = TE2_UnkCollisionFunc,
            [0x801C6F14u] = TE2_CheckFieldCollision,
            [0x801C706Cu] = TE2_GetPlayerCollisionWith,
            [0x801C73B0u] = TE2_ReplaceBreakableWithItemDrop,
            [0x801C7468u] = TE2_PrizeDropFall,
            [0x801C74ECu] = func_801C74EC_te2,
            [0x801C7648u] = TE2_CollectHeart,
            [0x801C76FCu] = TE2_CollectGold,
            [0x801C77D8u] = func_801C77D8,
            [0x801C77E0u] = func_801C77E0,
            [0x801C7808u] = TE2_CollectSubweapon,
            [0x801C7918u] = func_801C7918,
            [0x801C7968u] = func_801C7968,
            [0x801C79B8u] = func_801C79B8,
            [0x801C79E0u] = func_801C79E0,
            [0x801C79FCu] = TE2_EntityPrizeDrop,
            [0x801C8234u] = TE2_EntityExplosion,
            [0x801C8330u] = TE2_Unreferenced_MAD_ST0_func,
            [0x801C8408u] = TE2_EntityEquipItemDrop,
            [0x801C89DCu] = TE2_EntityRelicOrb,
            [0x801C953Cu] = func_801C953C_te2,
            [0x801C9658u] = TE2_CheckColliderOffsets,
            [0x801C9748u] = TE2_EntityUnkId13,
            [0x801C9858u] = TE2_EntityExplosionVariantsSpawner,
            [0x801C9988u] = TE2_EntityGreyPuffSpawner,
            [0x801C9A70u] = TE2_EntityExplosionVariants,
            [0x801C9B60u] = TE2_EntityGreyPuff,
            [0x801C9C54u] = func_801C9C54_te2,
            [0x801C9E84u] = TE2_UnkCollisionFunc5,
            [0x801C9F80u] = TE2_UnkCollisionFunc4,
            [0x801CA500u] = TE2_EntityIntenseExplosion,
            [0x801CA600u] = TE2_InitializeUnkEntity,
            [0x801CA6CCu] = func_801CA6CC,
            [0x801CA888u] = TE2_MakeEntityFromId,
            [0x801CA950u] = TE2_MakeExplosions,
            [0x801CAA08u] = TE2_EntityBigRedFireball,
            [0x801CABE0u] = TE2_UnkRecursivePrimFunc1,
            [0x801CB1C0u] = TE2_UnkRecursivePrimFunc2,
            [0x801CB8C0u] = TE2_ClutLerp,
            [0x801CBAB8u] = TE2_PlaySfxPositional,
            [0x801CBBB0u] = TE2_EntityStageNamePopup,
            [0x801CC2D8u] = TE2_ParanthropusSetStep,
            [0x801CC30Cu] = func_801CC30C,
            [0x801CD09Cu] = TE2_EntityParanthropusThrownBone,
            [0x801CD164u] = TE2_EntityParanthropusBoneHitbox,
            [0x801CD248u] = func_801CD248,
            [0x801CD380u] = func_801CD380,
#if false // Left out of the build (see README): needs TE2_EntitySpittleBone, which nothing defines
            [0x801CD878u] = TE2_EntitySpittleBone,
#endif
#if false // Left out of the build (see README): needs TE2_EntityRotateSpittlebone, which nothing defines
            [0x801CDC70u] = TE2_EntityRotateSpittlebone,
#endif
            [0x801CDDB8u] = TE2_EntitySpittleBoneSpit,
            [0x801CE194u] = func_801CE194_te2,
            [0x801CE2B4u] = func_801CE2B4,
            [0x801CF0F8u] = func_801CF0F8,
            [0x801CF678u] = func_801CF678,
#if false // Left out of the build (see README): needs func_801CFDB0, which nothing defines
            [0x801CFDB0u] = func_801CFDB0,
#endif
            [0x801D044Cu] = TE2_EntityFleaArmorAttackHitbox,
            [0x801D0550u] = TE2_CheckFieldCollisionY,
            [0x801D0658u] = TE2_UpdateFacingDirection,
            [0x801D068Cu] = func_801D068C_te2,
            [0x801D09A4u] = func_801D09A4,
            [0x801D1378u] = func_801D1378,
            [0x801D1560u] = func_801D1560,
            [0x801D15D4u] = func_801D15D4,
            [0x801D15F8u] = func_801D15F8,
            [0x801D170Cu] = func_801D170C,
            [0x801D19B0u] = func_801D19B0,
            [0x801D19C4u] = func_801D19C4,
            [0x801D19FCu] = func_801D19FC,
            [0x801D1DBCu] = func_801D1DBC,
            [0x801D1DD4u] = func_801D1DD4,
            [0x801D2080u] = func_801D2080,
            [0x801D2230u] = TE2_StepTowards,
            [0x801D229Cu] = func_801D229C,
            [0x801D2364u] = func_801D2364,
            [0x801D2D78u] = func_801D2D78,
            [0x801D3024u] = func_801D3024,
            [0x801D32A0u] = func_801D32A0,
            [0x801D3828u] = TE2_DrawNapalmEffect,
            [0x801D3A94u] = func_801D3A94,
            [0x801D42B8u] = func_801D42B8,
            [0x801D4818u] = TE2_EntityLossothFireball,
            [0x801D4AA8u] = func_801D4AA8,
            [0x801D4E78u] = func_801D4E78_te2,
            [0x801D5178u] = func_801D5178,
            [0x801D5554u] = func_801D5554,
            [0x801D5630u] = func_801D5630,
            [0x801D5688u] = func_801D5688,
            [0x801D5738u] = TE2_polarPlacePart,
            [0x801D5818u] = func_801D5818,
            [0x801D5910u] = func_801D5910,
            [0x801D5968u] = func_801D5968,
            [0x801D59C4u] = func_801D59C4,
            [0x801D5B7Cu] = TE2_ApproachTarget,
            [0x801D5BFCu] = func_801D5BFC,
            [0x801D5C7Cu] = func_801D5C7C,
            [0x801D5D0Cu] = func_801D5D0C,
            [0x801D5D84u] = TE2_polarPlacePartsWithAngvel,
            [0x801D5E18u] = func_801D5E18_te2,
            [0x801D5ED4u] = func_801D5ED4,
            [0x801D5F48u] = func_801D5F48,
            [0x801D601Cu] = func_801D601C,
            [0x801D60E4u] = func_801D60E4,
            [0x801D6124u] = func_801D6124,
            [0x801D6154u] = TE2_polarPlacePartsList,
            [0x801D61C8u] = func_801D61C8,
            [0x801D62F8u] = func_801D62F8,
            [0x801D63C8u] = func_801D63C8,
#if false // Left out of the build (see README): needs TE2_EntityHammer, itself left out
            [0x801D6598u] = TE2_EntityHammer,
#endif
#if false // Left out of the build (see README): needs TE2_EntityGurkhaBodyParts, itself left out
            [0x801D7150u] = TE2_EntityGurkhaBodyParts,
#endif
            [0x801D74B4u] = TE2_EntityHammerWeapon,
            [0x801D7674u] = func_801D7674,
            [0x801D769Cu] = func_801D769C,
#if false // Left out of the build (see README): needs TE2_EntityGurkha, itself left out
            [0x801D7848u] = TE2_EntityGurkha,
#endif
            [0x801D84C8u] = func_801D84C8,
            [0x801D85A0u] = func_801D85A0,
#if false // Left out of the build (see README): needs TE2_EntityGurkhaWeapon, itself left out
            [0x801D862Cu] = TE2_EntityGurkhaWeapon,
#endif
            [0x801D88FCu] = func_801D88FC,
            [0x801D8A3Cu] = func_801D8A3C,
            [0x801D8A74u] = func_801D8A74,
#if false // Left out of the build (see README): needs TE2_EntityBlade, itself left out
            [0x801D8C3Cu] = TE2_EntityBlade,
#endif
            [0x801D9774u] = func_801D9774_te2,
            [0x801D9784u] = func_801D9784,
            [0x801D9940u] = func_801D9940,
            [0x801D994Cu] = func_801D994C,
            [0x801D9A28u] = func_801D9A28,
            [0x801D9AB4u] = func_801D9AB4,
#if false // Left out of the build (see README): needs TE2_EntityOuijaTable, itself left out
            [0x801D9E38u] = TE2_EntityOuijaTable,
#endif
#if false // Left out of the build (see README): needs TE2_EntityOuijaTableComponent, itself left out
            [0x801DA200u] = TE2_EntityOuijaTableComponent,
#endif
            [0x801DA6B8u] = func_801DA6B8,
#if false // Left out of the build (see README): needs func_801DA8EC, itself left out
            [0x801DA8ECu] = func_801DA8EC,
#endif
            [0x801DB984u] = func_801DB984,
#if false // Left out of the build (see README): needs func_801DBCFC, itself left out
            [0x801DBCFCu] = func_801DBCFC,
#endif
            [0x801DC940u] = TE2_EntityMinotaurAttackHitbox,
            [0x801DCA34u] = TE2_EntityMinotaurFireball,
            [0x801DCB20u] = TE2_EntityMinotaurSpitLiquid,
            [0x801DCC6Cu] = func_801DCC6C,
            [0x801DCD80u] = TE2_UnkPrimHelper,
            [0x801DD168u] = TE2_UpdateAnimation,
            [0x801DD2B8u] = TE2_FindFirstUnkPrim,
            [0x801DD2E8u] = TE2_FindFirstUnkPrim2,
            [0x801DD364u] = TE2_PrimToggleVisibility,
            [0x801DD3ECu] = TE2_PrimResetNext,
            [0x801DD4CCu] = TE2_UnkPolyFunc2,
            [0x801DD520u] = func_801DD520,
            [0x801DD54Cu] = TE2_PrimDecreaseBrightness,
#if false // Left out of the build (see README): needs func_801DD5B8, itself left out
            [0x801DD5B8u] = func_801DD5B8,
#endif
            [0x801DE1BCu] = TE2_EntityWerewolfAttackHitbox,
            [0x801DE29Cu] = TE2_EntityWerewolfEnergyWave,
            [0x801DE38Cu] = func_801DE38C,
            [0x801DE444u] = func_801DE444,
        };
    }
}
