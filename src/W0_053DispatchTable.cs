/*
 * Describes one overlay through IOverlay: its name, a start value, the address window it covers,
 * and a table that maps entry addresses in that window to C# handlers taking a CpuContext and
 * IMemory. Everything is fixed at construction, and the class holds no other state.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
// ReSharper disable InconsistentNaming
// ReSharper disable IdentifierTypo

namespace Recompiled;

public sealed class W0_053DispatchTable : IOverlay {
    public string Name => "w0_053";

    public int LbaStart => 26736;

    /// <summary>
    /// Base and Size together define the window 0x8017A000 up to, but not including, 0x8017D000.
    /// Every key in Functions falls inside it.
    /// </summary>
    public uint Base => 0x8017A000;

    public uint Size => 0x3000;

    /// <summary>
    /// Keys are absolute addresses, so a jump target can be looked up directly, and an address that
    /// is not listed finds no handler. The 26 entries use indexer syntax, so a repeated key would
    /// overwrite the earlier entry rather than throw.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>> {
        [0x8017B280] = SoTN_w0_053.DestroyEntity_w0_053,
        [0x8017B2EC] = SoTN_w0_053.LoadWeaponPalette_w0_053,
        [0x8017B384] = SoTN_w0_053.SetSpriteBank1_w0_053,
        [0x8017B3AC] = SoTN_w0_053.SetSpriteBank2_w0_053,
        [0x8017B3D4] = SoTN_w0_053.SetWeaponAnimation_w0_053,
        [0x8017B3FC] = SoTN_w0_053.DecelerateX_w0_053,
        [0x8017B444] = SoTN_w0_053.DecelerateY_w0_053,
        [0x8017B48C] = SoTN_w0_053.SetSpeedX_w0_053,
        [0x8017B4B4] = SoTN_w0_053.DestroyEntityWeapon_w0_053,
        [0x8017B524] = SoTN_w0_053.SetWeaponProperties_w0_053,
        [0x8017B620] = SoTN_w0_053.EntityWeaponAttack_w0_053,
        [0x8017B914] = SoTN_w0_053.func_ptr_80170004_w0_053,
        [0x8017BFCC] = SoTN_w0_053.func_ptr_80170008_w0_053,
        [0x8017C28C] = SoTN_w0_053.func_ptr_8017000C_w0_053,
        [0x8017C5D4] = SoTN_w0_053.func_8017C5D4_w0_053,
        [0x8017C83C] = SoTN_w0_053.func_ptr_80170010_w0_053,
        [0x8017C844] = SoTN_w0_053.func_ptr_80170014_w0_053,
        [0x8017C84C] = SoTN_w0_053.GetWeaponId_w0_053,
        [0x8017C854] = SoTN_w0_053.EntityWeaponShieldSpell_w0_053,
        [0x8017C85C] = SoTN_w0_053.func_ptr_80170024_w0_053,
        [0x8017C864] = SoTN_w0_053.func_ptr_80170028_w0_053,
        [0x8017C86C] = SoTN_w0_053.WeaponUnused2C_w0_053,
        [0x8017C874] = SoTN_w0_053.WeaponUnused30_w0_053,
        [0x8017C87C] = SoTN_w0_053.WeaponUnused34_w0_053,
        [0x8017C884] = SoTN_w0_053.WeaponUnused38_w0_053,
        [0x8017C88C] = SoTN_w0_053.WeaponUnused3C_w0_053,
    };
}
