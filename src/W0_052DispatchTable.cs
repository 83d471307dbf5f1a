/*
 * Describes one loadable code region through the IOverlay interface: a name, a starting block
 * number, a base address, a byte size, and a table that maps entry addresses in that region to
 * handler methods. Each handler takes a CpuContext and an IMemory, so a caller can look up an
 * address in Functions and run the matching method against the current CPU state and memory.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;

namespace Recompiled
{
    public sealed class W0_052DispatchTable : IOverlay
    {
        public string Name => "w0_052";
        public int LbaStart => 26722;
        public uint Base => 0x8017A000u;
        /// <summary>
        /// With a base of 0x8017A000 and a size of 0x3000, the region ends just before 0x8017D000,
        /// so every key in Functions, from 0x8017ACB0 to 0x8017CB7C, falls inside it.
        /// </summary>
        public uint Size => 0x3000u;
        /// <summary>
        /// The property initializer builds this table once per instance and exposes it only through
        /// a read-only interface. With indexer-style initialization, a repeated key would silently
        /// keep its last entry instead of throwing, but every key here is distinct.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017ACB0u] = SoTN_w0_052.DestroyEntity_w0_052,
            [0x8017AD1Cu] = SoTN_w0_052.LoadWeaponPalette_w0_052,
            [0x8017ADB4u] = SoTN_w0_052.SetSpriteBank1_w0_052,
            [0x8017ADDCu] = SoTN_w0_052.SetSpriteBank2_w0_052,
            [0x8017AE04u] = SoTN_w0_052.SetWeaponAnimation_w0_052,
            [0x8017AE2Cu] = SoTN_w0_052.DecelerateX_w0_052,
            [0x8017AE74u] = SoTN_w0_052.DecelerateY_w0_052,
            [0x8017AEBCu] = SoTN_w0_052.SetSpeedX_w0_052,
            [0x8017AEE4u] = SoTN_w0_052.DestroyEntityWeapon_w0_052,
            [0x8017AF54u] = SoTN_w0_052.SetWeaponProperties_w0_052,
            [0x8017B050u] = SoTN_w0_052.EntityWeaponAttack_w0_052,
            [0x8017B604u] = SoTN_w0_052.func_ptr_80170008_w0_052,
            [0x8017B60Cu] = SoTN_w0_052.func_ptr_8017000C_w0_052,
            [0x8017B614u] = SoTN_w0_052.func_ptr_80170010_w0_052,
            [0x8017B61Cu] = SoTN_w0_052.func_ptr_80170014_w0_052,
            [0x8017B624u] = SoTN_w0_052.GetWeaponId_w0_052,
            [0x8017B62Cu] = SoTN_w0_052.EntityWeaponShieldSpell_w0_052,
            [0x8017C568u] = SoTN_w0_052.func_ptr_80170004_w0_052,
            [0x8017C5D4u] = SoTN_w0_052.func_8017C5D4_w0_052,
            [0x8017CB4Cu] = SoTN_w0_052.func_ptr_80170024_w0_052,
            [0x8017CB54u] = SoTN_w0_052.func_ptr_80170028_w0_052,
            [0x8017CB5Cu] = SoTN_w0_052.WeaponUnused2C_w0_052,
            [0x8017CB64u] = SoTN_w0_052.WeaponUnused30_w0_052,
            [0x8017CB6Cu] = SoTN_w0_052.WeaponUnused34_w0_052,
            [0x8017CB74u] = SoTN_w0_052.WeaponUnused38_w0_052,
            [0x8017CB7Cu] = SoTN_w0_052.WeaponUnused3C_w0_052,
        };
    }
}
