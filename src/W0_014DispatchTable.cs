/*
 * Describes one memory overlay for the runtime: a fixed name, a start value, an address range, and
 * a table that maps exact addresses inside that range to C# handlers. Each handler takes the CPU
 * context and the memory as arguments.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W0_014DispatchTable : IOverlay
{
    public string Name => "w0_014";
    public int LbaStart => 26190;
    /// <summary>
    /// With Size, this covers 0x8017A000 up to but not including 0x8017D000. Every key in Functions
    /// falls inside it, from 0x8017A5BC to 0x8017B57C.
    /// </summary>
    public uint Base => 0x8017A000;
    public uint Size => 0x3000;

    /// <summary>
    /// Built once per instance and exposed read-only. Keys are exact addresses, so an address
    /// between two entries has no handler. With the indexer form, a repeated key would replace the
    /// earlier entry instead of throwing.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017A5BC] = SoTN_w0_014.DestroyEntity_w0_014,
            [0x8017A628] = SoTN_w0_014.LoadWeaponPalette_w0_014,
            [0x8017A6C0] = SoTN_w0_014.SetSpriteBank1_w0_014,
            [0x8017A6E8] = SoTN_w0_014.SetSpriteBank2_w0_014,
            [0x8017A710] = SoTN_w0_014.SetWeaponAnimation_w0_014,
            [0x8017A738] = SoTN_w0_014.DecelerateX_w0_014,
            [0x8017A780] = SoTN_w0_014.DecelerateY_w0_014,
            [0x8017A7C8] = SoTN_w0_014.SetSpeedX_w0_014,
            [0x8017A7DC] = SoTN_w0_014.func_8017A7DC_w0_014,
            [0x8017A7F0] = SoTN_w0_014.DestroyEntityWeapon_w0_014,
            [0x8017A860] = SoTN_w0_014.SetWeaponProperties_w0_014,
            [0x8017A95C] = SoTN_w0_014.EntityWeaponAttack_w0_014,
            [0x8017B2C8] = SoTN_w0_014.func_ptr_80170004_w0_014,
            [0x8017B51C] = SoTN_w0_014.func_ptr_80170008_w0_014,
            [0x8017B524] = SoTN_w0_014.func_ptr_8017000C_w0_014,
            [0x8017B52C] = SoTN_w0_014.func_ptr_80170010_w0_014,
            [0x8017B534] = SoTN_w0_014.func_ptr_80170014_w0_014,
            [0x8017B53C] = SoTN_w0_014.GetWeaponId_w0_014,
            [0x8017B544] = SoTN_w0_014.EntityWeaponShieldSpell_w0_014,
            [0x8017B54C] = SoTN_w0_014.func_ptr_80170024_w0_014,
            [0x8017B554] = SoTN_w0_014.func_ptr_80170028_w0_014,
            [0x8017B55C] = SoTN_w0_014.WeaponUnused2C_w0_014,
            [0x8017B564] = SoTN_w0_014.WeaponUnused30_w0_014,
            [0x8017B56C] = SoTN_w0_014.WeaponUnused34_w0_014,
            [0x8017B574] = SoTN_w0_014.WeaponUnused38_w0_014,
            [0x8017B57C] = SoTN_w0_014.WeaponUnused3C_w0_014
        };
}
