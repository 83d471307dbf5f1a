/*
 * Describes one overlay as fixed values plus a table that maps 28 addresses to static methods of
 * SoTN_w0_041, each taking a CpuContext and an IMemory. A caller holding an address can look it up
 * in Functions and invoke the method found, and the class keeps no mutable state.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Sealed, so no subclass can override these values.
    /// </summary>
    public sealed class W0_041DispatchTable : IOverlay
    {
        public string Name => "w0_041";
        public int LbaStart => 0x67c8;
        /// <summary>
        /// Base plus Size gives 0x8017D000 as the end of the range, and every key in Functions,
        /// from 0x8017A574 to 0x8017B1F8, falls inside it.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 0x3000;
        /// <summary>
        /// Built once per instance by indexer assignments, so a repeated key would replace the
        /// earlier entry instead of throwing. An address not in the table makes the indexer throw
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017A574] = SoTN_w0_041.DestroyEntity_w0_041,
                [0x8017A5E0] = SoTN_w0_041.LoadWeaponPalette_w0_041,
                [0x8017A678] = SoTN_w0_041.SetSpriteBank1_w0_041,
                [0x8017A6A0] = SoTN_w0_041.SetSpriteBank2_w0_041,
                [0x8017A6C8] = SoTN_w0_041.SetWeaponAnimation_w0_041,
                [0x8017A6F0] = SoTN_w0_041.DecelerateX_w0_041,
                [0x8017A738] = SoTN_w0_041.DecelerateY_w0_041,
                [0x8017A780] = SoTN_w0_041.SetSpeedX_w0_041,
                [0x8017A7A8] = SoTN_w0_041.DestroyEntityWeapon_w0_041,
                [0x8017A7DC] = SoTN_w0_041.func_8017A7DC_w0_041,
                [0x8017A818] = SoTN_w0_041.SetWeaponProperties_w0_041,
                [0x8017A914] = SoTN_w0_041.func_123000_8017A914_w0_041,
                [0x8017A994] = SoTN_w0_041.func_123000_8017A994_w0_041,
                [0x8017AC08] = SoTN_w0_041.EntityWeaponAttack_w0_041,
                [0x8017AE8C] = SoTN_w0_041.func_ptr_80170004_w0_041,
                [0x8017B198] = SoTN_w0_041.func_ptr_80170008_w0_041,
                [0x8017B1A0] = SoTN_w0_041.func_ptr_8017000C_w0_041,
                [0x8017B1A8] = SoTN_w0_041.func_ptr_80170010_w0_041,
                [0x8017B1B0] = SoTN_w0_041.func_ptr_80170014_w0_041,
                [0x8017B1B8] = SoTN_w0_041.GetWeaponId_w0_041,
                [0x8017B1C0] = SoTN_w0_041.EntityWeaponShieldSpell_w0_041,
                [0x8017B1C8] = SoTN_w0_041.func_ptr_80170024_w0_041,
                [0x8017B1D0] = SoTN_w0_041.func_ptr_80170028_w0_041,
                [0x8017B1D8] = SoTN_w0_041.WeaponUnused2C_w0_041,
                [0x8017B1E0] = SoTN_w0_041.WeaponUnused30_w0_041,
                [0x8017B1E8] = SoTN_w0_041.WeaponUnused34_w0_041,
                [0x8017B1F0] = SoTN_w0_041.WeaponUnused38_w0_041,
                [0x8017B1F8] = SoTN_w0_041.WeaponUnused3C_w0_041,
            };
    }
}
