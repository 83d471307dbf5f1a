/*
 * Describes one overlay to the dispatch runtime through IOverlay: its name, the starting logical
 * block address of its data, the address range it occupies, and a table from entry addresses to
 * handler methods. Each handler takes the CPU context and memory, so a caller that resolves a call
 * target inside this range can look up the matching method in Functions. The table is built once
 * per instance and is exposed only through a read-only interface.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class Tt_000DispatchTable : IOverlay {
    public string Name => "tt_000";
    public int LbaStart => 29268;
    /// <summary>
    /// Base plus Size spans 0x80170000 up to 0x8017A000, exclusive, since 0x80170000 + 0xA000 =
    /// 0x8017A000; every key in Functions, from 0x801710E8 to 0x80174864, lies inside it.
    /// </summary>
    public uint Base => 0x80170000u;
    public uint Size => 0xA000u;

    /// <summary>
    /// Keys are entry addresses and values are the handlers for them. With this indexer-style
    /// initializer, a repeated key would quietly replace the earlier handler instead of throwing,
    /// so each address must appear only once.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>> {
            [0x801710e8] = SoTN_tt_000.SetEntityAnimation_tt_000,
            [0x8017110c] = SoTN_tt_000.FindValidTarget_tt_000,
            [0x801713c8] = SoTN_tt_000.CheckEntityValid_tt_000,
            [0x80171434] = SoTN_tt_000.Unused_CheckCollision,
            [0x80171560] = SoTN_tt_000.unused_1560_tt_000,
            [0x80171568] = SoTN_tt_000.CreateBlueTrailEntity,
            [0x8017160c] = SoTN_tt_000.CreateAdditionalBats,
            [0x8017170c] = SoTN_tt_000.UpdatePrimitives,
            [0x801718a0] = SoTN_tt_000.UpdatePrimWhenAlucardIsBat,
            [0x801719e0] = SoTN_tt_000.SwitchModeInitialize,
            [0x80171ed4] = SoTN_tt_000.TT_000_ServantInit,
            [0x80172120] = SoTN_tt_000.TT_000_UpdateServantDefault,
            [0x80172c30] = SoTN_tt_000.UpdateBatAttackMode,
            [0x8017339c] = SoTN_tt_000.unused_339C,
            [0x801733a4] = SoTN_tt_000.unused_33A4,
            [0x801733ac] = SoTN_tt_000.unused_33AC,
            [0x801733b4] = SoTN_tt_000.unused_33B4,
            [0x801733bc] = SoTN_tt_000.unused_33BC,
            [0x801733c4] = SoTN_tt_000.unused_33C4,
            [0x801733cc] = SoTN_tt_000.unused_33CC,
            [0x801733d4] = SoTN_tt_000.UpdateBatBlueTrailEntities,
            [0x80173c0c] = SoTN_tt_000.unused_3C0C,
            [0x80173c14] = SoTN_tt_000.unused_3C14,
            [0x80173c1c] = SoTN_tt_000.unused_3C1C,
            [0x80173c24] = SoTN_tt_000.unused_3C24,
            [0x80173c2c] = SoTN_tt_000.TT_000_DestroyServantEntity,
            [0x80173c64] = SoTN_tt_000.ServantUpdateAnim_tt_000,
            [0x80173e0c] = SoTN_tt_000.DestroyEntity_tt_000,
            [0x80173e78] = SoTN_tt_000.AccumulateTowardZero_tt_000,
            [0x80173eb0] = SoTN_tt_000.SearchForEntityInRange_tt_000,
            [0x80173f30] = SoTN_tt_000.CalculateAngleToEntity_tt_000,
            [0x80173f74] = SoTN_tt_000.StepAngleTowards_tt_000,
            [0x80173fe8] = SoTN_tt_000.CalculateDistance_tt_000,
            [0x80174038] = SoTN_tt_000.ProcessSfxState_tt_000,
            [0x80174210] = SoTN_tt_000.ProcessEvent_tt_000,
            [0x801745e4] = SoTN_tt_000.CreateEventEntity_tt_000,
            [0x801746a0] = SoTN_tt_000.IsMovementAllowed_tt_000,
            [0x801747b8] = SoTN_tt_000.CheckAllEntitiesValid_tt_000,
            [0x80174864] = SoTN_tt_000.ServantUnk0_tt_000,
        };
}
