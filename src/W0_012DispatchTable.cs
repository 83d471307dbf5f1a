using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

// Auto-generated function entries for overlay 'w0_012'.
// Do not edit — regenerate with the Translator.

namespace Recompiled;

/// <summary>
/// Function dispatch table for the w0_012 overlay.
/// Keys are original PS1 virtual addresses; values are the recompiled delegates.
/// </summary>
public sealed class W0_012DispatchTable : IOverlay
{
    /// <inheritdoc />
    public string Name => "w0_012";

    /// <inheritdoc />
    public int LbaStart => 0x6632;

    /// <inheritdoc />
    public uint Base => 0x8017A000;

    /// <inheritdoc />
    public uint Size => 0x00003000;

    /// <inheritdoc />
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017AACCu] = SoTN_w0_012.DestroyEntity_w0_012,
        [0x8017AB38u] = SoTN_w0_012.LoadWeaponPalette_w0_012,
        [0x8017ABD0u] = SoTN_w0_012.SetSpriteBank1_w0_012,
        [0x8017ABF8u] = SoTN_w0_012.SetSpriteBank2_w0_012,
        [0x8017AC20u] = SoTN_w0_012.SetWeaponAnimation_w0_012,
        [0x8017AC48u] = SoTN_w0_012.DecelerateX_w0_012,
        [0x8017AC90u] = SoTN_w0_012.DecelerateY_w0_012,
        [0x8017ACD8u] = SoTN_w0_012.SetSpeedX_w0_012,
        [0x8017AD00u] = SoTN_w0_012.DestroyEntityWeapon_w0_012,
        [0x8017AD70u] = SoTN_w0_012.SetWeaponProperties_w0_012,
        [0x8017AE6Cu] = SoTN_w0_012.EntityWeaponAttack_w0_012,
        [0x8017B484u] = SoTN_w0_012.func_ptr_80170004_w0_012,
        [0x8017B9D0u] = SoTN_w0_012.func_ptr_80170008_w0_012,
        [0x8017BAC8u] = SoTN_w0_012.func_ptr_8017000C_w0_012,
        [0x8017BAD0u] = SoTN_w0_012.func_ptr_80170010_w0_012,
        [0x8017BAD8u] = SoTN_w0_012.func_ptr_80170014_w0_012,
        [0x8017BAE0u] = SoTN_w0_012.GetWeaponId_w0_012,
        [0x8017BAE8u] = SoTN_w0_012.EntityWeaponShieldSpell_w0_012,
        [0x8017BAF0u] = SoTN_w0_012.func_ptr_80170024_w0_012,
        [0x8017BAF8u] = SoTN_w0_012.func_ptr_80170028_w0_012,
        [0x8017BB00u] = SoTN_w0_012.WeaponUnused2C_w0_012,
        [0x8017BB08u] = SoTN_w0_012.WeaponUnused30_w0_012,
        [0x8017BB10u] = SoTN_w0_012.WeaponUnused34_w0_012,
        [0x8017BB18u] = SoTN_w0_012.WeaponUnused38_w0_012,
        [0x8017BB20u] = SoTN_w0_012.WeaponUnused3C_w0_012,
    };
}
