/*
 * Describes one loadable code region: a name, a starting LbaStart value, a base address, a byte
 * size, and a table mapping addresses to handlers that each take a CpuContext and an IMemory. A
 * caller holding this IOverlay can resolve an address through Functions to the matching handler.
 * The table is built once per instance and exposed read-only.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W0_048DispatchTable : IOverlay
{
    public string Name => "w0_048";
    public int LbaStart => 26666;
    public uint Base => 0x8017A000u;
    /// <summary>
    /// Base plus Size puts the end at 0x8017D000, and every key in Functions, from 0x8017B050 up to
    /// 0x8017C3AC, falls inside that range.
    /// </summary>
    public uint Size => 0x3000u;

    /// <summary>
    /// Keys are exact entry addresses, so an address between two entries matches nothing; many
    /// entries sit only 8 bytes apart, such as 0x8017C354 and 0x8017C35C.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017B050u] = global::SoTN_w0_048.DestroyEntity_w0_048,
        [0x8017B0BCu] = global::SoTN_w0_048.LoadWeaponPalette_w0_048,
        [0x8017B154u] = global::SoTN_w0_048.SetSpriteBank1_w0_048,
        [0x8017B17Cu] = global::SoTN_w0_048.SetSpriteBank2_w0_048,
        [0x8017B1A4u] = global::SoTN_w0_048.SetWeaponAnimation_w0_048,
        [0x8017B1CCu] = global::SoTN_w0_048.DecelerateX_w0_048,
        [0x8017B214u] = global::SoTN_w0_048.DecelerateY_w0_048,
        [0x8017B25Cu] = global::SoTN_w0_048.SetSpeedX_w0_048,
        [0x8017B284u] = global::SoTN_w0_048.DestroyEntityWeapon_w0_048,
        [0x8017B2F4u] = global::SoTN_w0_048.SetWeaponProperties_w0_048,
        [0x8017B3F0u] = global::SoTN_w0_048.EntityWeaponAttack_w0_048,
        [0x8017B810u] = global::SoTN_w0_048.func_154000_8017B810_w0_048,
        [0x8017B980u] = global::SoTN_w0_048.func_ptr_80170004_w0_048,
        [0x8017BF4Cu] = global::SoTN_w0_048.func_ptr_80170008_w0_048,
        [0x8017C354u] = global::SoTN_w0_048.func_ptr_8017000C_w0_048,
        [0x8017C35Cu] = global::SoTN_w0_048.func_ptr_80170010_w0_048,
        [0x8017C364u] = global::SoTN_w0_048.func_ptr_80170014_w0_048,
        [0x8017C36Cu] = global::SoTN_w0_048.GetWeaponId_w0_048,
        [0x8017C374u] = global::SoTN_w0_048.EntityWeaponShieldSpell_w0_048,
        [0x8017C37Cu] = global::SoTN_w0_048.func_ptr_80170024_w0_048,
        [0x8017C384u] = global::SoTN_w0_048.func_ptr_80170028_w0_048,
        [0x8017C38Cu] = global::SoTN_w0_048.WeaponUnused2C_w0_048,
        [0x8017C394u] = global::SoTN_w0_048.WeaponUnused30_w0_048,
        [0x8017C39Cu] = global::SoTN_w0_048.WeaponUnused34_w0_048,
        [0x8017C3A4u] = global::SoTN_w0_048.WeaponUnused38_w0_048,
        [0x8017C3ACu] = global::SoTN_w0_048.WeaponUnused3C_w0_048,
    };
}
