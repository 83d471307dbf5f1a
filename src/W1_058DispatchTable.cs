/*
 * Describes one loadable code region, w1_058, by its load position and address range, and maps
 * routine entry addresses inside that range to C# handlers. Each handler runs on a shared
 * CpuContext and IMemory.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public sealed class W1_058DispatchTable : IOverlay
    {
        public string Name => "w1_058";
        /// <summary>
        /// Fixed start position for this region; the same constant on every read.
        /// </summary>
        public int LbaStart => 27632;
        /// <summary>
        /// Together with Size, this spans addresses 2149044224 up to, but not including,
        /// 2149056512.
        /// </summary>
        public uint Base => 2149044224u;
        public uint Size => 12288u;

        /// <summary>
        /// Keys are absolute addresses, not offsets. For example, the first key 2149047376 is Base
        /// plus 3152, and the last, 2149051192, still lies below Base plus Size. An absent address
        /// fails a lookup rather than falling back to any handler.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [2149047376u] = SoTN_w1_058.DestroyEntity_w1_058,
            [2149047484u] = SoTN_w1_058.LoadWeaponPalette_w1_058,
            [2149047636u] = SoTN_w1_058.SetSpriteBank1_w1_058,
            [2149047676u] = SoTN_w1_058.SetSpriteBank2_w1_058,
            [2149047716u] = SoTN_w1_058.SetWeaponAnimation_w1_058,
            [2149047756u] = SoTN_w1_058.DecelerateX_w1_058,
            [2149047828u] = SoTN_w1_058.DecelerateY_w1_058,
            [2149047900u] = SoTN_w1_058.SetSpeedX_w1_058,
            [2149047940u] = SoTN_w1_058.DestroyEntityWeapon_w1_058,
            [2149048052u] = SoTN_w1_058.SetWeaponProperties_w1_058,
            [2149048304u] = SoTN_w1_058.EntityWeaponAttack_w1_058,
            [2149049360u] = SoTN_w1_058.func_ptr_80170004_w1_058,
            [2149049368u] = SoTN_w1_058.func_ptr_80170008_w1_058,
            [2149049376u] = SoTN_w1_058.func_ptr_8017000C_w1_058,
            [2149049384u] = SoTN_w1_058.func_ptr_80170010_w1_058,
            [2149049392u] = SoTN_w1_058.func_ptr_80170014_w1_058,
            [2149049400u] = SoTN_w1_058.GetWeaponId_w1_058,
            [2149049408u] = SoTN_w1_058.EntityWeaponShieldSpell_w1_058,
            [2149051144u] = SoTN_w1_058.func_ptr_80170024_w1_058,
            [2149051152u] = SoTN_w1_058.func_ptr_80170028_w1_058,
            [2149051160u] = SoTN_w1_058.WeaponUnused2C_w1_058,
            [2149051168u] = SoTN_w1_058.WeaponUnused30_w1_058,
            [2149051176u] = SoTN_w1_058.WeaponUnused34_w1_058,
            [2149051184u] = SoTN_w1_058.WeaponUnused38_w1_058,
            [2149051192u] = SoTN_w1_058.WeaponUnused3C_w1_058,
        };
    }
}
