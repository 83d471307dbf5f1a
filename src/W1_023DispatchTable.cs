/*
 * Describes overlay w1_023 to the runtime through IOverlay: a name, a starting LBA value, the
 * address range it occupies, and a table that maps entry addresses to handlers taking a CpuContext
 * and an IMemory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;


public sealed class W1_023DispatchTable : IOverlay
{
    public string Name => "w1_023";
    public int LbaStart => 27142;
    /// <summary>
    /// Together with Size, this spans 0x8017D000 up to 0x80180000 exclusive. Every key in Functions
    /// falls inside that range, from 0x8017DD80 to 0x8017F944.
    /// </summary>
    public uint Base => 0x8017D000u;
    public uint Size => 0x3000u;

    /// <summary>
    /// Holds 25 entries, built once per instance. The initializer uses indexer assignment, so a
    /// repeated key would silently replace the earlier entry instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017DD80] = SoTN_w1_023.DestroyEntity_w1_023,
        [0x8017DDEC] = SoTN_w1_023.LoadWeaponPalette_w1_023,
        [0x8017DE84] = SoTN_w1_023.SetSpriteBank1_w1_023,
        [0x8017DEAC] = SoTN_w1_023.SetSpriteBank2_w1_023,
        [0x8017DED4] = SoTN_w1_023.SetWeaponAnimation_w1_023,
        [0x8017DEFC] = SoTN_w1_023.DecelerateX_w1_023,
        [0x8017DF44] = SoTN_w1_023.DecelerateY_w1_023,
        [0x8017DF8C] = SoTN_w1_023.SetSpeedX_w1_023,
        [0x8017DFB4] = SoTN_w1_023.DestroyEntityWeapon_w1_023,
        [0x8017E024] = SoTN_w1_023.SetWeaponProperties_w1_023,
        [0x8017E120] = SoTN_w1_023.EntityWeaponAttack_w1_023,
        [0x8017E5B0] = SoTN_w1_023.func_ptr_80170004_w1_023,
        [0x8017E5B8] = SoTN_w1_023.func_ptr_80170008_w1_023,
        [0x8017E5C0] = SoTN_w1_023.func_ptr_8017000C_w1_023,
        [0x8017E5C8] = SoTN_w1_023.func_ptr_80170010_w1_023,
        [0x8017E5D0] = SoTN_w1_023.func_ptr_80170014_w1_023,
        [0x8017E5D8] = SoTN_w1_023.GetWeaponId_w1_023,
        [0x8017E5E0] = SoTN_w1_023.EntityWeaponShieldSpell_w1_023,
        [0x8017F244] = SoTN_w1_023.func_ptr_80170024_w1_023,
        [0x8017F720] = SoTN_w1_023.func_ptr_80170028_w1_023,
        [0x8017F924] = SoTN_w1_023.WeaponUnused2C_w1_023,
        [0x8017F92C] = SoTN_w1_023.WeaponUnused30_w1_023,
        [0x8017F934] = SoTN_w1_023.WeaponUnused34_w1_023,
        [0x8017F93C] = SoTN_w1_023.WeaponUnused38_w1_023,
        [0x8017F944] = SoTN_w1_023.WeaponUnused3C_w1_023,
    };

}
