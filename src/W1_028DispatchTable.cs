/*
 * Describes one loadable code region and maps absolute addresses inside it to C# routines, so a
 * dispatcher can run the routine registered for a target address. Base and Size bound the region,
 * and each key in Functions falls inside it.
 */
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using GlobalFunc = System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>;

namespace Recompiled;

public sealed class W1_028DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "w1_028";

    public int LbaStart => 27212;

    public uint Base => 0x8017D000;

    /// <summary>
    /// The region ends before Base + Size: 0x8017D000 + 0x3000 = 0x80180000, so the highest key,
    /// 0x8017F94C, lies within it.
    /// </summary>
    public uint Size => 0x3000;

    /// <summary>
    /// Built once per instance by index initializers, so a repeated key would overwrite the earlier
    /// entry instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, GlobalFunc> Functions { get; } = new Dictionary<uint, GlobalFunc>
    {
        [0x8017dbf4] = SoTN_w1_028.DestroyEntity_w1_028,
        [0x8017dc60] = SoTN_w1_028.LoadWeaponPalette_w1_028,
        [0x8017dcf8] = SoTN_w1_028.SetSpriteBank1_w1_028,
        [0x8017dd20] = SoTN_w1_028.SetSpriteBank2_w1_028,
        [0x8017dd48] = SoTN_w1_028.SetWeaponAnimation_w1_028,
        [0x8017dd70] = SoTN_w1_028.DecelerateX_w1_028,
        [0x8017ddb8] = SoTN_w1_028.DecelerateY_w1_028,
        [0x8017de00] = SoTN_w1_028.SetSpeedX_w1_028,
        [0x8017de28] = SoTN_w1_028.DestroyEntityWeapon_w1_028,
        [0x8017de98] = SoTN_w1_028.SetWeaponProperties_w1_028,
        [0x8017df94] = SoTN_w1_028.EntityWeaponAttack_w1_028,
        [0x8017e3a4] = SoTN_w1_028.func_ptr_80170004_w1_028,
        [0x8017e3ac] = SoTN_w1_028.func_ptr_80170008_w1_028,
        [0x8017e3b4] = SoTN_w1_028.func_ptr_8017000C_w1_028,
        [0x8017e3bc] = SoTN_w1_028.func_ptr_80170010_w1_028,
        [0x8017e3c4] = SoTN_w1_028.func_ptr_80170014_w1_028,
        [0x8017e3cc] = SoTN_w1_028.GetWeaponId_w1_028,
        [0x8017e3d4] = SoTN_w1_028.func_C8000_8017B3D4_w1_028,
        [0x8017e4d8] = SoTN_w1_028.EntityWeaponShieldSpell_w1_028,
        [0x8017f318] = SoTN_w1_028.func_ptr_80170024_w1_028,
        [0x8017f924] = SoTN_w1_028.func_ptr_80170028_w1_028,
        [0x8017f92c] = SoTN_w1_028.WeaponUnused2C_w1_028,
        [0x8017f934] = SoTN_w1_028.WeaponUnused30_w1_028,
        [0x8017f93c] = SoTN_w1_028.WeaponUnused34_w1_028,
        [0x8017f944] = SoTN_w1_028.WeaponUnused38_w1_028,
        [0x8017f94c] = SoTN_w1_028.WeaponUnused3C_w1_028,
    };
}
