/*
 * Provides a fixed description of one overlay: its name, a start value, a base address with a
 * size, and a table that maps addresses to handlers taking a CpuContext and IMemory. The table is
 * built once per instance and exposed only as a read-only dictionary, so callers can look up the
 * handler for an address but not change the mapping.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public sealed class W1_005DispatchTable : IOverlay
{
    public string Name => "w1_005";
    public int LbaStart => 26890;
    /// <summary>
    /// Together with Size, the covered range runs from 0x8017D000 up to, but not including,
    /// 0x80180000, and every key in Functions falls inside it.
    /// </summary>
    public uint Base => 0x8017D000u;
    public uint Size => 0x00003000u;
    /// <summary>
    /// Indexer-style initializers overwrite a repeated key instead of throwing, so a duplicated
    /// address would keep only its last handler.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017e31cu] = SoTN_w1_005.DestroyEntity_w1_005,
            [0x8017e388u] = SoTN_w1_005.LoadWeaponPalette_w1_005,
            [0x8017e420u] = SoTN_w1_005.SetSpriteBank1_w1_005,
            [0x8017e448u] = SoTN_w1_005.SetSpriteBank2_w1_005,
            [0x8017e470u] = SoTN_w1_005.SetWeaponAnimation_w1_005,
            [0x8017e498u] = SoTN_w1_005.DecelerateX_w1_005,
            [0x8017e4e0u] = SoTN_w1_005.DecelerateY_w1_005,
            [0x8017e528u] = SoTN_w1_005.SetSpeedX_w1_005,
            [0x8017e550u] = SoTN_w1_005.DestroyEntityWeapon_w1_005,
            [0x8017e5c0u] = SoTN_w1_005.SetWeaponProperties_w1_005,
            [0x8017e6bcu] = SoTN_w1_005.EntityWeaponAttack_w1_005,
            [0x8017e928u] = SoTN_w1_005.func_ptr_80170004_w1_005,
            [0x8017e930u] = SoTN_w1_005.func_ptr_80170008_w1_005,
            [0x8017e938u] = SoTN_w1_005.func_ptr_8017000C_w1_005,
            [0x8017e940u] = SoTN_w1_005.func_ptr_80170010_w1_005,
            [0x8017e948u] = SoTN_w1_005.func_ptr_80170014_w1_005,
            [0x8017e950u] = SoTN_w1_005.GetWeaponId_w1_005,
            [0x8017e958u] = SoTN_w1_005.EntityWeaponShieldSpell_w1_005,
            [0x8017e960u] = SoTN_w1_005.func_ptr_80170024_w1_005,
            [0x8017e968u] = SoTN_w1_005.func_ptr_80170028_w1_005,
            [0x8017e970u] = SoTN_w1_005.WeaponUnused2C_w1_005,
            [0x8017e978u] = SoTN_w1_005.WeaponUnused30_w1_005,
            [0x8017e980u] = SoTN_w1_005.WeaponUnused34_w1_005,
            [0x8017e988u] = SoTN_w1_005.WeaponUnused38_w1_005,
            [0x8017e990u] = SoTN_w1_005.WeaponUnused3C_w1_005
        };
}
