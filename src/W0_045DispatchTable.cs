using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Describes one overlay: where its image starts on disc, where it is loaded in memory, and
    /// which native handler stands in for each original routine address.
    /// </summary>
    public sealed class W0_045DispatchTable : IOverlay
    {
        public string Name => "w0_045";
        /// <summary>
        /// Disc sector at which this overlay's image begins.
        /// </summary>
        public int LbaStart => 26624;
        public uint Base => unchecked((uint)0x8017a000);
        /// <summary>
        /// 0x3000 bytes, so the overlay spans 0x8017a000 up to but excluding 0x8017d000.
        /// </summary>
        public uint Size => unchecked((uint)0x00003000);

        /// <summary>
        /// Every key must fall inside Base..Base+Size. Index initializers assign rather than add,
        /// so a repeated address silently replaces the earlier handler instead of throwing. The
        /// table is built once per instance.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [unchecked((uint)0x8017a378)] = SoTN_w0_045.DestroyEntity_w0_045,
            [unchecked((uint)0x8017a3e4)] = SoTN_w0_045.LoadWeaponPalette_w0_045,
            [unchecked((uint)0x8017a47c)] = SoTN_w0_045.SetSpriteBank1_w0_045,
            [unchecked((uint)0x8017a4a4)] = SoTN_w0_045.SetSpriteBank2_w0_045,
            [unchecked((uint)0x8017a4cc)] = SoTN_w0_045.SetWeaponAnimation_w0_045,
            [unchecked((uint)0x8017a4f4)] = SoTN_w0_045.DecelerateX_w0_045,
            [unchecked((uint)0x8017a53c)] = SoTN_w0_045.DecelerateY_w0_045,
            [unchecked((uint)0x8017a584)] = SoTN_w0_045.SetSpeedX_w0_045,
            [unchecked((uint)0x8017a5ac)] = SoTN_w0_045.DestroyEntityWeapon_w0_045,
            [unchecked((uint)0x8017a61c)] = SoTN_w0_045.SetWeaponProperties_w0_045,
            [unchecked((uint)0x8017a718)] = SoTN_w0_045.func_13F000_8017A718_w0_045,
            [unchecked((uint)0x8017a7d0)] = SoTN_w0_045.EntityWeaponAttack_w0_045,
            [unchecked((uint)0x8017a7dc)] = SoTN_w0_045.func_8017A7DC_w0_045,
            [unchecked((uint)0x8017a8bc)] = SoTN_w0_045.func_ptr_80170004_w0_045,
#if false // Left out of the build (see README): needs func_ptr_80170008_w0_045, itself left out
            [unchecked((uint)0x8017ab4c)] = SoTN_w0_045.func_ptr_80170008_w0_045,
#endif
            [unchecked((uint)0x8017adc8)] = SoTN_w0_045.func_ptr_8017000C_w0_045,
            [unchecked((uint)0x8017b038)] = SoTN_w0_045.func_ptr_80170010_w0_045,
            [unchecked((uint)0x8017b368)] = SoTN_w0_045.func_ptr_80170014_w0_045,
            [unchecked((uint)0x8017b370)] = SoTN_w0_045.GetWeaponId_w0_045,
            [unchecked((uint)0x8017b378)] = SoTN_w0_045.EntityWeaponShieldSpell_w0_045,
            [unchecked((uint)0x8017b380)] = SoTN_w0_045.func_ptr_80170024_w0_045,
            [unchecked((uint)0x8017b388)] = SoTN_w0_045.func_ptr_80170028_w0_045,
            [unchecked((uint)0x8017b390)] = SoTN_w0_045.WeaponUnused2C_w0_045,
            [unchecked((uint)0x8017b398)] = SoTN_w0_045.WeaponUnused30_w0_045,
            [unchecked((uint)0x8017b3a0)] = SoTN_w0_045.WeaponUnused34_w0_045,
            [unchecked((uint)0x8017b3a8)] = SoTN_w0_045.WeaponUnused38_w0_045,
            [unchecked((uint)0x8017b3b0)] = SoTN_w0_045.WeaponUnused3C_w0_045,
        };
    }
}
