/*
 * Maps entry addresses inside one loadable memory region to the managed methods that run the code
 * found there, so a caller holding this IOverlay can look up an address and call the handler with
 * the CPU context and memory. Besides the handler table, the class exposes only fixed values for
 * the region's name, start, base and size.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace Recompiled;

public sealed class W0_023DispatchTable : IOverlay
{
    public string Name => "w0_023";
    public int LbaStart => 26316;
    /// <summary>
    /// With Size this spans 2149031936 up to 2149044224 exclusive, and every key in Functions falls
    /// inside that range, the lowest at 2149035392.
    /// </summary>
    public uint Base => 2149031936u;
    public uint Size => 12288u;

    /// <summary>
    /// The 26 keys are exact absolute addresses, not offsets from Base, so only a listed address
    /// finds a handler.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [2149035392] = SoTN_w0_023.DestroyEntity_w0_023,
        [2149035500] = SoTN_w0_023.LoadWeaponPalette_w0_023,
        [2149035652] = SoTN_w0_023.SetSpriteBank1_w0_023,
        [2149035692] = SoTN_w0_023.SetSpriteBank2_w0_023,
        [2149035732] = SoTN_w0_023.SetWeaponAnimation_w0_023,
        [2149035772] = SoTN_w0_023.DecelerateX_w0_023,
        [2149035844] = SoTN_w0_023.DecelerateY_w0_023,
        [2149035916] = SoTN_w0_023.SetSpeedX_w0_023,
        [2149035956] = SoTN_w0_023.DestroyEntityWeapon_w0_023,
        [2149036068] = SoTN_w0_023.SetWeaponProperties_w0_023,
        [2149036320] = SoTN_w0_023.EntityWeaponAttack_w0_023,
        [2149037488] = SoTN_w0_023.func_ptr_80170004_w0_023,
        [2149037496] = SoTN_w0_023.func_ptr_80170008_w0_023,
        [2149037504] = SoTN_w0_023.func_ptr_8017000C_w0_023,
        [2149037512] = SoTN_w0_023.func_ptr_80170010_w0_023,
        [2149037520] = SoTN_w0_023.func_ptr_80170014_w0_023,
        [2149037528] = SoTN_w0_023.GetWeaponId_w0_023,
        [2149037536] = SoTN_w0_023.EntityWeaponShieldSpell_w0_023,
        [2149040756] = SoTN_w0_023.func_ptr_80170024_w0_023,
        [2149041620] = SoTN_w0_023.func_8017C5D4_w0_023,
        [2149042000] = SoTN_w0_023.func_ptr_80170028_w0_023,
        [2149042516] = SoTN_w0_023.WeaponUnused2C_w0_023,
        [2149042524] = SoTN_w0_023.WeaponUnused30_w0_023,
        [2149042532] = SoTN_w0_023.WeaponUnused34_w0_023,
        [2149042540] = SoTN_w0_023.WeaponUnused38_w0_023,
        [2149042548] = SoTN_w0_023.WeaponUnused3C_w0_023,
    };
}
