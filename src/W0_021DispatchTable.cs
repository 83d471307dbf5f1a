using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace Recompiled;
public sealed class W0_021DispatchTable : IOverlay
{
    public string Name => "w0_021";
    /// <summary>
    /// Logical block address of the disc sector where the overlay's data starts.
    /// </summary>
    public int LbaStart => 26288;
    public uint Base => 0x80170000u;
    /// <summary>
    /// The region spans 0x80170000 up to, but not including, 0x80173000.
    /// </summary>
    public uint Size => 0x3000u;
    /// <summary>
    /// Keys are absolute addresses inside Base to Base + Size; the highest, 0x80171b70, is at
    /// offset 0x1B70, below 0x3000. The index initializer assigns rather than adds, so a repeated
    /// address would silently replace the earlier routine instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x801707b4u] = SoTN_w0_021.DestroyEntity_w0_021,
            [0x801707dcu] = SoTN_w0_021.func_8017A7DC_w0_021,
            [0x80170820u] = SoTN_w0_021.LoadWeaponPalette_w0_021,
            [0x801708b8u] = SoTN_w0_021.SetSpriteBank1_w0_021,
            [0x801708e0u] = SoTN_w0_021.SetSpriteBank2_w0_021,
            [0x80170908u] = SoTN_w0_021.SetWeaponAnimation_w0_021,
            [0x80170930u] = SoTN_w0_021.DecelerateX_w0_021,
            [0x80170978u] = SoTN_w0_021.DecelerateY_w0_021,
            [0x801709c0u] = SoTN_w0_021.SetSpeedX_w0_021,
            [0x801709e8u] = SoTN_w0_021.DestroyEntityWeapon_w0_021,
            [0x80170a58u] = SoTN_w0_021.SetWeaponProperties_w0_021,
            [0x80170b54u] = SoTN_w0_021.func_97000_8017AB54_w0_021,
            [0x80170f2cu] = SoTN_w0_021.func_97000_8017AF2C_w0_021,
            [0x801710a8u] = SoTN_w0_021.EntityWeaponAttack_w0_021,
            [0x80171754u] = SoTN_w0_021.func_ptr_80170004_w0_021,
            [0x80171b10u] = SoTN_w0_021.func_ptr_80170008_w0_021,
            [0x80171b18u] = SoTN_w0_021.func_ptr_8017000C_w0_021,
            [0x80171b20u] = SoTN_w0_021.func_ptr_80170010_w0_021,
            [0x80171b28u] = SoTN_w0_021.func_ptr_80170014_w0_021,
            [0x80171b30u] = SoTN_w0_021.GetWeaponId_w0_021,
            [0x80171b38u] = SoTN_w0_021.EntityWeaponShieldSpell_w0_021,
            [0x80171b40u] = SoTN_w0_021.func_ptr_80170024_w0_021,
            [0x80171b48u] = SoTN_w0_021.func_ptr_80170028_w0_021,
            [0x80171b50u] = SoTN_w0_021.WeaponUnused2C_w0_021,
            [0x80171b58u] = SoTN_w0_021.WeaponUnused30_w0_021,
            [0x80171b60u] = SoTN_w0_021.WeaponUnused34_w0_021,
            [0x80171b68u] = SoTN_w0_021.WeaponUnused38_w0_021,
            [0x80171b70u] = SoTN_w0_021.WeaponUnused3C_w0_021,
        };
}
