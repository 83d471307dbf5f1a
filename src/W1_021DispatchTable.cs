/*
 * Describes one overlay to the dispatch runtime through IOverlay: a fixed name, a start value, a
 * load base and size, and a table that maps entry addresses to handler methods taking the CPU
 * context and memory. Callers find a handler by its exact address, and every member returns a
 * constant.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public sealed class W1_021DispatchTable : IOverlay
{
    public string Name => "w1_021";
    public int LbaStart => 0x69EA;
    /// <summary>
    /// Base plus Size gives an end of 0x8018_0000, and every key in Functions lies inside that
    /// span.
    /// </summary>
    public uint Base => 0x8017_D000;
    public uint Size => 0x3000;

    /// <summary>
    /// Built once per instance. The indexer-style initializers mean a repeated address would
    /// quietly replace the earlier handler instead of throwing. The last 13 entries sit 8 bytes
    /// apart, from 0x8017_EB10 to 0x8017_EB70.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
        new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017_D7B4] = SoTN_w1_021.DestroyEntity_w1_021,
            [0x8017_D820] = SoTN_w1_021.LoadWeaponPalette_w1_021,
            [0x8017_D8B8] = SoTN_w1_021.SetSpriteBank1_w1_021,
            [0x8017_D8E0] = SoTN_w1_021.SetSpriteBank2_w1_021,
            [0x8017_D908] = SoTN_w1_021.SetWeaponAnimation_w1_021,
            [0x8017_D930] = SoTN_w1_021.DecelerateX_w1_021,
            [0x8017_D978] = SoTN_w1_021.DecelerateY_w1_021,
            [0x8017_D9C0] = SoTN_w1_021.SetSpeedX_w1_021,
            [0x8017_D9E8] = SoTN_w1_021.DestroyEntityWeapon_w1_021,
            [0x8017_DA58] = SoTN_w1_021.SetWeaponProperties_w1_021,
            [0x8017_DB54] = SoTN_w1_021.func_97000_8017AB54_w1_021,
            [0x8017_DF2C] = SoTN_w1_021.func_97000_8017AF2C_w1_021,
            [0x8017_E0A8] = SoTN_w1_021.EntityWeaponAttack_w1_021,
            [0x8017_E754] = SoTN_w1_021.func_ptr_80170004_w1_021,
            [0x8017_EB10] = SoTN_w1_021.func_ptr_80170008_w1_021,
            [0x8017_EB18] = SoTN_w1_021.func_ptr_8017000C_w1_021,
            [0x8017_EB20] = SoTN_w1_021.func_ptr_80170010_w1_021,
            [0x8017_EB28] = SoTN_w1_021.func_ptr_80170014_w1_021,
            [0x8017_EB30] = SoTN_w1_021.GetWeaponId_w1_021,
            [0x8017_EB38] = SoTN_w1_021.EntityWeaponShieldSpell_w1_021,
            [0x8017_EB40] = SoTN_w1_021.func_ptr_80170024_w1_021,
            [0x8017_EB48] = SoTN_w1_021.func_ptr_80170028_w1_021,
            [0x8017_EB50] = SoTN_w1_021.WeaponUnused2C_w1_021,
            [0x8017_EB58] = SoTN_w1_021.WeaponUnused30_w1_021,
            [0x8017_EB60] = SoTN_w1_021.WeaponUnused34_w1_021,
            [0x8017_EB68] = SoTN_w1_021.WeaponUnused38_w1_021,
            [0x8017_EB70] = SoTN_w1_021.WeaponUnused3C_w1_021,
        };
}
