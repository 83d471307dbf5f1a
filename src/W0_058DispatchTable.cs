/*
 * Describes one overlay to the dispatch runtime: a name, a fixed LbaStart, and a load range of
 * 0x3000 bytes from 0x8017A000 through 0x8017CFFF. It also supplies a table from code addresses to
 * methods of SoTN_w0_058. Every key lies inside that range, and a dictionary lookup succeeds only
 * for an exact key, so an address inside a routine matches nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Holds no state apart from the table, which is built once per instance.
    /// </summary>
    public sealed class W0_058DispatchTable : IOverlay
    {
        public string Name => "w0_058";
        public int LbaStart => 26806;
        public uint Base => 0x8017A000u;
        public uint Size => 0x00003000u;
        /// <summary>
        /// Keys are entry addresses in ascending order, and those from 0x8017B410 to 0x8017B438 sit
        /// eight bytes apart. With indexer-style initializers, a repeated key would silently
        /// replace the earlier method rather than throw.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>()
            {
                [0x8017AC50u] = SoTN_w0_058.DestroyEntity_w0_058,
                [0x8017ACBCu] = SoTN_w0_058.LoadWeaponPalette_w0_058,
                [0x8017AD54u] = SoTN_w0_058.SetSpriteBank1_w0_058,
                [0x8017AD7Cu] = SoTN_w0_058.SetSpriteBank2_w0_058,
                [0x8017ADA4u] = SoTN_w0_058.SetWeaponAnimation_w0_058,
                [0x8017ADCCu] = SoTN_w0_058.DecelerateX_w0_058,
                [0x8017AE14u] = SoTN_w0_058.DecelerateY_w0_058,
                [0x8017AE5Cu] = SoTN_w0_058.SetSpeedX_w0_058,
                [0x8017AE84u] = SoTN_w0_058.DestroyEntityWeapon_w0_058,
                [0x8017AEF4u] = SoTN_w0_058.SetWeaponProperties_w0_058,
                [0x8017AFF0u] = SoTN_w0_058.EntityWeaponAttack_w0_058,
                [0x8017B410u] = SoTN_w0_058.func_ptr_80170004_w0_058,
                [0x8017B418u] = SoTN_w0_058.func_ptr_80170008_w0_058,
                [0x8017B420u] = SoTN_w0_058.func_ptr_8017000C_w0_058,
                [0x8017B428u] = SoTN_w0_058.func_ptr_80170010_w0_058,
                [0x8017B430u] = SoTN_w0_058.func_ptr_80170014_w0_058,
                [0x8017B438u] = SoTN_w0_058.GetWeaponId_w0_058,
                [0x8017B440u] = SoTN_w0_058.EntityWeaponShieldSpell_w0_058,
                [0x8017BB08u] = SoTN_w0_058.func_ptr_80170024_w0_058,
                [0x8017BB10u] = SoTN_w0_058.func_ptr_80170028_w0_058,
                [0x8017BB18u] = SoTN_w0_058.WeaponUnused2C_w0_058,
                [0x8017BB20u] = SoTN_w0_058.WeaponUnused30_w0_058,
                [0x8017BB28u] = SoTN_w0_058.WeaponUnused34_w0_058,
                [0x8017BB30u] = SoTN_w0_058.WeaponUnused38_w0_058,
                [0x8017BB38u] = SoTN_w0_058.WeaponUnused3C_w0_058,
            };
    }
}
