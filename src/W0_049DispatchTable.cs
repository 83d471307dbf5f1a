using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Describes one overlay as fixed values plus a table mapping addresses to handlers, and nothing in
/// it changes after construction.
/// </summary>
public sealed class W0_049DispatchTable : IOverlay
{
    /// <summary>
    /// This and the next three properties return constants, so every read gives the same value.
    /// </summary>
    public string Name => "w0_049";
    public int LbaStart => 26680;
    /// <summary>
    /// Base plus Size is 0x8017D000, so the overlay spans 0x8017A000 up to but not including that
    /// address.
    /// </summary>
    public uint Base => 0x8017A000u;
    public uint Size => 0x00003000u;

    /// <summary>
    /// Keys are written in decimal: for example, 2149036364 is 0x8017B14C, which is 0x114C past
    /// Base, and all 27 keys fall inside the Base and Size range. With indexer-style
    /// initialization, a repeated key would silently replace the earlier handler instead of
    /// throwing. The last nine entries sit 8 apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [2149036364u] = SoTN_w0_049.DestroyEntity_w0_049,
        [2149036472u] = SoTN_w0_049.LoadWeaponPalette_w0_049,
        [2149036624u] = SoTN_w0_049.SetSpriteBank1_w0_049,
        [2149036664u] = SoTN_w0_049.SetSpriteBank2_w0_049,
        [2149036704u] = SoTN_w0_049.SetWeaponAnimation_w0_049,
        [2149036744u] = SoTN_w0_049.DecelerateX_w0_049,
        [2149036816u] = SoTN_w0_049.DecelerateY_w0_049,
        [2149036888u] = SoTN_w0_049.SetSpeedX_w0_049,
        [2149036928u] = SoTN_w0_049.DestroyEntityWeapon_w0_049,
        [2149037040u] = SoTN_w0_049.SetWeaponProperties_w0_049,
        [2149037292u] = SoTN_w0_049.EntityWeaponAttack_w0_049,
        [2149038220u] = SoTN_w0_049.func_15B000_8017B88C_w0_049,
        [2149038664u] = SoTN_w0_049.func_ptr_80170004_w0_049,
        [2149039404u] = SoTN_w0_049.func_ptr_80170008_w0_049,
        [2149040460u] = SoTN_w0_049.func_ptr_8017000C_w0_049,
        [2149041240u] = SoTN_w0_049.func_ptr_80170010_w0_049,
        [2149041620u] = SoTN_w0_049.func_8017C5D4_w0_049,
        [2149041952u] = SoTN_w0_049.func_ptr_80170014_w0_049,
        [2149042308u] = SoTN_w0_049.GetWeaponId_w0_049,
        [2149042316u] = SoTN_w0_049.EntityWeaponShieldSpell_w0_049,
        [2149042324u] = SoTN_w0_049.func_ptr_80170024_w0_049,
        [2149042332u] = SoTN_w0_049.func_ptr_80170028_w0_049,
        [2149042340u] = SoTN_w0_049.WeaponUnused2C_w0_049,
        [2149042348u] = SoTN_w0_049.WeaponUnused30_w0_049,
        [2149042356u] = SoTN_w0_049.WeaponUnused34_w0_049,
        [2149042364u] = SoTN_w0_049.WeaponUnused38_w0_049,
        [2149042372u] = SoTN_w0_049.WeaponUnused3C_w0_049,
    };
}
