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
    public uint Base => 0x8017a000u;
    /// <summary>
    /// The region spans 0x8017a000 up to, but not including, 0x8017d000.
    /// </summary>
    public uint Size => 0x3000u;
    /// <summary>
    /// Keys are absolute addresses inside Base to Base + Size; the highest, 0x8017bb70, is at
    /// offset 0x1B70, below 0x3000. The index initializer assigns rather than adds, so a repeated
    /// address would silently replace the earlier routine instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017a7b4u] = SoTN_w0_021.DestroyEntity_w0_021,
            [0x8017a7dcu] = SoTN_w0_021.func_8017A7DC_w0_021,
            [0x8017a820u] = SoTN_w0_021.LoadWeaponPalette_w0_021,
            [0x8017a8b8u] = SoTN_w0_021.SetSpriteBank1_w0_021,
            [0x8017a8e0u] = SoTN_w0_021.SetSpriteBank2_w0_021,
            [0x8017a908u] = SoTN_w0_021.SetWeaponAnimation_w0_021,
            [0x8017a930u] = SoTN_w0_021.DecelerateX_w0_021,
            [0x8017a978u] = SoTN_w0_021.DecelerateY_w0_021,
            [0x8017a9c0u] = SoTN_w0_021.SetSpeedX_w0_021,
            [0x8017a9e8u] = SoTN_w0_021.DestroyEntityWeapon_w0_021,
            [0x8017aa58u] = SoTN_w0_021.SetWeaponProperties_w0_021,
            [0x8017ab54u] = SoTN_w0_021.func_97000_8017AB54_w0_021,
            [0x8017af2cu] = SoTN_w0_021.func_97000_8017AF2C_w0_021,
            [0x8017b0a8u] = SoTN_w0_021.EntityWeaponAttack_w0_021,
            [0x8017b754u] = SoTN_w0_021.func_ptr_80170004_w0_021,
            [0x8017bb10u] = SoTN_w0_021.func_ptr_80170008_w0_021,
            [0x8017bb18u] = SoTN_w0_021.func_ptr_8017000C_w0_021,
            [0x8017bb20u] = SoTN_w0_021.func_ptr_80170010_w0_021,
            [0x8017bb28u] = SoTN_w0_021.func_ptr_80170014_w0_021,
            [0x8017bb30u] = SoTN_w0_021.GetWeaponId_w0_021,
            [0x8017bb38u] = SoTN_w0_021.EntityWeaponShieldSpell_w0_021,
            [0x8017bb40u] = SoTN_w0_021.func_ptr_80170024_w0_021,
            [0x8017bb48u] = SoTN_w0_021.func_ptr_80170028_w0_021,
            [0x8017bb50u] = SoTN_w0_021.WeaponUnused2C_w0_021,
            [0x8017bb58u] = SoTN_w0_021.WeaponUnused30_w0_021,
            [0x8017bb60u] = SoTN_w0_021.WeaponUnused34_w0_021,
            [0x8017bb68u] = SoTN_w0_021.WeaponUnused38_w0_021,
            [0x8017bb70u] = SoTN_w0_021.WeaponUnused3C_w0_021,
        };
}
