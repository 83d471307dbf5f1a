using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;
/// <summary>
/// Exposes a fixed table from absolute addresses to handler methods for one overlay, where each
/// handler receives a CpuContext and an IMemory.
/// </summary>
public sealed class W1_013DispatchTable : IOverlay {
    public string Name => "w1_013";
    public int LbaStart => 27002;
    public uint Base => 0x8017D000;
    /// <summary>
    /// With Base 0x8017D000 and Size 0x3000, the range ends at 0x80180000, and every key in
    /// Functions, from 0x8017D62C to 0x8017EC08, lies inside it.
    /// </summary>
    public uint Size => 0x3000;
    /// <summary>
    /// Keys are full addresses, not offsets from Base. The indexer-style initializer would silently
    /// overwrite a repeated key instead of throwing. Each instance builds its own dictionary. From
    /// 0x8017EBB8 onward, entries sit 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; }
        = new Dictionary<uint, Action<CpuContext, IMemory>> {
        [0x8017D62C] = SoTN_w1_013.DestroyEntity_w1_013,
        [0x8017D698] = SoTN_w1_013.LoadWeaponPalette_w1_013,
        [0x8017D730] = SoTN_w1_013.SetSpriteBank1_w1_013,
        [0x8017D758] = SoTN_w1_013.SetSpriteBank2_w1_013,
        [0x8017D780] = SoTN_w1_013.SetWeaponAnimation_w1_013,
        [0x8017D7A8] = SoTN_w1_013.DecelerateX_w1_013,
        [0x8017D7F0] = SoTN_w1_013.DecelerateY_w1_013,
        [0x8017D838] = SoTN_w1_013.SetSpeedX_w1_013,
        [0x8017D860] = SoTN_w1_013.DestroyEntityWeapon_w1_013,
        [0x8017D8D0] = SoTN_w1_013.SetWeaponProperties_w1_013,
        [0x8017D9CC] = SoTN_w1_013.func_5F000_8017A9CC_w1_013,
        [0x8017DAC4] = SoTN_w1_013.EntityWeaponAttack_w1_013,
        [0x8017E148] = SoTN_w1_013.func_ptr_80170004_w1_013,
        [0x8017E240] = SoTN_w1_013.func_ptr_80170008_w1_013,
        [0x8017E954] = SoTN_w1_013.func_ptr_8017000C_w1_013,
        [0x8017EBB8] = SoTN_w1_013.func_ptr_80170010_w1_013,
        [0x8017EBC0] = SoTN_w1_013.func_ptr_80170014_w1_013,
        [0x8017EBC8] = SoTN_w1_013.GetWeaponId_w1_013,
        [0x8017EBD0] = SoTN_w1_013.EntityWeaponShieldSpell_w1_013,
        [0x8017EBD8] = SoTN_w1_013.func_ptr_80170024_w1_013,
        [0x8017EBE0] = SoTN_w1_013.func_ptr_80170028_w1_013,
        [0x8017EBE8] = SoTN_w1_013.WeaponUnused2C_w1_013,
        [0x8017EBF0] = SoTN_w1_013.WeaponUnused30_w1_013,
        [0x8017EBF8] = SoTN_w1_013.WeaponUnused34_w1_013,
        [0x8017EC00] = SoTN_w1_013.WeaponUnused38_w1_013,
        [0x8017EC08] = SoTN_w1_013.WeaponUnused3C_w1_013,
    };
}
