/*
 * Describes one loadable code region as fixed data: its name, an LbaStart value, the guest load
 * address and byte size, plus a map from guest entry addresses to the recompiled methods for the
 * code at those addresses. Every member returns a constant or a table built once per instance, so
 * nothing changes after construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W1_001DispatchTable : IOverlay
    {
        public string Name => "w1_001";
        public int LbaStart => 26834;
        /// <summary>
        /// The region runs from 0x8017D000 up to Base + Size = 0x80180000, exclusive, and every key
        /// in Functions falls inside it.
        /// </summary>
        public uint Base => 0x8017D000u;
        public uint Size => 0x00003000u;

        /// <summary>
        /// The index initializer calls the dictionary's setter, so a repeated address would
        /// silently replace the earlier entry instead of throwing. Each value takes the same
        /// (CpuContext, IMemory) pair as the recompiled methods.
        /// </summary>
        public IReadOnlyDictionary<uint, System.Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, System.Action<CpuContext, ZalriVel.Runtime.Memory.IMemory>>{
            [0x8017E014u] = SoTN_w1_001.DestroyEntity_w1_001,
            [0x8017E080u] = SoTN_w1_001.LoadWeaponPalette_w1_001,
            [0x8017E118u] = SoTN_w1_001.SetSpriteBank1_w1_001,
            [0x8017E140u] = SoTN_w1_001.SetSpriteBank2_w1_001,
            [0x8017E168u] = SoTN_w1_001.SetWeaponAnimation_w1_001,
            [0x8017E190u] = SoTN_w1_001.DecelerateX_w1_001,
            [0x8017E1D8u] = SoTN_w1_001.DecelerateY_w1_001,
            [0x8017E220u] = SoTN_w1_001.SetSpeedX_w1_001,
            [0x8017E248u] = SoTN_w1_001.DestroyEntityWeapon_w1_001,
            [0x8017E2B8u] = SoTN_w1_001.SetWeaponProperties_w1_001,
            [0x8017E3B4u] = SoTN_w1_001.EntityWeaponAttack_w1_001,
            [0x8017ECCCu] = SoTN_w1_001.func_ptr_80170004_w1_001,
            [0x8017F1FCu] = SoTN_w1_001.func_ptr_80170008_w1_001,
            [0x8017F3D0u] = SoTN_w1_001.func_ptr_8017000C_w1_001,
            [0x8017F3D8u] = SoTN_w1_001.func_ptr_80170010_w1_001,
            [0x8017F3E0u] = SoTN_w1_001.func_ptr_80170014_w1_001,
            [0x8017F3E8u] = SoTN_w1_001.GetWeaponId_w1_001,
            [0x8017F3F0u] = SoTN_w1_001.EntityWeaponShieldSpell_w1_001,
            [0x8017F3F8u] = SoTN_w1_001.func_ptr_80170024_w1_001,
            [0x8017F400u] = SoTN_w1_001.func_ptr_80170028_w1_001,
            [0x8017F408u] = SoTN_w1_001.WeaponUnused2C_w1_001,
            [0x8017F410u] = SoTN_w1_001.WeaponUnused30_w1_001,
            [0x8017F418u] = SoTN_w1_001.WeaponUnused34_w1_001,
            [0x8017F420u] = SoTN_w1_001.WeaponUnused38_w1_001,
            [0x8017F428u] = SoTN_w1_001.WeaponUnused3C_w1_001,
        };
    }
}
