/*
 * Describes the overlay w1_057 to the runtime through IOverlay: a fixed name, an LbaStart value,
 * the address window it occupies, and a table that maps addresses inside that window to handlers
 * taking a CpuContext and IMemory.
 */
namespace Recompiled
{
    using System;
    using System.Collections.Generic;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public sealed class W1_057DispatchTable : IOverlay
    {
        public string Name => "w1_057";
        public int LbaStart => 27618;
        /// <summary>
        /// Base plus Size spans 0x8017D000 up to but not including 0x80180000, and every key in
        /// Functions, from 0x8017E0B4 to 0x8017E6D8, lies inside that span.
        /// </summary>
        public uint Base => 0x8017_D000;
        public uint Size => 0x3000;

        /// <summary>
        /// The table is built once per instance with indexer initializers, so a repeated key would
        /// silently replace the earlier handler instead of throwing. The entries from 0x8017E670
        /// onward sit 8 bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017_E0B4] = SoTN_w1_057.DestroyEntity_w1_057,
            [0x8017_E120] = SoTN_w1_057.LoadWeaponPalette_w1_057,
            [0x8017_E1B8] = SoTN_w1_057.SetSpriteBank1_w1_057,
            [0x8017_E1E0] = SoTN_w1_057.SetSpriteBank2_w1_057,
            [0x8017_E208] = SoTN_w1_057.SetWeaponAnimation_w1_057,
            [0x8017_E230] = SoTN_w1_057.DecelerateX_w1_057,
            [0x8017_E278] = SoTN_w1_057.DecelerateY_w1_057,
            [0x8017_E2C0] = SoTN_w1_057.SetSpeedX_w1_057,
            [0x8017_E2E8] = SoTN_w1_057.DestroyEntityWeapon_w1_057,
            [0x8017_E358] = SoTN_w1_057.SetWeaponProperties_w1_057,
            [0x8017_E454] = SoTN_w1_057.EntityWeaponAttack_w1_057,
            [0x8017_E670] = SoTN_w1_057.func_ptr_80170004_w1_057,
            [0x8017_E678] = SoTN_w1_057.func_ptr_80170008_w1_057,
            [0x8017_E680] = SoTN_w1_057.func_ptr_8017000C_w1_057,
            [0x8017_E688] = SoTN_w1_057.func_ptr_80170010_w1_057,
            [0x8017_E690] = SoTN_w1_057.func_ptr_80170014_w1_057,
            [0x8017_E698] = SoTN_w1_057.GetWeaponId_w1_057,
            [0x8017_E6A0] = SoTN_w1_057.EntityWeaponShieldSpell_w1_057,
            [0x8017_E6A8] = SoTN_w1_057.func_ptr_80170024_w1_057,
            [0x8017_E6B0] = SoTN_w1_057.func_ptr_80170028_w1_057,
            [0x8017_E6B8] = SoTN_w1_057.WeaponUnused2C_w1_057,
            [0x8017_E6C0] = SoTN_w1_057.WeaponUnused30_w1_057,
            [0x8017_E6C8] = SoTN_w1_057.WeaponUnused34_w1_057,
            [0x8017_E6D0] = SoTN_w1_057.WeaponUnused38_w1_057,
            [0x8017_E6D8] = SoTN_w1_057.WeaponUnused3C_w1_057,
        };
    }
}
