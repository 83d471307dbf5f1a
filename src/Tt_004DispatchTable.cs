// Per-overlay dispatch table: maps target VRAM (PC) to the generated method.
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Descriptor for overlay tt_004. Code and data sit in the window [Base, Base + Size), and
    /// Functions resolves the indirect calls whose targets fall in that window.
    /// </summary>
    public sealed class Tt_004DispatchTable : IOverlay
    {
        public string Name => "tt_004";
        public int LbaStart => 29532;
        /// <summary>
        /// Base is 0x80170000. With Size 0xA000 the window ends just below 0x8017A000, and every
        /// key in Functions falls inside it. The routines in SoTN_tt_004 also use this constant as
        /// the base for the overlay's own data words.
        /// </summary>
        public uint Base => 2148990976u;
        public uint Size => 40960u;

        /// <summary>
        /// Keys are exact entry addresses, not ranges, so a jump into the middle of a routine finds
        /// no entry. Each key must stay paired with the routine generated from that address.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, System.Action<CpuContext, IMemory>>
            {
                [0x80172420] = SoTN_tt_004.func_us_80172420,
                [0x801724E8] = SoTN_tt_004.func_us_801724E8,
                [0x8017259C] = SoTN_tt_004.func_us_8017259C,
                [0x8017280C] = SoTN_tt_004.func_us_8017280C,
                [0x80172940] = SoTN_tt_004.func_us_80172940,
                [0x80172B8C] = SoTN_tt_004.Max3,
                [0x80172C0C] = SoTN_tt_004.Min3,
                [0x80172C8C] = SoTN_tt_004.func_us_80172C8C,
                [0x80172E84] = SoTN_tt_004.func_us_80172E84,
                [0x80173AA0] = SoTN_tt_004.func_us_80173AA0,
                [0x80173C4C] = SoTN_tt_004.CheckEntityValid_tt_004,
                [0x80173CB8] = SoTN_tt_004.CheckSwordLevel,
                [0x80173E38] = SoTN_tt_004.TT_004_ServantInit,
                [0x80174170] = SoTN_tt_004.TT_004_UpdateServantDefault,
                [0x801746BC] = SoTN_tt_004.func_us_801746BC,
                [0x80174B6C] = SoTN_tt_004.func_us_80174B6C,
                [0x801758C8] = SoTN_tt_004.func_us_801758C8,
                [0x80176270] = SoTN_tt_004.func_us_80176270,
                [0x80176664] = SoTN_tt_004.func_us_80176664,
                [0x8017666C] = SoTN_tt_004.func_us_8017666C,
                [0x80176674] = SoTN_tt_004.func_us_80176674,
                [0x80176BF0] = SoTN_tt_004.func_us_80176BF0,
#if false // Left out of the build (see README): needs func_us_80176BF8, which nothing defines
                [0x80176BF8] = SoTN_tt_004.func_us_80176BF8,
#endif
#if false // Left out of the build (see README): needs func_us_80176F28, which nothing defines
                [0x80176F28] = SoTN_tt_004.func_us_80176F28,
#endif
#if false // Left out of the build (see README): needs func_us_801773CC, which nothing defines
                [0x801773CC] = SoTN_tt_004.func_us_801773CC,
#endif
                [0x80177460] = SoTN_tt_004.UpdateServantSfxPassthrough_tt_004,
#if false // Left out of the build (see README): needs func_us_80177480, which nothing defines
                [0x80177480] = SoTN_tt_004.func_us_80177480,
#endif
                [0x80177590] = SoTN_tt_004.func_us_80177590,
                [0x8017763C] = SoTN_tt_004.ServantUpdateAnim_tt_004,
                [0x801777E4] = SoTN_tt_004.DestroyEntity_tt_004,
                [0x80177850] = SoTN_tt_004.AccumulateTowardZero_tt_004,
                [0x80177888] = SoTN_tt_004.SearchForEntityInRange_tt_004,
                [0x80177908] = SoTN_tt_004.CalculateAngleToEntity_tt_004,
                [0x8017794C] = SoTN_tt_004.StepAngleTowards_tt_004,
                [0x801779C0] = SoTN_tt_004.CalculateDistance_tt_004,
                [0x80177A10] = SoTN_tt_004.ProcessSfxState_tt_004,
                [0x80177BE8] = SoTN_tt_004.ProcessEvent_tt_004,
                [0x80177FBC] = SoTN_tt_004.CreateEventEntity_tt_004,
                [0x80178078] = SoTN_tt_004.IsMovementAllowed_tt_004,
                [0x80178190] = SoTN_tt_004.CheckAllEntitiesValid_tt_004,
                [0x8017823C] = SoTN_tt_004.ServantUnk0_tt_004,
            };
    }
}
