/*
 * Describes one loadable overlay, w1_055, through the IOverlay interface: a constant name, a
 * LbaStart value, a memory window given by Base and Size, and a lookup from addresses in that
 * window to C# routines that each take a CpuContext and IMemory. The dictionary is built once per
 * instance and exposed read-only.
 */
using System;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Collections.Generic;

namespace Recompiled;

public sealed class W1_055DispatchTable : IOverlay
{
    public string Name => "w1_055";
    public int LbaStart => 27590;
    /// <summary>
    /// The window spans Size bytes from this address, and every key in Functions falls inside it:
    /// the first key is 4512 bytes past Base and the last is 7204.
    /// </summary>
    public uint Base => 2149044224u;
    public uint Size => 12288u;
    /// <summary>
    /// From key 2149051332 onward, consecutive entries sit exactly 8 bytes apart, while earlier
    /// entries have wider, uneven gaps.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [2149048736u] = SoTN_w1_055.DestroyEntity_w1_055,
        [2149048844u] = SoTN_w1_055.LoadWeaponPalette_w1_055,
        [2149048996u] = SoTN_w1_055.SetSpriteBank1_w1_055,
        [2149049036u] = SoTN_w1_055.SetSpriteBank2_w1_055,
        [2149049076u] = SoTN_w1_055.SetWeaponAnimation_w1_055,
        [2149049116u] = SoTN_w1_055.DecelerateX_w1_055,
        [2149049188u] = SoTN_w1_055.DecelerateY_w1_055,
        [2149049260u] = SoTN_w1_055.SetSpeedX_w1_055,
        [2149049300u] = SoTN_w1_055.DestroyEntityWeapon_w1_055,
        [2149049412u] = SoTN_w1_055.SetWeaponProperties_w1_055,
        [2149049664u] = SoTN_w1_055.EntityWeaponAttack_w1_055,
        [2149050288u] = SoTN_w1_055.func_ptr_80170004_w1_055,
        [2149051332u] = SoTN_w1_055.func_ptr_80170008_w1_055,
        [2149051340u] = SoTN_w1_055.func_ptr_8017000C_w1_055,
        [2149051348u] = SoTN_w1_055.func_ptr_80170010_w1_055,
        [2149051356u] = SoTN_w1_055.func_ptr_80170014_w1_055,
        [2149051364u] = SoTN_w1_055.GetWeaponId_w1_055,
        [2149051372u] = SoTN_w1_055.EntityWeaponShieldSpell_w1_055,
        [2149051380u] = SoTN_w1_055.func_ptr_80170024_w1_055,
        [2149051388u] = SoTN_w1_055.func_ptr_80170028_w1_055,
        [2149051396u] = SoTN_w1_055.WeaponUnused2C_w1_055,
        [2149051404u] = SoTN_w1_055.WeaponUnused30_w1_055,
        [2149051412u] = SoTN_w1_055.WeaponUnused34_w1_055,
        [2149051420u] = SoTN_w1_055.WeaponUnused38_w1_055,
        [2149051428u] = SoTN_w1_055.WeaponUnused3C_w1_055,
    };
}
