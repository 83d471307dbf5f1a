/*
 * Describes one overlay to the dispatch runtime: a name, a start value, a base and a size, and a
 * table mapping uint keys to handlers that each take a CpuContext and an IMemory. Every key in the
 * table lies inside the span from Base up to Base plus Size.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W1_051DispatchTable : IOverlay
{
    public string Name => "w1_051";

    public int LbaStart => 27534;

    public uint Base => 0x8017D000;

    /// <summary>
    /// 12288 is 0x3000, so the span runs from 0x8017D000 up to, but not including, 0x80180000.
    /// </summary>
    public uint Size => 12288;

    /// <summary>
    /// The initializer runs once per instance, and the getter returns that same dictionary each
    /// time. The last twelve keys, from 0x8017F080 to 0x8017F0D8, are spaced exactly 8 apart, while
    /// the earlier keys are spaced unevenly.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017DED4u] = SoTN_w1_051.DestroyEntity_w1_051,
        [0x8017DF40u] = SoTN_w1_051.LoadWeaponPalette_w1_051,
        [0x8017DFD8u] = SoTN_w1_051.SetSpriteBank1_w1_051,
        [0x8017E000u] = SoTN_w1_051.SetSpriteBank2_w1_051,
        [0x8017E028u] = SoTN_w1_051.DecelerateX_w1_051,
        [0x8017E070u] = SoTN_w1_051.DecelerateY_w1_051,
        [0x8017E0B8u] = SoTN_w1_051.SetSpeedX_w1_051,
        [0x8017E0E0u] = SoTN_w1_051.SetWeaponProperties_w1_051,
        [0x8017E1DCu] = SoTN_w1_051.func_169000_8017B1DC_w1_051,
        [0x8017E51Cu] = SoTN_w1_051.EntityWeaponAttack_w1_051,
        [0x8017E7BCu] = SoTN_w1_051.func_ptr_80170004_w1_051,
        [0x8017EA64u] = SoTN_w1_051.func_ptr_80170008_w1_051,
        [0x8017F080u] = SoTN_w1_051.func_ptr_8017000C_w1_051,
        [0x8017F088u] = SoTN_w1_051.func_ptr_80170010_w1_051,
        [0x8017F090u] = SoTN_w1_051.func_ptr_80170014_w1_051,
        [0x8017F098u] = SoTN_w1_051.GetWeaponId_w1_051,
        [0x8017F0A0u] = SoTN_w1_051.EntityWeaponShieldSpell_w1_051,
        [0x8017F0A8u] = SoTN_w1_051.func_ptr_80170024_w1_051,
        [0x8017F0B0u] = SoTN_w1_051.func_ptr_80170028_w1_051,
        [0x8017F0B8u] = SoTN_w1_051.WeaponUnused2C_w1_051,
        [0x8017F0C0u] = SoTN_w1_051.WeaponUnused30_w1_051,
        [0x8017F0C8u] = SoTN_w1_051.WeaponUnused34_w1_051,
        [0x8017F0D0u] = SoTN_w1_051.WeaponUnused38_w1_051,
        [0x8017F0D8u] = SoTN_w1_051.WeaponUnused3C_w1_051,
    };
}
