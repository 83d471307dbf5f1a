using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one loadable segment, covering the title and save-file selection screens. It gives the
/// runtime where the segment sits on disc and in memory, and which translated routine runs for each
/// original address. All values are fixed; the table is built once per instance and exposed
/// read-only.
/// </summary>
public sealed class SelDispatchTable : IOverlay
{
    /// <summary>
    /// Segment name as the IOverlay contract reports it.
    /// </summary>
    public string Name => "sel";
    /// <summary>
    /// Disc sector at which the segment's data starts. At 2048 data bytes per sector, Size spans
    /// 355,112 / 2048 ≈ 173.4, so 174 sectors from here.
    /// </summary>
    public int  LbaStart  => 30031;
    /// <summary>
    /// Load address of the segment in the console's address space. It is a uint because 0x80180000
    /// is above int.MaxValue (0x7FFFFFFF) and would not fit in a signed 32-bit value.
    /// </summary>
    public uint Base => 0x80180000;
    /// <summary>
    /// Size in bytes: 0x56B28 is 355,112. With Base this gives an end address of 0x80180000 +
    /// 0x56B28 = 0x801D6B28, and the sum fits in a uint without wrapping. Every key in Functions,
    /// from 0x801AC048 to 0x801BABA4, lies inside [Base, Base + Size). Keep that true if either
    /// value changes.
    /// </summary>
    public uint Size => 0x56B28;

    /// <summary>
    /// Keys are the exact entry addresses of the original routines. Lookup is an exact match, so an
    /// address that falls inside a routine body finds no entry. Each entry is written with the
    /// indexer form, so a repeated key silently replaces the earlier delegate and throws nothing.
    /// Check for duplicates by hand when adding addresses. Dispatch goes by the key, not by any
    /// address-like suffix in a method's name.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x801AC048] = SoTN_sel.SetupFileChoose,
            [0x801AC084] = SoTN_sel.func_801AC084,
            [0x801AC174] = SoTN_sel.InitMainMenuUI,
            [0x801ACBE4] = SoTN_sel.func_801ACBE4,
            [0x801ACC3C] = SoTN_sel.MenuHideAllGfx,
            [0x801ACC7C] = SoTN_sel.InitMainMenuBackgroundAndFadeMask,
            [0x801ACDFC] = SoTN_sel.MainMenuFadeIn,
            [0x801ACEC0] = SoTN_sel.func_801ACEC0,
            [0x801ACF7C] = SoTN_sel.func_801ACF7C,
            [0x801ACFBC] = SoTN_sel.func_801ACFBC,
            [0x801AD134] = SoTN_sel.PrintFileSelectPlaceName,
            [0x801AD1D0] = SoTN_sel.func_801AD1D0,
            [0x801AD218] = SoTN_sel.func_801AD218,
            [0x801AD260] = SoTN_sel.DrawNavigationTips,
            [0x801AD490] = SoTN_sel.func_801AD490,
            [0x801AD590] = SoTN_sel.func_801AD590_sel, 
            [0x801AD66C] = SoTN_sel.func_801AD66C,
            [0x801AD78C] = SoTN_sel.func_801AD78C,
            [0x801AD968] = SoTN_sel.UpdateNameEntry,
            [0x801ADC3C] = SoTN_sel.UpdateFileSelect,
            [0x801ADF94] = SoTN_sel.func_801ADF94,
            [0x801AE6D0] = SoTN_sel.func_801AE6D0,
            [0x801AE9A8] = SoTN_sel.func_801AE9A8,
            [0x801AEA8C] = SoTN_sel.func_801AEA8C,
            [0x801AEB74] = SoTN_sel.SelectMainMenuOption,
            [0x801AECA0] = SoTN_sel.func_801AECA0,
            [0x801AED48] = SoTN_sel.CheckIfMemcardsCanBeUsed,
            [0x801AEE74] = SoTN_sel.func_801AEE74,
            [0x801AEED8] = SoTN_sel.SEL_Update, 
            [0x801B17C8] = SoTN_sel.func_801B17C8,
            [0x801B18CC] = SoTN_sel.SetGameState_sel,
            [0x801B18F4] = SoTN_sel.SEL_ClearBackbuffer,
            [0x801B1924] = SoTN_sel.SetDisplayBufferColorsToBlack_sel,
            [0x801B195C] = SoTN_sel.func_801B195C,
            [0x801B19F4] = SoTN_sel.func_801B19F4,
            [0x801B1A98] = SoTN_sel.SetTitleDisplayBuffer_sel,
            [0x801B1B88] = SoTN_sel.SetTitleDisplayBuffer256,
            [0x801B1C78] = SoTN_sel.SetPrimVertexGrey,
            [0x801B1CFC] = SoTN_sel.SetPrimGrey,
            [0x801B1D68] = SoTN_sel.func_801B1D68,
            [0x801B1D88] = SoTN_sel.func_801B1D88,
            [0x801B1DA8] = SoTN_sel.SEL_InitClutIndices,
            [0x801B1ED0] = SoTN_sel.func_801B1ED0,
            [0x801B1EF4] = SoTN_sel.func_801B1EF4,
            [0x801B1F34] = SoTN_sel.func_801B1F34,
            [0x801B1F4C] = SoTN_sel.func_801B1F4C,
            [0x801B1FD8] = SoTN_sel.func_801B1FD8,
            [0x801B2108] = SoTN_sel.func_801B2108,
            [0x801B248C] = SoTN_sel.func_801B248C,
            [0x801B24F8] = SoTN_sel.func_801B24F8,
            [0x801B2564] = SoTN_sel.func_801B2564,
            [0x801B259C] = SoTN_sel.func_801B259C,
            [0x801B25D4] = SoTN_sel.func_801B25D4,
            [0x801B2608] = SoTN_sel.func_801B2608,
            [0x801B263C] = SoTN_sel.func_801B263C,
            [0x801B2670] = SoTN_sel.SetPrimRect_sel,
            [0x801B26A0] = SoTN_sel.SetTexturedPrimRect_sel,
            [0x801B2700] = SoTN_sel.func_801B2700,
            [0x801B27A8] = SoTN_sel.func_801B27A8,
            [0x801B28D4] = SoTN_sel.func_801B28D4,
            [0x801B2984] = SoTN_sel.func_801B2984,
            [0x801B29C0] = SoTN_sel.DrawString16x16,
            [0x801B2A9C] = SoTN_sel.func_801B2A9C,
            [0x801B2AFC] = SoTN_sel.DrawImages8x8,
            [0x801B2B78] = SoTN_sel.func_801B2B78,
            [0x801B2BD4] = SoTN_sel.func_801B2BD4,
            [0x801B2C70] = SoTN_sel.func_801B2C70,
            [0x801B2CF8] = SoTN_sel.func_801B2CF8,
            [0x801B2D1C] = SoTN_sel.SEL_DestroyAllPrimitives,
            [0x801B2D6C] = SoTN_sel.func_801B2D6C,
            [0x801B2DAC] = SoTN_sel.func_801B2DAC,
            [0x801B2DDC] = SoTN_sel.func_801B2DDC,
            [0x801B2DE4] = SoTN_sel.func_801B2DE4,
            [0x801B2DEC] = SoTN_sel.func_801B2DEC,
            [0x801B2DF4] = SoTN_sel.func_801B2DF4,
            [0x801B2E5C] = SoTN_sel.func_801B2E5C,
            [0x801B2F50] = SoTN_sel.HydrateSaveSummaryEntry,
            [0x801B3120] = SoTN_sel.func_801B3120,
            [0x801B3164] = SoTN_sel.func_801B3164,
            [0x801B367C] = SoTN_sel.func_801B367C,
            [0x801B3694] = SoTN_sel.TryLoadFromMemcard,
            [0x801B38B4] = SoTN_sel.func_801B38B4,
            [0x801B3A54] = SoTN_sel.func_801B3A54_sel,
            [0x801B3A94] = SoTN_sel.func_801B3A94,
            [0x801B3E14] = SoTN_sel.func_801B3E14,
            [0x801B3E2C] = SoTN_sel.func_801B3E2C,
            [0x801B3F7C] = SoTN_sel.MemCardSetPort_sel,
            [0x801B3F94] = SoTN_sel.MemCardInitAndFormat_sel,
            [0x801B4048] = SoTN_sel.SEL_Init,
            [0x801B410C] = SoTN_sel.HandleTitleScreen,
            [0x801B4B30] = SoTN_sel.DestroyEntity_sel,
            [0x801B4B9C] = SoTN_sel.SetStep_sel,
            [0x801B4BB0] = SoTN_sel.AnimateEntity_sel,
#if false // Left out of the build (see README): needs func_801B4C68, which nothing defines
            [0x801B4C68] = SoTN_sel.func_801B4C68,
#endif
#if false // Left out of the build (see README): needs func_801B4D78, which nothing defines
            [0x801B4D78] = SoTN_sel.func_801B4D78,
#endif
#if false // Left out of the build (see README): needs func_801B4DE0, which nothing defines
            [0x801B4DE0] = SoTN_sel.func_801B4DE0,
#endif
#if false // Left out of the build (see README): needs func_801B4FFC, which nothing defines
            [0x801B4FFC] = SoTN_sel.func_801B4FFC,
#endif
#if false // Left out of the build (see README): needs func_801B519C_sel, which nothing defines
            [0x801B519C] = SoTN_sel.func_801B519C_sel,
#endif
            [0x801B5350] = SoTN_sel.func_801B5350,
            [0x801B54C8] = SoTN_sel.func_801B54C8,
            [0x801B5548] = SoTN_sel.func_801B5548,
            [0x801B55C8] = SoTN_sel.func_801B55C8,
            [0x801B585C] = SoTN_sel.func_801B585C,
#if false // Left out of the build (see README): needs func_801B5A7C, itself left out
            [0x801B5A7C] = SoTN_sel.func_801B5A7C,
#endif
#if false // Left out of the build (see README): needs func_801B60D4, itself left out
            [0x801B60D4] = SoTN_sel.func_801B60D4,
#endif
            [0x801B642C] = SoTN_sel.CutsceneUnk1_sel, 
            [0x801B6480] = SoTN_sel.SetCutsceneScript_sel,
            [0x801B6648] = SoTN_sel.CutsceneUnk3_sel,
            [0x801B66A4] = SoTN_sel.CutsceneUnk4_sel,
            [0x801B675C] = SoTN_sel.DrawCutsceneActorName_sel,
            [0x801B68E0] = SoTN_sel.SetCutsceneEnd_sel,
            [0x801B690C] = SoTN_sel.ScaleCutsceneAvatar_sel,
            [0x801B69F8] = SoTN_sel.SEL_EntityCutscene,
            [0x801B76F0] = SoTN_sel.func_801B76F0,
            [0x801B786C] = SoTN_sel.func_801B786C,
            [0x801B78BC] = SoTN_sel.func_801B78BC,
            [0x801B79D4] = SoTN_sel.func_801B79D4,
            [0x801B80F0] = SoTN_sel.SetupEvents_sel,
            [0x801B8298] = SoTN_sel._peek_event_with_retry_sel,
            [0x801B8338] = SoTN_sel._peek_event_sel,
            [0x801B83BC] = SoTN_sel._clear_event_sel,
            [0x801B8414] = SoTN_sel._card_event_x_sel,
            [0x801B8498] = SoTN_sel._clear_event_x_sel,
            [0x801B84F0] = SoTN_sel.MemcardInit_sel,
            [0x801B8500] = SoTN_sel.MemcardInfoInit_sel,
            [0x801B8518] = SoTN_sel.MemcardParse_sel,
            [0x801B8714] = SoTN_sel.GetMemcardFreeBlockCount_sel,
            [0x801B873C] = SoTN_sel.MemcardDetectSave_sel,
            [0x801B881C] = SoTN_sel.IsMemcardBlockUsed_sel,
            [0x801B884C] = SoTN_sel.MemcardReadFile_sel,
            [0x801B88F4] = SoTN_sel.MemcardWriteFile_sel,
            [0x801B89C8] = SoTN_sel.MemcardEraseFile_sel,
            [0x801B8A10] = SoTN_sel.MemcardClose_sel,
            [0x801B8A8C] = SoTN_sel.func_800E9880_sel,
            [0x801B8D24] = SoTN_sel.MemcardFormat_sel,
            [0x801B8DB0] = SoTN_sel.GetSavePalette_sel,
            [0x801B8DE8] = SoTN_sel.GetSaveIcon_sel,
            [0x801B8E20] = SoTN_sel.StoreSaveData_sel,
            [0x801B94BC] = SoTN_sel.ApplySaveData_sel,
            [0x801B9698] = SoTN_sel.MakeMemcardPath_sel,
            [0x801B9744] = SoTN_sel.StreamDiskIsReady,
            [0x801B97BC] = SoTN_sel.StreamNext,
            [0x801B988C] = SoTN_sel.StreamNextVlc,
            [0x801B9924] = SoTN_sel.func_801B9924,
            [0x801B994C] = SoTN_sel.func_801B994C,
            [0x801B99E4] = SoTN_sel.func_801B99E4,
            [0x801B9B7C] = SoTN_sel.func_801B9B7C,
            [0x801B9C18] = SoTN_sel.func_801B9C18,
            [0x801B9C80] = SoTN_sel.func_801B9C80,
            [0x801BA460] = SoTN_sel.DecDCTReset,
            [0x801BA498] = SoTN_sel.DecDCTGetEnv,
            [0x801BA524] = SoTN_sel.DecDCTPutEnv,
            [0x801BA5C0] = SoTN_sel.DecDCTBufSize,
            [0x801BA5CC] = SoTN_sel.DecDCTin,
            [0x801BA648] = SoTN_sel.DecDCTout,
            [0x801BA668] = SoTN_sel.DecDCTinSync,
            [0x801BA688] = SoTN_sel.DecDCToutSync,
            [0x801BA6A8] = SoTN_sel.DecDCTinCallback,
            [0x801BA6CC] = SoTN_sel.DecDCToutCallback,
            [0x801BA6F0] = SoTN_sel.MDEC_reset,
            [0x801BA7EC] = SoTN_sel.MDEC_in,
            [0x801BA880] = SoTN_sel.MDEC_out,
            [0x801BA910] = SoTN_sel.MDEC_in_sync,
            [0x801BA9A8] = SoTN_sel.MDEC_out_sync,
            [0x801BAA40] = SoTN_sel.timeout,
            [0x801BAB70] = SoTN_sel.func_801BAB70,
            [0x801BABA4] = SoTN_sel.DecDCTvlc,
        };
}
