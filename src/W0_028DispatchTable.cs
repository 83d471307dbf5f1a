/*
 * Describes one loadable overlay to the runtime: its name, starting LBA, the memory window it
 * occupies, and a table mapping absolute entry addresses to handlers that take the CPU context and
 * memory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W0_028DispatchTable : IOverlay
{
    public string Name => "w0_028";
    public int LbaStart => 0x6712;
    /// <summary>
    /// Base plus Size gives the window 0x8017A000 up to 0x8017D000 exclusive, and every key in
    /// Functions falls inside it.
    /// </summary>
    public uint Base => 0x8017A000u;
    public uint Size => 0x3000u;

    /// <summary>
    /// Keys are absolute addresses, not offsets from Base, so a lookup must use the full address.
    /// The indexer-style initializer would let a repeated key silently overwrite the earlier one
    /// instead of throwing, but every key here is distinct.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017ABF4u] = SoTN_w0_028.DestroyEntity_w0_028,
        [0x8017AC60u] = SoTN_w0_028.LoadWeaponPalette_w0_028,
        [0x8017ACF8u] = SoTN_w0_028.SetSpriteBank1_w0_028,
        [0x8017AD20u] = SoTN_w0_028.SetSpriteBank2_w0_028,
        [0x8017AD48u] = SoTN_w0_028.SetWeaponAnimation_w0_028,
        [0x8017AD70u] = SoTN_w0_028.DecelerateX_w0_028,
        [0x8017ADB8u] = SoTN_w0_028.DecelerateY_w0_028,
        [0x8017AE00u] = SoTN_w0_028.SetSpeedX_w0_028,
        [0x8017AE28u] = SoTN_w0_028.DestroyEntityWeapon_w0_028,
        [0x8017AE98u] = SoTN_w0_028.SetWeaponProperties_w0_028,
        [0x8017AF94u] = SoTN_w0_028.EntityWeaponAttack_w0_028,
        [0x8017B3A4u] = SoTN_w0_028.func_ptr_80170004_w0_028,
        [0x8017B3ACu] = SoTN_w0_028.func_ptr_80170008_w0_028,
        [0x8017B3B4u] = SoTN_w0_028.func_ptr_8017000C_w0_028,
        [0x8017B3BCu] = SoTN_w0_028.func_ptr_80170010_w0_028,
        [0x8017B3C4u] = SoTN_w0_028.func_ptr_80170014_w0_028,
        [0x8017B3CCu] = SoTN_w0_028.GetWeaponId_w0_028,
        [0x8017B3D4u] = SoTN_w0_028.func_C8000_8017B3D4_w0_028,
        [0x8017B4D8u] = SoTN_w0_028.EntityWeaponShieldSpell_w0_028,
        [0x8017C318u] = SoTN_w0_028.func_ptr_80170024_w0_028,
        [0x8017C5D4u] = SoTN_w0_028.func_8017C5D4_w0_028,
        [0x8017C924u] = SoTN_w0_028.func_ptr_80170028_w0_028,
        [0x8017C92Cu] = SoTN_w0_028.WeaponUnused2C_w0_028,
        [0x8017C934u] = SoTN_w0_028.WeaponUnused30_w0_028,
        [0x8017C93Cu] = SoTN_w0_028.WeaponUnused34_w0_028,
        [0x8017C944u] = SoTN_w0_028.WeaponUnused38_w0_028,
        [0x8017C94Cu] = SoTN_w0_028.WeaponUnused3C_w0_028,
    };
}
