using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_033DispatchTable : IOverlay
{
    public string Name => "w0_033";
    /// <summary>
    /// Disc sector where this overlay's data starts.
    /// </summary>
    public int LbaStart => 26456;
    public uint Base => 0x80170000u;
    /// <summary>
    /// The overlay spans Base up to Base + Size, exclusive: 0x80170000 + 0x3000 = 0x80173000. Every
    /// Functions key, 0x80170C58 through 0x801712C0, must stay inside it.
    /// </summary>
    public uint Size => 0x3000u;

    /// <summary>
    /// Keys are code addresses inside this overlay's range. The indexer initializer lets a repeated
    /// key silently replace the earlier routine instead of throwing, so keep each address unique.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x80170C58u] = SoTN_w0_033.DestroyEntity_w0_033,
        [0x80170CC4u] = SoTN_w0_033.LoadWeaponPalette_w0_033,
        [0x80170D5Cu] = SoTN_w0_033.SetSpriteBank1_w0_033,
        [0x80170D84u] = SoTN_w0_033.SetSpriteBank2_w0_033,
        [0x80170DACu] = SoTN_w0_033.SetWeaponAnimation_w0_033,
        [0x80170DD4u] = SoTN_w0_033.DecelerateX_w0_033,
        [0x80170E1Cu] = SoTN_w0_033.DecelerateY_w0_033,
        [0x80170E64u] = SoTN_w0_033.SetSpeedX_w0_033,
        [0x80170E8Cu] = SoTN_w0_033.DestroyEntityWeapon_w0_033,
        [0x80170EFCu] = SoTN_w0_033.SetWeaponProperties_w0_033,
        [0x80170FF8u] = SoTN_w0_033.EntityWeaponAttack_w0_033,
        [0x80171258u] = SoTN_w0_033.func_ptr_80170004_w0_033,
        [0x80171260u] = SoTN_w0_033.func_ptr_80170008_w0_033,
        [0x80171268u] = SoTN_w0_033.func_ptr_8017000C_w0_033,
        [0x80171270u] = SoTN_w0_033.func_ptr_80170010_w0_033,
        [0x80171278u] = SoTN_w0_033.func_ptr_80170014_w0_033,
        [0x80171280u] = SoTN_w0_033.GetWeaponId_w0_033,
        [0x80171288u] = SoTN_w0_033.EntityWeaponShieldSpell_w0_033,
        [0x80171290u] = SoTN_w0_033.func_ptr_80170024_w0_033,
        [0x80171298u] = SoTN_w0_033.func_ptr_80170028_w0_033,
        [0x801712A0u] = SoTN_w0_033.WeaponUnused2C_w0_033,
        [0x801712A8u] = SoTN_w0_033.WeaponUnused30_w0_033,
        [0x801712B0u] = SoTN_w0_033.WeaponUnused34_w0_033,
        [0x801712B8u] = SoTN_w0_033.WeaponUnused38_w0_033,
        [0x801712C0u] = SoTN_w0_033.WeaponUnused3C_w0_033,
    };

}
