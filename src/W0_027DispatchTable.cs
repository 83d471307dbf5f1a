/*
 * Describes one loadable overlay to the runtime through IOverlay: a name, a start value, the
 * address range it occupies and a table that maps entry addresses to C# handlers. Each handler
 * takes the CPU context and memory, so a dispatcher can run the routine at a looked-up address.
 * All members are read-only, and the table is built once per instance.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W0_027DispatchTable : IOverlay
    {
        /// <summary>
        /// Matches the suffix carried by every handler name in the table below.
        /// </summary>
        public string                           Name     => "w0_027";
        public int                              LbaStart => 26372;
        /// <summary>
        /// With Size, the overlay spans 0x8017A000 up to but not including 0x8017D000, and every
        /// key in Functions falls inside that range.
        /// </summary>
        public uint                             Base     => 0x8017A000u;
        public uint                             Size     => 0x3000u;
        /// <summary>
        /// Lookup needs the exact entry address. For example, 0x8017AD58 finds nothing, and the
        /// dictionary indexer throws KeyNotFoundException for it. With indexer-style initialisation
        /// a repeated key would silently replace the earlier entry, so each address is listed once.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017AD54] = SoTN_w0_027.DestroyEntity_w0_027,
            [0x8017ADC0] = SoTN_w0_027.LoadWeaponPalette_w0_027,
            [0x8017AE58] = SoTN_w0_027.SetSpriteBank1_w0_027,
            [0x8017AE80] = SoTN_w0_027.SetSpriteBank2_w0_027,
            [0x8017AEA8] = SoTN_w0_027.SetWeaponAnimation_w0_027,
            [0x8017AED0] = SoTN_w0_027.DecelerateX_w0_027,
            [0x8017AF18] = SoTN_w0_027.DecelerateY_w0_027,
            [0x8017AF60] = SoTN_w0_027.SetSpeedX_w0_027,
            [0x8017AF88] = SoTN_w0_027.DestroyEntityWeapon_w0_027,
            [0x8017AFF8] = SoTN_w0_027.SetWeaponProperties_w0_027,
            [0x8017B0F4] = SoTN_w0_027.DebugShowWaitInfo_w0_027,
            [0x8017B194] = SoTN_w0_027.DebugInputWait_w0_027,
            [0x8017B1F8] = SoTN_w0_027.EntityWeaponAttack_w0_027,
            [0x8017B608] = SoTN_w0_027.func_ptr_80170004_w0_027,
            [0x8017B610] = SoTN_w0_027.func_ptr_80170008_w0_027,
            [0x8017B618] = SoTN_w0_027.func_ptr_8017000C_w0_027,
            [0x8017B620] = SoTN_w0_027.func_ptr_80170010_w0_027,
            [0x8017B628] = SoTN_w0_027.func_ptr_80170014_w0_027,
            [0x8017B630] = SoTN_w0_027.GetWeaponId_w0_027,
            [0x8017B638] = SoTN_w0_027.EntityWeaponShieldSpell_w0_027,
            [0x8017BBBC] = SoTN_w0_027.func_ptr_80170024_w0_027,
            [0x8017C5CC] = SoTN_w0_027.func_ptr_80170028_w0_027,
            [0x8017C5D4] = SoTN_w0_027.func_8017C5D4_w0_027,
            [0x8017C6C4] = SoTN_w0_027.WeaponUnused2C_w0_027,
            [0x8017C6CC] = SoTN_w0_027.WeaponUnused30_w0_027,
            [0x8017C6D4] = SoTN_w0_027.WeaponUnused34_w0_027,
            [0x8017C6DC] = SoTN_w0_027.WeaponUnused38_w0_027,
            [0x8017C6E4] = SoTN_w0_027.WeaponUnused3C_w0_027,
        };
    }
}
