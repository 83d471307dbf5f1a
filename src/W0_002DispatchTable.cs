/*
 * Registers an overlay named "w0_002" with the runtime. It gives where the overlay sits on disc
 * and in memory, and maps each function's start address to the C# method that implements it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_002DispatchTable : IOverlay {
    public string Name => "w0_002";
    public int LbaStart => 26022;
    public uint Base => 0x8017A000u;
    /// <summary>
    /// Base 0x8017A000 plus Size 0x3000 ends at 0x8017D000, so every key in Functions (0x8017ABDC
    /// to 0x8017B1F8) lies inside this range.
    /// </summary>
    public uint Size => 0x3000u;

    /// <summary>
    /// Look entries up by key, not by method name, since names carry other addresses:
    /// func_ptr_80170004 is stored at 0x8017B190. From there the keys step by 8 bytes each. The
    /// dictionary is built once per instance and has no setter.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017ABDCu] = SoTN_w0_002.DestroyEntity_w0_002,
        [0x8017AC48u] = SoTN_w0_002.LoadWeaponPalette_w0_002,
        [0x8017ACE0u] = SoTN_w0_002.SetSpriteBank1_w0_002,
        [0x8017AD08u] = SoTN_w0_002.SetSpriteBank2_w0_002,
        [0x8017AD30u] = SoTN_w0_002.SetWeaponAnimation_w0_002,
        [0x8017AD58u] = SoTN_w0_002.DecelerateX_w0_002,
        [0x8017ADA0u] = SoTN_w0_002.DecelerateY_w0_002,
        [0x8017ADE8u] = SoTN_w0_002.SetSpeedX_w0_002,
        [0x8017AE10u] = SoTN_w0_002.DestroyEntityWeapon_w0_002,
        [0x8017AE80u] = SoTN_w0_002.SetWeaponProperties_w0_002,
        [0x8017AF7Cu] = SoTN_w0_002.EntityWeaponAttack_w0_002,
        [0x8017B190u] = SoTN_w0_002.func_ptr_80170004_w0_002,
        [0x8017B198u] = SoTN_w0_002.func_ptr_80170008_w0_002,
        [0x8017B1A0u] = SoTN_w0_002.func_ptr_8017000C_w0_002,
        [0x8017B1A8u] = SoTN_w0_002.func_ptr_80170010_w0_002,
        [0x8017B1B0u] = SoTN_w0_002.func_ptr_80170014_w0_002,
        [0x8017B1B8u] = SoTN_w0_002.GetWeaponId_w0_002,
        [0x8017B1C0u] = SoTN_w0_002.EntityWeaponShieldSpell_w0_002,
        [0x8017B1C8u] = SoTN_w0_002.func_ptr_80170024_w0_002,
        [0x8017B1D0u] = SoTN_w0_002.func_ptr_80170028_w0_002,
        [0x8017B1D8u] = SoTN_w0_002.WeaponUnused2C_w0_002,
        [0x8017B1E0u] = SoTN_w0_002.WeaponUnused30_w0_002,
        [0x8017B1E8u] = SoTN_w0_002.WeaponUnused34_w0_002,
        [0x8017B1F0u] = SoTN_w0_002.WeaponUnused38_w0_002,
        [0x8017B1F8u] = SoTN_w0_002.WeaponUnused3C_w0_002,
    };
}
