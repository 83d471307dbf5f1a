/*
 * Describes one overlay as fixed data: its name, starting block, load address and size. It also
 * holds a table that maps code addresses to C# handlers, each taking a CpuContext and an IMemory.
 * Callers reach the handlers only through address lookups in that table.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {

/// <summary>
/// Holds no mutable state; each member returns a constant or the table built once per instance.
/// </summary>
public sealed class W1_036DispatchTable : IOverlay
{
    public string Name      => "w1_036";
    public int    LbaStart  => 27324;
    /// <summary>
    /// Base plus Size covers 0x8017D000 up to, but not including, 0x80180000; every key in
    /// Functions, from 0x8017D55C to 0x8017DB80, falls inside that range.
    /// </summary>
    public uint   Base      => 0x8017D000u;
    public uint   Size      => 0x3000u;

    /// <summary>
    /// Keys are exact entry addresses, so a lookup matches only the first address of a listed
    /// handler; from 0x8017DB18 onward the entries are spaced 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017D55Cu] = SoTN_w1_036.DestroyEntity_w1_036,
        [0x8017D5C8u] = SoTN_w1_036.LoadWeaponPalette_w1_036,
        [0x8017D5D4u] = SoTN_w1_036.func_8017D5D4_w1_036,
        [0x8017D660u] = SoTN_w1_036.SetSpriteBank1_w1_036,
        [0x8017D688u] = SoTN_w1_036.SetSpriteBank2_w1_036,
        [0x8017D6B0u] = SoTN_w1_036.SetWeaponAnimation_w1_036,
        [0x8017D6D8u] = SoTN_w1_036.DecelerateX_w1_036,
        [0x8017D720u] = SoTN_w1_036.DecelerateY_w1_036,
        [0x8017D768u] = SoTN_w1_036.SetSpeedX_w1_036,
        [0x8017D790u] = SoTN_w1_036.DestroyEntityWeapon_w1_036,
        [0x8017D800u] = SoTN_w1_036.SetWeaponProperties_w1_036,
        [0x8017D8FCu] = SoTN_w1_036.EntityWeaponAttack_w1_036,
        [0x8017DB18u] = SoTN_w1_036.func_ptr_80170004_w1_036,
        [0x8017DB20u] = SoTN_w1_036.func_ptr_80170008_w1_036,
        [0x8017DB28u] = SoTN_w1_036.func_ptr_8017000C_w1_036,
        [0x8017DB30u] = SoTN_w1_036.func_ptr_80170010_w1_036,
        [0x8017DB38u] = SoTN_w1_036.func_ptr_80170014_w1_036,
        [0x8017DB40u] = SoTN_w1_036.GetWeaponId_w1_036,
        [0x8017DB48u] = SoTN_w1_036.EntityWeaponShieldSpell_w1_036,
        [0x8017DB50u] = SoTN_w1_036.func_ptr_80170024_w1_036,
        [0x8017DB58u] = SoTN_w1_036.func_ptr_80170028_w1_036,
        [0x8017DB60u] = SoTN_w1_036.WeaponUnused2C_w1_036,
        [0x8017DB68u] = SoTN_w1_036.WeaponUnused30_w1_036,
        [0x8017DB70u] = SoTN_w1_036.WeaponUnused34_w1_036,
        [0x8017DB78u] = SoTN_w1_036.WeaponUnused38_w1_036,
        [0x8017DB80u] = SoTN_w1_036.WeaponUnused3C_w1_036,
    };
}
}
