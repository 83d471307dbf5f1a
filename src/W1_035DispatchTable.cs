using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Recompiled overlay table for W1_035.
    ///
    /// Defines the addresses of overlay functions this library provides.
    ///
    /// Base     = 0x8017D000 (virtual address where W1_035 is loaded)
    /// LbaStart = 27310
    /// Size     = 0x3000
    /// </summary>
    public sealed class W1_035DispatchTable : IOverlay
    {
        public string Name => "w1_035";

        /// <summary>
        /// Disc sector where this segment's data starts, independent of Base.
        /// </summary>
        public int LbaStart => 27310;

        public uint Base => 0x8017D000u;

        /// <summary>
        /// 0x3000 is 12288 bytes, so the segment spans 0x8017D000 to 0x8017FFFF; every Functions
        /// key must stay below 0x80180000.
        /// </summary>
        public uint Size => 0x3000u;

        /// <summary>
        /// Keys are absolute load addresses, not offsets from Base, so each must lie in
        /// 0x8017D000..0x8017FFFF. Indexer initializers assign rather than add, so a repeated key
        /// keeps only the last entry without throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017D54Cu] = SoTN_w1_035.DestroyEntity_w1_035,
                [0x8017D5B8u] = SoTN_w1_035.LoadWeaponPalette_w1_035,
                [0x8017D5D4u] = SoTN_w1_035.func_8017D5D4_w1_035,
                [0x8017D650u] = SoTN_w1_035.SetSpriteBank1_w1_035,
                [0x8017D678u] = SoTN_w1_035.SetSpriteBank2_w1_035,
                [0x8017D6A0u] = SoTN_w1_035.SetWeaponAnimation_w1_035,
                [0x8017D6C8u] = SoTN_w1_035.DecelerateX_w1_035,
                [0x8017D710u] = SoTN_w1_035.DecelerateY_w1_035,
                [0x8017D758u] = SoTN_w1_035.SetSpeedX_w1_035,
                [0x8017D780u] = SoTN_w1_035.DestroyEntityWeapon_w1_035,
                [0x8017D7F0u] = SoTN_w1_035.SetWeaponProperties_w1_035,
                [0x8017D8ECu] = SoTN_w1_035.EntityWeaponAttack_w1_035,
                [0x8017DB08u] = SoTN_w1_035.func_ptr_80170004_w1_035,
                [0x8017DB10u] = SoTN_w1_035.func_ptr_80170008_w1_035,
                [0x8017DB18u] = SoTN_w1_035.func_ptr_8017000C_w1_035,
                [0x8017DB20u] = SoTN_w1_035.func_ptr_80170010_w1_035,
                [0x8017DB28u] = SoTN_w1_035.func_ptr_80170014_w1_035,
                [0x8017DB30u] = SoTN_w1_035.GetWeaponId_w1_035,
                [0x8017DB38u] = SoTN_w1_035.EntityWeaponShieldSpell_w1_035,
                [0x8017DB40u] = SoTN_w1_035.func_ptr_80170024_w1_035,
                [0x8017DB48u] = SoTN_w1_035.func_ptr_80170028_w1_035,
                [0x8017DB50u] = SoTN_w1_035.WeaponUnused2C_w1_035,
                [0x8017DB58u] = SoTN_w1_035.WeaponUnused30_w1_035,
                [0x8017DB60u] = SoTN_w1_035.WeaponUnused34_w1_035,
                [0x8017DB68u] = SoTN_w1_035.WeaponUnused38_w1_035,
                [0x8017DB70u] = SoTN_w1_035.WeaponUnused3C_w1_035,
            };
    }
}
