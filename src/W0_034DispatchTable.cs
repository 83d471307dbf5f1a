using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Every key in Functions must lie from Base up to, but not including, Base+Size, which is
    /// 0x8017D000. All keys here do; the highest is 0x8017B3E8.
    /// </summary>
    public sealed class W0_034DispatchTable : IOverlay
    {
        public string Name     => "w0_034";
        public int    LbaStart => 26470;
        public uint   Base     => 0x8017A000;
        public uint   Size     => 12288;

        /// <summary>
        /// Entries use indexer assignment, so a repeated address silently replaces the earlier
        /// routine instead of throwing. Keys from 0x8017B388 onward are 8 bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; }
            = new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x8017A950] = SoTN_w0_034.DestroyEntity_w0_034,
                [0x8017A9BC] = SoTN_w0_034.LoadWeaponPalette_w0_034,
                [0x8017AA54] = SoTN_w0_034.SetSpriteBank1_w0_034,
                [0x8017AA7C] = SoTN_w0_034.SetSpriteBank2_w0_034,
                [0x8017AAA4] = SoTN_w0_034.SetWeaponAnimation_w0_034,
                [0x8017AACC] = SoTN_w0_034.DecelerateX_w0_034,
                [0x8017AB14] = SoTN_w0_034.DecelerateY_w0_034,
                [0x8017AB5C] = SoTN_w0_034.SetSpeedX_w0_034,
                [0x8017AB84] = SoTN_w0_034.DestroyEntityWeapon_w0_034,
                [0x8017ABF4] = SoTN_w0_034.SetWeaponProperties_w0_034,
                [0x8017ACF0] = SoTN_w0_034.EntityWeaponAttack_w0_034,
                [0x8017AF0C] = SoTN_w0_034.func_ptr_80170004_w0_034,
                [0x8017B388] = SoTN_w0_034.func_ptr_80170008_w0_034,
                [0x8017B390] = SoTN_w0_034.func_ptr_8017000C_w0_034,
                [0x8017B398] = SoTN_w0_034.func_ptr_80170010_w0_034,
                [0x8017B3A0] = SoTN_w0_034.func_ptr_80170014_w0_034,
                [0x8017B3A8] = SoTN_w0_034.GetWeaponId_w0_034,
                [0x8017B3B0] = SoTN_w0_034.EntityWeaponShieldSpell_w0_034,
                [0x8017B3B8] = SoTN_w0_034.func_ptr_80170024_w0_034,
                [0x8017B3C0] = SoTN_w0_034.func_ptr_80170028_w0_034,
                [0x8017B3C8] = SoTN_w0_034.WeaponUnused2C_w0_034,
                [0x8017B3D0] = SoTN_w0_034.WeaponUnused30_w0_034,
                [0x8017B3D8] = SoTN_w0_034.WeaponUnused34_w0_034,
                [0x8017B3E0] = SoTN_w0_034.WeaponUnused38_w0_034,
                [0x8017B3E8] = SoTN_w0_034.WeaponUnused3C_w0_034,
            };
    }
}
