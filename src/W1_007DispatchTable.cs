/*
 * Describes one loadable code overlay to the runtime: an identifying name, a starting sector
 * number, the memory window it occupies, and a table mapping guest entry addresses to the C#
 * methods that emulate them. Each handler receives the CPU context and the memory it works on.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_007DispatchTable: IOverlay
{
    public string Name => "w1_007";
    public int LbaStart => 26918;
    /// <summary>
    /// The window runs from Base to Base + Size, so 0x8017D000 up to 0x80180000, and every key in
    /// Functions falls inside it.
    /// </summary>
    public uint Base => 0x8017D000u;
    public uint Size => 0x00003000u;
    /// <summary>
    /// Keys are exact entry addresses, so only a call that lands precisely on one of these 26
    /// addresses resolves here. From 0x8017E8B8 onward the entries sit eight bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017DCA0u] = SoTN_w1_007.DestroyEntity_w1_007,
        [0x8017DD0Cu] = SoTN_w1_007.LoadWeaponPalette_w1_007,
        [0x8017DDA4u] = SoTN_w1_007.SetSpriteBank1_w1_007,
        [0x8017DDCCu] = SoTN_w1_007.SetSpriteBank2_w1_007,
        [0x8017DDF4u] = SoTN_w1_007.SetWeaponAnimation_w1_007,
        [0x8017DE1Cu] = SoTN_w1_007.DecelerateX_w1_007,
        [0x8017DE64u] = SoTN_w1_007.DecelerateY_w1_007,
        [0x8017DEACu] = SoTN_w1_007.SetSpeedX_w1_007,
        [0x8017DED4u] = SoTN_w1_007.DestroyEntityWeapon_w1_007,
        [0x8017DF44u] = SoTN_w1_007.SetWeaponProperties_w1_007,
        [0x8017E040u] = SoTN_w1_007.EntityWeaponAttack_w1_007,
        [0x8017E2B8u] = SoTN_w1_007.func_ptr_80170004_w1_007,
        [0x8017E604u] = SoTN_w1_007.func_35000_8017B604_w1_007,
        [0x8017E6FCu] = SoTN_w1_007.func_ptr_80170008_w1_007,
        [0x8017E8B8u] = SoTN_w1_007.func_ptr_8017000C_w1_007,
        [0x8017E8C0u] = SoTN_w1_007.func_ptr_80170010_w1_007,
        [0x8017E8C8u] = SoTN_w1_007.func_ptr_80170014_w1_007,
        [0x8017E8D0u] = SoTN_w1_007.GetWeaponId_w1_007,
        [0x8017E8D8u] = SoTN_w1_007.EntityWeaponShieldSpell_w1_007,
        [0x8017E8E0u] = SoTN_w1_007.func_ptr_80170024_w1_007,
        [0x8017E8E8u] = SoTN_w1_007.func_ptr_80170028_w1_007,
        [0x8017E8F0u] = SoTN_w1_007.WeaponUnused2C_w1_007,
        [0x8017E8F8u] = SoTN_w1_007.WeaponUnused30_w1_007,
        [0x8017E900u] = SoTN_w1_007.WeaponUnused34_w1_007,
        [0x8017E908u] = SoTN_w1_007.WeaponUnused38_w1_007,
        [0x8017E910u] = SoTN_w1_007.WeaponUnused3C_w1_007,
    };
}
