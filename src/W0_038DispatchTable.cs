using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace Recompiled;

public sealed class W0_038DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "w0_038";

    public int LbaStart => 0x679E;

    public uint Base => 0x8017_0000;

    /// <summary>
    /// Spans 0x80170000 up to but not including 0x80173000 (0x80170000 + 0x3000); every address in
    /// Functions falls inside that span.
    /// </summary>
    public uint Size => 0x3000;

    /// <summary>
    /// Keys are the original code addresses of each routine. An indexer-style initializer replaces
    /// an entry on a repeated key instead of throwing, so a duplicated address would silently keep
    /// only the later routine.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>()
    {
        [0x8017_0DEC] = SoTN_w0_038.DestroyEntity_w0_038,
        [0x8017_0E58] = SoTN_w0_038.LoadWeaponPalette_w0_038,
        [0x8017_0EF0] = SoTN_w0_038.SetSpriteBank1_w0_038,
        [0x8017_0F18] = SoTN_w0_038.SetSpriteBank2_w0_038,
        [0x8017_0F40] = SoTN_w0_038.SetWeaponAnimation_w0_038,
        [0x8017_0F68] = SoTN_w0_038.DecelerateX_w0_038,
        [0x8017_0FB0] = SoTN_w0_038.DecelerateY_w0_038,
        [0x8017_0FF8] = SoTN_w0_038.SetSpeedX_w0_038,
        [0x8017_1020] = SoTN_w0_038.DestroyEntityWeapon_w0_038,
        [0x8017_1090] = SoTN_w0_038.SetWeaponProperties_w0_038,
        [0x8017_118C] = SoTN_w0_038.EntityWeaponAttack_w0_038,
        [0x8017_13E8] = SoTN_w0_038.func_ptr_80170004_w0_038,
        [0x8017_17DC] = SoTN_w0_038.func_ptr_80170008_w0_038,
        [0x8017_17E4] = SoTN_w0_038.func_ptr_8017000C_w0_038,
        [0x8017_17EC] = SoTN_w0_038.func_ptr_80170010_w0_038,
        [0x8017_17F4] = SoTN_w0_038.func_ptr_80170014_w0_038,
        [0x8017_17FC] = SoTN_w0_038.GetWeaponId_w0_038,
        [0x8017_1804] = SoTN_w0_038.EntityWeaponShieldSpell_w0_038,
        [0x8017_180C] = SoTN_w0_038.func_ptr_80170024_w0_038,
        [0x8017_1814] = SoTN_w0_038.func_ptr_80170028_w0_038,
        [0x8017_181C] = SoTN_w0_038.WeaponUnused2C_w0_038,
        [0x8017_1824] = SoTN_w0_038.WeaponUnused30_w0_038,
        [0x8017_182C] = SoTN_w0_038.WeaponUnused34_w0_038,
        [0x8017_1834] = SoTN_w0_038.WeaponUnused38_w0_038,
        [0x8017_183C] = SoTN_w0_038.WeaponUnused3C_w0_038,
    };
}
