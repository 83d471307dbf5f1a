/*
 * Describes one memory overlay to the runtime through IOverlay: its name, a start value, a base
 * address and size, and a table mapping addresses to C# handlers. Each handler takes the CPU
 * context and memory, so a caller can look up an address in Functions and run the matching method.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W1_049DispatchTable : IOverlay
    {
        public string Name => "w1_049";
        public int LbaStart => 27506;
        /// <summary>
        /// Base plus Size bounds the region: 0x8017D000 + 0x3000 = 0x80180000, so it covers
        /// addresses up to but not including 0x80180000. Every key in Functions lies inside it,
        /// from 0x8017E14C to 0x8017F8C4.
        /// </summary>
        public uint Base => 0x8017D000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// Built once per instance and exposed read-only. A lookup matches only an exact listed
        /// address. With indexer initializers a repeated key would silently replace the earlier
        /// entry instead of throwing, but each key here is distinct.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017E14Cu] = SoTN_w1_049.DestroyEntity_w1_049,
                [0x8017E1B8u] = SoTN_w1_049.LoadWeaponPalette_w1_049,
                [0x8017E250u] = SoTN_w1_049.SetSpriteBank1_w1_049,
                [0x8017E278u] = SoTN_w1_049.SetSpriteBank2_w1_049,
                [0x8017E2A0u] = SoTN_w1_049.SetWeaponAnimation_w1_049,
                [0x8017E2C8u] = SoTN_w1_049.DecelerateX_w1_049,
                [0x8017E310u] = SoTN_w1_049.DecelerateY_w1_049,
                [0x8017E358u] = SoTN_w1_049.SetSpeedX_w1_049,
                [0x8017E380u] = SoTN_w1_049.DestroyEntityWeapon_w1_049,
                [0x8017E3F0u] = SoTN_w1_049.SetWeaponProperties_w1_049,
                [0x8017E4ECu] = SoTN_w1_049.EntityWeaponAttack_w1_049,
                [0x8017E88Cu] = SoTN_w1_049.func_15B000_8017B88C_w1_049,
                [0x8017EA48u] = SoTN_w1_049.func_ptr_80170004_w1_049,
                [0x8017ED2Cu] = SoTN_w1_049.func_ptr_80170008_w1_049,
                [0x8017F14Cu] = SoTN_w1_049.func_ptr_8017000C_w1_049,
                [0x8017F458u] = SoTN_w1_049.func_ptr_80170010_w1_049,
                [0x8017F720u] = SoTN_w1_049.func_ptr_80170014_w1_049,
                [0x8017F884u] = SoTN_w1_049.GetWeaponId_w1_049,
                [0x8017F88Cu] = SoTN_w1_049.EntityWeaponShieldSpell_w1_049,
                [0x8017F894u] = SoTN_w1_049.func_ptr_80170024_w1_049,
                [0x8017F89Cu] = SoTN_w1_049.func_ptr_80170028_w1_049,
                [0x8017F8A4u] = SoTN_w1_049.WeaponUnused2C_w1_049,
                [0x8017F8ACu] = SoTN_w1_049.WeaponUnused30_w1_049,
                [0x8017F8B4u] = SoTN_w1_049.WeaponUnused34_w1_049,
                [0x8017F8BCu] = SoTN_w1_049.WeaponUnused38_w1_049,
                [0x8017F8C4u] = SoTN_w1_049.WeaponUnused3C_w1_049,
            };
    }
}
