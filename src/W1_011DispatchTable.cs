/*
 * Describes one memory overlay through IOverlay: a name, a start value, a base address and size,
 * and a table mapping absolute addresses to handlers that take the CPU context and memory, so a
 * caller holding an address can find and run the matching method.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

public sealed class W1_011DispatchTable : IOverlay
{
    public string Name => "w1_011";
    public int LbaStart => 26974;
    /// <summary>
    /// Base plus Size gives the end, 2149044224 + 12288 = 2149056512, and every key in Functions
    /// lies between these two.
    /// </summary>
    public uint Base => 2149044224u;
    public uint Size => 12288u;

    /// <summary>
    /// The 28 keys are absolute addresses, not offsets: 2149047516 − Base = 3292. Indexer-style
    /// initializers overwrite a repeated key instead of throwing, so a duplicate address would
    /// silently keep only its last handler.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [2149047516u] = SoTN_w1_011.DestroyEntity_w1_011,
        [2149047624u] = SoTN_w1_011.LoadWeaponPalette_w1_011,
        [2149047776u] = SoTN_w1_011.SetSpriteBank1_w1_011,
        [2149047816u] = SoTN_w1_011.SetSpriteBank2_w1_011,
        [2149047856u] = SoTN_w1_011.SetWeaponAnimation_w1_011,
        [2149047896u] = SoTN_w1_011.DecelerateX_w1_011,
        [2149047968u] = SoTN_w1_011.DecelerateY_w1_011,
        [2149048040u] = SoTN_w1_011.SetSpeedX_w1_011,
        [2149048080u] = SoTN_w1_011.DestroyEntityWeapon_w1_011,
        [2149048192u] = SoTN_w1_011.SetWeaponProperties_w1_011,
        [2149048444u] = SoTN_w1_011.EntityWeaponAttack_w1_011,
        [2149049484u] = SoTN_w1_011.func_ptr_80170004_w1_011,
        [2149049492u] = SoTN_w1_011.func_ptr_80170008_w1_011,
        [2149049500u] = SoTN_w1_011.func_ptr_8017000C_w1_011,
        [2149049508u] = SoTN_w1_011.func_ptr_80170010_w1_011,
        [2149049516u] = SoTN_w1_011.func_ptr_80170014_w1_011,
        [2149049524u] = SoTN_w1_011.GetWeaponId_w1_011,
        [2149049532u] = SoTN_w1_011.EntityWeaponShieldSpell_w1_011,
        [2149052596u] = SoTN_w1_011.func_ptr_80170024_w1_011,
        [2149054276u] = SoTN_w1_011.func_8017F744,
        [2149054292u] = SoTN_w1_011.func_8017F754,
        [2149054388u] = SoTN_w1_011.func_8017F7B4,
        [2149054432u] = SoTN_w1_011.func_ptr_80170028_w1_011,
        [2149054440u] = SoTN_w1_011.WeaponUnused2C_w1_011,
        [2149054448u] = SoTN_w1_011.WeaponUnused30_w1_011,
        [2149054456u] = SoTN_w1_011.WeaponUnused34_w1_011,
        [2149054464u] = SoTN_w1_011.WeaponUnused38_w1_011,
        [2149054472u] = SoTN_w1_011.WeaponUnused3C_w1_011,
    };
}
