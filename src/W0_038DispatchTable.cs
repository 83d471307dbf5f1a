/*
 * Describes one code overlay, "w0_038", as fixed values: a name, a LbaStart value, a base address
 * and size, and a table from entry addresses to C# methods that each take a CpuContext and an
 * IMemory. Every member returns a constant, so the values never vary between instances.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace Recompiled;

public sealed class W0_038DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
{
    public string Name => "w0_038";

    public int LbaStart => 0x679E;

    /// <summary>
    /// Base is the span's first address, so an entry's offset is its key minus Base. For example,
    /// 0x8017ADEC minus 0x8017A000 gives 0xDEC.
    /// </summary>
    public uint Base => 0x8017_A000;

    /// <summary>
    /// Spans 0x8017A000 up to but not including 0x8017D000 (0x8017A000 + 0x3000); every address in
    /// Functions falls inside that span.
    /// </summary>
    public uint Size => 0x3000;

    /// <summary>
    /// Lookups must use an exact entry address, since any other address in the span has no key. The
    /// indexer-style initializer would let a repeated key silently replace an earlier one, but
    /// every key shown is distinct.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>()
    {
        [0x8017_ADEC] = SoTN_w0_038.DestroyEntity_w0_038,
        [0x8017_AE58] = SoTN_w0_038.LoadWeaponPalette_w0_038,
        [0x8017_AEF0] = SoTN_w0_038.SetSpriteBank1_w0_038,
        [0x8017_AF18] = SoTN_w0_038.SetSpriteBank2_w0_038,
        [0x8017_AF40] = SoTN_w0_038.SetWeaponAnimation_w0_038,
        [0x8017_AF68] = SoTN_w0_038.DecelerateX_w0_038,
        [0x8017_AFB0] = SoTN_w0_038.DecelerateY_w0_038,
        [0x8017_AFF8] = SoTN_w0_038.SetSpeedX_w0_038,
        [0x8017_B020] = SoTN_w0_038.DestroyEntityWeapon_w0_038,
        [0x8017_B090] = SoTN_w0_038.SetWeaponProperties_w0_038,
        [0x8017_B18C] = SoTN_w0_038.EntityWeaponAttack_w0_038,
        [0x8017_B3E8] = SoTN_w0_038.func_ptr_80170004_w0_038,
        [0x8017_B7DC] = SoTN_w0_038.func_ptr_80170008_w0_038,
        [0x8017_B7E4] = SoTN_w0_038.func_ptr_8017000C_w0_038,
        [0x8017_B7EC] = SoTN_w0_038.func_ptr_80170010_w0_038,
        [0x8017_B7F4] = SoTN_w0_038.func_ptr_80170014_w0_038,
        [0x8017_B7FC] = SoTN_w0_038.GetWeaponId_w0_038,
        [0x8017_B804] = SoTN_w0_038.EntityWeaponShieldSpell_w0_038,
        [0x8017_B80C] = SoTN_w0_038.func_ptr_80170024_w0_038,
        [0x8017_B814] = SoTN_w0_038.func_ptr_80170028_w0_038,
        [0x8017_B81C] = SoTN_w0_038.WeaponUnused2C_w0_038,
        [0x8017_B824] = SoTN_w0_038.WeaponUnused30_w0_038,
        [0x8017_B82C] = SoTN_w0_038.WeaponUnused34_w0_038,
        [0x8017_B834] = SoTN_w0_038.WeaponUnused38_w0_038,
        [0x8017_B83C] = SoTN_w0_038.WeaponUnused3C_w0_038,
    };
}
