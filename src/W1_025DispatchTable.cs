/*
 * Registers the overlay "w1_025" through IOverlay by mapping uint code addresses to recompiled
 * routines on SoTN_w1_025, each taking a CpuContext and an IMemory. A caller looks up an address
 * in Functions to run the matching routine, and Base and Size describe a 0x3000-byte region. The
 * table is built once per instance.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Dispatch table for overlay 'w1_025'.
/// </summary>
public sealed class W1_025DispatchTable : IOverlay
{
    public string Name => "w1_025";
    public int    LbaStart => 27170;

    /// <summary>
    /// Keys are 32-bit addresses written in decimal, so 2149049232u is 0x8017D390. The
    /// indexer-style initializer overwrites a repeated key instead of throwing. Looking up an
    /// absent address with the indexer throws KeyNotFoundException, while TryGetValue returns
    /// false.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [2149047156u] = SoTN_w1_025.DestroyEntity_w1_025,
            [2149047264u] = SoTN_w1_025.LoadWeaponPalette_w1_025,
            [2149047416u] = SoTN_w1_025.SetSpriteBank1_w1_025,
            [2149047456u] = SoTN_w1_025.SetSpriteBank2_w1_025,
            [2149047496u] = SoTN_w1_025.SetWeaponAnimation_w1_025,
            [2149047536u] = SoTN_w1_025.DecelerateX_w1_025,
            [2149047608u] = SoTN_w1_025.DecelerateY_w1_025,
            [2149047680u] = SoTN_w1_025.SetSpeedX_w1_025,
            [2149047720u] = SoTN_w1_025.DestroyEntityWeapon_w1_025,
            [2149047832u] = SoTN_w1_025.SetWeaponProperties_w1_025,
            [2149048084u] = SoTN_w1_025.func_B3000_8017AF14_w1_025,
            [2149048188u] = SoTN_w1_025.EntityWeaponAttack_w1_025,
            [2149049232u] = SoTN_w1_025.func_ptr_80170004_w1_025,
            [2149049240u] = SoTN_w1_025.func_ptr_80170008_w1_025,
            [2149049248u] = SoTN_w1_025.func_ptr_8017000C_w1_025,
            [2149049256u] = SoTN_w1_025.func_ptr_80170010_w1_025,
            [2149049264u] = SoTN_w1_025.func_ptr_80170014_w1_025,
            [2149049272u] = SoTN_w1_025.GetWeaponId_w1_025,
            [2149049280u] = SoTN_w1_025.EntityWeaponShieldSpell_w1_025,
            [2149052940u] = SoTN_w1_025.func_ptr_80170024_w1_025,
            [2149054696u] = SoTN_w1_025.func_ptr_80170028_w1_025,
            [2149054704u] = SoTN_w1_025.WeaponUnused2C_w1_025,
            [2149054712u] = SoTN_w1_025.WeaponUnused30_w1_025,
            [2149054720u] = SoTN_w1_025.WeaponUnused34_w1_025,
            [2149054728u] = SoTN_w1_025.WeaponUnused38_w1_025,
            [2149054736u] = SoTN_w1_025.WeaponUnused3C_w1_025,
        };

    public uint Base => 0x8017D000;
    /// <summary>
    /// With Base 0x8017D000, the region ends just before 0x80180000.
    /// </summary>
    public uint Size => 0x3000;
}
