/*
 * Describes the overlay "w0_001" to the runtime through IOverlay. It gives the name, LbaStart
 * 26008, load base 0x8017a000 and size 0x3000, plus a map from code addresses to the SoTN_w0_001
 * methods that carry out the code at those addresses.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public sealed class W0_001DispatchTable : IOverlay
    {
        public string Name => "w0_001";
        public int LbaStart => 26008;
        /// <summary>
        /// Base + Size = 0x8017d000. Every key in Functions lies between Base and that end; the
        /// highest key is 0x8017c428.
        /// </summary>
        public uint Base => 0x8017a000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// The map is built once per instance and exposed read-only. The indexer-style initializer
        /// assigns entries, so a repeated key would silently replace the earlier method instead of
        /// throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017b014u] = SoTN_w0_001.DestroyEntity_w0_001,
                [0x8017b080u] = SoTN_w0_001.LoadWeaponPalette_w0_001,
                [0x8017b118u] = SoTN_w0_001.SetSpriteBank1_w0_001,
                [0x8017b140u] = SoTN_w0_001.SetSpriteBank2_w0_001,
                [0x8017b168u] = SoTN_w0_001.SetWeaponAnimation_w0_001,
                [0x8017b190u] = SoTN_w0_001.DecelerateX_w0_001,
                [0x8017b1d8u] = SoTN_w0_001.DecelerateY_w0_001,
                [0x8017b220u] = SoTN_w0_001.SetSpeedX_w0_001,
                [0x8017b248u] = SoTN_w0_001.DestroyEntityWeapon_w0_001,
                [0x8017b2b8u] = SoTN_w0_001.SetWeaponProperties_w0_001,
                [0x8017b3b4u] = SoTN_w0_001.EntityWeaponAttack_w0_001,
                [0x8017bcccu] = SoTN_w0_001.func_ptr_80170004_w0_001,
                [0x8017c1fcu] = SoTN_w0_001.func_ptr_80170008_w0_001,
                [0x8017c3d0u] = SoTN_w0_001.func_ptr_8017000C_w0_001,
                [0x8017c3d8u] = SoTN_w0_001.func_ptr_80170010_w0_001,
                [0x8017c3e0u] = SoTN_w0_001.func_ptr_80170014_w0_001,
                [0x8017c3e8u] = SoTN_w0_001.GetWeaponId_w0_001,
                [0x8017c3f0u] = SoTN_w0_001.EntityWeaponShieldSpell_w0_001,
                [0x8017c3f8u] = SoTN_w0_001.func_ptr_80170024_w0_001,
                [0x8017c400u] = SoTN_w0_001.func_ptr_80170028_w0_001,
                [0x8017c408u] = SoTN_w0_001.WeaponUnused2C_w0_001,
                [0x8017c410u] = SoTN_w0_001.WeaponUnused30_w0_001,
                [0x8017c418u] = SoTN_w0_001.WeaponUnused34_w0_001,
                [0x8017c420u] = SoTN_w0_001.WeaponUnused38_w0_001,
                [0x8017c428u] = SoTN_w0_001.WeaponUnused3C_w0_001,
            };
    }
}
