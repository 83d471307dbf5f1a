using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Every key in Functions must lie from Base up to, but not including, Base+Size, which is
    /// 0x80173000. All keys here do; the highest is 0x801713E8.
    /// </summary>
    public sealed class W0_034DispatchTable : IOverlay
    {
        public string Name     => "w0_034";
        public int    LbaStart => 26470;
        public uint   Base     => 0x80170000;
        public uint   Size     => 12288;

        /// <summary>
        /// Entries use indexer assignment, so a repeated address silently replaces the earlier
        /// routine instead of throwing. Keys from 0x80171388 onward are 8 bytes apart.
        /// </summary>
        public IReadOnlyDictionary<uint, Action<CpuContext, IMemory>> Functions { get; }
            = new Dictionary<uint, Action<CpuContext, IMemory>>
            {
                [0x80170950] = SoTN_w0_034.DestroyEntity_w0_034,
                [0x801709BC] = SoTN_w0_034.LoadWeaponPalette_w0_034,
                [0x80170A54] = SoTN_w0_034.SetSpriteBank1_w0_034,
                [0x80170A7C] = SoTN_w0_034.SetSpriteBank2_w0_034,
                [0x80170AA4] = SoTN_w0_034.SetWeaponAnimation_w0_034,
                [0x80170ACC] = SoTN_w0_034.DecelerateX_w0_034,
                [0x80170B14] = SoTN_w0_034.DecelerateY_w0_034,
                [0x80170B5C] = SoTN_w0_034.SetSpeedX_w0_034,
                [0x80170B84] = SoTN_w0_034.DestroyEntityWeapon_w0_034,
                [0x80170BF4] = SoTN_w0_034.SetWeaponProperties_w0_034,
                [0x80170CF0] = SoTN_w0_034.EntityWeaponAttack_w0_034,
                [0x80170F0C] = SoTN_w0_034.func_ptr_80170004_w0_034,
                [0x80171388] = SoTN_w0_034.func_ptr_80170008_w0_034,
                [0x80171390] = SoTN_w0_034.func_ptr_8017000C_w0_034,
                [0x80171398] = SoTN_w0_034.func_ptr_80170010_w0_034,
                [0x801713A0] = SoTN_w0_034.func_ptr_80170014_w0_034,
                [0x801713A8] = SoTN_w0_034.GetWeaponId_w0_034,
                [0x801713B0] = SoTN_w0_034.EntityWeaponShieldSpell_w0_034,
                [0x801713B8] = SoTN_w0_034.func_ptr_80170024_w0_034,
                [0x801713C0] = SoTN_w0_034.func_ptr_80170028_w0_034,
                [0x801713C8] = SoTN_w0_034.WeaponUnused2C_w0_034,
                [0x801713D0] = SoTN_w0_034.WeaponUnused30_w0_034,
                [0x801713D8] = SoTN_w0_034.WeaponUnused34_w0_034,
                [0x801713E0] = SoTN_w0_034.WeaponUnused38_w0_034,
                [0x801713E8] = SoTN_w0_034.WeaponUnused3C_w0_034,
            };
    }
}
