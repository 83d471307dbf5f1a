#pragma warning disable CS1591
using System;
using System.Collections.Generic;

namespace Recompiled;

/// <summary>
/// One registration record for a single section: its name, disc position, load address, size and
/// address-to-routine table, all fixed at compile time. The class holds no mutable state apart from
/// the dictionary it builds at construction, and the class is sealed, so a subclass cannot override
/// any of these values.
/// </summary>
public sealed class DraDispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    /// <summary>
    /// The section's identifier as the runtime sees it. The property returns the same literal on
    /// every call, so changing this text changes how the section is named everywhere it is looked
    /// up.
    /// </summary>
    public string Name => "dra";
    /// <summary>
    /// The section's start position on the disc, given as a block index. The value is fixed here
    /// and has to agree with the section described by Base and Size, since nothing in this class
    /// checks the two against each other.
    /// </summary>
    public int LbaStart => 299;
    /// <summary>
    /// Base is the address the section is loaded at, and each key in Functions is an absolute
    /// address, not an offset from Base. If Base is changed, every key has to be shifted by the
    /// same amount, or the table will point at the wrong places. For example, the first entry
    /// 0x800E2398 lies 0x42398 past the current Base.
    /// </summary>
    public uint Base => 0x800A0000;
    /// <summary>
    /// The section is 0x119870 bytes, which is 1,153,136 in decimal. With Base this gives an end of
    /// 0x800A0000 + 0x119870 = 0x801B9870, the first address past the section. The sum fits in uint
    /// without overflow. If Size is changed, every key in Functions must still fall below Base +
    /// Size.
    /// </summary>
    public uint Size => 0x119870u;

    /// <summary>
    /// The table maps each original code address to the C# routine that runs in its place. A key
    /// must be the exact entry address of a routine, since a lookup succeeds only on an exact
    /// match. Entries can be as little as 4 bytes apart, for example 0x80110BB4 and 0x80110BB8, so
    /// nothing here rounds, masks or searches for the nearest lower address, and an address inside
    /// a routine's body is not a key.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } =
        new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x800E2398] = SoTN_dra.DebugShowWaitInfo_dra,
            [0x800E2438] = SoTN_dra.DebugInputWait_dra,
            [0x800E249C] = SoTN_dra.DebugCaptureScreen,
            [0x800E2824] = SoTN_dra.DebugCaptureVideo,
#if false // Left out of the build (see README): needs func_800E2B00, which nothing defines
            [0x800E2B00] = SoTN_dra.func_800E2B00,
#endif
#if false // Left out of the build (see README): needs DebugEditColorChannel, which nothing defines
            [0x800E2E98] = SoTN_dra.DebugEditColorChannel,
#endif
#if false // Left out of the build (see README): needs DebugUpdate, which nothing defines
            [0x800E2F34] = SoTN_dra.DebugUpdate,
#endif
#if false // Left out of the build (see README): needs PrintGpuInfo, which nothing defines
            [0x800E2F3C] = SoTN_dra.PrintGpuInfo,
#endif
#if false // Left out of the build (see README): needs PrintHBlankInfo, which nothing defines
            [0x800E31C0] = SoTN_dra.PrintHBlankInfo,
#endif
#if false // Left out of the build (see README): needs LoadVabData, which nothing defines
            [0x800E3278] = SoTN_dra.LoadVabData,
#endif
            [0x800E346C] = SoTN_dra.SetGPUBuffRGBZero,
            [0x800E34A4] = SoTN_dra.SetGPUBuffRGB,
            [0x800E34DC] = SoTN_dra.func_800E34DC,
            [0x800E3574] = SoTN_dra.SetStageDisplayBuffer_dra,
            [0x800E3618] = SoTN_dra.SetCgiDisplayBuffer,
            [0x800E36C8] = SoTN_dra.SetMenuDisplayBuffer,
            [0x800E376C] = SoTN_dra.SetTitleDisplayBuffer_dra,
            [0x800E385C] = SoTN_dra.func_800E385C,
            [0x800E38CC] = SoTN_dra.func_800E38CC,
#if false // Left out of the build (see README): needs MainGame, itself left out
            [0x800E3988] = SoTN_dra.MainGame,
#endif
            [0x800E4124] = SoTN_dra.SetGameState_dra,
            [0x800E414C] = SoTN_dra.func_800E414C,
            [0x800E44EC] = SoTN_dra.ClearBackbuffer,
#if false // Left out of the build (see README): needs HandleTitle, itself left out
            [0x800E451C] = SoTN_dra.HandleTitle,
#endif
            [0x800E493C] = SoTN_dra.func_800E493C,
            [0x800E4970] = SoTN_dra.func_800E4970,
            [0x800E4A04] = SoTN_dra.func_800E4A04,
#if false // Left out of the build (see README): needs HandlePlay, itself left out
            [0x800E4A14] = SoTN_dra.HandlePlay,
#endif
            [0x800E5358] = SoTN_dra.func_800E5358,
            [0x800E5498] = SoTN_dra.func_800E5498,
#if false // Left out of the build (see README): needs HandleGameOver, itself left out
            [0x800E5584] = SoTN_dra.HandleGameOver,
#endif
            [0x800E5D30] = SoTN_dra.AnimateNowLoading,
            [0x800E6218] = SoTN_dra.InitializeServant,
#if false // Left out of the build (see README): needs func_800E6250, itself left out
            [0x800E6250] = SoTN_dra.func_800E6250,
#endif
            [0x800E6300] = SoTN_dra.func_800E6300,
#if false // Left out of the build (see README): needs HandleNowLoading, itself left out
            [0x800E6358] = SoTN_dra.HandleNowLoading,
#endif
            [0x800E6FD4] = SoTN_dra.HandleVideoPlayback,
            [0x800E7384] = SoTN_dra.nullsub_9,
#if false // Left out of the build (see README): needs HandlePrologueEnd, itself left out
            [0x800E738C] = SoTN_dra.HandlePrologueEnd,
#endif
#if false // Left out of the build (see README): needs MainMenuHandler, itself left out
            [0x800E7458] = SoTN_dra.MainMenuHandler,
#endif
#if false // Left out of the build (see README): needs HandleEnding, itself left out
            [0x800E768C] = SoTN_dra.HandleEnding,
#endif
#if false // Left out of the build (see README): needs UpdateGame, itself left out
            [0x800E7AEC] = SoTN_dra.UpdateGame,
#endif
            [0x800E7BB8] = SoTN_dra.VSyncHandler,
            [0x800E7D08] = SoTN_dra.func_800E7D08,
            [0x800E7D4C] = SoTN_dra.LoadStageTileset,
#if false // Left out of the build (see README): needs LoadFileSimToMem, itself left out
            [0x800E7E08] = SoTN_dra.LoadFileSimToMem,
#endif
#if false // Left out of the build (see README): needs LoadFileSim, itself left out
            [0x800E81FC] = SoTN_dra.LoadFileSim,
#endif
            [0x800E8D24] = SoTN_dra.ResetPadsRepeat,
            [0x800E8D54] = SoTN_dra.UpdatePadsRepeat,
            [0x800E8DF0] = SoTN_dra.InitializePads,
            [0x800E8E48] = SoTN_dra.ReadPads,
            [0x800E8EE4] = SoTN_dra.SetupEvents_dra,
            [0x800E908C] = SoTN_dra._peek_event_with_retry_dra,
            [0x800E912C] = SoTN_dra._peek_event_dra,
            [0x800E91B0] = SoTN_dra._clear_event_dra,
            [0x800E9208] = SoTN_dra._card_event_x_dra,
            [0x800E928C] = SoTN_dra._clear_event_x_dra,
            [0x800E92E4] = SoTN_dra.MemcardInit_dra,
            [0x800E92F4] = SoTN_dra.MemcardInfoInit_dra,
            [0x800E930C] = SoTN_dra.MemcardParse_dra,
            [0x800E9508] = SoTN_dra.GetMemcardFreeBlockCount_dra,
            [0x800E9530] = SoTN_dra.MemcardDetectSave_dra,
            [0x800E9610] = SoTN_dra.IsMemcardBlockUsed_dra,
            [0x800E9640] = SoTN_dra.MemcardReadFile_dra,
            [0x800E96E8] = SoTN_dra.MemcardWriteFile_dra,
            [0x800E97BC] = SoTN_dra.MemcardEraseFile_dra,
            [0x800E9804] = SoTN_dra.MemcardClose_dra,
            [0x800E9880] = SoTN_dra.func_800E9880_dra,
            [0x800E9B18] = SoTN_dra.MemcardFormat_dra,
            [0x800E9BA4] = SoTN_dra.GetSavePalette_dra,
            [0x800E9BDC] = SoTN_dra.GetSaveIcon_dra,
            [0x800E9C14] = SoTN_dra.StoreSaveData_dra,
            [0x800EA2B0] = SoTN_dra.ApplySaveData_dra,
            [0x800EA48C] = SoTN_dra.MakeMemcardPath_dra,
            [0x800EA538] = SoTN_dra.func_800EA538,
            [0x800EA5AC] = SoTN_dra.func_800EA5AC,
            [0x800EA5E4] = SoTN_dra.func_800EA5E4,
            [0x800EA720] = SoTN_dra.func_800EA720,
            [0x800EA7CC] = SoTN_dra.func_800EA7CC,
            [0x800EAD0C] = SoTN_dra.func_800EAD0C,
            [0x800EAD7C] = SoTN_dra.DRA_InitClutIndices,
            [0x800EAEA4] = SoTN_dra.func_800EAEA4,
            [0x800EAEEC] = SoTN_dra.ResetPendingGfxLoad,
            [0x800EAF28] = SoTN_dra.LoadGfxAsync,
            [0x800EAFC8] = SoTN_dra.DecompressWriteNibble,
            [0x800EB03C] = SoTN_dra.DecompressReadNibble,
            [0x800EB098] = SoTN_dra.DecompressData,
            [0x800EB314] = SoTN_dra.LoadPendingGfx,
            [0x800EB4F8] = SoTN_dra.func_800EB4F8,
            [0x800EB534] = SoTN_dra.LoadEquipIcon,
            [0x800EB6B4] = SoTN_dra.func_800EB6B4,
            [0x800EB720] = SoTN_dra.func_800EB720,
            [0x800EB758] = SoTN_dra.func_800EB758,
            [0x800EBB70] = SoTN_dra.ResetEntityArray,
            [0x800EBBAC] = SoTN_dra.RenderEntities,
            [0x800ECBF8] = SoTN_dra.InitRenderer,
            [0x800ECE2C] = SoTN_dra.HideAllBackgroundLayers,
            [0x800ECE58] = SoTN_dra.RenderTilemap,
            [0x800ED774] = SoTN_dra.SetRoomForegroundLayer,
            [0x800ED90C] = SoTN_dra.SetRoomBackgroundLayer,
            [0x800ED9F4] = SoTN_dra.LoadRoomLayer,
            [0x800EDA70] = SoTN_dra.DestroyPrimitive,
            [0x800EDA94] = SoTN_dra.DestroyAllPrimitives,
            [0x800EDAE4] = SoTN_dra.func_800EDAE4,
            [0x800EDB08] = SoTN_dra.func_800EDB08,
            [0x800EDB58] = SoTN_dra.func_800EDB58,
            [0x800EDC80] = SoTN_dra.AllocPrimitives,
            [0x800EDD9C] = SoTN_dra.AllocPrimitivesReverse,
            [0x800EDE78] = SoTN_dra.FreePrimitives,
            [0x800EDEDC] = SoTN_dra.RenderPrimitives,
            [0x800EF45C] = SoTN_dra.CheckCollision,
#if false // Left out of the build (see README): needs DemoGameInit, itself left out
            [0x800EFBF8] = SoTN_dra.DemoGameInit,
#endif
            [0x800F0334] = SoTN_dra.DemoOpenFile,
            [0x800F04A4] = SoTN_dra.DemoSaveFile,
#if false // Left out of the build (see README): needs DemoInit, itself left out
            [0x800F0578] = SoTN_dra.DemoInit,
#endif
            [0x800F0608] = SoTN_dra.DemoUpdate,
            [0x800F087C] = SoTN_dra.func_800F087C,
            [0x800F0940] = SoTN_dra.func_800F0940,
            [0x800F0BC0] = SoTN_dra.SetNextRoomToLoad,
            [0x800F0CD8] = SoTN_dra.func_800F0CD8,
            [0x800F1424] = SoTN_dra.func_800F1424,
            [0x800F14CC] = SoTN_dra.func_800F14CC,
            [0x800F16D0] = SoTN_dra.func_800F16D0,
            [0x800F1770] = SoTN_dra.writeColorToBuffer,
            [0x800F17C8] = SoTN_dra.readColorFromBuffer,
            [0x800F180C] = SoTN_dra.copyMapTileColorsToBuffer,
            [0x800F1868] = SoTN_dra.copyBufferToMapTile,
            [0x800F18C4] = SoTN_dra.resetMapTileOnCastleBlueprint,
            [0x800F1954] = SoTN_dra.paintMapTileOnCastleBlueprint,
            [0x800F1A3C] = SoTN_dra.repaintMapTilesOnCastleBlueprint,
            [0x800F1B08] = SoTN_dra.func_800F1B08,
            [0x800F1D54] = SoTN_dra.DrawSecretPassageOnMap,
            [0x800F1EB0] = SoTN_dra.RevealSecretPassageOnMap,
            [0x800F1FC4] = SoTN_dra.RevealSecretPassageAtPlayerPositionOnMap,
            [0x800F2014] = SoTN_dra.func_800F2014,
            [0x800F2120] = SoTN_dra.func_800F2120,
            [0x800F223C] = SoTN_dra.func_800F223C,
            [0x800F2288] = SoTN_dra.func_800F2288,
            [0x800F2404] = SoTN_dra.func_800F2404,
#if false // Left out of the build (see README): needs func_800F24F4, itself left out
            [0x800F24F4] = SoTN_dra.func_800F24F4,
#endif
            [0x800F2658] = SoTN_dra.DrawMapCursor,
            [0x800F27F4] = SoTN_dra.func_800F27F4,
            [0x800F2860] = SoTN_dra.func_800F2860,
#if false // Left out of the build (see README): needs RunMainEngine, itself left out
            [0x800F298C] = SoTN_dra.RunMainEngine,
#endif
            [0x800F483C] = SoTN_dra.CheckIfAllButtonsAreAssigned,
            [0x800F4944] = SoTN_dra.IsAlucart,
            [0x800F4994] = SoTN_dra.func_800F4994,
            [0x800F4D38] = SoTN_dra.CalcAttack,
            [0x800F4F48] = SoTN_dra.func_800F4F48,
#if false // Left out of the build (see README): needs CalcDefense, which nothing defines
            [0x800F4FD0] = SoTN_dra.CalcDefense,
#endif
#if false // Left out of the build (see README): needs func_800F53A4, which nothing defines
            [0x800F53A4] = SoTN_dra.func_800F53A4,
#endif
#if false // Left out of the build (see README): needs func_800F53D4, which nothing defines
            [0x800F53D4] = SoTN_dra.func_800F53D4,
#endif
#if false // Left out of the build (see README): needs func_800F548C, which nothing defines
            [0x800F548C] = SoTN_dra.func_800F548C,
#endif
            [0x800F54CC] = SoTN_dra.IsOutsideDrawArea,
#if false // Left out of the build (see README): needs ScissorPolyG4, which nothing defines
            [0x800F5530] = SoTN_dra.ScissorPolyG4,
#endif
#if false // Left out of the build (see README): needs ScissorPolyGT4, which nothing defines
            [0x800F564C] = SoTN_dra.ScissorPolyGT4,
#endif
            [0x800F57C8] = SoTN_dra.ScissorSprite,
#if false // Left out of the build (see README): needs MenuDrawImg, itself left out
            [0x800F5904] = SoTN_dra.MenuDrawImg,
#endif
#if false // Left out of the build (see README): needs func_800F5A90, itself left out
            [0x800F5A90] = SoTN_dra.func_800F5A90,
#endif
#if false // Left out of the build (see README): needs func_800F5AE4, itself left out
            [0x800F5AE4] = SoTN_dra.func_800F5AE4,
#endif
#if false // Left out of the build (see README): needs MenuDrawSprite, itself left out
            [0x800F5B90] = SoTN_dra.MenuDrawSprite,
#endif
#if false // Left out of the build (see README): needs MenuDrawRect, itself left out
            [0x800F5D44] = SoTN_dra.MenuDrawRect,
#endif
#if false // Left out of the build (see README): needs func_800F5E68, itself left out
            [0x800F5E68] = SoTN_dra.func_800F5E68,
#endif
#if false // Left out of the build (see README): needs DrawRelicsMenu, itself left out
            [0x800F5EF0] = SoTN_dra.DrawRelicsMenu,
#endif
#if false // Left out of the build (see README): needs MenuDrawAlucardPortrait, itself left out
            [0x800F622C] = SoTN_dra.MenuDrawAlucardPortrait,
#endif
            [0x800F62E8] = SoTN_dra.DarkenCloakColor,
            [0x800F6304] = SoTN_dra.ApplyJosephsCloakPalette,
#if false // Left out of the build (see README): needs MenuDrawAlucardCloakPreview, itself left out
            [0x800F643C] = SoTN_dra.MenuDrawAlucardCloakPreview,
#endif
#if false // Left out of the build (see README): needs func_800F6508, itself left out
            [0x800F6508] = SoTN_dra.func_800F6508,
#endif
#if false // Left out of the build (see README): needs func_800F6568, itself left out
            [0x800F6568] = SoTN_dra.func_800F6568,
#endif
#if false // Left out of the build (see README): needs func_800F6618, itself left out
            [0x800F6618] = SoTN_dra.func_800F6618,
#endif
#if false // Left out of the build (see README): needs func_800F66BC, itself left out
            [0x800F66BC] = SoTN_dra.func_800F66BC,
#endif
#if false // Left out of the build (see README): needs MenuDrawChar, itself left out
            [0x800F678C] = SoTN_dra.MenuDrawChar,
#endif
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
            [0x800F67EC] = SoTN_dra.MenuDrawStr,
#endif
#if false // Left out of the build (see README): needs MenuDrawInt, itself left out
            [0x800F68F4] = SoTN_dra.MenuDrawInt,
#endif
#if false // Left out of the build (see README): needs MenuDrawTime, itself left out
            [0x800F6998] = SoTN_dra.MenuDrawTime,
#endif
            [0x800F6A48] = SoTN_dra.func_800F6A48,
#if false // Left out of the build (see README): needs MenuJosephsCloakDraw, itself left out
            [0x800F6A70] = SoTN_dra.MenuJosephsCloakDraw,
#endif
#if false // Left out of the build (see README): needs MenuWindowColorsDraw, itself left out
            [0x800F6BEC] = SoTN_dra.MenuWindowColorsDraw,
#endif
            [0x800F6CC0] = SoTN_dra.SortTimeAttackEntries,
#if false // Left out of the build (see README): needs MenuTimeAttackDraw, itself left out
            [0x800F6DC8] = SoTN_dra.MenuTimeAttackDraw,
#endif
#if false // Left out of the build (see README): needs MenuButtonConfigDraw, itself left out
            [0x800F6FA4] = SoTN_dra.MenuButtonConfigDraw,
#endif
#if false // Left out of the build (see README): needs MenuReverseCloakDraw, itself left out
            [0x800F70DC] = SoTN_dra.MenuReverseCloakDraw,
#endif
#if false // Left out of the build (see README): needs MenuSoundConfigDraw, itself left out
            [0x800F7168] = SoTN_dra.MenuSoundConfigDraw,
#endif
            [0x800F7218] = SoTN_dra.StatChangeArrow,
            [0x800F7244] = SoTN_dra.func_800F7244,
#if false // Left out of the build (see README): needs MenuStatChangesDraw, itself left out
            [0x800F72BC] = SoTN_dra.MenuStatChangesDraw,
#endif
#if false // Left out of the build (see README): needs MenuDrawStats, itself left out
            [0x800F74B4] = SoTN_dra.MenuDrawStats,
#endif
#if false // Left out of the build (see README): needs MenuSpellsDraw, itself left out
            [0x800F7B60] = SoTN_dra.MenuSpellsDraw,
#endif
#if false // Left out of the build (see README): needs MenuFamiliarsDraw, itself left out
            [0x800F7F64] = SoTN_dra.MenuFamiliarsDraw,
#endif
            [0x800F82F4] = SoTN_dra.func_800F82F4,
#if false // Left out of the build (see README): needs MenuSystemDraw, itself left out
            [0x800F8374] = SoTN_dra.MenuSystemDraw,
#endif
            [0x800F84CC] = SoTN_dra.func_800F84CC,
            [0x800F86E4] = SoTN_dra.func_800F86E4,
#if false // Left out of the build (see README): needs func_800F8754, itself left out
            [0x800F8754] = SoTN_dra.func_800F8754,
#endif
#if false // Left out of the build (see README): needs MenuEquipSortDraw, itself left out
            [0x800F8858] = SoTN_dra.MenuEquipSortDraw,
#endif
#if false // Left out of the build (see README): needs func_800F892C, itself left out
            [0x800F892C] = SoTN_dra.func_800F892C,
#endif
#if false // Left out of the build (see README): needs func_800F8990, itself left out
            [0x800F8990] = SoTN_dra.func_800F8990,
#endif
            [0x800F8C98] = SoTN_dra.MenuDrawLine,
#if false // Left out of the build (see README): needs DrawConsumableCount, itself left out
            [0x800F8E18] = SoTN_dra.DrawConsumableCount,
#endif
#if false // Left out of the build (see README): needs MenuDraw, which nothing defines
            [0x800F8F28] = SoTN_dra.MenuDraw,
#endif
#if false // Left out of the build (see README): needs func_800F9690, which nothing defines
            [0x800F9690] = SoTN_dra.func_800F9690,
#endif
#if false // Left out of the build (see README): needs func_800F96F4, which nothing defines
            [0x800F96F4] = SoTN_dra.func_800F96F4,
#endif
#if false // Left out of the build (see README): needs func_800F97DC, which nothing defines
            [0x800F97DC] = SoTN_dra.func_800F97DC,
#endif
#if false // Left out of the build (see README): needs func_800F9808, itself left out
            [0x800F9808] = SoTN_dra.func_800F9808,
#endif
#if false // Left out of the build (see README): needs func_800F98AC, itself left out
            [0x800F98AC] = SoTN_dra.func_800F98AC,
#endif
#if false // Left out of the build (see README): needs func_800F99B8, itself left out
            [0x800F99B8] = SoTN_dra.func_800F99B8,
#endif
#if false // Left out of the build (see README): needs func_800F9D40, itself left out
            [0x800F9D40] = SoTN_dra.func_800F9D40,
#endif
#if false // Left out of the build (see README): needs func_800F9D88, itself left out
            [0x800F9D88] = SoTN_dra.func_800F9D88,
#endif
            [0x800F9DD0] = SoTN_dra.func_800F9DD0,
#if false // Left out of the build (see README): needs func_800F9E18, itself left out
            [0x800F9E18] = SoTN_dra.func_800F9E18,
#endif
#if false // Left out of the build (see README): needs func_800F9F40, itself left out
            [0x800F9F40] = SoTN_dra.func_800F9F40,
#endif
            [0x800FA034] = SoTN_dra.MenuHandleCursorInput,
            [0x800FA3C4] = SoTN_dra.func_800FA3C4,
            [0x800FA60C] = SoTN_dra.MenuEquipHandlePageScroll,
            [0x800FA7E8] = SoTN_dra.CheckWeaponCombo,
#if false // Left out of the build (see README): needs LoadWeaponPrg, itself left out
            [0x800FA8C4] = SoTN_dra.LoadWeaponPrg,
#endif
            [0x800FA9DC] = SoTN_dra.InitWeapon,
            [0x800FAB1C] = SoTN_dra.func_800FAB1C,
            [0x800FAB8C] = SoTN_dra.MenuHide,
            [0x800FABBC] = SoTN_dra.MenuShow,
            [0x800FABEC] = SoTN_dra.func_800FABEC,
            [0x800FAC0C] = SoTN_dra.func_800FAC0C,
            [0x800FAC30] = SoTN_dra.func_800FAC30,
            [0x800FAC48] = SoTN_dra.func_800FAC48,
#if false // Left out of the build (see README): needs func_800FAC98, itself left out
            [0x800FAC98] = SoTN_dra.func_800FAC98,
#endif
            [0x800FACB8] = SoTN_dra.func_800FACB8,
#if false // Left out of the build (see README): needs func_800FAD34, itself left out
            [0x800FAD34] = SoTN_dra.func_800FAD34,
#endif
#if false // Left out of the build (see README): needs func_800FADC0, itself left out
            [0x800FADC0] = SoTN_dra.func_800FADC0,
#endif
#if false // Left out of the build (see README): needs func_800FAE98, itself left out
            [0x800FAE98] = SoTN_dra.func_800FAE98,
#endif
#if false // Left out of the build (see README): needs func_800FAEC4, itself left out
            [0x800FAEC4] = SoTN_dra.func_800FAEC4,
#endif
            [0x800FAF44] = SoTN_dra.func_800FAF44,
            [0x800FB004] = SoTN_dra.func_800FB004,
            [0x800FB0FC] = SoTN_dra.func_800FB0FC,
            [0x800FB160] = SoTN_dra.func_800FB160,
            [0x800FB1EC] = SoTN_dra.func_800FB1EC,
#if false // Left out of the build (see README): needs func_800FB23C, itself left out
            [0x800FB23C] = SoTN_dra.func_800FB23C,
#endif
            [0x800FB9BC] = SoTN_dra.func_800FB9BC,
            [0x800FBAC4] = SoTN_dra.func_800FBAC4,
#if false // Left out of the build (see README): needs MenuHandle, itself left out
            [0x800FBC24] = SoTN_dra.MenuHandle,
#endif
            [0x800FD39C] = SoTN_dra.func_800FD39C,
            [0x800FD4C0] = SoTN_dra.TimeAttackController,
            [0x800FD5BC] = SoTN_dra.CalcPlayerDamage,
            [0x800FD664] = SoTN_dra.func_800FD664,
            [0x800FD688] = SoTN_dra.GetEquipItemCategory,
            [0x800FD6C4] = SoTN_dra.func_800FD6C4,
            [0x800FD744] = SoTN_dra.GetEquipOrder,
            [0x800FD760] = SoTN_dra.GetEquipCount,
            [0x800FD77C] = SoTN_dra.GetEquipmentName,
            [0x800FD7C0] = SoTN_dra.CheckEquipmentItemCount,
            [0x800FD874] = SoTN_dra.AddToInventory,
            [0x800FD9D4] = SoTN_dra.GetSpellDef,
            [0x800FDB18] = SoTN_dra.GetStatusAilmentTimer,
            [0x800FDC94] = SoTN_dra.CastSpell,
            [0x800FDCE0] = SoTN_dra.LearnSpell,
#if false // Left out of the build (see README): needs func_800FDD44, itself left out
            [0x800FDD44] = SoTN_dra.func_800FDD44,
#endif
            [0x800FDE00] = SoTN_dra.func_800FDE00,
            [0x800FDE20] = SoTN_dra.CheckAndDoLevelUp,
            [0x800FE044] = SoTN_dra.func_800FE044,
            [0x800FE3A8] = SoTN_dra.IsRelicActive,
            [0x800FE3C4] = SoTN_dra.func_800FE3C4,
            [0x800FE728] = SoTN_dra.GetEquipProperties,
            [0x800FE8B4] = SoTN_dra.HasEnoughMp,
            [0x800FE8F0] = SoTN_dra.func_800FE8F0,
            [0x800FE914] = SoTN_dra.AddHearts,
#if false // Left out of the build (see README): needs HandleDamage, itself left out
            [0x800FE97C] = SoTN_dra.HandleDamage,
#endif
            [0x800FEE6C] = SoTN_dra.DecrementStatBuffTimers,
            [0x800FEEA4] = SoTN_dra.HandleTransformationMP,
            [0x800FF064] = SoTN_dra.HandleGravityBootsMP,
            [0x800FF0A0] = SoTN_dra.ClearStatBuff,
            [0x800FF0B8] = SoTN_dra.ClearStatBuffs,
            [0x800FF0F4] = SoTN_dra.GiveStatBuff,
            [0x800FF110] = SoTN_dra.GetStatBuffTimer,
            [0x800FF128] = SoTN_dra.DealDamage,
            [0x800FF460] = SoTN_dra.func_800FF460,
            [0x800FF494] = SoTN_dra.func_800FF494,
            [0x800FF60C] = SoTN_dra.UpdateCapePalette,
            [0x800FF6C4] = SoTN_dra.RefreshCapePalette,
            [0x800FF708] = SoTN_dra.func_800FF708,
            [0x800FF7B8] = SoTN_dra.InitStatsAndGear,
            [0x80100750] = SoTN_dra.DrawRichterHud,
            [0x80100B50] = SoTN_dra.DrawRichterHudSubweapon,
            [0x8010183C] = SoTN_dra.func_8010183C,
            [0x8010189C] = SoTN_dra.DrawHud,
#if false // Left out of the build (see README): needs DrawHudSubweapon, itself left out
            [0x80101A80] = SoTN_dra.DrawHudSubweapon,
#endif
            [0x80102020] = SoTN_dra.func_80102020,
            [0x801024DC] = SoTN_dra.InitFade,
            [0x801025F4] = SoTN_dra.func_801025F4,
            [0x80102628] = SoTN_dra.SetFadeWidth,
            [0x801026BC] = SoTN_dra.SetMapOpacity,
            [0x801027A4] = SoTN_dra.HideMap,
            [0x801027C4] = SoTN_dra.SetFadeMode,
            [0x801028AC] = SoTN_dra.UpdateFade,
            [0x80102CD8] = SoTN_dra.func_80102CD8,
            [0x80102D08] = SoTN_dra.func_80102D08,
            [0x80102D70] = SoTN_dra.func_80102D70,
            [0x80102DEC] = SoTN_dra.MemCardSetPort_dra,
            [0x80102E04] = SoTN_dra.MemCardInitAndFormat_dra,
            [0x80102EB8] = SoTN_dra.func_80102EB8,
            [0x801030B4] = SoTN_dra.func_801030B4,
            [0x80103148] = SoTN_dra.func_80103148,
#if false // Left out of the build (see README): needs HandleSaveMenu, which nothing defines
            [0x80103238] = SoTN_dra.HandleSaveMenu,
#endif
#if false // Left out of the build (see README): needs func_80103758, which nothing defines
            [0x80103758] = SoTN_dra.func_80103758,
#endif
#if false // Left out of the build (see README): needs func_80103EAC, which nothing defines
            [0x80103EAC] = SoTN_dra.func_80103EAC,
#endif
            [0x80103ED4] = SoTN_dra.func_80103ED4,
            [0x8010427C] = SoTN_dra.func_8010427C,
#if false // Left out of the build (see README): needs func_801042C4, itself left out
            [0x801042C4] = SoTN_dra.func_801042C4,
#endif
            [0x80104790] = SoTN_dra.func_80104790,
            [0x80105078] = SoTN_dra.func_80105078,
            [0x80105408] = SoTN_dra.func_80105408,
#if false // Left out of the build (see README): needs func_80105428, itself left out
            [0x80105428] = SoTN_dra.func_80105428,
#endif
            [0x80106590] = SoTN_dra.DestroyEntity_dra,
            [0x801065F4] = SoTN_dra.DestroyEntitiesFromIndex_dra,
            [0x80106670] = SoTN_dra.DrawEntitiesHitbox,
            [0x80106A28] = SoTN_dra.func_80106A28,
#if false // Left out of the build (see README): needs LoadMonsterLibrarianPreview, itself left out
            [0x8010715C] = SoTN_dra.LoadMonsterLibrarianPreview,
#endif
            [0x801071CC] = SoTN_dra.DRA_SetPrimVertexGrey,
            [0x80107250] = SoTN_dra.DRA_SetPrimGrey,
            [0x801072BC] = SoTN_dra.func_801072BC,
            [0x801072DC] = SoTN_dra.func_801072DC,
            [0x801072FC] = SoTN_dra.func_801072FC,
            [0x80107330] = SoTN_dra.SetPrimRect_dra,
            [0x80107360] = SoTN_dra.SetTexturedPrimRect_dra,
            [0x801073C0] = SoTN_dra.func_801073C0,
            [0x801073E8] = SoTN_dra.DRA_StreamDiskIsReady,
            [0x80107460] = SoTN_dra.func_80107460,
            [0x801074BC] = SoTN_dra.CopyStageOvlCallback,
            [0x80107614] = SoTN_dra.CopyRicOvlCallback,
            [0x80107750] = SoTN_dra.CopySupportOvlCallback,
            [0x801078C4] = SoTN_dra.func_801078C4,
            [0x80107B04] = SoTN_dra.CopyMonsterPreviewCallback,
            [0x80107C6C] = SoTN_dra.func_80107C6C,
            [0x80107DB4] = SoTN_dra.func_80107DB4,
            [0x80107EF0] = SoTN_dra.func_80107EF0,
            [0x801080DC] = SoTN_dra.func_801080DC,
            [0x8010838C] = SoTN_dra.func_8010838C,
            [0x801083BC] = SoTN_dra.func_801083BC,
            [0x801083F0] = SoTN_dra.func_801083F0,
#if false // Left out of the build (see README): needs UpdateCd, which nothing defines
            [0x80108448] = SoTN_dra.UpdateCd,
#endif
            [0x801092E8] = SoTN_dra.func_801092E8,
            [0x80109328] = SoTN_dra.func_80109328,
            [0x801093C4] = SoTN_dra.func_801093C4,
#if false // Left out of the build (see README): needs AluInit, itself left out
            [0x80109594] = SoTN_dra.AluInit,
#endif
            [0x80109990] = SoTN_dra.func_80109990,
#if false // Left out of the build (see README): needs CheckStageCollision_dra, itself left out
            [0x80109A44] = SoTN_dra.CheckStageCollision_dra,
#endif
#if false // Left out of the build (see README): needs func_8010A234, which nothing defines
            [0x8010A234] = SoTN_dra.func_8010A234,
#endif
#if false // Left out of the build (see README): needs func_8010A3F0, which nothing defines
            [0x8010A3F0] = SoTN_dra.func_8010A3F0,
#endif
            [0x8010A4A4] = SoTN_dra.GetTeleportToOtherCastle_dra,
#if false // Left out of the build (see README): needs EntityAlucard, itself left out
            [0x8010A5BC] = SoTN_dra.EntityAlucard,
#endif
#if false // Left out of the build (see README): needs GetPlayerSensor, which nothing defines
            [0x8010BF64] = SoTN_dra.GetPlayerSensor,
#endif
#if false // Left out of the build (see README): needs func_8010BFFC, which nothing defines
            [0x8010BFFC] = SoTN_dra.func_8010BFFC,
#endif
#if false // Left out of the build (see README): needs CheckFloor, which nothing defines
            [0x8010C36C] = SoTN_dra.CheckFloor,
#endif
            [0x8010C9F4] = SoTN_dra.CheckCeiling,
            [0x8010D010] = SoTN_dra.CheckWallRight,
            [0x8010D2C8] = SoTN_dra.CheckWallLeft,
            [0x8010D584] = SoTN_dra.SetPlayerStep,
            [0x8010D59C] = SoTN_dra.InitPlayerAfterImage,
            [0x8010D800] = SoTN_dra.DrawPlayerAfterImage,
            [0x8010DA2C] = SoTN_dra.func_8010DA2C,
            [0x8010DA48] = SoTN_dra.SetPlayerAnim,
            [0x8010DA70] = SoTN_dra.DRA_func,
            [0x8010DB38] = SoTN_dra.UpdateUnarmedAnim,
            [0x8010DBFC] = SoTN_dra.PlayAnimation,
            [0x8010DDA0] = SoTN_dra.UpdateAnim,
            [0x8010DF70] = SoTN_dra.func_8010DF70,
            [0x8010DFF0] = SoTN_dra.func_8010DFF0,
            [0x8010E0A8] = SoTN_dra.ForceAfterImageOn_dra,
            [0x8010E0B8] = SoTN_dra.EnableAfterImage_dra,
            [0x8010E0D0] = SoTN_dra.func_8010E0D0,
            [0x8010E168] = SoTN_dra.func_8010E168,
            [0x8010E1EC] = SoTN_dra.DecelerateX_dra,
            [0x8010E234] = SoTN_dra.DecelerateY_dra,
            [0x8010E27C] = SoTN_dra.CheckMoveDirection_dra,
            [0x8010E334] = SoTN_dra.func_8010E334,
            [0x8010E390] = SoTN_dra.SetSpeedX_dra,
            [0x8010E3B8] = SoTN_dra.func_8010E3B8_dra,
            [0x8010E3E0] = SoTN_dra.func_8010E3E0,
            [0x8010E42C] = SoTN_dra.func_8010E42C,
            [0x8010E470] = SoTN_dra.func_8010E470_dra,
#if false // Left out of the build (see README): needs CheckPlayerStuck, itself left out
            [0x8010E4D0] = SoTN_dra.CheckPlayerStuck,
#endif
            [0x8010E570] = SoTN_dra.func_8010E570_dra,
            [0x8010E6AC] = SoTN_dra.func_8010E6AC_dra,
            [0x8010E7AC] = SoTN_dra.func_8010E7AC,
            [0x8010E83C] = SoTN_dra.func_8010E83C,
            [0x8010E940] = SoTN_dra.func_8010E940,
            [0x8010E9A4] = SoTN_dra.DoGravityJump,
            [0x8010EA54] = SoTN_dra.func_8010EA54_dra,
            [0x8010EADC] = SoTN_dra.CheckSubwpnChainLimit,
            [0x8010EB5C] = SoTN_dra.func_8010EB5C,
            [0x8010EC8C] = SoTN_dra.CheckChainLimit,
            [0x8010ED54] = SoTN_dra.func_8010ED54_dra,
#if false // Left out of the build (see README): needs func_8010EDB8, itself left out
            [0x8010EDB8] = SoTN_dra.func_8010EDB8,
#endif
#if false // Left out of the build (see README): needs func_8010FAF4_dra, which nothing defines
            [0x8010FAF4] = SoTN_dra.func_8010FAF4_dra,
#endif
#if false // Left out of the build (see README): needs PerformHellfire, which nothing defines
            [0x8010FB24] = SoTN_dra.PerformHellfire,
#endif
#if false // Left out of the build (see README): needs PerformDarkMetamorphosis, which nothing defines
            [0x8010FB68] = SoTN_dra.PerformDarkMetamorphosis,
#endif
#if false // Left out of the build (see README): needs PerformSoulSteal, which nothing defines
            [0x8010FBF4] = SoTN_dra.PerformSoulSteal,
#endif
#if false // Left out of the build (see README): needs PerformSummonSpirit, which nothing defines
            [0x8010FC50] = SoTN_dra.PerformSummonSpirit,
#endif
#if false // Left out of the build (see README): needs PerformTetraSpirit, which nothing defines
            [0x8010FCB8] = SoTN_dra.PerformTetraSpirit,
#endif
#if false // Left out of the build (see README): needs PerformSwordBrothers, which nothing defines
            [0x8010FD24] = SoTN_dra.PerformSwordBrothers,
#endif
#if false // Left out of the build (see README): needs func_8010FD88, which nothing defines
            [0x8010FD88] = SoTN_dra.func_8010FD88,
#endif
#if false // Left out of the build (see README): needs func_8010FDF8, which nothing defines
            [0x8010FDF8] = SoTN_dra.func_8010FDF8,
#endif
            [0x80110394] = SoTN_dra.func_80110394,
            [0x801104D0] = SoTN_dra.CheckGravityBootsInput,
            [0x801106A4] = SoTN_dra.CheckQuarterCircleForwardInput,
            [0x8011081C] = SoTN_dra.CheckBackForwardInput,
#if false // Left out of the build (see README): needs CheckDarkMetamorphosisInput, itself left out
            [0x80110968] = SoTN_dra.CheckDarkMetamorphosisInput,
#endif
            [0x80110B00] = SoTN_dra.func_80110B00,
            [0x80110BAC] = SoTN_dra.func_80110BAC,
            [0x80110BB4] = SoTN_dra.func_80110BB4,
            [0x80110BB8] = SoTN_dra.func_80110BB8,
#if false // Left out of the build (see README): needs CheckSummonSpiritInput, itself left out
            [0x80110BC8] = SoTN_dra.CheckSummonSpiritInput,
#endif
#if false // Left out of the build (see README): needs CheckHellfireInput, itself left out
            [0x80110DF8] = SoTN_dra.CheckHellfireInput,
#endif
#if false // Left out of the build (see README): needs CheckTetraSpiritInput, itself left out
            [0x80111018] = SoTN_dra.CheckTetraSpiritInput,
#endif
#if false // Left out of the build (see README): needs CheckSoulStealInput, itself left out
            [0x801112AC] = SoTN_dra.CheckSoulStealInput,
#endif
#if false // Left out of the build (see README): needs CheckSwordBrothersInput, itself left out
            [0x8011151C] = SoTN_dra.CheckSwordBrothersInput,
#endif
#if false // Left out of the build (see README): needs CheckSpecialMoveInputs, itself left out
            [0x80111830] = SoTN_dra.CheckSpecialMoveInputs,
#endif
            [0x80111928] = SoTN_dra.func_80111928,
            [0x80111938] = SoTN_dra.DRA_RicDebugEnter,
            [0x8011197C] = SoTN_dra.DRA_RicDebugExit,
#if false // Left out of the build (see README): needs func_801119C4, which nothing defines
            [0x801119C4] = SoTN_dra.func_801119C4,
#endif
#if false // Left out of the build (see README): needs func_80111CC0_dra, which nothing defines
            [0x80111CC0] = SoTN_dra.func_80111CC0_dra,
#endif
#if false // Left out of the build (see README): needs func_80111D24, which nothing defines
            [0x80111D24] = SoTN_dra.func_80111D24,
#endif
#if false // Left out of the build (see README): needs func_80111DE8, which nothing defines
            [0x80111DE8] = SoTN_dra.func_80111DE8,
#endif
#if false // Left out of the build (see README): needs func_8011203C, which nothing defines
            [0x8011203C] = SoTN_dra.func_8011203C,
#endif
#if false // Left out of the build (see README): needs PlayerStepStand, which nothing defines
            [0x801120B4] = SoTN_dra.PlayerStepStand,
#endif
#if false // Left out of the build (see README): needs PlayerStepWalk, which nothing defines
            [0x80112B64] = SoTN_dra.PlayerStepWalk,
#endif
#if false // Left out of the build (see README): needs PlayerStepJump, which nothing defines
            [0x80112BB0] = SoTN_dra.PlayerStepJump,
#endif
#if false // Left out of the build (see README): needs PlayerStepFall, which nothing defines
            [0x80113148] = SoTN_dra.PlayerStepFall,
#endif
#if false // Left out of the build (see README): needs PlayerStepCrouch, itself left out
            [0x801131C4] = SoTN_dra.PlayerStepCrouch,
#endif
            [0x801139CC] = SoTN_dra.func_801139CC,
#if false // Left out of the build (see README): needs PlayerStepHighJump, itself left out
            [0x80113AAC] = SoTN_dra.PlayerStepHighJump,
#endif
#if false // Left out of the build (see README): needs func_80113D7C, itself left out
            [0x80113D7C] = SoTN_dra.func_80113D7C,
#endif
            [0x80113E68] = SoTN_dra.func_80113E68_dra,
#if false // Left out of the build (see README): needs func_80113EE0, itself left out
            [0x80113EE0] = SoTN_dra.func_80113EE0,
#endif
            [0x80113F7C] = SoTN_dra.func_80113F7C,
#if false // Left out of the build (see README): needs AlucardHandleDamage, which nothing defines
            [0x8011405C] = SoTN_dra.AlucardHandleDamage,
#endif
#if false // Left out of the build (see README): needs PlayerStepStoned, itself left out
            [0x80114DF4] = SoTN_dra.PlayerStepStoned,
#endif
#if false // Left out of the build (see README): needs PlayerStepKill, itself left out
            [0x80115394] = SoTN_dra.PlayerStepKill,
#endif
            [0x80115BB0] = SoTN_dra.PlayerStepUnk17,
            [0x80115C50] = SoTN_dra.func_80115C50,
#if false // Left out of the build (see README): needs PlayerStepTeleport, itself left out
            [0x80115DA0] = SoTN_dra.PlayerStepTeleport,
#endif
#if false // Left out of the build (see README): needs PlayerStepKillWater, itself left out
            [0x80115F54] = SoTN_dra.PlayerStepKillWater,
#endif
#if false // Left out of the build (see README): needs PlayerStepBossGrab, itself left out
            [0x80116208] = SoTN_dra.PlayerStepBossGrab,
#endif
#if false // Left out of the build (see README): needs PlayerStepHellfire, itself left out
            [0x80116408] = SoTN_dra.PlayerStepHellfire,
#endif
#if false // Left out of the build (see README): needs PlayerStepUnk48, itself left out
            [0x801166A4] = SoTN_dra.PlayerStepUnk48,
#endif
            [0x8011678C] = SoTN_dra.PlayerStepUnk49,
            [0x801167D0] = SoTN_dra.PlayerStepUnk50,
            [0x80116838] = SoTN_dra.BatFormFinished_dra,
            [0x8011690C] = SoTN_dra.func_8011690C_dra,
#if false // Left out of the build (see README): needs CheckWingSmashInput_dra, itself left out
            [0x80116994] = SoTN_dra.CheckWingSmashInput_dra,
#endif
#if false // Left out of the build (see README): needs ControlBatForm_dra, itself left out
            [0x80116B0C] = SoTN_dra.ControlBatForm_dra,
#endif
#if false // Left out of the build (see README): needs PlayerStepUnmorphBat, which nothing defines
            [0x801177A0] = SoTN_dra.PlayerStepUnmorphBat,
#endif
#if false // Left out of the build (see README): needs PlayerStepStuck, which nothing defines
            [0x80117AC0] = SoTN_dra.PlayerStepStuck,
#endif
#if false // Left out of the build (see README): needs MistFormFinished, which nothing defines
            [0x80117D3C] = SoTN_dra.MistFormFinished,
#endif
#if false // Left out of the build (see README): needs ControlMistForm_dra, itself left out
            [0x80117DEC] = SoTN_dra.ControlMistForm_dra,
#endif
#if false // Left out of the build (see README): needs PlayerStepUnmorphMist, itself left out
            [0x801182F8] = SoTN_dra.PlayerStepUnmorphMist,
#endif
            [0x80118614] = SoTN_dra.PlayerStepDarkMetamorphosis,
            [0x80118640] = SoTN_dra.PlayerStepSummonSpells,
            [0x80118670] = SoTN_dra.PlayerStepSoulSteal,
            [0x801186EC] = SoTN_dra.PlayerStepSwordWarp,
            [0x8011879C] = SoTN_dra.GetFreeEntity_dra,
            [0x80118810] = SoTN_dra.GetFreeEntityReverse_dra,
            [0x80118894] = SoTN_dra.func_80118894,
            [0x80118970] = SoTN_dra.func_80118970,
            [0x80118B18] = SoTN_dra.func_80118B18,
            [0x80118C28] = SoTN_dra.func_80118C28_dra,
            [0x80118C84] = SoTN_dra.CreateHPNumMove,
            [0x80118D0C] = SoTN_dra.EntityNumberMovesToHpMeter,
            [0x80119588] = SoTN_dra.EntityGuardText,
            [0x80119D3C] = SoTN_dra.EntitySmallRisingHeart,
            [0x80119E78] = SoTN_dra.func_80119E78_dra,
            [0x80119F70] = SoTN_dra.func_80119F70,
            [0x8011A290] = SoTN_dra.func_8011A290,
            [0x8011A328] = SoTN_dra.func_8011A328,
            [0x8011A3AC] = SoTN_dra.GetServantStats,
            [0x8011A4C8] = SoTN_dra.EntityNull,
            [0x8011A4D0] = SoTN_dra.UpdatePlayerEntities,
            [0x8011A870] = SoTN_dra.func_8011A870,
            [0x8011A9D8] = SoTN_dra.func_8011A9D8,
            [0x8011AAFC] = SoTN_dra.CreateEntFactoryFromEntity_dra,
#if false // Left out of the build (see README): needs EntityFactory, which nothing defines
            [0x8011AC3C] = SoTN_dra.EntityFactory,
#endif
#if false // Left out of the build (see README): needs EntityUnarmedAttack, which nothing defines
            [0x8011B190] = SoTN_dra.EntityUnarmedAttack,
#endif
#if false // Left out of the build (see README): needs EntityDiveKickAttack, which nothing defines
            [0x8011B334] = SoTN_dra.EntityDiveKickAttack,
#endif
#if false // Left out of the build (see README): needs func_8011B480, which nothing defines
            [0x8011B480] = SoTN_dra.func_8011B480,
#endif
#if false // Left out of the build (see README): needs func_8011B530, which nothing defines
            [0x8011B530] = SoTN_dra.func_8011B530,
#endif
            [0x8011B5A4] = SoTN_dra.EntitySmokePuff_dra,
            [0x8011BBE0] = SoTN_dra.EntityUnkId24,
            [0x8011BD48] = SoTN_dra.func_8011BD48_dra,
#if false // Left out of the build (see README): needs EntityPlayerBlinkWhite, which nothing defines
            [0x8011BDA4] = SoTN_dra.EntityPlayerBlinkWhite,
#endif
            [0x8011D9F8] = SoTN_dra.EntityPlayerOutline,
#if false // Left out of the build (see README): needs func_8011E0E4, which nothing defines
            [0x8011E0E4] = SoTN_dra.func_8011E0E4,
#endif
#if false // Left out of the build (see README): needs EntityGravityBootBeam_dra, which nothing defines
            [0x8011E0EC] = SoTN_dra.EntityGravityBootBeam_dra,
#endif
#if false // Left out of the build (see README): needs EntityWingSmashTrail_dra, which nothing defines
            [0x8011E390] = SoTN_dra.EntityWingSmashTrail_dra,
#endif
            [0x8011E4BC] = SoTN_dra.func_8011E4BC,
            [0x8011EA34] = SoTN_dra.func_8011EA34,
            [0x8011EA70] = SoTN_dra.func_8011EA70,
            [0x8011EA98] = SoTN_dra.func_8011EA98,
            [0x8011EB88] = SoTN_dra.func_8011EB88,
            [0x8011ED50] = SoTN_dra.func_8011ED50,
            [0x8011ED6C] = SoTN_dra.func_8011ED6C,
            [0x8011EDA0] = SoTN_dra.func_8011EDA0,
            [0x8011EDA8] = SoTN_dra.func_8011EDA8_dra,
            [0x8011F074] = SoTN_dra.DRA_RicEntityHitByDark,
            [0x8011F24C] = SoTN_dra.EntityHitByLightning,
#if false // Left out of the build (see README): needs EntityHitByIce_dra, which nothing defines
            [0x8011F934] = SoTN_dra.EntityHitByIce_dra,
#endif
            [0x801200AC] = SoTN_dra.EntityTransparentWhiteCircle,
#if false // Left out of the build (see README): needs EntityPlayerPinkEffect, which nothing defines
            [0x80120AF8] = SoTN_dra.EntityPlayerPinkEffect,
#endif
#if false // Left out of the build (see README): needs EntityPlayerDissolves, which nothing defines
            [0x80120DD0] = SoTN_dra.EntityPlayerDissolves,
#endif
            [0x80121980] = SoTN_dra.EntityLevelUpAnimation,
            [0x80121F14] = SoTN_dra.func_80121F14_dra,
            [0x80121F58] = SoTN_dra.func_80121F58_dra,
#if false // Left out of the build (see README): needs EntityMist_dra, itself left out
            [0x8012231C] = SoTN_dra.EntityMist_dra,
#endif
            [0x80123788] = SoTN_dra.UnknownEntId48,
            [0x801238CC] = SoTN_dra.UnknownEntId49,
            [0x80123A60] = SoTN_dra.func_80123A60,
#if false // Left out of the build (see README): needs func_80123B40, itself left out
            [0x80123B40] = SoTN_dra.func_80123B40,
#endif
            [0x80123F78] = SoTN_dra.func_80123F78,
            [0x80124164] = SoTN_dra.func_80124164,
            [0x801243B0] = SoTN_dra.EntityTeleport,
            [0x80124794] = SoTN_dra.func_80124794,
            [0x80124804] = SoTN_dra.func_80124804,
            [0x80124808] = SoTN_dra.func_80124808,
            [0x80124864] = SoTN_dra.func_80124864,
            [0x80124A58] = SoTN_dra.func_80124A58,
            [0x80124A8C] = SoTN_dra.EntityPlayerSleepZ,
            [0x80124B88] = SoTN_dra.EntitySubwpnKnife_dra,
            [0x80125330] = SoTN_dra.EntitySubwpnThrownAxe,
            [0x80125A30] = SoTN_dra.CheckHolyWaterCollision,
            [0x80125B6C] = SoTN_dra.func_80125B6C,
            [0x80125C2C] = SoTN_dra.EntitySubwpnHolyWater,
            [0x80125E68] = SoTN_dra.EntitySubwpnHolyWaterBreakGlass,
#if false // Left out of the build (see README): needs EntitySubwpnHolyWaterFlame, which nothing defines
            [0x801262AC] = SoTN_dra.EntitySubwpnHolyWaterFlame,
#endif
            [0x801267B0] = SoTN_dra.EntitySubwpnCrashCross,
            [0x80126C48] = SoTN_dra.EntitySubwpnCrashCrossParticles,
            [0x80126ECC] = SoTN_dra.EntityHellfire,
            [0x801274DC] = SoTN_dra.EntityHellfireNormalFireball,
            [0x8012768C] = SoTN_dra.EntityBatFireball,
            [0x80127840] = SoTN_dra.EntityHellfireBigFireball,
            [0x801279FC] = SoTN_dra.EntityExpandingCircle,
            [0x80127CC8] = SoTN_dra.func_80127CC8,
            [0x80127EAC] = SoTN_dra.ReboundStoneBounce1_dra,
            [0x80127EF0] = SoTN_dra.ReboundStoneBounce2_dra,
#if false // Left out of the build (see README): needs EntitySubwpnReboundStone_dra, which nothing defines
            [0x80127F40] = SoTN_dra.EntitySubwpnReboundStone_dra,
#endif
            [0x80128714] = SoTN_dra.EntitySubwpnThrownVibhuti,
            [0x80128BBC] = SoTN_dra.PrimDecreaseBrightness_dra,
            [0x80128C2C] = SoTN_dra.EntitySubwpnAgunea,
#if false // Left out of the build (see README): needs EntityAguneaHitEnemy, which nothing defines
            [0x801291C4] = SoTN_dra.EntityAguneaHitEnemy,
#endif
            [0x80129864] = SoTN_dra.func_80129864,
#if false // Left out of the build (see README): needs EntitySummonSpirit, which nothing defines
            [0x8012A0A4] = SoTN_dra.EntitySummonSpirit,
#endif
#if false // Left out of the build (see README): needs EntityStopWatchExpandingCircle, which nothing defines
            [0x8012A528] = SoTN_dra.EntityStopWatchExpandingCircle,
#endif
#if false // Left out of the build (see README): needs EntityStopWatch, which nothing defines
            [0x8012A89C] = SoTN_dra.EntityStopWatch,
#endif
#if false // Left out of the build (see README): needs EntitySubwpnBibleTrail, which nothing defines
            [0x8012B78C] = SoTN_dra.EntitySubwpnBibleTrail,
#endif
#if false // Left out of the build (see README): needs EntitySubwpnBible, which nothing defines
            [0x8012B990] = SoTN_dra.EntitySubwpnBible,
#endif
            [0x8012BEF8] = SoTN_dra.EntityBatEcho,
#if false // Left out of the build (see README): needs func_8012C600, which nothing defines
            [0x8012C600] = SoTN_dra.func_8012C600,
#endif
#if false // Left out of the build (see README): needs WolfFormFinished, which nothing defines
            [0x8012C88C] = SoTN_dra.WolfFormFinished,
#endif
#if false // Left out of the build (see README): needs func_8012C97C, which nothing defines
            [0x8012C97C] = SoTN_dra.func_8012C97C,
#endif
#if false // Left out of the build (see README): needs func_8012CA64, which nothing defines
            [0x8012CA64] = SoTN_dra.func_8012CA64,
#endif
#if false // Left out of the build (see README): needs func_8012CB0C, which nothing defines
            [0x8012CB0C] = SoTN_dra.func_8012CB0C,
#endif
#if false // Left out of the build (see README): needs func_8012CB4C, which nothing defines
            [0x8012CB4C] = SoTN_dra.func_8012CB4C,
#endif
#if false // Left out of the build (see README): needs func_8012CC30, which nothing defines
            [0x8012CC30] = SoTN_dra.func_8012CC30,
#endif
#if false // Left out of the build (see README): needs func_8012CCE4, which nothing defines
            [0x8012CCE4] = SoTN_dra.func_8012CCE4,
#endif
#if false // Left out of the build (see README): needs func_8012CED4, which nothing defines
            [0x8012CED4] = SoTN_dra.func_8012CED4,
#endif
#if false // Left out of the build (see README): needs func_8012CFA8, which nothing defines
            [0x8012CFA8] = SoTN_dra.func_8012CFA8,
#endif
            [0x8012CFF0] = SoTN_dra.func_8012CFF0,
#if false // Left out of the build (see README): needs func_8012D024, which nothing defines
            [0x8012D024] = SoTN_dra.func_8012D024,
#endif
#if false // Left out of the build (see README): needs func_8012D178, which nothing defines
            [0x8012D178] = SoTN_dra.func_8012D178,
#endif
#if false // Left out of the build (see README): needs func_8012D28C, which nothing defines
            [0x8012D28C] = SoTN_dra.func_8012D28C,
#endif
#if false // Left out of the build (see README): needs func_8012D3E8, itself left out
            [0x8012D3E8] = SoTN_dra.func_8012D3E8,
#endif
#if false // Left out of the build (see README): needs func_8012DBBC, itself left out
            [0x8012DBBC] = SoTN_dra.func_8012DBBC,
#endif
#if false // Left out of the build (see README): needs func_8012DF04, itself left out
            [0x8012DF04] = SoTN_dra.func_8012DF04,
#endif
#if false // Left out of the build (see README): needs func_8012E040, itself left out
            [0x8012E040] = SoTN_dra.func_8012E040,
#endif
#if false // Left out of the build (see README): needs func_8012E550, itself left out
            [0x8012E550] = SoTN_dra.func_8012E550,
#endif
#if false // Left out of the build (see README): needs func_8012E7A4, itself left out
            [0x8012E7A4] = SoTN_dra.func_8012E7A4,
#endif
#if false // Left out of the build (see README): needs func_8012E9C0, itself left out
            [0x8012E9C0] = SoTN_dra.func_8012E9C0,
#endif
#if false // Left out of the build (see README): needs PlayerStepUnmorphWolf, itself left out
            [0x8012EAD0] = SoTN_dra.PlayerStepUnmorphWolf,
#endif
#if false // Left out of the build (see README): needs func_8012ED30, itself left out
            [0x8012ED30] = SoTN_dra.func_8012ED30,
#endif
#if false // Left out of the build (see README): needs PlayerStepMorphWolf, itself left out
            [0x8012EF2C] = SoTN_dra.PlayerStepMorphWolf,
#endif
            [0x8012F178] = SoTN_dra.func_8012F178,
            [0x8012F83C] = SoTN_dra.func_8012F83C,
#if false // Left out of the build (see README): needs func_8012F894, itself left out
            [0x8012F894] = SoTN_dra.func_8012F894,
#endif
            [0x801301BC] = SoTN_dra.func_801301BC,
            [0x80130230] = SoTN_dra.func_80130230,
            [0x80130264] = SoTN_dra.func_80130264,
            [0x80130618] = SoTN_dra.func_80130618,
            [0x801309B4] = SoTN_dra.func_801309B4,
            [0x80130E94] = SoTN_dra.func_80130E94,
#if false // Left out of the build (see README): needs func_8013136C, itself left out
            [0x8013136C] = SoTN_dra.func_8013136C,
#endif
#if false // Left out of the build (see README): needs EntityGiantSpinningCross, which nothing defines
            [0x801315F8] = SoTN_dra.EntityGiantSpinningCross,
#endif
#if false // Left out of the build (see README): needs func_80131EBC, which nothing defines
            [0x80131EBC] = SoTN_dra.func_80131EBC,
#endif
#if false // Left out of the build (see README): needs SetCdPos, which nothing defines
            [0x80131ED8] = SoTN_dra.SetCdPos,
#endif
#if false // Left out of the build (see README): needs MuteCd, which nothing defines
            [0x80131EE8] = SoTN_dra.MuteCd,
#endif
#if false // Left out of the build (see README): needs UnMuteCd, which nothing defines
            [0x80131F04] = SoTN_dra.UnMuteCd,
#endif
#if false // Left out of the build (see README): needs func_80131F28, which nothing defines
            [0x80131F28] = SoTN_dra.func_80131F28,
#endif
            [0x80131F38] = SoTN_dra.func_80131F38,
            [0x80131F68] = SoTN_dra.func_80131F68,
            [0x80131F94] = SoTN_dra.GetCdVolume,
            [0x80131FA4] = SoTN_dra.SetReverbDepth,
            [0x80131FCC] = SoTN_dra.func_80131FCC,
            [0x80132028] = SoTN_dra.DoCdCommand,
            [0x80132134] = SoTN_dra.SetMaxVolume,
            [0x8013216C] = SoTN_dra.InitSoundVars3,
            [0x801321FC] = SoTN_dra.InitSoundVars2,
            [0x80132264] = SoTN_dra.InitSoundVars1,
            [0x801324B4] = SoTN_dra.SetCdVolume,
            [0x80132500] = SoTN_dra.SetMonoStereo,
            [0x801325D8] = SoTN_dra.SoundInit,
            [0x801326D8] = SoTN_dra.func_801326D8,
#if false // Left out of the build (see README): needs SoundWait, itself left out
            [0x8013271C] = SoTN_dra.SoundWait,
#endif
            [0x80132760] = SoTN_dra.MuteSound,
            [0x801327B4] = SoTN_dra.KeyOnRange,
            [0x80132A04] = SoTN_dra.func_80132A04,
            [0x80132C2C] = SoTN_dra.AddCdSoundCommand,
            [0x80132E38] = SoTN_dra.AdvanceCdSoundCommandQueue,
            [0x80132E90] = SoTN_dra.MakeCdLoc,
            [0x80132F60] = SoTN_dra.CdSoundCommand4,
            [0x80133290] = SoTN_dra.CdSoundCommand6,
            [0x80133488] = SoTN_dra.CdFadeOut1,
            [0x80133604] = SoTN_dra.CdFadeOut2,
            [0x80133780] = SoTN_dra.EnableCdReverb,
#if false // Left out of the build (see README): needs StopSeq, itself left out
            [0x801337B4] = SoTN_dra.StopSeq,
#endif
#if false // Left out of the build (see README): needs PlaySeq, itself left out
            [0x80133810] = SoTN_dra.PlaySeq,
#endif
#if false // Left out of the build (see README): needs CdSoundCommandQueueEmpty, which nothing defines
            [0x80133940] = SoTN_dra.CdSoundCommandQueueEmpty,
#endif
#if false // Left out of the build (see README): needs func_80133950, which nothing defines
            [0x80133950] = SoTN_dra.func_80133950,
#endif
#if false // Left out of the build (see README): needs CdSoundCommand12, which nothing defines
            [0x80133960] = SoTN_dra.CdSoundCommand12,
#endif
#if false // Left out of the build (see README): needs CdSoundCommand14, which nothing defines
            [0x80133BDC] = SoTN_dra.CdSoundCommand14,
#endif
#if false // Left out of the build (see README): needs func_80133FCC, which nothing defines
            [0x80133FCC] = SoTN_dra.func_80133FCC,
#endif
#if false // Left out of the build (see README): needs SetReleaseRate1, which nothing defines
            [0x80134104] = SoTN_dra.SetReleaseRate1,
#endif
#if false // Left out of the build (see README): needs SetReleaseRate2, which nothing defines
            [0x8013415C] = SoTN_dra.SetReleaseRate2,
#endif
#if false // Left out of the build (see README): needs CdSoundCommand10, itself left out
            [0x801341B4] = SoTN_dra.CdSoundCommand10,
#endif
            [0x80134388] = SoTN_dra.CdSoundCommand8,
            [0x80134508] = SoTN_dra.SetReleaseRateHigh20_21,
            [0x80134564] = SoTN_dra.SetReleaseRateHigh22_23,
            [0x801345C0] = SoTN_dra.SetReleaseRateLow_20_21,
            [0x8013461C] = SoTN_dra.SetReleaseRateLow_22_23,
            [0x80134678] = SoTN_dra.SetVolumeCommand22_23,
            [0x80134714] = SoTN_dra.PlaySfxVolPan,
            [0x801347F8] = SoTN_dra.PlaySfx,
            [0x8013493C] = SoTN_dra.RestoreSfxScriptData,
#if false // Left out of the build (see README): needs PauseSfxScripts, which nothing defines
            [0x801349F4] = SoTN_dra.PauseSfxScripts,
#endif
#if false // Left out of the build (see README): needs UnpauseSfxScripts, which nothing defines
            [0x80134B48] = SoTN_dra.UnpauseSfxScripts,
#endif
#if false // Left out of the build (see README): needs KeyOnChannels20_21, which nothing defines
            [0x80134C60] = SoTN_dra.KeyOnChannels20_21,
#endif
#if false // Left out of the build (see README): needs KeyOnChannels22_23, which nothing defines
            [0x80134D14] = SoTN_dra.KeyOnChannels22_23,
#endif
#if false // Left out of the build (see README): needs SetVolume22_23, which nothing defines
            [0x80134E64] = SoTN_dra.SetVolume22_23,
#endif
#if false // Left out of the build (see README): needs ExecSoundCommands, itself left out
            [0x80134F50] = SoTN_dra.ExecSoundCommands,
#endif
#if false // Left out of the build (see README): needs ExecCdSoundCommands, itself left out
            [0x801353A0] = SoTN_dra.ExecCdSoundCommands,
#endif
            [0x80135484] = SoTN_dra.PlaySfxScript,
            [0x80135624] = SoTN_dra.KeyOn12_19,
#if false // Left out of the build (see README): needs func_8013572C, which nothing defines
            [0x8013572C] = SoTN_dra.func_8013572C,
#endif
#if false // Left out of the build (see README): needs IncrementRingBufferPos, which nothing defines
            [0x80135C00] = SoTN_dra.IncrementRingBufferPos,
#endif
#if false // Left out of the build (see README): needs ExecSfx, which nothing defines
            [0x80135C2C] = SoTN_dra.ExecSfx,
#endif
#if false // Left out of the build (see README): needs func_80135D8C, which nothing defines
            [0x80135D8C] = SoTN_dra.func_80135D8C,
#endif
            [0x80136010] = SoTN_dra.func_80136010,
#if false // Left out of the build (see README): needs func_801361F8, itself left out
            [0x801361F8] = SoTN_dra.func_801361F8,
#endif
            [0x801362A4] = SoTN_dra.nullsub_10,
        };
}
