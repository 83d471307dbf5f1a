using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Collections.Generic;
using System;
using Recompiled;

namespace Recompiled
{
    /// <summary>
    /// Describes one loadable overlay: its name, where its image sits on disc and in memory, and
    /// which translated method replaces each original routine. Name, LbaStart, Base, Size and the
    /// table all describe the same image and must change together.
    /// </summary>
    public sealed class St0DispatchTable : IOverlay
    {
        /// <summary>
        /// Identifier for this overlay, returned unchanged on every read.
        /// </summary>
        public string Name => "st0";
        /// <summary>
        /// The sector where this overlay's image begins on the disc. It must point at the image
        /// that Base, Size and the table keys were built from. A different sector would load other
        /// bytes under the same addresses.
        /// </summary>
        public int LbaStart => 37113;

        /// <summary>
        /// Address where the overlay's image starts in guest memory. All keys are absolute
        /// addresses, not offsets, so moving Base without rewriting every key would break the
        /// table.
        /// </summary>
        public uint Base => 0x80180000u;
        /// <summary>
        /// Byte length of the overlay region. The exclusive end is 0x80180000 + 0x425C4 =
        /// 0x801C25C4. The highest key, 0x801BE1B4, lies below it, so shrinking Size below 0x3E1B5
        /// would leave some table entries outside the region.
        /// </summary>
        public uint Size => 0x425C4u;

        /// <summary>
        /// Each entry maps the exact starting address of an original routine to its translated
        /// method. An address inside a routine's body has no entry. The key decides dispatch, not
        /// the method name: some names carry a different address than their key. For example,
        /// 0x801B4D18 maps to func_8019214C_st0, so never derive a key from a name. The "[key] =
        /// value" form uses the indexer setter, so a repeated address silently replaces the earlier
        /// entry instead of throwing. Every key must stay within Base to Base + Size. The lowest
        /// key, 0x801A7D64, is 0x27D64 bytes above Base, so the start of the region has no entry.
        /// Each instance builds its own dictionary once, when it is constructed.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x801A7D64u] = (Action<CpuContext, IMemory>)SoTN_st0.ST0_EntityBackgroundBlock,
                [0x801A7E2Cu] = (Action<CpuContext, IMemory>)SoTN_st0.PlayerIsWithinHitbox_st0,
                [0x801A7EB0u] = (Action<CpuContext, IMemory>)SoTN_st0.ST0_EntityLockCamera,
                [0x801A805Cu] = (Action<CpuContext, IMemory>)SoTN_st0.func_801A805C,
                [0x801A8328u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801A8328_st0,
                [0x801A8620u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801A8620,
                [0x801A8984u] = (Action<CpuContext, IMemory>)SoTN_st0.CutsceneUnk1_st0,
                [0x801A89D8u] = (Action<CpuContext, IMemory>)SoTN_st0.SetCutsceneScript_st0,
                [0x801A8B9Cu] = (Action<CpuContext, IMemory>)SoTN_st0.CutsceneUnk3_st0,
                [0x801A8BF8u] = (Action<CpuContext, IMemory>)SoTN_st0.CutsceneUnk4_st0,
                [0x801A8CB0u] = (Action<CpuContext, IMemory>)SoTN_st0.DrawCutsceneActorName_st0,
                [0x801A8E34u] = (Action<CpuContext, IMemory>)SoTN_st0.SetCutsceneEnd_st0,
                [0x801A8E60u] = (Action<CpuContext, IMemory>)SoTN_st0.CutsceneRun_st0,
                [0x801A910Cu] = (Action<CpuContext, IMemory>)SoTN_st0.ScaleCutsceneAvatar_st0,
                [0x801A9210u] = (Action<CpuContext, IMemory>)SoTN_st0.ST0_EntityCutscene,
                [0x801AA218u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801AA218,
                [0x801AA290u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityCutscene,
                [0x801AA8DCu] = (Action<CpuContext, IMemory>)SoTN_st0.EntitySecretButton,
                [0x801AABA4u] = (Action<CpuContext, IMemory>)SoTN_st0.EntitySecretStairsCeiling,
                [0x801AACB4u] = (Action<CpuContext, IMemory>)SoTN_st0.EntitySecretStairs_st0,
                [0x801AB0C8u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityStageTitleFadeout,
                [0x801AB5E4u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityStageTitleCard,
                [0x801ABBBCu] = (Action<CpuContext, IMemory>)SoTN_st0.func_801ABBBC,
                [0x801AC458u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801AC458,
                [0x801AC564u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDracula,
                [0x801AD430u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDraculaBody,
                [0x801AD530u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDraculaFireball,
                [0x801AD658u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDraculaMeteorball,
                [0x801AD838u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801AD838,
                [0x801AD8C0u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDraculaGlass,
                [0x801ADAC8u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801ADAC8,
                [0x801ADB10u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801ADB10,
                [0x801ADD60u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDraculaFinalForm,
                [0x801AEFD8u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDraculaMegaFireball,
                [0x801AF154u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDraculaRainAttack,
                [0x801AF380u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801AF380,
                [0x801AF6D0u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801AF6D0,
                [0x801AF774u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801AF774,
                [0x801B0030u] = (Action<CpuContext, IMemory>)SoTN_st0.SetGameState_st0,
                [0x801B0058u] = (Action<CpuContext, IMemory>)SoTN_st0.InitClutIndices,
                [0x801B0180u] = (Action<CpuContext, IMemory>)SoTN_st0.ClearScreen,
                [0x801B01C0u] = (Action<CpuContext, IMemory>)SoTN_st0.SetDisplayBufferColorsToBlack_st0,
                [0x801B01F8u] = (Action<CpuContext, IMemory>)SoTN_st0.SetStageCinematicBorders,
                [0x801B0280u] = (Action<CpuContext, IMemory>)SoTN_st0.SetStageDisplayBuffer_st0,
                [0x801B0324u] = (Action<CpuContext, IMemory>)SoTN_st0.SetTitleDisplayBuffer_st0,
                [0x801B0414u] = (Action<CpuContext, IMemory>)SoTN_st0.IsSkipRequested,
                [0x801B0464u] = (Action<CpuContext, IMemory>)SoTN_st0.PrologueScroll,
                [0x801B101Cu] = (Action<CpuContext, IMemory>)SoTN_st0.func_801B101C,
                [0x801B1198u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801B1198,
                [0x801B11E8u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801B11E8,
                [0x801B1298u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801B1298_st0,
                [0x801B186Cu] = (Action<CpuContext, IMemory>)SoTN_st0.Random_st0,
                [0x801B189Cu] = (Action<CpuContext, IMemory>)SoTN_st0.Update_st0,
                [0x801B1B98u] = (Action<CpuContext, IMemory>)SoTN_st0.UpdateStageEntities_st0,
                [0x801B1CA0u] = (Action<CpuContext, IMemory>)SoTN_st0.ST0_HitDetection,
                [0x801B2A3Cu] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDamageDisplay_st0,
                [0x801B30E0u] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntityFromLayout_st0,
                [0x801B31A4u] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntityWhenInVerticalRange_st0,
                [0x801B32BCu] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntityWhenInHorizontalRange_st0,
                [0x801B33D4u] = (Action<CpuContext, IMemory>)SoTN_st0.FindFirstEntityToTheRight_st0,
                [0x801B3420u] = (Action<CpuContext, IMemory>)SoTN_st0.FindFirstEntityToTheLeft_st0,
                [0x801B3478u] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntitiesToTheRight_st0,
                [0x801B3574u] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntitiesToTheLeft_st0,
                [0x801B3688u] = (Action<CpuContext, IMemory>)SoTN_st0.FindFirstEntityAbove_st0,
                [0x801B36D4u] = (Action<CpuContext, IMemory>)SoTN_st0.FindFirstEntityBelow_st0,
                [0x801B372Cu] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntitiesAbove_st0,
                [0x801B3828u] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntitiesBelow_st0,
                [0x801B393Cu] = (Action<CpuContext, IMemory>)SoTN_st0.InitRoomEntities_st0,
                [0x801B3AB4u] = (Action<CpuContext, IMemory>)SoTN_st0.UpdateRoomPosition_st0,
                [0x801B3B68u] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntityFromCurrentEntity_st0,
                [0x801B3BDCu] = (Action<CpuContext, IMemory>)SoTN_st0.CreateEntityFromEntity_st0,
                [0x801B3C58u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityIsNearPlayer_st0,
                [0x801B3CD0u] = (Action<CpuContext, IMemory>)SoTN_st0.ST0_EntityRedDoor,
                [0x801B4908u] = (Action<CpuContext, IMemory>)SoTN_st0.DestroyEntity_st0,
                [0x801B4974u] = (Action<CpuContext, IMemory>)SoTN_st0.DestroyEntitiesFromIndex_st0,
                [0x801B49F0u] = (Action<CpuContext, IMemory>)SoTN_st0.PreventEntityFromRespawning_st0,
                [0x801B4A38u] = (Action<CpuContext, IMemory>)SoTN_st0.AnimateEntity_st0,
                [0x801B4AF0u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkAnimFunc_st0,
                [0x801B4C08u] = (Action<CpuContext, IMemory>)SoTN_st0.GetDistanceToPlayerX_st0,
                [0x801B4C44u] = (Action<CpuContext, IMemory>)SoTN_st0.GetDistanceToPlayerY_st0,
                [0x801B4C78u] = (Action<CpuContext, IMemory>)SoTN_st0.GetSideToPlayer_st0,
                [0x801B4CBCu] = (Action<CpuContext, IMemory>)SoTN_st0.MoveEntity_st0,
                [0x801B4CECu] = (Action<CpuContext, IMemory>)SoTN_st0.FallEntity_st0,
#if false // Left out of the build (see README): needs func_8019214C_st0, which nothing defines
                [0x801B4D18u] = (Action<CpuContext, IMemory>)SoTN_st0.func_8019214C_st0,
#endif
                [0x801B4D5Cu] = (Action<CpuContext, IMemory>)SoTN_st0.UnkCollisionFunc3_st0,
#if false // Left out of the build (see README): needs func_80192408_st0, which nothing defines
                [0x801B4FD4u] = (Action<CpuContext, IMemory>)SoTN_st0.func_80192408_st0,
#endif
                [0x801B51E4u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkCollisionFunc2_st0,
                [0x801B53CCu] = (Action<CpuContext, IMemory>)SoTN_st0.AllocEntity_st0,
#if false // Left out of the build (see README): needs GetSineScaled_st0, which nothing defines
                [0x801B542Cu] = (Action<CpuContext, IMemory>)SoTN_st0.GetSineScaled_st0,
#endif
#if false // Left out of the build (see README): needs GetSine_st0, which nothing defines
                [0x801B5458u] = (Action<CpuContext, IMemory>)SoTN_st0.GetSine_st0,
#endif
#if false // Left out of the build (see README): needs SetEntityVelocityFromAngle_st0, which nothing defines
                [0x801B5474u] = (Action<CpuContext, IMemory>)SoTN_st0.SetEntityVelocityFromAngle_st0,
#endif
                [0x801B54E0u] = (Action<CpuContext, IMemory>)SoTN_st0.Ratan2Shifted_st0,
                [0x801B5518u] = (Action<CpuContext, IMemory>)SoTN_st0.GetAngleBetweenEntitiesShifted_st0,
                [0x801B5560u] = (Action<CpuContext, IMemory>)SoTN_st0.GetAnglePointToEntityShifted_st0,
                [0x801B55A8u] = (Action<CpuContext, IMemory>)SoTN_st0.AdjustValueWithinThreshold_st0,
                [0x801B5600u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkEntityFunc0_st0,
                [0x801B568Cu] = (Action<CpuContext, IMemory>)SoTN_st0.Ratan2_st0,
                [0x801B56BCu] = (Action<CpuContext, IMemory>)SoTN_st0.GetAngleBetweenEntities_st0,
                [0x801B56F4u] = (Action<CpuContext, IMemory>)SoTN_st0.GetAnglePointToEntity_st0,
                [0x801B573Cu] = (Action<CpuContext, IMemory>)SoTN_st0.GetNormalizedAngle_st0,
                [0x801B5794u] = (Action<CpuContext, IMemory>)SoTN_st0.SetStep_st0,
                [0x801B57B4u] = (Action<CpuContext, IMemory>)SoTN_st0.SetSubStep_st0,
                [0x801B57D0u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityExplosionSpawn_st0,
                [0x801B584Cu] = (Action<CpuContext, IMemory>)SoTN_st0.InitializeEntity_st0,
                [0x801B5948u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityDummy_st0,
                [0x801B5970u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkCollisionFunc_st0,
                [0x801B5A98u] = (Action<CpuContext, IMemory>)SoTN_st0.CheckFieldCollision_st0,
                [0x801B5BF0u] = (Action<CpuContext, IMemory>)SoTN_st0.GetPlayerCollisionWith_st0,
                [0x801B5E38u] = (Action<CpuContext, IMemory>)SoTN_st0.ReplaceBreakableWithItemDrop_st0,
                [0x801B5EC8u] = (Action<CpuContext, IMemory>)SoTN_st0.PrizeDropFall_st0,
                [0x801B5F4Cu] = (Action<CpuContext, IMemory>)SoTN_st0.PrizeDropFall2_st0,
#if false // Left out of the build (see README): needs CollectHeart_st0, which nothing defines
                [0x801B60A8u] = (Action<CpuContext, IMemory>)SoTN_st0.CollectHeart_st0,
#endif
#if false // Left out of the build (see README): needs CollectGold_st0, which nothing defines
                [0x801B615Cu] = (Action<CpuContext, IMemory>)SoTN_st0.CollectGold_st0,
#endif
#if false // Left out of the build (see README): needs func_801937BC_st0, which nothing defines
                [0x801B61D4u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801937BC_st0,
#endif
#if false // Left out of the build (see README): needs UnusedDestroyCurrentEntity_st0, which nothing defines
                [0x801B61DCu] = (Action<CpuContext, IMemory>)SoTN_st0.UnusedDestroyCurrentEntity_st0,
#endif
#if false // Left out of the build (see README): needs CollectSubweapon_st0, which nothing defines
                [0x801B6204u] = (Action<CpuContext, IMemory>)SoTN_st0.CollectSubweapon_st0,
#endif
                [0x801B6314u] = (Action<CpuContext, IMemory>)SoTN_st0.CollectDummy_st0,
#if false // Left out of the build (see README): needs func_801939C4_st0, which nothing defines
                [0x801B633Cu] = (Action<CpuContext, IMemory>)SoTN_st0.func_801939C4_st0,
#endif
#if false // Left out of the build (see README): needs EntityPrizeDrop_st0, itself left out
                [0x801B6358u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityPrizeDrop_st0,
#endif
                [0x801B6B60u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityExplosion_st0,
                [0x801B6C5Cu] = (Action<CpuContext, IMemory>)SoTN_st0.Unreferenced_MAD_ST0_func_st0,
                [0x801B6D34u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityEquipItemDrop_st0,
                [0x801B7308u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityRelicOrb_st0,
                [0x801B7B0Cu] = (Action<CpuContext, IMemory>)SoTN_st0.CheckColliderOffsets_st0,
                [0x801B7BFCu] = (Action<CpuContext, IMemory>)SoTN_st0.EntityUnkId13_st0,
                [0x801B7D0Cu] = (Action<CpuContext, IMemory>)SoTN_st0.EntityExplosionVariantsSpawner_st0,
                [0x801B7E3Cu] = (Action<CpuContext, IMemory>)SoTN_st0.EntityGreyPuffSpawner_st0,
                [0x801B7F24u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityExplosionVariants_st0,
                [0x801B8014u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityGreyPuff_st0,
                [0x801B8108u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityOlroxDrool_st0,
                [0x801B8338u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkCollisionFunc5_st0,
                [0x801B8434u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkCollisionFunc4_st0,
                [0x801B89B4u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityIntenseExplosion_st0,
                [0x801B8AB4u] = (Action<CpuContext, IMemory>)SoTN_st0.InitializeUnkEntity_st0,
                [0x801B8B80u] = (Action<CpuContext, IMemory>)SoTN_st0.MakeEntityFromId_st0,
                [0x801B8C48u] = (Action<CpuContext, IMemory>)SoTN_st0.MakeExplosions_st0,
                [0x801B8D00u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityBigRedFireball_st0,
                [0x801B8ED8u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkRecursivePrimFunc1_st0,
                [0x801B94B8u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkRecursivePrimFunc2_st0,
                [0x801B9BB8u] = (Action<CpuContext, IMemory>)SoTN_st0.ClutLerp_st0,
                [0x801B9DB0u] = (Action<CpuContext, IMemory>)SoTN_st0.PlaySfxPositional_st0,
                [0x801B9EA8u] = (Action<CpuContext, IMemory>)SoTN_st0.EntitySoulStealOrb_st0,
                [0x801BA23Cu] = (Action<CpuContext, IMemory>)SoTN_st0.EntityEnemyBlood_st0,
                [0x801BA6ECu] = (Action<CpuContext, IMemory>)SoTN_st0.EntityRoomForeground_st0,
                [0x801BA7D8u] = (Action<CpuContext, IMemory>)SoTN_st0.BottomCornerText_st0,
                [0x801BAB08u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityClouds_st0,
                [0x801BB2ACu] = (Action<CpuContext, IMemory>)SoTN_st0.EntityClockTower3D_st0,
                [0x801BB764u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityCutscenePhotograph,
                [0x801BC4D0u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityCutscenePhotographFire,
                [0x801BC5C0u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801BC5C0,
                [0x801BD0C0u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkPrimHelper_st0,
                [0x801BD4A8u] = (Action<CpuContext, IMemory>)SoTN_st0.UpdateAnimation_st0,
                [0x801BD5F8u] = (Action<CpuContext, IMemory>)SoTN_st0.FindFirstUnkPrim_st0,
                [0x801BD628u] = (Action<CpuContext, IMemory>)SoTN_st0.FindFirstUnkPrim2_st0,
                [0x801BD6A4u] = (Action<CpuContext, IMemory>)SoTN_st0.PrimToggleVisibility_st0,
                [0x801BD72Cu] = (Action<CpuContext, IMemory>)SoTN_st0.PrimResetNext_st0,
                [0x801BD80Cu] = (Action<CpuContext, IMemory>)SoTN_st0.UnkPolyFunc2_st0,
                [0x801BD860u] = (Action<CpuContext, IMemory>)SoTN_st0.UnkPolyFunc0_st0,
                [0x801BD88Cu] = (Action<CpuContext, IMemory>)SoTN_st0.PrimDecreaseBrightness_st0,
                [0x801BD8F0u] = (Action<CpuContext, IMemory>)SoTN_st0.func_801BD8F0,
                [0x801BE1B4u] = (Action<CpuContext, IMemory>)SoTN_st0.EntityBackgroundVortex,
            };
    }

    /// <summary>
    /// Entry points for the two trap instructions, kept apart from the overlay table because they
    /// do not belong to any one overlay's address range.
    /// </summary>
    public static class Bios
    {
        /// <summary>
        /// Forwards a system call to the runtime. It keeps the same signature as the table entries,
        /// so it can be called like any other translated routine.
        /// </summary>
        public static void Syscall(CpuContext c, IMemory m)
        {
            // This name is fully qualified because the file does not import ZalriVel.Runtime
            // itself, only three of its child namespaces. All handling, including which service is
            // requested, is left to the runtime, and both arguments are passed on unchanged.
            ZalriVel.Runtime.Interrupts.Syscall(c, m);
        }
        /// <summary>
        /// The body is empty, so a break instruction never changes the context or memory. Execution
        /// simply carries on as if nothing happened.
        /// </summary>
        public static void Break(CpuContext c, IMemory m) { }
    }
}
