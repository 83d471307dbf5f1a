/*
 * Describes one overlay that occupies a fixed 12 KB address window and exposes a table of C#
 * routines keyed by the exact address each routine starts at. Each routine takes the CPU context
 * and memory, so anything holding an address inside the window can look up and run the matching
 * routine.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_045DispatchTable : IOverlay
{
    public string Name => "w1_045";
    public int LbaStart => 27450;

    /// <summary>
    /// The window runs from 0x8017D000 up to, but not including, 0x80180000 (0x8017D000 + 0x3000).
    /// Every key in Functions falls inside it, the highest being 0x8017E3B0.
    /// </summary>
    public uint Base => 0x8017D000;
    public uint Size => 0x3000;
    /// <summary>
    /// Keys are absolute addresses, not offsets from Base, so a lookup must use the full address.
    /// An address between two entries has no handler.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017D378] = SoTN_w1_045.DestroyEntity_w1_045,
            [0x8017D3E4] = SoTN_w1_045.LoadWeaponPalette_w1_045,
            [0x8017D47C] = SoTN_w1_045.SetSpriteBank1_w1_045,
            [0x8017D4A4] = SoTN_w1_045.SetSpriteBank2_w1_045,
            [0x8017D4CC] = SoTN_w1_045.SetWeaponAnimation_w1_045,
            [0x8017D4F4] = SoTN_w1_045.DecelerateX_w1_045,
            [0x8017D53C] = SoTN_w1_045.DecelerateY_w1_045,
            [0x8017D584] = SoTN_w1_045.SetSpeedX_w1_045,
            [0x8017D5AC] = SoTN_w1_045.DestroyEntityWeapon_w1_045,
            [0x8017D5D4] = SoTN_w1_045.func_8017D5D4_w1_045,
            [0x8017D61C] = SoTN_w1_045.SetWeaponProperties_w1_045,
            [0x8017D718] = SoTN_w1_045.func_13F000_8017A718_w1_045,
            [0x8017D7D0] = SoTN_w1_045.EntityWeaponAttack_w1_045,
            [0x8017D8BC] = SoTN_w1_045.func_ptr_80170004_w1_045,
            [0x8017DB4C] = SoTN_w1_045.func_ptr_80170008_w1_045,
            [0x8017DDC8] = SoTN_w1_045.func_ptr_8017000C_w1_045,
            [0x8017E038] = SoTN_w1_045.func_ptr_80170010_w1_045,
            [0x8017E368] = SoTN_w1_045.func_ptr_80170014_w1_045,
            [0x8017E370] = SoTN_w1_045.GetWeaponId_w1_045,
            [0x8017E378] = SoTN_w1_045.EntityWeaponShieldSpell_w1_045,
            [0x8017E380] = SoTN_w1_045.func_ptr_80170024_w1_045,
            [0x8017E388] = SoTN_w1_045.func_ptr_80170028_w1_045,
            [0x8017E390] = SoTN_w1_045.WeaponUnused2C_w1_045,
            [0x8017E398] = SoTN_w1_045.WeaponUnused30_w1_045,
            [0x8017E3A0] = SoTN_w1_045.WeaponUnused34_w1_045,
            [0x8017E3A8] = SoTN_w1_045.WeaponUnused38_w1_045,
            [0x8017E3B0] = SoTN_w1_045.WeaponUnused3C_w1_045,
        };
}
