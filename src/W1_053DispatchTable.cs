/*
 * Describes one loadable overlay, w1_053, by its base address, size and a table from entry
 * addresses to C# handlers that take a CpuContext and IMemory. A caller holding this IOverlay can
 * look up a handler by address and invoke it. The table is built once per instance and only read
 * afterward.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_053DispatchTable : IOverlay
{
    public string Name { get; } = "w1_053";
    public int LbaStart { get; } = 27562;
    public uint Base { get; } = 0x8017D000u;
    /// <summary>
    /// 12288 bytes is 0x3000, so the overlay spans 0x8017D000 through 0x8017FFFF, and every key in
    /// Functions falls inside that range.
    /// </summary>
    public uint Size { get; } = 12288u;

    /// <summary>
    /// Keys are exact entry addresses, so looking up an address that is not the start of an entry
    /// finds no handler. The last ten entries sit 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017E280u] = SoTN_w1_053.DestroyEntity_w1_053,
        [0x8017E2ECu] = SoTN_w1_053.LoadWeaponPalette_w1_053,
        [0x8017E384u] = SoTN_w1_053.SetSpriteBank1_w1_053,
        [0x8017E3ACu] = SoTN_w1_053.SetSpriteBank2_w1_053,
        [0x8017E3D4u] = SoTN_w1_053.SetWeaponAnimation_w1_053,
        [0x8017E3FCu] = SoTN_w1_053.DecelerateX_w1_053,
        [0x8017E444u] = SoTN_w1_053.DecelerateY_w1_053,
        [0x8017E48Cu] = SoTN_w1_053.SetSpeedX_w1_053,
        [0x8017E4B4u] = SoTN_w1_053.DestroyEntityWeapon_w1_053,
        [0x8017E524u] = SoTN_w1_053.SetWeaponProperties_w1_053,
        [0x8017E620u] = SoTN_w1_053.EntityWeaponAttack_w1_053,
        [0x8017E914u] = SoTN_w1_053.func_ptr_80170004_w1_053,
        [0x8017EFCCu] = SoTN_w1_053.func_ptr_80170008_w1_053,
        [0x8017F28Cu] = SoTN_w1_053.func_ptr_8017000C_w1_053,
        [0x8017F83Cu] = SoTN_w1_053.func_ptr_80170010_w1_053,
        [0x8017F844u] = SoTN_w1_053.func_ptr_80170014_w1_053,
        [0x8017F84Cu] = SoTN_w1_053.GetWeaponId_w1_053,
        [0x8017F854u] = SoTN_w1_053.EntityWeaponShieldSpell_w1_053,
        [0x8017F85Cu] = SoTN_w1_053.func_ptr_80170024_w1_053,
        [0x8017F864u] = SoTN_w1_053.func_ptr_80170028_w1_053,
        [0x8017F86Cu] = SoTN_w1_053.WeaponUnused2C_w1_053,
        [0x8017F874u] = SoTN_w1_053.WeaponUnused30_w1_053,
        [0x8017F87Cu] = SoTN_w1_053.WeaponUnused34_w1_053,
        [0x8017F884u] = SoTN_w1_053.WeaponUnused38_w1_053,
        [0x8017F88Cu] = SoTN_w1_053.WeaponUnused3C_w1_053,
    };
}
