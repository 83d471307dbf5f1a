/*
 * Describes one loadable code module, w0_008, for a dispatch system: its name, start position,
 * address range, and a table that maps guest entry addresses to C# handlers. Each handler takes
 * the CPU context and memory as arguments. The class only supplies data for callers to look up.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Implements the overlay interface with fixed, read-only values, so every instance reports the
    /// same module.
    /// </summary>
    public sealed class W0_008DispatchTable : ZalriVel.Runtime.Dispatch.IOverlay
    {
        public string Name => "w0_008";
        public int LbaStart => 26106;
        /// <summary>
        /// The module occupies Base up to Base + Size, exclusive: 0x8017a000 + 0x3000 = 0x8017d000.
        /// Every address in Functions falls inside this range.
        /// </summary>
        public uint Base => 0x8017a000u;
        public uint Size => 0x3000u;

        /// <summary>
        /// Each instance builds its own table when it is constructed. The keys are exact entry
        /// addresses, so an address that is inside the range but not listed, such as Base itself
        /// (0x8017a000), has no handler. The initializer uses indexer syntax, so a repeated key
        /// would silently replace the earlier entry instead of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017ab4cu] = SoTN_w0_008.DestroyEntity_w0_008,
                [0x8017abb8u] = SoTN_w0_008.LoadWeaponPalette_w0_008,
                [0x8017ac50u] = SoTN_w0_008.SetSpriteBank1_w0_008,
                [0x8017ac78u] = SoTN_w0_008.SetSpriteBank2_w0_008,
                [0x8017aca0u] = SoTN_w0_008.SetWeaponAnimation_w0_008,
                [0x8017acc8u] = SoTN_w0_008.DecelerateX_w0_008,
                [0x8017ad10u] = SoTN_w0_008.DecelerateY_w0_008,
                [0x8017ad58u] = SoTN_w0_008.SetSpeedX_w0_008,
                [0x8017ad80u] = SoTN_w0_008.DestroyEntityWeapon_w0_008,
                [0x8017adf0u] = SoTN_w0_008.SetWeaponProperties_w0_008,
                [0x8017aeecu] = SoTN_w0_008.EntityWeaponAttack_w0_008,
                [0x8017b2fcu] = SoTN_w0_008.func_ptr_80170004_w0_008,
                [0x8017b304u] = SoTN_w0_008.func_ptr_80170008_w0_008,
                [0x8017b30cu] = SoTN_w0_008.func_ptr_8017000C_w0_008,
                [0x8017b314u] = SoTN_w0_008.func_ptr_80170010_w0_008,
                [0x8017b31cu] = SoTN_w0_008.func_ptr_80170014_w0_008,
                [0x8017b324u] = SoTN_w0_008.GetWeaponId_w0_008,
                [0x8017b32cu] = SoTN_w0_008.EntityWeaponShieldSpell_w0_008,
                [0x8017bf40u] = SoTN_w0_008.func_ptr_80170024_w0_008,
                [0x8017bf48u] = SoTN_w0_008.func_ptr_80170028_w0_008,
                [0x8017bf50u] = SoTN_w0_008.WeaponUnused2C_w0_008,
                [0x8017bf58u] = SoTN_w0_008.WeaponUnused30_w0_008,
                [0x8017bf60u] = SoTN_w0_008.WeaponUnused34_w0_008,
                [0x8017bf68u] = SoTN_w0_008.WeaponUnused38_w0_008,
                [0x8017bf70u] = SoTN_w0_008.WeaponUnused3C_w0_008,
            };
    }
}
