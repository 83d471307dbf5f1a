/*
 * Describes one loadable code overlay to the dispatch runtime through the IOverlay members: a
 * name, a start value, and a base address and byte size that together bound its address range. It
 * also supplies a table that maps absolute entry addresses to C# methods. Each mapped method takes
 * the CPU context and memory, so a caller holding an address inside the overlay can look up and
 * invoke the matching handler.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Auto-generated overlay dispatch table for the w0_010 overlay.
    /// LBA: 26134, Base: 0x8017A000, Size: 0x3000.
    /// </summary>
    public sealed class W0_010DispatchTable : IOverlay
    {
        public string Name => "w0_010";
        public int LbaStart => 26134;
        public uint Base => 0x8017A000;
        /// <summary>
        /// With Base 0x8017A000 and Size 12288 (0x3000), the covered range runs from 0x8017A000 up
        /// to but not including 0x8017D000, and every key in Functions falls inside it.
        /// </summary>
        public uint Size => 12288;

        /// <summary>
        /// Keys are absolute addresses, not offsets from Base; for example, 0x8017ACC0 is offset
        /// 0xCC0. The initializer adds entries one by one, so a duplicate key would throw when the
        /// object is built.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } =
            new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                { 0x8017ACC0, SoTN_w0_010.DestroyEntity_w0_010 },
                { 0x8017AD2C, SoTN_w0_010.LoadWeaponPalette_w0_010 },
                { 0x8017ADC4, SoTN_w0_010.SetSpriteBank1_w0_010 },
                { 0x8017ADEC, SoTN_w0_010.SetSpriteBank2_w0_010 },
                { 0x8017AE14, SoTN_w0_010.SetWeaponAnimation_w0_010 },
                { 0x8017AE3C, SoTN_w0_010.DecelerateX_w0_010 },
                { 0x8017AE84, SoTN_w0_010.DecelerateY_w0_010 },
                { 0x8017AECC, SoTN_w0_010.SetSpeedX_w0_010 },
                { 0x8017AEF4, SoTN_w0_010.DestroyEntityWeapon_w0_010 },
                { 0x8017AF64, SoTN_w0_010.SetWeaponProperties_w0_010 },
                { 0x8017B060, SoTN_w0_010.DebugShowWaitInfo_w0_010 },
                { 0x8017B100, SoTN_w0_010.DebugInputWait_w0_010 },
                { 0x8017B164, SoTN_w0_010.EntityWeaponAttack_w0_010 },
                { 0x8017B5E4, SoTN_w0_010.func_ptr_80170004_w0_010 },
                { 0x8017B6FC, SoTN_w0_010.func_ptr_80170008_w0_010 },
                { 0x8017B704, SoTN_w0_010.func_ptr_8017000C_w0_010 },
                { 0x8017B70C, SoTN_w0_010.func_ptr_80170010_w0_010 },
                { 0x8017B714, SoTN_w0_010.func_ptr_80170014_w0_010 },
                { 0x8017B71C, SoTN_w0_010.GetWeaponId_w0_010 },
                { 0x8017B724, SoTN_w0_010.EntityWeaponShieldSpell_w0_010 },
                { 0x8017C2E0, SoTN_w0_010.func_ptr_80170024_w0_010 },
                { 0x8017C5D4, SoTN_w0_010.func_8017C5D4_w0_010 },
                { 0x8017CBEC, SoTN_w0_010.func_ptr_80170028_w0_010 },
                { 0x8017CBF4, SoTN_w0_010.WeaponUnused2C_w0_010 },
                { 0x8017CBFC, SoTN_w0_010.WeaponUnused30_w0_010 },
                { 0x8017CC04, SoTN_w0_010.WeaponUnused34_w0_010 },
                { 0x8017CC0C, SoTN_w0_010.WeaponUnused38_w0_010 },
                { 0x8017CC14, SoTN_w0_010.WeaponUnused3C_w0_010 }
            };
    }
}
