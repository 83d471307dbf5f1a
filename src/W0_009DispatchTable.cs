/*
 * Describes one loadable code region through IOverlay: a fixed name, start block, base address and
 * byte size, plus a table that maps absolute addresses to static handlers taking a CpuContext and
 * IMemory. Every member returns a constant, and each instance builds its own dictionary once, when
 * the object is created.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled
{
    public sealed class W0_009DispatchTable : IOverlay
    {
        public string Name => @"w0_009";

        public int LbaStart => 26120;

        /// <summary>
        /// Equals 0x80170000; the dictionary keys below are absolute addresses, not offsets from
        /// this value.
        /// </summary>
        public uint Base => 2149031936U;

        /// <summary>
        /// 12288 is 0x3000, so the region runs from 0x80170000 up to, but not including,
        /// 0x80173000.
        /// </summary>
        public uint Size => 12288U;

        /// <summary>
        /// Every key lies inside Base to Base plus Size; the first, 2149034828, is 2892 bytes past
        /// Base. Keys must stay unique, because a repeated index in this initializer silently
        /// overwrites the earlier entry instead of throwing.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [2149034828U] = SoTN_w0_009.DestroyEntity_w0_009,
            [2149034936U] = SoTN_w0_009.LoadWeaponPalette_w0_009,
            [2149035088U] = SoTN_w0_009.SetSpriteBank1_w0_009,
            [2149035128U] = SoTN_w0_009.SetSpriteBank2_w0_009,
            [2149035168U] = SoTN_w0_009.SetWeaponAnimation_w0_009,
            [2149035208U] = SoTN_w0_009.DecelerateX_w0_009,
            [2149035280U] = SoTN_w0_009.DecelerateY_w0_009,
            [2149035352U] = SoTN_w0_009.SetSpeedX_w0_009,
            [2149035392U] = SoTN_w0_009.DestroyEntityWeapon_w0_009,
            [2149035504U] = SoTN_w0_009.SetWeaponProperties_w0_009,
            [2149035756U] = SoTN_w0_009.EntityWeaponAttack_w0_009,
            [2149036796U] = SoTN_w0_009.func_ptr_80170004_w0_009,
            [2149036804U] = SoTN_w0_009.func_ptr_80170008_w0_009,
            [2149036812U] = SoTN_w0_009.func_ptr_8017000C_w0_009,
            [2149036820U] = SoTN_w0_009.func_ptr_80170010_w0_009,
            [2149036828U] = SoTN_w0_009.func_ptr_80170014_w0_009,
            [2149036836U] = SoTN_w0_009.GetWeaponId_w0_009,
            [2149036844U] = SoTN_w0_009.EntityWeaponShieldSpell_w0_009,
            [2149040312U] = SoTN_w0_009.func_ptr_80170024_w0_009,
            [2149040320U] = SoTN_w0_009.func_ptr_80170028_w0_009,
            [2149040328U] = SoTN_w0_009.WeaponUnused2C_w0_009,
            [2149040336U] = SoTN_w0_009.WeaponUnused30_w0_009,
            [2149040344U] = SoTN_w0_009.WeaponUnused34_w0_009,
            [2149040352U] = SoTN_w0_009.WeaponUnused38_w0_009,
            [2149040360U] = SoTN_w0_009.WeaponUnused3C_w0_009,
        };
    }

}
