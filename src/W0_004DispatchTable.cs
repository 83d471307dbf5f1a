using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>Auto-generated overlay dispatch table for <c>w0_004</c>. Do not edit.</summary>
public sealed class W0_004DispatchTable : IOverlay
{
    public string Name => "w0_004";
    public int LbaStart => 26050;
    public uint Base => 0x8017A000u;
    public uint Size => 0x3000u;

    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017B31Cu] = SoTN_w0_004.DestroyEntity_w0_004,
            [0x8017B388u] = SoTN_w0_004.LoadWeaponPalette_w0_004,
            [0x8017B420u] = SoTN_w0_004.SetSpriteBank1_w0_004,
            [0x8017B448u] = SoTN_w0_004.SetSpriteBank2_w0_004,
            [0x8017B470u] = SoTN_w0_004.SetWeaponAnimation_w0_004,
            [0x8017B498u] = SoTN_w0_004.DecelerateX_w0_004,
            [0x8017B4E0u] = SoTN_w0_004.DecelerateY_w0_004,
            [0x8017B528u] = SoTN_w0_004.SetSpeedX_w0_004,
            [0x8017B550u] = SoTN_w0_004.DestroyEntityWeapon_w0_004,
            [0x8017B5C0u] = SoTN_w0_004.SetWeaponProperties_w0_004,
            [0x8017B6BCu] = SoTN_w0_004.EntityWeaponAttack_w0_004,
            [0x8017B8FCu] = SoTN_w0_004.func_ptr_80170004_w0_004,
            [0x8017B904u] = SoTN_w0_004.func_ptr_80170008_w0_004,
            [0x8017B90Cu] = SoTN_w0_004.func_ptr_8017000C_w0_004,
            [0x8017B914u] = SoTN_w0_004.func_ptr_80170010_w0_004,
            [0x8017B91Cu] = SoTN_w0_004.func_ptr_80170014_w0_004,
            [0x8017B924u] = SoTN_w0_004.GetWeaponId_w0_004,
            [0x8017B92Cu] = SoTN_w0_004.EntityWeaponShieldSpell_w0_004,
            [0x8017B934u] = SoTN_w0_004.func_ptr_80170024_w0_004,
            [0x8017B93Cu] = SoTN_w0_004.func_ptr_80170028_w0_004,
            [0x8017B944u] = SoTN_w0_004.WeaponUnused2C_w0_004,
            [0x8017B94Cu] = SoTN_w0_004.WeaponUnused30_w0_004,
            [0x8017B954u] = SoTN_w0_004.WeaponUnused34_w0_004,
            [0x8017B95Cu] = SoTN_w0_004.WeaponUnused38_w0_004,
            [0x8017B964u] = SoTN_w0_004.WeaponUnused3C_w0_004,
        };
}
