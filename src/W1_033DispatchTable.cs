/*
 * Describes one overlay code region with its name, load position, base address and size, and maps
 * entry addresses inside it to handlers that each run against a CpuContext and an IMemory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public sealed class W1_033DispatchTable : IOverlay
{
    public string Name => "w1_033";
    public int LbaStart => 27282;
    /// <summary>
    /// Base plus Size spans 0x8017D000 up to 0x80180000, exclusive; every key in Functions falls
    /// inside, from 0x8017DC58 to 0x8017E2C0.
    /// </summary>
    public uint Base => 0x8017D000;
    public uint Size => 0x3000;
    /// <summary>
    /// Built once per instance with 25 entries; from 0x8017E258 on, the keys step by 8 bytes. The
    /// indexer-style initializer means a repeated address would silently replace the earlier
    /// handler rather than throw.
    /// </summary>
    public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
    {
        [0x8017DC58] = SoTN_w1_033.DestroyEntity_w1_033,
        [0x8017DCC4] = SoTN_w1_033.LoadWeaponPalette_w1_033,
        [0x8017DD5C] = SoTN_w1_033.SetSpriteBank1_w1_033,
        [0x8017DD84] = SoTN_w1_033.SetSpriteBank2_w1_033,
        [0x8017DDAC] = SoTN_w1_033.SetWeaponAnimation_w1_033,
        [0x8017DDD4] = SoTN_w1_033.DecelerateX_w1_033,
        [0x8017DE1C] = SoTN_w1_033.DecelerateY_w1_033,
        [0x8017DE64] = SoTN_w1_033.SetSpeedX_w1_033,
        [0x8017DE8C] = SoTN_w1_033.DestroyEntityWeapon_w1_033,
        [0x8017DEFC] = SoTN_w1_033.SetWeaponProperties_w1_033,
        [0x8017DFF8] = SoTN_w1_033.EntityWeaponAttack_w1_033,
        [0x8017E258] = SoTN_w1_033.func_ptr_80170004_w1_033,
        [0x8017E260] = SoTN_w1_033.func_ptr_80170008_w1_033,
        [0x8017E268] = SoTN_w1_033.func_ptr_8017000C_w1_033,
        [0x8017E270] = SoTN_w1_033.func_ptr_80170010_w1_033,
        [0x8017E278] = SoTN_w1_033.func_ptr_80170014_w1_033,
        [0x8017E280] = SoTN_w1_033.GetWeaponId_w1_033,
        [0x8017E288] = SoTN_w1_033.EntityWeaponShieldSpell_w1_033,
        [0x8017E290] = SoTN_w1_033.func_ptr_80170024_w1_033,
        [0x8017E298] = SoTN_w1_033.func_ptr_80170028_w1_033,
        [0x8017E2A0] = SoTN_w1_033.WeaponUnused2C_w1_033,
        [0x8017E2A8] = SoTN_w1_033.WeaponUnused30_w1_033,
        [0x8017E2B0] = SoTN_w1_033.WeaponUnused34_w1_033,
        [0x8017E2B8] = SoTN_w1_033.WeaponUnused38_w1_033,
        [0x8017E2C0] = SoTN_w1_033.WeaponUnused3C_w1_033,
    };
}
