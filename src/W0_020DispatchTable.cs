/*
 * Describes one overlay as a fixed address window plus a table that maps entry addresses to C#
 * handlers, each taking a CPU context and memory. Name, LbaStart, Base and Size are constant
 * values returned through the IOverlay interface, and Functions is the lookup a caller resolves an
 * address against.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
#pragma warning disable CS8981
#pragma warning disable CS8625
#pragma warning disable CS8600
#pragma warning disable CS8605
#pragma warning disable CS0169
#pragma warning disable CS0649
#pragma warning disable CS1591
#pragma warning disable CS8618

namespace Recompiled;
    public sealed class W0_020DispatchTable : IOverlay
    {
        public string Name => "w0_020";
        public int LbaStart => 26274;

        /// <summary>
        /// With Size 0x3000, the window runs from 0x8017A000 up to but not including 0x8017D000,
        /// and every key in Functions falls inside it, from 0x8017ABC8 to 0x8017C230.
        /// </summary>
        public uint Base => 0x8017A000;
        public uint Size => 0x3000;

        /// <summary>
        /// Lookups need the exact entry address, so an address between entries has no handler. The
        /// table is built once per instance, and because the initializer uses indexer assignment, a
        /// repeated key would silently replace the earlier handler rather than throw.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017ABC8] = SoTN_w0_020.DestroyEntity_w0_020,
            [0x8017AC34] = SoTN_w0_020.LoadWeaponPalette_w0_020,
            [0x8017ACCC] = SoTN_w0_020.SetSpriteBank1_w0_020,
            [0x8017ACF4] = SoTN_w0_020.SetSpriteBank2_w0_020,
            [0x8017AD1C] = SoTN_w0_020.SetWeaponAnimation_w0_020,
            [0x8017AD44] = SoTN_w0_020.DecelerateX_w0_020,
            [0x8017AD8C] = SoTN_w0_020.DecelerateY_w0_020,
            [0x8017ADD4] = SoTN_w0_020.SetSpeedX_w0_020,
            [0x8017ADFC] = SoTN_w0_020.DestroyEntityWeapon_w0_020,
            [0x8017AE6C] = SoTN_w0_020.SetWeaponProperties_w0_020,
            [0x8017AF68] = SoTN_w0_020.EntityWeaponAttack_w0_020,
            [0x8017BFD0] = SoTN_w0_020.func_ptr_80170004_w0_020,
            [0x8017BFD8] = SoTN_w0_020.func_ptr_80170008_w0_020,
            [0x8017C1D8] = SoTN_w0_020.func_ptr_8017000C_w0_020,
            [0x8017C1E0] = SoTN_w0_020.func_ptr_80170010_w0_020,
            [0x8017C1E8] = SoTN_w0_020.func_ptr_80170014_w0_020,
            [0x8017C1F0] = SoTN_w0_020.GetWeaponId_w0_020,
            [0x8017C1F8] = SoTN_w0_020.EntityWeaponShieldSpell_w0_020,
            [0x8017C200] = SoTN_w0_020.func_ptr_80170024_w0_020,
            [0x8017C208] = SoTN_w0_020.func_ptr_80170028_w0_020,
            [0x8017C210] = SoTN_w0_020.WeaponUnused2C_w0_020,
            [0x8017C218] = SoTN_w0_020.WeaponUnused30_w0_020,
            [0x8017C220] = SoTN_w0_020.WeaponUnused34_w0_020,
            [0x8017C228] = SoTN_w0_020.WeaponUnused38_w0_020,
            [0x8017C230] = SoTN_w0_020.WeaponUnused3C_w0_020,
        };
    }
