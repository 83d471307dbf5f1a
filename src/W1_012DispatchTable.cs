/*
 * Describes one loadable overlay to the runtime: its name, a start block value, the address window
 * it occupies, and a table mapping entry addresses in that window to the C# methods registered for
 * them. Each handler receives the CPU context and the memory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Numerics;

namespace Recompiled;

public sealed class W1_012DispatchTable : IOverlay
{
    public string Name => "w1_012";

    public int LbaStart => 26988;

    /// <summary>
    /// With Size, this places the overlay from 0x8017D000 up to but not including 0x80180000, and
    /// every key in Functions falls inside that span.
    /// </summary>
    public uint Base => 0x8017D000;

    public uint Size => 0x3000;

    /// <summary>
    /// Keys are exact entry addresses, so only a listed address is found. From 0x8017EAC8 onward
    /// the entries sit 8 bytes apart, so each of those routines spans at most 8 bytes.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017DACC] = SoTN_w1_012.DestroyEntity_w1_012,
        [0x8017DB38] = SoTN_w1_012.LoadWeaponPalette_w1_012,
        [0x8017DBD0] = SoTN_w1_012.SetSpriteBank1_w1_012,
        [0x8017DBF8] = SoTN_w1_012.SetSpriteBank2_w1_012,
        [0x8017DC20] = SoTN_w1_012.SetWeaponAnimation_w1_012,
        [0x8017DC48] = SoTN_w1_012.DecelerateX_w1_012,
        [0x8017DC90] = SoTN_w1_012.DecelerateY_w1_012,
        [0x8017DCD8] = SoTN_w1_012.SetSpeedX_w1_012,
        [0x8017DD00] = SoTN_w1_012.DestroyEntityWeapon_w1_012,
        [0x8017DD70] = SoTN_w1_012.SetWeaponProperties_w1_012,
        [0x8017DE6C] = SoTN_w1_012.EntityWeaponAttack_w1_012,
        [0x8017E484] = SoTN_w1_012.func_ptr_80170004_w1_012,
        [0x8017E9D0] = SoTN_w1_012.func_ptr_80170008_w1_012,
        [0x8017EAC8] = SoTN_w1_012.func_ptr_8017000C_w1_012,
        [0x8017EAD0] = SoTN_w1_012.func_ptr_80170010_w1_012,
        [0x8017EAD8] = SoTN_w1_012.func_ptr_80170014_w1_012,
        [0x8017EAE0] = SoTN_w1_012.GetWeaponId_w1_012,
        [0x8017EAE8] = SoTN_w1_012.EntityWeaponShieldSpell_w1_012,
        [0x8017EAF0] = SoTN_w1_012.func_ptr_80170024_w1_012,
        [0x8017EAF8] = SoTN_w1_012.func_ptr_80170028_w1_012,
        [0x8017EB00] = SoTN_w1_012.WeaponUnused2C_w1_012,
        [0x8017EB08] = SoTN_w1_012.WeaponUnused30_w1_012,
        [0x8017EB10] = SoTN_w1_012.WeaponUnused34_w1_012,
        [0x8017EB18] = SoTN_w1_012.WeaponUnused38_w1_012,
        [0x8017EB20] = SoTN_w1_012.WeaponUnused3C_w1_012,
    };
}
