/*
 * Describes one overlay to the runtime through IOverlay: its name, a start block, a load address
 * range, and a table mapping entry addresses to static handlers that take a CpuContext and
 * IMemory. The table is built once per instance and exposed read-only, so callers find handlers by
 * address.
 */
#pragma warning disable 8073
#pragma warning disable 3021
#pragma warning disable 8981
#pragma warning disable CS8981

using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled;

/// Dispatch table for overlay 'w0_051'.
public sealed class W0_051DispatchTable : IOverlay
{
    public string Name => "w0_051";
    public int LbaStart => 26708;
    /// <summary>
    /// Base plus Size bounds the overlay: 0x8017A000 + 0x3000 ends at 0x8017D000, and every key in
    /// Functions lies below that.
    /// </summary>
    public uint Base => 0x8017A000u;
    public uint Size => 0x0003000u;

    /// <summary>
    /// Indexer assignment means a repeated address would quietly replace the earlier handler rather
    /// than throw. Lookups match exact entry addresses only, so an address inside a function finds
    /// nothing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017AED4u] = SoTN_w0_051.DestroyEntity_w0_051,
            [0x8017AF40u] = SoTN_w0_051.LoadWeaponPalette_w0_051,
            [0x8017AFD8u] = SoTN_w0_051.SetSpriteBank1_w0_051,
            [0x8017B000u] = SoTN_w0_051.SetSpriteBank2_w0_051,
            [0x8017B028u] = SoTN_w0_051.DecelerateX_w0_051,
            [0x8017B070u] = SoTN_w0_051.DecelerateY_w0_051,
            [0x8017B0B8u] = SoTN_w0_051.SetSpeedX_w0_051,
            [0x8017B0E0u] = SoTN_w0_051.SetWeaponProperties_w0_051,
            [0x8017B1DCu] = SoTN_w0_051.func_169000_8017B1DC_w0_051,
            [0x8017B51Cu] = SoTN_w0_051.EntityWeaponAttack_w0_051,
            [0x8017B7BCu] = SoTN_w0_051.func_ptr_80170004_w0_051,
            [0x8017BA64u] = SoTN_w0_051.func_ptr_80170008_w0_051,
            [0x8017C080u] = SoTN_w0_051.func_ptr_8017000C_w0_051,
            [0x8017C088u] = SoTN_w0_051.func_ptr_80170010_w0_051,
            [0x8017C090u] = SoTN_w0_051.func_ptr_80170014_w0_051,
            [0x8017C098u] = SoTN_w0_051.GetWeaponId_w0_051,
            [0x8017C0A0u] = SoTN_w0_051.EntityWeaponShieldSpell_w0_051,
            [0x8017C0A8u] = SoTN_w0_051.func_ptr_80170024_w0_051,
            [0x8017C0B0u] = SoTN_w0_051.func_ptr_80170028_w0_051,
            [0x8017C0B8u] = SoTN_w0_051.WeaponUnused2C_w0_051,
            [0x8017C0C0u] = SoTN_w0_051.WeaponUnused30_w0_051,
            [0x8017C0C8u] = SoTN_w0_051.WeaponUnused34_w0_051,
            [0x8017C0D0u] = SoTN_w0_051.WeaponUnused38_w0_051,
            [0x8017C0D8u] = SoTN_w0_051.WeaponUnused3C_w0_051,
        };
}
