using System;
using System.Collections.Generic;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// The Functions initializer calls Add for each entry, so a duplicated address key throws
    /// ArgumentException when an instance is constructed.
    /// </summary>
    public sealed class W1_034DispatchTable : IOverlay
    {
        // Contributed overlay identity.
        public string Name => "w1_034";
        /// <summary>
        /// Disc position this module is read from.
        /// </summary>
        public int LbaStart => 27296;
        /// <summary>
        /// Function keys are absolute addresses rather than offsets from this base. For example,
        /// 0x8017D950 lies 0x950 bytes past it.
        /// </summary>
        public uint Base => 0x8017D000;
        /// <summary>
        /// Covers 0x8017D000 through 0x8017FFFF (0x8017D000 + 0x3000 - 1). Every address key in
        /// Functions, up to 0x8017E3E8, falls inside this span.
        /// </summary>
        public uint Size => 0x3000;

        // Overlay functions.
        public System.Collections.Generic.IReadOnlyDictionary<uint, System.Action<ZalriVel.Runtime.Context.CpuContext, ZalriVel.Runtime.Memory.IMemory>> Functions { get; } = new Dictionary<uint, Action<CpuContext, IMemory>>{
            { 0x8017D950, SoTN_w1_034.DestroyEntity_w1_034 },
            { 0x8017D9BC, SoTN_w1_034.LoadWeaponPalette_w1_034 },
            { 0x8017DA54, SoTN_w1_034.SetSpriteBank1_w1_034 },
            { 0x8017DA7C, SoTN_w1_034.SetSpriteBank2_w1_034 },
            { 0x8017DAA4, SoTN_w1_034.SetWeaponAnimation_w1_034 },
            { 0x8017DACC, SoTN_w1_034.DecelerateX_w1_034 },
            { 0x8017DB14, SoTN_w1_034.DecelerateY_w1_034 },
            { 0x8017DB5C, SoTN_w1_034.SetSpeedX_w1_034 },
            { 0x8017DB84, SoTN_w1_034.DestroyEntityWeapon_w1_034 },
            { 0x8017DBF4, SoTN_w1_034.SetWeaponProperties_w1_034 },
            { 0x8017DCF0, SoTN_w1_034.EntityWeaponAttack_w1_034 },
            { 0x8017DF0C, SoTN_w1_034.func_ptr_80170004_w1_034 }, // func_ptr_80170004_w1_034
            { 0x8017E388, SoTN_w1_034.func_ptr_80170008_w1_034 }, // func_ptr_80170008_w1_034
            { 0x8017E390, SoTN_w1_034.func_ptr_8017000C_w1_034 }, // func_ptr_8017000C_w1_034
            { 0x8017E398, SoTN_w1_034.func_ptr_80170010_w1_034 }, // func_ptr_80170010_w1_034
            { 0x8017E3A0, SoTN_w1_034.func_ptr_80170014_w1_034 }, // func_ptr_80170014_w1_034
            { 0x8017E3A8, SoTN_w1_034.GetWeaponId_w1_034 }, // GetWeaponId
            { 0x8017E3B0, SoTN_w1_034.EntityWeaponShieldSpell_w1_034 }, // EntityWeaponShieldSpell
            { 0x8017E3B8, SoTN_w1_034.func_ptr_80170024_w1_034 }, // func_ptr_80170024_w1_034
            { 0x8017E3C0, SoTN_w1_034.func_ptr_80170028_w1_034 }, // func_ptr_80170028_w1_034
            { 0x8017E3C8, SoTN_w1_034.WeaponUnused2C_w1_034 }, // WeaponUnused2C
            { 0x8017E3D0, SoTN_w1_034.WeaponUnused30_w1_034 }, // WeaponUnused30
            { 0x8017E3D8, SoTN_w1_034.WeaponUnused34_w1_034 }, // WeaponUnused34
            { 0x8017E3E0, SoTN_w1_034.WeaponUnused38_w1_034 }, // WeaponUnused38
            { 0x8017E3E8, SoTN_w1_034.WeaponUnused3C_w1_034 }, // WeaponUnused3C

        };
    }
}
