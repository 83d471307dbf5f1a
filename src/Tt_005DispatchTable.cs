using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    /// <summary>
    /// Maps entry addresses in the tt_005 overlay to their routines. Only addresses listed here
    /// resolve through this table.
    /// </summary>
    public sealed class Tt_005DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay {
        public string Name => "tt_005";

        public int LbaStart => 29598;

        /// <summary>
        /// Base 0x80170000 and Size 0xA000 span 0x80170000 through 0x80179FFF, and every key below
        /// falls inside that range.
        /// </summary>
        public uint Base => 2148990976u;

        public uint Size => 40960u;

        /// <summary>
        /// The indexer initializer assigns rather than adds, so a repeated address would silently
        /// replace the earlier routine instead of throwing. Keys are listed in ascending address
        /// order.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>> {
                [0x801739A0u] = SoTN_tt_005.func_801739A0,
                [0x801739D4u] = SoTN_tt_005.func_801739D4,
                [0x801739DCu] = SoTN_tt_005.TT_005_ExecuteAbilityInitialize_tt_002,
                [0x80173B20u] = SoTN_tt_005.func_80173B20,
                [0x80173BDCu] = SoTN_tt_005.TT_005_SelectAnimationFrame,
                [0x80173D6Cu] = SoTN_tt_005.TT_005_CheckForValidAbility,
                [0x801746F4u] = SoTN_tt_005.TT_005_TT_002_ServantInit,
                [0x801749A4u] = SoTN_tt_005.TT_005_TT_002_UpdateServantDefault,
                [0x80174F18u] = SoTN_tt_005.TT_005_UpdateServantUseLifeApple,
                [0x801753F0u] = SoTN_tt_005.TT_005_UpdateServantUseHammer,
                [0x8017573Cu] = SoTN_tt_005.TT_005_UpdateServantUseUncurse,
                [0x80175A84u] = SoTN_tt_005.TT_005_UpdateServantUseAntivenom,
                [0x80175DC8u] = SoTN_tt_005.TT_005_UpdateServantUseElementalResist,
                [0x80176184u] = SoTN_tt_005.TT_005_UpdateServantUsePotion,
                [0x80176510u] = SoTN_tt_005.TT_005_UpdateServantAdditionalInit_tt_002,
                [0x80176B78u] = SoTN_tt_005.TT_005_UpdateSubEntityWings,
                [0x80176CA4u] = SoTN_tt_005.TT_005_UpdateServantSitOnShoulder,
                [0x8017738Cu] = SoTN_tt_005.TT_005_UpdateServantOfferHint,
                [0x80177964u] = SoTN_tt_005.TT_005_UpdateEntitySetRoomSpecialState,
                [0x80177AD0u] = SoTN_tt_005.func_80177AD0_tt_005,
                [0x80177F70u] = SoTN_tt_005.func_80177F70,
                [0x80177F90u] = SoTN_tt_005.TT_005_UpdateSubEntityUseItem,
                [0x80178668u] = SoTN_tt_005.func_80178668,
                [0x80178810u] = SoTN_tt_005.DestroyEntity_tt_005,
                [0x8017887Cu] = SoTN_tt_005.func_8017887C,
                [0x801788B4u] = SoTN_tt_005.func_801788B4,
                [0x80178934u] = SoTN_tt_005.func_80178934,
                [0x80178978u] = SoTN_tt_005.func_80178978,
                [0x801789ECu] = SoTN_tt_005.func_801789EC,
                [0x80178A3Cu] = SoTN_tt_005.func_80178A3C,
                [0x80178B74u] = SoTN_tt_005.func_80178B74,
                [0x80178BD8u] = SoTN_tt_005.func_80178BD8,
                [0x80178BF4u] = SoTN_tt_005.func_80178BF4,
                [0x80178C14u] = SoTN_tt_005.func_80178C14,
                [0x80178FE8u] = SoTN_tt_005.func_80178FE8,
                [0x801790A4u] = SoTN_tt_005.func_801790A4,
                [0x801791BCu] = SoTN_tt_005.func_801791BC,
                [0x80179268u] = SoTN_tt_005.func_80179268,
            };
    }
}
