/*
 * Describes one loadable code overlay to the dispatch runtime: its name, starting LBA, the guest
 * address range it occupies, and a table mapping guest entry addresses to translated C# methods.
 * Every key in that table lies inside Base to Base + Size.
 */
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W0_040DispatchTable : IOverlay
{
    /// <summary>
    /// Matches the _w0_040 suffix carried by every handler method name below.
    /// </summary>
    public string Name => "w0_040";
    public int LbaStart => 26554;
    /// <summary>
    /// With Size this gives the exclusive end 0x8017A000 + 0x3000 = 0x8017D000.
    /// </summary>
    public uint Base => 0x8017A000;
    public uint Size => 0x3000u;

    /// <summary>
    /// Keys are guest function entry addresses, and each value runs that function against the CPU
    /// context and memory. Lookup is by exact address, so an address not listed has no handler in
    /// this table.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>>
    {
        [0x8017A874] = SoTN_w0_040.DestroyEntity_w0_040,
        [0x8017A8E0] = SoTN_w0_040.LoadWeaponPalette_w0_040,
        [0x8017A978] = SoTN_w0_040.SetSpriteBank1_w0_040,
        [0x8017A9A0] = SoTN_w0_040.SetSpriteBank2_w0_040,
        [0x8017A9C8] = SoTN_w0_040.SetWeaponAnimation_w0_040,
        [0x8017A9F0] = SoTN_w0_040.DecelerateX_w0_040,
        [0x8017AA38] = SoTN_w0_040.DecelerateY_w0_040,
        [0x8017AA80] = SoTN_w0_040.SetSpeedX_w0_040,
        [0x8017AAA8] = SoTN_w0_040.DestroyEntityWeapon_w0_040,
        [0x8017AB18] = SoTN_w0_040.SetWeaponProperties_w0_040,
        [0x8017AC14] = SoTN_w0_040.func_11C000_8017AC14_w0_040,
        [0x8017AC94] = SoTN_w0_040.EntityWeaponAttack_w0_040,
        [0x8017B010] = SoTN_w0_040.func_ptr_80170004_w0_040,
        [0x8017B2DC] = SoTN_w0_040.func_ptr_80170008_w0_040,
        [0x8017B434] = SoTN_w0_040.func_ptr_8017000C_w0_040,
        [0x8017B4E8] = SoTN_w0_040.func_ptr_80170010_w0_040,
        [0x8017B4F0] = SoTN_w0_040.func_ptr_80170014_w0_040,
        [0x8017B4F8] = SoTN_w0_040.GetWeaponId_w0_040,
        [0x8017B500] = SoTN_w0_040.EntityWeaponShieldSpell_w0_040,
        [0x8017B508] = SoTN_w0_040.func_ptr_80170024_w0_040,
        [0x8017B510] = SoTN_w0_040.func_ptr_80170028_w0_040,
        [0x8017B518] = SoTN_w0_040.WeaponUnused2C_w0_040,
        [0x8017B520] = SoTN_w0_040.WeaponUnused30_w0_040,
        [0x8017B528] = SoTN_w0_040.WeaponUnused34_w0_040,
        [0x8017B530] = SoTN_w0_040.WeaponUnused38_w0_040,
        [0x8017B538] = SoTN_w0_040.WeaponUnused3C_w0_040,
    };
}
