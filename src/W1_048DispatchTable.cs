/*
 * Describes one overlay to the dispatch runtime through IOverlay: a name, a load position, an
 * address window, and a table mapping entry addresses to handlers that take a CPU context and
 * memory. Every handler is a static method of SoTN_w1_048, so instances hold no state beyond this
 * table.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W1_048DispatchTable : IOverlay
{
    public string Name => "w1_048";
    public int LbaStart => 0x6B64;
    /// <summary>
    /// With Size this spans 0x8017D000 up to, but not including, 0x80180000, and every key in
    /// Functions falls inside it, from 0x8017E050 to 0x8017F3AC.
    /// </summary>
    public uint Base => 0x8017D000;
    public uint Size => 0x3000;
    /// <summary>
    /// Keys are exact entry addresses, so an address between two entries has no handler here, even
    /// where entries sit only 8 bytes apart, as 0x8017F354 and 0x8017F35C do.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017E050] = SoTN_w1_048.DestroyEntity_w1_048,
        [0x8017E0BC] = SoTN_w1_048.LoadWeaponPalette_w1_048,
        [0x8017E154] = SoTN_w1_048.SetSpriteBank1_w1_048,
        [0x8017E17C] = SoTN_w1_048.SetSpriteBank2_w1_048,
        [0x8017E1A4] = SoTN_w1_048.SetWeaponAnimation_w1_048,
        [0x8017E1CC] = SoTN_w1_048.DecelerateX_w1_048,
        [0x8017E214] = SoTN_w1_048.DecelerateY_w1_048,
        [0x8017E25C] = SoTN_w1_048.SetSpeedX_w1_048,
        [0x8017E284] = SoTN_w1_048.DestroyEntityWeapon_w1_048,
        [0x8017E2F4] = SoTN_w1_048.SetWeaponProperties_w1_048,
        [0x8017E3F0] = SoTN_w1_048.EntityWeaponAttack_w1_048,
        [0x8017E810] = SoTN_w1_048.func_154000_8017B810_w1_048,
        [0x8017E980] = SoTN_w1_048.func_ptr_80170004_w1_048,
        [0x8017EF4C] = SoTN_w1_048.func_ptr_80170008_w1_048,
        [0x8017F354] = SoTN_w1_048.func_ptr_8017000C_w1_048,
        [0x8017F35C] = SoTN_w1_048.func_ptr_80170010_w1_048,
        [0x8017F364] = SoTN_w1_048.func_ptr_80170014_w1_048,
        [0x8017F36C] = SoTN_w1_048.GetWeaponId_w1_048,
        [0x8017F374] = SoTN_w1_048.EntityWeaponShieldSpell_w1_048,
        [0x8017F37C] = SoTN_w1_048.func_ptr_80170024_w1_048,
        [0x8017F384] = SoTN_w1_048.func_ptr_80170028_w1_048,
        [0x8017F38C] = SoTN_w1_048.WeaponUnused2C_w1_048,
        [0x8017F394] = SoTN_w1_048.WeaponUnused30_w1_048,
        [0x8017F39C] = SoTN_w1_048.WeaponUnused34_w1_048,
        [0x8017F3A4] = SoTN_w1_048.WeaponUnused38_w1_048,
        [0x8017F3AC] = SoTN_w1_048.WeaponUnused3C_w1_048,
    };
}
