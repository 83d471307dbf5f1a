/*
 * Describes one overlay, "w0_007", through the IOverlay members: a name, a start value, a base
 * address and a size, plus a table that maps absolute addresses to handler delegates taking a
 * CpuContext and an IMemory. A caller that reaches an address inside this overlay can find the
 * matching handler in Functions and invoke it.
 */
namespace Recompiled;

using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public sealed class W0_007DispatchTable : IOverlay
{
    public string Name => "w0_007";
    public int LbaStart => 26092;
    /// <summary>
    /// Base and Size give the covered span: 0x8017A000 plus 12288 (0x3000) ends just before
    /// 0x8017D000, and every key in Functions, from 0x8017ACA0 to 0x8017B910, falls inside it.
    /// </summary>
    public uint Base => 0x8017A000u;
    public uint Size => 12288u;

    /// <summary>
    /// Keys are absolute addresses, not offsets from Base. The index-initializer form assigns
    /// through the indexer, so a repeated key would replace the earlier entry instead of throwing.
    /// Looking up an unlisted address with the indexer throws KeyNotFoundException, so TryGetValue
    /// suits lookups that may miss.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017ACA0u] = SoTN_w0_007.DestroyEntity_w0_007,
        [0x8017AD0Cu] = SoTN_w0_007.LoadWeaponPalette_w0_007,
        [0x8017ADA4u] = SoTN_w0_007.SetSpriteBank1_w0_007,
        [0x8017ADCCu] = SoTN_w0_007.SetSpriteBank2_w0_007,
        [0x8017ADF4u] = SoTN_w0_007.SetWeaponAnimation_w0_007,
        [0x8017AE1Cu] = SoTN_w0_007.DecelerateX_w0_007,
        [0x8017AE64u] = SoTN_w0_007.DecelerateY_w0_007,
        [0x8017AEACu] = SoTN_w0_007.SetSpeedX_w0_007,
        [0x8017AED4u] = SoTN_w0_007.DestroyEntityWeapon_w0_007,
        [0x8017AF44u] = SoTN_w0_007.SetWeaponProperties_w0_007,
        [0x8017B040u] = SoTN_w0_007.EntityWeaponAttack_w0_007,
        [0x8017B2B8u] = SoTN_w0_007.func_ptr_80170004_w0_007,
        [0x8017B604u] = SoTN_w0_007.func_35000_8017B604_w0_007,
        [0x8017B6FCu] = SoTN_w0_007.func_ptr_80170008_w0_007,
        [0x8017B8B8u] = SoTN_w0_007.func_ptr_8017000C_w0_007,
        [0x8017B8C0u] = SoTN_w0_007.func_ptr_80170010_w0_007,
        [0x8017B8C8u] = SoTN_w0_007.func_ptr_80170014_w0_007,
        [0x8017B8D0u] = SoTN_w0_007.GetWeaponId_w0_007,
        [0x8017B8D8u] = SoTN_w0_007.EntityWeaponShieldSpell_w0_007,
        [0x8017B8E0u] = SoTN_w0_007.func_ptr_80170024_w0_007,
        [0x8017B8E8u] = SoTN_w0_007.func_ptr_80170028_w0_007,
        [0x8017B8F0u] = SoTN_w0_007.WeaponUnused2C_w0_007,
        [0x8017B8F8u] = SoTN_w0_007.WeaponUnused30_w0_007,
        [0x8017B900u] = SoTN_w0_007.WeaponUnused34_w0_007,
        [0x8017B908u] = SoTN_w0_007.WeaponUnused38_w0_007,
        [0x8017B910u] = SoTN_w0_007.WeaponUnused3C_w0_007,
    };
}
