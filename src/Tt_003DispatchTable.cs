namespace Recompiled {
    using System;
    using System.Collections.Generic;
    using ZalriVel.Runtime.Dispatch;
    /// <summary>
    /// Generated dispatch table for tt_003
    /// </summary>
    public sealed class Tt_003DispatchTable : IOverlay {
        /// <summary>
        /// The name of this overlay.
        /// </summary>
        public string Name => "tt_003";

        /// <summary>
        /// The starting LBA of this overlay.
        /// </summary>
        public int LbaStart => 29469;

        /// <summary>
        /// The base address of this overlay.
        /// </summary>
        public uint Base => 0x80170000;

        /// <summary>
        /// The total size of this overlay in bytes.
        /// </summary>
        public uint Size => 0xA000;

        /// <summary>
        /// The function table for this overlay. Maps each function address to its recompiled function.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> {
            { 0x80172A68, SoTN_tt_003.SetAnimationFrame_tt_003 },
            { 0x80172A9C, SoTN_tt_003.FindValidTarget_tt_003 },
            { 0x80172D50, SoTN_tt_003.CheckEntityValid_tt_003 },
            { 0x80172DBC, SoTN_tt_003.unused_2DBC },
            { 0x80172DC4, SoTN_tt_003.ExecuteAbilityInitialize_tt_003 },
            { 0x80172ED8, SoTN_tt_003.DestroyEntityPassthrough },
            { 0x80172EF8, SoTN_tt_003.func_us_80172EF8 },
            { 0x80173348, SoTN_tt_003.func_us_80173348 },
            { 0x801737F0, SoTN_tt_003.func_us_801737F0 },
            { 0x80173D14, SoTN_tt_003.func_us_80173D14 },
            { 0x801744CC, SoTN_tt_003.TT_003_ServantInit },
            { 0x8017472C, SoTN_tt_003.TT_003_UpdateServantDefault },
            { 0x80174FD0, SoTN_tt_003.UpdateServantBasicAttack },
            { 0x8017540C, SoTN_tt_003.UpdateServantSpecialAttack },
            { 0x80175800, SoTN_tt_003.unused_5800 },
            { 0x80175808, SoTN_tt_003.unused_5808 },
            { 0x80175810, SoTN_tt_003.UpdateServantPressSwitch },
            { 0x80175C08, SoTN_tt_003.UpdateSubentitySwitch },
            { 0x80175D20, SoTN_tt_003.UpdateServantAdditionalInit_tt_003 },
            { 0x80176544, SoTN_tt_003.UpdateServantSfxPassthrough_tt_003 },
            { 0x80176564, SoTN_tt_003.UpdateEventAttack },
            { 0x801765A0, SoTN_tt_003.func_us_801765A0 },
            { 0x80176814, SoTN_tt_003.func_us_80176814 },
            { 0x80176C1C, SoTN_tt_003.func_us_80176C1C },
            { 0x801771B0, SoTN_tt_003.func_us_801771B0 },
            { 0x80177690, SoTN_tt_003.func_us_80177690 },
            { 0x80177750, SoTN_tt_003.ServantUpdateAnim_tt_003 },
            { 0x801778F8, SoTN_tt_003.DestroyEntity_tt_003 },
            { 0x80177964, SoTN_tt_003.AccumulateTowardZero_tt_003 },
            { 0x8017799C, SoTN_tt_003.SearchForEntityInRange_tt_003 },
            { 0x80177A1C, SoTN_tt_003.CalculateAngleToEntity_tt_003 },
            { 0x80177A60, SoTN_tt_003.StepAngleTowards_tt_003 },
            { 0x80177AD4, SoTN_tt_003.CalculateDistance_tt_003 },
            { 0x80177B24, SoTN_tt_003.ProcessSfxState_tt_003 },
            { 0x80177CFC, SoTN_tt_003.ProcessEvent_tt_003 },
            { 0x801780D0, SoTN_tt_003.CreateEventEntity_tt_003 },
            { 0x8017818C, SoTN_tt_003.IsMovementAllowed_tt_003 },
            { 0x801782A4, SoTN_tt_003.CheckAllEntitiesValid_tt_003 },
            { 0x80178350, SoTN_tt_003.ServantUnk0_tt_003 },
        };
    }
}
