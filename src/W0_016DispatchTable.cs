/*
 * Maps entry addresses inside one memory overlay to the C# methods that implement them, alongside
 * the overlay's name, start block, base address and size, all exposed through IOverlay. A caller
 * holding an address can look it up in Functions and invoke the matching method with the CPU
 * context and memory.
 */
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public sealed class W0_016DispatchTable : IOverlay
{
    public string Name => "w0_016";
    public int LbaStart => 26218;
    public uint Base => 0x8017A000u;
    /// <summary>
    /// With Base at 0x8017A000, the overlay spans up to 0x8017D000, exclusive. Every key in
    /// Functions, from 0x8017A60C to 0x8017BD6C, falls inside that range.
    /// </summary>
    public uint Size => 0x00003000u;

    /// <summary>
    /// Keys must be exact entry addresses. Because the initializer uses indexer syntax, a repeated
    /// key would replace the earlier entry instead of throwing. The table is built once per
    /// instance and exposed read-only.
    /// </summary>
    public IReadOnlyDictionary<uint, System.Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } =
        new Dictionary<uint, System.Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>> {
            [0x8017A60Cu] = SoTN_w0_016.DestroyEntity_w0_016,
            [0x8017A678u] = SoTN_w0_016.LoadWeaponPalette_w0_016,
            [0x8017A710u] = SoTN_w0_016.SetSpriteBank1_w0_016,
            [0x8017A738u] = SoTN_w0_016.SetSpriteBank2_w0_016,
            [0x8017A760u] = SoTN_w0_016.SetWeaponAnimation_w0_016,
            [0x8017A788u] = SoTN_w0_016.DecelerateX_w0_016,
            [0x8017A7D0u] = SoTN_w0_016.DecelerateY_w0_016,
            [0x8017A7DCu] = SoTN_w0_016.func_8017A7DC_w0_016,
            [0x8017A818u] = SoTN_w0_016.SetSpeedX_w0_016,
            [0x8017A840u] = SoTN_w0_016.DestroyEntityWeapon_w0_016,
            [0x8017A8B0u] = SoTN_w0_016.SetWeaponProperties_w0_016,
            [0x8017A9ACu] = SoTN_w0_016.EntityWeaponAttack_w0_016,
            [0x8017AD90u] = SoTN_w0_016.func_ptr_80170004_w0_016,
            [0x8017AEA0u] = SoTN_w0_016.func_ptr_80170008_w0_016,
            [0x8017B234u] = SoTN_w0_016.func_ptr_8017000C_w0_016,
            [0x8017B448u] = SoTN_w0_016.func_ptr_80170010_w0_016,
            [0x8017B5C4u] = SoTN_w0_016.func_ptr_80170014_w0_016,
            [0x8017BD2Cu] = SoTN_w0_016.GetWeaponId_w0_016,
            [0x8017BD34u] = SoTN_w0_016.EntityWeaponShieldSpell_w0_016,
            [0x8017BD3Cu] = SoTN_w0_016.func_ptr_80170024_w0_016,
            [0x8017BD44u] = SoTN_w0_016.func_ptr_80170028_w0_016,
            [0x8017BD4Cu] = SoTN_w0_016.WeaponUnused2C_w0_016,
            [0x8017BD54u] = SoTN_w0_016.WeaponUnused30_w0_016,
            [0x8017BD5Cu] = SoTN_w0_016.WeaponUnused34_w0_016,
            [0x8017BD64u] = SoTN_w0_016.WeaponUnused38_w0_016,
            [0x8017BD6Cu] = SoTN_w0_016.WeaponUnused3C_w0_016,

        };
}
