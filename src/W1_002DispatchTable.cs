using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

/// <summary>
/// Lookup for overlay w1_002. It maps each routine's entry address to its translated method.
/// </summary>
public sealed class W1_002DispatchTable : IOverlay
{
    public string Name => "w1_002";
    public int LbaStart => 26848;
    /// <summary>
    /// Base and Size bound the overlay window from 0x8017d000 up to, but not including, 0x80180000.
    /// Every key below falls inside it.
    /// </summary>
    public uint Base => 0x8017_d000;
    public uint Size => 0x3000;

    /// <summary>
    /// The initializer uses the indexer, so a repeated key silently replaces the earlier entry
    /// instead of throwing. From 0x8017e190 on, the entries sit 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017dbdc] = SoTN_w1_002.DestroyEntity_w1_002,
        [0x8017dc48] = SoTN_w1_002.LoadWeaponPalette_w1_002,
        [0x8017dce0] = SoTN_w1_002.SetSpriteBank1_w1_002,
        [0x8017dd08] = SoTN_w1_002.SetSpriteBank2_w1_002,
        [0x8017dd30] = SoTN_w1_002.SetWeaponAnimation_w1_002,
        [0x8017dd58] = SoTN_w1_002.DecelerateX_w1_002,
        [0x8017dda0] = SoTN_w1_002.DecelerateY_w1_002,
        [0x8017dde8] = SoTN_w1_002.SetSpeedX_w1_002,
        [0x8017de10] = SoTN_w1_002.DestroyEntityWeapon_w1_002,
        [0x8017de80] = SoTN_w1_002.SetWeaponProperties_w1_002,
        [0x8017df7c] = SoTN_w1_002.EntityWeaponAttack_w1_002,
        [0x8017e190] = SoTN_w1_002.func_ptr_80170004_w1_002,
        [0x8017e198] = SoTN_w1_002.func_ptr_80170008_w1_002,
        [0x8017e1a0] = SoTN_w1_002.func_ptr_8017000C_w1_002,
        [0x8017e1a8] = SoTN_w1_002.func_ptr_80170010_w1_002,
        [0x8017e1b0] = SoTN_w1_002.func_ptr_80170014_w1_002,
        [0x8017e1b8] = SoTN_w1_002.GetWeaponId_w1_002,
        [0x8017e1c0] = SoTN_w1_002.EntityWeaponShieldSpell_w1_002,
        [0x8017e1c8] = SoTN_w1_002.func_ptr_80170024_w1_002,
        [0x8017e1d0] = SoTN_w1_002.func_ptr_80170028_w1_002,
        [0x8017e1d8] = SoTN_w1_002.WeaponUnused2C_w1_002,
        [0x8017e1e0] = SoTN_w1_002.WeaponUnused30_w1_002,
        [0x8017e1e8] = SoTN_w1_002.WeaponUnused34_w1_002,
        [0x8017e1f0] = SoTN_w1_002.WeaponUnused38_w1_002,
        [0x8017e1f8] = SoTN_w1_002.WeaponUnused3C_w1_002,
    };
}
