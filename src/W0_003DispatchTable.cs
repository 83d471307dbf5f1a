/*
 * Registers the w0_003 routines with the dispatcher: the class reports the overlay's name, start
 * sector, base and size, plus a table mapping each entry address to its host method.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Overlay dispatch table for w0_003.
    /// LBA 26036, mapped at 0x8017A000, size 0x3000.
    /// Maps PSX-native function addresses to host-callable C# actions.
    /// </summary>
    public sealed class W0_003DispatchTable : IOverlay
    {
        public string Name => "w0_003";
        public int LbaStart => 26036;
        /// <summary>
        /// Base plus Size spans 0x8017A000 to 0x8017CFFF, and every key in Functions falls inside
        /// that span.
        /// </summary>
        public uint Base => 0x8017A000u;
        public uint Size => 0x00003000u;


        /// <summary>
        /// Keys are the addresses passed to Dispatcher.Call, and each value is the SoTN_w0_003
        /// method for that address; the table is built once per instance and exposed only as
        /// read-only.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017ac40u] = SoTN_w0_003.DestroyEntity_w0_003,
            [0x8017acacu] = SoTN_w0_003.LoadWeaponPalette_w0_003,
            [0x8017ad44u] = SoTN_w0_003.SetSpriteBank1_w0_003,
            [0x8017ad6cu] = SoTN_w0_003.SetSpriteBank2_w0_003,
            [0x8017ad94u] = SoTN_w0_003.SetWeaponAnimation_w0_003,
            [0x8017adbcu] = SoTN_w0_003.DecelerateX_w0_003,
            [0x8017ae04u] = SoTN_w0_003.DecelerateY_w0_003,
            [0x8017ae4cu] = SoTN_w0_003.SetSpeedX_w0_003,
            [0x8017ae74u] = SoTN_w0_003.DestroyEntityWeapon_w0_003,
            [0x8017aee4u] = SoTN_w0_003.SetWeaponProperties_w0_003,
            [0x8017afe0u] = SoTN_w0_003.EntityWeaponAttack_w0_003,
            [0x8017b1fcu] = SoTN_w0_003.func_ptr_80170004_w0_003,
            [0x8017b204u] = SoTN_w0_003.func_ptr_80170008_w0_003,
            [0x8017b20cu] = SoTN_w0_003.func_ptr_8017000C_w0_003,
            [0x8017b214u] = SoTN_w0_003.func_ptr_80170010_w0_003,
            [0x8017b21cu] = SoTN_w0_003.func_ptr_80170014_w0_003,
            [0x8017b224u] = SoTN_w0_003.GetWeaponId_w0_003,
            [0x8017b22cu] = SoTN_w0_003.EntityWeaponShieldSpell_w0_003,
            [0x8017b234u] = SoTN_w0_003.func_ptr_80170024_w0_003,
            [0x8017b23cu] = SoTN_w0_003.func_ptr_80170028_w0_003,
            [0x8017b244u] = SoTN_w0_003.WeaponUnused2C_w0_003,
            [0x8017b24cu] = SoTN_w0_003.WeaponUnused30_w0_003,
            [0x8017b254u] = SoTN_w0_003.WeaponUnused34_w0_003,
            [0x8017b25cu] = SoTN_w0_003.WeaponUnused38_w0_003,
            [0x8017b264u] = SoTN_w0_003.WeaponUnused3C_w0_003,
        };
    }
}
