/*
 * Describes one loadable code overlay as an IOverlay: a fixed name, a starting block number, the
 * address window it occupies and a table that maps entry addresses inside that window to handlers
 * taking a CpuContext and IMemory. A lookup by exact address in Functions yields the handler for
 * that entry.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public sealed class W0_057DispatchTable : IOverlay
    {
        public string Name => "w0_057";
        public int LbaStart => 26792;
        public uint Base => 0x8017A000u; // 2149031936
        /// <summary>
        /// The window runs from 0x8017A000 to 0x8017CFFF (Base plus 0x3000 minus one), and every
        /// key in Functions lies inside it.
        /// </summary>
        public uint Size => 0x3000; // 12288 bytes
        /// <summary>
        /// Keys must match an entry exactly, so an address between entries finds nothing;
        /// index-initializer syntax assigns rather than adds, so a repeated key would keep only its
        /// last handler. From 0x8017B670 on, entries sit 8 bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017B0B4u] = SoTN_w0_057.DestroyEntity_w0_057,
            [0x8017B120u] = SoTN_w0_057.LoadWeaponPalette_w0_057,
            [0x8017B1B8u] = SoTN_w0_057.SetSpriteBank1_w0_057,
            [0x8017B1E0u] = SoTN_w0_057.SetSpriteBank2_w0_057,
            [0x8017B208u] = SoTN_w0_057.SetWeaponAnimation_w0_057,
            [0x8017B230u] = SoTN_w0_057.DecelerateX_w0_057,
            [0x8017B278u] = SoTN_w0_057.DecelerateY_w0_057,
            [0x8017B2C0u] = SoTN_w0_057.SetSpeedX_w0_057,
            [0x8017B2E8u] = SoTN_w0_057.DestroyEntityWeapon_w0_057,
            [0x8017B358u] = SoTN_w0_057.SetWeaponProperties_w0_057,
            [0x8017B454u] = SoTN_w0_057.EntityWeaponAttack_w0_057,
            [0x8017B670u] = SoTN_w0_057.func_ptr_80170004_w0_057,
            [0x8017B678u] = SoTN_w0_057.func_ptr_80170008_w0_057,
            [0x8017B680u] = SoTN_w0_057.func_ptr_8017000C_w0_057,
            [0x8017B688u] = SoTN_w0_057.func_ptr_80170010_w0_057,
            [0x8017B690u] = SoTN_w0_057.func_ptr_80170014_w0_057,
            [0x8017B698u] = SoTN_w0_057.GetWeaponId_w0_057,
            [0x8017B6A0u] = SoTN_w0_057.EntityWeaponShieldSpell_w0_057,
            [0x8017B6A8u] = SoTN_w0_057.func_ptr_80170024_w0_057,
            [0x8017B6B0u] = SoTN_w0_057.func_ptr_80170028_w0_057,
            [0x8017B6B8u] = SoTN_w0_057.WeaponUnused2C_w0_057,
            [0x8017B6C0u] = SoTN_w0_057.WeaponUnused30_w0_057,
            [0x8017B6C8u] = SoTN_w0_057.WeaponUnused34_w0_057,
            [0x8017B6D0u] = SoTN_w0_057.WeaponUnused38_w0_057,
            [0x8017B6D8u] = SoTN_w0_057.WeaponUnused3C_w0_057,
        };
    }
}
