/*
 * Describes one overlay for the runtime: its name, start position, and the address range from Base
 * up to Base+Size (0x8017A000 to 0x8017D000). It also maps each entry address in that range to the
 * SoTN_w0_056 method that runs the code found there.
 */
namespace Recompiled;

using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public sealed class W0_056DispatchTable : IOverlay
{
    public string Name => "w0_056";
    public int LbaStart => 26778;
    public uint Base => 0x8017A000;
    /// <summary>
    /// Every key in Functions lies inside this range: the lowest is 0x8017B060 and the highest is
    /// 0x8017C0B0.
    /// </summary>
    public uint Size => 0x3000;

    /// <summary>
    /// Lookups are by exact key, so each method must sit under the precise address it serves; the
    /// keys from 0x8017C050 to 0x8017C0B0 step by 8 bytes.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017B060] = SoTN_w0_056.DestroyEntity_w0_056,
        [0x8017B0CC] = SoTN_w0_056.LoadWeaponPalette_w0_056,
        [0x8017B164] = SoTN_w0_056.SetSpriteBank1_w0_056,
        [0x8017B18C] = SoTN_w0_056.SetSpriteBank2_w0_056,
        [0x8017B1B4] = SoTN_w0_056.SetWeaponAnimation_w0_056,
        [0x8017B1DC] = SoTN_w0_056.DecelerateX_w0_056,
        [0x8017B224] = SoTN_w0_056.DecelerateY_w0_056,
        [0x8017B26C] = SoTN_w0_056.SetSpeedX_w0_056,
        [0x8017B294] = SoTN_w0_056.DestroyEntityWeapon_w0_056,
        [0x8017B304] = SoTN_w0_056.SetWeaponProperties_w0_056,
        [0x8017B400] = SoTN_w0_056.EntityWeaponAttack_w0_056,
        [0x8017B998] = SoTN_w0_056.func_ptr_80170004_w0_056,
        [0x8017C050] = SoTN_w0_056.func_ptr_80170008_w0_056,
        [0x8017C058] = SoTN_w0_056.func_ptr_8017000C_w0_056,
        [0x8017C060] = SoTN_w0_056.func_ptr_80170010_w0_056,
        [0x8017C068] = SoTN_w0_056.func_ptr_80170014_w0_056,
        [0x8017C070] = SoTN_w0_056.GetWeaponId_w0_056,
        [0x8017C078] = SoTN_w0_056.EntityWeaponShieldSpell_w0_056,
        [0x8017C080] = SoTN_w0_056.func_ptr_80170024_w0_056,
        [0x8017C088] = SoTN_w0_056.func_ptr_80170028_w0_056,
        [0x8017C090] = SoTN_w0_056.WeaponUnused2C_w0_056,
        [0x8017C098] = SoTN_w0_056.WeaponUnused30_w0_056,
        [0x8017C0A0] = SoTN_w0_056.WeaponUnused34_w0_056,
        [0x8017C0A8] = SoTN_w0_056.WeaponUnused38_w0_056,
        [0x8017C0B0] = SoTN_w0_056.WeaponUnused3C_w0_056,
    };
}
