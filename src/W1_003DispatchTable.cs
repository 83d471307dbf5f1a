/*
 * Describes one overlay to the runtime: a name, a starting LBA, the address window it occupies,
 * and a table mapping entry addresses inside that window to the SoTN_w1_003 methods implementing
 * them.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System;

namespace Recompiled;

public sealed class W1_003DispatchTable : IOverlay
{
    public string Name => "w1_003";
    public int LbaStart => 26862;
    /// <summary>
    /// Base 0x80170000 plus Size 0x3000 spans 0x80170000 to 0x80172FFF, and every key in Functions
    /// lies inside it, from 0x80170C40 to 0x80171264.
    /// </summary>
    public uint Base => 0x80170000;
    public uint Size => 0x3000;

    /// <summary>
    /// Built once per instance and exposed read-only with 25 entries; an address not listed has no
    /// entry, so only these exact entry points resolve. Entries from 0x801711FC onward sit 8 bytes
    /// apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x80170C40] = SoTN_w1_003.DestroyEntity_w1_003,
            [0x80170CAC] = SoTN_w1_003.LoadWeaponPalette_w1_003,
            [0x80170D44] = SoTN_w1_003.SetSpriteBank1_w1_003,
            [0x80170D6C] = SoTN_w1_003.SetSpriteBank2_w1_003,
            [0x80170D94] = SoTN_w1_003.SetWeaponAnimation_w1_003,
            [0x80170DBC] = SoTN_w1_003.DecelerateX_w1_003,
            [0x80170E04] = SoTN_w1_003.DecelerateY_w1_003,
            [0x80170E4C] = SoTN_w1_003.SetSpeedX_w1_003,
            [0x80170E74] = SoTN_w1_003.DestroyEntityWeapon_w1_003,
            [0x80170EE4] = SoTN_w1_003.SetWeaponProperties_w1_003,
            [0x80170FE0] = SoTN_w1_003.EntityWeaponAttack_w1_003,
            [0x801711FC] = SoTN_w1_003.func_ptr_80170004_w1_003,
            [0x80171204] = SoTN_w1_003.func_ptr_80170008_w1_003,
            [0x8017120C] = SoTN_w1_003.func_ptr_8017000C_w1_003,
            [0x80171214] = SoTN_w1_003.func_ptr_80170010_w1_003,
            [0x8017121C] = SoTN_w1_003.func_ptr_80170014_w1_003,
            [0x80171224] = SoTN_w1_003.GetWeaponId_w1_003,
            [0x8017122C] = SoTN_w1_003.EntityWeaponShieldSpell_w1_003,
            [0x80171234] = SoTN_w1_003.func_ptr_80170024_w1_003,
            [0x8017123C] = SoTN_w1_003.func_ptr_80170028_w1_003,
            [0x80171244] = SoTN_w1_003.WeaponUnused2C_w1_003,
            [0x8017124C] = SoTN_w1_003.WeaponUnused30_w1_003,
            [0x80171254] = SoTN_w1_003.WeaponUnused34_w1_003,
            [0x8017125C] = SoTN_w1_003.WeaponUnused38_w1_003,
            [0x80171264] = SoTN_w1_003.WeaponUnused3C_w1_003,
        };
}
