/*
 * Describes a loadable code overlay named "w1_018": where it starts on disc, the address range it
 * occupies, and a table that maps entry addresses inside that range to C# handlers, each taking a
 * CpuContext and an IMemory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_018DispatchTable : IOverlay
{
    public string   Name     => "w1_018";
    /// <summary>
    /// Fixed starting position of the overlay's data on disc.
    /// </summary>
    public int      LbaStart => 27072;

    /// <summary>
    /// Base plus Size gives the range 0x8017D000 up to but not including 0x80180000; every key in
    /// Functions lies inside it, from 0x8017D740 to 0x8017E1AC.
    /// </summary>
    public uint Base => 0x8017D000;
    public uint Size => 0x3000;

    /// <summary>
    /// Keys are exact entry addresses, so an address inside the range that is not listed has no
    /// handler. The indexer initializer overwrites rather than throws on a repeated key, so a
    /// duplicate address would silently keep the last handler.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>>
        Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017D740] = SoTN_w1_018.DestroyEntity_w1_018,
        [0x8017D7AC] = SoTN_w1_018.LoadWeaponPalette_w1_018,
        [0x8017D844] = SoTN_w1_018.SetSpriteBank1_w1_018,
        [0x8017D86C] = SoTN_w1_018.SetSpriteBank2_w1_018,
        [0x8017D894] = SoTN_w1_018.SetWeaponAnimation_w1_018,
        [0x8017D8BC] = SoTN_w1_018.DecelerateX_w1_018,
        [0x8017D904] = SoTN_w1_018.DecelerateY_w1_018,
        [0x8017D94C] = SoTN_w1_018.SetSpeedX_w1_018,
        [0x8017D974] = SoTN_w1_018.DestroyEntityWeapon_w1_018,
        [0x8017D9E4] = SoTN_w1_018.SetWeaponProperties_w1_018,
        [0x8017DAE0] = SoTN_w1_018.DebugShowWaitInfo_w1_018,
        [0x8017DB80] = SoTN_w1_018.DebugInputWait_w1_018,
        [0x8017DBE4] = SoTN_w1_018.EntityWeaponAttack_w1_018,
        [0x8017DF10] = SoTN_w1_018.func_ptr_80170004_w1_018,
        [0x8017E14C] = SoTN_w1_018.func_ptr_80170008_w1_018,
        [0x8017E154] = SoTN_w1_018.func_ptr_8017000C_w1_018,
        [0x8017E15C] = SoTN_w1_018.func_ptr_80170010_w1_018,
        [0x8017E164] = SoTN_w1_018.func_ptr_80170014_w1_018,
        [0x8017E16C] = SoTN_w1_018.GetWeaponId_w1_018,
        [0x8017E174] = SoTN_w1_018.EntityWeaponShieldSpell_w1_018,
        [0x8017E17C] = SoTN_w1_018.func_ptr_80170024_w1_018,
        [0x8017E184] = SoTN_w1_018.func_ptr_80170028_w1_018,
        [0x8017E18C] = SoTN_w1_018.WeaponUnused2C_w1_018,
        [0x8017E194] = SoTN_w1_018.WeaponUnused30_w1_018,
        [0x8017E19C] = SoTN_w1_018.WeaponUnused34_w1_018,
        [0x8017E1A4] = SoTN_w1_018.WeaponUnused38_w1_018,
        [0x8017E1AC] = SoTN_w1_018.WeaponUnused3C_w1_018
    };
}
