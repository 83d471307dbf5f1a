/*
 * Maps addresses inside one overlay to the handlers for them, so a caller holding an address can
 * look it up and run that routine with a CpuContext and an IMemory. The other properties give
 * fixed values for the overlay. The map is built once per instance and exposed only through a
 * read-only view.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace Recompiled;

public sealed class W1_038DispatchTable : IOverlay
{
    public string Name       => "w1_038";
    public int    LbaStart   => 27352;
    /// <summary>
    /// Base plus Size spans 0x8017d000 up to, but not including, 0x80180000. Every key in Functions
    /// lies inside that range, from 0x8017ddec to 0x8017e83c.
    /// </summary>
    public uint   Base       => 0x8017_d000;
    public uint   Size       => 0x3000;

    /// <summary>
    /// Indexer-style initializers overwrite on a repeated key instead of throwing, so a duplicated
    /// address would silently keep only the last handler. Reading an unlisted address through the
    /// indexer throws KeyNotFoundException; TryGetValue returns false instead.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017ddec] = SoTN_w1_038.DestroyEntity_w1_038,
            [0x8017de58] = SoTN_w1_038.LoadWeaponPalette_w1_038,
            [0x8017def0] = SoTN_w1_038.SetSpriteBank1_w1_038,
            [0x8017df18] = SoTN_w1_038.SetSpriteBank2_w1_038,
            [0x8017df40] = SoTN_w1_038.SetWeaponAnimation_w1_038,
            [0x8017df68] = SoTN_w1_038.DecelerateX_w1_038,
            [0x8017dfb0] = SoTN_w1_038.DecelerateY_w1_038,
            [0x8017dff8] = SoTN_w1_038.SetSpeedX_w1_038,
            [0x8017e020] = SoTN_w1_038.DestroyEntityWeapon_w1_038,
            [0x8017e090] = SoTN_w1_038.SetWeaponProperties_w1_038,
            [0x8017e18c] = SoTN_w1_038.EntityWeaponAttack_w1_038,
            [0x8017e3e8] = SoTN_w1_038.func_ptr_80170004_w1_038,
            [0x8017e7dc] = SoTN_w1_038.func_ptr_80170008_w1_038,
            [0x8017e7e4] = SoTN_w1_038.func_ptr_8017000C_w1_038,
            [0x8017e7ec] = SoTN_w1_038.func_ptr_80170010_w1_038,
            [0x8017e7f4] = SoTN_w1_038.func_ptr_80170014_w1_038,
            [0x8017e7fc] = SoTN_w1_038.GetWeaponId_w1_038,
            [0x8017e804] = SoTN_w1_038.EntityWeaponShieldSpell_w1_038,
            [0x8017e80c] = SoTN_w1_038.func_ptr_80170024_w1_038,
            [0x8017e814] = SoTN_w1_038.func_ptr_80170028_w1_038,
            [0x8017e81c] = SoTN_w1_038.WeaponUnused2C_w1_038,
            [0x8017e824] = SoTN_w1_038.WeaponUnused30_w1_038,
            [0x8017e82c] = SoTN_w1_038.WeaponUnused34_w1_038,
            [0x8017e834] = SoTN_w1_038.WeaponUnused38_w1_038,
            [0x8017e83c] = SoTN_w1_038.WeaponUnused3C_w1_038,
        };
}
