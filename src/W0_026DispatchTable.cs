/*
 * Describes one code overlay as a fixed address window and a table mapping absolute addresses
 * inside that window to C# methods that take a CpuContext and an IMemory. The class holds no
 * mutable state: every property returns a constant or the same dictionary, which is built once
 * when the instance is constructed.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Host;

namespace Recompiled
{
    public sealed class W0_026DispatchTable : IOverlay
    {
        public string Name => "w0_026";
        public int LbaStart => 26358;
        /// <summary>
        /// Base and Size bound the window: 0x8017A000 + 0x3000 = 0x8017D000, and every key in
        /// Functions lies between Base and that end.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 0x00003000;

        /// <summary>
        /// Keys are absolute addresses, not offsets from Base; for example, 0x8017AB9C sits 0xB9C
        /// past it. The initializer uses indexer assignment, so a repeated key would replace the
        /// earlier entry instead of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017AB9C] = SoTN_w0_026.DestroyEntity_w0_026,
            [0x8017AC08] = SoTN_w0_026.LoadWeaponPalette_w0_026,
            [0x8017ACA0] = SoTN_w0_026.SetSpriteBank1_w0_026,
            [0x8017ACC8] = SoTN_w0_026.SetSpriteBank2_w0_026,
            [0x8017ACF0] = SoTN_w0_026.SetWeaponAnimation_w0_026,
            [0x8017AD18] = SoTN_w0_026.DecelerateX_w0_026,
            [0x8017AD60] = SoTN_w0_026.DecelerateY_w0_026,
            [0x8017ADA8] = SoTN_w0_026.SetSpeedX_w0_026,
            [0x8017ADD0] = SoTN_w0_026.DestroyEntityWeapon_w0_026,
            [0x8017AE40] = SoTN_w0_026.SetWeaponProperties_w0_026,
            [0x8017AF3C] = SoTN_w0_026.EntityWeaponAttack_w0_026,
            [0x8017B34C] = SoTN_w0_026.func_ptr_80170004_w0_026,
            [0x8017B354] = SoTN_w0_026.func_ptr_80170008_w0_026,
            [0x8017B35C] = SoTN_w0_026.func_ptr_8017000C_w0_026,
            [0x8017B364] = SoTN_w0_026.func_ptr_80170010_w0_026,
            [0x8017B36C] = SoTN_w0_026.func_ptr_80170014_w0_026,
            [0x8017B374] = SoTN_w0_026.GetWeaponId_w0_026,
            [0x8017B37C] = SoTN_w0_026.func_BA000_8017B37C_w0_026,
            [0x8017B484] = SoTN_w0_026.EntityWeaponShieldSpell_w0_026,
            [0x8017C3E8] = SoTN_w0_026.func_8017C3E8,
            [0x8017C41C] = SoTN_w0_026.func_ptr_80170024_w0_026,
            [0x8017C5D4] = SoTN_w0_026.func_8017C5D4_w0_026,
            [0x8017CC0C] = SoTN_w0_026.func_ptr_80170028_w0_026,
            [0x8017CC14] = SoTN_w0_026.WeaponUnused2C_w0_026,
            [0x8017CC1C] = SoTN_w0_026.WeaponUnused30_w0_026,
            [0x8017CC24] = SoTN_w0_026.WeaponUnused34_w0_026,
            [0x8017CC2C] = SoTN_w0_026.WeaponUnused38_w0_026,
            [0x8017CC34] = SoTN_w0_026.WeaponUnused3C_w0_026
        };
    }
}
