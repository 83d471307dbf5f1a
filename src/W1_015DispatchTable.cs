// Module: w1_015
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
/// <summary>
/// Registers the w1_015 overlay with the runtime by reporting its name, its start value, its load
/// base and its size, and by mapping entry addresses to handlers that take a CPU context and
/// memory. Every key lies inside Base to Base+Size, that is 0x8017D000 up to 0x80180000.
/// </summary>
public sealed class W1_015DispatchTable : IOverlay
{
    public string Name => "w1_015";
    public int LbaStart => 27030;
    /// <summary>
    /// Base is an absolute address, and Base plus Size gives the exclusive end 0x80180000.
    /// </summary>
    public uint Base => 0x8017D000u;
    /// <summary>
    /// 0x3000 bytes is 12 KiB.
    /// </summary>
    public uint Size => 0x00003000u;

    /// <summary>
    /// Keys are absolute addresses, not offsets, so 0x8017D7E4 sits at offset 0x7E4 from Base. The
    /// dictionary is built once per instance and exposed read-only, and an address with no entry
    /// has no handler.
    /// </summary>
    public IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017D7E4u] = SoTN_w1_015.DestroyEntity_w1_015,
        [0x8017D850u] = SoTN_w1_015.LoadWeaponPalette_w1_015,
        [0x8017D8E8u] = SoTN_w1_015.SetSpriteBank1_w1_015,
        [0x8017D910u] = SoTN_w1_015.SetSpriteBank2_w1_015,
        [0x8017D938u] = SoTN_w1_015.SetWeaponAnimation_w1_015,
        [0x8017D960u] = SoTN_w1_015.DecelerateX_w1_015,
        [0x8017D9A8u] = SoTN_w1_015.DecelerateY_w1_015,
        [0x8017D9F0u] = SoTN_w1_015.SetSpeedX_w1_015,
        [0x8017DA18u] = SoTN_w1_015.DestroyEntityWeapon_w1_015,
        [0x8017DA88u] = SoTN_w1_015.SetWeaponProperties_w1_015,
        [0x8017DB84u] = SoTN_w1_015.EntityWeaponAttack_w1_015,
        [0x8017DF14u] = SoTN_w1_015.func_ptr_80170004_w1_015,
        [0x8017E00Cu] = SoTN_w1_015.func_ptr_80170008_w1_015,
        [0x8017E17Cu] = SoTN_w1_015.func_ptr_8017000C_w1_015,
        [0x8017EA04u] = SoTN_w1_015.func_ptr_80170010_w1_015,
        [0x8017ED34u] = SoTN_w1_015.func_ptr_80170014_w1_015,
        [0x8017EF80u] = SoTN_w1_015.GetWeaponId_w1_015,
        [0x8017EF88u] = SoTN_w1_015.EntityWeaponShieldSpell_w1_015,
        [0x8017EF90u] = SoTN_w1_015.func_ptr_80170024_w1_015,
        [0x8017EF98u] = SoTN_w1_015.func_ptr_80170028_w1_015,
        [0x8017EFA0u] = SoTN_w1_015.WeaponUnused2C_w1_015,
        [0x8017EFA8u] = SoTN_w1_015.WeaponUnused30_w1_015,
        [0x8017EFB0u] = SoTN_w1_015.WeaponUnused34_w1_015,
        [0x8017EFB8u] = SoTN_w1_015.WeaponUnused38_w1_015,
        [0x8017EFC0u] = SoTN_w1_015.WeaponUnused3C_w1_015,
    };
}
