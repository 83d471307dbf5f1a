#pragma warning disable CS8625
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_wrp
    {

        /// <summary>
        /// Toggles the +43 byte of the node at A0, then walks up to A1 nodes along the link word at
        /// offset 0. For each node it sets bit 8 of the +50 halfword when the node's +43 byte is
        /// zero, and clears it otherwise. Each following node's +43 is set to the inverse, so the
        /// flags alternate: with A1 = 3 and a starting flag of 0, the nodes get 1, 0, 1 and the
        /// fourth gets 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_wrp(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException
            // here.
            PSMemory mem = (PSMemory)m; //May not be needed but avoid interface invoke costs for memory calls

            c.V0 = mem.ReadU8(c.A0 + 43u);
            // SP is lowered by 8 and restored on both exits, and nothing is stored in that frame.
            c.SP -= 8u;
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                mem.WriteU8(c.A0 + 43u, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.A0 + 43u, (byte)(uint)(0u));
            }
            c.V1 = 0u;
            // This is a signed compare, so a zero or negative A1 skips the walk and returns A0
            // unchanged.
            if ((int)(c.A1) > 0)
            {
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.A0 + 43u);
                    c.A2 = 0u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        c.A2 = 1u;
                        c.V0 |= 8u;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.A0 + 50u);
                        // 65527 is the 16-bit complement of 8, so the two branches set and clear
                        // the same single bit.
                        c.V0 &= 65527u;
                    }
                    mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0);
                    c.V1++;
                    // A zero link ends the walk early and returns 0 in V0, skipping the trailing
                    // flag write.
                    if (c.A0 == 0u)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = 0u;
                        c.SP += 8u;
                        return;
                    }
                    c.V0 = ((int)(c.V1) < (int)(c.A1) ? 1u : 0u);
                    if (c.V0 == 0u) break;
                    // This flag is written before the next node is processed, so that node's
                    // branch is decided by the inverse of the previous node's flag.
                    mem.WriteU8(c.A0 + 43u, (byte)c.A2);
                }
                // The node one past the count also gets its +43 flag, but its +50 halfword is left
                // alone.
                mem.WriteU8(c.A0 + 43u, (byte)c.A2);
            }
            // V0 returns the first node not processed.
            c.V0 = c.A0;
            c.SP += 8u;
        }

        /// <summary>
        /// Clears bytes +19, +31 and +43 of the node at A0. It then zeroes halfwords 8 to 34 and
        /// bytes 36, 37, 40 and 42 of the node its link word points to, keeping that node's bytes
        /// 38, 39, 41 and 43. The link must be non-zero, because nothing here checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_wrp(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; //May not be needed but avoid interface invoke costs for memory calls

            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.A0 + 19u, (byte)(uint)(0u));
            mem.WriteU8(c.A0 + 31u, (byte)(uint)(0u));
            mem.WriteU8(c.A0 + 43u, (byte)(uint)(0u));
            mem.WriteU16(c.V0 + 20u, (ushort)(uint)(0u));
            // The link is re-read before every store, which keeps the original access order. The
            // result differs from the first read only if the next node's fields overlap this
            // node's link word.
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 22u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 10u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 8u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 14u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 12u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 18u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 16u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 24u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 26u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 28u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 30u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 36u, (byte)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 37u, (byte)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 40u, (byte)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU8(c.V0 + 42u, (byte)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 32u, (ushort)(uint)(0u));
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 34u, (ushort)(uint)(0u));
            return;
        }

        /// <summary>
        /// Resets the pair through PrimResetNext_wrp. It then sets this node's +43 to 8, and the
        /// next node's +43 to 1, its +7 to 2 and its +50 halfword to 10 (bit 8 plus bit 2).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_wrp(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; //May not be needed but avoid interface invoke costs for memory calls

            // S0 and RA are saved at SP+16 and SP+20 of the 24-byte frame and restored before
            // return. The call below overwrites RA, and S0 must survive it.
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            mem.WriteU32(c.SP + 20u, c.RA);
            c.S0 = c.A0;
            // 2149136848 is this routine's table address, 2149136828, plus 20, which is the return
            // point of the original call.
            c.RA = 2149136848u;
            PrimResetNext_wrp(c, m);
            // The link is read after the reset call, which never writes offset 0 of this node.
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 8u;
            mem.WriteU8(c.S0 + 43u, (byte)c.V0);
            c.V0 = 1u;
            mem.WriteU8(c.V1 + 43u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 2u;
            mem.WriteU8(c.V1 + 7u, (byte)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 10u;
            mem.WriteU16(c.V1 + 50u, (ushort)c.V0);
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
            return;
        }

        /// <summary>
        /// Sets +43 to 0 and +50 to exactly 8 on both this node and the next, replacing any other
        /// bits in +50. It also sets the next node's +7 to 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_wrp(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; //May not be needed but avoid interface invoke costs for memory calls

            // The link is read before the stores, which land at +43 and +50 of this node and leave
            // offset 0 untouched.
            c.V0 = mem.ReadU32(c.A0);
            c.A1 = 8u;
            mem.WriteU8(c.A0 + 43u, (byte)(uint)(0u));
            mem.WriteU16(c.A0 + 50u, (ushort)c.A1);
            mem.WriteU8(c.V0 + 43u, (byte)(uint)(0u));
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = 4u;
            mem.WriteU8(c.V1 + 7u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.A0);
            mem.WriteU16(c.V0 + 50u, (ushort)c.A1);
            return;
        }

        /// <summary>
        /// Subtracts the low byte of A1 from bytes 4 to 6, 16 to 18, 28 to 30 and 40 to 42 (four
        /// groups of three at a stride of 12), clamping each at 0. V0 returns 1 if any byte was at
        /// least the amount and 0 if every byte was below it, so an amount of 0 always returns 1.
        /// For example, with an amount of 0x40, 0x50 becomes 0x10 and counts, while 0x30 clamps to
        /// 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_wrp(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m; //May not be needed but avoid interface invoke costs for memory calls

            c.A2 = 0u;
            c.A0 += 4u;
            c.T0 = 0u;
            c.A1 &= 255u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 3u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU8(c.V1);
                    c.V0 -= c.A1;
                    // Bytes are read zero-extended, so a negative result means the byte was less
                    // than the amount.
                    if ((int)(c.V0) < 0)
                    {
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.A2 |= 1u;
                    }
                    mem.WriteU8(c.V1, (byte)c.V0);
                    c.V1++;
                    c.V0 = ((int)(c.V1) < (int)(c.A3) ? 1u : 0u);
                } while (c.V0 != 0u);
                c.T0++;
                c.V0 = ((int)(c.T0) < 4 ? 1u : 0u);
                if (c.V0 == 0u) break;
                c.A0 += 12u;
            }
            // A0 advances once more after the last group, ending 52 bytes past its input.
            c.A0 += 12u;
            c.V0 = c.A2;
        }
    }

    /// <summary>
    /// Describes the stage: Size bytes of code loaded at Base from disc sector LbaStart. The keys
    /// are absolute addresses written in decimal, and all of them fall between Base and Base +
    /// Size. For example, 2149097616 is 0x8018A090, the address in func_8018A090's name.
    /// </summary>
    public sealed class WrpDispatchTable : IOverlay
    {
        public string Name => "wrp";
        public int LbaStart => 39461;
        public uint Base => 0x80180000u;
        public uint Size => 0x00014768u;
        public System.Collections.Generic.IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new System.Collections.Generic.Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [2149085136u] = SoTN_wrp.WRP_EntityBackgroundBlock,
            [2149085360u] = SoTN_wrp.WRP_EntityLockCamera,
            [2149085804u] = SoTN_wrp.EntityBreakable_wrp,
            [2149086112u] = SoTN_wrp.EntityWarpRoom,
            [2149089052u] = SoTN_wrp.EntityWarpSmallRocks_wrp,
            [2149089768u] = SoTN_wrp.Random_wrp,
            [2149089816u] = SoTN_wrp.Update_wrp,
            [2149090580u] = SoTN_wrp.UpdateStageEntities_wrp,
            [2149090844u] = SoTN_wrp.HitDetection_wrp,
            [2149095220u] = SoTN_wrp.EntityDamageDisplay_wrp,
            [2149096920u] = SoTN_wrp.CreateEntityFromLayout_wrp,
            [2149097116u] = SoTN_wrp.CreateEntityWhenInVerticalRange_wrp,
            [2149097396u] = SoTN_wrp.CreateEntityWhenInHorizontalRange_wrp,
            [2149097616u] = SoTN_wrp.func_8018A090_wrp,
            [2149097676u] = SoTN_wrp.FindFirstEntityToTheRight_wrp,
            [2149097752u] = SoTN_wrp.FindFirstEntityToTheLeft_wrp,
            [2149097840u] = SoTN_wrp.CreateEntitiesToTheRight_wrp,
            [2149098092u] = SoTN_wrp.CreateEntitiesToTheLeft_wrp,
            [2149098368u] = SoTN_wrp.FindFirstEntityAbove_wrp,
            [2149098444u] = SoTN_wrp.FindFirstEntityBelow_wrp,
            [2149098532u] = SoTN_wrp.CreateEntitiesAbove_wrp,
            [2149098784u] = SoTN_wrp.CreateEntitiesBelow_wrp,
            [2149099060u] = SoTN_wrp.InitRoomEntities_wrp,
            [2149099436u] = SoTN_wrp.UpdateRoomPosition_wrp,
            [2149099616u] = SoTN_wrp.CreateEntityFromCurrentEntity_wrp,
            [2149099732u] = SoTN_wrp.CreateEntityFromEntity_wrp,
            [2149099856u] = SoTN_wrp.EntityIsNearPlayer_wrp,
            [2149099976u] = SoTN_wrp.WRP_EntityRedDoor,
            [2149103104u] = SoTN_wrp.DestroyEntity_wrp,
            [2149103212u] = SoTN_wrp.DestroyEntitiesFromIndex_wrp,
            [2149103336u] = SoTN_wrp.PreventEntityFromRespawning_wrp,
            [2149103408u] = SoTN_wrp.AnimateEntity_wrp,
            [2149103592u] = SoTN_wrp.UnkAnimFunc_wrp,
            [2149103872u] = SoTN_wrp.GetDistanceToPlayerX_wrp,
            [2149103932u] = SoTN_wrp.GetDistanceToPlayerY_wrp,
            [2149103984u] = SoTN_wrp.GetSideToPlayer_wrp,
            [2149104052u] = SoTN_wrp.MoveEntity_wrp,
            [2149104100u] = SoTN_wrp.FallEntity_wrp,
            [2149104144u] = SoTN_wrp.UnkCollisionFunc3_wrp,
            [2149104776u] = SoTN_wrp.UnkCollisionFunc2_wrp,
            [2149105264u] = SoTN_wrp.AllocEntity_wrp,
            [2149105360u] = SoTN_wrp.GetSineScaled_wrp,
            [2149105404u] = SoTN_wrp.GetSine_wrp,
            [2149105432u] = SoTN_wrp.SetEntityVelocityFromAngle_wrp,
            [2149105540u] = SoTN_wrp.Ratan2Shifted_wrp,
            [2149105596u] = SoTN_wrp.GetAngleBetweenEntitiesShifted_wrp,
            [2149105668u] = SoTN_wrp.GetAnglePointToEntityShifted_wrp,
            [2149105740u] = SoTN_wrp.AdjustValueWithinThreshold_wrp,
            [2149105828u] = SoTN_wrp.UnkEntityFunc0_wrp,
            [2149105968u] = SoTN_wrp.Ratan2_wrp,
            [2149106016u] = SoTN_wrp.GetAngleBetweenEntities_wrp,
            [2149106072u] = SoTN_wrp.GetAnglePointToEntity_wrp,
            [2149106144u] = SoTN_wrp.GetNormalizedAngle_wrp,
            [2149106240u] = SoTN_wrp.SetStep_wrp,
            [2149106272u] = SoTN_wrp.SetSubStep_wrp,
            [2149106300u] = SoTN_wrp.EntityExplosionSpawn_wrp,
            [2149106448u] = SoTN_wrp.InitializeEntity_wrp,
            [2149106700u] = SoTN_wrp.EntityDummy_wrp,
            [2149106740u] = SoTN_wrp.UnkCollisionFunc_wrp,
            [2149107036u] = SoTN_wrp.CheckFieldCollision_wrp,
            [2149107380u] = SoTN_wrp.GetPlayerCollisionWith_wrp,
            [2149108216u] = SoTN_wrp.ReplaceBreakableWithItemDrop_wrp,
            [2149108400u] = SoTN_wrp.PrizeDropFall_wrp,
            [2149108532u] = SoTN_wrp.PrizeDropFall2_wrp,
            [2149108880u] = SoTN_wrp.CollectHeart_wrp,
            [2149109008u] = SoTN_wrp.CollectGold_wrp,
#if false // Left out of the build (see README): needs CollectSubweapon_wrp, which nothing defines
            [2149109228u] = SoTN_wrp.CollectSubweapon_wrp,
#endif
            [2149109508u] = SoTN_wrp.CollectHeartVessel_wrp,
            [2149109672u] = SoTN_wrp.CollectLifeVessel_wrp,
            [2149109752u] = SoTN_wrp.CollectDummy_wrp,
#if false // Left out of the build (see README): needs EntityPrizeDrop_wrp, which nothing defines
            [2149109792u] = SoTN_wrp.EntityPrizeDrop_wrp,
#endif
            [2149111956u] = SoTN_wrp.EntityExplosion_wrp,
            [2149112208u] = SoTN_wrp.BlinkItem_wrp,
#if false // Left out of the build (see README): needs EntityEquipItemDrop_wrp, itself left out
            [2149112372u] = SoTN_wrp.EntityEquipItemDrop_wrp,
#endif
            [2149113884u] = SoTN_wrp.BlitChar_wrp,
            [2149114572u] = SoTN_wrp.EntityRelicOrb_wrp,
            [2149115920u] = SoTN_wrp.func_8018E810_wrp,
            [2149117340u] = SoTN_wrp.EntityHeartDrop_wrp,
            [2149117636u] = SoTN_wrp.EntityMessageBox_wrp,
            [2149119008u] = SoTN_wrp.CheckColliderOffsets_wrp,
            [2149119248u] = SoTN_wrp.EntityUnkId13_wrp,
            [2149119520u] = SoTN_wrp.EntityExplosionVariantsSpawner_wrp,
            [2149119824u] = SoTN_wrp.EntityGreyPuffSpawner_wrp,
            [2149120056u] = SoTN_wrp.EntityExplosionVariants_wrp,
            [2149120296u] = SoTN_wrp.EntityGreyPuff_wrp,
            [2149120540u] = SoTN_wrp.EntityOlroxDrool_wrp,
            [2149121100u] = SoTN_wrp.UnkCollisionFunc5_wrp,
            [2149121352u] = SoTN_wrp.UnkCollisionFunc4_wrp,
#if false // Left out of the build (see README): needs EntityIntenseExplosion_wrp, which nothing defines
            [2149122760u] = SoTN_wrp.EntityIntenseExplosion_wrp,
#endif
#if false // Left out of the build (see README): needs InitializeUnkEntity_wrp, which nothing defines
            [2149123016u] = SoTN_wrp.InitializeUnkEntity_wrp,
#endif
            [2149123220u] = SoTN_wrp.MakeEntityFromId_wrp,
#if false // Left out of the build (see README): needs MakeExplosions_wrp, which nothing defines
            [2149123420u] = SoTN_wrp.MakeExplosions_wrp,
#endif
            [2149123604u] = SoTN_wrp.EntityBigRedFireball_wrp,
            [2149124076u] = SoTN_wrp.UnkRecursivePrimFunc1_wrp,
            [2149125580u] = SoTN_wrp.UnkRecursivePrimFunc2_wrp,
            [2149127372u] = SoTN_wrp.ClutLerp_wrp,
            [2149127876u] = SoTN_wrp.PlaySfxPositional_wrp,
            [2149128124u] = SoTN_wrp.StageNamePopupDissolver_wrp,
            [2149128588u] = SoTN_wrp.EntityStageNamePopup_wrp,
            [2149131792u] = SoTN_wrp.EntitySoulStealOrb_wrp,
            [2149132708u] = SoTN_wrp.EntityEnemyBlood_wrp,
            [2149133908u] = SoTN_wrp.EntityRoomForeground_wrp,
            [2149134144u] = SoTN_wrp.BottomCornerText_wrp,
            [2149134960u] = SoTN_wrp.UnkPrimHelper_wrp,
            [2149135960u] = SoTN_wrp.UpdateAnimation_wrp,
            [2149136296u] = SoTN_wrp.FindFirstUnkPrim_wrp,
            [2149136344u] = SoTN_wrp.FindFirstUnkPrim2_wrp,
            [2149136468u] = SoTN_wrp.PrimToggleVisibility_wrp,
            [2149136604u] = SoTN_wrp.PrimResetNext_wrp,
            [2149136828u] = SoTN_wrp.UnkPolyFunc2_wrp,
            [2149136912u] = SoTN_wrp.UnkPolyFunc0_wrp,
            [2149136956u] = SoTN_wrp.PrimDecreaseBrightness_wrp,
        };
    }
}
