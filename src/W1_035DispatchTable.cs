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
    /// Base     = 0x80180000 (virtual address where W1_035 is loaded)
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

        public uint Base => 0x80180000u;

        /// <summary>
        /// 0x3000 is 12288 bytes, so the segment spans 0x80180000 to 0x80182FFF; every Functions
        /// key must stay below 0x80183000.
        /// </summary>
        public uint Size => 0x3000u;

        /// <summary>
        /// Keys are absolute load addresses, not offsets from Base, so each must lie in
        /// 0x80180000..0x80182FFF. Indexer initializers assign rather than add, so a repeated key
        /// keeps only the last entry without throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8018054Cu] = SoTN_w1_035.DestroyEntity_w1_035,
                [0x801805B8u] = SoTN_w1_035.LoadWeaponPalette_w1_035,
                [0x801805D4u] = SoTN_w1_035.func_8017D5D4_w1_035,
                [0x80180650u] = SoTN_w1_035.SetSpriteBank1_w1_035,
                [0x80180678u] = SoTN_w1_035.SetSpriteBank2_w1_035,
                [0x801806A0u] = SoTN_w1_035.SetWeaponAnimation_w1_035,
                [0x801806C8u] = SoTN_w1_035.DecelerateX_w1_035,
                [0x80180710u] = SoTN_w1_035.DecelerateY_w1_035,
                [0x80180758u] = SoTN_w1_035.SetSpeedX_w1_035,
                [0x80180780u] = SoTN_w1_035.DestroyEntityWeapon_w1_035,
                [0x801807F0u] = SoTN_w1_035.SetWeaponProperties_w1_035,
                [0x801808ECu] = SoTN_w1_035.EntityWeaponAttack_w1_035,
                [0x80180B08u] = SoTN_w1_035.func_ptr_80170004_w1_035,
                [0x80180B10u] = SoTN_w1_035.func_ptr_80170008_w1_035,
                [0x80180B18u] = SoTN_w1_035.func_ptr_8017000C_w1_035,
                [0x80180B20u] = SoTN_w1_035.func_ptr_80170010_w1_035,
                [0x80180B28u] = SoTN_w1_035.func_ptr_80170014_w1_035,
                [0x80180B30u] = SoTN_w1_035.GetWeaponId_w1_035,
                [0x80180B38u] = SoTN_w1_035.EntityWeaponShieldSpell_w1_035,
                [0x80180B40u] = SoTN_w1_035.func_ptr_80170024_w1_035,
                [0x80180B48u] = SoTN_w1_035.func_ptr_80170028_w1_035,
                [0x80180B50u] = SoTN_w1_035.WeaponUnused2C_w1_035,
                [0x80180B58u] = SoTN_w1_035.WeaponUnused30_w1_035,
                [0x80180B60u] = SoTN_w1_035.WeaponUnused34_w1_035,
                [0x80180B68u] = SoTN_w1_035.WeaponUnused38_w1_035,
                [0x80180B70u] = SoTN_w1_035.WeaponUnused3C_w1_035,
            };
    }
}
