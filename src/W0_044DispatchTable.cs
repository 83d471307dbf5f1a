/*
 * Describes one loadable overlay to the dispatch runtime: its name, starting logical block
 * address, load base and byte size, plus a table that maps entry addresses inside that range to
 * the static handlers that run them with the CPU context and memory.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W0_044DispatchTable : IOverlay
{
    public string Name => "w0_044";

    public int LbaStart => 26610;

    public uint Base => 0x8017a000;

    /// <summary>
    /// With Base 0x8017a000 and Size 12288 (0x3000), the overlay spans 0x8017a000 up to but not
    /// including 0x8017d000, and every key in Functions falls inside that span.
    /// </summary>
    public uint Size => 12288;

    /// <summary>
    /// Lookups need the exact entry address, and an address with no entry has no handler; the
    /// indexer syntax means a repeated key would quietly replace the earlier handler rather than
    /// throw.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017a2c0] = SoTN_w0_044.DestroyEntity_w0_044,
        [0x8017a32c] = SoTN_w0_044.LoadWeaponPalette_w0_044,
        [0x8017a3c4] = SoTN_w0_044.SetSpriteBank1_w0_044,
        [0x8017a3ec] = SoTN_w0_044.SetSpriteBank2_w0_044,
        [0x8017a414] = SoTN_w0_044.DestroyEntityWeapon_w0_044,
        [0x8017a484] = SoTN_w0_044.SetWeaponProperties_w0_044,
        [0x8017a580] = SoTN_w0_044.EntityWeaponAttack_w0_044,
        [0x8017a7dc] = SoTN_w0_044.func_8017A7DC_w0_044,
        [0x8017aeb4] = SoTN_w0_044.func_ptr_80170004_w0_044,
        [0x8017aebc] = SoTN_w0_044.func_ptr_80170008_w0_044,
        [0x8017aec4] = SoTN_w0_044.func_ptr_8017000C_w0_044,
        [0x8017aecc] = SoTN_w0_044.func_ptr_80170010_w0_044,
        [0x8017aed4] = SoTN_w0_044.func_ptr_80170014_w0_044,
        [0x8017aedc] = SoTN_w0_044.GetWeaponId_w0_044,
        [0x8017aee4] = SoTN_w0_044.EntityWeaponShieldSpell_w0_044,
        [0x8017aeec] = SoTN_w0_044.func_ptr_80170024_w0_044,
        [0x8017aef4] = SoTN_w0_044.func_ptr_80170028_w0_044,
        [0x8017aefc] = SoTN_w0_044.WeaponUnused2C_w0_044,
        [0x8017af04] = SoTN_w0_044.WeaponUnused30_w0_044,
        [0x8017af0c] = SoTN_w0_044.WeaponUnused34_w0_044,
        [0x8017af14] = SoTN_w0_044.WeaponUnused38_w0_044,
        [0x8017af1c] = SoTN_w0_044.WeaponUnused3C_w0_044,
    };
}
