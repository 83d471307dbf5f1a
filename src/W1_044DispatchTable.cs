/*
 * Describes one loadable overlay named w1_044: a fixed address range and a table mapping entry
 * addresses in that range to handlers that take a CPU context and memory. A caller holding it as
 * an IOverlay can look up a target address in Functions and run the matching handler; addresses
 * not in the table have no entry.
 */
using System;
using System.Collections.Generic;

using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public sealed class W1_044DispatchTable : IOverlay
    {
        public string Name => "w1_044";
        /// <summary>
        /// Fixed starting block number, returned unchanged on every read.
        /// </summary>
        public int LbaStart => 27436;

        public uint Base => 0x8017D000u;   // 2149044224
        /// <summary>
        /// With Base this gives the range 0x8017D000 up to but not including 0x80180000, and every
        /// key in Functions falls inside it.
        /// </summary>
        public uint Size => 0x3000u;       // 12288

        /// <summary>
        /// Built once per instance. Keys are absolute addresses, not offsets from Base. From
        /// 0x8017DEB4 on, the keys step by 8 bytes, so 0x8017DEC4 maps to func_ptr_8017000C_w1_044.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017D2C0u] = SoTN_w1_044.DestroyEntity_w1_044,
                [0x8017D32Cu] = SoTN_w1_044.LoadWeaponPalette_w1_044,
                [0x8017D3C4u] = SoTN_w1_044.SetSpriteBank1_w1_044,
                [0x8017D3ECu] = SoTN_w1_044.SetSpriteBank2_w1_044,
                [0x8017D414u] = SoTN_w1_044.DestroyEntityWeapon_w1_044,
                [0x8017D484u] = SoTN_w1_044.SetWeaponProperties_w1_044,
                [0x8017D580u] = SoTN_w1_044.EntityWeaponAttack_w1_044,
                [0x8017D5D4u] = SoTN_w1_044.func_8017D5D4_w1_044,
                [0x8017DEB4u] = SoTN_w1_044.func_ptr_80170004_w1_044,
                [0x8017DEBCu] = SoTN_w1_044.func_ptr_80170008_w1_044,
                [0x8017DEC4u] = SoTN_w1_044.func_ptr_8017000C_w1_044,
                [0x8017DECCu] = SoTN_w1_044.func_ptr_80170010_w1_044,
                [0x8017DED4u] = SoTN_w1_044.func_ptr_80170014_w1_044,
                [0x8017DEDCu] = SoTN_w1_044.GetWeaponId_w1_044,
                [0x8017DEE4u] = SoTN_w1_044.EntityWeaponShieldSpell_w1_044,
                [0x8017DEECu] = SoTN_w1_044.func_ptr_80170024_w1_044,
                [0x8017DEF4u] = SoTN_w1_044.func_ptr_80170028_w1_044,
                [0x8017DEFCu] = SoTN_w1_044.WeaponUnused2C_w1_044,
                [0x8017DF04u] = SoTN_w1_044.WeaponUnused30_w1_044,
                [0x8017DF0Cu] = SoTN_w1_044.WeaponUnused34_w1_044,
                [0x8017DF14u] = SoTN_w1_044.WeaponUnused38_w1_044,
                [0x8017DF1Cu] = SoTN_w1_044.WeaponUnused3C_w1_044,
            };
    }
}
