using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
/// <summary>
/// Describes one overlay of the recompiled game: its name, the disc sector it starts at, its load
/// address and size, and a table from original machine-code addresses to translated routines. The
/// runtime uses this table to run calls and jumps that land in this overlay.
/// </summary>
public sealed class RcenDispatchTable : IOverlay {
    public string Name => "rcen";
    /// <summary>
    /// Sector number on the disc where the overlay's data starts. It is a sector index, not a byte
    /// offset.
    /// </summary>
    public int LbaStart => 38671;
    /// <summary>
    /// Address the overlay is loaded at. Together with Size it bounds the code this table covers:
    /// 0x80180000 + 0x2D3D4 = 0x801AD3D4 is the first address past the overlay. Every key below
    /// lies in that range, from 0x8019A2AC up to 0x801ABD24.
    /// </summary>
    public uint Base => 0x80180000u;
    /// <summary>
    /// 0x2D3D4 is 185,300 bytes. Changing it moves the end bound computed above, so every key must
    /// still fall below Base + Size.
    /// </summary>
    public uint Size => 0x2D3D4u;
    /// <summary>
    /// Keys are absolute addresses, not offsets from Base, and every one is a multiple of 4. A
    /// lookup needs the exact key: an address inside a routine that is not itself listed has no
    /// entry, and the read-only dictionary's indexer throws KeyNotFoundException for it. The
    /// initializer assigns through the indexer, not Add, so a repeated key would not throw. The
    /// later entry would silently replace the earlier one. The property has only a getter, so the
    /// table is built once per instance and cannot be replaced through this interface.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>> {
            [0x8019A2ACu] = SoTN_rcen.RCEN_EntityBackgroundBlock,
            [0x8019A38Cu] = SoTN_rcen.RCEN_PlayerIsWithinHitbox,
            [0x8019A410u] = SoTN_rcen.RCEN_EntityLockCamera,
            [0x8019A858u] = SoTN_rcen.RCEN_EntityBreakable,
            [0x8019A98Cu] = SoTN_rcen.func_8019A98C,
            [0x8019AA04u] = SoTN_rcen.RCEN_PlaySfxPositional,
            [0x8019AAFCu] = SoTN_rcen.func_8019AAFC,
            [0x8019B5A4u] = SoTN_rcen.func_8019B5A4,
            [0x8019B6D4u] = SoTN_rcen.func_8019B6D4,
            [0x8019B8A8u] = SoTN_rcen.func_8019B8A8,
            [0x8019C4ECu] = SoTN_rcen.func_8019C4EC,
            [0x8019C610u] = SoTN_rcen.func_8019C610,
            [0x8019C7B8u] = SoTN_rcen.func_8019C7B8,
            [0x8019CDA0u] = SoTN_rcen.func_8019CDA0,
            [0x8019CDF8u] = SoTN_rcen.func_8019CDF8,
            [0x8019D260u] = SoTN_rcen.func_8019D260,
            [0x8019D330u] = SoTN_rcen.func_8019D330,
            [0x8019D6C8u] = SoTN_rcen.RCEN_CutsceneUnk1,
            [0x8019D71Cu] = SoTN_rcen.RCEN_SetCutsceneScript,
            [0x8019D8E0u] = SoTN_rcen.RCEN_CutsceneUnk3,
            [0x8019D93Cu] = SoTN_rcen.RCEN_CutsceneUnk4,
            [0x8019D9F4u] = SoTN_rcen.RCEN_DrawCutsceneActorName,
            [0x8019DB78u] = SoTN_rcen.func_8019DB78,
            [0x8019DBA4u] = SoTN_rcen.func_8019DBA4_rcen,
            [0x8019DE80u] = SoTN_rcen.RCEN_CutsceneSkip,
            [0x8019DF60u] = SoTN_rcen.RCEN_ScaleCutsceneAvatar,
            [0x8019E064u] = SoTN_rcen.func_8019E064,
            [0x8019F0D8u] = SoTN_rcen.func_8019F0D8,
            [0x8019F148u] = SoTN_rcen.func_8019F148,
            [0x8019F5F0u] = SoTN_rcen.func_8019F5F0,
            [0x8019F9C0u] = SoTN_rcen.func_8019F9C0_rcen,
            [0x8019FC80u] = SoTN_rcen.func_8019FC80,
            [0x8019FCDCu] = SoTN_rcen.func_8019FCDC,
            [0x8019FD4Cu] = SoTN_rcen.func_8019FD4C,
            [0x8019FE00u] = SoTN_rcen.func_8019FE00,
            [0x8019FE9Cu] = SoTN_rcen.func_8019FE9C,
            [0x801A0380u] = SoTN_rcen.RCEN_EntityUnkId1B,
            [0x801A046Cu] = SoTN_rcen.Random_rcen,
            [0x801A049Cu] = SoTN_rcen.RCEN_Update,
            [0x801A0798u] = SoTN_rcen.RCEN_UpdateStageEntities,
            [0x801A08A0u] = SoTN_rcen.RCEN_HitDetection,
            [0x801A19B8u] = SoTN_rcen.RCEN_EntityDamageDisplay,
            [0x801A205Cu] = SoTN_rcen.RCEN_CreateEntityFromLayout,
            [0x801A2120u] = SoTN_rcen.RCEN_CreateEntityWhenInVerticalRange,
            [0x801A2238u] = SoTN_rcen.RCEN_CreateEntityWhenInHorizontalRange,
            [0x801A2350u] = SoTN_rcen.RCEN_FindFirstEntityToTheRight,
            [0x801A239Cu] = SoTN_rcen.RCEN_FindFirstEntityToTheLeft,
            [0x801A23F4u] = SoTN_rcen.RCEN_CreateEntitiesToTheRight,
            [0x801A24F0u] = SoTN_rcen.RCEN_CreateEntitiesToTheLeft,
            [0x801A2604u] = SoTN_rcen.RCEN_FindFirstEntityAbove,
            [0x801A2650u] = SoTN_rcen.RCEN_FindFirstEntityBelow,
            [0x801A26A8u] = SoTN_rcen.RCEN_CreateEntitiesAbove,
            [0x801A27A4u] = SoTN_rcen.RCEN_CreateEntitiesBelow,
            [0x801A28B8u] = SoTN_rcen.RCEN_InitRoomEntities,
            [0x801A2A30u] = SoTN_rcen.RCEN_UpdateRoomPosition,
            [0x801A2AE4u] = SoTN_rcen.RCEN_CreateEntityFromCurrentEntity,
            [0x801A2B58u] = SoTN_rcen.RCEN_CreateEntityFromEntity,
            [0x801A2BD4u] = SoTN_rcen.func_801A2BD4,
            [0x801A2C4Cu] = SoTN_rcen.RCEN_EntityRedDoor,
            [0x801A3884u] = SoTN_rcen.DestroyEntity_rcen,
            [0x801A38F0u] = SoTN_rcen.RCEN_DestroyEntitiesFromIndex,
            [0x801A396Cu] = SoTN_rcen.RCEN_PreventEntityFromRespawning,
            [0x801A39B4u] = SoTN_rcen.RCEN_AnimateEntity,
            [0x801A3A6Cu] = SoTN_rcen.func_801A3A6C_rcen,
            [0x801A3B84u] = SoTN_rcen.RCEN_GetDistanceToPlayerX,
            [0x801A3BC0u] = SoTN_rcen.func_801A3BC0,
            [0x801A3BF4u] = SoTN_rcen.RCEN_GetSideToPlayer,
            [0x801A3C38u] = SoTN_rcen.func_801A3C38,
            [0x801A3C68u] = SoTN_rcen.RCEN_FallEntity,
            [0x801A3C94u] = SoTN_rcen.RCEN_UnkCollisionFunc3,
            [0x801A3F0Cu] = SoTN_rcen.RCEN_UnkCollisionFunc2,
            [0x801A40F4u] = SoTN_rcen.RCEN_AllocEntity,
            [0x801A4154u] = SoTN_rcen.func_801A4154,
            [0x801A4180u] = SoTN_rcen.func_801A4180,
            [0x801A419Cu] = SoTN_rcen.RCEN_SetEntityVelocityFromAngle,
            [0x801A4208u] = SoTN_rcen.RCEN_Ratan2Shifted,
            [0x801A4240u] = SoTN_rcen.RCEN_GetAngleBetweenEntitiesShifted,
            [0x801A4288u] = SoTN_rcen.RCEN_GetAnglePointToEntityShifted,
            [0x801A42D0u] = SoTN_rcen.RCEN_AdjustValueWithinThreshold,
            [0x801A4328u] = SoTN_rcen.RCEN_UnkEntityFunc0,
            [0x801A43B4u] = SoTN_rcen.RCEN_Ratan2,
            [0x801A43E4u] = SoTN_rcen.RCEN_GetAngleBetweenEntities,
            [0x801A441Cu] = SoTN_rcen.RCEN_GetAnglePointToEntity,
            [0x801A4464u] = SoTN_rcen.RCEN_GetNormalizedAngle,
            [0x801A44C4u] = SoTN_rcen.func_801A44C4,
            [0x801A44E4u] = SoTN_rcen.func_801A44E4,
            [0x801A4500u] = SoTN_rcen.RCEN_EntityExplosionSpawn,
            [0x801A4594u] = SoTN_rcen.func_801A4594_rcen,
            [0x801A4690u] = SoTN_rcen.func_801A4690,
            [0x801A46B8u] = SoTN_rcen.func_801A46B8_rcen,
            [0x801A47E0u] = SoTN_rcen.RCEN_CheckFieldCollision,
            [0x801A4938u] = SoTN_rcen.RCEN_GetPlayerCollisionWith,
            [0x801A4C7Cu] = SoTN_rcen.RCEN_ReplaceBreakableWithItemDrop,
            [0x801A4D34u] = SoTN_rcen.RCEN_PrizeDropFall,
            [0x801A4DB8u] = SoTN_rcen.RCEN_PrizeDropFall2,
            [0x801A4F14u] = SoTN_rcen.func_801A4F14_rcen,
            [0x801A4F94u] = SoTN_rcen.RCEN_CollectGold,
            [0x801A5070u] = SoTN_rcen.RCEN_CollectSubweapon,
            [0x801A5188u] = SoTN_rcen.RCEN_CollectHeartVessel,
            [0x801A522Cu] = SoTN_rcen.RCEN_CollectLifeVessel,
            [0x801A527Cu] = SoTN_rcen.func_801A527C_rcen,
            [0x801A52A4u] = SoTN_rcen.RCEN_EntityPrizeDrop,
            [0x801A5B18u] = SoTN_rcen.RCEN_EntityExplosion,
            [0x801A5C14u] = SoTN_rcen.RCEN_BlinkItem,
            [0x801A5CB8u] = SoTN_rcen.RCEN_EntityEquipItemDrop,
            [0x801A62A0u] = SoTN_rcen.RCEN_BlitChar,
            [0x801A6550u] = SoTN_rcen.RCEN_EntityRelicOrb,
            [0x801A7020u] = SoTN_rcen.RCEN_EntityHeartDrop,
            [0x801A7148u] = SoTN_rcen.RCEN_EntityMessageBox,
            [0x801A76A4u] = SoTN_rcen.RCEN_CheckColliderOffsets,
            [0x801A7794u] = SoTN_rcen.RCEN_EntityUnkId13,
            [0x801A78A4u] = SoTN_rcen.RCEN_EntityExplosionVariantsSpawner,
            [0x801A79D4u] = SoTN_rcen.RCEN_EntityGreyPuffSpawner,
            [0x801A7ABCu] = SoTN_rcen.RCEN_EntityExplosionVariants,
            [0x801A7BACu] = SoTN_rcen.RCEN_EntityGreyPuff,
            [0x801A7CA0u] = SoTN_rcen.RCEN_EntityOlroxDrool,
            [0x801A7ED0u] = SoTN_rcen.RCEN_UnkCollisionFunc5,
            [0x801A7FCCu] = SoTN_rcen.RCEN_UnkCollisionFunc4,
            [0x801A854Cu] = SoTN_rcen.RCEN_EntityIntenseExplosion,
            [0x801A864Cu] = SoTN_rcen.RCEN_InitializeUnkEntity,
            [0x801A8718u] = SoTN_rcen.RCEN_MakeEntityFromId,
            [0x801A87E0u] = SoTN_rcen.RCEN_MakeExplosions,
            [0x801A8898u] = SoTN_rcen.RCEN_EntityBigRedFireball,
            [0x801A8A70u] = SoTN_rcen.RCEN_UnkRecursivePrimFunc1,
            [0x801A9050u] = SoTN_rcen.RCEN_UnkRecursivePrimFunc2,
            [0x801A9750u] = SoTN_rcen.RCEN_ClutLerp,
            [0x801A9948u] = SoTN_rcen.func_801A9948,
            [0x801A9A40u] = SoTN_rcen.RCEN_StageNamePopupDissolver,
            [0x801A9C10u] = SoTN_rcen.RCEN_EntityStageNamePopup,
            [0x801AA894u] = SoTN_rcen.RCEN_EntitySoulStealOrb,
            [0x801AAC28u] = SoTN_rcen.RCEN_EntityEnemyBlood,
            [0x801AB0D8u] = SoTN_rcen.RCEN_EntityRoomForeground,
            [0x801AB1C4u] = SoTN_rcen.RCEN_BottomCornerText,
            [0x801AB4F4u] = SoTN_rcen.RCEN_UnkPrimHelper,
            [0x801AB8DCu] = SoTN_rcen.RCEN_UpdateAnimation,
            [0x801ABA2Cu] = SoTN_rcen.RCEN_FindFirstUnkPrim,
            [0x801ABA5Cu] = SoTN_rcen.RCEN_FindFirstUnkPrim2,
            [0x801ABAD8u] = SoTN_rcen.RCEN_PrimToggleVisibility,
            [0x801ABB60u] = SoTN_rcen.RCEN_PrimResetNext,
            [0x801ABC40u] = SoTN_rcen.RCEN_UnkPolyFunc2,
#if false // Left out of the build (see README): needs func_801ABC94, which nothing defines
            [0x801ABC94u] = SoTN_rcen.func_801ABC94,
#endif
            [0x801ABCC0u] = SoTN_rcen.RCEN_PrimDecreaseBrightness,
            [0x801ABD24u] = SoTN_rcen.func_801ABD24,
        };
}
}
