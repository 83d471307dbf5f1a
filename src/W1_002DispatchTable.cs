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
    /// Base and Size bound the overlay window from 0x80170000 up to, but not including, 0x80173000.
    /// Every key below falls inside it.
    /// </summary>
    public uint Base => 0x8017_0000;
    public uint Size => 0x3000;

    /// <summary>
    /// The initializer uses the indexer, so a repeated key silently replaces the earlier entry
    /// instead of throwing. From 0x80171190 on, the entries sit 8 bytes apart.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x80170bdc] = SoTN_w1_002.DestroyEntity_w1_002,
        [0x80170c48] = SoTN_w1_002.LoadWeaponPalette_w1_002,
        [0x80170ce0] = SoTN_w1_002.SetSpriteBank1_w1_002,
        [0x80170d08] = SoTN_w1_002.SetSpriteBank2_w1_002,
        [0x80170d30] = SoTN_w1_002.SetWeaponAnimation_w1_002,
        [0x80170d58] = SoTN_w1_002.DecelerateX_w1_002,
        [0x80170da0] = SoTN_w1_002.DecelerateY_w1_002,
        [0x80170de8] = SoTN_w1_002.SetSpeedX_w1_002,
        [0x80170e10] = SoTN_w1_002.DestroyEntityWeapon_w1_002,
        [0x80170e80] = SoTN_w1_002.SetWeaponProperties_w1_002,
        [0x80170f7c] = SoTN_w1_002.EntityWeaponAttack_w1_002,
        [0x80171190] = SoTN_w1_002.func_ptr_80170004_w1_002,
        [0x80171198] = SoTN_w1_002.func_ptr_80170008_w1_002,
        [0x801711a0] = SoTN_w1_002.func_ptr_8017000C_w1_002,
        [0x801711a8] = SoTN_w1_002.func_ptr_80170010_w1_002,
        [0x801711b0] = SoTN_w1_002.func_ptr_80170014_w1_002,
        [0x801711b8] = SoTN_w1_002.GetWeaponId_w1_002,
        [0x801711c0] = SoTN_w1_002.EntityWeaponShieldSpell_w1_002,
        [0x801711c8] = SoTN_w1_002.func_ptr_80170024_w1_002,
        [0x801711d0] = SoTN_w1_002.func_ptr_80170028_w1_002,
        [0x801711d8] = SoTN_w1_002.WeaponUnused2C_w1_002,
        [0x801711e0] = SoTN_w1_002.WeaponUnused30_w1_002,
        [0x801711e8] = SoTN_w1_002.WeaponUnused34_w1_002,
        [0x801711f0] = SoTN_w1_002.WeaponUnused38_w1_002,
        [0x801711f8] = SoTN_w1_002.WeaponUnused3C_w1_002,
    };
}
