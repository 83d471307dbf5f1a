using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using static ZalriVel.Runtime.Runtime;

namespace Recompiled;

public sealed class W1_016DispatchTable : IOverlay
{
    public string Name => "w1_016";
    
    /// <summary>
    /// Disc sector the overlay image starts at.
    /// </summary>
    public int LbaStart => 27044;

    /// <summary>
    /// Base and Size together span 0x80170000 to 0x80172FFF (0x80170000 + 0x3000 - 1). Every key in
    /// Functions lies inside this span; the highest is 0x80171D6C.
    /// </summary>
    public uint Base => 0x80170000;
    public uint Size => 0x00003000;

    /// <summary>
    /// Keys are exact entry addresses in original code. These indexer initializers assign rather
    /// than add, so a repeated key silently replaces the earlier routine instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017060C] = SoTN_w1_016.DestroyEntity_w1_016,
        [0x80170678] = SoTN_w1_016.LoadWeaponPalette_w1_016,
        [0x80170710] = SoTN_w1_016.SetSpriteBank1_w1_016,
        [0x80170738] = SoTN_w1_016.SetSpriteBank2_w1_016,
        [0x80170760] = SoTN_w1_016.SetWeaponAnimation_w1_016,
        [0x80170788] = SoTN_w1_016.DecelerateX_w1_016,
        [0x801707D0] = SoTN_w1_016.DecelerateY_w1_016,
        [0x80170818] = SoTN_w1_016.SetSpeedX_w1_016,
        [0x80170840] = SoTN_w1_016.DestroyEntityWeapon_w1_016,
        [0x801708B0] = SoTN_w1_016.SetWeaponProperties_w1_016,
        [0x801709AC] = SoTN_w1_016.EntityWeaponAttack_w1_016,
        [0x80170D90] = SoTN_w1_016.func_ptr_80170004_w1_016,
        [0x80170EA0] = SoTN_w1_016.func_ptr_80170008_w1_016,
        [0x80171234] = SoTN_w1_016.func_ptr_8017000C_w1_016,
        [0x80171448] = SoTN_w1_016.func_ptr_80170010_w1_016,
        [0x801715C4] = SoTN_w1_016.func_ptr_80170014_w1_016,
        [0x80171D2C] = SoTN_w1_016.GetWeaponId_w1_016,
        [0x80171D34] = SoTN_w1_016.EntityWeaponShieldSpell_w1_016,
        [0x80171D3C] = SoTN_w1_016.func_ptr_80170024_w1_016,
        [0x80171D44] = SoTN_w1_016.func_ptr_80170028_w1_016,
        [0x80171D4C] = SoTN_w1_016.WeaponUnused2C_w1_016,
        [0x80171D54] = SoTN_w1_016.WeaponUnused30_w1_016,
        [0x80171D5C] = SoTN_w1_016.WeaponUnused34_w1_016,
        [0x80171D64] = SoTN_w1_016.WeaponUnused38_w1_016,
        [0x80171D6C] = SoTN_w1_016.WeaponUnused3C_w1_016
    };
}
