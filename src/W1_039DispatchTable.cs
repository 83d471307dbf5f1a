/*
 * Describes one overlay to the runtime: its name, a starting block number, the guest memory range
 * it occupies, and a table from guest entry addresses to the C# methods that implement them. Each
 * method takes the CPU context and memory, so code holding one of these addresses can look it up
 * and call the matching method.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_039DispatchTable : IOverlay
{
    public string Name => "w1_039";
    public int LbaStart => 27366;
    /// <summary>
    /// Base plus Size covers 0x8017D000 up to 0x80180000, exclusive, and every key in Functions
    /// falls inside that range.
    /// </summary>
    public uint Base => 0x8017D000u;
    public uint Size => 0x3000u;
    /// <summary>
    /// Built once per instance and exposed only through the read-only interface, so callers cannot
    /// add or replace entries.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017DDECu] = SoTN_w1_039.DestroyEntity_w1_039,
        [0x8017DE58u] = SoTN_w1_039.LoadWeaponPalette_w1_039,
        [0x8017DEF0u] = SoTN_w1_039.SetSpriteBank1_w1_039,
        [0x8017DF18u] = SoTN_w1_039.SetSpriteBank2_w1_039,
        [0x8017DF40u] = SoTN_w1_039.SetWeaponAnimation_w1_039,
        [0x8017DF68u] = SoTN_w1_039.DecelerateX_w1_039,
        [0x8017DFB0u] = SoTN_w1_039.DecelerateY_w1_039,
        [0x8017DFF8u] = SoTN_w1_039.SetSpeedX_w1_039,
        [0x8017E020u] = SoTN_w1_039.DestroyEntityWeapon_w1_039,
        [0x8017E090u] = SoTN_w1_039.SetWeaponProperties_w1_039,
        [0x8017E18Cu] = SoTN_w1_039.EntityWeaponAttack_w1_039,
        [0x8017E3E8u] = SoTN_w1_039.func_ptr_80170004_w1_039,
        [0x8017E9C0u] = SoTN_w1_039.func_ptr_80170008_w1_039,
        [0x8017E9C8u] = SoTN_w1_039.func_ptr_8017000C_w1_039,
        [0x8017E9D0u] = SoTN_w1_039.func_ptr_80170010_w1_039,
        [0x8017E9D8u] = SoTN_w1_039.func_ptr_80170014_w1_039,
        [0x8017E9E0u] = SoTN_w1_039.GetWeaponId_w1_039,
        [0x8017E9E8u] = SoTN_w1_039.EntityWeaponShieldSpell_w1_039,
        [0x8017E9F0u] = SoTN_w1_039.func_ptr_80170024_w1_039,
        [0x8017E9F8u] = SoTN_w1_039.func_ptr_80170028_w1_039,
        [0x8017EA00u] = SoTN_w1_039.WeaponUnused2C_w1_039,
        [0x8017EA08u] = SoTN_w1_039.WeaponUnused30_w1_039,
        [0x8017EA10u] = SoTN_w1_039.WeaponUnused34_w1_039,
        [0x8017EA18u] = SoTN_w1_039.WeaponUnused38_w1_039,
        [0x8017EA20u] = SoTN_w1_039.WeaponUnused3C_w1_039
    };
}
