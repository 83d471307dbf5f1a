/*
 * Describes one overlay through the IOverlay properties: a name, a starting LBA, a base address
 * and a byte size, plus a table that maps entry addresses to static handler methods. Each handler
 * is called with a CpuContext and an IMemory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    /// <summary>
    /// Being sealed, no subclass can override these constant values.
    /// </summary>
    public sealed class W1_052DispatchTable : IOverlay
    {
        public string Name => "w1_052";
        public int LbaStart => 27548;
        public uint Base => 2149044224u;
        /// <summary>
        /// Base plus Size is 2149056512, and every key in Functions falls between Base and that
        /// end.
        /// </summary>
        public uint Size => 12288u;

        /// <summary>
        /// The table is built once per instance. Because it uses indexer initializers, a repeated
        /// key would silently replace the earlier entry instead of throwing. Each value must be a
        /// void method taking (CpuContext, IMemory).
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [2149047472u] = SoTN_w1_052.DestroyEntity_w1_052,
            [2149047580u] = SoTN_w1_052.LoadWeaponPalette_w1_052,
            [2149047732u] = SoTN_w1_052.SetSpriteBank1_w1_052,
            [2149047772u] = SoTN_w1_052.SetSpriteBank2_w1_052,
            [2149047812u] = SoTN_w1_052.SetWeaponAnimation_w1_052,
            [2149047852u] = SoTN_w1_052.DecelerateX_w1_052,
            [2149047924u] = SoTN_w1_052.DecelerateY_w1_052,
            [2149047996u] = SoTN_w1_052.SetSpeedX_w1_052,
            [2149048036u] = SoTN_w1_052.DestroyEntityWeapon_w1_052,
            [2149048148u] = SoTN_w1_052.SetWeaponProperties_w1_052,
            [2149048400u] = SoTN_w1_052.EntityWeaponAttack_w1_052,
            [2149049860u] = SoTN_w1_052.func_ptr_80170008_w1_052,
            [2149049868u] = SoTN_w1_052.func_ptr_8017000C_w1_052,
            [2149049876u] = SoTN_w1_052.func_ptr_80170010_w1_052,
            [2149049884u] = SoTN_w1_052.func_ptr_80170014_w1_052,
            [2149049892u] = SoTN_w1_052.GetWeaponId_w1_052,
            [2149049900u] = SoTN_w1_052.EntityWeaponShieldSpell_w1_052,
            [2149053800u] = SoTN_w1_052.func_ptr_80170004_w1_052,
            [2149055308u] = SoTN_w1_052.func_ptr_80170024_w1_052,
            [2149055316u] = SoTN_w1_052.func_ptr_80170028_w1_052,
            [2149055324u] = SoTN_w1_052.WeaponUnused2C_w1_052,
            [2149055332u] = SoTN_w1_052.WeaponUnused30_w1_052,
            [2149055340u] = SoTN_w1_052.WeaponUnused34_w1_052,
            [2149055348u] = SoTN_w1_052.WeaponUnused38_w1_052,
            [2149055356u] = SoTN_w1_052.WeaponUnused3C_w1_052
        };
    }
}
