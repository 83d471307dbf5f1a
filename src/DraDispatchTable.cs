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
            [0x800E346C] = SoTN_dra.SetGPUBuffRGBZero,
            [0x800E4124] = SoTN_dra.SetGameState_dra,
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
            [0x800F483C] = SoTN_dra.CheckIfAllButtonsAreAssigned,
            [0x800F4944] = SoTN_dra.IsAlucart,
            [0x800F4994] = SoTN_dra.func_800F4994,
            [0x800F4D38] = SoTN_dra.CalcAttack,
            [0x800F4F48] = SoTN_dra.func_800F4F48,
            [0x800F54CC] = SoTN_dra.IsOutsideDrawArea,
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
            [0x80105078] = SoTN_dra.func_80105078,
            [0x80105408] = SoTN_dra.func_80105408,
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
            [0x8010E470] = SoTN_dra.func_8010E470_dra,
            [0x8010E570] = SoTN_dra.func_8010E570_dra,
            [0x8010E7AC] = SoTN_dra.func_8010E7AC,
            [0x8010E940] = SoTN_dra.func_8010E940,
            [0x8010EADC] = SoTN_dra.CheckSubwpnChainLimit,
            [0x8010EC8C] = SoTN_dra.CheckChainLimit,
            [0x80115C50] = SoTN_dra.func_80115C50,
            [0x80121F14] = SoTN_dra.func_80121F14_dra,
            [0x80121F58] = SoTN_dra.func_80121F58_dra,
            [0x80125A30] = SoTN_dra.CheckHolyWaterCollision,
            [0x80125B6C] = SoTN_dra.func_80125B6C,
            [0x80128BBC] = SoTN_dra.PrimDecreaseBrightness_dra,
            [0x8012F178] = SoTN_dra.func_8012F178,
            [0x8012F83C] = SoTN_dra.func_8012F83C,
        };
}
