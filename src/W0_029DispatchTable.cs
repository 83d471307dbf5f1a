/*
 * Describes one overlay through IOverlay: an identifying name, a start value, the address window
 * it occupies, and a table from absolute entry addresses to the C# methods that run the code at
 * those addresses, each taking the CPU context and memory.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W0_029DispatchTable : IOverlay
    {
        public string Name => "w0_029";
        public int LbaStart => 26400;

        /// <summary>
        /// Together with Size this spans 0x8017A000 up to, but not including, 0x8017D000.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 0x3000;
        /// <summary>
        /// Keys are absolute addresses, not offsets from Base; 0x8017AE44 sits at offset 0xE44, and
        /// every key lies inside the Base–Size window. The indexer initializer overwrites rather
        /// than throws, so a repeated key would silently keep its last handler.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017ADD8] = SoTN_w0_029.DestroyEntity_w0_029,
            [0x8017AE44] = SoTN_w0_029.LoadWeaponPalette_w0_029,
            [0x8017AEE8] = SoTN_w0_029.SetSpriteBank1_w0_029,
            [0x8017AF10] = SoTN_w0_029.SetSpriteBank2_w0_029,
            [0x8017AF38] = SoTN_w0_029.DecelerateX_w0_029,
            [0x8017AF80] = SoTN_w0_029.DecelerateY_w0_029,
            [0x8017AFC8] = SoTN_w0_029.SetSpeedX_w0_029,
            [0x8017AFF8] = SoTN_w0_029.DestroyEntityWeapon_w0_029,
            [0x8017B06C] = SoTN_w0_029.SetWeaponProperties_w0_029,
            [0x8017B168] = SoTN_w0_029.EntityWeaponAttack_w0_029,
            [0x8017B650] = SoTN_w0_029.func_ptr_80170004_w0_029,
            [0x8017B7E0] = SoTN_w0_029.func_ptr_80170008_w0_029,
            [0x8017B7E8] = SoTN_w0_029.func_ptr_8017000C_w0_029,
            [0x8017B7F0] = SoTN_w0_029.func_ptr_80170010_w0_029,
            [0x8017B7F8] = SoTN_w0_029.func_ptr_80170014_w0_029,
            [0x8017B800] = SoTN_w0_029.GetWeaponId_w0_029,
            [0x8017B808] = SoTN_w0_029.EntityWeaponShieldSpell_w0_029,
            [0x8017BE78] = SoTN_w0_029.func_ptr_80170024_w0_029,
            [0x8017C498] = SoTN_w0_029.func_8017C498,
            [0x8017C5D4] = SoTN_w0_029.func_8017C5D4_w0_029,
            [0x8017C8C4] = SoTN_w0_029.func_ptr_80170028_w0_029,
            [0x8017C978] = SoTN_w0_029.WeaponUnused2C_w0_029,
            [0x8017C980] = SoTN_w0_029.WeaponUnused30_w0_029,
            [0x8017C988] = SoTN_w0_029.WeaponUnused34_w0_029,
            [0x8017C990] = SoTN_w0_029.WeaponUnused38_w0_029,
            [0x8017C998] = SoTN_w0_029.WeaponUnused3C_w0_029,
        };
    }
}
