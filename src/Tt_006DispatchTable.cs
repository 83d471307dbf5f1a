/*
 * Describes one overlay to the runtime: a short name, a starting block number, the address window
 * it covers, and a table that maps entry addresses inside that window to the C# methods that run
 * them. A caller holding an address can check it against Base and Size, then look it up in
 * Functions by exact start address.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class Tt_006DispatchTable : IOverlay
    {
        public string Name => "tt_006";
        public int LbaStart => 29665;
        /// <summary>
        /// 2148990976 is 0x80170000 in hex, the lowest address of the window.
        /// </summary>
        public uint Base => 2148990976u;
        /// <summary>
        /// 40960 is 0xA000 bytes, so the window runs from 0x80170000 to 0x8017A000.
        /// </summary>
        public uint Size => 40960u;

        /// <summary>
        /// Keys are exact function start addresses, and every one lies inside the window; for
        /// example, 0x80172870 is 0x2870 bytes past Base. An address in the middle of a function
        /// has no entry. This indexer-style initializer lets a repeated key silently replace the
        /// earlier one instead of throwing, but all keys here are distinct. The table is built once
        /// per instance and exposed only through a read-only interface.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
    [0x80170828] = SoTN_tt_006.func_80170828,
    [0x80170870] = SoTN_tt_006.func_80170870,
    [0x80170BF8] = SoTN_tt_006.func_80170BF8,
    [0x80170E2C] = SoTN_tt_006.func_80170E2C,
    [0x80170F88] = SoTN_tt_006.func_80170F88,
    [0x801710E4] = SoTN_tt_006.func_801710E4,
    [0x801712A8] = SoTN_tt_006.func_801712A8,
    [0x801712F0] = SoTN_tt_006.func_801712F0,
    [0x80171E3C] = SoTN_tt_006.func_80171E3C,
    [0x8017283C] = SoTN_tt_006.func_8017283C,
    [0x80172870] = SoTN_tt_006.TT_006_FindValidTarget_tt_003,
    [0x80172B24] = SoTN_tt_006.func_80172B24,
    [0x80172B90] = SoTN_tt_006.func_80172B90,
    [0x80172B98] = SoTN_tt_006.TT_006_ExecuteAbilityInitialize_tt_003,
    [0x80172CAC] = SoTN_tt_006.func_80172CAC,
    [0x80172CCC] = SoTN_tt_006.func_80172CCC,
    [0x8017311C] = SoTN_tt_006.func_8017311C,
    [0x801735C4] = SoTN_tt_006.func_801735C4,
    [0x80173AE8] = SoTN_tt_006.func_80173AE8,
    [0x801742A0] = SoTN_tt_006.TT_006_TT_003_ServantInit,
    [0x80174500] = SoTN_tt_006.TT_006_TT_003_UpdateServantDefault,
    [0x80174DA4] = SoTN_tt_006.TT_006_UpdateServantBasicAttack,
    [0x801751E0] = SoTN_tt_006.TT_006_UpdateServantSpecialAttack,
    [0x801755D4] = SoTN_tt_006.func_801755D4,
    [0x801755DC] = SoTN_tt_006.func_801755DC,
    [0x801755E4] = SoTN_tt_006.TT_006_UpdateServantPressSwitch,
    [0x801759DC] = SoTN_tt_006.TT_006_UpdateSubentitySwitch,
    [0x80175AF4] = SoTN_tt_006.TT_006_UpdateServantAdditionalInit_tt_003,
    [0x80176318] = SoTN_tt_006.func_80176318,
    [0x80176338] = SoTN_tt_006.TT_006_UpdateEventAttack,
    [0x80176374] = SoTN_tt_006.func_80176374,
    [0x801765E8] = SoTN_tt_006.func_801765E8,
    [0x801769F0] = SoTN_tt_006.func_801769F0,
    [0x80176F84] = SoTN_tt_006.func_80176F84,
    [0x80177464] = SoTN_tt_006.func_80177464,
    [0x80177524] = SoTN_tt_006.func_80177524,
    [0x801776CC] = SoTN_tt_006.DestroyEntity_tt_006,
    [0x80177738] = SoTN_tt_006.func_80177738,
    [0x80177770] = SoTN_tt_006.func_80177770,
    [0x801777F0] = SoTN_tt_006.func_801777F0,
    [0x80177834] = SoTN_tt_006.func_80177834,
    [0x801778A8] = SoTN_tt_006.func_801778A8,
    [0x801778F8] = SoTN_tt_006.func_801778F8,
    [0x80177AD0] = SoTN_tt_006.func_80177AD0_tt_006,
    [0x80177EA4] = SoTN_tt_006.func_80177EA4,
    [0x80177F60] = SoTN_tt_006.func_80177F60,
    [0x80178078] = SoTN_tt_006.func_80178078,
    [0x80178124] = SoTN_tt_006.func_80178124,
        };
    }
}
