/*
 * Describes overlay w1_030 through IOverlay: its name, a start LBA of 27240, a 0x3000-byte window
 * at 0x8017D000, and a table that maps entry addresses to the SoTN_w1_030 methods that run them.
 */
namespace Recompiled;
using ZalriVel.Runtime.Dispatch;
public sealed class W1_030DispatchTable : IOverlay
{
    public string Name => "w1_030";
    public int LbaStart => 27240;
    /// <summary>
    /// Base plus Size ends at 0x80180000 (exclusive). Every key in Functions lies inside that
    /// window, from 0x8017D6DC to 0x8017FC3C.
    /// </summary>
    public uint Base => 0x8017D000;
    public uint Size => 0x3000;

    /// <summary>
    /// Holds 23 entries, one method per address. The dictionary is built once per instance and
    /// exposed only as a read-only view.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017D6DC] = SoTN_w1_030.DestroyEntity_w1_030,
        [0x8017D748] = SoTN_w1_030.LoadWeaponPalette_w1_030,
        [0x8017D7E0] = SoTN_w1_030.SetSpriteBank1_w1_030,
        [0x8017D808] = SoTN_w1_030.SetSpriteBank2_w1_030,
        [0x8017D830] = SoTN_w1_030.DecelerateX_w1_030,
        [0x8017D878] = SoTN_w1_030.DecelerateY_w1_030,
        [0x8017D8C0] = SoTN_w1_030.SetSpeedX_w1_030,
        [0x8017D8E8] = SoTN_w1_030.SetWeaponProperties_w1_030,
        [0x8017D9E4] = SoTN_w1_030.EntityWeaponAttack_w1_030,
        [0x8017DBE0] = SoTN_w1_030.func_ptr_80170004_w1_030,
        [0x8017E7EC] = SoTN_w1_030.func_ptr_80170008_w1_030,
        [0x8017F3FC] = SoTN_w1_030.func_ptr_8017000C_w1_030,
        [0x8017F87C] = SoTN_w1_030.func_ptr_80170010_w1_030,
        [0x8017FBF4] = SoTN_w1_030.func_ptr_80170014_w1_030,
        [0x8017FBFC] = SoTN_w1_030.GetWeaponId_w1_030,
        [0x8017FC04] = SoTN_w1_030.EntityWeaponShieldSpell_w1_030,
        [0x8017FC0C] = SoTN_w1_030.func_ptr_80170024_w1_030,
        [0x8017FC14] = SoTN_w1_030.func_ptr_80170028_w1_030,
        [0x8017FC1C] = SoTN_w1_030.WeaponUnused2C_w1_030,
        [0x8017FC24] = SoTN_w1_030.WeaponUnused30_w1_030,
        [0x8017FC2C] = SoTN_w1_030.WeaponUnused34_w1_030,
        [0x8017FC34] = SoTN_w1_030.WeaponUnused38_w1_030,
        [0x8017FC3C] = SoTN_w1_030.WeaponUnused3C_w1_030,
    };
}
