using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using System;
using System.Runtime.CompilerServices;
using System.Numerics;
using System.Collections.Generic;

namespace Recompiled
{
    public static partial class SoTN_rwrp
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_rwrp(CpuContext c, IMemory m)
        {
            // Throws InvalidCastException if the memory passed is not a PSMemory.
            PSMemory ram = (PSMemory)m;
            // 0x801957D4: prim toggleVisibility: toggles a prim's visibility, then sets the following prims in the chain visible (or invisible)
            c.V0 = ram.ReadU8(c.A0 + 43);
            // Any nonzero value counts as set and becomes 0. UnkPolyFunc2 stores 8 here, so this
            // is not a strict 0/1 flag.
            if (c.V0 != 0) goto t7_loc_801928B0_rwrp;
            // Both branches drop SP by 8, so the single restore at ret_rwrp balances every exit
            // path.
            c.SP -= 8;
            c.V0 = 1;
            ram.WriteU8(c.A0 + 43, (byte)c.V0);
            goto chain_rwrp;
          t7_loc_801928B0_rwrp:
            c.SP -= 8;
            ram.WriteU8(c.A0 + 43, 0);
          chain_rwrp:
            c.V1 = 0;
            if ((int)c.A1 <= 0) goto end_rwrp;
          L_80192EDC_rwrp:
            Interrupts.Poll(c, ram);
            c.V0 = ram.ReadU8(c.A0 + 43);
            // Each prim's own byte at +43 picks its flag bit and also the opposite value for the
            // next prim's +43, so the chain alternates. With A1 = 3 and the first byte just set to
            // 1: prim 0 clears bit 0x8, prim 1 gets 0 and sets the bit, prim 2 gets 1 and clears
            // it, and prim 3 gets 0 but its +50 is left alone.
            if (c.V0 == 0) goto t11_loc_80192F10_rwrp;
            c.A2 = 0;
            c.V0 = ram.ReadU16(c.A0 + 50);
            c.V0 = c.V0 & 0xFFF7;
            goto t12_loc_80192F20_rwrp;
          t11_loc_80192F10_rwrp:
            c.V0 = ram.ReadU16(c.A0 + 50);
            c.A2 = 1;
            c.V0 = c.V0 | 0x8;
          t12_loc_80192F20_rwrp:
            ram.WriteU16(c.A0 + 50, (ushort)c.V0);
            c.A0 = ram.ReadU32(c.A0 + 0);
            if (c.A0 == 0) goto t9_loc_801928A4_rwrp;
            c.V1 += 1;
            c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0;
            if (c.V0 == 0) goto last_rwrp;
            ram.WriteU8(c.A0 + 0x2B, (byte)(c.A2));
            goto L_80192EDC_rwrp;
          last_rwrp:
            ram.WriteU8(c.A0 + 0x2B, (byte)(c.A2));
            goto end_rwrp;
          // The chain ended before A1 steps, so V0 returns 0 instead of a prim pointer.
          t9_loc_801928A4_rwrp:
            c.V1 += 1;
            Interrupts.Poll(c, ram);
            c.V0 = 0;
            goto ret_rwrp;
          // V0 is the prim reached after A1 links. When A1 is zero or negative, V0 is the first
          // prim itself; only its byte at +43 was toggled and no +50 flag changed.
          end_rwrp:
            c.V0 = c.A0;
          ret_rwrp:
            c.SP += 8;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_rwrp(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // 0x8019585C: prim resetNext: zeroes fields of a prim and of the prim linked after it
            c.V0 = ram.ReadU32(c.A0);
            // These are the fourth byte after each color group at 16, 28 and 40 on this prim. Byte
            // 7 is not cleared here.
            ram.WriteU8(c.A0 + 19, 0);
            ram.WriteU8(c.A0 + 31, 0);
            ram.WriteU8(c.A0 + 43, 0);
            // Together these zero every halfword from +8 to +34 of the linked prim, plus bytes 36,
            // 37, 40 and 42. Bytes 38, 39 and 41 keep their values.
            ram.WriteU16(c.V0 + 20, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 22, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 10, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 8, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 14, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 12, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 18, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 16, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 24, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 26, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 28, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 30, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU8(c.V0 + 36, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU8(c.V0 + 37, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU8(c.V0 + 40, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU8(c.V0 + 42, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 32, 0);
            c.V0 = ram.ReadU32(c.A0);
            ram.WriteU16(c.V0 + 34, 0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_rwrp(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // 0x8019593C: UnkPolyFunc2
            c.SP -= 24;
            ram.WriteU32(c.SP + 16, c.S0);
            ram.WriteU32(c.SP + 20, c.RA);
            // S0 is callee-saved under the calling convention, so the prim pointer survives the
            // call.
            c.S0 = c.A0;
            // This is the return address of the original call site: 0x8019593C + 0x14 =
            // 0x80195950. It is set before the call so RA holds what the callee would see.
            c.RA = 0x80195950;
            PrimResetNext_rwrp(c, m);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 8;
            ram.WriteU8(c.S0 + 43, (byte)c.V0);
            c.V0 = 1;
            ram.WriteU8(c.V1 + 43, (byte)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 2;
            ram.WriteU8(c.V1 + 7, (byte)c.V0);
            c.V1 = ram.ReadU32(c.S0);
            c.V0 = 10;
            // The value 10 sets bit 0x8, the bit PrimToggleVisibility manages, plus bit 0x2.
            ram.WriteU16(c.V1 + 50, (ushort)c.V0);
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP += 24;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_rwrp(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // 0x80195990: UnkPolyFunc0
            c.V0 = ram.ReadU32(c.A0 + 0);
            // A1 is clobbered as scratch, so callers cannot expect it to be preserved.
            c.A1 = 8;
            ram.WriteU8(c.A0 + 43, 0);
            // Writing 8 leaves only bit 0x8 set at +50 and clears every other bit of the halfword.
            ram.WriteU16(c.A0 + 50, (ushort)c.A1);
            ram.WriteU8(c.V0 + 43, 0);
            c.V1 = ram.ReadU32(c.A0 + 0);
            c.V0 = 4;
            ram.WriteU8(c.V1 + 7, (byte)c.V0);
            c.V0 = ram.ReadU32(c.A0 + 0);
            ram.WriteU16(c.V0 + 50, (ushort)c.A1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_rwrp(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // 0x801959BC: prim decreaseBrightness: dims 4 Prim structs x3 colors by intensity A1, clamp-to-zero
            c.A2 = 0;
            // Touches bytes 4–6, 16–18, 28–30 and 40–42. The 12-byte stride skips bytes 7, 19, 31
            // and 43, which hold other fields such as the visibility byte.
            c.A0 = c.A0 + 4;
            c.T0 = 0;
            // Only the low 8 bits of A1 count. Each difference then stays within −255..255, so the
            // signed test on the 32-bit result is exact.
            c.A1 = c.A1 & 0xFF;
          L_80192B08_rwrp:
            Interrupts.Poll(c, ram);
            c.V1 = c.A0 + 0;
            c.A3 = c.A0 + 3;
          t24_loc_80192B14_rwrp:
            Interrupts.Poll(c, ram);
            c.V0 = ram.ReadU8(c.V1 + 0);
            c.V0 = c.V0 - c.A1;
            // A channel that lands exactly on zero still sets the flag. The result is 0 only when
            // every channel was strictly below A1. With A1 = 16, a channel at 40 becomes 24 and
            // sets the flag, while one at 10 becomes 0 without it. With A1 = 0 the bytes stay
            // unchanged and 1 is returned.
            if ((int)c.V0 >= 0) goto t25_loc_80192B38_rwrp;
            c.V0 = 0;
            goto t26_loc_80192B40_rwrp;
          t25_loc_80192B38_rwrp:
            c.A2 = c.A2 | 0x1;
            // Fallthrough to t26_loc_80192B40_rwrp
          t26_loc_80192B40_rwrp:
            ram.WriteU8(c.V1 + 0, (byte)c.V0);
            c.V1 = c.V1 + 1;
            c.V0 = (int)c.V1 < (int)c.A3 ? 1u : 0;
            if (c.V0 != 0) goto t24_loc_80192B14_rwrp;
            c.T0 = c.T0 + 1;
            c.V0 = (int)c.T0 < 4 ? 1u : 0;
            if (c.V0 == 0) goto end_rwrp;
            c.A0 = c.A0 + 12;
            goto L_80192B08_rwrp;
          end_rwrp:
            c.A0 = c.A0 + 12;
            c.V0 = c.A2;
        }
    }
    public sealed class RwrpDispatchTable : IOverlay
    {
        public string Name => "rwrp";
        public int LbaStart => 40316;
        /// <summary>
        /// 2149056512 is 0x80180000. With Size 91880 (0x166E8), the overlay ends at 0x801966E8, and
        /// every key in Functions lies inside that range.
        /// </summary>
        public uint Base => 2149056512u;
        public uint Size => 91880u;

        /// <summary>
        /// Keys are the overlay entry addresses in decimal; 2149144532 is 0x801957D4, the address
        /// in PrimToggleVisibility's header. With the indexer-style initializer, a repeated key
        /// silently replaces the earlier entry instead of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory> > Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory> > {
#if false // Left out of the build (see README): needs RWRP_EntityBackgroundBlock, which nothing defines
            [2149092848u] = (c, m) => SoTN_rwrp.RWRP_EntityBackgroundBlock(c, m),
#endif
#if false // Left out of the build (see README): needs RWRP_EntityLockCamera, which nothing defines
            [2149093072u] = (c, m) => SoTN_rwrp.RWRP_EntityLockCamera(c, m),
#endif
#if false // Left out of the build (see README): needs EntityBreakable_rwrp, which nothing defines
            [2149093516u] = (c, m) => SoTN_rwrp.EntityBreakable_rwrp(c, m),
#endif
#if false // Left out of the build (see README): needs EntityRWarpRoom, which nothing defines
            [2149093824u] = (c, m) => SoTN_rwrp.EntityRWarpRoom(c, m),
#endif
#if false // Left out of the build (see README): needs EntityWarpSmallRocks_rwrp, which nothing defines
            [2149097116u] = (c, m) => SoTN_rwrp.EntityWarpSmallRocks_rwrp(c, m),
#endif
#if false // Left out of the build (see README): needs func_8018A090_rwrp, which nothing defines
            [2149097616u] = (c, m) => SoTN_rwrp.func_8018A090_rwrp(c, m),
#endif
            [2149097832u] = (c, m) => SoTN_rwrp.Random_rwrp(c, m),
#if false // Left out of the build (see README): needs Update_rwrp, which nothing defines
            [2149097880u] = (c, m) => SoTN_rwrp.Update_rwrp(c, m),
#endif
#if false // Left out of the build (see README): needs UpdateStageEntities_rwrp, which nothing defines
            [2149098644u] = (c, m) => SoTN_rwrp.UpdateStageEntities_rwrp(c, m),
#endif
#if false // Left out of the build (see README): needs HitDetection_rwrp, which nothing defines
            [2149098908u] = (c, m) => SoTN_rwrp.HitDetection_rwrp(c, m),
#endif
            [2149103284u] = (c, m) => SoTN_rwrp.EntityDamageDisplay_rwrp(c, m),
            [2149104984u] = (c, m) => SoTN_rwrp.CreateEntityFromLayout_rwrp(c, m),
            [2149105180u] = (c, m) => SoTN_rwrp.CreateEntityWhenInVerticalRange_rwrp(c, m),
            [2149105460u] = (c, m) => SoTN_rwrp.CreateEntityWhenInHorizontalRange_rwrp(c, m),
            [2149105740u] = (c, m) => SoTN_rwrp.FindFirstEntityToTheRight_rwrp(c, m),
            [2149105816u] = (c, m) => SoTN_rwrp.FindFirstEntityToTheLeft_rwrp(c, m),
            [2149105904u] = (c, m) => SoTN_rwrp.CreateEntitiesToTheRight_rwrp(c, m),
            [2149106156u] = (c, m) => SoTN_rwrp.CreateEntitiesToTheLeft_rwrp(c, m),
            [2149106432u] = (c, m) => SoTN_rwrp.FindFirstEntityAbove_rwrp(c, m),
            [2149106508u] = (c, m) => SoTN_rwrp.FindFirstEntityBelow_rwrp(c, m),
            [2149106596u] = (c, m) => SoTN_rwrp.CreateEntitiesAbove_rwrp(c, m),
            [2149106848u] = (c, m) => SoTN_rwrp.CreateEntitiesBelow_rwrp(c, m),
            [2149107124u] = (c, m) => SoTN_rwrp.InitRoomEntities_rwrp(c, m),
            [2149107500u] = (c, m) => SoTN_rwrp.UpdateRoomPosition_rwrp(c, m),
            [2149107680u] = (c, m) => SoTN_rwrp.CreateEntityFromCurrentEntity_rwrp(c, m),
            [2149107796u] = (c, m) => SoTN_rwrp.CreateEntityFromEntity_rwrp(c, m),
            [2149107920u] = (c, m) => SoTN_rwrp.EntityIsNearPlayer_rwrp(c, m),
            [2149108040u] = (c, m) => SoTN_rwrp.RWRP_EntityRedDoor(c, m),
            [2149111168u] = (c, m) => SoTN_rwrp.DestroyEntity_rwrp(c, m),
            [2149111276u] = (c, m) => SoTN_rwrp.DestroyEntitiesFromIndex_rwrp(c, m),
            [2149111400u] = (c, m) => SoTN_rwrp.PreventEntityFromRespawning_rwrp(c, m),
            [2149111472u] = (c, m) => SoTN_rwrp.AnimateEntity_rwrp(c, m),
            [2149111656u] = (c, m) => SoTN_rwrp.UnkAnimFunc_rwrp(c, m),
            [2149111936u] = (c, m) => SoTN_rwrp.GetDistanceToPlayerX_rwrp(c, m),
            [2149111996u] = (c, m) => SoTN_rwrp.GetDistanceToPlayerY_rwrp(c, m),
            [2149112048u] = (c, m) => SoTN_rwrp.GetSideToPlayer_rwrp(c, m),
            [2149112116u] = (c, m) => SoTN_rwrp.MoveEntity_rwrp(c, m),
            [2149112164u] = (c, m) => SoTN_rwrp.FallEntity_rwrp(c, m),
            [2149112208u] = (c, m) => SoTN_rwrp.UnkCollisionFunc3_rwrp(c, m),
            [2149112840u] = (c, m) => SoTN_rwrp.UnkCollisionFunc2_rwrp(c, m),
            [2149113328u] = (c, m) => SoTN_rwrp.AllocEntity_rwrp(c, m),
            [2149113424u] = (c, m) => SoTN_rwrp.GetSineScaled_rwrp(c, m),
            [2149113468u] = (c, m) => SoTN_rwrp.GetSine_rwrp(c, m),
            [2149113496u] = (c, m) => SoTN_rwrp.SetEntityVelocityFromAngle_rwrp(c, m),
            [2149113604u] = (c, m) => SoTN_rwrp.Ratan2Shifted_rwrp(c, m),
            [2149113660u] = (c, m) => SoTN_rwrp.GetAngleBetweenEntitiesShifted_rwrp(c, m),
            [2149113732u] = (c, m) => SoTN_rwrp.GetAnglePointToEntityShifted_rwrp(c, m),
            [2149113804u] = (c, m) => SoTN_rwrp.AdjustValueWithinThreshold_rwrp(c, m),
            [2149113892u] = (c, m) => SoTN_rwrp.UnkEntityFunc0_rwrp(c, m),
            [2149114032u] = (c, m) => SoTN_rwrp.Ratan2_rwrp(c, m),
            [2149114080u] = (c, m) => SoTN_rwrp.GetAngleBetweenEntities_rwrp(c, m),
            [2149114136u] = (c, m) => SoTN_rwrp.GetAnglePointToEntity_rwrp(c, m),
            [2149114208u] = (c, m) => SoTN_rwrp.GetNormalizedAngle_rwrp(c, m),
            [2149114304u] = (c, m) => SoTN_rwrp.SetStep_rwrp(c, m),
            [2149114336u] = (c, m) => SoTN_rwrp.SetSubStep_rwrp(c, m),
            [2149114364u] = (c, m) => SoTN_rwrp.EntityExplosionSpawn_rwrp(c, m),
            [2149114512u] = (c, m) => SoTN_rwrp.InitializeEntity_rwrp(c, m),
            [2149114764u] = (c, m) => SoTN_rwrp.EntityDummy_rwrp(c, m),
            [2149114804u] = (c, m) => SoTN_rwrp.UnkCollisionFunc_rwrp(c, m),
            [2149115100u] = (c, m) => SoTN_rwrp.CheckFieldCollision_rwrp(c, m),
            [2149115444u] = (c, m) => SoTN_rwrp.GetPlayerCollisionWith_rwrp(c, m),
            [2149115920u] = (c, m) => SoTN_rwrp.func_8018E810_rwrp(c, m),
            [2149116280u] = (c, m) => SoTN_rwrp.ReplaceBreakableWithItemDrop_rwrp(c, m),
            [2149116464u] = (c, m) => SoTN_rwrp.PrizeDropFall_rwrp(c, m),
            [2149116596u] = (c, m) => SoTN_rwrp.PrizeDropFall2_rwrp(c, m),
            [2149116944u] = (c, m) => SoTN_rwrp.CollectHeart_rwrp(c, m),
            [2149117072u] = (c, m) => SoTN_rwrp.CollectGold_rwrp(c, m),
            [2149117292u] = (c, m) => SoTN_rwrp.CollectSubweapon_rwrp(c, m),
            [2149117572u] = (c, m) => SoTN_rwrp.CollectHeartVessel_rwrp(c, m),
            [2149117736u] = (c, m) => SoTN_rwrp.CollectLifeVessel_rwrp(c, m),
            [2149117816u] = (c, m) => SoTN_rwrp.CollectDummy_rwrp(c, m),
#if false // Left out of the build (see README): needs EntityPrizeDrop_rwrp, which nothing defines
            [2149117856u] = (c, m) => SoTN_rwrp.EntityPrizeDrop_rwrp(c, m),
#endif
            [2149120020u] = (c, m) => SoTN_rwrp.EntityExplosion_rwrp(c, m),
            [2149120272u] = (c, m) => SoTN_rwrp.BlinkItem_rwrp(c, m),
#if false // Left out of the build (see README): needs EntityEquipItemDrop_rwrp, itself left out
            [2149120436u] = (c, m) => SoTN_rwrp.EntityEquipItemDrop_rwrp(c, m),
#endif
            [2149121948u] = (c, m) => SoTN_rwrp.BlitChar_rwrp(c, m),
            [2149122636u] = (c, m) => SoTN_rwrp.EntityRelicOrb_rwrp(c, m),
            [2149125404u] = (c, m) => SoTN_rwrp.EntityHeartDrop_rwrp(c, m),
            [2149125700u] = (c, m) => SoTN_rwrp.EntityMessageBox_rwrp(c, m),
            [2149127072u] = (c, m) => SoTN_rwrp.CheckColliderOffsets_rwrp(c, m),
            [2149127312u] = (c, m) => SoTN_rwrp.EntityUnkId13_rwrp(c, m),
            [2149127584u] = (c, m) => SoTN_rwrp.EntityExplosionVariantsSpawner_rwrp(c, m),
            [2149127888u] = (c, m) => SoTN_rwrp.EntityGreyPuffSpawner_rwrp(c, m),
            [2149128120u] = (c, m) => SoTN_rwrp.EntityExplosionVariants_rwrp(c, m),
            [2149128360u] = (c, m) => SoTN_rwrp.EntityGreyPuff_rwrp(c, m),
            [2149128604u] = (c, m) => SoTN_rwrp.EntityOlroxDrool_rwrp(c, m),
            [2149129164u] = (c, m) => SoTN_rwrp.UnkCollisionFunc5_rwrp(c, m),
            [2149129416u] = (c, m) => SoTN_rwrp.UnkCollisionFunc4_rwrp(c, m),
            [2149130824u] = (c, m) => SoTN_rwrp.EntityIntenseExplosion_rwrp(c, m),
            [2149131080u] = (c, m) => SoTN_rwrp.InitializeUnkEntity_rwrp(c, m),
            [2149131284u] = (c, m) => SoTN_rwrp.MakeEntityFromId_rwrp(c, m),
            [2149131484u] = (c, m) => SoTN_rwrp.MakeExplosions_rwrp(c, m),
            [2149131668u] = (c, m) => SoTN_rwrp.EntityBigRedFireball_rwrp(c, m),
            [2149132140u] = (c, m) => SoTN_rwrp.UnkRecursivePrimFunc1_rwrp(c, m),
            [2149133644u] = (c, m) => SoTN_rwrp.UnkRecursivePrimFunc2_rwrp(c, m),
            [2149135436u] = (c, m) => SoTN_rwrp.ClutLerp_rwrp(c, m),
            [2149135940u] = (c, m) => SoTN_rwrp.PlaySfxPositional_rwrp(c, m),
            [2149136188u] = (c, m) => SoTN_rwrp.StageNamePopupDissolver_rwrp(c, m),
            [2149136652u] = (c, m) => SoTN_rwrp.EntityStageNamePopup_rwrp(c, m),
            [2149139856u] = (c, m) => SoTN_rwrp.EntitySoulStealOrb_rwrp(c, m),
            [2149140772u] = (c, m) => SoTN_rwrp.EntityEnemyBlood_rwrp(c, m),
            [2149141972u] = (c, m) => SoTN_rwrp.EntityRoomForeground_rwrp(c, m),
            [2149142208u] = (c, m) => SoTN_rwrp.BottomCornerText_rwrp(c, m),
            [2149143024u] = (c, m) => SoTN_rwrp.UnkPrimHelper_rwrp(c, m),
            [2149144024u] = (c, m) => SoTN_rwrp.UpdateAnimation_rwrp(c, m),
            [2149144360u] = (c, m) => SoTN_rwrp.FindFirstUnkPrim_rwrp(c, m),
            [2149144408u] = (c, m) => SoTN_rwrp.FindFirstUnkPrim2_rwrp(c, m),
            [2149144532u] = (c, m) => SoTN_rwrp.PrimToggleVisibility_rwrp(c, m),
            [2149144668u] = (c, m) => SoTN_rwrp.PrimResetNext_rwrp(c, m),
            [2149144892u] = (c, m) => SoTN_rwrp.UnkPolyFunc2_rwrp(c, m),
            [2149144976u] = (c, m) => SoTN_rwrp.UnkPolyFunc0_rwrp(c, m),
            [2149145020u] = (c, m) => SoTN_rwrp.PrimDecreaseBrightness_rwrp(c, m),
        };
    }
}
