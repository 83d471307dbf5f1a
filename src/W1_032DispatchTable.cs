/*
 * Describes one overlay, w1_032, to the dispatch runtime: its name, an LbaStart value, the address
 * span it occupies and a table from entry addresses to handler methods on SoTN_w1_032. Each
 * handler takes the shared CpuContext and IMemory, so a caller that finds an address here can run
 * the matching code directly.
 */
namespace Recompiled;

using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

/// <summary>
/// Holds no mutable state: each property returns a constant, or the one table built when the
/// instance is constructed.
/// </summary>
public sealed class W1_032DispatchTable : IOverlay
{
    public string Name => "w1_032";
    public int LbaStart => 27268;
    /// <summary>
    /// Base plus Size gives 0x8017D000 + 0x3000 = 0x80180000, and every key in Functions lies
    /// between these two values.
    /// </summary>
    public uint Base => 0x8017_D000u;
    public uint Size => 0x0000_3000u;
    /// <summary>
    /// Built with indexer assignments, so a repeated key would silently replace the earlier entry
    /// rather than throw. Keys from 0x8017DFB0 onward sit 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017D924u] = SoTN_w1_032.DestroyEntity_w1_032,
            [0x8017D990u] = SoTN_w1_032.LoadWeaponPalette_w1_032,
            [0x8017DA28u] = SoTN_w1_032.SetSpriteBank1_w1_032,
            [0x8017DA50u] = SoTN_w1_032.SetSpriteBank2_w1_032,
            [0x8017DA78u] = SoTN_w1_032.SetWeaponAnimation_w1_032,
            [0x8017DAA0u] = SoTN_w1_032.DecelerateX_w1_032,
            [0x8017DAE8u] = SoTN_w1_032.DecelerateY_w1_032,
            [0x8017DB30u] = SoTN_w1_032.SetSpeedX_w1_032,
            [0x8017DB58u] = SoTN_w1_032.DestroyEntityWeapon_w1_032,
            [0x8017DBC8u] = SoTN_w1_032.SetWeaponProperties_w1_032,
            [0x8017DCC4u] = SoTN_w1_032.EntityWeaponAttack_w1_032,
            [0x8017DFB0u] = SoTN_w1_032.func_ptr_80170004_w1_032,
            [0x8017DFB8u] = SoTN_w1_032.func_ptr_80170008_w1_032,
            [0x8017DFC0u] = SoTN_w1_032.func_ptr_8017000C_w1_032,
            [0x8017DFC8u] = SoTN_w1_032.func_ptr_80170010_w1_032,
            [0x8017DFD0u] = SoTN_w1_032.func_ptr_80170014_w1_032,
            [0x8017DFD8u] = SoTN_w1_032.GetWeaponId_w1_032,
            [0x8017DFE0u] = SoTN_w1_032.EntityWeaponShieldSpell_w1_032,
            [0x8017DFE8u] = SoTN_w1_032.func_ptr_80170024_w1_032,
            [0x8017DFF0u] = SoTN_w1_032.func_ptr_80170028_w1_032,
            [0x8017DFF8u] = SoTN_w1_032.WeaponUnused2C_w1_032,
            [0x8017E000u] = SoTN_w1_032.WeaponUnused30_w1_032,
            [0x8017E008u] = SoTN_w1_032.WeaponUnused34_w1_032,
            [0x8017E010u] = SoTN_w1_032.WeaponUnused38_w1_032,
            [0x8017E018u] = SoTN_w1_032.WeaponUnused3C_w1_032,
        };
}
