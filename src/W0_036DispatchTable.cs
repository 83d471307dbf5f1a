/*
 * Describes one overlay to the runtime through the IOverlay members: a name, a starting LBA value,
 * a load address range and a table from guest code addresses to host methods. Each method takes
 * the CPU context and memory as arguments. The class keeps no other state, and every value is
 * fixed.
 */
using System;
using System.Collections.Generic;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public sealed class W0_036DispatchTable : IOverlay
    {
        public string Name => "w0_036";

        public int LbaStart => 26498;

        /// <summary>
        /// Base and Size together give the covered range: 0x8017A000 + 0x3000 = 0x8017D000, so the
        /// addresses run up to 0x8017CFFF.
        /// </summary>
        public uint Base => 0x8017A000u;

        public uint Size => 0x3000u;

        /// <summary>
        /// Keys are absolute addresses that all lie inside that range. A lookup with any other
        /// address finds no entry. The entries from 0x8017AB18 onward are spaced eight bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>
        {
            [0x8017A55CU] = SoTN_w0_036.DestroyEntity_w0_036,
            [0x8017A5C8U] = SoTN_w0_036.LoadWeaponPalette_w0_036,
            [0x8017A660U] = SoTN_w0_036.SetSpriteBank1_w0_036,
            [0x8017A688U] = SoTN_w0_036.SetSpriteBank2_w0_036,
            [0x8017A6B0U] = SoTN_w0_036.SetWeaponAnimation_w0_036,
            [0x8017A6D8U] = SoTN_w0_036.DecelerateX_w0_036,
            [0x8017A720U] = SoTN_w0_036.DecelerateY_w0_036,
            [0x8017A768U] = SoTN_w0_036.SetSpeedX_w0_036,
            [0x8017A790U] = SoTN_w0_036.DestroyEntityWeapon_w0_036,
            [0x8017A7DCU] = SoTN_w0_036.func_8017A7DC_w0_036,
            [0x8017A800U] = SoTN_w0_036.SetWeaponProperties_w0_036,
            [0x8017A8FCU] = SoTN_w0_036.EntityWeaponAttack_w0_036,
            [0x8017AB18U] = SoTN_w0_036.func_ptr_80170004_w0_036,
            [0x8017AB20U] = SoTN_w0_036.func_ptr_80170008_w0_036,
            [0x8017AB28U] = SoTN_w0_036.func_ptr_8017000C_w0_036,
            [0x8017AB30U] = SoTN_w0_036.func_ptr_80170010_w0_036,
            [0x8017AB38U] = SoTN_w0_036.func_ptr_80170014_w0_036,
            [0x8017AB40U] = SoTN_w0_036.GetWeaponId_w0_036,
            [0x8017AB48U] = SoTN_w0_036.EntityWeaponShieldSpell_w0_036,
            [0x8017AB50U] = SoTN_w0_036.func_ptr_80170024_w0_036,
            [0x8017AB58U] = SoTN_w0_036.func_ptr_80170028_w0_036,
            [0x8017AB60U] = SoTN_w0_036.WeaponUnused2C_w0_036,
            [0x8017AB68U] = SoTN_w0_036.WeaponUnused30_w0_036,
            [0x8017AB70U] = SoTN_w0_036.WeaponUnused34_w0_036,
            [0x8017AB78U] = SoTN_w0_036.WeaponUnused38_w0_036,
            [0x8017AB80U] = SoTN_w0_036.WeaponUnused3C_w0_036,
        };
    }
}
