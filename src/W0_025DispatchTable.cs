using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

/// <summary>
/// Implements IOverlay as fixed data: a name, a starting block number, an address window, and a
/// table mapping entry addresses in that window to handler methods; no state here changes.
/// </summary>
public sealed class W0_025DispatchTable : IOverlay
{
    public string Name => "w0_025";
    /// <summary>
    /// A constant; nothing in this class derives it from Base or Size.
    /// </summary>
    public int LbaStart => 26344;
    public uint Base => 0x8017A000u;
    /// <summary>
    /// The window runs from 0x8017A000 up to but not including 0x8017D000 (0x8017A000 + 0x3000);
    /// every key in Functions lies inside it, the highest being 0x8017C910.
    /// </summary>
    public uint Size => 0x3000u;

    /// <summary>
    /// Keys are exact entry addresses, not ranges, and each handler receives the CPU context and
    /// memory interface. The indexer-style initializer overwrites instead of throwing on a repeated
    /// key, so a duplicate address would keep only its last handler.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } =
        new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
        {
            [0x8017AB74u] = SoTN_w0_025.DestroyEntity_w0_025,
            [0x8017ABE0u] = SoTN_w0_025.LoadWeaponPalette_w0_025,
            [0x8017AC78u] = SoTN_w0_025.SetSpriteBank1_w0_025,
            [0x8017ACA0u] = SoTN_w0_025.SetSpriteBank2_w0_025,
            [0x8017ACC8u] = SoTN_w0_025.SetWeaponAnimation_w0_025,
            [0x8017ACF0u] = SoTN_w0_025.DecelerateX_w0_025,
            [0x8017AD38u] = SoTN_w0_025.DecelerateY_w0_025,
            [0x8017AD80u] = SoTN_w0_025.SetSpeedX_w0_025,
            [0x8017ADA8u] = SoTN_w0_025.DestroyEntityWeapon_w0_025,
            [0x8017AE18u] = SoTN_w0_025.SetWeaponProperties_w0_025,
            [0x8017AF14u] = SoTN_w0_025.func_B3000_8017AF14_w0_025,
            [0x8017AF7Cu] = SoTN_w0_025.EntityWeaponAttack_w0_025,
            [0x8017B390u] = SoTN_w0_025.func_ptr_80170004_w0_025,
            [0x8017B398u] = SoTN_w0_025.func_ptr_80170008_w0_025,
            [0x8017B3A0u] = SoTN_w0_025.func_ptr_8017000C_w0_025,
            [0x8017B3A8u] = SoTN_w0_025.func_ptr_80170010_w0_025,
            [0x8017B3B0u] = SoTN_w0_025.func_ptr_80170014_w0_025,
            [0x8017B3B8u] = SoTN_w0_025.GetWeaponId_w0_025,
            [0x8017B3C0u] = SoTN_w0_025.EntityWeaponShieldSpell_w0_025,
            [0x8017C20Cu] = SoTN_w0_025.func_ptr_80170024_w0_025,
            [0x8017C5D4u] = SoTN_w0_025.func_8017C5D4_w0_025,
            [0x8017C8E8u] = SoTN_w0_025.func_ptr_80170028_w0_025,
            [0x8017C8F0u] = SoTN_w0_025.WeaponUnused2C_w0_025,
            [0x8017C8F8u] = SoTN_w0_025.WeaponUnused30_w0_025,
            [0x8017C900u] = SoTN_w0_025.WeaponUnused34_w0_025,
            [0x8017C908u] = SoTN_w0_025.WeaponUnused38_w0_025,
            [0x8017C910u] = SoTN_w0_025.WeaponUnused3C_w0_025,
        };
}
