/*
 * Describes the fixed code overlay w1_009 for the recompiled runtime: its read position, the guest
 * address range it occupies, and a table mapping guest entry addresses in that range to the C#
 * methods that implement them. Every member returns a constant value, and the table is built once
 * per instance and exposed read-only through IOverlay.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System;
using System.Collections.Generic;

namespace Recompiled
{
    public sealed class W1_009DispatchTable : IOverlay
    {
        public string Name => "w1_009";
        public int LbaStart => 26946;
        public uint Base => 0x8017D000u;
        /// <summary>
        /// Base plus Size gives the end 0x80180000, so the range runs from 0x8017D000 up to but not
        /// including 0x80180000, and every key in Functions, from 0x8017DB4C to 0x8017F0E8, lies
        /// inside it.
        /// </summary>
        public uint Size => 0x00003000u;

        /// <summary>
        /// Keys are guest addresses written in decimal, with the hex form in each trailing comment,
        /// e.g. 2149047116 = 0x80000000 + 0x17DB4C = 0x8017DB4C. The indexer initializer assigns
        /// through the setter, so a repeated key would replace the earlier entry instead of
        /// throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [2149047116u] = SoTN_w1_009.DestroyEntity_w1_009, // 0x8017DB4C
            [2149047224u] = SoTN_w1_009.LoadWeaponPalette_w1_009, // 0x8017DBB8
            [2149047376u] = SoTN_w1_009.SetSpriteBank1_w1_009, // 0x8017DC50
            [2149047416u] = SoTN_w1_009.SetSpriteBank2_w1_009, // 0x8017DC78
            [2149047456u] = SoTN_w1_009.SetWeaponAnimation_w1_009, // 0x8017DCA0
            [2149047496u] = SoTN_w1_009.DecelerateX_w1_009, // 0x8017DCC8
            [2149047568u] = SoTN_w1_009.DecelerateY_w1_009, // 0x8017DD10
            [2149047640u] = SoTN_w1_009.SetSpeedX_w1_009, // 0x8017DD58
            [2149047680u] = SoTN_w1_009.DestroyEntityWeapon_w1_009, // 0x8017DD80
            [2149047792u] = SoTN_w1_009.SetWeaponProperties_w1_009, // 0x8017DDF0
            [2149048044u] = SoTN_w1_009.EntityWeaponAttack_w1_009, // 0x8017DEEC
            [2149049084u] = SoTN_w1_009.func_ptr_80170004_w1_009, // 0x8017E2FC
            [2149049092u] = SoTN_w1_009.func_ptr_80170008_w1_009, // 0x8017E304
            [2149049100u] = SoTN_w1_009.func_ptr_8017000C_w1_009, // 0x8017E30C
            [2149049108u] = SoTN_w1_009.func_ptr_80170010_w1_009, // 0x8017E314
            [2149049116u] = SoTN_w1_009.func_ptr_80170014_w1_009, // 0x8017E31C
            [2149049124u] = SoTN_w1_009.GetWeaponId_w1_009, // 0x8017E324
            [2149049132u] = SoTN_w1_009.EntityWeaponShieldSpell_w1_009, // 0x8017E32C
            [2149052600u] = SoTN_w1_009.func_ptr_80170024_w1_009, // 0x8017F0B8
            [2149052608u] = SoTN_w1_009.func_ptr_80170028_w1_009, // 0x8017F0C0
            [2149052616u] = SoTN_w1_009.WeaponUnused2C_w1_009, // 0x8017F0C8
            [2149052624u] = SoTN_w1_009.WeaponUnused30_w1_009, // 0x8017F0D0
            [2149052632u] = SoTN_w1_009.WeaponUnused34_w1_009, // 0x8017F0D8
            [2149052640u] = SoTN_w1_009.WeaponUnused38_w1_009, // 0x8017F0E0
            [2149052648u] = SoTN_w1_009.WeaponUnused3C_w1_009, // 0x8017F0E8
        };
    }
}
