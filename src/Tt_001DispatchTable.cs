/*
 * Describes one fixed code region named "tt_001" through the IOverlay interface: a disc start
 * value, the memory range the region occupies, and a table that maps entry addresses inside that
 * range to C# methods. Every member returns a constant or a table built once per instance, so
 * there is no shared mutable state and no required call order.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using RR = ZalriVel.Runtime;

namespace Recompiled
{
    public sealed class Tt_001DispatchTable : IOverlay
    {
        public string Name                                            => "tt_001";
        public int    LbaStart                                        => 29335;
        /// <summary>
        /// Together with Size, this gives a range from 0x80170000 up to, but not including,
        /// 0x80170000 + 0xA000 = 0x8017A000.
        /// </summary>
        public uint   Base                                            => 0x80170000;
        public uint   Size                                            => 0xA000;
        /// <summary>
        /// Each key is an entry address, from 0x80170F60 to 0x8017353C, so all keys lie inside the
        /// Base/Size range. Each value takes the CPU context and memory. The index-initializer
        /// syntax means a repeated key would overwrite the earlier entry rather than throw. Looking
        /// up an unlisted address through the indexer throws KeyNotFoundException.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x80170F60] = SoTN_tt_001.SetEntityAnimation_tt_001,
            [0x80170F84] = SoTN_tt_001.UpdateEntityVelocityTowardsTarget,
            [0x80171284] = SoTN_tt_001.FindValidTarget_tt_001,
            [0x801714F4] = SoTN_tt_001.CheckEntityValid_tt_001,
            [0x80171560] = SoTN_tt_001.unused_1560_tt_001,
            [0x80171568] = SoTN_tt_001.CreateChildEntity,
            [0x80171624] = SoTN_tt_001.TT_001_ServantInit,
            [0x80171864] = SoTN_tt_001.TT_001_UpdateServantDefault,
            [0x801720A4] = SoTN_tt_001.unused_20A4,
            [0x801720AC] = SoTN_tt_001.unused_20AC,
            [0x801720B4] = SoTN_tt_001.unused_20B4,
            [0x801720BC] = SoTN_tt_001.unused_20BC,
            [0x801720C4] = SoTN_tt_001.unused_20C4,
            [0x801720CC] = SoTN_tt_001.unused_20CC,
            [0x801720D4] = SoTN_tt_001.unused_20D4,
            [0x801720DC] = SoTN_tt_001.unused_20DC,
            [0x801720E4] = SoTN_tt_001.UpdateAttackEntities,
            [0x8017246C] = SoTN_tt_001.UpdateConfusedEntities,
            [0x801728EC] = SoTN_tt_001.unused_28EC,
            [0x801728F4] = SoTN_tt_001.unused_28F4,
            [0x801728FC] = SoTN_tt_001.unused_28FC,
            [0x80172904] = SoTN_tt_001.TT_001_DestroyServantEntity,
            [0x8017293C] = SoTN_tt_001.ServantUpdateAnim_tt_001,
            [0x80172AE4] = SoTN_tt_001.DestroyEntity_tt_001,
            [0x80172B50] = SoTN_tt_001.AccumulateTowardZero_tt_001,
            [0x80172B88] = SoTN_tt_001.SearchForEntityInRange_tt_001,
            [0x80172C08] = SoTN_tt_001.CalculateAngleToEntity_tt_001,
            [0x80172C4C] = SoTN_tt_001.StepAngleTowards_tt_001,
            [0x80172CC0] = SoTN_tt_001.CalculateDistance_tt_001,
            [0x80172D10] = SoTN_tt_001.ProcessSfxState_tt_001,
            [0x80172EE8] = SoTN_tt_001.ProcessEvent_tt_001,
            [0x801732BC] = SoTN_tt_001.CreateEventEntity_tt_001,
            [0x80173378] = SoTN_tt_001.IsMovementAllowed_tt_001,
            [0x80173490] = SoTN_tt_001.CheckAllEntitiesValid_tt_001,
            [0x8017353C] = SoTN_tt_001.ServantUnk0_tt_001
        };
    }
}
